using System;
using NordeTro.Commands;
using NordeTro.UI;

namespace NordeTro.ViewModels
{
    /// <summary>
    /// 设置入口：系统参数、打印机、语音、版本升级
    /// </summary>
    public class SettingViewModel : BaseViewModel
    {
        public DelegateCommand SystemParamCommand { get; set; }
        public DelegateCommand PrinterSetCommand { get; set; }
        public DelegateCommand PlayVoiceSetCommand { get; set; }
        public DelegateCommand UpdateVerCommand { get; set; }
        public DelegateCommand DataLoadingCommand { get; set; }
        public DelegateCommand CloseCommand { get; set; }

        public SettingViewModel(Action closeAction, Action OkcloseAction)
        {
            _closeAction = closeAction;
            _OkcloseAction = OkcloseAction;
            SystemParamCommand = new DelegateCommand(o => new SystemParamSet().ShowDialog());
            PrinterSetCommand = new DelegateCommand(o => new PrinterSet().ShowDialog());
            PlayVoiceSetCommand = new DelegateCommand(o => new PlayVoiceSetting().ShowDialog());
            UpdateVerCommand = new DelegateCommand(o => new ZMSelfUpdateVer().ShowDialog());
            DataLoadingCommand = new DelegateCommand(o => new LogLoading(false, 1).ShowDialog());
            CloseCommand = new DelegateCommand(o => BaseClose());
        }
    }
}
