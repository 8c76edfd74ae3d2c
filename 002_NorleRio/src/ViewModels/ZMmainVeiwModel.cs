using System.Collections.ObjectModel;
using Models.DBModels;

namespace NorleRio.ViewModels
{
    /// <summary>
    /// 传秤商品的交接：手工下传、调价单下传时把商品清单交给下传窗口
    /// </summary>
    public class ZMmainVeiwModel : BaseViewModel
    {
        private ObservableCollection<t_bi_product_Model> m_CurrProdDownList = new ObservableCollection<t_bi_product_Model>();
        /// <summary>
        /// 可下传的商品（带勾选）
        /// </summary>
        public ObservableCollection<t_bi_product_Model> CurrProdDownList
        {
            get { return m_CurrProdDownList; }
            set
            {
                m_CurrProdDownList = value;
                RaisePropertyChanged("CurrProdDownList");
            }
        }

        private ObservableCollection<t_bi_product_Model> m_CurrProdSelDownList = new ObservableCollection<t_bi_product_Model>();
        /// <summary>
        /// 已选中要下传的商品
        /// </summary>
        public ObservableCollection<t_bi_product_Model> CurrProdSelDownList
        {
            get { return m_CurrProdSelDownList; }
            set
            {
                m_CurrProdSelDownList = value;
                RaisePropertyChanged("CurrProdSelDownList");
            }
        }
    }
}
