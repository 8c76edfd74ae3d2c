using System.Windows;

namespace BribeVio.UI
{
    /// <summary>
    /// ZMLabelpdateVer.xaml 的交互逻辑：显示主界面视图模型查到的版本说明与下载按钮
    /// </summary>
    public partial class ZMLabelpdateVer : Window
    {
        public ZMLabelpdateVer()
        {
            InitializeComponent();
            if (Application.Current.MainWindow != null && Application.Current.MainWindow != this)
            {
                this.Owner = Application.Current.MainWindow;
                this.DataContext = Application.Current.MainWindow.DataContext;
            }
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
