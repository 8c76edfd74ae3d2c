using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Models.DBModels;
using NorleRio.Commands;
using SeviceLayer.DbService;

namespace NorleRio.ViewModels
{
    /// <summary>
    /// 按调价单下传：选择一张调价单（传秤队列中带 mpbillid 的记录），列出单据商品供勾选
    /// </summary>
    public class ScaleBillMPViewModel : BaseViewModel
    {
        private List<t_download_queue_info_Model> billQueueList = new List<t_download_queue_info_Model>();

        private ObservableCollection<string> m_BillList = new ObservableCollection<string>();
        /// <summary>
        /// 调价单号
        /// </summary>
        public ObservableCollection<string> BillList
        {
            get { return m_BillList; }
            set { m_BillList = value; RaisePropertyChanged("BillList"); }
        }

        private string m_SelectBillId;
        /// <summary>
        /// 选中的调价单号
        /// </summary>
        public string SelectBillId
        {
            get { return m_SelectBillId; }
            set
            {
                m_SelectBillId = value;
                RaisePropertyChanged("SelectBillId");
                LoadBillProduct();
            }
        }

        private ObservableCollection<t_bi_product_Model> m_CurrProdDownList = new ObservableCollection<t_bi_product_Model>();
        /// <summary>
        /// 单据商品（勾选的下传）
        /// </summary>
        public ObservableCollection<t_bi_product_Model> CurrProdDownList
        {
            get { return m_CurrProdDownList; }
            set { m_CurrProdDownList = value; RaisePropertyChanged("CurrProdDownList"); }
        }

        public DelegateCommand OKCommand { get; set; }
        public DelegateCommand CloseCommand { get; set; }

        public ScaleBillMPViewModel(Action closeAction, Action OkcloseAction)
        {
            _closeAction = closeAction;
            _OkcloseAction = OkcloseAction;
            OKCommand = new DelegateCommand(o => BaseOkClose());
            CloseCommand = new DelegateCommand(o => BaseClose());
            billQueueList = DbHelper.ExecuteList<t_download_queue_info_Model>("select * from t_download_queue_info where ifnull(mpbillid,'') <> '' order by id desc", null) ?? new List<t_download_queue_info_Model>();
            foreach (string billid in billQueueList.Select(c => c.mpbillid).Distinct())
            {
                BillList.Add(billid);
            }
        }

        /// <summary>
        /// 单据的商品取本地商品资料，价格与促销取单据记录
        /// </summary>
        private void LoadBillProduct()
        {
            ObservableCollection<t_bi_product_Model> list = new ObservableCollection<t_bi_product_Model>();
            foreach (var queue in billQueueList.Where(c => c.mpbillid == SelectBillId))
            {
                if (list.Any(c => c.productid == queue.productid))
                {
                    continue;
                }
                t_bi_product_Model product = productBusiness.QueryProduct(queue.productid);
                if (product == null)
                {
                    continue;
                }
                product.sellprice = queue.sellprice;
                product.promotionprice = queue.promotionprice;
                product.promotionbegintime = queue.promotionbegintime;
                product.promotionendtime = queue.promotionendtime;
                product.mpbillid = queue.mpbillid;
                product.specid = product.barcode;
                product.IsSelected = true;
                list.Add(product);
            }
            CurrProdDownList = list;
        }
    }
}
