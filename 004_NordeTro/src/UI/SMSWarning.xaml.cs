/*
 * Code-behind for an SMS verification dialog. It takes a pay name, a code type and an optional
 * mobile number, which defaults to empty, and passes them to its view model together with close,
 * confirm and focus callbacks. On load the mobile box gets focus, and the view model can later
 * move focus to the check-code box.
 */
using ComBusinessLayer.BaseBusiness;
using NordeTro.ViewModels;
using log4net;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NordeTro.UI
{
    /// <summary>
    /// SMSWarning.xaml 的交互逻辑
    /// </summary>
    public partial class SMSWarning : BaseWindow
    {
        public SMSWarning( string payname,int smsCodeType,string mobile="")
        {
            InitializeComponent();

            var vm = new SMSWarningViewModel(this.Close, OkClose, Focus, payname, smsCodeType,mobile);
            this.DataContext = vm;
            this.Loaded += SMSWarning_Loaded;
        }

        void SMSWarning_Loaded(object sender, RoutedEventArgs e)
        {
            nboxMobile.Focus();
        }
        /// <summary>
        /// Passed to the view model as its focus callback. This is the one route by which focus
        /// moves to the check-code box after the load handler has focused the mobile box.
        /// </summary>
        private void Focus()
        {
            nboxCheckCode.Focus();
        }
        private void OkClose()
        {
            this.DialogResult = true;
            this.Close();
        }

    }
}
