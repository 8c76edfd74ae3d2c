/*
 * Takes a scanned payment code for a sale or an amount due and hands it to
 * PayViewModel.barcodePayStart when Enter is pressed. There are two input paths. When the DingDing
 * start flag is "1" with the DingDing pay flag set, or when qrCodeFlag is passed in, the code is
 * read from the tbDingDingCode text box. Otherwise KeyDown appends digit keys to vm.InputCode one
 * at a time. After each Enter, InputCode and the text box are both cleared so the next scan starts
 * empty.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NordeTro.CommControls.CMessageBox;
using Models.DBModels;
using Models;
using NordeTro.ViewModels;
using System.Media;
using SeviceLayer;
using ComBusinessLayer.BaseBusiness;
using Newtonsoft.Json;

namespace NordeTro.UI
{
    /// <summary>
    /// BarcodePay.xaml 的交互逻辑
    /// </summary>
    public partial class BarcodePay : BaseWindow
    {
        bool QrCodeFlag = false;
        /// <summary>
        /// Sale constructor: the sale master, details, existing payways, member and payway go to
        /// the view model, with this window's Close and OkClose as its ways to end the dialog.
        /// </summary>
        public BarcodePay(t_sale_master_Model master, ObservableCollection<t_sale_detail_Model> DetailList, ObservableCollection<t_sale_payway_Model> salePaywaylist, MemberInfoModel member, PaywayinfoModel pay, string MainPaycode = "", bool qrCodeFlag = false)
        {
            this.InitializeComponent();
            QrCodeFlag = qrCodeFlag;
            // Focusing the text box makes the scanner's keystrokes land in tbDingDingCode, which
            // the Enter handler reads on this path.
            if ((CommBusiness.dingdingStartFlag == "1" && CommBusiness.dingdingPayFlag) || QrCodeFlag)
                tbDingDingCode.Focus();
            vm = new PayViewModel(Close, OkClose, master, DetailList, salePaywaylist, member, pay, MainPaycode);
            this.DataContext = vm;
        }

        /// <summary>
        /// Amount-due constructor: there are no sale lines or member, and QrCodeFlag stays false,
        /// so Enter uses the digit-collection path unless the DingDing flags are set.
        /// </summary>
        public BarcodePay(string TopText, decimal apDueinamt, string billno, PaywayinfoModel pay)
        {
            this.InitializeComponent();
            vm = new PayViewModel(TopText, Close, OkClose, pay, null, apDueinamt, billno);
            this.DataContext = vm;
        }

        PayViewModel vm;

        private void BaseWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // While either Leshua query worker is busy, the scanned code is logged and
                // discarded rather than queued, and the key is marked handled.
                if ((vm.BWLeshuaQuery != null && vm.BWLeshuaQuery.IsBusy) || (vm.BWIssueLeshuaQuery != null && vm.BWIssueLeshuaQuery.IsBusy))
                {
                    Log4NetService.NotesToFile("vm.BWLeshuaQuery.IsBusy,忽略本次扫码,InputCode=" + vm.InputCode);
                    vm.InputCode = "";
                    tbDingDingCode.Clear();
                    e.Handled = true;
                    return;
                }
                try
                {
                    if ((CommBusiness.dingdingStartFlag == "1" && CommBusiness.dingdingPayFlag) || QrCodeFlag)
                    {
                        // Both pay flags are reset before payment starts, so the DingDing path
                        // applies to one Enter only; later Enters read InputCode unless QrCodeFlag
                        // is set.
                        CommBusiness.dingdingPayFlag = false;
                        CommBusiness.shixintongPayFlag = false;
                        Log4NetService.NotesToFile("BarcodePay Enter Key,tbDingDingCode=" + tbDingDingCode.Text);
                        vm.barcodePayStart(tbDingDingCode.Text);
                    }
                    else
                    {
                        CommBusiness.dingdingPayFlag = false;
                        CommBusiness.shixintongPayFlag = false;
                        // If KeyDown collected no digits, for example because the text box had
                        // focus and took the keys, the text box content is used instead.
                        if (string.IsNullOrWhiteSpace(vm.InputCode))
                        {
                            vm.InputCode = tbDingDingCode.Text;
                            Log4NetService.NotesToFile("二次获取扫码信息：" + vm.InputCode);
                        }
                        Log4NetService.NotesToFile("BarcodePay Enter Key,InputCode=" + vm.InputCode);
                        vm.barcodePayStart(vm.InputCode);
                    }
                }
                catch
                {
                }
                // Reached whether or not barcodePayStart threw, since the catch is empty; clearing
                // here keeps one scan's digits from prefixing the next.
                vm.InputCode = "";
                tbDingDingCode.Clear();
                e.Handled = true;
            }
            else
            {
                Log4NetService.NotesToFile("BarcodePayKeyDown触发了按键" + e.Key);
                // Only top-row and keypad digits are appended. For example, keys 6, 2 and 8 make
                // InputCode "628". Letters and other keys are only logged.
                switch (e.Key)
                {
                    case Key.D0:
                    case Key.NumPad0:
                        vm.InputCode += "0";
                        break;
                    case Key.D1:
                    case Key.NumPad1:
                        vm.InputCode += "1";
                        break;
                    case Key.D2:
                    case Key.NumPad2:
                        vm.InputCode += "2";
                        break;
                    case Key.D3:
                    case Key.NumPad3:
                        vm.InputCode += "3";
                        break;
                    case Key.D4:
                    case Key.NumPad4:
                        vm.InputCode += "4";
                        break;
                    case Key.D5:
                    case Key.NumPad5:
                        vm.InputCode += "5";
                        break;
                    case Key.D6:
                    case Key.NumPad6:
                        vm.InputCode += "6";
                        break;
                    case Key.D7:
                    case Key.NumPad7:
                        vm.InputCode += "7";
                        break;
                    case Key.D8:
                    case Key.NumPad8:
                        vm.InputCode += "8";
                        break;
                    case Key.D9:
                    case Key.NumPad9:
                        vm.InputCode += "9";
                        break;
                }
            }
        }
    }
}
