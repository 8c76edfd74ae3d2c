/*
 * Window for entering an operator code: the EnumInputType goes to InputOperCodeViewModel along
 * with Close and OkClose, and the input box gets focus once loaded so typing starts there.
 */
using NordeTro.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace NordeTro.UI
{
    /// <summary>
    /// InputOperCode.xaml 的交互逻辑
    /// </summary>
    public partial class InputOperCode : BaseWindow
    {
        public InputOperCode(EnumInputType type)
        {
            this.InitializeComponent();
            this.DataContext = new InputOperCodeViewModel(Close, OkClose, type);
            this.Loaded += new RoutedEventHandler(InputOperCode_Loaded);
        }

        void InputOperCode_Loaded(object sender, RoutedEventArgs e)
        {
            this.txtInput.Focus();
        }
    }
}
