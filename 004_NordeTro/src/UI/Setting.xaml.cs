/*
 * Opens the settings window and hands its Close and OkClose methods to SettingViewModel, which
 * serves as the DataContext.
 */
using NordeTro.ViewModels;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace NordeTro.UI
{
    /// <summary>
    /// Setting.xaml 的交互逻辑
    /// </summary>
    public partial class Setting : BaseWindow
    {
        public Setting()
        {
            InitializeComponent();
            this.DataContext = new SettingViewModel(this.Close,this.OkClose);
        }
    }
}
