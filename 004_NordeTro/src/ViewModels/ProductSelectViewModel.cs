/*
 * Lets the user pick one product from a list supplied by the caller. The constructor wraps the
 * list in an observable collection for binding and preselects the first entry. OK refuses to close
 * while nothing is selected, showing a prompt instead; otherwise it closes through BaseOkClose.
 * Close calls BaseClose without any check.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using ComBusinessLayer.BaseBusiness;
using NordeTro.Commands;
using System.Windows.Threading;
using Models.DBModels;
using NordeTro.CommControls.CMessageBox;

namespace NordeTro.ViewModels
{
    public class ProductSelectViewModel : BaseViewModel
    {

        #region PROPERTIES
        public ObservableCollection<t_bi_product_Model> ProductList
        {
            set
            {
                m_ProductList = value;
                this.RaisePropertyChanged("ProductList");
            }
            get
            {
                return m_ProductList;
            }
        }

        private t_bi_product_Model m_selectProduct;
        /// <summary>
        /// Bound to the current choice; it stays null when the supplied list is empty, until the
        /// user picks an item.
        /// </summary>
        public t_bi_product_Model selectProduct
        {
            set
            {
                m_selectProduct = value;
                this.RaisePropertyChanged("selectProduct");
            }
            get
            {
                return m_selectProduct;
            }
        }

        #endregion

        #region COMMANDS
        public DelegateCommand CloseCommand { set; get; }
        public DelegateCommand OKCommand { set; get; }
        #endregion



        private ObservableCollection<t_bi_product_Model> m_ProductList = new ObservableCollection<t_bi_product_Model>();
        public ProductSelectViewModel(Action closeAction, Action OkcloseAction, List<t_bi_product_Model> list)
        {
            this.CloseCommand = new DelegateCommand(closeCommand);
            this.OKCommand = new DelegateCommand(okCommand);
            _closeAction = closeAction;
            _OkcloseAction = OkcloseAction;
            // Replaces the collection created at field initialisation, and the setter notifies the
            // view.
            ProductList = BaseHelper.ToObservableCollection<t_bi_product_Model>(list);
            // Preselecting index 0 means OK works at once for a non-empty list; for an empty or
            // null result, no selection is made.
            if (ProductList != null && ProductList.Count() > 0)
            {
                selectProduct = ProductList[0];
            }
        }


        private void okCommand(object objpara)
        {
            // With no selection, the dialog stays open and the user is prompted to choose a
            // product.
            if (selectProduct == null)
            {
                CMessageBox.Show("请选择商品");
                return;
            }
            BaseOkClose();
        }

        private void closeCommand(object obj)
        {
            BaseClose();
        }





    }
}
