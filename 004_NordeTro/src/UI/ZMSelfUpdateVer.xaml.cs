/*
 * Code-behind for an update window. It binds a view model created without any callbacks, and its
 * only close path is the click handler below.
 */
using System.Windows;
using System.Windows.Controls;
using NordeTro.ViewModels;
namespace NordeTro.UI
{
    /// <summary>
    /// ZMSelfUpdateVer.xaml 的交互逻辑
    /// </summary>
    public partial class ZMSelfUpdateVer : BaseWindow
    {
        public ZMSelfUpdateVer()
        {
            InitializeComponent();

            var vm = new ZMSelfUpdateVerViewModel(); ;
            this.DataContext = vm;
        }

        /// <summary>
        /// Click handler wired from the XAML. It closes the window without setting a dialog result.
        /// </summary>
        private void keyClose_click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
