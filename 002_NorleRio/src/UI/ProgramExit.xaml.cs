using System.Windows;
using NorleRio.ViewModels;

namespace NorleRio.UI
{
    /// <summary>
    /// ProgramExit.xaml 的交互逻辑：取消、重新登录、退出程序
    /// </summary>
    public partial class ProgramExit : Window
    {
        public ProgramExit()
        {
            InitializeComponent();
            if (Application.Current.MainWindow != null && Application.Current.MainWindow != this)
            {
                this.Owner = Application.Current.MainWindow;
            }
            this.DataContext = new ProgramExitViewModel(Close, Close);
        }
    }
}
