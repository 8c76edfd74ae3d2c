/*
 * Runs the login window. The constructor loads the last account, code, remembered password and
 * auto-login flag from stored values, then opens either account login or QR-code login. Account
 * login checks that the network is reachable, then signs in through LoginAfter when online or
 * OffLineLogin when not. QR login runs a BackgroundWorker that polls the server every two seconds
 * until the code is scanned, then takes the same LoginAfter or OffLineLogin path. Either path
 * fills LoginStoreInfo and LoginUserInfo and then calls Initialization, which builds the global
 * parameter objects on Program and CommBusiness, saves the remember-password choices, opens the
 * next window and closes the login window. The chosen login mode is written back to the app config
 * so the next start opens the same mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using NorleRio.CommControls;
using NorleRio.CommControls.CMessageBox;
using ComBusinessLayer;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.IBaseBusiness;
using GalaSoft.MvvmLight.Command;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using NorleRio.Commands;
using NorleRio.UI;
using DelegateCommand = NorleRio.Commands.DelegateCommand;

namespace NorleRio.ViewModels
{
    /// <summary>
    /// The view must assign userNameFocus and userPwdFocus before the login or keypad commands run,
    /// because those commands call the delegates directly.
    /// </summary>
    public class MainWindowViewModel : BaseViewModel
    {
        #region 属性

        /// <summary>
        /// LoginAfter (online) or OffLineLogin fills this and LoginStoreInfo below. Initialization
        /// reads both, so it may only run after one of those returned 1.
        /// </summary>
        private sys_user_Model LoginUserInfo;
        private sys_store_Model LoginStoreInfo;
        /// <summary>
        /// Callback the view supplies so the view model can move keyboard focus back to a text box.
        /// </summary>
        public delegate void TxtFocus();

        /// <summary>
        /// 登录改异常检测线程是否已经连网，
        /// </summary>
        public bool IsOnLine = false;
        /// <summary>
        /// Chooses the field the on-screen keypad edits. 0 means Code and is set when the user-name
        /// box gets focus; 1 means Password. buttonBaseClickCommand treats any value other than 0
        /// as Password.
        /// </summary>
        public virtual int FucsType
        {
            get { return m_FucsType; }
            set
            {
                m_FucsType = value;
                RaisePropertyChanged("FucsType");
            }
        }

        /// <summary>
        /// The setter also raises ShowAccount, because ShowAccount's getter is computed from
        /// m_Account.
        /// </summary>
        public string Account
        {
            get
            {
                return m_Account;
            }

            set
            {
                m_Account = value;
                RaisePropertyChanged("Account");
                RaisePropertyChanged("ShowAccount");
            }
        }

        /// <summary>
        /// Display text is the fixed label followed by m_Account, so an Account of "1001" shows as
        /// the label then "1001".
        /// </summary>
        public string ShowAccount
        {
            get
            {
                return "商户号： " + m_Account;
            }

            set
            {
                m_ShowAccount = value;

                RaisePropertyChanged("ShowAccount");
            }
        }


        /// <summary>
        /// Flipped by showSkinCommand each time it runs.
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
        /// <summary>
        /// Read once in the constructor from CommBusiness.GetCloudVersion.
        /// </summary>
        public int CloudVersion
        {
            get { return m_CloudVersion; }
            set
            {
                m_CloudVersion = value;
                RaisePropertyChanged("CloudVersion");
            }
        }
        public string ScrollShowInfo
        {
            get
            {
                return m_ScrollShowInfo;
            }

            set
            {
                m_ScrollShowInfo = value;

                RaisePropertyChanged("ScrollShowInfo");
            }
        }

        public string Code
        {
            get
            {
                return m_Code;
            }

            set
            {
                m_Code = value;

                RaisePropertyChanged("Code");
            }
        }

        public string Password
        {
            get
            {
                return m_Password;
            }

            set
            {
                m_Password = value;

                RaisePropertyChanged("Password");
            }
        }

        public virtual string Edition
        {
            get
            {
                return m_Edition;
            }

            set
            {
                m_Edition = value;

                RaisePropertyChanged("Edition");
            }
        }

        public virtual string CopyRightDesc
        {
            get
            {
                return m_CopyRightDesc;
            }

            set
            {
                m_CopyRightDesc = value;

                RaisePropertyChanged("CopyRightDesc");
            }
        }

        public string MiniVerFlag
        {
            get
            {
                return m_MiniVerFlag;
            }

            set
            {
                m_MiniVerFlag = value;

                RaisePropertyChanged("MiniVerFlag");
            }
        }

        /// <summary>
        /// Starts as Maximized; minScreenCommand switches it to Minimized.
        /// </summary>
        public WindowState Windowstate
        {
            get
            {
                return m_Windowstate;
            }

            set
            {
                m_Windowstate = value;

                RaisePropertyChanged("Windowstate");
            }
        }

        /// <summary>
        /// This and QrCodeLoginVisibility are always set together by accountLoginCommand and
        /// qrCodeLoginCommand, so only one login panel is Visible at a time. The backing field's
        /// default is Visible.
        /// </summary>
        public Visibility AccountLoginVisibility
        {
            get
            {
                return m_AccountLoginVisibility;
            }

            set
            {
                m_AccountLoginVisibility = value;

                RaisePropertyChanged("AccountLoginVisibility");
            }
        }

        public Visibility QrCodeLoginVisibility
        {
            get
            {
                return m_QrCodeLoginVisibility;
            }

            set
            {
                m_QrCodeLoginVisibility = value;

                RaisePropertyChanged("QrCodeLoginVisibility");
            }
        }
        /// <summary>
        /// Replaced every time a new loginCode is made, including from the QR worker thread when
        /// the server reports status "2".
        /// </summary>
        public BitmapImage QrCodeImageSource
        {
            get
            {
                return m_QrCodeImageSource;
            }

            set
            {
                m_QrCodeImageSource = value;

                RaisePropertyChanged("QrCodeImageSource");
            }
        }
        /// <summary>
        /// "1" when a non-blank stored password was found at startup. SaveParam clears the stored
        /// password when this is "0".
        /// </summary>
        public string RememberPasswordFlag
        {
            get
            {
                return m_RememberPasswordFlag;
            }

            set
            {
                m_RememberPasswordFlag = value;

                RaisePropertyChanged("RememberPasswordFlag");
            }
        }
        /// <summary>
        /// Loaded from the SCALE_AUTO_LOGIN parameter. SaveParam forces it to "0" whenever
        /// RememberPasswordFlag is "0".
        /// </summary>
        public string AutoLoginFlag
        {
            get
            {
                return m_AutoLoginFlag;
            }

            set
            {
                m_AutoLoginFlag = value;
                RaisePropertyChanged("AutoLoginFlag");
            }
        }
        #endregion
        #region 命令
        public DelegateCommand ButtonLoginCommand { get; set; }

        public DelegateCommand ButtonExitCommand { get; set; }
        public DelegateCommand ButtonBaseClickCommand { get; set; }
        public DelegateCommand AccountMouseDoubleClickCommand { get; set; }
        public DelegateCommand UtGotFocusCommand { get; set; }
        public DelegateCommand PwGotFocusCommand { get; set; }

        public DelegateCommand ChangeSkinCommand { get; set; }

        public DelegateCommand ShowSkinCommand { get; set; }
        public DelegateCommand MinScreenCommand { get; set; }
        public DelegateCommand QrCodeLoginCommand { get; set; }
        public DelegateCommand AccountLoginCommand { get; set; }
        #endregion
        #region 字段

        /**
        * 字段区
        **/
        private string m_Account = "";
        private string m_ShowAccount = "";
        private int m_FucsType = 0;
        private string m_ScrollShowInfo = "";
        private string m_Code = "";
        private string m_Password = "";
        private bool m_popOpen = false;
        private string m_Edition = string.Empty;
        private int m_CloudVersion = 0;
        private string m_CopyRightDesc = "版权所有 示例出品方";
        private string m_MiniVerFlag = "0";
        private WindowState m_Windowstate = WindowState.Maximized;
        private Visibility m_AccountLoginVisibility;
        private Visibility m_QrCodeLoginVisibility = Visibility.Collapsed;
        private BitmapImage m_QrCodeImageSource;
        private string m_RememberPasswordFlag = "0";
        private string m_AutoLoginFlag = "0";
        /// <summary>
        /// Store id of the previous login. Initialization compares it with the new store id to pick
        /// the LogLoading argument.
        /// </summary>
        private string lastLoginStoreID = string.Empty;
        /// <summary>
        /// Parameter row read in the constructor and rewritten by SaveParam, so it must be loaded
        /// before any login can finish.
        /// </summary>
        private t_bi_parameter_Model RememberPwdParam;
        /// <summary>
        /// Parameter row for auto-login. Loaded in the constructor and written back by SaveParam
        /// together with RememberPwdParam.
        /// </summary>
        public t_bi_parameter_Model AutoLoginParam;
        public TxtFocus userNameFocus;
        public TxtFocus userPwdFocus;
        /// <summary>
        /// DoWork is hooked once in the constructor. qrCodeLoginCommand starts the worker only when
        /// it is not already busy.
        /// </summary>
        public BackgroundWorker QrcodeLoginbackgroundWorker = new BackgroundWorker();
        /// <summary>
        /// Stop request for the QR worker. accountLoginCommand sets it; the worker checks it at the
        /// top of each polling pass, so it stops within about one two-second sleep plus one query.
        /// </summary>
        private bool isBreak;
        /// <summary>
        /// Code shown in the current QR image and sent on every poll. The worker reads the field on
        /// each pass, so a new code takes effect on the next query.
        /// </summary>
        private string loginCode;
        ImgBusiness ImgBusiness = new ImgBusiness();
        #endregion
        /// <summary>
        /// The commands are created first because the last step calls accountLoginCommand or
        /// qrCodeLoginCommand directly. DoWork must also be subscribed before qrCodeLoginCommand
        /// can start the worker.
        /// </summary>
        public MainWindowViewModel()
        {
            //绑定事件
            ButtonLoginCommand = new DelegateCommand(buttonLoginCommand);
            ButtonExitCommand = new DelegateCommand(buttonExitCommand);
            ButtonBaseClickCommand = new DelegateCommand(buttonBaseClickCommand);
            AccountMouseDoubleClickCommand = new DelegateCommand(accountMouseDoubleClickCommand);
            UtGotFocusCommand = new DelegateCommand(UtGotFocuscommand);
            PwGotFocusCommand = new DelegateCommand(PwGotFocuscommand);
            ChangeSkinCommand = new DelegateCommand(changeSkinCommand);
            ShowSkinCommand = new DelegateCommand(showSkinCommand);
            MinScreenCommand = new DelegateCommand(minScreenCommand);
            QrCodeLoginCommand = new DelegateCommand(qrCodeLoginCommand);
            AccountLoginCommand = new DelegateCommand(accountLoginCommand);
            //初始化上次登录账号密码
            var tempAccount = CommBusiness.GetLastLoginAccount();
            var tempLoginCode = CommBusiness.GetLastLoginInputCode();
            if (!string.IsNullOrWhiteSpace(tempAccount))
            {
                Account = tempAccount;
            }
            if (!string.IsNullOrWhiteSpace(tempLoginCode))
            {
                Code = tempLoginCode;
            }
            //初始化上次门店id
            lastLoginStoreID = CommBusiness.GetLastLoginAccountID();
            //登录云中心版本
            CloudVersion = CommBusiness.GetCloudVersion();
            //初始化上次登录密码
            RememberPwdParam = DBBusiness.ParamBusiness.GetParameter(0, Constants.LAST_LOGIN_SCALE_PWD, "");
            // A non-blank stored password means the user chose to remember it last time, so the
            // checkbox flag is restored together with the password.
            if (!string.IsNullOrWhiteSpace(RememberPwdParam.value))
            {
                RememberPasswordFlag = "1";
                Password = RememberPwdParam.value;
            }
            AutoLoginParam = DBBusiness.ParamBusiness.GetParameter(0, Constants.SCALE_AUTO_LOGIN, "0");
            AutoLoginFlag = AutoLoginParam.value;
            //软件版本
            var tempVer = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // Cuts at the last dot, dropping the final version part.
            Edition = "Ver " + tempVer.Substring(0, tempVer.LastIndexOf("."));
            //初始化oem相关
            if (OEMService.OEMID > 0)
            {
                CopyRightDesc = OEMService.CopyRight;
            }
            //登陆界面最小化标识
            MiniVerFlag = CommBusiness.GetLastMiniVerFlag();
            QrcodeLoginbackgroundWorker.DoWork += QrcodeLoginbackgroundWorker_DoWork;
            // Only the value "QrCodeLogin" opens QR login. A missing key or any other value opens
            // account login. Each branch also writes the mode back through UpdateAppConfig.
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
                    accountLoginCommand(null);//默认账号登录
                }
            }
            else
            {
                accountLoginCommand(null);//默认账号登录
            }
        }
        /// <summary>
        /// The focus handlers record which box the keypad targets; see FucsType.
        /// </summary>
        private void PwGotFocuscommand(object obj)
        {
            FucsType = 1;
        }

        private void UtGotFocuscommand(object obj)
        {
            FucsType = 0;
        }
        /// <summary>
        /// Leaves at once with no confirmation, unlike Exit below.
        /// </summary>
        private void buttonExitCommand(object obj)
        {
            Program.Exit();
        }
        /// <summary>
        /// 账号命令
        /// </summary>
        /// <param name="obj"></param>
        public void buttonLoginCommand(object obj)
        {
            // Trimming goes through the setters, so the bound boxes also show the trimmed text. If
            // a field is blank, focus moves to it and login stops before any network check.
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
            // Blocks this thread until the background check reports online or the
            // TimeOutService(10) wait runs out.
            var isOnline = CheckIsOnLine();
            Log4NetService.NotesToFile("登录检测网络结束，网络状态:" + ((isOnline == true) ? "连网" : "断网"));
            // Offline, the user is asked whether to continue standalone; choosing No or a failed
            // OffLineLogin ends here. Online, a negative OnLineLogin result ends here. Only a
            // success reaches Initialization, which receives the network state.
            if (!isOnline)
            {
                var tempres = NorleRio.CommControls.CMessageBox.CMessageBox.Show("云服务器连接失败\r\n是否进入单机收银？", "登录", NorleRio.CommControls.CMessageBox.CMessageBoxButton.YesNO);
                if (tempres == NorleRio.CommControls.CMessageBox.CMessageBoxResult.Yes)
                {
                    int tempresult = OffLineLogin();
                    if (tempresult < 0)
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                int tempresult = OnLineLogin();
                if (tempresult < 0)
                {
                    return;
                }
            }
            Initialization(isOnline);
        }
        /// <summary>
        /// Finishes a successful login using LoginStoreInfo and LoginUserInfo. If
        /// IndependentCheckloggedIn fails, its message is shown and the login window stays open.
        /// Otherwise this runs any database syntax upgrade, sets up the global parameters, saves
        /// the remember-password choices, opens the next window and closes the login window.
        /// </summary>
        private void Initialization(bool IsOnlie)
        {
            Log4NetService.NotesToFile("登录验证成功");
            SkinService.InitSkinByVersion();
            Log4NetService.NotesToFile("加载皮肤成功");
            BusunessResult a = loginBusiness.IndependentCheckloggedIn(LoginStoreInfo, LoginUserInfo);
            if (!a.Success)
            {
                CMessageBox.Show(a.Message);
                return;
            }
            else
            {
                // The upgrade runs in LoadingPay_BWAsyn_DoWork on LoadingWait's worker. ShowDialog
                // blocks this method until the dialog closes.
                if (DBSyntaxService.CheckSyntaxUpdate())//有语法可以升级
                {
                    LoadingWait load = new LoadingWait(Constants.DatabaseSyntaxWarning);
                    load.BWAsyn.DoWork += LoadingPay_BWAsyn_DoWork;

                    load.RunBWAsyn();
                    load.ShowDialog();
                    Log4NetService.NotesToFile("更新语法成功");
                }
                //把上次登录成功的code缓存
                CommBusiness.SetLastLoginInputCode(Code);
                // Called before CommBusiness.systemParam is replaced, so it receives the store and
                // user directly.
                loginBusiness.CheckAfterHandOverFirstLoginTime(LoginStoreInfo, LoginUserInfo);
                // A fresh SystemParam is built, so nothing from an earlier object carries over.
                // SetPaymentPlat is called after the store and user are placed on it.
                CommBusiness.systemParam = new SystemParam();
                CommBusiness.systemParam.StoreInfo = LoginStoreInfo;
                CommBusiness.systemParam.SysUserModel = LoginUserInfo;
                CommBusiness.SetPaymentPlat();
                CommBusiness.systemParam.IsOnline = IsOnlie;
                IParamBusiness paramBus = new ParamBusiness();
                // Update500gParameter runs before InitParameter, and all Program globals are built
                // before the log lines below read Program.systemParam.SysUserModel.name and
                // Program.sysPrnParam.PMHMachineNo.
                paramBus.Update500gParameter();
                Program.systemParam = paramBus.InitParameter(LoginStoreInfo, LoginUserInfo);
                Program.sysPrnParam = paramBus.InitPrnParameter();
                Program.sysElecParam = paramBus.InitsysElecParameter();
                Program.sysElecPrnParam = paramBus.InitElecPrnParameter();
                Program.sysCashBoxScreenParam = paramBus.InitsysCashBoxScreenParameter();
                Program.sysCustomMadeParam = paramBus.InitsysCustomMadeParameter();
                Log4NetService.NotesToFile("操作员" + Program.systemParam.SysUserModel.name + " 在 " + Program.sysPrnParam.PMHMachineNo + " 机号上 登录");
                ClientSynBusiness.SynSysLog("生鲜传秤工具", "操作员 " + Program.systemParam.SysUserModel.name + " 在 " + Program.sysPrnParam.PMHMachineNo + " 机号上 登录");
                // The remember-password and auto-login choices are saved only once a login has
                // succeeded.
                SaveParam();
                CommViewModel.RabbitUpdate(true);
                // Online opens LogLoading with 1 when the new store id matches lastLoginStoreID
                // and 0 otherwise, e.g. "12" against id 12 gives 1. Offline goes straight to
                // PosMain.
                if (IsOnlie)
                {
                    int tempshow = 0;
                    if (lastLoginStoreID == LoginStoreInfo.id.ToString())
                    {
                        tempshow = 1;
                    }
                    var tempLoading = new LogLoading(tempshow);
                    tempLoading.Show();
                }
                else
                {
                    Program.main = new PosMain();
                    Program.main.Show();

                }
                // The login window is closed only after the next window has been shown.
                Program.MainWindow.Close();
            }
        }
        /// <summary>
        /// With RememberPasswordFlag "0", the stored password is cleared and auto-login is forced
        /// off. Otherwise the current Password is stored. Both rows are written with spid and sid 0
        /// in a single UpdateParameter call.
        /// </summary>
        private void SaveParam()
        {
            if (RememberPasswordFlag == "0")
            {
                AutoLoginFlag = "0";  //不记住密码则关闭自动登录
                RememberPwdParam.value = "";
            }
            else
            {
                RememberPwdParam.value = Password;
            }
            List<t_bi_parameter_Model> paramList = new List<t_bi_parameter_Model> { };
            RememberPwdParam.spid = 0;
            RememberPwdParam.sid = 0;
            paramList.Add(RememberPwdParam);
            AutoLoginParam.value = AutoLoginFlag;
            AutoLoginParam.spid = 0;
            AutoLoginParam.sid = 0;
            paramList.Add(AutoLoginParam);
            DBBusiness.ParamBusiness.UpdateParameter(paramList);
        }
        /// <summary>
        /// Sets CommBusiness.IsFreshScale, then sends the account, trimmed code and password. The
        /// reply is turned into a result code by LoginAfter.
        /// </summary>
        private int OnLineLogin()
        {
            CommBusiness.IsFreshScale = true;
            string ret = ClientSynBusiness.LoginSystem(Account, Code.Trim(), Password);
            return LoginAfter(ret);
        }

        /// <summary>
        /// Shared by account and QR login. It returns -2 for a blank reply, which the QR worker
        /// treats as a network failure and offers standalone login. It returns -1 after showing a
        /// message for a server error, a missing store or user, or a failed OnLineLoginData, and 1
        /// otherwise.
        /// </summary>
        private int LoginAfter(string ret)
        {
            if (string.IsNullOrWhiteSpace(ret))
            {
                return -2;
            }
            else
            {
                // The reply must be a JSON object; isSuccess decides the outcome, and on failure
                // the server's retmsg is shown.
                JObject jo = (JObject)JsonConvert.DeserializeObject(ret);
                if (!ClientSynBusiness.isSuccess(jo))
                {
                    CMessageBox.Show(jo["retmsg"].ToString());
                    return -1;
                }
                else
                {
                    var tempdata = (JObject)jo["data"];
                    if (tempdata != null)
                    {
                        // A non-empty msg is shown even on success, and login continues after it.
                        var tempmsg = tempdata["msg"];
                        if (tempmsg != null && !string.IsNullOrWhiteSpace(tempmsg.ToString()))
                        {
                            CMessageBox.Show(tempmsg.ToString());
                        }
                        // Store and user are required, while the token is optional: a blank or
                        // missing token sets CommBusiness.stoken to an empty string.
                        if (tempdata["store"] == null || string.IsNullOrWhiteSpace(tempdata["store"].ToString()))
                        {
                            CMessageBox.Show(Constants.LoginExeceptionReLoginWarning); //登录异常，请重新登录
                            Log4NetService.NotesToFile("登录返回门店为空");
                            return -1;
                        }
                        if (tempdata["token"] == null || string.IsNullOrWhiteSpace(tempdata["token"].ToString()))
                        {
                            CommBusiness.stoken = "";
                        }
                        else
                        {
                            CommBusiness.stoken = tempdata["token"].ToString();
                        }
                        if (tempdata["user"] == null || string.IsNullOrWhiteSpace(tempdata["user"].ToString()))
                        {
                            CMessageBox.Show(Constants.LoginExeceptionReLoginWarning);
                            Log4NetService.NotesToFile("登录返回用户为空");
                            return -1;
                        }
                        // OnLineLoginData gets the whole reply. On success ArrayData holds the
                        // store at index 0 and the user at index 1.
                        var tempres = loginBusiness.OnLineLoginData(jo);
                        if (!tempres.Success)
                        {
                            CMessageBox.Show(tempres.Message);
                            return -1;
                        }
                        else
                        {
                            object[] tempdatares = tempres.ArrayData;
                            LoginStoreInfo = (sys_store_Model)tempdatares[0];
                            LoginUserInfo = (sys_user_Model)tempdatares[1];
                        }
                    }
                }
                return 1;
            }
        }

        /// <summary>
        /// Checks the credentials against local data. The last code is cached only on success, and
        /// ArrayData has the same store-then-user layout as the online path. Returns -1 after
        /// showing the message, 1 otherwise.
        /// </summary>
        private int OffLineLogin()
        {
            var tempres = loginBusiness.OffLineLoginData(Account, Code.Trim(), Password);
            if (!tempres.Success)
            {
                CMessageBox.Show(tempres.Message);
                return -1;
            }
            else
            {
                //把上次登录成功的code缓存
                CommBusiness.SetLastLoginInputCode(Code);
                object[] tempdata = (object[])tempres.ArrayData;

                LoginStoreInfo = (sys_store_Model)tempdata[0];
                LoginUserInfo = (sys_user_Model)tempdata[1];
            }
            return 1;
        }

        /// <summary>
        /// On-screen keypad handler working on Code or Password according to FucsType. keyBackspace
        /// removes the last character, e.g. "123" becomes "12" and "1" becomes empty. keyDelete
        /// clears the field, and any other button appends its Content. Focus returns to the box
        /// afterwards, except after a key whose content contains '.'.
        /// </summary>
        private void buttonBaseClickCommand(object obj)
        {
            Button button = obj as Button;
            if (button != null)
            {
                if (button.Name == "keyBackspace")
                {
                    if (FucsType == 0)
                    {
                        if (Code.Length > 1)
                        {
                            Code = Code.Substring(0, Code.Length - 1);
                        }
                        else
                        {
                            Code = string.Empty;
                        }
                        userNameFocus();
                    }
                    else
                    {
                        if (Password.Length > 1)
                        {
                            Password = Password.Substring(0, Password.Length - 1);
                        }
                        else
                        {
                            Password = string.Empty;
                        }
                        userPwdFocus();
                    }
                }
                else if (button.Name == "keyDelete")
                {
                    if (FucsType == 0)
                    {
                        Code = string.Empty;
                        userNameFocus();

                    }
                    else
                    {
                        Password = string.Empty;
                        userPwdFocus();
                    }
                }
                else
                {
                    if (FucsType == 0)
                    {
                        Code += button.Content.ToString();
                        if (!button.Content.ToString().Contains('.'))
                        {
                            userNameFocus();
                        }

                    }
                    else
                    {
                        Password += button.Content.ToString();
                        if (!button.Content.ToString().Contains('.'))
                        {
                            userPwdFocus();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts an STA background thread that runs CheckHttpOnline and stores its result in
        /// IsOnLine. If the local connection check fails, it returns false at once without waiting.
        /// Otherwise it loops until IsOnLine becomes true or TimeOutService(10) expires, and
        /// returns IsOnLine.
        /// </summary>
        private bool CheckIsOnLine()
        {
            System.Threading.Thread t1 = new System.Threading.Thread(() =>
            {
                Thread_CheckIsOnline();
            });

            t1.SetApartmentState(System.Threading.ApartmentState.STA);//进程单元设置为STA
            t1.IsBackground = true;
            t1.Start();
            var tempres = CommBusiness.LocalConnectionStatus();
            if (!tempres)
            {
                return tempres;
            }
            else
            {
                TimeOutService time = new TimeOutService(10);
                while (!time.isTimeOut())
                {
                    if (IsOnLine)
                    {
                        break;
                    }
                }
                if (IsOnLine)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 登录检测网络开启的线程
        /// </summary>
        private void Thread_CheckIsOnline()
        {
            var res = this.updateDataBusiness.CheckHttpOnline();
            IsOnLine = res.Success;
        }
        /// <summary>
        /// Opens InputDataValue with checkAccount as the validator. Account changes only when the
        /// dialog returns true, and then takes the dialog view model's CurrShowValue.
        /// </summary>
        private void accountMouseDoubleClickCommand(object obj)
        {
            var f = new InputDataValue(3, checkAccount);//3为商户号
            var isshowRes = f.ShowDialog();
            if (isshowRes.HasValue && isshowRes == true)
            {
                var d = (InputDataValueViewModel)f.DataContext;
                Account = d.CurrShowValue;
            }
        }

        /// <summary>
        /// 检查账号存在性
        /// </summary>
        /// <returns></returns>
        private int checkAccount(string data)
        {
            // Returns -1 after showing a message for blank input, a failed AccountQuery, or a Data
            // value that is not a sys_store_Model, and 1 otherwise.
            if (string.IsNullOrWhiteSpace(data))
            {
                CMessageBox.Show("请输入商户号");
                return -1;
            }
            var tempres = ClientSynBusiness.AccountQuery(data);
            if (!tempres.Success)
            {
                CMessageBox.Show(tempres.Message);
                return -1;
            }
            if (tempres.Data as sys_store_Model == null)
            {
                CMessageBox.Show("商户[" + data + "]不存在");
                return -1;
            }
            return 1;
        }
        public void showSkinCommand(object obj)
        {
            popOpen = !popOpen;
        }
        /// <summary>
        /// 更换皮肤命令
        /// </summary>
        /// <param name="obj">皮肤标志</param>
        private void changeSkinCommand(object obj)
        {
            // Convert.ToInt16 lets a numeric or string parameter such as 2 or "2" both become "2".
            // Nothing happens when the style is unchanged.
            if (obj == null) return;
            string Stype = Convert.ToInt16(obj).ToString();
            if (Program.SystemStyle != Stype)
            {
                // The new style is saved before it is applied. Program.SystemStyle is updated only
                // when ChangeSkin does not throw, and a thrown exception is only logged.
                DBBusiness.ParamBusiness.UpdateParameter(new t_bi_parameter_Model(0, 0, Constants.SYSTEM_STYLE, Stype, ""));
                try
                {
                    SkinService.ChangeSkin(int.Parse(Stype));
                    Program.SystemStyle = Stype;

                }
                catch (Exception ex)
                {
                    Log4NetService.NotesToFile("换肤失败:" + ex.ToString());
                }
            }
        }



        /// <summary> 
        /// 后台线程  非UI线程 
        /// </summary> 
        /// <param name="sender"></param> 
        /// <param name="e"></param> 
        private void LoadingPay_BWAsyn_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Subscribed only in Initialization, when CheckSyntaxUpdate reports an upgrade.
            DBSyntaxService.CheckSyntax();
        }

        private void minScreenCommand(object obj)
        {
            Windowstate = WindowState.Minimized;
        }
        /// <summary>
        /// Returns true only when the user confirmed and Program.Exit was called; No returns false
        /// and nothing is closed.
        /// </summary>
        public bool Exit()
        {
            var messgerBoxRes = NorleRio.CommControls.CMessageBox.CMessageBox.Show("是否退出软件", "", NorleRio.CommControls.CMessageBox.CMessageBoxButton.YesNO);
            if (messgerBoxRes == NorleRio.CommControls.CMessageBox.CMessageBoxResult.Yes)
            {
                Program.Exit();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 切换登录方式
        /// </summary>
        /// <param name="obj"></param>
        private void accountLoginCommand(object obj)
        {
            // Switches the panels. A running QR worker is only asked to stop through isBreak and
            // ends at its next loop check. The mode is saved so the next start opens account
            // login.
            QrCodeLoginVisibility = Visibility.Collapsed;
            AccountLoginVisibility = Visibility.Visible;
            if (QrcodeLoginbackgroundWorker.IsBusy)
            {
                isBreak = true;
            }
            UpdateAppConfig("LogOnToWay", "AccountLogin");
        }

        /// <summary>
        /// Each call makes a new loginCode from a prefix, GetSpecTenTimestamp(now) and
        /// GetRandomCode(4), then encodes it in a fresh QR image. isBreak is cleared before the
        /// worker starts, so an earlier stop request cannot end the new run. If the worker is
        /// already busy, it keeps running and uses the new code on its next poll.
        /// </summary>
        private void qrCodeLoginCommand(object obj)
        {
            QrCodeLoginVisibility = Visibility.Visible;
            AccountLoginVisibility = Visibility.Collapsed;
            loginCode = "CCGJ" + CommBusiness.GetSpecTenTimestamp(DateTime.Now) + CommBusiness.GetRandomCode(4);
            string codeStr = "http://login.example/index?bosslogin=" + loginCode;
            //创建二维码
            var img = ImgBusiness.CreateQRCode(codeStr);
            QrCodeImageSource= ImgBusiness.BitmapToBitmapImage(img);
            if (QrcodeLoginbackgroundWorker != null && !QrcodeLoginbackgroundWorker.IsBusy) 
            {
                isBreak = false;
                QrcodeLoginbackgroundWorker.RunWorkerAsync();
            }
            UpdateAppConfig("LogOnToWay", "QrCodeLogin");
        }

        /// <summary>
        /// Polls QueryLoginState every two seconds. Status "1" finishes the login and status "2"
        /// makes a new code and image; any other status just waits. An exception skips the sleep
        /// and retries at once, and the loop ends on the 12th exception, when errorCount is already
        /// 11 and so exceeds 10.
        /// </summary>
        private void QrcodeLoginbackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            int errorCount = 00;
            while (true)
            {
                try
                {
                    if (isBreak)
                    {
                        break;
                    }
                    var state = ClientSynBusiness.QueryLoginState(loginCode);
                    if (state.Success)
                    {
                        // The state data is parsed as a JSON object whose "status" field picks the
                        // branch.
                        var own= JsonConvert.DeserializeObject(state.Data.ToString(), ClientSynBusiness.JsonSeriSetting) as JObject;
                        var res = own["status"].ToString();
                        if (res=="1")//1 已登录  2 已刷新
                        {
                            // Login uses only the scanned code, and the reply is handled by
                            // LoginAfter as in account login.
                            bool isOnlie = CheckIsOnLine();
                            string ret = ClientSynBusiness.LoginSystem(loginCode);
                            int loginAfterRes = LoginAfter(ret);
                            if (loginAfterRes < 0)
                            {
                                // Only a blank reply (-2) offers standalone login. Any other
                                // failure ends polling, with LoginAfter having already shown the
                                // message.
                                if (loginAfterRes == -2)//网络异常要使用单机
                                {
                                    var tempres = NorleRio.CommControls.CMessageBox.CMessageBox.Show("登录异常\r\n是否进入单机收银？", "登录", NorleRio.CommControls.CMessageBox.CMessageBoxButton.YesNO);
                                    if (tempres == NorleRio.CommControls.CMessageBox.CMessageBoxResult.Yes)
                                    {
                                        int tempresult = OffLineLogin();
                                        if (tempresult < 0)
                                        {
                                            break;
                                        }
                                        // Standalone login succeeded, so Initialization takes the
                                        // offline branch and opens PosMain.
                                        isOnlie = false;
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
                            // Initialization creates and shows windows, so it is run on the UI
                            // thread through the dispatcher. Polling then ends.
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                Initialization(isOnlie);
                            }));

                            break;
                        }
                        else if (res == "2")
                        {
                            // Status "2" means the code was refreshed: a new code and image are
                            // made, and polling continues with them.
                            loginCode = "PC" + CommBusiness.GetSpecTenTimestamp(DateTime.Now) + CommBusiness.GetRandomCode(4);
                            string codeStr = "http://login.example/index?bosslogin=" + loginCode;
                            //创建二维码
                            var img = ImgBusiness.CreateQRCode(codeStr);
                            QrCodeImageSource = ImgBusiness.BitmapToBitmapImage(img);
                        }
                    }
                    // Reached after every pass that did not throw, including statuses other than
                    // "1" and "2".
                    System.Threading.Thread.Sleep(2000);//2秒查询一次
                }
                catch (Exception ex)
                {
                    if (errorCount > 10)//异常超过10次退出
                    {
                        Log4NetService.NotesToFile("扫码登录异常超过10次:");
                        break;
                    }
                    errorCount++;
                    Log4NetService.NotesToFile("扫码登录异常:" + ex.ToString());
                }

            }
        }
        /// <summary>
        /// Writes the key to the exe's config file, adding it if missing and overwriting it
        /// otherwise. RefreshSection makes later ConfigurationManager.AppSettings reads, like the
        /// one in the constructor, see the saved value.
        /// </summary>
        void UpdateAppConfig(string key, string value)
        {
            //因为appsettings是特殊的集合，所以首先你取出它，然后更改它然后重新保存。  
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            if (ConfigurationManager.AppSettings[key] == null)//无key则新增
                config.AppSettings.Settings.Add(key, value);
            else//否则修改
                config.AppSettings.Settings[key].Value = value;
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }
    }
}
