using System.Windows;

namespace NorleRio
{
    /// <summary>
    /// App.xaml 的交互逻辑：打开登录窗口；登录窗口关闭后由主界面接管，主界面关闭即退出
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            SeviceLayer.InterfaceService.MapperProfile.InitMapperConfig();
            UI.MainWindow login = new UI.MainWindow();
            Program.MainWindow = login;
            login.Show();
        }
    }
}
