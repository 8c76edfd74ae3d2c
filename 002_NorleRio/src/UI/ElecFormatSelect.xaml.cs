using System.Windows;
using NorleRio.ViewModels;

namespace NorleRio.UI
{
    /// <summary>
    /// ElecFormatSelect.xaml 的交互逻辑
    /// </summary>
    public partial class ElecFormatSelect : Window
    {
        public ElecFormatSelect()
        {
            InitializeComponent();
            this.DataContext = new ElecFormatSelectViewModel(Close, () => { this.DialogResult = true; });
        }
    }
}
