using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Models.DBModels;
using NordeTro.ViewModels;

namespace NordeTro.UI
{
    /// <summary>
    /// PosMain.xaml 的交互逻辑：购物车界面，扫码枪按键输入条码，回车识别
    /// </summary>
    public partial class PosMain : BaseWindow
    {
        PosMainViewModel vm;

        public PosMain(MemberInfoModel member)
        {
            InitializeComponent();
            vm = new PosMainViewModel(Close, OkClose, member);
            vm.PanelAddDetal = PanelAddDetail;
            vm.PanelRemoveDetail = PanelRemoveDetail;
            vm.PanelClear = PanelClear;
            this.DataContext = vm;
            foreach (t_sale_detail_Model item in vm.detailList)
            {
                PanelAddDetail(item);
            }
        }

        private void PanelAddDetail(t_sale_detail_Model model)
        {
            if (model == null || DetailPanel.Children.OfType<ContentControl>().Any(c => c.Content == model))
            {
                return;
            }
            ContentControl line = new ContentControl();
            line.Content = model;
            line.ContentTemplate = (DataTemplate)this.FindResource("detailTemplate");
            line.MouseLeftButtonUp += (s, e) => vm.SelectCurrentDetail(model);
            DetailPanel.Children.Add(line);
        }

        private void PanelRemoveDetail(t_sale_detail_Model model)
        {
            ContentControl line = DetailPanel.Children.OfType<ContentControl>().FirstOrDefault(c => c.Content == model);
            if (line != null)
            {
                DetailPanel.Children.Remove(line);
            }
        }

        private void PanelClear()
        {
            DetailPanel.Children.Clear();
        }

        private static t_sale_detail_Model LineOf(object sender)
        {
            return ((FrameworkElement)sender).DataContext as t_sale_detail_Model;
        }

        private void DetailAdd_Click(object sender, RoutedEventArgs e)
        {
            vm.DetailQtyAdd(LineOf(sender));
        }

        private void DetailSub_Click(object sender, RoutedEventArgs e)
        {
            vm.DetailQtySub(LineOf(sender));
        }

        private void DetailDelete_Click(object sender, RoutedEventArgs e)
        {
            vm.DetailDelete(LineOf(sender));
        }

        private void DetailQty_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            vm.SelectCurrentDetail(LineOf(sender));
            vm.DetailQtyEdit();
            e.Handled = true;
        }

        /// <summary>
        /// 扫码枪像键盘一样输入：数字累加到 InputCode，回车识别条码
        /// </summary>
        private void BaseWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                string code = vm.InputCode;
                vm.InputCode = "";
                if (!string.IsNullOrWhiteSpace(code))
                {
                    vm.CalulateBarcode(code);
                }
                e.Handled = true;
                return;
            }
            if (e.Key >= Key.D0 && e.Key <= Key.D9)
            {
                vm.InputCode += (e.Key - Key.D0).ToString();
            }
            else if (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)
            {
                vm.InputCode += (e.Key - Key.NumPad0).ToString();
            }
        }
    }
}
