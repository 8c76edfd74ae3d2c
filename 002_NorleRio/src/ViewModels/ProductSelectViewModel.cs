/*
 * A product-picking dialog's view model: the constructor wraps the passed list in an observable
 * collection and preselects its first entry. OKCommand only finishes the dialog through
 * BaseOkClose while a product is selected, otherwise it shows a prompt and stays open.
 * CloseCommand finishes through BaseClose with no check. Both callbacks are stored in inherited
 * fields before any command can run.
 */
using SeviceLayer.DbService;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Models.DBModels;
using System;
using System.Linq;
using NorleRio.Commands;
using System.Windows;

namespace NorleRio.ViewModels
{
    /// <summary>
    /// 切换商品
    /// </summary>
    public class ProductSelectViewModel : BaseViewModel
    {
        /// <summary>
        /// 商品列表
        /// </summary>
        private ObservableCollection<t_bi_product_Model> m_ProductList = new ObservableCollection<t_bi_product_Model>();
        /// <summary>
        /// The setter raises a change notification, so a bound list control refreshes when the
        /// whole collection is replaced, not only when items change.
        /// </summary>
        public ObservableCollection<t_bi_product_Model> ProductList
        {
            get
            {
                return m_ProductList;
            }
            set
            {
                m_ProductList = value;
                RaisePropertyChanged("ProductList");
            }
        }
        /// <summary>
        /// 选中的商品
        /// </summary>
        private t_bi_product_Model m_selectProduct;
        public t_bi_product_Model selectProduct
        {
            get
            {
                return m_selectProduct;
            }
            set
            {
                m_selectProduct = value;
                // The string passed must match the property name exactly, or a bound control will
                // not see the new selection.
                RaisePropertyChanged("selectProduct");
            }
        }
        /// <summary>
        /// 关闭命令
        /// </summary>
        public DelegateCommand CloseCommand { get; set; }
        /// <summary>
        /// 确认命令
        /// </summary>
        public DelegateCommand OKCommand { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="closeAction"></param>
        /// <param name="OkcloseAction"></param>
        ///  <param name="list"></param>
        public ProductSelectViewModel(Action closeAction, Action OkcloseAction, List<t_bi_product_Model> list)
        {
            CloseCommand = new DelegateCommand(closeCommand);
            OKCommand = new DelegateCommand(okCommand);
            _closeAction = closeAction;
            _OkcloseAction = OkcloseAction;
            // The caller's list is converted into a collection for binding instead of being bound
            // directly.
            ProductList = BaseHelper.ToObservableCollection(list);
            // Preselecting the first entry lets OK succeed at once; with a null or empty list the
            // selection stays null and OK shows the prompt instead.
            if (ProductList != null && ProductList.Count() > 0)
            {
                selectProduct = ProductList[0];

            }
        }

        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="objpara"></param>
        private void okCommand(object objpara)
        {
            // With nothing selected the dialog stays open after the message, so BaseOkClose is
            // reached only with a product chosen.
            if (selectProduct == null)
            {
                NorleRio.CommControls.CMessageBox.CMessageBox.Show("请选择商品", 0, "");
                return;
            }
            else
            {
                BaseOkClose();
            }
        }
        /// <summary>
        /// 功能：关闭
        /// </summary>
        /// <param name="obj"></param>
        private void closeCommand(object obj)
        {
            // Cancelling ignores the selection entirely and goes straight to BaseClose.
            BaseClose();
        }
    }
}
