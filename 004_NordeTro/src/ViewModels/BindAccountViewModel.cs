using System;
using System.Windows;
using ComBusinessLayer.BaseBusiness;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NordeTro.CommControls.CMessageBox;
using NordeTro.Commands;
using NordeTro.UI;
using SeviceLayer;

namespace NordeTro.ViewModels
{
    /// <summary>
    /// 绑定自助收银账号（企业账号 + 工号/手机 + 密码）
    /// </summary>
    public class BindAccountViewModel : BaseViewModel
    {
        private string m_Account = "";
        private string m_ShortCode = "";
        private Window thisWin;

        public string Account
        {
            get { return m_Account; }
            set
            {
                m_Account = value;
                RaisePropertyChanged("Account");
            }
        }

        public string ShortCode
        {
            get { return m_ShortCode; }
            set
            {
                m_ShortCode = value;
                RaisePropertyChanged("ShortCode");
            }
        }

        public DelegateCommand CloseCommand { get; set; }
        public DelegateCommand OKCommand { get; set; }

        public BindAccountViewModel(Action closeAction, Action OkcloseAction, Window win)
        {
            _closeAction = closeAction;
            _OkcloseAction = OkcloseAction;
            thisWin = win;
            CloseCommand = new DelegateCommand(closeCommand);
            OKCommand = new DelegateCommand(okCommand);
            Account = CommBusiness.GetLastLoginAccount();
            ShortCode = CommBusiness.GetLastLoginShort();
        }

        private void closeCommand(object obj)
        {
            BaseClose();
        }

        /// <summary>
        /// 密码框内容由界面传入
        /// </summary>
        private void okCommand(object obj)
        {
            string pwd = obj as string;
            if (obj is System.Windows.Controls.TextBox)
            {
                pwd = ((System.Windows.Controls.TextBox)obj).Text;
            }
            if (string.IsNullOrWhiteSpace(Account) || string.IsNullOrWhiteSpace(ShortCode) || string.IsNullOrWhiteSpace(pwd))
            {
                CMessageBox.Show("请输入账号、工号和密码", 0);
                return;
            }
            if (loginSystem(Account.Trim(), ShortCode.Trim(), pwd) < 0)
            {
                return;
            }
            Program.MainWindowViewModel.isBinding = true;
            //首次绑定全部下载基础数据
            LogLoading loading = new LogLoading(true, 0);
            loading.ShowDialog();
            Program.bindUpdateALL = true;
            BaseOkClose();
        }

        /// <summary>
        /// 联机登录，成功后加载门店参数。返回小于 0 为失败
        /// </summary>
        public int loginSystem(string account, string shortCode, string pwd)
        {
            string ret = ClientSynBusiness.LoginSystem(account, shortCode, pwd);
            if (string.IsNullOrWhiteSpace(ret))
            {
                CMessageBox.Show(Constants.OfflineExecutionWaning, 0);
                return -2;
            }
            JObject jo = (JObject)JsonConvert.DeserializeObject(ret);
            if (!ClientSynBusiness.isSuccess(jo))
            {
                CMessageBox.Show(jo["retmsg"] == null ? "" : jo["retmsg"].ToString(), 0);
                return -1;
            }
            JObject tempdata = jo["data"] as JObject;
            if (tempdata == null || tempdata["store"] == null || tempdata["user"] == null)
            {
                CMessageBox.Show(Constants.LoginExeceptionReLoginWarning, 0);
                Log4NetService.NotesToFile("登录返回门店或用户为空");
                return -1;
            }
            if (tempdata["token"] != null)
            {
                CommBusiness.stoken = tempdata["token"].ToString();
            }
            BusunessResult tempres = loginBusiness.OnLineLoginData(jo);
            if (!tempres.Success)
            {
                CMessageBox.Show(tempres.Message, 0);
                return -1;
            }
            sys_store_Model store = (sys_store_Model)tempres.ArrayData[0];
            sys_user_Model user = (sys_user_Model)tempres.ArrayData[1];
            Log4NetService.NotesToFile("自助收银账号登录成功：" + account + " " + shortCode);
            Program.MainWindowViewModel.LoadParameter(store, user);
            return 1;
        }
    }
}
