using System.Windows;

namespace BribeVio
{
    /// <summary>
    /// App.xaml 的交互逻辑：加载门店参数后打开监控主界面
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            SeviceLayer.InterfaceService.MapperProfile.InitMapperConfig();
            string message = Program.LoadParam();
            if (message != "")
            {
                MessageBox.Show("请先在收银终端登录门店后再启动标签监控程序\r\n" + message, "PC标签监控程序");
                Shutdown();
                return;
            }
            UI.PosMain main = new UI.PosMain();
            MainWindow = main;
            main.Show();
        }
    }
}
