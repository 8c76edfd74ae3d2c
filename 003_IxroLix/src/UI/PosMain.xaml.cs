using System.Windows;
using System.Windows.Controls;
using IxroLix.ViewModels;

namespace IxroLix.UI
{
    /// <summary>
    /// PosMain.xaml 的交互逻辑：监控主界面与设置页
    /// </summary>
    public partial class PosMain : Window
    {
        private PosMainViewModel vm;

        public PosMain()
        {
            InitializeComponent();
            //登录窗口关闭后，主界面作为其它窗口的所有者
            Application.Current.MainWindow = this;
            vm = new PosMainViewModel();
            this.DataContext = vm;
        }

        private void cbLabelType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (vm != null)
            {
                vm.LabelSelectionChangedCommand.Execute(null);
            }
        }
    }
}
