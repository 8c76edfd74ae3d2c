/*
 * Code-behind for a dialog opened with a member record. It builds the view model and hands it
 * three callbacks: close plainly, close with a confirmed result, and focus. It then binds the view
 * model as the data context.
 */
using ComBusinessLayer.BaseBusiness;
using NordeTro.CommControls;
using NordeTro.ViewModels;
using log4net;
using Models.DBModels;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Windows;

namespace NordeTro.UI
{
    /// <summary>
    /// SMSCheckSuccess.xaml 的交互逻辑
    /// </summary>
    public partial class SMSCheckSuccess : BaseWindow
    {
        public SMSCheckSuccess(MemberInfoModel TmpMember)
        {
            InitializeComponent();

            var vm = new SMSCheckSuccessViewModel(this.Close, OkClose, Focus, TmpMember);
            this.DataContext = vm;
            this.Loaded += SMSWarning_Loaded;
        }

        void SMSWarning_Loaded(object sender, RoutedEventArgs e)
        {
            Focus();
        }
        /// <summary>
        /// The Loaded handler and the view model's focus callback both call this empty method, so
        /// nothing is focused here.
        /// </summary>
        private void Focus()
        {
        }
        /// <summary>
        /// Setting DialogResult to true lets a caller of ShowDialog tell this confirmed close apart
        /// from the plain Close callback, which makes ShowDialog return false.
        /// </summary>
        private void OkClose()
        {
            this.DialogResult = true;
            this.Close();
        }

    }
}
