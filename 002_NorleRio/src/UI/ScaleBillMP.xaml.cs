using System.Windows;
using NorleRio.ViewModels;

namespace NorleRio.UI
{
    /// <summary>
    /// ScaleBillMP.xaml 的交互逻辑
    /// </summary>
    public partial class ScaleBillMP : Window
    {
        public ScaleBillMP()
        {
            InitializeComponent();
            if (Application.Current.MainWindow != null && Application.Current.MainWindow != this)
            {
                this.Owner = Application.Current.MainWindow;
            }
            this.DataContext = new ScaleBillMPViewModel(Close, () => { this.DialogResult = true; });
        }
    }
}
