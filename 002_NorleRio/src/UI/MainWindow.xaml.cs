using System.ComponentModel;
using System.Windows;
using NorleRio.ViewModels;

namespace NorleRio.UI
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑：登录窗口
    /// </summary>
    public partial class MainWindow : Window
    {
        private MainWindowViewModel vm;

        public MainWindow()
        {
            InitializeComponent();
            vm = new MainWindowViewModel();
            vm.userNameFocus = () => txtCode.Focus();
            vm.userPwdFocus = () => pwdBox.Focus();
            //密码框不能绑定，按视图模型的密码同步
            pwdBox.Password = vm.Password ?? "";
            vm.PropertyChanged += Vm_PropertyChanged;
            this.DataContext = vm;
            this.ContentRendered += MainWindow_ContentRendered;
        }

        /// <summary>
        /// 勾选了自动登录（记住了密码）时，窗口显示后直接登录
        /// </summary>
        private void MainWindow_ContentRendered(object sender, System.EventArgs e)
        {
            if (vm.AutoLoginFlag == "1" && !string.IsNullOrWhiteSpace(vm.Password))
            {
                vm.ButtonLoginCommand.Execute(null);
            }
        }

        private void Vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Password" && pwdBox.Password != (vm.Password ?? ""))
            {
                pwdBox.Password = vm.Password ?? "";
            }
        }

        private void pwdBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (vm.Password != pwdBox.Password)
            {
                vm.Password = pwdBox.Password;
            }
        }

        private void txtAccount_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            vm.AccountMouseDoubleClickCommand.Execute(null);
        }

        private void txtCode_GotFocus(object sender, RoutedEventArgs e)
        {
            vm.UtGotFocusCommand.Execute(null);
        }

        private void pwdBox_GotFocus(object sender, RoutedEventArgs e)
        {
            vm.PwGotFocusCommand.Execute(null);
        }
    }
}
