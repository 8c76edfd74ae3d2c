/*
 * Window for binding an account: it hands its Close and OkClose to BindAccountViewModel as data
 * context and puts keyboard focus in the account box once loaded.
 */
using System.Windows;
using System.Windows.Controls;

namespace NordeTro.UI
{
    /// <summary>
    /// BindAccount.xaml 的交互逻辑
    /// </summary>
    public partial class BindAccount : BaseWindow
    {
        public BindAccount()
        {
            this.InitializeComponent();
            this.DataContext = new ViewModels.BindAccountViewModel(Close, OkClose, this);//打开绑定账户界面
            this.Loaded += new RoutedEventHandler(BindAccount_Loaded);
        }

        void BindAccount_Loaded(object sender, RoutedEventArgs e)
        {
            this.txtAccount.Focus();
        }
    }
}
