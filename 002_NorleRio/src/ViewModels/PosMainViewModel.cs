/*
 * Drives the main window of a tool that monitors electronic-label data and pushes product prices
 * to digital scales, exposing bindable properties and one DelegateCommand per button. The
 * constructor reads the shared Program.systemParam and Program.sysElecParam, writes
 * labelsendexe.bat, starts a one-second clock, and validates the label settings to choose the
 * opening panel and the monitoring state. When auto-download is on, a background worker pushes
 * queued product changes to the scales every 60 seconds. A second worker polls update flags every
 * 3 seconds, switching the shared online flag and reloading parameters or promotions. Version
 * lists arrive on thread-pool callbacks and feed the two update commands.
 */
using Models.DeviceModels;
using NorleRio.CommControls.CMessageBox;
using NorleRio.Commands;
using NorleRio.UI;
using Models.DBModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.IBaseBusiness;
using GalaSoft.MvvmLight.Messaging;
using SeviceLayer;
using log4net;

namespace NorleRio.ViewModels
{
    /// <summary>
    /// Every bindable property follows one pattern: store the backing field, then call
    /// RaisePropertyChanged with the property's own name as a string. Renaming a property therefore
    /// means renaming that string too, or the binding stops refreshing.
    /// </summary>
    public class PosMainViewModel : BaseViewModel
    {

        private string m_SearchText = "";
        private string m_storename;
        private string m_machno;
        private string m_Operatorname;
        private string m_currentPage;
        private string m_totalPage;

        /// <summary>
        /// Placeholder text shown until the constructor replaces it with the result of
        /// CommBusiness.GetVerionText().
        /// </summary>
        private string m_MiniVerFlagText = "标准版";
        /// <summary>
        /// The default text matches the first ComboxItemModel in GetStatuList, and
        /// QueryCommandEvent maps this exact text to status 99, so the combo texts and the switch
        /// strings must stay in step.
        /// </summary>
        private string m_qryStatu = "全部状态";

        public virtual string storename
        {
            get { return m_storename; }
            set
            {
                m_storename = value;
                RaisePropertyChanged("storename");
            }
        }

        public virtual string machno
        {
            get { return m_machno; }
            set
            {
                m_machno = value;
                RaisePropertyChanged("machno");
            }
        }

        public virtual string Operatorname
        {
            get { return m_Operatorname; }
            set
            {
                m_Operatorname = value;
                RaisePropertyChanged("Operatorname");
            }
        }

        public virtual string SearchText
        {
            get { return m_SearchText; }
            set
            {
                m_SearchText = value;
                RaisePropertyChanged("SearchText");
            }
        }

        public virtual string currentPage
        {
            get { return m_currentPage; }
            set
            {
                m_currentPage = value;
                RaisePropertyChanged("currentPage");
            }
        }

        public virtual string totalPage
        {
            get { return m_totalPage; }
            set
            {
                m_totalPage = value;
                RaisePropertyChanged("totalPage");
            }
        }

        public virtual string MiniVerFlagText
        {
            get { return m_MiniVerFlagText; }
            set
            {
                m_MiniVerFlagText = value;
                RaisePropertyChanged("MiniVerFlagText");
            }
        }

        public virtual string qryStatu
        {
            get { return m_qryStatu; }
            set
            {
                m_qryStatu = value;
                RaisePropertyChanged("qryStatu");
            }
        }

        private WindowState m_LabelWindowstate;
        public WindowState LabelWindowstate
        {
            get { return m_LabelWindowstate; }
            set
            {
                m_LabelWindowstate = value;
                RaisePropertyChanged("LabelWindowstate");
            }
        }

        private bool m_ElecShowInTaskbar = true;
        public bool ElecShowInTaskbar
        {
            get { return m_ElecShowInTaskbar; }
            set
            {
                m_ElecShowInTaskbar = value;
                RaisePropertyChanged("ElecShowInTaskbar");
            }
        }

        private bool m_ElecTopMost = true;
        public bool ElecTopMost
        {
            get { return m_ElecTopMost; }
            set
            {
                m_ElecTopMost = value;
                RaisePropertyChanged("ElecTopMost");
            }
        }

        private string m_CtrlStatus = "未开启";
        /// <summary>
        /// The getter derives its text solely from m_LabelCtrlSend, returning one of two fixed
        /// strings. LabelCtrlSend's setter also raises CtrlStatus, and that is how the displayed
        /// status follows monitoring being switched on and off.
        /// </summary>
        public virtual string CtrlStatus
        {
            get
            {
                if (m_LabelCtrlSend)
                    return "监控中";
                return "未开启";
            }
            set
            {
                m_CtrlStatus = value;
                RaisePropertyChanged("CtrlStatus");
            }
        }

        /// <summary>
        /// Created in the field initializer, so it belongs to the dispatcher of the thread that
        /// builds the view model. Its Tick handler fills the three date-time texts once a second.
        /// </summary>
        private DispatcherTimer DateTimedispatcherTimer = new DispatcherTimer();
        private string m_DateTimeShorttimeText;
        public string DateTimeShorttimeText
        {
            get
            {
                return m_DateTimeShorttimeText;
            }
            set
            {
                m_DateTimeShorttimeText = value;
                RaisePropertyChanged("DateTimeShorttimeText");
            }
        }
        private string m_DateTimeShortDateText;
        public string DateTimeShortDateText
        {
            get
            {
                return m_DateTimeShortDateText;
            }
            set
            {
                m_DateTimeShortDateText = value;
                RaisePropertyChanged("DateTimeShortDateText");
            }
        }
        private string m_DateTimeWeekText;
        public string DateTimeWeekText
        {
            get
            {
                return m_DateTimeWeekText;
            }
            set
            {
                m_DateTimeWeekText = value;
                RaisePropertyChanged("DateTimeWeekText");
            }
        }


        private DateTime m_StartTime;

        public DateTime StartTime
        {
            get { return m_StartTime; }
            set
            {
                m_StartTime = value;
                RaisePropertyChanged("StartTime");
            }
        }

        private DateTime m_EndTime;

        public DateTime EndTime
        {
            get { return m_EndTime; }
            set
            {
                m_EndTime = value;
                RaisePropertyChanged("EndTime");
            }
        }

        /// <summary>
        /// Holds "0" or "1". AutoStartCommandEvent treats only "1" as enabling launch at start-up,
        /// and the constructor reloads the value from DBBusiness.GetLabelAutoStartFlag.
        /// </summary>
        private string m_AutoStartCtrl = "0";

        public string AutoStartCtrl
        {
            get { return m_AutoStartCtrl; }
            set
            {
                m_AutoStartCtrl = value;
                RaisePropertyChanged("AutoStartCtrl");
            }
        }

        /// <summary>
        /// GrdCenterVisibility and GrdSetVisibility are always set as an opposite pair by the
        /// commands below, so exactly one of the monitoring panel and the settings panel shows at a
        /// time.
        /// </summary>
        private Visibility m_GrdCenterVisibility = Visibility.Visible;

        public Visibility GrdCenterVisibility
        {
            get { return m_GrdCenterVisibility; }
            set
            {
                m_GrdCenterVisibility = value;
                RaisePropertyChanged("GrdCenterVisibility");
            }
        }

        private Visibility m_GrdSetVisibility = Visibility.Collapsed;

        public Visibility GrdSetVisibility
        {
            get { return m_GrdSetVisibility; }
            set
            {
                m_GrdSetVisibility = value;
                RaisePropertyChanged("GrdSetVisibility");
            }
        }

        /// <summary>
        /// The monitoring on/off flag. Commands set it to true only after CheckLabelSet returns its
        /// success text, while StopLabelCommandEvent clears it unconditionally.
        /// </summary>
        private bool m_LabelCtrlSend = false;

        public bool LabelCtrlSend
        {
            get { return m_LabelCtrlSend; }
            set
            {
                m_LabelCtrlSend = value;
                RaisePropertyChanged("LabelCtrlSend");
                // CtrlStatus is computed from this flag, so this second notification is what
                // refreshes the status text in the view.
                RaisePropertyChanged("CtrlStatus");
            }
        }

        /// <summary>
        /// HanShuoVisibility, XiaoFeiVisibility and SiFeiVisibility choose which label-type input
        /// groups show. InitElecLabelShow and LabelSelectionChangedCommandEvent always set all
        /// three together.
        /// </summary>
        private Visibility m_HanShuoVisibility = Visibility.Collapsed;

        public Visibility HanShuoVisibility
        {
            get { return m_HanShuoVisibility; }
            set
            {
                m_HanShuoVisibility = value;
                RaisePropertyChanged("HanShuoVisibility");
            }
        }

        private Visibility m_XiaoFeiVisibility = Visibility.Collapsed;

        public Visibility XiaoFeiVisibility
        {
            get { return m_XiaoFeiVisibility; }
            set
            {
                m_XiaoFeiVisibility = value;
                RaisePropertyChanged("XiaoFeiVisibility");
            }
        }

        private Visibility m_SiFeiVisibility = Visibility.Collapsed;

        public Visibility SiFeiVisibility
        {
            get { return m_SiFeiVisibility; }
            set
            {
                m_SiFeiVisibility = value;
                RaisePropertyChanged("SiFeiVisibility");
            }
        }

        /// <summary>
        /// These captions label the account and store-code inputs. Several label types reuse the
        /// same two inputs under different captions.
        /// </summary>
        private string m_ElecLabelAccountText = "客 户 号:";

        public string ElecLabelAccountText
        {
            get { return m_ElecLabelAccountText; }
            set
            {
                m_ElecLabelAccountText = value;
                RaisePropertyChanged("ElecLabelAccountText");
            }
        }

        private string m_ElecLabelStoreCodeText = "门 店 号:";

        public string ElecLabelStoreCodeText
        {
            get { return m_ElecLabelStoreCodeText; }
            set
            {
                m_ElecLabelStoreCodeText = value;
                RaisePropertyChanged("ElecLabelStoreCodeText");
            }
        }

        /// <summary>
        /// Holds the full result of the last query, with recno numbered from 1. ShowPage copies one
        /// page of it into CurrShowLabelQueueList for display.
        /// </summary>
        private ObservableCollection<t_label_queue_info_Model> m_CurrLabelQueueList = new ObservableCollection<t_label_queue_info_Model>();

        public ObservableCollection<t_label_queue_info_Model> CurrLabelQueueList
        {
            get { return m_CurrLabelQueueList; }
            set
            {
                m_CurrLabelQueueList = value;
                RaisePropertyChanged("CurrLabelQueueList");
            }
        }

        private ObservableCollection<t_label_queue_info_Model> m_CurrShowLabelQueueList = new ObservableCollection<t_label_queue_info_Model>();

        public ObservableCollection<t_label_queue_info_Model> CurrShowLabelQueueList
        {
            get { return m_CurrShowLabelQueueList; }
            set
            {
                m_CurrShowLabelQueueList = value;
                RaisePropertyChanged("CurrShowLabelQueueList");
            }
        }

        private ObservableCollection<object> m_StatuList = new ObservableCollection<object>();

        public ObservableCollection<object> StatuList
        {
            get { return m_StatuList; }
            set
            {
                m_StatuList = value;
                RaisePropertyChanged("StatuList");
            }
        }

        /// <summary>
        /// Filled from Program.systemParam in the constructor. The settings panel binds to it, and
        /// CheckLabelSet and SaveParamCommandEvent read their values from it.
        /// </summary>
        private SystemParam m_CurrSystemParam = new SystemParam();

        public SystemParam CurrSystemParam
        {
            get {return m_CurrSystemParam; }
            set
            {
                m_CurrSystemParam = value;
                RaisePropertyChanged("CurrSystemParam");
            }
        }

        private string m_CurrentVerText = "";
        public string CurrentVerText
        {
            get { return m_CurrentVerText; }
            set
            {
                m_CurrentVerText = value;
                RaisePropertyChanged("CurrentVerText");
            }
        }

        private string m_TestVerLog = "";
        public string TestVerLog
        {
            get { return m_TestVerLog; }
            set
            {
                m_TestVerLog = value;
                RaisePropertyChanged("TestVerLog");
            }
        }

        private string m_FormalVerLog = "";
        public string FormalVerLog
        {
            get { return m_FormalVerLog; }
            set
            {
                m_FormalVerLog = value;
                RaisePropertyChanged("FormalVerLog");
            }
        }

        private string m_LastestTestButtonText = "下载 体验版";
        public string LastestTestButtonText
        {
            get { return m_LastestTestButtonText; }
            set
            {
                m_LastestTestButtonText = value;
                RaisePropertyChanged("LastestTestButtonText");
            }
        }
        private string m_LastestFormalButtonText = "下载 正式版";
        public string LastestFormalButtonText
        {
            get { return m_LastestFormalButtonText; }
            set
            {
                m_LastestFormalButtonText = value;
                RaisePropertyChanged("LastestFormalButtonText");
            }
        }

        private Visibility m_LastestFormalButtonVisibility = Visibility.Collapsed;
        public Visibility LastestFormalButtonVisibility
        {
            get { return m_LastestFormalButtonVisibility; }
            set
            {
                m_LastestFormalButtonVisibility = value;
                RaisePropertyChanged("LastestFormalButtonVisibility");
            }
        }

        private Visibility m_LastestTestButtonVisibility = Visibility.Collapsed;
        public Visibility LastestTestButtonVisibility
        {
            get { return m_LastestTestButtonVisibility; }
            set
            {
                m_LastestTestButtonVisibility = value;
                RaisePropertyChanged("LastestTestButtonVisibility");
            }
        }

        private List<t_label_queue_info_Model> CurrLabelSendQueueList = new List<t_label_queue_info_Model>();


        /// <summary>
        /// The version lists are filled by checkVersionAsyncCallBack, and the newest formal and
        /// test builds by checkLastestVersionAsyncCallBack. A null newest build hides its download
        /// button and makes updateCommand refuse.
        /// </summary>
        private List<sys_version_Model> testVersionList = new List<sys_version_Model>();
        private List<sys_version_Model> formalVersionList = new List<sys_version_Model>();
        private Models.DBModels.sys_version_Model lastestTestVersion = null;
        private Models.DBModels.sys_version_Model lastestFormalVersion = null;
        /// <summary>
        /// CurrentVer holds the executing assembly's four-part version text. intCurrentVer is the
        /// same digits with the dots removed, and CheckVersion sends it to the server.
        /// </summary>
        private string CurrentVer ="";
        private int intCurrentVer = 0;
        /// <summary>
        /// ElecDownParamSetVisibility and ElecAutomaticDownloadVisibility show either the
        /// manual-parameter panel or the automatic-download panel. The choice depends on whether
        /// sysElecParam.bAutoStartDownLoad is "0".
        /// </summary>
        private Visibility m_ElecDownParamSetVisibility;
        public Visibility ElecDownParamSetVisibility
        {
            get { return m_ElecDownParamSetVisibility; }
            set { m_ElecDownParamSetVisibility = value; RaisePropertyChanged("ElecDownParamSetVisibility"); }
        }

        private Visibility m_ElecAutomaticDownloadVisibility;
        public Visibility ElecAutomaticDownloadVisibility
        {
            get { return m_ElecAutomaticDownloadVisibility; }
            set { m_ElecAutomaticDownloadVisibility = value; RaisePropertyChanged("ElecAutomaticDownloadVisibility"); }
        }


        /// <summary>
        /// The scale settings panel. FcaleSettingCommandEvent shows it, and
        /// FreshMassBalanceCommandEvent or GoBack hide it.
        /// </summary>
        private Visibility m_ElecSettingVisibility = Visibility.Collapsed;
        public Visibility ElecSettingVisibility
        {
            get { return m_ElecSettingVisibility; }
            set { m_ElecSettingVisibility = value; RaisePropertyChanged("ElecSettingVisibility"); }
        }

        private Visibility m_DataExchangeVisibility = Visibility.Collapsed;
        public Visibility DataExchangeVisibility
        {
            get { return m_DataExchangeVisibility; }
            set { m_DataExchangeVisibility = value; RaisePropertyChanged("DataExchangeVisibility"); }
        }
      
        /// <summary>
        /// Scale devices to push data to. It is rebuilt from electronicBusiness.GetElecDevList in
        /// StartService and again on every auto-download cycle, and it stays as an empty collection
        /// if that call throws.
        /// </summary>
        private ObservableCollection<ElecDevItem> m_AutoDownElecDevList;
        public ObservableCollection<ElecDevItem> AutoDownElecDevList
        {
            get { return m_AutoDownElecDevList; }
            set { m_AutoDownElecDevList = value; RaisePropertyChanged("AutoDownElecDevList"); }
        }
        /// <summary>
        /// Products chosen for one auto-download cycle, built only from queue rows whose pricetype
        /// is 2 or 3. It is cleared at the start of each cycle.
        /// </summary>
        private ObservableCollection<t_bi_product_Model> m_CurrProdSelDownList = new ObservableCollection<t_bi_product_Model>();
        public ObservableCollection<t_bi_product_Model> CurrProdSelDownList
        {
            get { return m_CurrProdSelDownList; }
            set { m_CurrProdSelDownList = value; RaisePropertyChanged("CurrProdSelDownList"); }
        }

        /// <summary>
        /// The last receive stamp seen by UpdateWorking. A change between polls means messages are
        /// still arriving.
        /// </summary>
        private string m_LastRabbitReceiveDate;
        public virtual string LastRabbitReceiveDate
        {
            get { return m_LastRabbitReceiveDate; }
            set { m_LastRabbitReceiveDate = value; RaisePropertyChanged("LastRabbitReceiveDate"); }
        }
        /// <summary>
        /// Counts consecutive polls whose receive stamp did not change. When it reaches 2,
        /// UpdateWorking falls back to an HTTP reachability check.
        /// </summary>
        public int RRDatetime;

        /// <summary>
        /// Pending download-queue rows for the current auto-download cycle. Their sendstatus is
        /// advanced in memory and written back only after a successful push.
        /// </summary>
        private List<t_download_queue_info_Model> CurrAutoDownQueueList = new List<t_download_queue_info_Model>();
        /// <summary>
        /// 自动下传线程
        /// </summary>
        private BackgroundWorker BWAutoDownElecData = new BackgroundWorker();


        public IParamBusiness ElecParaBusiness = new ParamBusiness();

        /// <summary>
        /// Runs UpdateWorking every 3 seconds for the life of the view model. It is started at the
        /// end of the constructor.
        /// </summary>
        private BackgroundWorker BWUpdateData = new BackgroundWorker();

        public DelegateCommand UpdateFormalCommand { get; set; }
        public DelegateCommand UpdateTestCommand { get; set; }
        public DelegateCommand CloseCommand { get; set; }
        public DelegateCommand MoreLogCommand { get; set; }
        public DelegateCommand ButtonLoginCommand { get; set; }
        public DelegateCommand QueryCommand { get; set; }
        public DelegateCommand AutoStartCommand { get; set; }
        public DelegateCommand FirstPageCommand { get; set; }
        public DelegateCommand PriorPageCommand { get; set; }
        public DelegateCommand NextPageCommand { get; set; }
        public DelegateCommand LastPageCommand { get; set; }
        public DelegateCommand ButtonExitCommand { get; set; }
        public DelegateCommand ButtonBaseClickCommand { get; set; }
        public DelegateCommand AccountMouseDoubleClickCommand { get; set; }
        public DelegateCommand UtGotFocusCommand { get; set; }
        public DelegateCommand PwGotFocusCommand { get; set; }
        public DelegateCommand ChangeSkinCommand { get; set; }
        public DelegateCommand ShowSkinCommand { get; set; }
        public DelegateCommand StartLabelCommand { get; set; }
        public DelegateCommand StopLabelCommand { get; set; }
        public DelegateCommand UpLoadCommand { get; set; }
        public DelegateCommand MinimizedCommand { get; set; }
        public DelegateCommand ControlCenterCommand { get; set; }
        public DelegateCommand ControlSetCommand { get; set; }
        public DelegateCommand SelectPathCommand { get; set; }
        public DelegateCommand LabelSelectionChangedCommand { get; set; }
        public DelegateCommand SaveParamCommand { get; set; }
        public DelegateCommand BackCommand { get; set; }
        public DelegateCommand gxCommand { get; set; }
        public DelegateCommand FreshMassBalanceCommand { get; set; }
        public DelegateCommand FcaleSettingCommand { get; set; }
        public DelegateCommand DataExchangeCommand { get; set; }

        public PosMainViewModel()
        {
            // A null sysElecParam skips this block. DataExchangeVisibility then stays Collapsed,
            // and the two download panels keep the default Visibility value, which is Visible.
            if (NorleRio.Program.sysElecParam != null)
            {
                if (NorleRio.Program.sysElecParam.bAutoStartDownLoad == "0")
                {
                    ElecAutomaticDownloadVisibility = Visibility.Collapsed;
                    ElecDownParamSetVisibility = Visibility.Visible;
                    DataExchangeVisibility = Visibility.Visible;
                }
                else
                {
                    ElecAutomaticDownloadVisibility = Visibility.Visible;
                    ElecDownParamSetVisibility = Visibility.Collapsed;
                    DataExchangeVisibility = Visibility.Collapsed;
                }
            }
            //初始化参数
            CurrSystemParam = NorleRio.Program.systemParam;

            UpdateFormalCommand = new DelegateCommand(new Action<object>(updateFormalCommand));
            UpdateTestCommand = new DelegateCommand(new Action<object>(updateTestCommand));
            MoreLogCommand = new DelegateCommand(new Action<object>(moreLogCommand));
            gxCommand = new DelegateCommand(new Action<object>(GxCommand));

            CurrentVer = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            intCurrentVer = int.Parse(CurrentVer.Replace(".", ""));
            CurrentVerText = CurrentVer.Substring(0, CurrentVer.LastIndexOf("."));
            if (Program.systemParam.IsOnline == true)
            {
                // Both checks use delegate BeginInvoke, so CheckVersion, CheckLastestVersion and
                // their callbacks run on thread-pool threads, not on the UI thread. When offline
                // at start-up, both checks are skipped and both download buttons stay hidden.
                new CheckVerHandler(CheckVersion).BeginInvoke(checkVersionAsyncCallBack, null);
                //新版本更新提醒
                new CheckVerHandler(CheckLastestVersion).BeginInvoke(checkLastestVersionAsyncCallBack, null);
            }
            
            ButtonExitCommand = new DelegateCommand(ButtonExitCommandEvent);
            QueryCommand = new DelegateCommand(QueryCommandEvent);
            FirstPageCommand = new DelegateCommand(FirstPageCommandEvent);
            PriorPageCommand = new DelegateCommand(PriorPageCommandEvent);
            NextPageCommand = new DelegateCommand(NextPageCommandEvent);
            LastPageCommand = new DelegateCommand(LastPageCommandEvent);

            AutoStartCommand = new DelegateCommand(AutoStartCommandEvent);
            

            StartLabelCommand = new DelegateCommand(StartLabelCommandEvent);
            StopLabelCommand = new DelegateCommand(StopLabelCommandEvent);
            UpLoadCommand = new DelegateCommand(UpLoadCommandEvent);

            MinimizedCommand = new DelegateCommand(MinimizedCommandEvent);
            ControlCenterCommand = new DelegateCommand(ControlCenterCommandEvent);
            ControlSetCommand = new DelegateCommand(ControlSetCommandEvent);
            SaveParamCommand = new DelegateCommand(SaveParamCommandEvent);
            BackCommand = new DelegateCommand(BackCommandEvent);
            SelectPathCommand = new DelegateCommand(SelectPathCommandEvent);


            LabelSelectionChangedCommand = new DelegateCommand(LabelSelectionChangedCommandEvent);

            FreshMassBalanceCommand = new DelegateCommand(FreshMassBalanceCommandEvent);
            FcaleSettingCommand = new DelegateCommand(FcaleSettingCommandEvent);
            DataExchangeCommand = new DelegateCommand(dataExchangeCommand);
            // Builds labelsendexe.bat. It sets apppath to the ElecLabelData folder under the
            // application directory and servpath to the configured upload path. XCOPY then copies
            // subfolders and hidden files, copies only files that are newer, continues on errors
            // and overwrites without asking. SaveParamCommandEvent rewrites the same file after
            // the path is saved.
            string s = "";
            s += "@ECHO OFF\r\n";
            s= s + "set apppath=" + AppDomain.CurrentDomain.BaseDirectory + "ElecLabelData\\" + "\r\n";
            s=s+"set servpath=" + Program.systemParam.ElecLabelUpLoadPath + "\r\n";
            s += "XCOPY %apppath%*.* %servpath% /s /h /d /c /y \r\n";
            s += "echo 文件传送完毕";
            if (!string.IsNullOrWhiteSpace(s))
            {
                // Written as GB2312 bytes rather than UTF-8, so the Chinese echo text is stored in
                // that code page. FileMode.Create truncates any earlier copy of the file.
                byte[] data = System.Text.Encoding.GetEncoding("gb2312").GetBytes(s);
                FileStream fs = new FileStream(AppDomain.CurrentDomain.BaseDirectory + "labelsendexe.bat", FileMode.Create);
                fs.Write(data, 0, data.Length);
                fs.Close(); fs.Dispose();
            }

            // GetTopMessage dereferences Program.systemParam.StoreInfo and SysUserModel, so both
            // must be loaded before this view model is constructed.
            GetTopMessage();
            InitElecLabelShow();
            // Uses a one-second interval. The first Tick comes only after a second has passed, so
            // the three date-time texts stay null until then.
            DateTimedispatcherTimer.Tick += DateTimedispatcherTimer_Tick;
            DateTimedispatcherTimer.Interval =new TimeSpan(0, 0,1);
            DateTimedispatcherTimer.Start();
            StatuList = this.GetStatuList();

            MiniVerFlagText = CommBusiness.GetVerionText();

            // CheckLabelSet returns either its success text or a failure message. On failure, the
            // settings panel opens instead of the monitoring panel, and monitoring starts off
            // below.
            string checkStr = CheckLabelSet();
            if (checkStr != "设置成功")
            {
                GrdSetVisibility = Visibility.Visible;
                GrdCenterVisibility = Visibility.Collapsed;
            }
            StartTime = System.DateTime.Today;
            // The default query range is today, from midnight to 23:59:59, computed as tomorrow's
            // midnight minus one second.
            EndTime = System.DateTime.Today.AddDays(1).AddSeconds(-1);
            AutoStartCtrl =  DBBusiness.GetLabelAutoStartFlag();
            if (checkStr != "设置成功")
            {
                LabelCtrlSend = false;
            }
            else
            {
                LabelCtrlSend = true;
            }
            // StartService does nothing unless bAutoStartDownLoad is "1"; when it is, the
            // auto-download worker starts here.
            StartService();
            // Other views send these two tokens to restore the download panels or to re-evaluate
            // DataExchangeVisibility. Both handlers ignore the string payload.
            Messenger.Default.Register<string>(this, "GoBackMsg",GoBack);
            Messenger.Default.Register<string>(this, "DataExchangeVisibilityMsg", SetDataExchangeVisibility);
            
            // Started last. It runs UpdateWorking in an endless 3-second loop on a pool thread.
            BWUpdateData.WorkerSupportsCancellation = true;
            BWUpdateData.DoWork += BWUpdateData_DoWork;
            BWUpdateData.RunWorkerAsync();
        }

        /// <summary>
        /// Handler for "DataExchangeVisibilityMsg". The data-exchange button shows only in manual
        /// mode, that is, when bAutoStartDownLoad is "0".
        /// </summary>
        private void SetDataExchangeVisibility(string msg)
        {
            
            if (Program.sysElecParam.bAutoStartDownLoad == "0")
            {
                DataExchangeVisibility = Visibility.Visible;
            }
            else
            {
                DataExchangeVisibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Acts only when auto-download is on. It clears the stored auto-send records, loads the
        /// scale list and starts BWAutoDownElecData, whose first cycle runs at once.
        /// </summary>
        private void StartService()
        {
            // Reads the flag from CommBusiness.sysElecParam, whereas the constructor's panel
            // choice reads Program.sysElecParam.
            if (CommBusiness.sysElecParam.bAutoStartDownLoad == "1")
            {
                DBBusiness.DeleteAutoSendDownInfo();
                AutoDownElecDevList = new ObservableCollection<ElecDevItem>();
                try
                {
                       AutoDownElecDevList = electronicBusiness.GetElecDevList();
                }
                catch (Exception ex)
                {
                    Log4NetService.NotesToFile(Constants.GetElecDownListError + ": " + ex.Message);
                }
                //日志路径设置默认值
                foreach(var item in AutoDownElecDevList)
                {
                    // A device with a blank log path falls back to output.txt in the application
                    // directory. If the device load threw, the list is empty and nothing is
                    // changed.
                    if (string.IsNullOrWhiteSpace(item.logpath))
                    {
                            item.logpath = AppDomain.CurrentDomain.BaseDirectory + "output.txt";
                    }
                }
                BWAutoDownElecData.WorkerSupportsCancellation = true;
                BWAutoDownElecData.DoWork += BWAutoDownElecData_DoWork;
                BWAutoDownElecData.RunWorkerCompleted += BWAutoDownElecData_RunWorkerCompleted;
                BWAutoDownElecData.RunWorkerAsync();
                Log4NetService.NotesToFile("启动自动下传电子秤线程");
            }
        }
        private void BWAutoDownElecData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ((BackgroundWorker)sender).CancelAsync();
        }
        /// <summary>
        /// An endless loop: run one cycle, then sleep for 60,000 ms (60 seconds). Any exception
        /// from a cycle is swallowed, so the next cycle still runs.
        /// </summary>
        private void BWAutoDownElecData_DoWork(object sender, DoWorkEventArgs e)
        {
            while (true)
            {
                try
                {
                    AutoDownElecDataFinal();
                }
                catch
                {

                }
                Thread.Sleep(60000);
            }
        }
        /// <summary>
        /// One auto-download cycle. It refreshes the queue from recent product changes, reads the
        /// pending rows and pushes the price-type 2 or 3 products to all scales. On success, it
        /// stamps the cycle's start time and writes back the advanced send statuses.
        /// </summary>
        private void AutoDownElecDataFinal()
        {
            // The time is taken before any work begins, so changes made while this cycle runs fall
            // inside the next cycle's window.
            DateTime currDt = CommBusiness.GetDateTimeNow();    //记录当前更新时间
            string strLastDownResultTime = DBBusiness.GetLastDownTimeParam();    //获取最后一次成功下传时间
            /*最后一次下传成功时间减30分钟，是为了防止电脑系统时间与控台板的时间不一致导致漏下传数据，
             *但是对应系统中在最后一次下传时间至当前时间内其实是下传失败的数据（当刚好遇上控台板的时间小于电脑时）,
             *下传失败的数据会在下一次更新时，再获取到并再次更新下传（因为下次操作最后一次下传成功时间也为电脑系统时间）.
             */
            DateTime timenow = Convert.ToDateTime(strLastDownResultTime);
            // The window starts 30 minutes (1800 seconds) before the last success. For example, a
            // last stamp of 10:00:00 makes AutoGetDownProduct look for changes since 09:30:00.
            DateTime dtlastDown = timenow.AddSeconds(-1 *30*60);
            AutoGetDownProduct(dtlastDown);     //获取新的和有修改的商品

            // Reads every pending queue row. This includes rows just added by AutoGetDownProduct
            // and rows left over from cycles that failed.
            CurrAutoDownQueueList = productBusiness.QueryDownLoadQueue(); //查询待下载的商品
            //如果本次自动更新没有需要自动下传的记录，直接退出
            if (CurrAutoDownQueueList == null || CurrAutoDownQueueList.Count() <= 0)
                return;


            // The device list is reloaded every cycle. If the load throws, the empty collection
            // remains and the count check below ends the cycle.
            AutoDownElecDevList = new ObservableCollection<ElecDevItem>();
            try
            {
                AutoDownElecDevList = electronicBusiness.GetElecDevList();
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile(Constants.GetElecDownListError + ": " + ex.Message);
            }

            if (AutoDownElecDevList.ToList().Count <= 0)
                return;

            string strLog = "spid:"  +CommBusiness.systemParam.spid;
            strLog += "最后一次下传时间：" + strLastDownResultTime;
            Log4NetService.NotesToFile(strLog);
            Log4NetService.NotesToFile("自动下传电子秤数据...");

            // The first device's logpath becomes the default export path for this push.
            Program.sysElecParam.DigitalScaleDefaultExport = AutoDownElecDevList[0].logpath;
            CurrProdSelDownList.Clear();
            foreach (t_download_queue_info_Model pmodel in CurrAutoDownQueueList) {
                // Only pricetype 2 or 3 rows go to the scales. Every row's sendstatus is still
                // advanced below, so all rows are written back when the push succeeds.
                if(pmodel.pricetype== 2|| pmodel.pricetype == 3)
                {
                    t_bi_product_Model pm = new t_bi_product_Model();
                    pm.productid = pmodel.productid;
                    pm.barcode = pmodel.barcode;
                    pm.name = pmodel.name;
                    pm.typeid = pmodel.typeid;
                    pm.unit = pmodel.unit;
                    pm.sellprice = pmodel.sellprice;
                    pm.createtime = CommBusiness.GetDateTimeNow();
                    pm.pricetype = pmodel.pricetype;
                    pm.itemtype = pmodel.itemtype;
                    pm.code = pmodel.code;
                    pm.typename = pmodel.typename;
                    pm.brandname = pmodel.brandname;
                    pm.vendorid = pmodel.vendorid;
                    pm.vendorname = pmodel.vendorname;
                    pm.size = pmodel.size;
                    pm.colorsizeflag = pmodel.colorsizeflag;
                    pm.promotionflag = pmodel.promotionflag;
                    pm.spid = CommBusiness.GetSPID();
                    pm.specid = pmodel.specid;
                    pm.helpcode = pmodel.helpcode;
                    pm.mprice1 = pmodel.mprice1;
                    if (Program.sysElecParam.getPromotionPrice != null)
                    {
                        // getPromotionPrice is an optional delegate. It is probed with a deep
                        // clone that carries the promotion fields, so pm receives the promotion
                        // begin time, end time and price only when the delegate returns a non-null
                        // result.
                        t_bi_product_Model promModel = pm.DeepClone();
                        promModel.promotionbegintime = pmodel.promotionbegintime;
                        promModel.promotionendtime = pmodel.promotionendtime;
                        promModel.promotionprice = pmodel.promotionprice;
                        if (Program.sysElecParam.getPromotionPrice(promModel) != null)
                        {
                            pm.promotionbegintime = pmodel.promotionbegintime;
                            pm.promotionendtime = pmodel.promotionendtime;
                            pm.promotionprice = pmodel.promotionprice;
                        }
                    }
                    CurrProdSelDownList.Add(pm);
                }
                // The status moves from 0 to 1 and from 2 to 3; any other status is left
                // unchanged. The change stays in memory until UpdateDownLoadQueueInfo saves it.
                if (pmodel.sendstatus == 0)
                    pmodel.sendstatus = 1;
                else if (pmodel.sendstatus == 2)
                    pmodel.sendstatus = 3;
            }
            if (CurrAutoDownQueueList.Count() > 0)
            {
                // devModel carries only the scale format name. The actual targets of the push are
                // the devices in AutoDownElecDevList.
                ElecDevItem devModel = new ElecDevItem();
                devModel.subelecformat = Program.sysElecParam.DigitalScaleName;
               ElecDownloadRet downRet = electronicBusiness.ElecDownLoadProc(devModel,CurrProdSelDownList, AutoDownElecDevList, true,false);
                    
                // The two branches differ only in the failure log, which gets an extra prefix when
                // DigitalScaleName contains the tested text.
                if (Program.sysElecParam.DigitalScaleName.Contains("顶尖"))
                {
                         
                    if (downRet.DownloadSuccess)
                    {
                        Log4NetService.NotesToFile(Constants.ExportDataSuccess + "；" + downRet.DownloadRetStr);
                    }
                    else
                    {
                        Log4NetService.NotesToFile("还未下传到秤：" + downRet.DownloadRetStr);
                    }
                }
                else
                {
                    if (downRet.DownloadSuccess)
                    {
                        Log4NetService.NotesToFile(Constants.ExportDataSuccess + "；" + downRet.DownloadRetStr);
                    }
                    else
                    {
                        Log4NetService.NotesToFile(downRet.DownloadRetStr);
                    }
                }
                // The last-download time is stamped with currDt only when DownloadSuccess is true,
                // so the next cycle's window starts from this cycle's start time; otherwise the
                // queue stays pending and is sent again next cycle.
                if (downRet.DownloadSuccess)
                {
                    DBBusiness.RefreshLastDownTimeParam(currDt.ToString("yyyy-MM-dd HH:mm:ss")); //成功导出后刷新本地时间参数
                    //更新自动下传商品队列
                    comparmSynBusiness.UpdateDownLoadQueueInfo(CurrAutoDownQueueList);
                }
            }
        }

        /// <summary>
        /// 获取新的商品和有修改的商品信息（ 最后更新时间上传至监控自动生成下传商品队列）
        /// </summary>
        private void AutoGetDownProduct(DateTime lastUpdateTime)
        {
          

            // Builds or refreshes download-queue rows from two sources. When
            // GetPromotionPriceByBill is "1", expired promotion items become status-2 rows with
            // current prices. Products changed since lastUpdateTime become new status-0 rows. All
            // of them are saved to t_download_queue_info in one call.
            List<t_download_queue_info_Model> PromotionExceedDownList = new List<t_download_queue_info_Model>();

            //查询品牌表最近更新的商品，并构建队列信息
            List<t_bi_product_Model> NewAddProductlist = new List<t_bi_product_Model>();
            NewAddProductlist = productBusiness.QueryNewModiProduct(lastUpdateTime); //从监控数据库获取
            // With GetPromotionPriceByBill set to "1", the products from
            // QueryElecProductByPromtion are appended to the changed-product list, and the expired
            // promotion rows are fetched for repricing.
            if (CommBusiness.systemParam.GetPromotionPriceByBill == "1")
            {
                PromotionExceedDownList = productBusiness.QueryPromotionExceedElecDownProduct();
                if (PromotionExceedDownList != null && PromotionExceedDownList.Count > 0)
                    Log4NetService.NotesToFile(string.Format("获取到失效促销商品数:{0}", PromotionExceedDownList.Count));
                List<t_bi_product_Model> list2 = productBusiness.QueryElecProductByPromtion();
                if (list2 != null && list2.Count > 0)
                    NewAddProductlist.AddRange(list2);
            }
            List<t_download_queue_info_Model> LastUpdateDownQueueInfoList = new List<t_download_queue_info_Model>();
            //查询下传记录表中有修改的商品，更新记录表信息
            /*下传记录表中，如果网上已经修改另外一个商品送厂有调正，那么下传秤时也应该要更新表开下传价格*/
            if (CommBusiness.systemParam.GetPromotionPriceByBill == "1" && PromotionExceedDownList != null)
            {
                // selectPrice starts as the current sell price and is replaced by tmodel.promPrice
                // only when getPromotionPrice returns a result. For example, a sell price of 12.5
                // with a delegate result of 9.9 records 12.5 and 9.9 in updaterecinfo.
                decimal selectPrice = 0;
                foreach (var downRecModel in PromotionExceedDownList)
                {
                    // Rows whose product QueryProduct no longer finds are left out of the update.
                    t_bi_product_Model Productmodel = productBusiness.QueryProduct(downRecModel.productid);
                    if (Productmodel != null)
                    {
                        downRecModel.sellprice = Productmodel.sellprice;
                        //根据商品实时零售价，实时计算出促销价
                        downRecModel.promotionbegintime = Productmodel.promotionbegintime;
                        downRecModel.promotionendtime = Productmodel.promotionendtime;
                        downRecModel.promotionprice = Productmodel.promotionprice;
                        //直接更新单已失效的商品
                        downRecModel.sendstatus = 2;  //提交失败
                        selectPrice = downRecModel.sellprice;

                        Log4NetService.NotesToFile("下传的失效促销ID:" + downRecModel.mpbillid + "；品名：" + downRecModel.name);
                        if (Program.sysElecParam.getPromotionPrice != null)
                        {
                            // The JSON round trip converts the queue row into a product model by
                            // matching property names, which is the type the promotion delegate
                            // accepts.
                            t_bi_product_Model model=JsonConvert.DeserializeObject<t_bi_product_Model>(JsonConvert.SerializeObject(downRecModel));
                            ElecDonwPromitonPriceModel tmodel = Program.sysElecParam.getPromotionPrice(model);
                            if (tmodel != null)
                            {
                                selectPrice = tmodel.promPrice;
                            }
                        }
                        downRecModel.updaterecinfo = string.Format("最新零售价为：{0}", downRecModel.sellprice)+ string.Format(",最新促销价为：{0}", selectPrice);
                        downRecModel.operatetime = DateTime.Now;
                        LastUpdateDownQueueInfoList.Add(downRecModel);

                    }
                }
            }

            //获取到品牌都已新增的商品信息队列
          
            if (NewAddProductlist != null && NewAddProductlist.Count() > 0)
            {
                //将最新的的商品信息转换为下载队列信息
                string strlist = JsonConvert.SerializeObject(NewAddProductlist);
                List<t_download_queue_info_Model> NewAddDownQueueInfoList = new List<t_download_queue_info_Model>();
                // The same JSON round trip in the other direction: each changed product becomes a
                // queue row, keeping every property whose name the two models share.
                NewAddDownQueueInfoList = JsonConvert.DeserializeObject<List<t_download_queue_info_Model>>(strlist).ToList();

                // IDs are the parsed GetTenTimestamp value plus a running counter. With timestamp
                // T, the rows get T+1, T+2 and so on, so ids within one batch are distinct.
                long releaseid = 1;
                long ticknow = long.Parse(CommBusiness.GetTenTimestamp());  //生成唯一ID
                decimal selectPrice = 0;

                if (NewAddDownQueueInfoList != null && NewAddDownQueueInfoList.Count() > 0)
                {
                    foreach (t_download_queue_info_Model dwqtmodel in NewAddDownQueueInfoList)
                    {
                        
                        selectPrice = dwqtmodel.sellprice;
                        dwqtmodel.id = ticknow + releaseid;
                        dwqtmodel.sid = CommBusiness.systemParam.sid;
                        dwqtmodel.spid = CommBusiness.systemParam.spid;
                        dwqtmodel.storename = CommBusiness.systemParam.StoreInfo.name;
                        // ssendflagid is the local time formatted down to milliseconds.
                        dwqtmodel.ssendflagid = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                        // New rows start at status 0, which AutoDownElecDataFinal advances to 1
                        // when it pushes them.
                        dwqtmodel.sendstatus = 0;
                        if (Program.sysElecParam.getPromotionPrice != null)
                        {
                            t_bi_product_Model model=JsonConvert.DeserializeObject <t_bi_product_Model> (JsonConvert.SerializeObject(dwqtmodel));
                            ElecDonwPromitonPriceModel tmodel = Program.sysElecParam.getPromotionPrice(model);
                            if (tmodel != null)
                            {
                                selectPrice = tmodel.promPrice;
                            }
                        }
                        dwqtmodel.updaterecinfo = string.Format("最新零售价为：{0}", dwqtmodel.sellprice) + string.Format(",最新促销价为：{0}", selectPrice);
                        dwqtmodel.operatetime = DateTime.Now;
                        releaseid++;
                        LastUpdateDownQueueInfoList.Add(dwqtmodel);
                    }
                }
            }
            // Nothing is written when neither source produced rows; otherwise UpdateALLNotDelete
            // writes every collected row to t_download_queue_info in one call.
            if (LastUpdateDownQueueInfoList.Count > 0)
            {
                Log4NetService.NotesToFile("同步到的自动下传商品记录数为：" + LastUpdateDownQueueInfoList.Count + "条");
                comparmSynBusiness.UpdateALLNotDelete<t_download_queue_info_Model>("t_download_queue_info", LastUpdateDownQueueInfoList);
            }
        }

        //电子秤参数页面
        private void FcaleSettingCommandEvent(object obj)
        {
            // Opens the scale settings panel by hiding both download panels.
            ElecAutomaticDownloadVisibility = Visibility.Collapsed;
            ElecDownParamSetVisibility = Visibility.Collapsed;
            ElecSettingVisibility = Visibility.Visible;
        }
        //刷新电子秤，返回电子秤自动下传页面，自动下传页面
        private void FreshMassBalanceCommandEvent(object obj)
        {
            // Restores whichever download panel matches bAutoStartDownLoad and hides the settings
            // panel. GoBack does the same thing for the "GoBackMsg" message.
            if (Program.sysElecParam.bAutoStartDownLoad == "0")
            {
                ElecDownParamSetVisibility = Visibility.Visible;
                ElecAutomaticDownloadVisibility = Visibility.Collapsed;
            }
            else
            {
                ElecDownParamSetVisibility = Visibility.Collapsed;
                ElecAutomaticDownloadVisibility = Visibility.Visible;
            }
            ElecSettingVisibility = Visibility.Collapsed;




        }

        /// <summary>
        /// 监听电子秤中，返回电子秤
        /// </summary>
        /// <param name="msg"></param>
        private void GoBack(string msg)
        {

            if (Program.sysElecParam.bAutoStartDownLoad == "0")
            {
                ElecDownParamSetVisibility = Visibility.Visible;
                ElecAutomaticDownloadVisibility = Visibility.Collapsed;
            }
            else
            {
                ElecDownParamSetVisibility = Visibility.Collapsed;
                ElecAutomaticDownloadVisibility = Visibility.Visible;
            }
            ElecSettingVisibility = Visibility.Collapsed;
        }


        private void GxCommand(object obj)
        {
        }
        private void ExeLabelBatFile(string sBatFile)
        {

            try
            {
                var proc = new Process();
                proc.StartInfo.FileName = sBatFile;
                proc.StartInfo.UseShellExecute = false;
                proc.StartInfo.CreateNoWindow = true;
                proc.Start();
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("执行批处理文件异常：" + ex.Message);
            }
        }
        private void BWUpdateData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result != null)
            {
                comparmSynBusiness.UpdateLabelQueueInfo(CurrLabelSendQueueList);
            }
            ((BackgroundWorker)sender).CancelAsync();
        }

        /// <summary>
        /// The texts and their order must match the switch in QueryCommandEvent, which maps the
        /// selected text to a status code.
        /// </summary>
        public ObservableCollection<object> GetStatuList()
        {
            return new ObservableCollection<object>(){new ComboxItemModel("全部状态") ,
                new ComboxItemModel("提交成功") ,
                new ComboxItemModel("提交失败") ,
                new ComboxItemModel("未提交")
            };
        }

        /// <summary>
        /// The time uses the current culture's short format, and the date is always month-day. The
        /// weekday is mapped from the DayOfWeek enum name, which does not depend on culture.
        /// </summary>
        private void DateTimedispatcherTimer_Tick(object sender, EventArgs e)
        {
            DateTimeShorttimeText = System.DateTime.Now.ToShortTimeString();
            DateTimeShortDateText = System.DateTime.Now.ToString("MM-dd");
            string week = System.DateTime.Now.DayOfWeek.ToString();
            switch (week)
            {
                case "Monday":
                    week = "星期一";
                    break;
                case "Tuesday":
                    week = "星期二";
                    break;
                case "Wednesday":
                    week = "星期三";
                    break;
                case "Thursday":
                    week = "星期四";
                    break;
                case "Friday":
                    week = "星期五";
                    break;
                case "Saturday":
                    week = "星期六";
                    break;
                case "Sunday":
                    week = "星期日";
                    break;
            }
            DateTimeWeekText = week;
        }
        /// <summary>
        /// Maps ElecLabelType to the field groups and captions to show. The case that shows only
        /// the XiaoFei group keeps whatever captions were set before, and an unknown type hides all
        /// groups and restores the default captions. LabelSelectionChangedCommandEvent repeats the
        /// same mapping.
        /// </summary>
        public void InitElecLabelShow()
        {
            switch (Program.systemParam.ElecLabelType)
            {
                case "汉朔":
                    HanShuoVisibility = Visibility.Visible;
                    XiaoFeiVisibility = Visibility.Collapsed;
                    SiFeiVisibility = Visibility.Collapsed;
                    ElecLabelAccountText = "客 户 号:";
                    ElecLabelStoreCodeText = "门 店 号:";
                    break;
                case "小飞":
                    HanShuoVisibility = Visibility.Collapsed;
                    XiaoFeiVisibility = Visibility.Visible;
                    SiFeiVisibility = Visibility.Collapsed;
                    break;
                case "思飞":
                    HanShuoVisibility = Visibility.Visible;
                    XiaoFeiVisibility = Visibility.Collapsed;
                    SiFeiVisibility = Visibility.Visible;
                    ElecLabelAccountText = "商户代码:";
                    ElecLabelStoreCodeText = "分店代码:";
                    break;
                case "商米":
                    HanShuoVisibility = Visibility.Visible;
                    XiaoFeiVisibility = Visibility.Collapsed;
                    SiFeiVisibility = Visibility.Collapsed;
                    ElecLabelAccountText = "门 店 ID:";
                    ElecLabelStoreCodeText = "门店编码:";
                    break;
                default:
                    HanShuoVisibility = Visibility.Collapsed;
                    XiaoFeiVisibility = Visibility.Collapsed;
                    SiFeiVisibility = Visibility.Collapsed;
                    ElecLabelAccountText = "客 户 号:";
                    ElecLabelStoreCodeText = "门 店 号:";
                    break;
            }
        }
        /// <summary>
        /// Fills the header from the loaded store, the current user and the machine number.
        /// </summary>
        public void GetTopMessage()
        {
            
            storename = Program.systemParam.StoreInfo.name;
            Operatorname = Program.systemParam.SysUserModel.name;

            machno = CommBusiness.GetMachNo();

        }
        //查询按钮
        private void QueryCommandEvent(object obj)
        {
            // Normalises the range to whole days, with the start at 00:00:01 and the end at
            // 23:59:59. If the start day falls after the end day, the start moves to the day
            // before the end. For example, a start on day 10 and an end on day 8 becomes day 7
            // 00:00:01 to day 8 23:59:59.
            string s2 = this.StartTime.ToString("yyyy-MM-dd 00:00:01");
            string s1 = this.EndTime.ToString("yyyy-MM-dd 23:59:59");
            this.StartTime = Convert.ToDateTime(s2);
            this.EndTime = Convert.ToDateTime(s1);
            if (this.StartTime > this.EndTime)
            {
                this.StartTime = this.EndTime.AddDays(-1);
                var stnew = this.StartTime.ToString("yyyy-MM-dd 00:00:01");
                this.StartTime = Convert.ToDateTime(stnew);
            }
            int statu = 0;
            // Status codes: the all-status text gives 99, not submitted gives 0, submitted
            // successfully gives 1 and submit failed gives -1. Any unmatched text keeps 0.
            switch (qryStatu)
            {
                case "全部状态":
                    statu = 99;
                    break;
                case "未提交":
                    statu = 0;
                    break;
                case "提交成功":
                    statu = 1;
                    break;
                case "提交失败":
                    statu = -1;
                    break;
            }

            // Replaces the whole list with the query result, so the view shows only the new rows
            // once ShowPage runs.
            CurrLabelQueueList = BaseHelper.ToObservableCollection(labelDBBusiness.QueryAllLabelQueue(this.StartTime, this.EndTime, statu, SearchText));
          
            // recno numbers the rows from 1 to n across all pages, not per page.
            int count = 1;
            foreach (var item in CurrLabelQueueList)
            {
                item.recno = count;
                count++;
            }
            // Each new query restarts at page 1.
            ShowPage(1);

        }
         //查询预览的标签队列
        private void QueryNoRefreshPage()
        {
            int statu = 0;
            switch (qryStatu)
            {
                case "全部状态":
                    statu = 99;
                    break;
                case "未提交":
                    statu = 0;
                    break;
                case "提交成功":
                    statu = 1;
                    break;
                case "提交失败":
                    statu = -1;
                    break;
            }
            CurrLabelQueueList = BaseHelper.ToObservableCollection(labelDBBusiness.QueryTop100LabelQueue(this.StartTime, this.EndTime, statu,SearchText));
            int count = 1;
            foreach (var item in CurrLabelQueueList)
            {
                item.recno = count;
                count++;
            }
            if (int.Parse(totalPage) <= 1)
                ShowPage(1);
            else
                ShowPage(int.Parse(currentPage));
        }
        //程序退出
        private void ButtonExitCommandEvent(object obj)
        {
            ProgramExit exit = new ProgramExit();
            exit.ShowDialog();
        }



        public int Num = 20;//每页显示条数
        /// <summary>
        /// 预览分页展示
        /// </summary>
        /// <param name="currentSize">当前页</param>
        private void ShowPage(int currentSize)
        {
            CurrShowLabelQueueList = CurrLabelQueueList;
            int AllSize = CurrLabelQueueList.Count;//总条数
            int Size = 0;
            // The page count rounds up. For example, 45 rows at 20 per page gives 3 pages, and
            // page 3 is Take(60).Skip(40), which is the last 5 rows. An empty list gives totalPage
            // "0" with currentPage "1".
            if (AllSize % Num == 0)
            {
                Size = AllSize / Num;
            }
            else
            {
                Size = AllSize / Num + 1;
            }
            var queryList = CurrLabelQueueList.Take((Num * currentSize)).Skip(Num * (currentSize - 1));
           
            ObservableCollection<t_label_queue_info_Model> showList = new ObservableCollection<t_label_queue_info_Model>();
            if (queryList != null)
            {
                foreach (var item in queryList)
                {
                    showList.Add(item);
                }
            }
            CurrShowLabelQueueList = showList;
            // Both page numbers are stored as strings and parsed back by the navigation commands,
            // so they must stay numeric text.
            totalPage = Size.ToString();
            currentPage = currentSize.ToString();
           
           
        }


        //首页
        private void FirstPageCommandEvent(object obj)
        {
            ShowPage(1);
        }
        //上一页
        private void PriorPageCommandEvent(object obj)
        {
            // Prior does nothing on page 1 and Next does nothing on the last page. Neither command
            // re-queries the data; they only re-slice CurrLabelQueueList.
            int current = int.Parse(currentPage);
            if (current > 1)
            {
                ShowPage(current - 1);
            }
        }
        //下一页
        private void NextPageCommandEvent(object obj)
        {
            int current = int.Parse(currentPage);
            if (current < int.Parse(totalPage))
            {
                ShowPage(current + 1);

            }
        }
        //尾页
        private void LastPageCommandEvent(object obj)
        {
            ShowPage(int.Parse(totalPage));
        }

        /// <summary>
        /// Checks run in order, and a later failure overwrites an earlier one. For the type that
        /// needs both an account and a store code, a missing pair reports the store-code message.
        /// Types other than the three tested pass without any checks, and callers compare the
        /// result with the initial success text.
        /// </summary>
        private string CheckLabelSet()
        {
            string checkStr = "设置成功";
            if (CurrSystemParam.ElecLabelType =="NONE")
            {
                checkStr = "您还未选择电子标签类型，无法开启监控！";
            }
            if (CurrSystemParam.ElecLabelType == "汉朔")
            {
                if (string.IsNullOrWhiteSpace(CurrSystemParam.ElecLabelAccount))
                    checkStr = "您还未设置客户号，无法开启监控！";
                if (string.IsNullOrWhiteSpace(CurrSystemParam.ElecLabelStoreCode))
                    checkStr = "您还未设置门店号，无法开启监控！";
            }
           
            if (CurrSystemParam.ElecLabelType == "小飞" && string.IsNullOrWhiteSpace(CurrSystemParam.ElecLabelUpLoadPath))
            {
                checkStr = "您还未设置文件上传路径，无法开启监控！";
            }
            return checkStr;
        }
        //监控开启
        private void StartLabelCommandEvent(object obj)
        {
            // Monitoring turns on only after validation passes. A failure shows the message and
            // forces monitoring off.
            string checkStr = CheckLabelSet();
            if (checkStr!="设置成功")
            {
                CMessageBox.Show(checkStr, CMessageBoxButton.OK, "");
                LabelCtrlSend = false;
                return;
            }
            LabelCtrlSend = true;
        }
        //监控关闭
        private void StopLabelCommandEvent(object obj)
        {
            LabelCtrlSend = false;
        }
        //监控数据上传
        private void UpLoadCommandEvent(object obj)
        {
            // Uses the same validation gate as starting monitoring. On failure, monitoring is also
            // switched off and no dialog opens.
            string checkStr = CheckLabelSet();
            if (checkStr != "设置成功")
            {
                CMessageBox.Show(checkStr, CMessageBoxButton.OK, "");
                LabelCtrlSend = false;
                return;
            }
            // ShowDialog blocks until the data-exchange window closes.
            DataExchange dataExchange = new DataExchange();
            dataExchange.ShowDialog();
        }
        //UI层最小化
        private void MinimizedCommandEvent(object obj)
        {
            LabelWindowstate = WindowState.Minimized;
        }
        //重置设置界面
        private void ControlCenterCommandEvent(object obj)
        {
            GrdSetVisibility = Visibility.Collapsed;
            GrdCenterVisibility = Visibility.Visible;
        }
        private void ControlSetCommandEvent(object obj)
        {
            GrdSetVisibility = Visibility.Visible;
            GrdCenterVisibility = Visibility.Collapsed;
        }
        //保存电子标签参数
        private void SaveParamCommandEvent(object obj)
        {
            // Builds nine parameter rows, each with its stored default as the last argument. For
            // example, ElecLabelType defaults to "NONE" and UploadElecProductLog defaults to "0".
            List<t_bi_parameter_Model> sysParaList = new List<t_bi_parameter_Model>();
            sysParaList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "ElecLabelType", CurrSystemParam.ElecLabelType, "NONE"));
            sysParaList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "ElecLabelAccount", CurrSystemParam.ElecLabelAccount, ""));
            sysParaList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "ElecLabelStoreCode", CurrSystemParam.ElecLabelStoreCode, ""));
            sysParaList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "ElecLabelAppKey", CurrSystemParam.ElecLabelAppKey, ""));
            sysParaList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "ElecLabelUpLoadPath", CurrSystemParam.ElecLabelUpLoadPath, ""));
            sysParaList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "SiFeiLabelSendURL", CurrSystemParam.SiFeiLabelSendURL, ""));
            sysParaList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "OnlyCtrlElecProduct", CurrSystemParam.OnlyCtrlElecProduct, ""));
            sysParaList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "HanShuoLabelSendURL", CurrSystemParam.HanShuoLabelSendURL, ""));
            sysParaList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "UploadElecProductLog", CurrSystemParam.UploadElecProductLog, "0"));
            
            // Parameters are saved before validation, so incomplete settings are still stored;
            // only monitoring stays off.
            // 启动时只读取系统参数类型的行
            sysParaList.ForEach(c => c.type = Constants.SYS_PARAMETER);
            new CompareSynBusiness().UpdateParameter( sysParaList);

            // Regenerates labelsendexe.bat with the newly saved upload path, using the same
            // content the constructor writes.
            string s = "";
            s += "@ECHO OFF\r\n";
            s = s + "set apppath=" + AppDomain.CurrentDomain.BaseDirectory + "ElecLabelData\\" + "\r\n";
            s = s+"set servpath=" + CurrSystemParam.ElecLabelUpLoadPath+ "\r\n";
            s += "XCOPY %apppath%*.* %servpath% /s /h /d /c /y \r\n";
            s += "echo 文件传送完毕";
            if (!string.IsNullOrWhiteSpace(s))
            {
                byte[] data = System.Text.Encoding.GetEncoding("gb2312").GetBytes(s);
                FileStream fs = new FileStream(AppDomain.CurrentDomain.BaseDirectory + "labelsendexe.bat", FileMode.Create);
                fs.Write(data, 0, data.Length);
                fs.Close(); fs.Dispose();
            }
            // On success, monitoring turns on and the monitoring panel returns. On failure, the
            // message is shown and the settings panel stays open.
            string checkStr = CheckLabelSet();
            if (checkStr == "设置成功")
            {
                CMessageBox.ShowOK("保存成功！", "", 0);
                LabelCtrlSend = true;
                GrdSetVisibility = Visibility.Collapsed;
                GrdCenterVisibility = Visibility.Visible;
            }
            else
            {
                CMessageBox.Show(checkStr, CMessageBoxButton.OK, "");
            }
        }
        //返回到监控管理功能
        private void BackCommandEvent(object obj)
        {
            GrdSetVisibility = Visibility.Collapsed;
            GrdCenterVisibility = Visibility.Visible;
        }
        //选择文件上传路径
        private void SelectPathCommandEvent(object obj)
        {

            // Cancelling the dialog leaves the stored path unchanged. A chosen folder is written
            // to CommBusiness.systemParam.ElecLabelUpLoadPath.
            string selPath = string.Empty;
            FolderBrowserDialog openFileDialog = new FolderBrowserDialog();
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                selPath = openFileDialog.SelectedPath;
                CommBusiness.systemParam.ElecLabelUpLoadPath = selPath;
            }

        }
        //选择电子标签类型
        private void LabelSelectionChangedCommandEvent(object obj)
        {
            // Runs when the label-type selection changes and applies the same mapping that
            // InitElecLabelShow uses at start-up.
            switch (CurrSystemParam.ElecLabelType)
            {
                case "汉朔":
                    HanShuoVisibility = Visibility.Visible;
                    XiaoFeiVisibility = Visibility.Collapsed;
                    SiFeiVisibility = Visibility.Collapsed;
                    ElecLabelAccountText = "客 户 号:";
                    ElecLabelStoreCodeText = "门 店 号:";
                    break;
                case "小飞":
                    HanShuoVisibility = Visibility.Collapsed;
                    XiaoFeiVisibility = Visibility.Visible;
                    SiFeiVisibility = Visibility.Collapsed;
                    break;
                case "思飞":
                    HanShuoVisibility = Visibility.Visible;
                    XiaoFeiVisibility = Visibility.Collapsed;
                    SiFeiVisibility = Visibility.Visible;
                    ElecLabelAccountText = "商户代码:";
                    ElecLabelStoreCodeText = "分店代码:";
                    break;
                case "商米":
                    HanShuoVisibility = Visibility.Visible;
                    XiaoFeiVisibility = Visibility.Collapsed;
                    SiFeiVisibility = Visibility.Collapsed;
                    ElecLabelAccountText = "门 店 ID:";
                    ElecLabelStoreCodeText = "门店编码:";
                    break;
                default:
                    HanShuoVisibility = Visibility.Collapsed;
                    XiaoFeiVisibility = Visibility.Collapsed;
                    SiFeiVisibility = Visibility.Collapsed;
                    ElecLabelAccountText = "客 户 号:";
                    ElecLabelStoreCodeText = "门 店 号:";
                    break;
            }
        }
        //启动自动监控数据发送
        private void AutoStartCommandEvent(object obj)
        {
            // "1" registers the launch at start-up and any other value cancels it. A -2 return
            // from either call shows the permission message and returns without saving the flag.
            if (AutoStartCtrl=="1")
            {
                if (CommBusiness.AutoInitStartLabelSendExe() == -2)
                {
                    CMessageBox.Show("“开机自动运行数据监控程序”参数保存失败！请将Windows用户权限设置为管理员，并关闭杀毒软件后再设置！", CMessageBoxButton.OK, "");
                    return;
                }
            }
            else
            {
                if (CommBusiness.CancelAutoInitStartLabelSendExe() == -2 )
                {
                    CMessageBox.Show("“开机自动运行数据监控程序”参数保存失败！请将Windows用户权限设置为管理员，并关闭杀毒软件后再设置！", CMessageBoxButton.OK, "");
                    return;
                }
            }
           
            // Reached only when the registration call did not return -2.
            DBBusiness.UpdateLabelAutoStartFlag(AutoStartCtrl);


        }


        /// <summary>
        /// 检查版本更新
        /// </summary>
        /// <returns></returns>
        delegate BusunessResult CheckVerHandler();
        /// <summary>
        /// Sends intCurrentVer as text together with the fixed argument "10000". The result carries
        /// the formal and test version lists in ArrayData[0] and ArrayData[1].
        /// </summary>
        private BusunessResult CheckVersion()
        {
           return ClientSynBusiness.getAllVersion(intCurrentVer.ToString(), "10000");
        }

        /// <summary>
        /// 异步检查版本的回调函数
        /// </summary>
        /// <param name="result"></param>

        private void checkVersionAsyncCallBack(IAsyncResult result)
        {
            
            // Recovers the CheckVersion result by casting the AsyncResult back to its delegate and
            // calling EndInvoke, which rethrows any exception CheckVersion raised. This runs on a
            // thread-pool thread.
            BusunessResult busRet = ((CheckVerHandler)((System.Runtime.Remoting.Messaging.AsyncResult)result).AsyncDelegate).EndInvoke(result);

            formalVersionList.Clear();
            testVersionList.Clear();
            // On a null or unsuccessful result the lists stay empty, so FormalVerLog ends up empty
            // and TestVerLog gets the not-released text.
            if (busRet != null && busRet.Success)
            {
                object[] objData = busRet.ArrayData;
                formalVersionList = (List<sys_version_Model>)objData[0];
                testVersionList = (List<sys_version_Model>)objData[1];
            }
           
                FormalVerLog = "";
                foreach (var sys_Version in formalVersionList)
                {
                    // IsMiniVerion "1" picks allupdateinfo, and any other value picks
                    // jdupdateinfo. Each semicolon-separated item goes on its own line, so "a;b"
                    // adds two lines.
                    var updateInfo = CommBusiness.IsMiniVerion == "1" ? sys_Version.allupdateinfo : sys_Version.jdupdateinfo;
                    if (!string.IsNullOrWhiteSpace(updateInfo))
                    {
                        string[] updateArry = updateInfo.Split(';');
                        foreach (string info in updateArry)
                            FormalVerLog += info + "\r\n";
                    }


                }
                TestVerLog = "";
                if (testVersionList != null && testVersionList.Count > 0)
                {
                    foreach (var sys_Version in testVersionList)
                    {
                        var updateInfo = CommBusiness.IsMiniVerion == "1" ? sys_Version.allupdateinfo : sys_Version.jdupdateinfo;
                        if (!string.IsNullOrWhiteSpace(updateInfo))
                        {
                            string[] updateArry = updateInfo.Split(';');
                            foreach (string info in updateArry)
                                TestVerLog += info + "\r\n";
                        }
                    }
                }
                else
                {

                    TestVerLog = "最新体验版本未发布";
                }
            }
        //检查最新的版本
        private BusunessResult CheckLastestVersion()
        {
            // The result's ArrayData[0] is the newest formal build and ArrayData[1] is the newest
            // test build; either one may be null.
            return ClientSynBusiness.getLastestVersion("10000");
        }

        /// <summary>
        /// 异步检查最新版本的回调函数
        /// </summary>
        /// <param name="result"></param>
        private void checkLastestVersionAsyncCallBack(IAsyncResult result)
        {
            // Both newest builds are reset first, so a failed or null result hides both download
            // buttons.
            BusunessResult busRet = ((CheckVerHandler)((System.Runtime.Remoting.Messaging.AsyncResult)result).AsyncDelegate).EndInvoke(result);
          
            lastestTestVersion = null;
            lastestFormalVersion = null;
            if (busRet != null && busRet.Success)
            {
                object[] objData = busRet.ArrayData;
                lastestFormalVersion = (sys_version_Model)objData[0];
                lastestTestVersion = (sys_version_Model)objData[1];
            }
            if (lastestFormalVersion == null)
            {
               LastestFormalButtonVisibility = Visibility.Collapsed;
            }
            else
            {
                LastestFormalButtonText = "下载 正式版";
                LastestFormalButtonVisibility = Visibility.Visible;
            }
            if (lastestTestVersion == null)
            {
                LastestTestButtonVisibility = Visibility.Collapsed;
            }
            else
            {
                LastestTestButtonText = "下载 体验版";
                LastestTestButtonVisibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// 正式版更新
        /// </summary>
        /// <param name="obj"></param>
        private void updateFormalCommand(object obj)
        {
            updateCommand("F");
        }
        /// <summary>
        /// 体验版更新
        /// </summary>
        /// <param name="obj"></param>
        private void updateTestCommand(object obj)
        {
            updateCommand("T");
        }
        /// <summary>
        /// 执行升级
        /// </summary>
        /// <param name="type"></param>
        private void updateCommand(string type)
        {
            // Refuses when offline. Otherwise the chosen newest build must exist and the user must
            // confirm before the UpdateLoading window opens.
            if (!Program.systemParam.IsOnline)
            {
                CMessageBox.Show(Constants.OfflineExecutionWaning, CMessageBoxButton.OK, "");
                return;
            }
           
            Models.DBModels.sys_version_Model searchModel = null;
            if (type == "F")
            {
                if (lastestFormalVersion == null)
                {
                    CMessageBox.Show("没有要更新的正式版", CMessageBoxButton.OK, "");
                    return;
                }
                searchModel = lastestFormalVersion.DeepClone();
            }
            else
            {
                if (lastestTestVersion == null)
                {
                    CMessageBox.Show("没有要更新的体验版", CMessageBoxButton.OK, "");
                    return;
                }
                searchModel = lastestTestVersion.DeepClone();
            }

            if (CMessageBox.Show("确定下载更新吗？", "版本更新", CMessageBoxButton.YesNO) != CMessageBoxResult.Yes)
                return;
            versioninfo downVersion = new versioninfo();
            downVersion.vcode = Convert.ToInt32(searchModel.vcode);
            downVersion.vname = searchModel.cname;
            downVersion.updateaddress= searchModel.updateaddress;
            downVersion.forceupdate = searchModel.forceupdate;
            downVersion.remark = searchModel.memo;
            downVersion.updateinfo = searchModel.updateinfo;
          
            // Posted with BeginInvoke to the application dispatcher, so the window is created on
            // the UI thread whichever thread runs this method. The window is set topmost.
            System.Windows.Application.Current.Dispatcher.BeginInvoke((Action)(() =>
            {
               var updateChild = new UpdateLoading(downVersion);
                updateChild.Topmost = true;
                updateChild.Show();
            }), new object[0]);

        }
        private void moreLogCommand(object obj)
            {
            // Opens Constants.ZMLOG_URI with the system's default handler through Process.Start.
            Process.Start(Constants.ZMLOG_URI);//打开更新日志界面
        }

        /// <summary>
        /// 同步数据按钮操作
        /// </summary>
        /// <param name="obj"></param>
        private void dataExchangeCommand(object obj)
        {
            // Reads the online flag from CommBusiness.systemParam; OnlineDo and OutlineDo keep it
            // in step with Program.systemParam.
            if (!CommBusiness.systemParam.IsOnline)
            {
                CMessageBox.Show(Constants.OfflineExecutionWaning, CMessageBoxButton.OK, "");
                return;
            }
            DataExchange dataExchange = new DataExchange();
            dataExchange.ShowDialog();
            // After the dialog closes, the method clears the exchanging flag and reloads
            // promotions. It then re-reads the user by id so that the header shows the name now
            // stored in the database.
            CommBusiness.IsDataExchanging = false;
            PromotionService.LoadPromotion();

            if (Program.systemParam != null && Program.systemParam.SysUserModel != null)
            {
                sys_user_Model user = sysUserBusiness.GetSysUserModelByID(Program.systemParam.SysUserModel.userid);
                if (user != null)
                {
                    Program.systemParam.SysUserModel.name = user.name;
                    Operatorname = user.name;
                }
            }
          
        }

        /// <summary>
        /// Endless polling every 3,000 ms. An exception from a poll is swallowed so that polling
        /// continues.
        /// </summary>
        private void BWUpdateData_DoWork(object sender, DoWorkEventArgs e)
        {
            while (true)
            {
                try
                {
                    UpdateWorking();
                }
                catch
                {
                }
                Thread.Sleep(3000);
            }
        }
        /// <summary>
        /// 需要消费者更新数据时，同步修改本地数据
        /// </summary>
        private void UpdateWorking()
        {
            // Each poll reads the status flag and the last receive stamp. An unchanged stamp
            // counts toward the HTTP fallback. A changed stamp resets the count and marks the
            // program online unless the status flag is "0".
            string statusflag = updateDataBusiness.GetRabbitServerStatusFlag();
            string receiveDate = updateDataBusiness.GetRabbitReceiveDate();
            // The first poll adopts the current stamp, so it counts as unchanged and RRDatetime
            // reaches 1. The second unchanged poll, about 6 seconds in, triggers the HTTP check.
            if (string.IsNullOrWhiteSpace(LastRabbitReceiveDate))
            {
                LastRabbitReceiveDate = receiveDate;
            }
            //判断服务状态，如果接收时间有变更，说明服务在线
            if (LastRabbitReceiveDate == receiveDate)
            {
                RRDatetime++;
            }
            else
            {
                RRDatetime = 0;
                LastRabbitReceiveDate = receiveDate;
                if (statusflag != "0")
                {
                    OnlineDo();
                }
            }
            //连续多次未收到消息时，检查网络是否在线
            if (RRDatetime >= 2)
            {
               // If HTTP is reachable, the program is marked online and the count resets. If not,
               // it is marked offline and the count keeps growing, so the check repeats on every
               // poll until the stamp changes or HTTP answers.
               if (updateDataBusiness.IsHttpOnline())
                {
                    OnlineDo();
                    RRDatetime = 0;
                }
                else
                {
                    OutlineDo();
                }
            }
            //如果本地4小时没有请求，进行自动刷新Token
            if ((System.DateTime.Now - ClientSynBusiness.LastZMHttpRequestTime).TotalMinutes > 240)
            {
                // Fires when more than 240 minutes (4 hours) have passed since
                // LastZMHttpRequestTime. The SynSysLog call is the request made at that point.
                ClientSynBusiness.SynSysLog("PC生鲜传秤工具", "检测终端[" + CommBusiness.GetMachNo()+"]处于长时间待机状态，自动刷新Token");
                Log4NetService.NotesToFile("PC生鲜传秤工具:自动刷新Token");
            }


            //判断是否有更新符，如果有触发全量更新或者其它逻辑更新
            if (updateDataBusiness.GetRabbitUpdateFlag() == "1")
            {

                 // The flag is cleared first. If the reload below throws, the loop's catch
                 // swallows the exception and the flag stays cleared.
                 updateDataBusiness.ChangeUpdateFlag();
                //主界面控制更新参数更新
                IParamBusiness paraBus = new ParamBusiness();
                // Replaces the shared Program.systemParam and Program.sysElecParam objects, built
                // from the store and user held in CommBusiness.systemParam. CurrSystemParam keeps
                // the value it received in the constructor.
                Program.systemParam = paraBus.InitParameter(CommBusiness.systemParam.StoreInfo, CommBusiness.systemParam.SysUserModel);
                Program.sysElecParam = paraBus.InitsysElecParameter();


            }
            //判断删除全量清空标识，如果有触发清空标识自动退出，并重新启动
            if (updateDataBusiness.GetRabbitDelDataUpdateFlag() == "1"
                || updateDataBusiness.GetRabbitDelALLDataUpdateFlag() == "1"
                || updateDataBusiness.GetRabbitDelSaleDataUpdateFlag() == "1"
                || updateDataBusiness.GetRabbitDelVIPDataUpdateFlag() == "1"
                )
            {
                // Any of the four delete flags shows a blocking message, exits the program and
                // starts a new instance from the executing assembly's path.
                CMessageBox.Show(Constants.RabbitDeleteAllDataWarning, CMessageBoxButton.OK, "");
                Log4NetService.NotesToFile(Constants.RabbitDeleteAllDataWarning);
                Program.Exit();
                System.Diagnostics.Process.Start(System.Reflection.Assembly.GetExecutingAssembly().Location);
            }
            //促销单更新标识
            if (updateDataBusiness.GetRabbitPromotionFlag() == "1")
            {
                //重新获取促销价单
                try
                {
                    // Syncs and reloads the promotion data. The flag is reset below even if this
                    // fails, because the catch is empty.
                    PromotionService.SynPromotionData();
                    PromotionService.LoadPromotion();
                }
                catch
                {

                }
                updateDataBusiness.ResetRabbitPromotionFlag();
            }
        }

        /// <summary>
        /// 设置上线
        /// </summary>
        public void OnlineDo()
        {
            // Sets the flag on both parameter objects, because this class reads IsOnline from each
            // of them: updateCommand reads Program.systemParam and dataExchangeCommand reads
            // CommBusiness.systemParam.
            Program.systemParam.IsOnline = true;
            CommBusiness.systemParam.IsOnline = true;
        }
        /// <summary>
        /// 设置下线
        /// </summary>
        public void OutlineDo()
        {
            // Clears the flag on both objects for the same reason, so both offline checks refuse.
            Program.systemParam.IsOnline = false;
            CommBusiness.systemParam.IsOnline = false;

        }
    }

}
