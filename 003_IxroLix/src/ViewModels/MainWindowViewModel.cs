/*
 * Handles login for the main window. Account login takes the merchant account, the code and the
 * password, which can be restored from the last session or typed on an on-screen keypad. QR-code
 * login polls the server in a BackgroundWorker until the scan is confirmed. Both paths fill
 * LoginStoreInfo and LoginUserInfo, through LoginAfter for online login or OffLineLogin for
 * offline login. Initialization then reads those two fields, builds the shared system parameters,
 * opens the next window and closes this one. The choice of login mode and a restart flag are
 * written back to the executable's appSettings through UpdateAppConfig.
 */
using IxroLix.Commands;
using IxroLix.CommControls;
using IxroLix.CommControls.CMessageBox;
using IxroLix.UI;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using System;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace IxroLix.ViewModels
{
    /// <summary>
    /// Exposes the login screen's state as bindable properties. The view must assign userNameFocus
    /// and userPwdFocus, because the code calls them without a null check.
    /// </summary>
    public class MainWindowViewModel : BaseViewModel
    {
        #region 私有变量
        /// <summary>
        /// Filled by LoginAfter or OffLineLogin from element 1 of the business result's ArrayData.
        /// Initialization reads it after a successful login.
        /// </summary>
        private sys_user_Model LoginUserInfo = null;
        /// <summary>
        /// Filled from element 0 of the same ArrayData as LoginUserInfo. Initialization uses it for
        /// the login check, the system parameters and the same-store test.
        /// </summary>
        private sys_store_Model LoginStoreInfo = null;
        /// <summary>
        /// Written from the background thread started in CheckIsOnLine. CheckIsOnLine polls it on
        /// the calling thread.
        /// </summary>
        public bool IsOnLine = false;
        /// <summary>
        /// Tells the keypad which field it edits: 0 is Code and 1 is Password. The focus commands
        /// set it.
        /// </summary>
        private int m_FucsType = 0; 
        bool m_popOpen = false;//弹出框设置是否开启

        private string m_Account = "";
        private string m_ShowAccount = "";
        private string m_ScrollShowInfo = "";
        private string m_Code = "";
        private string m_Password = "";

        private string m_Edition = string.Empty;
        private string m_CopyRightDesc = "版权所有 示例科技有限公司";
        private string m_MiniVerFlag = "0";
        private int m_CloudVersion = 0;
        private Visibility m_AccountLoginVisibility = Visibility.Visible;
        private Visibility m_QrCodeLoginVisibility = Visibility.Collapsed;
        private BitmapImage m_QrCodeImageSource;
        #endregion

        #region 属性
        public string Account
        {
            get { return m_Account; }
            set
            {
                m_Account = value;
                base.RaisePropertyChanged("Account");
                // ShowAccount is computed from m_Account, so a change to Account must also raise
                // ShowAccount for bound labels to refresh.
                base.RaisePropertyChanged("ShowAccount");
            }
        }
        /// <summary>
        /// The getter always builds its text from m_Account with a fixed prefix. What the setter
        /// stores does not change what is shown.
        /// </summary>
        public string ShowAccount
        {
            get { return "商户号： " + m_Account; }
            set
            {
                m_ShowAccount = value;
                base.RaisePropertyChanged("ShowAccount");
            }
        }
        public string ScrollShowInfo
        {
            get { return m_ScrollShowInfo; }
            set
            {
                m_ScrollShowInfo = value;
                base.RaisePropertyChanged("ScrollShowInfo");
            }
        }
        public string Code
        {
            get { return m_Code; }
            set
            {
                m_Code = value;
                base.RaisePropertyChanged("Code");
            }
        }
        public string Password
        {
            get { return m_Password; }
            set
            {
                m_Password = value;
                base.RaisePropertyChanged("Password");
            }
        }
        /// <summary>
        /// 1表示密码，0表示账号
        /// </summary>
        public virtual int FucsType
        {
            get { return m_FucsType; }
            set
            {
                m_FucsType = value;
                base.RaisePropertyChanged("FucsType");
            }
        }
        /// <summary>
        /// 弹出框设置是否开启
        /// </summary>
        public bool popOpen
        {
            get { return m_popOpen; }
            set
            {
                m_popOpen = value;
                RaisePropertyChanged("popOpen");
            }
        }
        public int CloudVersion
        {
            get { return m_CloudVersion; }
            set
            {
                m_CloudVersion = value;
                base.RaisePropertyChanged("CloudVersion");
            }
        }

        public virtual string Edition
        {
            get { return m_Edition; }
            set
            {
                m_Edition = value;
                base.RaisePropertyChanged("Edition");
            }
        }
        public virtual string CopyRightDesc
        {
            get { return m_CopyRightDesc; }
            set
            {
                m_CopyRightDesc = value;
                base.RaisePropertyChanged("CopyRightDesc");
            }
        }
        public string MiniVerFlag
        {
            get { return m_MiniVerFlag; }
            set
            {
                m_MiniVerFlag = value;
                base.RaisePropertyChanged("MiniVerFlag");
            }
        }

        public Visibility AccountLoginVisibility
        {
            get { return m_AccountLoginVisibility; }
            set
            {
                m_AccountLoginVisibility = value;
                base.RaisePropertyChanged("AccountLoginVisibility");
            }
        }
        public Visibility QrCodeLoginVisibility
        {
            get { return m_QrCodeLoginVisibility; }
            set
            {
                m_QrCodeLoginVisibility = value;
                base.RaisePropertyChanged("QrCodeLoginVisibility");
            }
        }
        public BitmapImage QrCodeImageSource
        {
            get { return m_QrCodeImageSource; }
            set
            {
                m_QrCodeImageSource = value;
                base.RaisePropertyChanged("QrCodeImageSource");
            }
        }

        #endregion

        #region 命令
        public DelegateCommand ButtonLoginCommand { set; get; }
        public DelegateCommand ButtonExitCommand { set; get; }
        public DelegateCommand ButtonBaseClickCommand { set; get; }
        public DelegateCommand AccountMouseDoubleClickCommand { set; get; }
        public DelegateCommand UtGotFocusCommand { set; get; }
        public DelegateCommand PwGotFocusCommand { set; get; }

        public DelegateCommand ChangeSkinCommand { set; get; }
        public DelegateCommand ShowSkinCommand { set; get; }
        public DelegateCommand QrCodeLoginCommand { set; get; }
        public DelegateCommand AccountLoginCommand { set; get; }

        #endregion

        #region 构造函数

        /// <summary>
        /// A one-shot timer used to try an automatic login shortly after construction, once the
        /// stored credentials have been loaded.
        /// </summary>
        public System.Windows.Threading.DispatcherTimer AutoLoginTimer = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        ///构造函数
        /// </summary>
        public MainWindowViewModel()
        {
            CommBusiness.GlobalHanShuoLabelExeFlag = true;
            ButtonLoginCommand = new DelegateCommand(new Action<object>(buttonLoginCommand));
            ButtonExitCommand = new DelegateCommand(new Action<object>(buttonExitCommand));
            ButtonBaseClickCommand = new DelegateCommand(new Action<object>(buttonBaseClickCommand));
            AccountMouseDoubleClickCommand = new DelegateCommand(new Action<object>(accountMouseDoubleClickCommand));
            UtGotFocusCommand = new DelegateCommand(new Action<object>(UtGotFocuscommand));
            PwGotFocusCommand = new DelegateCommand(new Action<object>(PwGotFocuscommand));
            ChangeSkinCommand = new DelegateCommand(new Action<object>(changeSkinCommand));
            ShowSkinCommand = new DelegateCommand(new Action<object>(showSkinCommand));
            QrCodeLoginCommand = new DelegateCommand(new Action<object>(qrCodeLoginCommand));
            AccountLoginCommand = new DelegateCommand(new Action<object>(accountLoginCommand));
            //获取并检查存储
            string lastLoginAccount = CommBusiness.GetLastLoginAccount();
            string lastLoginInputCode = CommBusiness.GetLastLoginInputCode();

            // A restored account or code is applied only when it is non-blank, so blank stored
            // values leave the defaults in place.
            if (!string.IsNullOrWhiteSpace(lastLoginAccount))
            {
                Account = lastLoginAccount;
            }
            if (!string.IsNullOrWhiteSpace(lastLoginInputCode))
            {
                Code = lastLoginInputCode;
            }
            // Resets RestartLabelSend to "0" in the exe config on every construction of this view
            // model.
            UpdateAppConfig("RestartLabelSend", "0");

            // A blank stored password becomes "" so that Password is never set from a
            // whitespace-only value.
            string UserPwd = string.IsNullOrWhiteSpace(CommBusiness.GetLastLoginUserPwd()) ? "" : CommBusiness.GetLastLoginUserPwd();
            if (!string.IsNullOrWhiteSpace(UserPwd))
            {
                Password = UserPwd;
            }

            // A 100 ms interval lets the constructor finish and the view attach its focus
            // delegates before AutoLoginTimer_Tick calls buttonLoginCommand.
            AutoLoginTimer.Tick += new EventHandler(AutoLoginTimer_Tick);
            AutoLoginTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
            AutoLoginTimer.Start();

            // Kept so that Initialization can tell whether the store now logging in is the same
            // one as last time.
            lastLoginStoreID = CommBusiness.GetLastLoginAccountID();
            CloudVersion = CommBusiness.GetCloudVersion();
            string Edition = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            this.Edition = "Ver " + Edition.Substring(0, Edition.LastIndexOf("."));//最后一个.之前的为版本
            if (OEMService.OEMID > 0)
            {
                this.CopyRightDesc = OEMService.CopyRight;
            }
            this.MiniVerFlag = CommBusiness.GetLastMiniVerFlag();


            // The handler is attached before the LogOnToWay choice below because
            // qrCodeLoginCommand may start the worker immediately.
            QrcodeLoginbackgroundWorker.DoWork += QrcodeLoginbackgroundWorker_DoWork;
            // Restores the last login mode. Any other or missing value falls back to account
            // login. Both commands write the chosen mode back to the config.
            if (ConfigurationManager.AppSettings["LogOnToWay"] != null)
            {
                if (ConfigurationManager.AppSettings["LogOnToWay"].ToString() == "AccountLogin")
                {
                    accountLoginCommand(null);
                }
                else if (ConfigurationManager.AppSettings["LogOnToWay"].ToString() == "QrCodeLogin")
                {
                    qrCodeLoginCommand(null);
                }
                else
                {
                    accountLoginCommand(null);
                }
            }
            else
            {
                accountLoginCommand(null);
            }
        }

        /// <summary>
        /// The timer is stopped first so the login is attempted only once. If Code or Password is
        /// blank, buttonLoginCommand just moves focus to that field.
        /// </summary>
        private void AutoLoginTimer_Tick(object sender, EventArgs e)
        {
            AutoLoginTimer.Stop();
            buttonLoginCommand(null);
        }
        #endregion

        #region 方法
        //改变选择操作类型
        private void PwGotFocuscommand(object obj)
        {
            this.FucsType = 1;//密码
        }

        private void UtGotFocuscommand(object obj)
        {
            this.FucsType = 0;//账号
        }

        //退出程序
        private void buttonExitCommand(object obj)
        {
            Program.Exit();
        }

        //登录
        private void buttonLoginCommand(object obj)
        {
            // Trimming writes back through the properties, so the bound text boxes also lose the
            // surrounding spaces. Validation stops at the first blank field and moves focus there.
            Code = Code.Trim();
            Password = Password.Trim();
            if (string.IsNullOrWhiteSpace(Code))
            {
                userNameFocus();
                return;
            }
            if (string.IsNullOrWhiteSpace(Password))
            {
                userPwdFocus();
                return;
            }

            Log4NetService.NotesToFile("登录检测网络开始");
            // Online login runs when the network check succeeds. A negative result from
            // OnLineLogin means the failure was already reported or the response was empty, so
            // login stops.
            bool isOnline = CheckIsOnLine();
            Log4NetService.NotesToFile("登录检测网络结束，网络状态:" + (isOnline ? "连网" : "断网"));
            if (isOnline)
            {
                if (OnLineLogin() < 0)
                {
                    return;
                }
            }
            else
            {
                // When the server cannot be reached, the user chooses between offline login and
                // cancelling. Only a successful OffLineLogin goes on to Initialization.
                bool result = CMessageBox.Show("云服务器连接失败\r\n是否进入单机收银？", "登录", CMessageBoxButton.YesNO) == CMessageBoxResult.Yes ? true : false;
                if (result)
                {
                    if (OffLineLogin() < 0)
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }

            Initialization(isOnline);
        }

        //登录后初始化
        private void Initialization(bool IsOnlie)
        {
            // Runs after LoginStoreInfo and LoginUserInfo are set, on the UI thread, because it
            // opens dialogs and windows. Any early return leaves the login window open.
            Log4NetService.NotesToFile("登录验证成功");
            //检查皮肤
            SkinService.InitSkinByVersion();
            Log4NetService.NotesToFile("加载皮肤成功");

            //验证是否能登录
            BusunessResult CheckResult = loginBusiness.CheckloggedIn(LoginStoreInfo, LoginUserInfo);
            // The business layer can still refuse the login. Its message is shown and nothing else
            // is initialised.
            if (!CheckResult.Success)
            {
                CMessageBox.Show(CheckResult.Message);
                return;
            }

            //检查语法
            bool issyncsyntax = DBSyntaxService.CheckSyntaxUpdate();
            //更新语法
            if (issyncsyntax)
            {
                // When a database syntax update is needed, it runs in the LoadingWait worker
                // (LoadingPay_BWAsyn_DoWork) while the modal dialog blocks until it finishes.
                LoadingWait LoadingBox = new LoadingWait(Constants.DatabaseSyntaxWarning, false, false);
                LoadingBox.BWAsyn.DoWork += LoadingPay_BWAsyn_DoWork;
                LoadingBox.RunBWAsyn();
                LoadingBox.ShowDialog();
                Log4NetService.NotesToFile("更新语法成功");
            }

            //检查是否把第一次交班时间也确定了
            loginBusiness.CheckAfterHandOverFirstLoginTime(LoginStoreInfo, LoginUserInfo);
            //实例化公共数据
            CommBusiness.systemParam = new SystemParam();
            // The shared SystemParam is rebuilt on every login. IsOnline records which login path
            // succeeded.
            CommBusiness.systemParam.StoreInfo = LoginStoreInfo;
            CommBusiness.systemParam.SysUserModel = LoginUserInfo;
            CommBusiness.SetPaymentPlat();
            CommBusiness.systemParam.IsOnline = IsOnlie;

            // Fills the static Program parameter objects. The log lines below read
            // systemParam.SysUserModel and sysPrnParam.PMHMachineNo, so these must be set first.
            IParamBusiness pb = new ParamBusiness();
            //初始化系统参数
            Program.systemParam = pb.InitParameter(LoginStoreInfo, LoginUserInfo);
            //初始化vfp小票机参数
            Program.sysPrnParam = pb.InitPrnParameter();
            Program.sysElecParam = pb.InitsysElecParameter();

            Program.sysElecPrnParam = pb.InitElecPrnParameter();
            Program.sysCashBoxScreenParam = pb.InitsysCashBoxScreenParameter();

            //记录操作员登录日志
            Log4NetService.NotesToFile("操作员" + Program.systemParam.SysUserModel.name + " 在 " + Program.sysPrnParam.PMHMachineNo + " 机号上 登录");
            //产生远程日志
            ClientSynBusiness.SynSysLog("PC电子标签终端", "操作员 " + Program.systemParam.SysUserModel.name + " 在 " + Program.sysPrnParam.PMHMachineNo + " 机号上 登录");
            CommViewModel.RabbitUpdate(true);
            if (IsOnlie)
            {
                // After an online login, LogLoading gets 1 when the store id matches the one saved
                // from the last login and 0 otherwise. After an offline login, PosMain opens
                // directly.
                LogLoading ll = new LogLoading(lastLoginStoreID == LoginStoreInfo.id.ToString() ? 1 : 0);
                ll.Show();
            }
            else
            {
                Program.main = new PosMain();
                Program.main.Show();
            }

            // The login window is closed only after the next window has been shown.
            Program.MainWindow.Close();
        }

        int OnLineLogin()
        {
            // Sends the account, the trimmed code and the password to the server. LoginAfter turns
            // the raw response into a status code.
            var logResult = ClientSynBusiness.LoginSystem(Account, Code.Trim(), Password);
            return LoginAfter(logResult);
        }
        /// <summary>
        /// Returns -2 for an empty response, -1 for any failure that has already been shown or
        /// logged, and 1 on success. The QR worker treats -2 separately and offers offline login.
        /// </summary>
        int LoginAfter(string ret)
        {
            if (string.IsNullOrWhiteSpace(ret))
            {
                return -2;
            }
            //分析
            JObject obj = (JObject)JsonConvert.DeserializeObject(ret);
            // A response marked unsuccessful by isSuccess shows its retmsg to the user.
            if (!ClientSynBusiness.isSuccess(obj))
            {
                CMessageBox.Show(obj["retmsg"].ToString());
                return -1;
            }
            JObject data_obj = (JObject)obj["data"];
            if (data_obj != null)
            {
                JToken msg = data_obj["msg"];
                if (msg != null && !string.IsNullOrWhiteSpace(msg.ToString()))
                {
                    CMessageBox.Show(msg.ToString());
                }
                if (data_obj["store"] == null || string.IsNullOrWhiteSpace(data_obj["store"].ToString()))
                {
                    CMessageBox.Show(Constants.LoginExeceptionReLoginWarning);
                    Log4NetService.NotesToFile("登录返回门店为空");
                    return -1;
                }
                // A missing or blank token clears CommBusiness.stoken. It does not fail the login.
                if (data_obj["token"] == null || string.IsNullOrWhiteSpace(data_obj["token"].ToString()))
                {
                    CommBusiness.stoken = "";
                }
                else
                {
                    CommBusiness.stoken = data_obj["token"].ToString();
                }

                if (data_obj["user"] == null || string.IsNullOrWhiteSpace(data_obj["user"].ToString()))
                {
                    CMessageBox.Show(Constants.LoginExeceptionReLoginWarning);
                    Log4NetService.NotesToFile("登录返回用户为空");
                    return -1;
                }
                // Parses the whole response into store and user models. ArrayData is read as
                // [store, user].
                BusunessResult LoginResult = loginBusiness.OnLineLoginData(obj, false);
                if (!LoginResult.Success)
                {
                    CMessageBox.Show(LoginResult.Message);
                    return -1;
                }
                object[] arrayData = LoginResult.ArrayData;
                LoginStoreInfo = (sys_store_Model)arrayData[0];
                LoginUserInfo = (sys_user_Model)arrayData[1];
            }
            //保存这次登录
            CommBusiness.SetLastLoginInputCode(Code);
            // The typed code is saved for the next session only after a successful parse.
            return 1;
        }
        int OffLineLogin()
        {
            // Validates the credentials through the business layer without the server. On success
            // it saves the code and fills the same two fields as LoginAfter.
            BusunessResult LoginResult = loginBusiness.OffLineLoginData(Account, Code.Trim(), Password, false);
            if (!LoginResult.Success)
            {
                CMessageBox.Show(LoginResult.Message);
                return -1;
            }
            //保存这次登录
            CommBusiness.SetLastLoginInputCode(Code);
            object[] arrayData_OffLine = LoginResult.ArrayData;
            LoginStoreInfo = (sys_store_Model)arrayData_OffLine[0];
            LoginUserInfo = (sys_user_Model)arrayData_OffLine[1];
            return 1;
        }
        #endregion

        /// <summary>
        /// 点击软键盘按钮触发
        /// </summary>
        private void buttonBaseClickCommand(object obj)
        {
            // The command parameter is the pressed Button. Its Name selects backspace or clear,
            // and any other button appends its Content to the field chosen by FucsType.
            var Button = obj as Button;
            if (Button == null)
            {
                return;
            }
            if (Button.Name == "keyBackspace")//删除
            {
                if (FucsType == 0)//账号
                {
                    // Backspace removes one character: "123" becomes "12". A length of 1 or 0 goes
                    // to the else branch, so Substring is never called with a negative length on
                    // an empty field.
                    if (Code.Length > 1)
                    {
                        Code = Code.Substring(0, (Code.Length - 1));
                    }
                    else
                    {
                        Code = string.Empty;//清除用户名
                    }
                    userNameFocus();
                }
                else
                {
                    if (Password.Length > 1)
                    {
                        Password = Password.Substring(0, (Password.Length - 1));
                    }
                    else
                    {
                        Password = string.Empty;//清除密码
                    }
                    userPwdFocus();
                }
            }
            else if (Button.Name == "keyDelete")//清除
            {
                if (FucsType == 0)//账号
                {
                    Code = string.Empty;//清除用户名
                    userNameFocus();
                }
                else
                {
                    Password = string.Empty;//清除密码
                    userPwdFocus();
                }
            }
            else
            {
                if (FucsType == 0)//账号
                {
                    Code += Button.Content.ToString();
                    // Keys whose content contains '.' append without moving focus back to the
                    // field. All other keys refocus it.
                    if (!Button.Content.ToString().Contains('.'))
                    {
                        userNameFocus();
                    }
                }
                else
                {
                    Password += Button.Content.ToString();
                    if (!Button.Content.ToString().Contains('.'))
                    {
                        userPwdFocus();
                    }
                }
            }
        }

        /// <summary>
        /// 检测联网线程
        /// </summary>
        private bool CheckIsOnLine()
        {
            // Starts the HTTP check on an STA background thread so that it cannot keep the process
            // alive, then waits for it here.
            var ThreadCheckIsOnline = new System.Threading.Thread(() => { Thread_CheckIsOnline(); });
            ThreadCheckIsOnline.SetApartmentState(System.Threading.ApartmentState.STA);
            ThreadCheckIsOnline.IsBackground = true;
            ThreadCheckIsOnline.Start();

            // When the local connection check fails, the method returns false at once, without
            // waiting for the HTTP check.
            if (!CommBusiness.LocalConnectionStatus())
            {
                return false;
            }
            // Loops until the HTTP thread sets IsOnLine or TimeOutService(10) reports a timeout.
            // It returns false on timeout.
            var ts = new TimeOutService(10);
            while (!ts.isTimeOut())
            {
                if (this.IsOnLine)
                {
                    return true;
                }
            }
            return false;
        }

        void Thread_CheckIsOnline()
        {
            // The result of the server reachability check becomes the shared IsOnLine flag.
            BusunessResult CheckResult = updateDataBusiness.CheckHttpOnline();
            IsOnLine = CheckResult.Success;
        }

        /// <summary>
        /// 商户编号双击事件
        /// </summary>
        private void accountMouseDoubleClickCommand(object obj)
        {

        }


        /// <summary>
        /// Returns -1 after showing a message for a blank account, a failed query or a null store
        /// result. It returns 1 when the store exists.
        /// </summary>
        private int checkAccount(string data)
        {
            if (string.IsNullOrWhiteSpace(data))
            {
                CMessageBox.Show("请输入商户号");
                return -1;
            }
            BusunessResult result = ClientSynBusiness.AccountQuery(data);
            if (!result.Success)
            {
                CMessageBox.Show(result.Message);
                return -1;
            }
            if ((sys_store_Model)result.Data == null)
            {
                CMessageBox.Show("商户[" + data + "]" + "不存在");
                return -1;
            }
            return 1;
        }

        public void showSkinCommand(object obj)
        {
            // Toggles the skin selection popup bound to popOpen.
            popOpen = !popOpen;
        }

        private void changeSkinCommand(object obj)
        {
            if (obj == null)
            {
                return;
            }
            // The parameter is normalised through Int16, so a value such as "2" or 2 becomes "2".
            // Nothing is saved when it equals the current style.
            string skinNum = Convert.ToInt16(obj).ToString();
            if (Program.SystemStyle != skinNum)
            {
                //修改设置参数
                DBBusiness.ParamBusiness.UpdateParameter(new t_bi_parameter_Model(0, 0, Constants.SYSTEM_STYLE, skinNum, ""));
                //修改皮肤
                try
                {
                    // The parameter is saved before the skin is applied. Program.SystemStyle
                    // changes only when ChangeSkin does not throw, and an exception is logged, not
                    // rethrown.
                    SkinService.ChangeSkin(int.Parse(skinNum));
                    Program.SystemStyle = skinNum;
                }
                catch (Exception ex)
                {
                    Log4NetService.NotesToFile("换肤失败:" + ex.ToString());
                }
            }
        }

        /// <summary>
        /// 登录进行更新时发生的事件
        /// </summary>
        private void LoadingPay_BWAsyn_DoWork(object sender, DoWorkEventArgs e)
        {
            //检查语法
            DBSyntaxService.CheckSyntax();
        }



        /// <summary>
        /// The view supplies these callbacks to move keyboard focus to the code or password box.
        /// </summary>
        public delegate void TxtFocus();
        public TxtFocus userNameFocus;
        public TxtFocus userPwdFocus;

        private void accountLoginCommand(object obj)
        {
            // When the QR worker is polling, isBreak makes it leave its loop on its next pass.
            QrCodeLoginVisibility = Visibility.Collapsed;
            AccountLoginVisibility = Visibility.Visible;
            if (QrcodeLoginbackgroundWorker.IsBusy)
            {
                isBreak = true;
            }
            // Saves the mode so that the next start opens account login.
            UpdateAppConfig("LogOnToWay", "AccountLogin");
        }

        private void qrCodeLoginCommand(object obj)
        {
            QrCodeLoginVisibility = Visibility.Visible;
            AccountLoginVisibility = Visibility.Collapsed;

            // Builds a new login code from a fixed prefix, a timestamp and a four-character random
            // code, then renders it into the QR image.
            loginCode = "DZHJBQ" + CommBusiness.GetSpecTenTimestamp(DateTime.Now) + CommBusiness.GetRandomCode(4);
            string LoginUrl = "http://login.example/index?bosslogin=" + loginCode;
            System.Drawing.Bitmap bitmap = ImgBusiness.CreateQRCode(LoginUrl);
            QrCodeImageSource = ImgBusiness.BitmapToBitmapImage(bitmap);
            // The worker starts only when it is idle. A second click regenerates the image and the
            // code that the running loop polls, but does not start another loop.
            if (QrcodeLoginbackgroundWorker != null && !QrcodeLoginbackgroundWorker.IsBusy)
            {
                isBreak = false;
                QrcodeLoginbackgroundWorker.RunWorkerAsync();
            }
            UpdateAppConfig("LogOnToWay", "QrCodeLogin");
        }

        /// <summary>
        /// Stop flag for the QR polling loop. It is cleared before each start and set by
        /// accountLoginCommand.
        /// </summary>
        bool isBreak = false;
        string loginCode;
        public BackgroundWorker QrcodeLoginbackgroundWorker = new BackgroundWorker();
        ImgBusiness ImgBusiness = new ImgBusiness();
        /// <summary>
        /// Polls the login state of loginCode every 2 seconds until the scan is confirmed, the loop
        /// is stopped through isBreak, login fails or too many exceptions occur.
        /// </summary>
        private void QrcodeLoginbackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            int n = 0;
            while (true)
            {
                try
                {
                    // Checked at the top of each pass, so a stop request takes effect within about
                    // one sleep interval.
                    if (isBreak)
                    {
                        break;
                    }
                    BusunessResult result = ClientSynBusiness.QueryLoginState(loginCode);
                    if (result.Success)
                    {
                        // The Data payload is JSON with a status field. "1" means the scan was
                        // confirmed and "2" means a new code is needed.
                        string state = ((JObject)JsonConvert.DeserializeObject(result.Data.ToString(), ClientSynBusiness.JsonSeriSetting))["status"].ToString();
                        if (state == "1")
                        {
                            // The network check result decides whether Initialization runs in
                            // online mode. It becomes false if the user falls back to offline
                            // login below.
                            bool IsOnlie = CheckIsOnLine();
                            string logResult = ClientSynBusiness.LoginSystem(loginCode);
                            int res = LoginAfter(logResult);
                            if (res < 0)
                            {
                                // An empty server response (-2) offers offline login. Any other
                                // failure, or declining the offer, ends the loop with the login
                                // window still open.
                                if (res == -2)
                                {
                                    bool result2 = CMessageBox.Show("登录异常\r\n是否进入单机收银？", "登录", CMessageBoxButton.YesNO) == CMessageBoxResult.Yes ? true : false;
                                    if (result2)
                                    {
                                        if (OffLineLogin() < 0)
                                        {
                                            break;
                                        }
                                        IsOnlie = false;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                            //扫码登录成功后在界面线程初始化
                            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                // Initialization opens and closes windows, so the worker hands it
                                // to the UI dispatcher and waits. Then the loop ends.
                                Initialization(IsOnlie);
                            }));
                            break;
                        }
                        else if (state == "2")
                        {
                            //更新图片
                            loginCode = "PC" + CommBusiness.GetSpecTenTimestamp(DateTime.Now) + CommBusiness.GetRandomCode(4);
                            // Status "2": a new login code and QR image replace the old ones, and
                            // the loop polls the new code.
                            string LoginUrl = "http://login.example/index?bosslogin=" + loginCode;
                            System.Drawing.Bitmap bitmap = ImgBusiness.CreateQRCode(LoginUrl);
                            QrCodeImageSource = ImgBusiness.BitmapToBitmapImage(bitmap);
                        }
                    }
                    // Sets the polling interval. It is skipped when an exception is thrown, so the
                    // loop retries at once after logging.
                    System.Threading.Thread.Sleep(2000);
                }
                catch (Exception ex)
                {
                    // n counts exceptions. Its values go from 0 up to 11, so the twelfth exception
                    // ends the loop instead of being counted.
                    if (n > 10)
                    {
                        Log4NetService.NotesToFile("扫码登录异常超过10次:");
                        break;
                    }
                    else
                    {
                        n++;
                    }
                    Log4NetService.NotesToFile("扫码登录异常:" + ex.ToString());
                }
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        private void UpdateAppConfig(string key, string value)
        {
            // Opens the executable's own config file. It adds the key when appSettings lacks it
            // and overwrites it otherwise.
            System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
            if (System.Configuration.ConfigurationManager.AppSettings[key] == null)
            {
                config.AppSettings.Settings.Add(key, value);
            }
            else
            {
                config.AppSettings.Settings[key].Value = value;
            }
            config.Save(System.Configuration.ConfigurationSaveMode.Modified);
            // Refreshing the section makes later ConfigurationManager.AppSettings reads, such as
            // the LogOnToWay check, see the saved value.
            System.Configuration.ConfigurationManager.RefreshSection("appSettings");
        }

        /// <summary>
        /// Returns 1 only when a last login account, short value and password are all stored and
        /// non-blank. Otherwise it returns -1.
        /// </summary>
        public int LoadLastLoginInfo()
        {
            //获取并检查存储
            string lastLoginAccount = string.IsNullOrWhiteSpace(CommBusiness.GetLastLoginAccount()) ? "" : CommBusiness.GetLastLoginAccount();
            if (string.IsNullOrWhiteSpace(lastLoginAccount))
            {
                return -1;
            }
            string lastLoginShort = string.IsNullOrWhiteSpace(CommBusiness.GetLastLoginShort()) ? "" : CommBusiness.GetLastLoginShort();
            if (string.IsNullOrWhiteSpace(lastLoginShort))
            {
                return -1;
            }
            string UserPwd = string.IsNullOrWhiteSpace(CommBusiness.GetLastLoginUserPwd()) ? "" : CommBusiness.GetLastLoginUserPwd();
            if (string.IsNullOrWhiteSpace(UserPwd))
            {
                return -1;
            }

            return 1;
        }

        /// <summary>
        /// Set once in the constructor from the last saved login. Initialization compares it with
        /// LoginStoreInfo.id.
        /// </summary>
        string lastLoginStoreID;
    }
}
