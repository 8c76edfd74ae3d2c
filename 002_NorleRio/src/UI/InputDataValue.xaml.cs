using System.Windows;
using NorleRio.ViewModels;

namespace NorleRio.UI
{
    /// <summary>
    /// InputDataValue.xaml 的交互逻辑
    /// </summary>
    public partial class InputDataValue : Window
    {
        public InputDataValue(int inputType, DelegateInputDataValueCheck check)
        {
            InitializeComponent();
            this.DataContext = new InputDataValueViewModel(Close, () => { this.DialogResult = true; }, inputType, check);
            this.Loaded += (s, e) => txtValue.Focus();
        }
    }
}
