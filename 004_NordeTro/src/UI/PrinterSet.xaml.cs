using NordeTro.ViewModels;

namespace NordeTro.UI
{
    /// <summary>
    /// PrinterSet.xaml 的交互逻辑
    /// </summary>
    public partial class PrinterSet : BaseWindow
    {
        public PrinterSet()
        {
            InitializeComponent();
            this.DataContext = new PrinterSetViewModel(Close, OkClose, this);
        }
    }
}
