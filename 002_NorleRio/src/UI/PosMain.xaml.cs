using System.Windows;
using System.Windows.Controls;
using NorleRio.ViewModels;

namespace NorleRio.UI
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

        /// <summary>
        /// 打开电子秤设置页时刷新本机登记的电子秤
        /// </summary>
        private void ElecSetting_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue && vm != null)
            {
                try
                {
                    dgElecDev.ItemsSource = vm.electronicBusiness.GetElecDevList();
                }
                catch (System.Exception ex)
                {
                    SeviceLayer.Log4NetService.NotesToFile("获取电子秤列表异常:" + ex.Message);
                }
            }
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
