using NordeTro.ViewModels;

namespace NordeTro.UI
{
    /// <summary>
    /// PlayVoiceSetting.xaml 的交互逻辑
    /// </summary>
    public partial class PlayVoiceSetting : BaseWindow
    {
        public PlayVoiceSetting()
        {
            InitializeComponent();
            this.DataContext = new PlayVoiceSettingViewModel(Close, OkClose);
        }
    }
}
