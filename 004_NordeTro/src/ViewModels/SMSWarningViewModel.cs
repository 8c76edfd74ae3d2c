using System;
using ComBusinessLayer.BaseBusiness;
using Models.DBModels;
using NordeTro.CommControls.CMessageBox;
using NordeTro.Commands;
using SeviceLayer;

namespace NordeTro.ViewModels
{
    /// <summary>
    /// 手机号短信验证（smsCodeType 1 = 自助开卡）
    /// </summary>
    public class SMSWarningViewModel : BaseViewModel
    {
        private string m_Mobile = "";
        private string m_CheckCode = "";
        private string m_PayName = "";
        private string m_Tips = "";
        private int smsCodeType;
        /// <summary>
        /// 服务器发出的验证码
        /// </summary>
        private string sendCode = "";
        private string sendMobile = "";

        public string Mobile
        {
            get { return m_Mobile; }
            set
            {
                m_Mobile = value;
                RaisePropertyChanged("Mobile");
            }
        }
        public string CheckCode
        {
            get { return m_CheckCode; }
            set
            {
                m_CheckCode = value;
                RaisePropertyChanged("CheckCode");
            }
        }
        public string PayName
        {
            get { return m_PayName; }
            set
            {
                m_PayName = value;
                RaisePropertyChanged("PayName");
            }
        }
        public string Tips
        {
            get { return m_Tips; }
            set
            {
                m_Tips = value;
                RaisePropertyChanged("Tips");
            }
        }

        public DelegateCommand SendCodeCommand { get; set; }
        public DelegateCommand OKCommand { get; set; }
        public DelegateCommand CloseCommand { get; set; }

        public SMSWarningViewModel(Action closeAction, Action OkcloseAction, Action focusAction, string payname, int smsCodeType, string mobile)
        {
            _closeAction = closeAction;
            _OkcloseAction = OkcloseAction;
            _FocuseAction = focusAction;
            PayName = payname;
            this.smsCodeType = smsCodeType;
            Mobile = mobile;
            SendCodeCommand = new DelegateCommand(sendCodeCommand);
            OKCommand = new DelegateCommand(okCommand);
            CloseCommand = new DelegateCommand(o => BaseClose());
        }

        private void sendCodeCommand(object obj)
        {
            string mobile = (Mobile ?? "").Trim();
            if (mobile.Length != 11)
            {
                CMessageBox.Show("请输入11位手机号", 0);
                return;
            }
            BusunessResult result = memberBusiness.GetVipPaySMSCode(mobile);
            if (!result.Success)
            {
                CMessageBox.Show("获取验证码失败：" + result.Message, 0);
                return;
            }
            sendCode = result.Data as string;
            sendMobile = mobile;
            Tips = "验证码已发送至" + mobile;
            Log4NetService.NotesToFile("自助开卡发送验证码:" + mobile);
            BaseFocus();
        }

        private void okCommand(object obj)
        {
            if (string.IsNullOrWhiteSpace(sendCode))
            {
                CMessageBox.Show("请先获取验证码", 0);
                return;
            }
            if ((Mobile ?? "").Trim() != sendMobile || (CheckCode ?? "").Trim() != sendCode)
            {
                CMessageBox.Show("验证码错误", 0);
                return;
            }
            CommBusiness.GlobalSelfMobile = sendMobile;
            BaseOkClose();
        }
    }
}
