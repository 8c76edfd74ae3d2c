/*
 * Collects a member's payment password and a member code typed at the keyboard, and hands both to
 * a PayViewModel that does the payment work. The constructor passes the sale master, detail lines,
 * pay-way lines, member and pay info to the view model with this window's Close and OkClose as its
 * ways to finish. The view model pulls the password through the GetMemberPwd callback. Digits
 * pressed anywhere in the window build up InputCode until Enter runs the member search.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

using Models.DBModels;
using Models.PrintModels;

using NordeTro.Commands;
using NordeTro.CommControls;
using NordeTro.ViewModels;

using ComBusinessLayer.IBaseBusiness;
using ComBusinessLayer.BaseBusiness;

using DralaLio.Entity;




using System.Media;

namespace NordeTro.UI
{
    /// <summary>
    /// MemberPay.xaml 的交互逻辑
    /// </summary>
    public partial class MemberPay : BaseWindow
    {
        /// <summary>
        /// Created once in the constructor and serves as the DataContext; the key handler reads and
        /// writes its InputCode.
        /// </summary>
        PayViewModel vm;


        public MemberPay(t_sale_master_Model master, 
            ObservableCollection<t_sale_detail_Model> DetailList, 
            ObservableCollection<t_sale_payway_Model> salePaywaylist, MemberInfoModel member,
            PaywayinfoModel pay)
        {
            InitializeComponent();


            // Close and OkClose are passed as delegates so the view model can close the window
            // itself, either plainly or as a confirmed payment.
            vm = new PayViewModel(Close, OkClose, master, DetailList, salePaywaylist, member, pay, "");
            // The view model asks for the password through this event instead of holding a
            // reference to txtPwd.
            vm.GetMemberPwd += GetMemberPwd;
            this.DataContext = vm;
            this.Loaded += MemberPay_Loaded;
        }

        void MemberPay_Loaded(object sender, RoutedEventArgs e)
        {
            txtPwd.Focus();
        }
        //取得会员支付密码
        string GetMemberPwd()
        {
            // Trimmed, so padding spaces typed around the password are not sent.
            return txtPwd.Text.Trim();
        }

        private void BaseWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter submits whatever digits have collected in InputCode, e.g. keys 1, 2, 3 then
            // Enter call SearchMember("123").
            if (e.Key == Key.Enter)
            {
                try
                {
                    vm.SearchMember(vm.InputCode);
                    e.Handled = true;
                }
                catch { } 
                // InputCode is cleared after every Enter, whether the search worked or threw, so
                // the next code starts empty.
                vm.InputCode = "";
                return;
            }
            // Both the top-row digits and the numpad digits append the same character; every other
            // key is ignored here.
            switch (e.Key)
            {
                case Key.D0:
                case Key.NumPad0:
                    vm.InputCode = vm.InputCode + "0";
                    break;
                case Key.D1:
                case Key.NumPad1:
                    vm.InputCode = vm.InputCode + "1";
                    break;
                case Key.D2:
                case Key.NumPad2:
                    vm.InputCode = vm.InputCode + "2";
                    break;
                case Key.D3:
                case Key.NumPad3:
                    vm.InputCode = vm.InputCode + "3";
                    break;
                case Key.D4:
                case Key.NumPad4:
                    vm.InputCode = vm.InputCode + "4";
                    break;
                case Key.D5:
                case Key.NumPad5:
                    vm.InputCode = vm.InputCode + "5";
                    break;
                case Key.D6:
                case Key.NumPad6:
                    vm.InputCode = vm.InputCode + "6";
                    break;
                case Key.D7:
                case Key.NumPad7:
                    vm.InputCode = vm.InputCode + "7";
                    break;
                case Key.D8:
                case Key.NumPad8:
                    vm.InputCode = vm.InputCode + "8";
                    break;
                case Key.D9:
                case Key.NumPad9:
                    vm.InputCode = vm.InputCode + "9";
                    break;
            }
        }
    }
}
