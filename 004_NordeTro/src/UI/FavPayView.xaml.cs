/*
 * Payment window that passes the sale, its detail and payment lists, the member and payment method
 * to a PayViewModel used as its data context, then focuses the input box once loaded.
 */
using NordeTro.ViewModels;
using Models.DBModels;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;



namespace NordeTro.UI
{
    /// <summary>
    /// FavPayView.xaml 的交互逻辑
    /// </summary>
    public partial class FavPayView : BaseWindow
    {
        public PayViewModel vm;
        public FavPayView(t_sale_master_Model master, ObservableCollection<t_sale_detail_Model> DetailList, ObservableCollection<t_sale_payway_Model> salePaywaylist, MemberInfoModel member,PaywayinfoModel pay)
        {
            this.InitializeComponent();
            // Close and OkClose are handed over so the view model can end this window itself.
            vm = new PayViewModel(Close, OkClose, master, DetailList, salePaywaylist, member,pay, "");
            this.DataContext = vm;
            // Focus waits for Loaded because the input box cannot take focus before the window is
            // shown.
            this.Loaded += FavPayView_Loaded;
        }

        void FavPayView_Loaded(object sender, RoutedEventArgs e)
        {
            this.txtInput.Focus();
        }
    }
}
