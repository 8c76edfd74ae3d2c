using System;
using Models.DBModels;
using NordeTro.Commands;

namespace NordeTro.ViewModels
{
    /// <summary>
    /// 开卡成功提示
    /// </summary>
    public class SMSCheckSuccessViewModel : BaseViewModel
    {
        private MemberInfoModel m_Member;

        public MemberInfoModel Member
        {
            get { return m_Member; }
            set
            {
                m_Member = value;
                RaisePropertyChanged("Member");
            }
        }

        public DelegateCommand OKCommand { get; set; }

        public SMSCheckSuccessViewModel(Action closeAction, Action OkcloseAction, Action focusAction, MemberInfoModel member)
        {
            _closeAction = closeAction;
            _OkcloseAction = OkcloseAction;
            _FocuseAction = focusAction;
            Member = member;
            OKCommand = new DelegateCommand(o => BaseOkClose());
        }
    }
}
