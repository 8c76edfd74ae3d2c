/*
 * Runs the main window of the price-label monitor. It loads the label settings and login tokens,
 * and shows the queue of price-label records one page at a time. A one-second dispatcher timer
 * updates the clock and counts toward product syncs and background sends. The send worker reads
 * unsent queue rows in batches, fills in stock where flagged, and turns them into the request
 * format of the configured ElecLabelType. It posts them, marks every row 1 or -1 and saves the
 * batch. Sending is switched on only after CheckLabelSet accepts the settings, and version checks
 * run asynchronously from the constructor.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Threading;
using IxroLix.Commands;
using IxroLix.CommControls.CMessageBox;
using IxroLix.UI;
using Models.DBModels;
using ComBusinessLayer.BaseBusiness;
using System.ComponentModel;
using System.Windows.Threading;
using SeviceLayer;
using System.Configuration;
using Newtonsoft.Json.Linq;
using System.Reflection;
using System.Diagnostics;
using SeviceLayer.InterfaceService;
using Newtonsoft.Json;
using System.Windows.Forms;
using DralaLio;

namespace IxroLix.ViewModels
{
    /// <summary>
    /// 提供POS主界面初始化的逻辑
    /// </summary>
    public class PosMainViewModel : BaseViewModel
    {
        #region ==Private==

        /// <summary>
        /// Runs BWUpdateData_DoWork on a pool thread. The timer tick starts it only when
        /// LabelCtrlSend is true and IsBusy is false, so at most one send run, which may loop over
        /// several batches, is active at a time.
        /// </summary>
        private BackgroundWorker BWUpdateData = new BackgroundWorker();

        /// <summary>
        /// Ticks once per second on the dispatcher of the thread that built the view model. Each
        /// tick updates the clock texts and advances the counters below, so those counters measure
        /// roughly elapsed seconds.
        /// </summary>
        private DispatcherTimer DateTimedispatcherTimer = new DispatcherTimer();

        /// <summary>
        /// 当前需要上传的电子标签数据
        /// </summary>
        private List<t_label_queue_info_Model> CurrLabelSendQueueList = new List<t_label_queue_info_Model>();

        /// <summary>
        /// Seconds since the last send attempt. It is reset to 0 when it reaches 10 for the XiaoFei
        /// type or 60 for every other type, and that is the moment the worker may be started.
        /// </summary>
        private int BWUpdateDataCount;

        private int ReStartCount;

        /// <summary>
        /// Seconds counted toward the incremental product and label sync. It is compared with
        /// updatelabelpricetime minutes times 60 and reset to 0 whenever XiaoFeiLabelUpdate runs.
        /// </summary>
        private int XiaoFeiSynDataCount;

        /// <summary>
        /// Seconds counted toward the full label sync. Once it passes 3600, that is at 3601 ticks
        /// or just over an hour, it resets and AllXiaoFeiLabelUpdate runs.
        /// </summary>
        private int XiaoFeiAllSynDataCount;

        /// <summary>
        /// 每页显示条数
        /// </summary>
        public int Num = 20;

        #endregion

        #region ==公共属性==
        /// <summary>
        /// The properties below share one pattern: the setter stores the value and raises
        /// PropertyChanged with the property's name. The name string must match the property
        /// exactly, or WPF bindings will not refresh.
        /// </summary>
        private string m_storename;
        /// <summary>
        /// 
        /// </summary>
        public virtual string storename
        {
            get { return m_storename; }  
            set
            {
                m_storename = value;
                this.RaisePropertyChanged("storename");
              
            } 
        }

        private string m_machno;
        /// <summary>
        /// 
        /// </summary>
        public virtual string machno
        {
            get { return m_machno; }  
            set
            {
                m_machno = value;
                this.RaisePropertyChanged("machno");
              
            } 
        }

        private string m_Operatorname;
        /// <summary>
        /// 
        /// </summary>
        public virtual string Operatorname
        {
            get { return m_Operatorname; }  
            set
            {
                m_Operatorname = value;
                this.RaisePropertyChanged("Operatorname");
              
            } 
        }

        private string m_SearchText = "";
        /// <summary>
        /// 
        /// </summary>
        public virtual string SearchText
        {
            get { return m_SearchText; }  
            set
            {
                m_SearchText = value;
                this.RaisePropertyChanged("SearchText");
              
            } 
        }

        /// <summary>
        /// Page numbers are kept as strings for display. The paging commands read them back with
        /// int.Parse, so they must hold digits; ShowPage writes them and QueryNoRefreshPage fills
        /// blanks with "1".
        /// </summary>
        private string m_currentPage;
        /// <summary>
        /// 
        /// </summary>
        public virtual string currentPage
        {
            get { return m_currentPage; }  
            set
            {
                m_currentPage = value;
                this.RaisePropertyChanged("currentPage");
              
            } 
        }

        /// <summary>
        /// Page count written by ShowPage. It is "0" when the current list is empty, which stops
        /// NextPageCommandEvent from moving.
        /// </summary>
        private string m_totalPage;
        /// <summary>
        /// 
        /// </summary>
        public virtual string totalPage
        {
            get { return m_totalPage; }  
            set
            {
                m_totalPage = value;
                this.RaisePropertyChanged("totalPage");
              
            } 
        }

        /// <summary>
        /// Overwritten in the constructor with CommBusiness.GetVerionText(), so this initial text
        /// shows only until construction finishes.
        /// </summary>
        private string m_MiniVerFlagText = "标准版";
        /// <summary>
        /// 
        /// </summary>
        public virtual string MiniVerFlagText
        {
            get { return m_MiniVerFlagText; }  
            set
            {
                m_MiniVerFlagText = value;
                this.RaisePropertyChanged("MiniVerFlagText");
            } 
        }

        /// <summary>
        /// Must equal one of the four texts from GetStatuList. QueryCommandEvent and
        /// QueryNoRefreshPage map those texts to status codes, and any other text falls through to
        /// code 0.
        /// </summary>
        private string m_qryStatu = "全部状态";
        /// <summary>
        /// 
        /// </summary>
        public virtual string qryStatu
        {
            get { return m_qryStatu; }  
            set
            {
                m_qryStatu = value;
                this.RaisePropertyChanged("qryStatu");
              
            } 
        }

        /// <summary>
        /// Bound to the window state. MinimizedCommandEvent sets it to Minimized, and nothing in
        /// this class restores it.
        /// </summary>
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


        /// <summary>
        /// Starts true, and no code in this class assigns it afterwards.
        /// </summary>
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

        /// <summary>
        /// Starts true, and no code in this class assigns it afterwards.
        /// </summary>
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

        /// <summary>
        /// The getter derives its text from m_LabelCtrlSend rather than from m_CtrlStatus, so the
        /// displayed status always follows LabelCtrlSend. The LabelCtrlSend setter raises
        /// CtrlStatus as well, which makes the binding re-read this getter.
        /// </summary>
        private string m_CtrlStatus = "未开启";
        /// <summary>
        /// 
        /// </summary>
        public virtual string CtrlStatus
        {
            get 
            {
                if (m_LabelCtrlSend)
                    return "监控中";
                else
                    return "未开启"; 
            }
            set
            {
                m_CtrlStatus = value;
                this.RaisePropertyChanged("CtrlStatus");
            }
        }

        private string m_DateTimeShorttimeText;

        /// <summary>
        /// This text and the two after it are refreshed on every timer tick: short time, month-day,
        /// and weekday name.
        /// </summary>
        public string DateTimeShorttimeText
        {
            get { return m_DateTimeShorttimeText; }
            set 
            { 
                m_DateTimeShorttimeText = value;
                this.RaisePropertyChanged("DateTimeShorttimeText");
            }
        }

        private string m_DateTimeShortDateText;

        public string DateTimeShortDateText
        {
            get { return m_DateTimeShortDateText; }
            set 
            { 
                m_DateTimeShortDateText = value;
                this.RaisePropertyChanged("DateTimeShortDateText");
            }
        }

        private string m_DateTimeWeekText;

        public string DateTimeWeekText
        {
            get { return m_DateTimeWeekText; }
            set 
            { 
                m_DateTimeWeekText = value;
                this.RaisePropertyChanged("DateTimeWeekText");
            }
        }

        private DateTime m_StartTime;
        /// <summary>
        /// Start and end of the query window. The constructor sets them to today 00:00:00 and today
        /// 23:59:59, and QueryCommandEvent moves them to 00:00:01 and 23:59:59 of their days.
        /// </summary>
        public DateTime StartTime
        {
            get { return m_StartTime; }
            set 
            { 
                m_StartTime = value;
                this.RaisePropertyChanged("StartTime");
            }
        }

        private DateTime m_EndTime;
        public DateTime EndTime
        {
            get { return m_EndTime; }
            set 
            { 
                m_EndTime = value;
                this.RaisePropertyChanged("EndTime");
            }
        }

        private string m_AutoStartCtrl = "0";
        /// <summary>
        /// Holds the flag read by DBBusiness.GetLabelAutoStartFlag. AutoStartCommandEvent treats
        /// exactly "1" as switch on and any other value as switch off.
        /// </summary>
        public string AutoStartCtrl
        {
            get
            {
                return m_AutoStartCtrl;
            }
            set
            {
                m_AutoStartCtrl = value;
                RaisePropertyChanged("AutoStartCtrl");
            }
        }

        private Visibility m_GrdCenterVisibility;

        /// <summary>
        /// GrdCenterVisibility and GrdSetVisibility are always set as an opposite pair, so either
        /// the queue view or the settings view shows. The constructor opens the settings view when
        /// CheckLabelSet fails.
        /// </summary>
        public Visibility GrdCenterVisibility
        {
            get { return m_GrdCenterVisibility; }
            set 
            { 
                m_GrdCenterVisibility = value;
                this.RaisePropertyChanged("GrdCenterVisibility");
            }
        }

        private Visibility m_GrdSetVisibility = System.Windows.Visibility.Collapsed;

        public Visibility GrdSetVisibility
        {
            get { return m_GrdSetVisibility; }
            set 
            { 
                m_GrdSetVisibility = value;
                this.RaisePropertyChanged("GrdSetVisibility");
            }
        }

        private bool m_LabelCtrlSend = false;
        /// <summary>
        /// 启用电子标签发送
        /// </summary>
        public bool LabelCtrlSend
        {
            get { return m_LabelCtrlSend; }
            set
            {
                m_LabelCtrlSend = value;
                this.RaisePropertyChanged("LabelCtrlSend");
                this.RaisePropertyChanged("CtrlStatus");
            }
        }


        private Visibility m_HanShuoVisibility = System.Windows.Visibility.Collapsed;

        /// <summary>
        /// The Visibility properties from here through BaoZiVisibility choose which type-specific
        /// settings panels are shown. InitElecLabelShow and LabelSelectionChangedCommandEvent set
        /// them from ElecLabelType.
        /// </summary>
        public Visibility HanShuoVisibility
        {
            get { return m_HanShuoVisibility; }
            set 
            { 
                m_HanShuoVisibility = value;
                this.RaisePropertyChanged("HanShuoVisibility");
            }
        }

        private Visibility m_XiaoFeiVisibility = System.Windows.Visibility.Collapsed;

        public Visibility XiaoFeiVisibility
        {
            get { return m_XiaoFeiVisibility; }
            set 
            { 
                m_XiaoFeiVisibility = value;
                this.RaisePropertyChanged("XiaoFeiVisibility");
            }
        }

        private Visibility m_SiFeiVisibility = System.Windows.Visibility.Collapsed;

        public Visibility SiFeiVisibility
        {
            get { return m_SiFeiVisibility; }
            set 
            { 
                m_SiFeiVisibility = value;
                this.RaisePropertyChanged("SiFeiVisibility");
            }
        }

        private Visibility m_ZhiKongVisibility = System.Windows.Visibility.Collapsed;

        public Visibility ZhiKongVisibility
        {
            get { return m_ZhiKongVisibility; }
            set 
            { 
                m_ZhiKongVisibility = value;
                this.RaisePropertyChanged("ZhiKongVisibility");
            }
        }

        private Visibility m_XuLongVisibility = System.Windows.Visibility.Collapsed;
        /// <summary>
        /// 旭龙可见性
        /// </summary>
        public Visibility XuLongVisibility
        {
            get { return m_XuLongVisibility; }
            set
            {
                m_XuLongVisibility = value;
                this.RaisePropertyChanged("XuLongVisibility");
            }
        }

        private Visibility m_WeightPriceHalfVisibility = System.Windows.Visibility.Collapsed;
        /// <summary>
        /// 汉朔半称重价格设置可见性
        /// </summary>
        public Visibility WeightPriceHalfVisibility
        {
            get { return m_WeightPriceHalfVisibility; }
            set
            {
                m_WeightPriceHalfVisibility = value;
                this.RaisePropertyChanged("WeightPriceHalfVisibility");
            }
        }

        private Visibility m_BaoZiVisibility = System.Windows.Visibility.Collapsed;

        public Visibility BaoZiVisibility
        {
            get { return m_BaoZiVisibility; }
            set
            {
                m_BaoZiVisibility = value;
                this.RaisePropertyChanged("BaoZiVisibility");
            }
        }

        private string m_ElecLabelAccountText = "客 户 号:";

        /// <summary>
        /// Captions for the two shared settings fields. ElecLabelAccount and ElecLabelStoreCode
        /// hold different things per label type (uid and sid, app_id and app_secret, and so on), so
        /// the captions change with the type.
        /// </summary>
        public string ElecLabelAccountText
        {
            get { return m_ElecLabelAccountText; }
            set 
            { 
                m_ElecLabelAccountText = value;
                this.RaisePropertyChanged("ElecLabelAccountText");
            }
        }

        private string m_ElecLabelStoreCodeText = "门 店 号:";

        public string ElecLabelStoreCodeText
        {
            get { return m_ElecLabelStoreCodeText; }
            set 
            { 
                m_ElecLabelStoreCodeText = value;
                this.RaisePropertyChanged("ElecLabelStoreCodeText");
            }
        }
        private ObservableCollection<t_label_queue_info_Model> m_CurrLabelQueueList = new ObservableCollection<t_label_queue_info_Model>();
        /// <summary>
        /// Full result of the last query, with recno set from 1 to n. ShowPage slices it into
        /// CurrShowLabelQueueList.
        /// </summary>
        public ObservableCollection<t_label_queue_info_Model> CurrLabelQueueList
        {
            get { return m_CurrLabelQueueList; }
            set
            {
                m_CurrLabelQueueList = value;
                this.RaisePropertyChanged("CurrLabelQueueList");
            }
        }

        private ObservableCollection<t_label_queue_info_Model> m_CurrShowLabelQueueList = new ObservableCollection<t_label_queue_info_Model>();
        /// <summary>
        /// The rows of the current page, at most Num of them, built fresh by ShowPage.
        /// </summary>
        public ObservableCollection<t_label_queue_info_Model> CurrShowLabelQueueList
        {
            get { return m_CurrShowLabelQueueList; }
            set
            {
                m_CurrShowLabelQueueList = value;
                this.RaisePropertyChanged("CurrShowLabelQueueList");
            }
        }

        private ObservableCollection<object> m_StatuList = new ObservableCollection<object>();
        /// <summary>
        /// Filled once by GetStatuList in the constructor.
        /// </summary>
        public ObservableCollection<object> StatuList
        {
            get { return m_StatuList; }
            set
            {
                m_StatuList = value;
                this.RaisePropertyChanged("StatuList");
            }
        }

        private Models.DBModels.SystemParam m_CurrSystemParam = new SystemParam();
        /// <summary>
        /// Settings edited in the settings view and saved by SaveParamCommandEvent. The constructor
        /// assigns it from Program.systemParam. The send code reads some fields here and others
        /// from Program.systemParam or CommBusiness.systemParam.
        /// </summary>
        public Models.DBModels.SystemParam CurrSystemParam
        {
            get { return m_CurrSystemParam; }
            set
            {
                m_CurrSystemParam = value;
                this.RaisePropertyChanged("CurrSystemParam");
            }
        }

        private string m_CurrentVerText = "";
        public string CurrentVerText
        {
            get
            {
                return m_CurrentVerText;
            }
            set
            {
                m_CurrentVerText = value;
                this.RaisePropertyChanged("CurrentVerText");
            }
        }

        private string m_TestVerLog = "";
        /// <summary>
        /// Test-build change notes, one per line, written by checkVersionAsyncCallBack. It shows a
        /// not-released text when no test builds come back.
        /// </summary>
        public string TestVerLog
        {
            get
            {
                return m_TestVerLog;
            }
            set
            {
                m_TestVerLog = value;
                this.RaisePropertyChanged("TestVerLog");
            }
        }

        private string m_FormalVerLog = "";
        /// <summary>
        /// Formal-build change notes, one per line, written by checkVersionAsyncCallBack. It stays
        /// empty offline or when the check fails.
        /// </summary>
        public string FormalVerLog
        {
            get
            {
                return m_FormalVerLog;
            }
            set
            {
                m_FormalVerLog = value;
                this.RaisePropertyChanged("FormalVerLog");
            }
        }

        private string m_LastestTestButtonText = "下载 体验版";
        public string LastestTestButtonText
        {
            get
            {
                return m_LastestTestButtonText;
            }
            set
            {
                m_LastestTestButtonText = value;
                this.RaisePropertyChanged("LastestTestButtonText");
            }
        }

        private string m_LastestFormalButtonText = "下载 正式版";
        public string LastestFormalButtonText
        {
            get
            {
                return m_LastestFormalButtonText;
            }
            set
            {
                m_LastestFormalButtonText = value;
                this.RaisePropertyChanged("LastestFormalButtonText");
            }
        }

        private Visibility m_LastestFormalButtonVisibility = System.Windows.Visibility.Collapsed;
        /// <summary>
        /// Download buttons stay collapsed until checkLastestVersionAsyncCallBack finds a matching
        /// latest version.
        /// </summary>
        public Visibility LastestFormalButtonVisibility
        {
            get
            {
                return m_LastestFormalButtonVisibility;
            }
            set
            {
                m_LastestFormalButtonVisibility = value;
                this.RaisePropertyChanged("LastestFormalButtonVisibility");
            }
        }

        private Visibility m_LastestTestButtonVisibility = System.Windows.Visibility.Collapsed;
        public Visibility LastestTestButtonVisibility
        {
            get
            {
                return m_LastestTestButtonVisibility;
            }
            set
            {
                m_LastestTestButtonVisibility = value;
                this.RaisePropertyChanged("LastestTestButtonVisibility");
            }
        }

        private string CurrentVer = "";

        /// <summary>
        /// Version lists filled by checkVersionAsyncCallBack: index 0 of the reply goes to
        /// formalVersionList and index 1 to testVersionList.
        /// </summary>
        List<sys_version_Model> testVersionList = new List<sys_version_Model>();
        List<sys_version_Model> formalVersionList = new List<sys_version_Model>();
        /// <summary>
        /// Latest builds found by checkLastestVersionAsyncCallBack. Null means updateCommand shows
        /// a "nothing to update" message instead of downloading.
        /// </summary>
        sys_version_Model lastestTestVersion = null;
        sys_version_Model lastestFormalVersion = null;

        // 当前客户端的版本号
        int intCurrentVer = 0;

        #endregion

        #region ==公共命令==
        /// <summary>
        /// The commands below are assigned in the constructor. Each wraps a private handler that
        /// receives the command parameter and does not read it.
        /// </summary>
        public DelegateCommand UpdateFormalCommand { get; set; }
        public DelegateCommand UpdateTestCommand { get; set; }
        public DelegateCommand CloseCommand { get; set; }
        public DelegateCommand MoreLogCommand { get; set; }

        /// <summary>
        /// 获取登入操作的命令
        /// </summary>
        public DelegateCommand ButtonLoginCommand { get; set; }
        /// <summary>
        /// /查询命令
        /// </summary>
        public DelegateCommand QueryCommand { get; set; }
        /// <summary>
        /// Saves the autostart flag; see AutoStartCommandEvent.
        /// </summary>
        public DelegateCommand AutoStartCommand { get; set; }
        /// <summary>
        /// 首页命令
        /// </summary>
        public DelegateCommand FirstPageCommand { get; set; }
        /// <summary>
        /// 上页命令
        /// </summary>
        public DelegateCommand PriorPageCommand { get; set; }
        /// <summary>
        /// 下页命令
        /// </summary>
        public DelegateCommand NextPageCommand { get; set; }
        /// <summary>
        /// 末页命令
        /// </summary>
        public DelegateCommand LastPageCommand { get; set; }

        /// <summary>
        /// 退出命令
        /// </summary>
        public DelegateCommand ButtonExitCommand { get; set; }
        /// <summary>
        /// 功能栏按钮事件
        /// </summary>
        public DelegateCommand ButtonBaseClickCommand { get; set; }

        /// <summary>
        /// 编辑账户框双击事件
        /// </summary>
        public DelegateCommand AccountMouseDoubleClickCommand { get; set; }

        /// <summary>
        /// 编辑账户框获取焦点事件
        /// </summary>
        public DelegateCommand UtGotFocusCommand { get; set; }

        /// <summary>
        /// 编辑密码框获取焦点事件
        /// </summary>
        public DelegateCommand PwGotFocusCommand { get; set; }

        /// <summary>
        /// 切换皮肤命令
        /// </summary>
        public DelegateCommand ChangeSkinCommand { get; set; }

        /// <summary>
        /// 展示其他皮肤命令
        /// </summary>
        public DelegateCommand ShowSkinCommand { get; set; }

        /// <summary>
        /// 启用电子标签发送
        /// </summary>
        public DelegateCommand StartLabelCommand { get; set; }

        /// <summary>
        /// 停止电子标签发送
        /// </summary>
        public DelegateCommand StopLabelCommand { get; set; }
        /// <summary>
        /// 手动上传标签
        /// </summary>
        public DelegateCommand UpLoadCommand { get; set; }
        /// <summary>
        /// 最小化命令
        /// </summary>
        public DelegateCommand MinimizedCommand { get; set; }

        /// <summary>
        /// ControlCenterCommand and ControlSetCommand switch between the queue view and the
        /// settings view.
        /// </summary>
        public DelegateCommand ControlCenterCommand { get; set; }

        public DelegateCommand ControlSetCommand { get; set; }

        /// <summary>
        /// Lets the user pick the folder used as the upload path.
        /// </summary>
        public DelegateCommand SelectPathCommand { get; set; }

        /// <summary>
        /// Bound to the label type selection in the settings view.
        /// </summary>
        public DelegateCommand LabelSelectionChangedCommand { get; set; }

        /// <summary>
        /// Saves settings and, if they pass CheckLabelSet, switches sending on.
        /// </summary>
        public DelegateCommand SaveParamCommand { get; set; }

        /// <summary>
        /// Returns from settings to the queue view without saving.
        /// </summary>
        public DelegateCommand BackCommand { get; set; }
  
        #endregion

        #region ==构造函数==
        /// <summary>
        /// Order matters here. Settings are taken first because every later step reads them, and
        /// tokens are fetched before any send can run. CheckLabelSet then decides both the first
        /// view and LabelCtrlSend, and the worker handlers are attached before the first query. The
        /// timer starts midway, but its ticks run on this thread's dispatcher, so none can fire
        /// until the constructor has returned.
        /// </summary>
        public PosMainViewModel()
        {
            // From here on, the code reads settings through Program.systemParam or
            // CurrSystemParam.
            CurrSystemParam = Program.systemParam;
            //绑定更新事件
            UpdateFormalCommand = new DelegateCommand(new Action<object>(updateFormalCommand));

            UpdateTestCommand = new DelegateCommand(new Action<object>(updateTestCommand));

            MoreLogCommand = new DelegateCommand(new Action<object>(moreLogCommand));

            //获取版本号
            CurrentVer = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            intCurrentVer = int.Parse(CurrentVer.Replace(".", ""));
            CurrentVerText = CurrentVer.Substring(0, CurrentVer.LastIndexOf("."));

            // Version checks run only online. Offline, both version logs stay empty and both
            // download buttons stay collapsed.
            if (Program.systemParam.IsOnline)
            {
                //获取版本
                CheckVerHandler handler = CheckVersion;
                // BeginInvoke runs CheckVersion on a pool thread and calls
                // checkVersionAsyncCallBack there when it finishes, so the constructor does not
                // wait for the server.
                handler.BeginInvoke(new AsyncCallback(checkVersionAsyncCallBack), null);

                //获取最新版
                CheckVerHandler handler1 = CheckLastestVersion;
                // Same pattern for the latest-build lookup. The two requests run independently,
                // and their callbacks may finish in either order.
                handler1.BeginInvoke(new AsyncCallback(checkLastestVersionAsyncCallBack), null);
            }
            //绑定退出命令
            ButtonExitCommand = new DelegateCommand(new Action<object>(ButtonExitCommandEvent));
            //绑定查询命令
            QueryCommand = new DelegateCommand(QueryCommandEvent);
            // Paging commands. They work on CurrLabelQueueList, which QueryCommandEvent or
            // QueryNoRefreshPage must have filled.
            FirstPageCommand = new DelegateCommand(FirstPageCommandEvent);
            PriorPageCommand = new DelegateCommand(PriorPageCommandEvent);
            NextPageCommand = new DelegateCommand(NextPageCommandEvent);
            LastPageCommand = new DelegateCommand(LastPageCommandEvent);
            //绑定开机自动运行数据监控程序命令
            AutoStartCommand = new DelegateCommand(AutoStartCommandEvent);

            //绑定启用电子标签发送命令
            StartLabelCommand = new DelegateCommand(StartLabelCommandEvent);

            //绑定停用电子标签发送命令
            StopLabelCommand = new DelegateCommand(StopLabelCommandEvent);

            //绑定上传目录命令
            UpLoadCommand = new DelegateCommand(UpLoadCommandEvent);
            // Minimises the window through the LabelWindowstate binding.
            MinimizedCommand = new DelegateCommand(MinimizedCommandEvent);

            ControlCenterCommand = new DelegateCommand(ControlCenterCommandEvent);
            ControlSetCommand = new DelegateCommand(ControlSetCommandEvent);
            SaveParamCommand = new DelegateCommand(SaveParamCommandEvent);
            BackCommand = new DelegateCommand(BackCommandEvent);
            SelectPathCommand = new DelegateCommand(SelectPathCommandEvent);
            LabelSelectionChangedCommand = new DelegateCommand(LabelSelectionChangedCommandEvent);

            //生成上传目录的批处理程序
            string strBatExeInfo = "";
            // Builds a batch script that copies the local ElecLabelData folder to
            // ElecLabelUpLoadPath; the XiaoFei send branch starts it after writing its data. The
            // script is rebuilt here at start and again on every save, so it carries the path
            // current at that time.
            strBatExeInfo += "@ECHO OFF\r\n";
            strBatExeInfo += "set \"apppath=" + System.AppDomain.CurrentDomain.BaseDirectory + "ElecLabelData\\" + "\"\r\n";
            strBatExeInfo += "set \"servpath=" + Program.systemParam.ElecLabelUpLoadPath + "\"\r\n";
            // XCOPY switches: /s copies non-empty subfolders, /h includes hidden and system files,
            // /d copies only files newer than the target, /c keeps going after errors, and /y
            // overwrites without asking.
            strBatExeInfo += "XCOPY \"%apppath%*.*\" \"%servpath%\" /s /h /d /c /y " + "\r\n";
            strBatExeInfo += "echo 文件传送完毕";
            // The text is never empty at this point, so the script file is always rewritten.
            if (!string.IsNullOrWhiteSpace(strBatExeInfo))
            {
                // Encoded as GB2312, so the Chinese echo text is stored as bytes of that code page
                // rather than as UTF-8.
                byte[] byteArray = Encoding.GetEncoding("gb2312").GetBytes(strBatExeInfo);
                // FileMode.Create replaces any earlier script beside the executable.
                FileStream fs = new FileStream(System.AppDomain.CurrentDomain.BaseDirectory + "labelsendexe.bat", FileMode.Create);
                fs.Write(byteArray, 0, byteArray.Length);
                fs.Close();
                fs.Dispose();
            }

            // A failed token fetch only shows a message. The window still opens, and later ZhiKong
            // sends use whatever token CommBusiness holds.
            if (Program.systemParam.ElecLabelType == "智控")
            {
                this.GetZhiKongToken();
                if (string.IsNullOrWhiteSpace(CommBusiness.sZhiKongToken))
                {
                    CMessageBox.Show("获取鉴权参数失败,请重新登录软件！");
                }
            }

            if (Program.systemParam.ElecLabelType == "旭龙")
            {
                // GetXuLongToken registers first and then requests the token; the empty check only
                // catches the case where no token has ever been stored.
                GetXuLongToken();
                if (string.IsNullOrWhiteSpace(CommBusiness.sXuLongToken))
                {
                    CMessageBox.Show("获取鉴权参数失败,请重新登录软件！");
                }
            }

            // Fills the store, operator and machine texts in the header.
            GetTopMessage();

            // Shows the settings panels and captions that match the saved label type.
            InitElecLabelShow();

            // 系统时间
            DateTimedispatcherTimer.Tick += new EventHandler(DateTimedispatcherTimer_Tick);
            // One-second interval, which is why the tick counters are read as seconds.
            DateTimedispatcherTimer.Interval = new TimeSpan(0, 0, 1);
            DateTimedispatcherTimer.Start();

            // Status choices for the query filter. Their texts must match the switch in the query
            // methods.
            StatuList = GetStatuList();

            MiniVerFlagText = CommBusiness.GetVerionText();

            // The result is compared with the success text twice below. Any other text means a
            // setting is missing or out of range, and CheckLabelSet may already have clamped
            // AutoInvalidPromotionDays in memory.
            string sChkDetaint = CheckLabelSet();
            if (sChkDetaint != "设置成功")
            {
                // Failed settings open the settings view first instead of the queue.
                GrdSetVisibility = System.Windows.Visibility.Visible;
                GrdCenterVisibility = System.Windows.Visibility.Collapsed;
            }

            // Default query window is today: 00:00:00 through 23:59:59, because EndTime is
            // tomorrow's midnight minus one second.
            StartTime = DateTime.Today;    
            var timerDate = DateTime.Today;
            timerDate = timerDate.AddDays(1);
            EndTime = timerDate.AddSeconds(-1);

            // Loads the stored autostart flag so its control matches the current state.
            AutoStartCtrl = DBBusiness.GetLabelAutoStartFlag();

            // Automatic sending starts switched on only if the settings passed the check.
            if (sChkDetaint != "设置成功")
            {
                LabelCtrlSend = false;
            }
            else
            {
                LabelCtrlSend = true;      
            }

            //兼容低版本易捷通接口
            if (Program.systemParam.ElecLabelType == "易捷通")
            {
                // For the YiJieTong type, one specific stored send address is replaced with
                // another. This is done both in Program.systemParam and in CurrSystemParam, so the
                // send branch and the settings view see the same value.
                if (Program.systemParam.BaoZiLabelSendURL == "http://192.168.1.100:8086/ips/hinge/syncGoodsEntity")
                {
                    Program.systemParam.BaoZiLabelSendURL = "https://pricetag.ejtjq.com/api/open/sync/skus";
                }

                if (CurrSystemParam.BaoZiLabelSendURL == "http://192.168.1.100:8086/ips/hinge/syncGoodsEntity")
                {
                    CurrSystemParam.BaoZiLabelSendURL = "https://pricetag.ejtjq.com/api/open/sync/skus";
                }
            }

            // 清理系统自动创建的发送记录
            DBBusiness.DeleteAutoSendLabelInfo();

            // The handlers are attached once, here. The timer tick later calls RunWorkerAsync on
            // this same worker each time a send is due.
            BWUpdateData.WorkerSupportsCancellation = true;
            BWUpdateData.DoWork += new DoWorkEventHandler(BWUpdateData_DoWork);
            BWUpdateData.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BWUpdateData_RunWorkerCompleted);

            // Loads the most recent queue rows for the default window into the grid, using the
            // all-status filter.
            QueryNoRefreshPage();
           
        }

        #endregion

        #region ==价签接口鉴权==
        /// <summary>
        /// Logs in to the ZhiKong service in two steps. It fetches a public key, RSA-encrypts the
        /// stored password with it, and posts account, encrypted password and loginType 3 to
        /// /user/login. A token in the reply's data is stored in CommBusiness.sZhiKongToken for the
        /// send branch. Failures are only logged and never clear a token obtained earlier. All log
        /// lines are written in one entry at the end.
        /// </summary>
        private void GetZhiKongToken() 
        {
            string ReturnJSON = "";
            string sLogText = "";
            // This call sits outside any try, so an exception it throws leaves the method and
            // reaches the caller.
            ReturnJSON = HttpUtils.ZhiKonghttpGet(Program.systemParam.ZhiKongLabelSendURL + "/user/getErpPublicKey");
            //未加密的密码
            string sPublicKey = "";
            string sOrigPass = Program.systemParam.ElecLabelUserPsw;

            
            JObject ReturnJSONObject = new JObject();
            try
            {
                // A reply that is not JSON, or not a JSON object, throws inside this try and is
                // swallowed, leaving sPublicKey empty.
                ReturnJSONObject = (JObject)JsonConvert.DeserializeObject(ReturnJSON);
                if (ReturnJSONObject != null && ReturnJSONObject["success"] != null)
                {
                    if (Convert.ToBoolean(ReturnJSONObject["success"]))
                    {
                        if (ReturnJSONObject["data"] != null)
                        {
                            sPublicKey = ReturnJSONObject["data"].ToString();
                        }
                        else
                        {
                            sLogText += "获取公钥为空！\r\n";
                        }
                    }
                    else
                    {
                        sLogText += "获取公钥失败！\r\n";
                    }
                }
                else 
                {
                    sLogText += "获取公钥失败！\r\n";
                }
            }
            catch { }

            // Without a key, the login step is skipped and only the collected log text is written.
            if (string.IsNullOrWhiteSpace(sPublicKey))
            {
                sLogText += "公钥为空，接口调用失败！\r\n";
                Log4NetService.NotesToFile(sLogText);
                return;
            }

            RSAHelper rsa = new RSAHelper();
            string strZhiKongLoginUrl = Program.systemParam.ZhiKongLabelSendURL + "/user/login";
            string strRequest = "";
            string strRetData = "";
            // The password is encrypted with the key just fetched, so the plain settings value
            // never appears in the request or in the log.
            string enOrigPass = rsa.Encrypt(sOrigPass, sPublicKey);
            strRequest = new JObject
            {
                ["account"] = Program.systemParam.ElecLabelAccount,
                ["password"] = enOrigPass,
                ["loginType"] = 3
            }.ToString();

            sLogText += "登录提交的json串：" + strRequest + "\r\n";

            try
            {
                // The empty third argument means this request carries no token; it is the request
                // that obtains one.
                strRetData = HttpUtils.ZhiKonghttpPost(strZhiKongLoginUrl, strRequest, "");
                sLogText += "返回结果：" + strRetData + "\r\n";
                ReturnJSONObject = (JObject)JsonConvert.DeserializeObject(strRetData);
                if (ReturnJSONObject != null && ReturnJSONObject["success"] != null)
                {
                    if (Convert.ToBoolean(ReturnJSONObject["success"]))
                    {
                        if (ReturnJSONObject["data"] != null)
                        {
                            if (!string.IsNullOrWhiteSpace(ReturnJSONObject["data"].ToString()))
                            {
                                JObject ReturnJSONObjectData = new JObject();
                                // The data field is parsed again as its own JSON object. This
                                // works whether data holds a nested object or an object serialised
                                // as a string, because ToString returns JSON text in both cases.
                                ReturnJSONObjectData = (JObject)JsonConvert.DeserializeObject(ReturnJSONObject["data"].ToString());
                                if (ReturnJSONObjectData["token"] != null)
                                {
                                    CommBusiness.sZhiKongToken = ReturnJSONObjectData["token"].ToString();
                                    sLogText += "获取token成功\r\n";
                                }
                            }
                            else
                            {
                                sLogText += "获取token失败\r\n内容为空\r\n";
                            }
                        }
                        else 
                        {
                            sLogText += "获取token为空！\r\n";
                        }
                        
                    }
                    else 
                    {
                        sLogText += "获取token失败！\r\n";
                    }
                }
                else
                {
                    sLogText += "获取token失败！\r\n";
                }
            }
            catch 
            {
                sLogText += "获取token失败！\r\n";
            }

            Log4NetService.NotesToFile(sLogText);
        }

        /// <summary>
        /// Registers the uid/sid pair using the same signed body that GetXuLongToken and
        /// RefreshXuLongToken send. The outcome is only logged: GetXuLongToken goes on to request a
        /// token whatever happens here.
        /// </summary>
        private void RegistXuLong() 
        {
            string sLogText = "";
            string strXuLongRegistUrl = Program.systemParam.BaoZiLabelSendURL + "/v2/sys/api/register";
            Log4NetService.NotesToFile("RegistXuLong请求提交的URL：" + strXuLongRegistUrl);
            string ReturnJSON = "";
            string strRetData = "";
            string strTimeStamp = "";
            JObject ReturnJSONObject = new JObject();
            JObject strRequest = new JObject();
            // The account is passed through SubStringByCharLeft(32, "0"). A null account gives a
            // null uid through ?., and string concatenation then leaves the uid part of the signed
            // text empty.
            string sUid = Program.systemParam.ElecLabelAccount?.SubStringByCharLeft(32, "0");
            strRequest["uid"] = sUid;
            strRequest["sid"] = Program.systemParam.ElecLabelStoreCode;
            strTimeStamp = CommBusiness.GetTimeStamp();
            strRequest["timestamp"] = strTimeStamp;

            // The sign is the lowercased Md5 of "sid=…&key=…&uid=…&timestamp=…" in exactly that
            // order. The key goes only into the signed text, never into the body. The timestamp is
            // read once into strTimeStamp because the body and the signed text must carry the same
            // string.
            string sSign = EncryptionUtils.Md5("sid=" + Program.systemParam.ElecLabelStoreCode + "&key=" + Program.systemParam.ElecLabelUserKey + "&uid=" + sUid + "&timestamp=" + strTimeStamp).ToLower();
            strRequest["sign"] = sSign;

            // The same JObject is logged and posted, so the log shows exactly what was sent,
            // including the sign.
            ReturnJSON = strRequest.ToString();

            sLogText += "注册提交的json串：" + ReturnJSON + "\r\n";

            try
            {
                // Posted with an empty token argument, since registration happens before any token
                // exists.
                strRetData = HttpUtils.ZhiKonghttpPost(strXuLongRegistUrl, ReturnJSON, "");
                sLogText += "返回结果：" + strRetData + "\r\n";
                ReturnJSONObject = (JObject)JsonConvert.DeserializeObject(strRetData);
                if (ReturnJSONObject != null && ReturnJSONObject["code"] != null)
                {
                    // Success is a code field whose text is "200". Both a JSON number and a JSON
                    // string give that text through ToString.
                    if (ReturnJSONObject["code"].ToString() == "200")
                    {
                        sLogText += "注册成功！\r\n";
                    }
                    else
                    {
                        sLogText += "注册失败！\r\n";
                    }
                }
                else
                {
                    sLogText += "注册失败！\r\n";
                }
            }
            catch
            {
                sLogText += "注册失败！\r\n";
            }

            Log4NetService.NotesToFile(sLogText);
        }

        /// <summary>
        /// Registers, then posts the same kind of signed body to /v2/sys/api/tToken. A token in
        /// data is stored in CommBusiness.sXuLongToken, which the XuLong send branch attaches to
        /// each batch request. Failures are logged with the exception message and leave any earlier
        /// token in place.
        /// </summary>
        private void GetXuLongToken() 
        {
            RegistXuLong();
            string sLogText = "";
            string strXuLongLoginUrl = Program.systemParam.BaoZiLabelSendURL + "/v2/sys/api/tToken";
            Log4NetService.NotesToFile("GetXuLongToken请求提交的URL：" + strXuLongLoginUrl);
            string ReturnJSON = "";
            string strRetData = "";
            string strTimeStamp = "";
            JObject ReturnJSONObject = new JObject();
            JObject strRequest = new JObject();
            string sUid = Program.systemParam.ElecLabelAccount?.SubStringByCharLeft(32, "0");
            strRequest["uid"] = sUid;
            strRequest["sid"] = Program.systemParam.ElecLabelStoreCode;
            // A fresh timestamp is taken, so this request's sign differs from the one sent to
            // register a moment before.
            strTimeStamp = CommBusiness.GetTimeStamp();
            strRequest["timestamp"] = strTimeStamp;

            // Signed with the same field order and key as in RegistXuLong. The key stays out of
            // the body.
            string sSign = EncryptionUtils.Md5("sid=" + Program.systemParam.ElecLabelStoreCode + "&key=" + Program.systemParam.ElecLabelUserKey + "&uid=" + sUid + "&timestamp=" + strTimeStamp).ToLower();
            strRequest["sign"] = sSign;

            ReturnJSON = strRequest.ToString();
            sLogText += "登录提交的json串：" + ReturnJSON + "\r\n";
            try
            {
                strRetData = HttpUtils.ZhiKonghttpPost(strXuLongLoginUrl, ReturnJSON, "");
                sLogText += "返回结果：" + strRetData + "\r\n";
                ReturnJSONObject = (JObject)JsonConvert.DeserializeObject(strRetData);
                if (ReturnJSONObject != null && ReturnJSONObject["code"] != null)
                {
                    if (ReturnJSONObject["code"].ToString() == "200")
                    {
                        if (ReturnJSONObject["data"] != null)
                        {
                            if (!string.IsNullOrWhiteSpace(ReturnJSONObject["data"].ToString()))
                            {
                                JObject ReturnJSONObjectData = new JObject();
                                // As in the ZhiKong login, data is parsed a second time to read
                                // token.
                                ReturnJSONObjectData = (JObject)JsonConvert.DeserializeObject(ReturnJSONObject["data"].ToString());
                                if (ReturnJSONObjectData["token"] != null)
                                {
                                    CommBusiness.sXuLongToken = ReturnJSONObjectData["token"].ToString();
                                    sLogText += "获取token成功\r\n";
                                }
                            }
                            else
                            {
                                sLogText += "获取token失败\r\n内容为空\r\n";
                            }
                        }
                        else
                        {
                            sLogText += "获取token为空！\r\n";
                        }

                    }
                    else
                    {
                        sLogText += "获取token失败！\r\n";
                    }
                }
                else
                {
                    sLogText += "获取token失败！\r\n";
                }
            }
            catch(Exception ex)
            {
                // The exception message is added here, unlike in the register step.
                sLogText += "获取token失败！"+ ex.Message + "\r\n";
            }

            Log4NetService.NotesToFile(sLogText);
        }

        /// <summary>
        /// Posts the same signed body to /v2/sys/api/rToken. BWUpdateData_DoWork calls it on the
        /// worker thread after a long idle gap. On success it overwrites CommBusiness.sXuLongToken,
        /// and on failure it keeps the old token and only logs.
        /// </summary>
        private void RefreshXuLongToken() 
        {
            string sLogText = "";
            string strXuLongRegistUrl = Program.systemParam.BaoZiLabelSendURL + "/v2/sys/api/rToken";
            Log4NetService.NotesToFile("RefreshXuLongToken请求提交的URL：" + strXuLongRegistUrl);
            string ReturnJSON = "";
            string strRetData = "";
            string strTimeStamp = "";
            JObject ReturnJSONObject = new JObject();
            JObject strRequest = new JObject();
            string sUid = Program.systemParam.ElecLabelAccount?.SubStringByCharLeft(32, "0");
            strRequest["uid"] = sUid;
            strRequest["sid"] = Program.systemParam.ElecLabelStoreCode;
            strTimeStamp = CommBusiness.GetTimeStamp();
            strRequest["timestamp"] = strTimeStamp;

            // Same signing rule as registration, with a timestamp taken now.
            string sSign = EncryptionUtils.Md5("sid=" + Program.systemParam.ElecLabelStoreCode + "&key=" + Program.systemParam.ElecLabelUserKey + "&uid=" + sUid + "&timestamp=" + strTimeStamp).ToLower();
            strRequest["sign"] = sSign;

            ReturnJSON = strRequest.ToString();
            sLogText += "刷新提交的json串：" + ReturnJSON + "\r\n";

            try
            {
                strRetData = HttpUtils.ZhiKonghttpPost(strXuLongRegistUrl, ReturnJSON, "");
                sLogText += "返回结果：" + strRetData + "\r\n";
                ReturnJSONObject = (JObject)JsonConvert.DeserializeObject(strRetData);
                if (ReturnJSONObject != null && ReturnJSONObject["code"] != null)
                {
                    if (ReturnJSONObject["code"].ToString() == "200")
                    {
                        if (ReturnJSONObject["data"] != null)
                        {
                            if (!string.IsNullOrWhiteSpace(ReturnJSONObject["data"].ToString()))
                            {
                                JObject ReturnJSONObjectData = new JObject();
                                ReturnJSONObjectData = (JObject)JsonConvert.DeserializeObject(ReturnJSONObject["data"].ToString());
                                if (ReturnJSONObjectData["token"] != null)
                                {
                                    CommBusiness.sXuLongToken = ReturnJSONObjectData["token"].ToString();
                                    sLogText += "刷新token成功\r\n";
                                }
                            }
                            else
                            {
                                sLogText += "刷新token失败\r\n内容为空\r\n";
                            }
                        }
                        else
                        {
                            sLogText += "刷新token为空！\r\n";
                        }
                    }
                    else
                    {
                        sLogText += "刷新token失败！\r\n";
                    }
                }
                else
                {
                    sLogText += "刷新token失败！\r\n";
                }
            }
            catch (Exception ex)
            {
                sLogText += "刷新token失败！" + ex.Message + "\r\n";
            }

            Log4NetService.NotesToFile(sLogText);
        }

        /// <summary>
        /// Starts the script without a shell or a window and returns at once without waiting, so
        /// the caller goes on while the copy may still be running. A failure to start is logged,
        /// not thrown.
        /// </summary>
        private void ExeLabelBatFile(string sBatFile)
        {
            try
            {
                Process pr = new Process();
                pr.StartInfo.FileName = sBatFile;
                pr.StartInfo.UseShellExecute = false;
                pr.StartInfo.CreateNoWindow = true;
                pr.Start();
            }
            catch(Exception ex) 
            {
                Log4NetService.NotesToFile("执行批处理文件异常：" + ex.Message);
            }
        }


        #endregion

        #region ==方法==
        /// <summary>
        /// Runs after DoWork ends, whether it returned or threw. An exception that escaped DoWork
        /// arrives here as e.Error and is only logged. The next timer-driven run starts from
        /// whatever the queue query returns then.
        /// </summary>
        private void BWUpdateData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Log4NetService.NotesToFile("发送标签数据异常：" + e.Error.Message);
            }
            BackgroundWorker bkWK = (BackgroundWorker)sender;
            bkWK.CancelAsync();
        }

        /// <summary>
        /// Asks the server for stock of the given products. It returns a BusunessResult whose Data
        /// is the stock list, empty on failure, and whose message is the server's retmsg or the
        /// exception text. A blank sid falls back to CommBusiness.GetSID().
        /// </summary>
        public BusunessResult QueryBatchStockListBySale(List<QueryStockProductInfo> arrProdInfo, string sid = "")
        {
            bool IsSuccess = false;
            string retmsg = "";
            List<t_kc_batch_total_Model> arrBatchTotalKC = new List<t_kc_batch_total_Model>();
            if (string.IsNullOrWhiteSpace(sid))
            {
                sid = CommBusiness.GetSID().ToString();
            }
            try
            {
                Dictionary<string, string> yb_param = new Dictionary<string, string>();
                // The product list goes as one JSON string in the "prolist" form field.
                string strProdlist = JsonConvert.SerializeObject(arrProdInfo);
                yb_param.Add("prolist", strProdlist);
                yb_param.Add("querysid", sid);
                int intVersion = CommBusiness.GetCloudVersion();
                // Cloud versions 2 and 4 send version "2". Versions 0, 1 and 3, and any other
                // value, send "1".
                switch (intVersion)
                {
                    case 0:
                        yb_param.Add("version", "1");
                        break;
                    case 1:
                        yb_param.Add("version", "1");
                        break;
                    case 2:
                        yb_param.Add("version", "2");
                        break;
                    case 3:
                        yb_param.Add("version", "1");
                        break;
                    case 4:
                        yb_param.Add("version", "2");
                        break;
                    default:
                        yb_param.Add("version", "1");
                        break;
                }
                
                yb_param.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                yb_param.Add("queryresulttims", "10");
                // An empty reply skips parsing and returns failure with an empty message.
                string SynStockInfo = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/saleproduct/proLoseStorage", yb_param, 8);
                if (!string.IsNullOrWhiteSpace(SynStockInfo))
                {
                    JObject jsonObject = (JObject)JsonConvert.DeserializeObject(SynStockInfo, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jsonObject))
                    {
                        IsSuccess = true;
                        if (jsonObject["data"] != null)
                        {
                            if (!string.IsNullOrWhiteSpace(jsonObject["data"].ToString()))
                            {
                                // A data field holding only whitespace still counts as success,
                                // with the empty list.
                                arrBatchTotalKC = JsonConvert.DeserializeObject<List<t_kc_batch_total_Model>>(jsonObject["data"].ToString());
                            }
                        }
                    }
                    else
                    {
                        retmsg = ((dynamic)jsonObject["retmsg"]).ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(IsSuccess, retmsg, arrBatchTotalKC);
        }

        /// <summary>
        /// Sends unsent queue rows to the configured label service in batches of SendMaxCount. Each
        /// pass loads a batch, fills stock for rows with stockflag 1, and builds and posts the
        /// request for the type. It then sets every row's sendstatus to 1 with a new operatetime on
        /// success, or to -1 on failure, and saves the rows. A full batch repeats the loop; a
        /// short, null or empty batch ends it.
        /// </summary>
        private void BWUpdateData_DoWork(object sender, DoWorkEventArgs e)
        {
            // 是否大于500条
            bool moreThen500 = false;

            // Replaced by the switch below; only the value chosen there is used.
            int SendMaxCount = 900;
            // 是否长时间待机（4个小时）
            if ((DateTime.Now - ClientSynBusiness.LastZMHttpRequestTime).TotalMinutes > 240)
            {
                // 需要刷新token
                try
                {
                    //执行token刷新
                    if (Program.systemParam.ElecLabelType == "旭龙")
                    {
                        // Only the XuLong type has a refresh call. For every other type this block
                        // just writes the two log entries. Any exception here is swallowed, so
                        // sending goes on either way.
                        RefreshXuLongToken();
                    }
                    ClientSynBusiness.SynSysLog("PC标签监控程序", "检测终端[" + CommBusiness.GetMachNo() + "]处于长时间待机状态，自动刷新Token");
                    Log4NetService.NotesToFile("PC电子标签监控程序:自动刷新Token");
                }
                catch { }
            }

            // UpdatePromotionInfo runs once per worker run, before batching, for the two HanShuo
            // types and SiFei.
            if (Program.systemParam.ElecLabelType == "汉朔" || Program.systemParam.ElecLabelType == "汉朔-prismart-http" || Program.systemParam.ElecLabelType == "思飞")
            {
                //处理汉朔类电子价签的促销数据.
                labelDBBusiness.UpdatePromotionInfo();
            }
            // Batch sizes per type: 900 for both HanShuo types, 500 for SiFei, 300 for Sunmi and
            // ZhiKong, and 100000 for XiaoFei and all other types. A size of 100000 or more
            // switches to the unlimited query below.
            switch (Program.systemParam.ElecLabelType)
            {
                case "汉朔":
                case "汉朔-prismart-http":
                    SendMaxCount = 900;
                    break;
                case "思飞":
                    SendMaxCount = 500;
                    break;
                case "商米":
                    SendMaxCount = 300;
                    break;
                case "智控":
                    SendMaxCount = 300;
                    break;
                case "小飞":
                    SendMaxCount = 100000;
                    break;
                default:
                    SendMaxCount = 100000;
                    break;
            }

            do
            {
                // With the unlimited query, a batch counts as full only at 100000 rows, so for
                // these types the loop normally ends after one pass.
                if (SendMaxCount >= 100000)
                {
                    CurrLabelSendQueueList = labelDBBusiness.QuerySendLabelQueueNoLimit();
                }
                else
                {
                    CurrLabelSendQueueList = labelDBBusiness.QuerySendLabelQueue(SendMaxCount);
                }
                
                // A null result ends the loop without sending or saving.
                if (CurrLabelSendQueueList == null)
                {
                    moreThen500 = false;
                }
                else
                {
                    // 是否大于设定条数；大于条数的话循环处理
                    moreThen500 = CurrLabelSendQueueList.Count >= SendMaxCount;
                    // An empty batch returns at once without saving anything. For XiaoFei this is
                    // logged on every run, that is every ten seconds.
                    if (CurrLabelSendQueueList.Count() <= 0)
                    {
                        if (Program.systemParam.ElecLabelType == "小飞")
                        {
                            Log4NetService.NotesToFile("没有需要发送的标签数据，继续下一批次记录处理...");
                        }
                        e.Result = null;
                        return;
                    }

                    Log4NetService.NotesToFile("发送标签数据...");
                    
                    // One set of builder objects and lists is created per pass, and only those for
                    // the configured type are filled.
                    HanShuoLabelInfo obj = new HanShuoLabelInfo();
                    HanShuoLabelDetailInfo labelitem = new HanShuoLabelDetailInfo();

                    t_bi_eleclabel_info_Model xiaofeiLabel = new t_bi_eleclabel_info_Model();
                    List<t_bi_eleclabel_info_Model> arrXiaoFeiLabel = new List<t_bi_eleclabel_info_Model>();

                    SiFeiLabelInfo siFeiobj = new SiFeiLabelInfo();
                    SiFeiLabelDetailInfo siFeilabelitem = new SiFeiLabelDetailInfo();
                    List<SiFeiLabelDetailInfo> arrSiFeiitems = new List<SiFeiLabelDetailInfo>();
                    SunmiProductLabel sunmiGoodsLabel = new SunmiProductLabel();
                    List<SunmiProductLabel> arrSunmiGoodInfoList = new List<SunmiProductLabel>();

                    ZhiKongLabelDetailInfo zhikongLabelItem = new ZhiKongLabelDetailInfo();
                    List<ZhiKongLabelDetailInfo> arrZhiKongLabelItems = new List<ZhiKongLabelDetailInfo>();

                    BaoZiLabelDetailInfo baozLabelitem = new BaoZiLabelDetailInfo();
                    List<BaoZiLabelDetailInfo> arrBaoZLabelitems = new List<BaoZiLabelDetailInfo>();

                    YiJieTongLabelDetailInfo yijietLabelitem = new YiJieTongLabelDetailInfo();
                    List<YiJieTongLabelDetailInfo> arrYiJieTLabelitems = new List<YiJieTongLabelDetailInfo>();

                    XuLongLabelDetailInfo xuLongLabelItem = new XuLongLabelDetailInfo();
                    List<XuLongLabelDetailInfo> xuLongLabelItems = new List<XuLongLabelDetailInfo>();

                    PangYouLabelDetailInfo pangYouLabelItem = new PangYouLabelDetailInfo();
                    List<PangYouLabelDetailInfo> pangYouLabelItems = new List<PangYouLabelDetailInfo>();
                    List<QueryStockProductInfo> ArrQueryStockProdInfo = new List<QueryStockProductInfo>();
                    QueryStockProductInfo QueryStockProdItem = new QueryStockProductInfo();

                    //库存信息
                    List<t_kc_batch_total_Model> arrBatchTotalKC = new List<t_kc_batch_total_Model>();

                    // First pass: collects the product ids that need stock. A product that appears
                    // in several rows is added once per row.
                    foreach(t_label_queue_info_Model labelitemdetail in CurrLabelSendQueueList)
                    {
                        if (labelitemdetail.stockflag == 1)
                        {
                            QueryStockProdItem = new QueryStockProductInfo();
                            QueryStockProdItem.productid = labelitemdetail.productid;
                            ArrQueryStockProdInfo.Add(QueryStockProdItem);
                        }
                    }

                    //查询批次分仓库存
                    if (ArrQueryStockProdInfo != null && ArrQueryStockProdInfo.Count() > 0)
                    {
                        // Stock is fetched once per batch. If the call fails, arrBatchTotalKC
                        // stays empty and every flagged row gets stock 0.
                        BusunessResult retbusinessstock = QueryBatchStockListBySale(ArrQueryStockProdInfo);
                        if (retbusinessstock.Success)
                        {
                            arrBatchTotalKC = (List<t_kc_batch_total_Model>)retbusinessstock.Data;
                        }
                    }

                    // Guards against a successful result whose Data was null.
                    if (arrBatchTotalKC == null)
                    {
                        arrBatchTotalKC = new List<t_kc_batch_total_Model>();
                    }

                    foreach (t_label_queue_info_Model labelitemdetail in CurrLabelSendQueueList)
                    {
                        if (labelitemdetail.stockflag == 1)
                        {
                            // Uses the first stock row for the product. No match gives a null qty,
                            // which Convert.ToDecimal turns into 0.
                            labelitemdetail.stockqty = Convert.ToDecimal(arrBatchTotalKC.Where(c => c.productid == labelitemdetail.productid).FirstOrDefault()?.qty);
                        }
                    }

                    // Stays false for the default branch and for XiaoFei, which marks rows as sent
                    // without reading any reply.
                    bool result = false;
                    switch (Program.systemParam.ElecLabelType)
                    {
                        case "汉朔":
                            // Batch header: storeCode and customerStoreCode come from settings,
                            // batchSize is the row count, and batchNo is the current time to the
                            // millisecond.
                            obj.storeCode = CurrSystemParam.ElecLabelStoreCode;
                            obj.customerStoreCode = CurrSystemParam.ElecLabelAccount;
                            obj.batchSize = CurrLabelSendQueueList.Count().ToString();
                            obj.batchNo = DateTime.Now.ToString("yyyyMMddHHmmssfff");

                            foreach (t_label_queue_info_Model labelitemdetail in CurrLabelSendQueueList)
                            {
                                labelitem = new HanShuoLabelDetailInfo();

                                labelitem.sku = labelitemdetail.productid;
                                labelitem.itemName = labelitemdetail.name;

                                // Half-price mode: with WeightPriceHalf set to "1", weighed items
                                // (pricetype 2) send price1 and price3 halved, e.g. a sellprice of
                                // 18.00 goes out as 9.00. All other items send full prices.
                                if (CommBusiness.systemParam.WeightPriceHalf == "1")
                                {
                                    if (labelitemdetail.pricetype == 2)
                                    {
                                        labelitem.price1 = labelitemdetail.sellprice / 2;
                                        labelitem.price3 = labelitemdetail.mprice1.Value / 2;
                                    }
                                    else
                                    {
                                        labelitem.price1 = labelitemdetail.sellprice;
                                        labelitem.price3 = labelitemdetail.mprice1.Value;
                                    }
                                }
                                else
                                {
                                    labelitem.price1 = labelitemdetail.sellprice;
                                    labelitem.price3 = labelitemdetail.mprice1.Value;
                                }

                                labelitem.ean = labelitemdetail.barcode;
                                labelitem.brand = labelitemdetail.brandname;
                                labelitem.unit = labelitemdetail.unit;
                                labelitem.placeOfOrigin = labelitemdetail.home;
                                labelitem.specification = labelitemdetail.size;

                                // Promotion fields are sent only when promotionprice is non-zero.
                                // Inside the window, price2 is the promotion price, halved like
                                // price1. Outside it, the dates are still sent but price2 is 0, so
                                // a label shows no promotion that has not yet started or has
                                // already ended.
                                if (labelitemdetail.promotionprice.Value != 0)
                                {
                                    // Both ends of the window are inclusive, and both times must
                                    // have values whenever promotionprice is non-zero.
                                    if (DateTime.Now >= labelitemdetail.promotionbegintime.Value && DateTime.Now <= labelitemdetail.promotionendtime.Value)
                                    {
                                        //设置为立即生效
                                        labelitem.promoDateFrom = long.Parse(CommBusiness.GetSpecThirteenTimestamp(labelitemdetail.promotionbegintime.Value));
                                        // Promotion dates go out as thirteen-digit timestamps.
                                        labelitem.promoDateTo = long.Parse(CommBusiness.GetSpecThirteenTimestamp(labelitemdetail.promotionendtime.Value));
                                        if (CommBusiness.systemParam.WeightPriceHalf == "1")
                                        {
                                            if (labelitemdetail.pricetype == 2)
                                            {
                                                labelitem.price2 = labelitemdetail.promotionprice.Value / 2;
                                            }
                                            else
                                            {
                                                labelitem.price2 = labelitemdetail.promotionprice.Value;
                                            }
                                        }
                                        else
                                        {
                                            labelitem.price2 = labelitemdetail.promotionprice.Value;
                                        }
                                    }
                                    else
                                    {
                                        labelitem.promoDateFrom = long.Parse(CommBusiness.GetSpecThirteenTimestamp(labelitemdetail.promotionbegintime.Value));
                                        labelitem.promoDateTo = long.Parse(CommBusiness.GetSpecThirteenTimestamp(labelitemdetail.promotionendtime.Value));
                                        labelitem.price2 = 0;
                                    }
                                }
                                labelitem.supprlierCode = labelitemdetail.vendorid;
                                labelitem.supplierName = labelitemdetail.vendorname;
                                labelitem.storageLife = labelitemdetail.validday.ToString();
                                // Every row becomes one item in this single batch request.
                                obj.items.Add(labelitem);
                            }

                            // Sends the account and store code joined by "/", together with the
                            // certificate password from settings.
                            string strHanShuoRetData = ClientSynBusiness.SendLabelHttpRequest
                                (CurrSystemParam.HanShuoLabelSendURL, (CurrSystemParam.ElecLabelAccount + "/" + CurrSystemParam.ElecLabelStoreCode), obj, CurrSystemParam.HanShuoCertPass);

                            Log4NetService.NotesToFile("发送电子标签数据返回：" + strHanShuoRetData);

                            JObject reqobj = null;
                            string rescode = "";
                            object objReturn = new object();

                            // An empty reply skips parsing and counts as failure.
                            if (!string.IsNullOrWhiteSpace(strHanShuoRetData))
                            {
                                //数据转换失败时报错
                                try
                                {
                                    reqobj = (JObject)JsonConvert.DeserializeObject(strHanShuoRetData);
                                }
                                catch (Exception eo)
                                {
                                    Log4NetService.NotesToFile("解析标签返回数据异常:" + eo.Message);
                                }
                            }

                            if (reqobj != null)
                            {
                                try
                                {
                                    // A missing resultCode makes the dynamic call throw, which the
                                    // catch turns into null, that is failure.
                                    rescode = ((dynamic)reqobj["resultCode"]).ToString();
                                }
                                catch
                                {
                                    rescode = null;
                                }
                            }
                            else
                            {
                                rescode = null;
                            }
                            // For this type, only resultCode "1001" counts as success.
                            if (rescode != null && "1001".Equals(rescode.ToString()))
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                            // The whole batch shares one outcome: every row becomes 1 with a new
                            // operatetime, or every row becomes -1 and keeps its old operatetime.
                            if (result)
                            {
                                foreach (t_label_queue_info_Model itembatchID in CurrLabelSendQueueList)
                                {
                                    itembatchID.sendstatus = 1;
                                    itembatchID.operatetime = DateTime.Now;
                                }
                                // e.Result is set, but RunWorkerCompleted reads only e.Error.
                                e.Result = objReturn;
                            }
                            else
                            {
                                foreach (t_label_queue_info_Model itembatchID in CurrLabelSendQueueList)
                                {
                                    itembatchID.sendstatus = -1;
                                }
                                e.Result = objReturn;
                            }
                            break;
                        // Builds items the same way as the branch above; only the sender and the
                        // success code differ.
                        case "汉朔-prismart-http":
                            obj.storeCode = CurrSystemParam.ElecLabelStoreCode;
                            obj.customerStoreCode = CurrSystemParam.ElecLabelAccount;
                            obj.batchSize = CurrLabelSendQueueList.Count().ToString();
                            obj.batchNo = DateTime.Now.ToString("yyyyMMddHHmmssfff");

                            foreach (t_label_queue_info_Model labelitemdetail in CurrLabelSendQueueList)
                            {
                                labelitem = new HanShuoLabelDetailInfo();

                                labelitem.sku = labelitemdetail.productid;
                                labelitem.itemName = labelitemdetail.name;

                                if (CommBusiness.systemParam.WeightPriceHalf == "1")
                                {
                                    if (labelitemdetail.pricetype == 2)
                                    {
                                        labelitem.price1 = labelitemdetail.sellprice / 2;
                                        labelitem.price3 = labelitemdetail.mprice1.Value / 2;
                                    }
                                    else
                                    {
                                        labelitem.price1 = labelitemdetail.sellprice;
                                        labelitem.price3 = labelitemdetail.mprice1.Value;
                                    }
                                }
                                else
                                {
                                    labelitem.price1 = labelitemdetail.sellprice;
                                    labelitem.price3 = labelitemdetail.mprice1.Value;
                                }

                                labelitem.ean = labelitemdetail.barcode;
                                labelitem.brand = labelitemdetail.brandname;
                                labelitem.unit = labelitemdetail.unit;
                                labelitem.placeOfOrigin = labelitemdetail.home;
                                labelitem.specification = labelitemdetail.size;

                                if (labelitemdetail.promotionprice.Value != 0)
                                {
                                    if (DateTime.Now >= labelitemdetail.promotionbegintime.Value && DateTime.Now <= labelitemdetail.promotionendtime.Value)
                                    {
                                        //设置为立即生效
                                        labelitem.promoDateFrom = long.Parse(CommBusiness.GetSpecThirteenTimestamp(labelitemdetail.promotionbegintime.Value));
                                        labelitem.promoDateTo = long.Parse(CommBusiness.GetSpecThirteenTimestamp(labelitemdetail.promotionendtime.Value));
                                        if (CommBusiness.systemParam.WeightPriceHalf == "1")
                                        {
                                            if (labelitemdetail.pricetype == 2)
                                            {
                                                labelitem.price2 = labelitemdetail.promotionprice.Value / 2;
                                            }
                                            else
                                            {
                                                labelitem.price2 = labelitemdetail.promotionprice.Value;
                                            }
                                        }
                                        else
                                        {
                                            labelitem.price2 = labelitemdetail.promotionprice.Value;
                                        }
                                    }
                                    else
                                    {
                                        labelitem.promoDateFrom = long.Parse(CommBusiness.GetSpecThirteenTimestamp(labelitemdetail.promotionbegintime.Value));
                                        labelitem.promoDateTo = long.Parse(CommBusiness.GetSpecThirteenTimestamp(labelitemdetail.promotionendtime.Value));
                                        labelitem.price2 = 0;
                                    }
                                }
                                labelitem.supprlierCode = labelitemdetail.vendorid;
                                labelitem.supplierName = labelitemdetail.vendorname;
                                labelitem.storageLife = labelitemdetail.validday.ToString();
                                obj.items.Add(labelitem);
                            }

                            // Uses the prismart sender, which takes no certificate password.
                            string strHanShuoRetDataPris = ClientSynBusiness.SendLabelHttpRequestSmart
                                (CurrSystemParam.HanShuoLabelSendURL, (CurrSystemParam.ElecLabelAccount + "/" + CurrSystemParam.ElecLabelStoreCode), obj);

                            Log4NetService.NotesToFile("发送电子标签数据返回：" + strHanShuoRetDataPris);

                            JObject reqobjPris = null;
                            string rescodePris = "";
                            object objReturnPris = new object();

                            if (!string.IsNullOrWhiteSpace(strHanShuoRetDataPris))
                            {
                                //数据转换失败时报错
                                try
                                {
                                    reqobjPris = (JObject)JsonConvert.DeserializeObject(strHanShuoRetDataPris);
                                }
                                catch (Exception eo)
                                {
                                    Log4NetService.NotesToFile("解析标签返回数据异常:" + eo.Message);
                                }
                            }

                            // There is no null check here: a missing or unparsable reply leaves
                            // reqobjPris null, the dynamic access throws, and the catch turns that
                            // into failure.
                            try
                            {
                                rescodePris = ((dynamic)reqobjPris["resultCode"]).ToString();
                            }
                            catch
                            {
                                rescodePris = null;
                            }

                            // Here resultCode "0" means success.
                            if (rescodePris != null && "0".Equals(rescodePris.ToString()))
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                            if (result)
                            {
                                foreach (t_label_queue_info_Model itembatchID in CurrLabelSendQueueList)
                                {
                                    itembatchID.sendstatus = 1;
                                    itembatchID.operatetime = DateTime.Now;
                                }
                                e.Result = objReturnPris;
                            }
                            else
                            {
                                foreach (t_label_queue_info_Model itembatchID in CurrLabelSendQueueList)
                                {
                                    itembatchID.sendstatus = -1;
                                }
                                e.Result = objReturnPris;
                            }
                            break;
                        case "思飞":
                            // SiFei items carry full prices with no half-price rule, and stock
                            // from the lookup above. price2 is the promotion price even outside
                            // its window. Promotion dates go as ten-digit timestamps, and only
                            // when a promotion price exists.
                            foreach (t_label_queue_info_Model labelitemdetail in CurrLabelSendQueueList)
                            {
                                siFeilabelitem = new SiFeiLabelDetailInfo();

                                siFeilabelitem.outerid = labelitemdetail.productid;
                                siFeilabelitem.name = labelitemdetail.name;
                                siFeilabelitem.price1 = labelitemdetail.sellprice;
                                siFeilabelitem.ean = labelitemdetail.barcode;
                                siFeilabelitem.unit = labelitemdetail.unit;
                                siFeilabelitem.brand = labelitemdetail.brandname;
                                siFeilabelitem.fac = labelitemdetail.home;
                                siFeilabelitem.size = labelitemdetail.size;
                                // Stock filled earlier from QueryBatchStockListBySale; 0 for
                                // unflagged rows unless stockqty already held a value.
                                siFeilabelitem.Stock = Convert.ToDecimal(labelitemdetail.stockqty);
                                siFeilabelitem.price2 = labelitemdetail.promotionprice.Value;
                                siFeilabelitem.price3 = labelitemdetail.mprice1.Value;
                                if (labelitemdetail.promotionprice.Value != 0)
                                {
                                    siFeilabelitem.promoDateFrom = long.Parse(CommBusiness.GetSpecTenTimestamp(labelitemdetail.promotionbegintime.Value));
                                    siFeilabelitem.promoDateTo = long.Parse(CommBusiness.GetSpecTenTimestamp(labelitemdetail.promotionendtime.Value));
                                }
                                siFeilabelitem.supprlierCode = labelitemdetail.vendorid;
                                siFeilabelitem.supplier = labelitemdetail.vendorname;
                                siFeilabelitem.storageLife = labelitemdetail.validday.ToString();
                                arrSiFeiitems.Add(siFeilabelitem);
                            }


                            // Account and store code must parse as int. Otherwise int.Parse
                            // throws, the exception leaves DoWork, this batch is not saved, and
                            // RunWorkerCompleted logs it. siFeiobj is passed without any fields
                            // set here.
                            string strSiFeiRetData = ClientSynBusiness.SendSiFeiLabelHttpRequest
                                (Program.systemParam.SiFeiLabelSendURL, int.Parse(Program.systemParam.ElecLabelAccount),
                                int.Parse(Program.systemParam.ElecLabelStoreCode), Program.systemParam.ElecLabelAppKey, siFeiobj, arrSiFeiitems);

                            Log4NetService.NotesToFile("思飞发送电子标签数据返回：" + strSiFeiRetData);

                            JObject reqobj2 = null;
                            string rescode2 = "";
                            object objReturn2 = new object();

                            if (!string.IsNullOrWhiteSpace(strSiFeiRetData))
                            {
                                //数据转换失败时报错
                                try
                                {
                                    reqobj2 = (JObject)JsonConvert.DeserializeObject(strSiFeiRetData);
                                }
                                catch (Exception eo)
                                {
                                    Log4NetService.NotesToFile("思飞解析标签返回数据异常:" + eo.Message);
                                }
                            }

                            try
                            {
                                rescode2 = ((dynamic)reqobj2["code"]).ToString();
                            }
                            catch
                            {
                                rescode2 = null;
                            }
                            // Codes "200" and "201" both count as success.
                            if ((rescode2 != null && "200".Equals(rescode2.ToString()))|| (rescode2 != null && "201".Equals(rescode2.ToString())))
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                            if (result)
                            {
                                foreach (t_label_queue_info_Model itembatchID in CurrLabelSendQueueList)
                                {
                                    itembatchID.sendstatus = 1;
                                    itembatchID.operatetime = DateTime.Now;
                                }
                                e.Result = objReturn2;
                            }
                            else
                            {
                                foreach (t_label_queue_info_Model itembatchID in CurrLabelSendQueueList)
                                {
                                    itembatchID.sendstatus = -1;
                                }
                                e.Result = objReturn2;
                            }
                            break;
                        case "小飞":
                            // XiaoFei makes no HTTP call. The batch is written to table
                            // t_bi_eleclabel_info, the copy script is started, and every row is
                            // marked as sent whether or not the copy later succeeds.
                            string strproductType = "普通商品";
                            int linenum = 1;
                            foreach (t_label_queue_info_Model labelitemdetail in CurrLabelSendQueueList)
                            {
                                xiaofeiLabel = new t_bi_eleclabel_info_Model();

                                xiaofeiLabel.item_no = labelitemdetail.barcode;
                                xiaofeiLabel.item_name = labelitemdetail.name;
                                xiaofeiLabel.unit_no = labelitemdetail.unit;
                                xiaofeiLabel.sale_price = labelitemdetail.sellprice;
                                xiaofeiLabel.vip_price = labelitemdetail.mprice1.Value;
                                xiaofeiLabel.spec_price = labelitemdetail.promotionprice.Value;
                                xiaofeiLabel.item_size = labelitemdetail.specid;
                                xiaofeiLabel.product_area = labelitemdetail.home;
                                xiaofeiLabel.url = "";
                                xiaofeiLabel.begin_time = labelitemdetail.promotionbegintime.Value;
                                xiaofeiLabel.end_time = labelitemdetail.promotionendtime.Value;

                                // pricetype maps to a price-method text: 1 normal, 2 by weight, 3
                                // by portion, 4 variable quantity, 5 variable price, 6 both, 7
                                // variable amount. Null or any other value gives the normal text.
                                if (labelitemdetail.pricetype != null)
                                {
                                    switch (labelitemdetail.pricetype.Value)
                                    {
                                        case 1:
                                            strproductType = "普通商品";
                                            break;
                                        case 2:
                                            strproductType = "计重";
                                            break;
                                        case 3:
                                            strproductType = "计份";
                                            break;
                                        case 4:
                                            strproductType = "不定量";
                                            break;
                                        case 5:
                                            strproductType = "不定价";
                                            break;
                                        case 6:
                                            strproductType = "不定量不定价";
                                            break;
                                        case 7:
                                            strproductType = "不定金额";
                                            break;
                                        default:
                                            strproductType = "普通商品";
                                            break;
                                    }
                                }
                                else
                                {
                                    strproductType = "普通商品";
                                }
                                xiaofeiLabel.price_method = strproductType;
                                xiaofeiLabel.style_no = "";
                                xiaofeiLabel.item_notes = labelitemdetail.component;
                                linenum++;
                                arrXiaoFeiLabel.Add(xiaofeiLabel);
                            }
                            // Writes the whole batch through comparmSynBusiness. The code then
                            // pauses 100 ms before starting the copy script.
                            comparmSynBusiness.XiaoFeiLabelUpdateALL("t_bi_eleclabel_info", arrXiaoFeiLabel);
                            Thread.Sleep(100);
                            // The script was written by the constructor or by
                            // SaveParamCommandEvent. If it is missing, the start failure is only
                            // logged and the rows are still marked as sent.
                            ExeLabelBatFile(System.AppDomain.CurrentDomain.BaseDirectory + "labelsendexe.bat");
                            object objReturn1 = new object();
                            //标记为发送成功
                            foreach (t_label_queue_info_Model itembatchID in CurrLabelSendQueueList)
                            {
                                itembatchID.sendstatus = 1;
                                itembatchID.operatetime = DateTime.Now;
                            }
                            e.Result = objReturn1;
                            break;
                        case "商米":
                            // Sunmi items carry prices as double and send promotion start and end
                            // as ten-digit timestamps for every row. Both times must therefore
                            // have values even when no promotion price is set.
                            foreach (t_label_queue_info_Model labelitemdetail in CurrLabelSendQueueList)
                            {
                                sunmiGoodsLabel = new SunmiProductLabel();
                                sunmiGoodsLabel.name = labelitemdetail.name;
                                sunmiGoodsLabel.id = labelitemdetail.productid;
                                sunmiGoodsLabel.bar_code = labelitemdetail.barcode;
                                sunmiGoodsLabel.unit = labelitemdetail.unit;
                                sunmiGoodsLabel.price = (double)labelitemdetail.sellprice;
                                sunmiGoodsLabel.member_price = (double)labelitemdetail.mprice1.Value;
                                sunmiGoodsLabel.brand = labelitemdetail.brandname;
                                sunmiGoodsLabel.spec = labelitemdetail.size;
                                sunmiGoodsLabel.area = labelitemdetail.home;
                                sunmiGoodsLabel.supplier_name = labelitemdetail.vendorname;
                                sunmiGoodsLabel.promote_price = (double)labelitemdetail.promotionprice.Value;
                                sunmiGoodsLabel.promote_start_date = long.Parse(CommBusiness.GetSpecTenTimestamp(labelitemdetail.promotionbegintime.Value));
                                sunmiGoodsLabel.promote_end_date = long.Parse(CommBusiness.GetSpecTenTimestamp(labelitemdetail.promotionendtime.Value));
                                arrSunmiGoodInfoList.Add(sunmiGoodsLabel);
                            }

                            // The item list goes as a JSON string in the product_list form field,
                            // next to shop_id and sunmi_shop_no.
                            string arrSunmiGoodInfoListJSON = JsonConvert.SerializeObject(arrSunmiGoodInfoList).ToString();
                            Dictionary<string, string> yb_param = new Dictionary<string, string>();
                            yb_param.Add("shop_id", CurrSystemParam.ElecLabelAccount);
                            yb_param.Add("sunmi_shop_no", CurrSystemParam.ElecLabelStoreCode);
                            yb_param.Add("product_list", arrSunmiGoodInfoListJSON);
                            // Posted to product/update. A reply code of "0" means success.
                            string SynStockInfo = SunmiFaceHttpRequestService.PostRequest("product/update", yb_param).ToString();
                            Log4NetService.NotesToFile("发送电子价签数据返回：" + SynStockInfo);

                            JObject sunmiReqobj = null;
                            string sunmirescode = "";
                            object sunmiobjReturn = new object();

                            if (!string.IsNullOrWhiteSpace(SynStockInfo))
                            {
                                //数据转换失败时报错
                                try
                                {
                                    sunmiReqobj = (JObject)JsonConvert.DeserializeObject(SynStockInfo);
                                }
                                catch (Exception eo)
                                {
                                    Log4NetService.NotesToFile("解析价签返回数据异常:" + eo.Message);
                                }
                            }

                            try
                            {
                                sunmirescode = ((dynamic)sunmiReqobj["code"]).ToString();
                            }
                            catch
                            {
                                sunmirescode = null;
                            }

                            if (sunmirescode != null && "0".Equals(sunmirescode.ToString()))
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                            if (result)
                            {
                                foreach (t_label_queue_info_Model itembatchID in CurrLabelSendQueueList)
                                {
                                    itembatchID.sendstatus = 1;
                                    itembatchID.operatetime = DateTime.Now;
                                }
                                e.Result = sunmiobjReturn;
                            }
                            else
                            {
                                foreach (t_label_queue_info_Model itembatchID in CurrLabelSendQueueList)
                                {
                                    itembatchID.sendstatus = -1;
                                }
                                e.Result = sunmiobjReturn;
                            }
                            break;
                        case "智控":
                            #region 智控执行上传电子标签信息


                            // ZhiKong items carry prices as two-decimal strings. The whole batch
                            // goes in one batchImportItem request, using the token from
                            // GetZhiKongToken.
                            JObject ReturnJSONObject = new JObject();
                            string strUrl = Program.systemParam.ZhiKongLabelSendURL + "/item/batchImportItem";
                            string ReturnJSON = "";
                            string strRetData = "";
                            foreach (t_label_queue_info_Model labelitemdetail in CurrLabelSendQueueList)
                            {
                                zhikongLabelItem = new ZhiKongLabelDetailInfo();

                                zhikongLabelItem.itemTitle = labelitemdetail.name;
                                zhikongLabelItem.productSku = labelitemdetail.productid;
                                zhikongLabelItem.barCode = labelitemdetail.barcode;

                                //处理零售价
                                if (labelitemdetail.promotionprice.Value != 0)
                                {
                                    // Inside the promotion window, price is the promotion price
                                    // and originalPrice is the selling price. Outside it, or with
                                    // no promotion, both are the selling price. Weighed items
                                    // (pricetype 2) halve both when ElecZhiKongProPriceHalf is
                                    // "1", e.g. promotion 10 and selling 12.5 give "5.00" and
                                    // "6.25".
                                    if (DateTime.Now >= labelitemdetail.promotionbegintime.Value && DateTime.Now <= labelitemdetail.promotionendtime.Value)
                                    {
                                        if (labelitemdetail.pricetype == 2)
                                        {
                                            if (CommBusiness.systemParam.ElecZhiKongProPriceHalf == "1")
                                            {
                                                zhikongLabelItem.price = (labelitemdetail.promotionprice.Value / 2).ToString("0.00");
                                                zhikongLabelItem.originalPrice = (labelitemdetail.sellprice / 2).ToString("0.00");
                                            }
                                            else
                                            {
                                                zhikongLabelItem.price = (labelitemdetail.promotionprice.Value).ToString("0.00");
                                                zhikongLabelItem.originalPrice = (labelitemdetail.sellprice).ToString("0.00");
                                            }
                                        }
                                        else
                                        {
                                            zhikongLabelItem.price = (labelitemdetail.promotionprice.Value).ToString("0.00");
                                            zhikongLabelItem.originalPrice = (labelitemdetail.sellprice).ToString("0.00");
                                        }
                                    }
                                    else
                                    {
                                        if (labelitemdetail.pricetype == 2)
                                        {
                                            if (CommBusiness.systemParam.ElecZhiKongProPriceHalf == "1")
                                            {
                                                zhikongLabelItem.price = (labelitemdetail.sellprice / 2).ToString("0.00");
                                                zhikongLabelItem.originalPrice = (labelitemdetail.sellprice / 2).ToString("0.00");
                                            }
                                            else 
                                            {
                                                zhikongLabelItem.price = (labelitemdetail.sellprice).ToString("0.00");
                                                zhikongLabelItem.originalPrice = (labelitemdetail.sellprice).ToString("0.00");
                                            }
                                        }
                                        else
                                        {
                                            zhikongLabelItem.price = (labelitemdetail.sellprice).ToString("0.00");
                                            zhikongLabelItem.originalPrice = (labelitemdetail.sellprice).ToString("0.00");
                                        }                                        
                                    }
                                }
                                else
                                {
                                    if (labelitemdetail.pricetype == 2)
                                    {
                                        if (CommBusiness.systemParam.ElecZhiKongProPriceHalf == "1")
                                        {
                                            zhikongLabelItem.price = (labelitemdetail.sellprice / 2).ToString("0.00");
                                            zhikongLabelItem.originalPrice = (labelitemdetail.sellprice / 2).ToString("0.00");
                                        }
                                        else 
                                        {
                                            zhikongLabelItem.price = (labelitemdetail.sellprice).ToString("0.00");
                                            zhikongLabelItem.originalPrice = (labelitemdetail.sellprice).ToString("0.00");                                        
                                        }
                                        
                                    }
                                    else
                                    {
                                        zhikongLabelItem.price = (labelitemdetail.sellprice).ToString("0.00");
                                        zhikongLabelItem.originalPrice = (labelitemdetail.sellprice).ToString("0.00");
                                    }                               
                                }

                                zhikongLabelItem.spec = labelitemdetail.size;
                                // Weighed items always show the unit "500g"; all others keep their
                                // own unit.
                                if (labelitemdetail.pricetype == 2)
                                {
                                    zhikongLabelItem.unit = "500g";
                                }
                                else 
                                {
                                    zhikongLabelItem.unit = labelitemdetail.unit;
                                }

                                //check是否是称重商品 如果是称重商品规格写死为500g，如果手工调整就按照半称重配置来
                                if (labelitemdetail.pricetype == 2)
                                {
                                    // The member price is halved under the same weighed-and-flag
                                    // rule as the prices.
                                    if (CommBusiness.systemParam.ElecZhiKongProPriceHalf == "1")
                                    {
                                        zhikongLabelItem.memberPrice = (labelitemdetail.mprice1.Value / 2).ToString("0.00");
                                    }
                                    else 
                                    {
                                        zhikongLabelItem.memberPrice = (labelitemdetail.mprice1.Value).ToString("0.00");
                                    }
                                   
                                }
                                else
                                {
                                    zhikongLabelItem.memberPrice = (labelitemdetail.mprice1.Value).ToString("0.00");
                                }

                                // productCode falls back to the barcode when code is blank.
                                if (string.IsNullOrWhiteSpace(labelitemdetail.code))
                                {
                                    zhikongLabelItem.productCode = labelitemdetail.barcode;
                                }
                                else
                                {
                                    zhikongLabelItem.productCode = labelitemdetail.code;
                                }

                                //check是否是称重商品 如果是称重商品规格写死为500g，如果手工调整就按照半称重配置来
                                if (labelitemdetail.pricetype == 2)
                                {
                                    // originalPrice is assigned once more under the same rule. It
                                    // always ends as the selling price, halved only for weighed
                                    // items with the flag on.
                                    if (CommBusiness.systemParam.ElecZhiKongProPriceHalf == "1")
                                    {
                                        zhikongLabelItem.originalPrice = (labelitemdetail.sellprice / 2).ToString("0.00");
                                    }
                                    else 
                                    {
                                        zhikongLabelItem.originalPrice = (labelitemdetail.sellprice).ToString("0.00");
                                    }                                    
                                }
                                else
                                {
                                    zhikongLabelItem.originalPrice = (labelitemdetail.sellprice).ToString("0.00");
                                }

                                zhikongLabelItem.productArea = labelitemdetail.home;
                                arrZhiKongLabelItems.Add(zhikongLabelItem);
                            }

                            // The item list is serialised and parsed back so it can be placed into
                            // the JObject body.
                            JArray itemList = JArray.Parse(JsonConvert.SerializeObject(arrZhiKongLabelItems));

                            JObject itemObject = new JObject();
                            // Blank merchant and agency ids go out as 0. Non-blank ones must parse
                            // as long, or the exception leaves DoWork.
                            if (string.IsNullOrWhiteSpace(Program.systemParam.ZhiKongMerchantId))
                            {
                                itemObject["merchantId"] = 0;
                            }
                            else
                            {
                                itemObject["merchantId"] = long.Parse(Program.systemParam.ZhiKongMerchantId);
                            }

                            if (string.IsNullOrWhiteSpace(Program.systemParam.ZhiKongAgencyId))
                            {
                                itemObject["agencyId"] = 0;
                            }
                            else
                            {
                                itemObject["agencyId"] = long.Parse(Program.systemParam.ZhiKongAgencyId);
                            }

                            // storeId is left out of the body entirely when the store code is
                            // blank.
                            if (!string.IsNullOrWhiteSpace(Program.systemParam.ElecLabelStoreCode))
                            {
                                itemObject["storeId"] = long.Parse(Program.systemParam.ElecLabelStoreCode);
                            }
                            itemObject["unitName"] = 1;
                            itemObject["itemList"] = itemList;
                            ReturnJSON = itemObject.ToString();

                            // The full request is logged only when UploadElecProductLog is "1";
                            // the reply below is always logged.
                            if (CommBusiness.systemParam.UploadElecProductLog == "1")
                            {
                                Log4NetService.NotesToFile("智控价签导入商品提交的信息：" + ReturnJSON + "\r\n");
                            }
                            
                            // The token from GetZhiKongToken goes with the request. If it has
                            // expired, the reply's success is false and the batch is marked -1.
                            strRetData = HttpUtils.ZhiKonghttpPost(strUrl, ReturnJSON, CommBusiness.sZhiKongToken);

                            Log4NetService.NotesToFile("智控价签导入商品返回的信息：" + strRetData + "\r\n");

                            // This parse has no try around it. A reply that is not a JSON object
                            // throws out of DoWork, so the batch is not saved and
                            // RunWorkerCompleted logs the error.
                            ReturnJSONObject = (JObject)JsonConvert.DeserializeObject(strRetData);
                            object zhikongobjReturn = new object();
                            // Success needs a success field that converts to true.
                            if (ReturnJSONObject != null && ReturnJSONObject["success"] != null)
                            {
                                if (Convert.ToBoolean(ReturnJSONObject["success"]))
                                {
                                    result = true;
                                }
                                else
                                {
                                    result = false;
                                }
                            }
                            else
                            {
                                result = false;
                            }

                            if (result)
                            {
                                foreach (t_label_queue_info_Model itembatchID in CurrLabelSendQueueList)
                                {
                                    itembatchID.sendstatus = 1;
                                    itembatchID.operatetime = DateTime.Now;
                                }
                                e.Result = zhikongobjReturn;
                            }
                            else
                            {
                                foreach (t_label_queue_info_Model itembatchID in CurrLabelSendQueueList)
                                {
                                    itembatchID.sendstatus = -1;
                                }
                                e.Result = zhikongobjReturn;
                            }
                            #endregion
                            break;
                        case "保资":
                            #region 保资执行上传电子标签信息
                            // The body has operator set to the account, token set to the store
                            // code, and goodsInfos with one entry per row. In each entry, sku and
                            // barcode both take the barcode.
                            JObject object_payload = new JObject();
                            object_payload["operator"] = CurrSystemParam.ElecLabelAccount;
                            object_payload["token"] = CurrSystemParam.ElecLabelStoreCode;

                            foreach (t_label_queue_info_Model labelitemdetail in CurrLabelSendQueueList)
                            {
                                baozLabelitem = new BaoZiLabelDetailInfo();
                                baozLabelitem.sku = labelitemdetail.barcode;
                                baozLabelitem.name = labelitemdetail.name;
                                baozLabelitem.originalPrice = (labelitemdetail.sellprice).ToString("0.00");
                                baozLabelitem.unit = labelitemdetail.unit;
                                baozLabelitem.place = labelitemdetail.home;
                                baozLabelitem.description = labelitemdetail.size;
                                //处理促销价
                                if (labelitemdetail.promotionprice.Value != 0)
                                {
                                    // promotionPrice is the promotion price only inside its
                                    // window, otherwise "0.00".
                                    if (DateTime.Now >= labelitemdetail.promotionbegintime.Value && DateTime.Now <= labelitemdetail.promotionendtime.Value)
                                    {
                                        baozLabelitem.promotionPrice = (labelitemdetail.promotionprice.Value).ToString("0.00");
                                    }
                                    else
                                    {
                                        baozLabelitem.promotionPrice = "0.00";
                                    }
                                }
                                else
                                {
                                    baozLabelitem.promotionPrice = "0.00";
                                }

                                baozLabelitem.barcode = labelitemdetail.barcode;

                                arrBaoZLabelitems.Add(baozLabelitem);
                            }

                            JArray arrgoodsInfos = new JArray();
                            arrgoodsInfos = JArray.Parse(JsonConvert.SerializeObject(arrBaoZLabelitems));

                            object_payload["goodsInfos"] = arrgoodsInfos;
                            ReturnJSON = object_payload.ToString();
                            Log4NetService.NotesToFile("提交保资电子标签数据：" + ReturnJSON);

                            // Posted to BaoZiLabelSendURL as is, with no path appended.
                            strRetData = HttpUtils.BaoZiHttpPost(CurrSystemParam.BaoZiLabelSendURL, ReturnJSON);

                            Log4NetService.NotesToFile("提交保资电子标签数据返回：" + strRetData);

                            JObject reqobjBZ = null;
                            string rescodeBZ = "";
                            object objReturn1BZ = new object();

                            if (!string.IsNullOrWhiteSpace(strRetData))
                            {
                                //数据转换失败时报错
                                try
                                {
                                    reqobjBZ = (JObject)JsonConvert.DeserializeObject(strRetData);
                                }
                                catch (Exception eo)
                                {
                                    Log4NetService.NotesToFile("解析标签返回数据异常:" + eo.Message);
                                }
                            }

                            try
                            {
                                rescodeBZ = ((dynamic)reqobjBZ["code"]).ToString();
                            }
                            catch
                            {
                                rescodeBZ = null;
                            }

                            // Here code "0" means success.
                            if (rescodeBZ != null && "0".Equals(rescodeBZ.ToString()))
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                            if (result)
                            {
                                foreach (t_label_queue_info_Model itembatchID in CurrLabelSendQueueList)
                                {
                                    itembatchID.sendstatus = 1;
                                    itembatchID.operatetime = DateTime.Now;
                                }
                                e.Result = objReturn1BZ;
                            }
                            else
                            {
                                foreach (t_label_queue_info_Model itembatchID in CurrLabelSendQueueList)
                                {
                                    itembatchID.sendstatus = -1;
                                }
                                e.Result = objReturn1BZ;
                            }
                            #endregion
                            break;
                        case "胖柚":
                            #region 胖柚电子价签
                            // The body holds shopCode and erpGoodInfoList, and every item repeats
                            // the shop code. It is posted raw to BaoZiLabelSendURL.
                            JObject pangYouobject_payload = new JObject();
                            pangYouobject_payload["shopCode"] = CurrSystemParam.ElecLabelAccount;

                            foreach (t_label_queue_info_Model labelitemdetail in CurrLabelSendQueueList)
                            {
                                pangYouLabelItem = new PangYouLabelDetailInfo();
                                pangYouLabelItem.shopCode = CurrSystemParam.ElecLabelAccount;
                                // goodsPlu is the barcode only when it has more than 8 characters,
                                // otherwise "0". For example "12345678" gives "0".
                                if (labelitemdetail.barcode != null && labelitemdetail.barcode.Length > 8)
                                {
                                    pangYouLabelItem.goodsPlu = labelitemdetail.barcode;
                                }
                                else 
                                {
                                    pangYouLabelItem.goodsPlu = "0";
                                        
                                }

                                pangYouLabelItem.goodsName = labelitemdetail.name;
                                pangYouLabelItem.price = labelitemdetail.sellprice;
                                pangYouLabelItem.unitName = labelitemdetail.unit;
                                pangYouLabelItem.memberPrice = labelitemdetail.mprice1.Value;

                                // priceModel is "0" for weighed items and "1" for all others.
                                // pricetype must have a value here, because .Value is read
                                // directly.
                                if (labelitemdetail.pricetype.Value == 2)
                                {
                                    pangYouLabelItem.priceModel = "0";
                                }
                                else 
                                {
                                    pangYouLabelItem.priceModel = "1";
                                }
                                // When a promotion price exists, its begin and end go both as text
                                // and as DateTime, even outside the window, where discPrice is 0.
                                if (labelitemdetail.promotionprice.Value != 0)
                                {
                                    if (DateTime.Now >= labelitemdetail.promotionbegintime.Value && DateTime.Now <= labelitemdetail.promotionendtime.Value)
                                    {
                                        pangYouLabelItem.discPrice = labelitemdetail.promotionprice.Value;
                                    }
                                    else
                                    {
                                        pangYouLabelItem.discPrice = 0;
                                    }
                                    pangYouLabelItem.discBeginTime = labelitemdetail.promotionbegintime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                                    pangYouLabelItem.discBeginTimestamp = labelitemdetail.promotionbegintime.Value;
                                    pangYouLabelItem.discEndTime = labelitemdetail.promotionendtime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                                    pangYouLabelItem.discEndTimestamp = labelitemdetail.promotionendtime.Value;
                                }
                                else 
                                {
                                    pangYouLabelItem.discPrice = 0;
                                }

                                pangYouLabelItem.barCode = labelitemdetail.barcode;

                                pangYouLabelItems.Add(pangYouLabelItem);
                            }

                            JArray arrpangYouItems = new JArray();
                            arrpangYouItems = JArray.Parse(JsonConvert.SerializeObject(pangYouLabelItems));

                            pangYouobject_payload["erpGoodInfoList"] = arrpangYouItems;
                            ReturnJSON = pangYouobject_payload.ToString();
                            Log4NetService.NotesToFile("提交胖柚电子标签数据：" + ReturnJSON);

                            // Posted without any signing or token.
                            strRetData = HttpUtils.HttpPostRaw(CurrSystemParam.BaoZiLabelSendURL, ReturnJSON);

                            Log4NetService.NotesToFile("提交胖柚电子标签数据返回：" + strRetData);

                            JObject reqobjPangYou = null;
                            string rescodePangYou = "";
                            object objReturnPangYou = new object();

                            if (!string.IsNullOrWhiteSpace(strRetData))
                            {
                                //数据转换失败时报错
                                try
                                {
                                    reqobjPangYou = (JObject)JsonConvert.DeserializeObject(strRetData);
                                }
                                catch (Exception eo)
                                {
                                    Log4NetService.NotesToFile("解析标签返回数据异常:" + eo.Message);
                                }
                            }

                            try
                            {
                                rescodePangYou = ((dynamic)reqobjPangYou["code"]).ToString();
                            }
                            catch
                            {
                                rescodePangYou = null;
                            }

                            // Here code "0" means success.
                            if (rescodePangYou != null && "0".Equals(rescodePangYou.ToString()))
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                            if (result)
                            {
                                foreach (t_label_queue_info_Model itembatchID in CurrLabelSendQueueList)
                                {
                                    itembatchID.sendstatus = 1;
                                    itembatchID.operatetime = DateTime.Now;
                                }
                                e.Result = objReturnPangYou;
                            }
                            else
                            {
                                foreach (t_label_queue_info_Model itembatchID in CurrLabelSendQueueList)
                                {
                                    itembatchID.sendstatus = -1;
                                }
                                e.Result = objReturnPangYou;
                            }
                            #endregion
                            break;
                        case "易捷通":
                            #region 易捷通电子价签
                            // YiJieTong posts only the item array as the body. The account and the
                            // sign travel separately through httpPostYiJieTong.
                            JObject yjtobject_payload = new JObject();
                            yjtobject_payload["operator"] = CurrSystemParam.ElecLabelAccount;
                            yjtobject_payload["token"] = CurrSystemParam.ElecLabelStoreCode;

                            foreach (t_label_queue_info_Model labelitemdetail in CurrLabelSendQueueList)
                            {
                                yijietLabelitem = new YiJieTongLabelDetailInfo();
                                yijietLabelitem.sku = labelitemdetail.barcode;
                                yijietLabelitem.name = labelitemdetail.name;
                                yijietLabelitem.price = (labelitemdetail.sellprice).ToString("0.00");
                                yijietLabelitem.price1 = (labelitemdetail.mprice1.Value).ToString("0.00");
                                yijietLabelitem.unit = labelitemdetail.unit;
                                // price2 carries the promotion price only inside its window. start
                                // and end are sent whenever a promotion price exists.
                                if (labelitemdetail.promotionprice.Value != 0)
                                {
                                    if (DateTime.Now >= labelitemdetail.promotionbegintime.Value && DateTime.Now <= labelitemdetail.promotionendtime.Value)
                                    {
                                        yijietLabelitem.price2 = (labelitemdetail.promotionprice.Value).ToString("0.00");
                                    }
                                    else
                                    {
                                        yijietLabelitem.price2 = "0.00";
                                    }
                                    yijietLabelitem.start = labelitemdetail.promotionbegintime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                                    yijietLabelitem.end = labelitemdetail.promotionendtime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                else
                                {
                                    yijietLabelitem.price2 = "0.00";
                                }

                                yijietLabelitem.bar_code = labelitemdetail.barcode;

                                arrYiJieTLabelitems.Add(yijietLabelitem);
                            }

                            JArray arrYiJietItems = new JArray();
                            arrYiJietItems = JArray.Parse(JsonConvert.SerializeObject(arrYiJieTLabelitems));

                            // This exact text is both signed and posted, so the sign must be
                            // computed over it and nothing else.
                            string origcontent = arrYiJietItems.ToString();

                            // The sign is the lowercase MD5 of the store code value followed
                            // directly by the JSON text.
                            string signRes = EncryptionUtils.Md5(CurrSystemParam.ElecLabelStoreCode + origcontent).ToLower();
                            Log4NetService.NotesToFile("Sign:" + signRes + "提交易捷通电子标签数据：" + origcontent);

                            strRetData = HttpUtils.httpPostYiJieTong(CurrSystemParam.BaoZiLabelSendURL, origcontent, "application/json", CurrSystemParam.ElecLabelAccount, signRes);

                            Log4NetService.NotesToFile("提交易捷通电子标签数据返回：" + strRetData);

                            JObject reqobjyjt = null;
                            string rescodeyjt = null;
                            object objReturnyjt = new object();

                            if (!string.IsNullOrWhiteSpace(strRetData))
                            {
                                //数据转换失败时报错
                                try
                                {
                                    reqobjyjt = (JObject)JsonConvert.DeserializeObject(strRetData);
                                }
                                catch (Exception eo)
                                {
                                    Log4NetService.NotesToFile("解析标签返回数据异常:" + eo.Message);
                                }
                                try
                                {
                                    // success can be a JSON boolean, whose text is "True", or a
                                    // string "true", so both spellings are accepted below.
                                    rescodeyjt = ((dynamic)reqobjyjt["success"]).ToString();
                                }
                                catch
                                {
                                    rescodeyjt = null;
                                }
                            }
                            else
                            {
                                rescodeyjt = null;
                            }

                            if (rescodeyjt != null && ("true".Equals(rescodeyjt.ToString()) || ("True".Equals(rescodeyjt.ToString()))))
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                            if (result)
                            {
                                foreach (t_label_queue_info_Model itembatchID in CurrLabelSendQueueList)
                                {
                                    itembatchID.sendstatus = 1;
                                    itembatchID.operatetime = DateTime.Now;
                                }
                                e.Result = objReturnyjt;
                            }
                            else
                            {
                                foreach (t_label_queue_info_Model itembatchID in CurrLabelSendQueueList)
                                {
                                    itembatchID.sendstatus = -1;
                                }
                                e.Result = objReturnyjt;
                            }
                            #endregion
                            break;
                        case "旭龙":
                            // XuLong items send retailPrice, memberPrice and salePrice, where
                            // salePrice is the promotion price only inside its window. Promotion
                            // dates go as text whenever a promotion price exists.
                            foreach (t_label_queue_info_Model labelitemdetail in CurrLabelSendQueueList)
                            {
                                xuLongLabelItem = new XuLongLabelDetailInfo();
                                xuLongLabelItem.sku = labelitemdetail.productid;
                                xuLongLabelItem.goodsName = labelitemdetail.name;
                                xuLongLabelItem.retailPrice = labelitemdetail.sellprice;
                                xuLongLabelItem.salesUnit = labelitemdetail.unit;
                                xuLongLabelItem.barCode = labelitemdetail.barcode;
                                xuLongLabelItem.memberPrice = labelitemdetail.mprice1.Value;

                                if (labelitemdetail.promotionprice.Value != 0)
                                {
                                    if (DateTime.Now >= labelitemdetail.promotionbegintime.Value && DateTime.Now <= labelitemdetail.promotionendtime.Value)
                                    {
                                        xuLongLabelItem.salePrice = labelitemdetail.promotionprice.Value;
                                    }
                                    else
                                    {
                                        xuLongLabelItem.salePrice = 0;
                                    }
                                    xuLongLabelItem.promotionBegin = labelitemdetail.promotionbegintime.Value.ToString("yyyy-MM-dd HH:mm:ss");

                                    xuLongLabelItem.promotionEnd = labelitemdetail.promotionendtime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                                  
                                }
                                else
                                {
                                    xuLongLabelItem.salePrice = 0;
                                }
                        

                                xuLongLabelItems.Add(xuLongLabelItem);
                            }
                            JArray arrXuLongItems = new JArray();
                            arrXuLongItems = JArray.Parse(JsonConvert.SerializeObject(xuLongLabelItems));
                            // The batch endpoint sits under BaoZiLabelSendURL, like the register
                            // and token endpoints, and the request carries
                            // CommBusiness.sXuLongToken.
                            string url = Program.systemParam.BaoZiLabelSendURL + "/goods/goods/batch/edit";
                            string hzrequestJSON = arrXuLongItems.ToString();

                            Log4NetService.NotesToFile("提交旭龙电子标签数据：" + hzrequestJSON);
                            string xlrponseJSON = HttpUtils.ZhiKonghttpPost(url, hzrequestJSON, CommBusiness.sXuLongToken);
                            Log4NetService.NotesToFile("提交旭龙电子标签数据返回：" + xlrponseJSON);
                            JObject resultJSONObject = null;
                            string responseCode = null;
                            object objReturnxl = new object();
                            if (!string.IsNullOrWhiteSpace(xlrponseJSON))
                            {
                                try
                                {
                                    resultJSONObject = (JObject)JsonConvert.DeserializeObject(xlrponseJSON);
                                }
                                catch (Exception eo)
                                {
                                    Log4NetService.NotesToFile("解析标签返回数据异常:" + eo.Message);
                                }
                                try
                                {
                                    responseCode = ((dynamic)resultJSONObject["code"]).ToString();
                                }
                                catch
                                {
                                    responseCode = null;
                                }
                            }
                            else
                            {
                                responseCode = null;
                            }

                            // Here code "200" means success.
                            if (responseCode != null && ("200".Equals(responseCode.ToString()) || ("200".Equals(responseCode.ToString()))))
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                            if (result)
                            {
                                foreach (t_label_queue_info_Model itembatchID in CurrLabelSendQueueList)
                                {
                                    itembatchID.sendstatus = 1;
                                    itembatchID.operatetime = DateTime.Now;
                                }
                                e.Result = objReturnxl;
                            }
                            else
                            {
                                foreach (t_label_queue_info_Model itembatchID in CurrLabelSendQueueList)
                                {
                                    itembatchID.sendstatus = -1;
                                }
                                e.Result = objReturnxl;
                            }
                            break;
                        // An unknown type sends nothing and leaves the rows' statuses as loaded;
                        // the rows are still passed to the save call after the switch.
                        default:
                            break;
                    }

                    //执行批次更新动作
                    comparmSynBusiness.UpdateLabelQueueInfo(CurrLabelSendQueueList);
                }

            } while (moreThen500);
        }

        /// <summary>
        /// 获取状态列表
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<object> GetStatuList()
        {
            // These texts must match the cases in QueryCommandEvent and QueryNoRefreshPage.
            ObservableCollection<object> statulst = new ObservableCollection<object>();
            statulst.Add(new ComboxItemModel("全部状态"));
            statulst.Add(new ComboxItemModel("提交成功"));
            statulst.Add(new ComboxItemModel("提交失败"));
            statulst.Add(new ComboxItemModel("未提交"));
            return statulst;
        }

        /// <summary>
        /// Incremental sync run from the timer tick. It pages product changes and label changes
        /// from the server, then numbers and stamps the label rows. After that it saves the
        /// products, the new request time and the label rows together. It runs on the timer's
        /// thread, and any exception is logged and dropped.
        /// </summary>
        private void XiaoFeiLabelUpdate()
        {
            try
            {
                // The time stored at the end is RequestSynDataTime minus 30 seconds, e.g. 10:00:30
                // is stored as 10:00:00.
                DateTime dtEndTime = System.Convert.ToDateTime(CommBusiness.RequestSynDataTime);
                dtEndTime = dtEndTime.AddSeconds(-30);
                CompareSynBusiness ActSyncBus = new CompareSynBusiness();
                bool moreThen5000 = false;
                int pageindex = 0;
                pageindex = 0;
                long aftautoid = 1;
                // Ids are this ten-digit timestamp plus a running count starting at 1. Rows
                // fetched in one run therefore get consecutive ids T+1, T+2 and so on across all
                // pages.
                long wxtimestamp = long.Parse(CommBusiness.GetTenTimestamp());
                List<t_bi_product_Model> arrProduct = new List<t_bi_product_Model>();
                List<t_bi_product_Model> arrUpdateProduct = new List<t_bi_product_Model>();
                List<t_label_queue_info_Model> arrLabelQueue = new List<t_label_queue_info_Model>();
                List<t_label_queue_info_Model> arrUpdateLabelQueue = new List<t_label_queue_info_Model>();
                do
                {
                    // Pages count from 1, and both lists are fetched with the same page index.
                    pageindex++;
                    arrProduct = ClientSynBusiness.CheckProduct(true, pageindex);
                    arrLabelQueue = ClientSynBusiness.CheckLabelInfo(true, pageindex);
                    //更新标识和流水号
                    foreach (t_label_queue_info_Model itemlabelmodel in arrLabelQueue)
                    {
                        itemlabelmodel.id = wxtimestamp + aftautoid;
                        itemlabelmodel.sid = CommBusiness.systemParam.sid;
                        itemlabelmodel.spid = CommBusiness.systemParam.spid;
                        itemlabelmodel.storename = CommBusiness.systemParam.StoreInfo.name;
                        itemlabelmodel.ssendflagid = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                        // Change text stored with the row: the latest selling price and the latest
                        // promotion price.
                        itemlabelmodel.updaterecinfo = "最新零售价为：" + itemlabelmodel.sellprice.ToString() + ",最新促销价为：" + itemlabelmodel.promotionprice.ToString();
                        itemlabelmodel.operatetime = DateTime.Now;
                        aftautoid++;
                    }
                    arrUpdateLabelQueue.AddRange(arrLabelQueue);
                    if (arrProduct == null)
                    {
                        moreThen5000 = false;
                    }
                    else
                    {
                        // A page of 5000 products counts as full and fetches the next page; fewer
                        // ends the loop. Only the product page decides this, not the label page.
                        moreThen5000 = arrProduct.Count >= 5000;

                        if (arrProduct.Count() > 0)
                        {
                            arrUpdateProduct.AddRange(arrProduct);
                        }
                    }
                    if (arrProduct != null)
                    {
                        Log4NetService.NotesToFile("本批次价签数据条数：" + arrProduct.Count().ToString());
                    }
                } while (moreThen5000);

                // Products, request time and label rows are saved only when at least one product
                // came back. Label rows fetched in a run with no products are not saved.
                if (arrUpdateProduct.Count() > 0)
                {
                    Log4NetService.NotesToFile("自动定时更新[" + arrUpdateProduct.Count().ToString() + "]条档案");
                    DBBusiness.ParamBusiness.UpdateParameter(new t_bi_parameter_Model(0, 0, Constants.LAST_PRODREQUEST_TIME,
                        dtEndTime.ToString("yyyy-MM-dd HH:mm:ss"), Constants.SYS_PARAMETER));
                    //批量更新档案资料
                    DBBusiness.UpdateDataBusiness.ReplaceDataAuto<t_bi_product_Model>("t_bi_product", "", arrUpdateProduct, "");
                    DBBusiness.UpdateDataBusiness.UpdateLabelQueueInfo(arrUpdateLabelQueue);
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("自动同步价签数据出现异常：" + ex.Message);
            }
        }

        /// <summary>
        /// Adds or updates an appSettings key in the executable's config file. The existence check
        /// reads the loaded ConfigurationManager.AppSettings, and the change goes into the opened
        /// file. Save writes only the modified parts, and RefreshSection makes the next read see
        /// the new value.
        /// </summary>
        private void UpdateAppConfig(string key, string value)
        {
            Configuration myCnn = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            if (ConfigurationManager.AppSettings.Get(key) == null)
            {
                myCnn.AppSettings.Settings.Add(key, value);
            }
            else
            {
                myCnn.AppSettings.Settings[key].Value = value;
            }
            myCnn.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }

        

        /// <summary>
        /// Full label sync, run about hourly. It pages all label rows through ElecCheckLabelInfo,
        /// numbering and stamping them as XiaoFeiLabelUpdate does, and stops at the first page with
        /// fewer than 5000 rows. It then saves them in one call; errors are logged and dropped.
        /// </summary>
        private void AllXiaoFeiLabelUpdate()
        {
            try
            {
                CompareSynBusiness ActSyncBus = new CompareSynBusiness();
                bool moreThen5000 = false;
                int pageindex = 0;
                pageindex = 0;
                long aftautoid = 1;
                long wxtimestamp = long.Parse(CommBusiness.GetTenTimestamp());
                List<t_label_queue_info_Model> arrLabelQueue = new List<t_label_queue_info_Model>();
                List<t_label_queue_info_Model> arrUpdateLabelQueue = new List<t_label_queue_info_Model>();
                do
                {
                    pageindex++;
                    arrLabelQueue = ClientSynBusiness.ElecCheckLabelInfo(true, pageindex);
                    //更新标识和流水号
                    foreach (t_label_queue_info_Model itemlabelmodel in arrLabelQueue)
                    {
                        itemlabelmodel.id = wxtimestamp + aftautoid;
                        itemlabelmodel.sid = CommBusiness.systemParam.sid;
                        itemlabelmodel.spid = CommBusiness.systemParam.spid;
                        itemlabelmodel.storename = CommBusiness.systemParam.StoreInfo.name;
                        itemlabelmodel.ssendflagid = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                        itemlabelmodel.updaterecinfo = "最新零售价为：" + itemlabelmodel.sellprice.ToString() + ",最新促销价为：" + itemlabelmodel.promotionprice.ToString();
                        itemlabelmodel.operatetime = DateTime.Now;
                        aftautoid++;
                    }
                    arrUpdateLabelQueue.AddRange(arrLabelQueue);

                    // Only the row count decides whether another page is fetched.
                    if (arrLabelQueue == null)
                    {
                        moreThen5000 = false;
                    }
                    else
                    {
                        moreThen5000 = arrLabelQueue.Count >= 5000;
                    }
                    if (arrLabelQueue != null)
                    {
                        Log4NetService.NotesToFile("交换全部电子秤价签商品记录数：" + arrLabelQueue.Count().ToString());
                    }
                } while (moreThen5000);

                // Nothing is written when every page came back empty.
                if (arrUpdateLabelQueue.Count() > 0)
                {
                    DBBusiness.UpdateDataBusiness.UpdateLabelQueueInfo(arrUpdateLabelQueue);
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("自动全部同步价签数据出现异常：" + ex.Message);
            }
        }

        /// <summary>
        /// 显示时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DateTimedispatcherTimer_Tick(object sender, EventArgs e)
        {
            // Runs once a second on the dispatcher thread that created the view model. The sync
            // methods it calls block that thread while they run; only the label send is moved to
            // the background worker.
            ReStartCount++;
            BWUpdateDataCount++;
            XiaoFeiSynDataCount++;
            XiaoFeiAllSynDataCount++;
            // Once the send counter reaches 10, this logs on every tick until the counter resets:
            // at tick 10 for XiaoFei, and on each tick from 10 through 60 for the other types.
            if (BWUpdateDataCount >= 10)
            {
                Log4NetService.NotesToFile("价签自动下传计时器执行中...");
            }

            //价签商品信息快速检索
            if (Program.systemParam.updatelabelpriceflag == "1")
            {
                // Sync timing applies only when updatelabelpriceflag is "1". The setting is in
                // minutes and the counter in seconds, so "5" fires after 300 ticks.
                int intupdatelabelpricetime = 5;
                int.TryParse(Program.systemParam.updatelabelpricetime, out intupdatelabelpricetime);

                if (XiaoFeiSynDataCount >= (intupdatelabelpricetime * 60))
                {
                    XiaoFeiSynDataCount = 0;
                    XiaoFeiLabelUpdate();
                }
                // Strictly greater than 3600, so the full sync first fires on tick 3601.
                if (XiaoFeiAllSynDataCount > 60 * 60)
                {
                    //执行全量秤重机的档案下传
                    XiaoFeiAllSynDataCount = 0;
                    AllXiaoFeiLabelUpdate();
                }
            }

            // XiaoFei sends every 10 seconds and logs when monitoring is off. The other types send
            // every 60 seconds and skip quietly.
            if (Program.systemParam.ElecLabelType == "小飞")
            {
                //自动发送价签记录
                if (BWUpdateDataCount >= 10)
                {
                    BWUpdateDataCount = 0;

                    if (LabelCtrlSend)
                    {
                        // IsBusy prevents a second start while an earlier send is still looping
                        // over batches. The counter has already been reset, so a skipped start
                        // waits a full interval.
                        if (!BWUpdateData.IsBusy)
                        {
                            BWUpdateData.RunWorkerAsync();
                        }
                    }
                    else
                    {
                        Log4NetService.NotesToFile("标签监控已停止");
                    }
                }
            }
            else
            {
                // 执行时间加长
                if (BWUpdateDataCount >= 60)
                {
                    BWUpdateDataCount = 0;

                    if (LabelCtrlSend)
                    {
                        if (!BWUpdateData.IsBusy)
                        {
                            BWUpdateData.RunWorkerAsync();
                        }
                    }
                }
            }

            // Clock texts: short time in the current culture, then month-day, then the weekday.
            DateTimeShorttimeText = DateTime.Now.ToShortTimeString();
            DateTimeShortDateText = DateTime.Now.ToString("MM-dd");
            string tempDateTimeWeekText = DateTime.Now.DayOfWeek.ToString();
            // DayOfWeek.ToString() gives the English name, which is mapped to the Chinese weekday
            // name. The default case keeps the English text.
            switch (tempDateTimeWeekText)
            {
                case "Monday":
                    tempDateTimeWeekText = "星期一";
                    break;
                case "Tuesday":
                    tempDateTimeWeekText = "星期二";
                    break;
                case "Wednesday":
                    tempDateTimeWeekText = "星期三";
                    break;
                case "Thursday":
                    tempDateTimeWeekText = "星期四";
                    break;
                case "Friday":
                    tempDateTimeWeekText = "星期五";
                    break;
                case "Saturday":
                    tempDateTimeWeekText = "星期六";
                    break;
                case "Sunday":
                    tempDateTimeWeekText = "星期日";
                    break;
                default:
                    break;
            }
            DateTimeWeekText = tempDateTimeWeekText;
        }

        /// <summary>
        /// 初始化电子标签参数的显示
        /// </summary>
        public void InitElecLabelShow()
        {
            // Shows the settings panels that match the saved label type and sets the two field
            // captions. The XiaoFei case leaves the captions as they were.
            // LabelSelectionChangedCommandEvent repeats this mapping when the choice changes.
            switch (Program.systemParam.ElecLabelType)
            {
                case "汉朔":
                case "汉朔-prismart-http":
                    BaoZiVisibility = System.Windows.Visibility.Collapsed;
                    XuLongVisibility = System.Windows.Visibility.Collapsed;
                    ZhiKongVisibility = System.Windows.Visibility.Collapsed;
                    HanShuoVisibility = System.Windows.Visibility.Visible;
                    XiaoFeiVisibility = System.Windows.Visibility.Collapsed;
                    SiFeiVisibility = System.Windows.Visibility.Collapsed;
                    ElecLabelAccountText = "客 户 号:";
                    ElecLabelStoreCodeText = "门 店 号:";
                    WeightPriceHalfVisibility = System.Windows.Visibility.Visible;
                    break;
                case "小飞":
                    ZhiKongVisibility = System.Windows.Visibility.Collapsed;
                    XuLongVisibility = System.Windows.Visibility.Collapsed;
                    HanShuoVisibility = System.Windows.Visibility.Collapsed;
                    BaoZiVisibility = System.Windows.Visibility.Collapsed;
                    XiaoFeiVisibility = System.Windows.Visibility.Visible;
                    SiFeiVisibility = System.Windows.Visibility.Collapsed;
                    WeightPriceHalfVisibility = System.Windows.Visibility.Collapsed;
                    break;
                case "思飞":
                    ZhiKongVisibility = System.Windows.Visibility.Collapsed;
                    XuLongVisibility = System.Windows.Visibility.Collapsed;
                    // SiFei shows the HanShuo panel next to its own; Sunmi shows only the HanShuo
                    // panel.
                    HanShuoVisibility = System.Windows.Visibility.Visible;
                    XiaoFeiVisibility = System.Windows.Visibility.Collapsed;
                    BaoZiVisibility = System.Windows.Visibility.Collapsed;
                    SiFeiVisibility = System.Windows.Visibility.Visible;
                    ElecLabelAccountText = "商户代码:";
                    ElecLabelStoreCodeText = "分店代码:";
                    WeightPriceHalfVisibility = System.Windows.Visibility.Collapsed;
                    break;
                case "商米":
                    ZhiKongVisibility = System.Windows.Visibility.Collapsed;
                    XuLongVisibility = System.Windows.Visibility.Collapsed;
                    HanShuoVisibility = System.Windows.Visibility.Visible;
                    XiaoFeiVisibility = System.Windows.Visibility.Collapsed;
                    SiFeiVisibility = System.Windows.Visibility.Collapsed;
                    BaoZiVisibility = System.Windows.Visibility.Collapsed;
                    ElecLabelAccountText = "门 店 ID:";
                    ElecLabelStoreCodeText = "门店编码:";
                    WeightPriceHalfVisibility = System.Windows.Visibility.Collapsed;
                    break;
                case "智控":
                    ZhiKongVisibility = System.Windows.Visibility.Visible;
                    XuLongVisibility = System.Windows.Visibility.Collapsed;
                    HanShuoVisibility = System.Windows.Visibility.Collapsed;
                    XiaoFeiVisibility = System.Windows.Visibility.Collapsed;
                    SiFeiVisibility = System.Windows.Visibility.Collapsed;
                    BaoZiVisibility = System.Windows.Visibility.Collapsed;
                    ElecLabelAccountText = "用户账号:";
                    ElecLabelStoreCodeText = "门 店 ID:";
                    WeightPriceHalfVisibility = System.Windows.Visibility.Collapsed;
                    break;
                case "保资":
                    BaoZiVisibility = System.Windows.Visibility.Visible;
                    XuLongVisibility = System.Windows.Visibility.Collapsed;
                    ZhiKongVisibility = System.Windows.Visibility.Collapsed;
                    HanShuoVisibility = System.Windows.Visibility.Collapsed;
                    XiaoFeiVisibility = System.Windows.Visibility.Collapsed;
                    SiFeiVisibility = System.Windows.Visibility.Collapsed;
                    ElecLabelAccountText = "用户账号:";
                    ElecLabelStoreCodeText = "门店token:";
                    WeightPriceHalfVisibility = System.Windows.Visibility.Collapsed;
                    break;
                case "胖柚":
                    // PangYou, YiJieTong and XuLong reuse the BaoZi panel; their send branches all
                    // post under BaoZiLabelSendURL. XuLong also shows its own panel.
                    BaoZiVisibility = System.Windows.Visibility.Visible;
                    XuLongVisibility = System.Windows.Visibility.Collapsed;
                    ZhiKongVisibility = System.Windows.Visibility.Collapsed;
                    HanShuoVisibility = System.Windows.Visibility.Collapsed;
                    XiaoFeiVisibility = System.Windows.Visibility.Collapsed;
                    SiFeiVisibility = System.Windows.Visibility.Collapsed;
                    ElecLabelAccountText = "门店编码:";
                    ElecLabelStoreCodeText = "终端号(可选):";
                    WeightPriceHalfVisibility = System.Windows.Visibility.Collapsed;
                    break;
                case "易捷通":
                    BaoZiVisibility = System.Windows.Visibility.Visible;
                    XuLongVisibility = System.Windows.Visibility.Collapsed;
                    ZhiKongVisibility = System.Windows.Visibility.Collapsed;
                    HanShuoVisibility = System.Windows.Visibility.Collapsed;
                    XiaoFeiVisibility = System.Windows.Visibility.Collapsed;
                    SiFeiVisibility = System.Windows.Visibility.Collapsed;
                    ElecLabelAccountText = "app_id:";
                    ElecLabelStoreCodeText = "app_secret:";
                    WeightPriceHalfVisibility = System.Windows.Visibility.Collapsed;
                    break;
                case "旭龙":
                    BaoZiVisibility = System.Windows.Visibility.Visible;
                    XuLongVisibility = System.Windows.Visibility.Visible;
                    ZhiKongVisibility = System.Windows.Visibility.Collapsed;
                    HanShuoVisibility = System.Windows.Visibility.Collapsed;
                    XiaoFeiVisibility = System.Windows.Visibility.Collapsed;
                    SiFeiVisibility = System.Windows.Visibility.Collapsed;
                    ElecLabelAccountText = "uid:";
                    ElecLabelStoreCodeText = "sid:";
                    WeightPriceHalfVisibility = System.Windows.Visibility.Collapsed;
                    break;
                default:
                    ZhiKongVisibility = System.Windows.Visibility.Collapsed;
                    XuLongVisibility = System.Windows.Visibility.Collapsed;
                    HanShuoVisibility = System.Windows.Visibility.Collapsed;
                    XiaoFeiVisibility = System.Windows.Visibility.Collapsed;
                    SiFeiVisibility = System.Windows.Visibility.Collapsed;
                    BaoZiVisibility = System.Windows.Visibility.Collapsed;
                    ElecLabelAccountText = "客 户 号:";
                    ElecLabelStoreCodeText = "门 店 号:";
                    WeightPriceHalfVisibility = System.Windows.Visibility.Collapsed;
                    break;
            }
        }

        /// <summary>
        /// 得到顶部的信息
        /// </summary>
        public void GetTopMessage()
        {            
            // Header texts: the logged-in store, the user, and the machine number.
            storename = Program.systemParam.StoreInfo.name;
            Operatorname = Program.systemParam.SysUserModel.name;
            machno = CommBusiness.GetMachNo();
        }

        /// <summary>
        /// Full query. It normalises the date window, maps the status text, loads every matching
        /// row, numbers the rows, and shows page 1.
        /// </summary>
        private void QueryCommandEvent(object obj)
        {
            // The start moves to 00:00:01 and the end to 23:59:59 of their own days, so the whole
            // end day is included.
            string sstartdate = StartTime.ToString("yyyy-MM-dd 00:00:01");
            string senddate = EndTime.ToString("yyyy-MM-dd 23:59:59");

            StartTime = System.Convert.ToDateTime(sstartdate);
            EndTime = System.Convert.ToDateTime(senddate);

            // A start after the end is replaced by the day before the end. For example, start on
            // the 5th and end on the 3rd gives a start on the 2nd at 00:00:01.
            if (StartTime > EndTime)
            {
                StartTime = EndTime.AddDays(-1);
                string sstartdate1 = StartTime.ToString("yyyy-MM-dd 00:00:01");
                StartTime = System.Convert.ToDateTime(sstartdate1);
            }

            int iqryStatu = 0;
            // 99 asks for every status. 1 and -1 are the values the worker writes after a send,
            // and 0 is the unsubmitted state.
            switch (qryStatu)
            {
                case "全部状态":
                    {
                        iqryStatu = 99;
                        break;
                    }
                case "未提交":
                    {
                        iqryStatu = 0;
                        break;
                    }
                case "提交成功":
                    {
                        iqryStatu = 1;
                        break;
                    }
                case "提交失败":
                    {
                        iqryStatu = -1;
                        break;
                    }
            }
            CurrLabelQueueList = labelDBBusiness.QueryAllLabelQueue(StartTime, EndTime, iqryStatu, SearchText).ToObservableCollection();
            // recno numbers the rows 1 to n in query order for display.
            int ir = 1;
            foreach (t_label_queue_info_Model itemlabelmodel in CurrLabelQueueList)
            {
                itemlabelmodel.recno = ir;
                ir++;
            }
            // Always returns to page 1 after a new query.
            ShowPage(1);
        }

        /// <summary>
        /// Refresh used at startup. It maps the status the same way but loads through
        /// QueryTop100LabelQueue and uses the date window as it stands. It stays on the current
        /// page when there is more than one page. Blank page strings count as page 1.
        /// </summary>
        private void QueryNoRefreshPage()
        {
            int iqryStatu = 0;
            switch (qryStatu)
            {
                case "全部状态":
                    {
                        iqryStatu = 99;
                        break;
                    }
                case "未提交":
                    {
                        iqryStatu = 0;
                        break;
                    }
                case "提交成功":
                    {
                        iqryStatu = 1;
                        break;
                    }
                case "提交失败":
                    {
                        iqryStatu = -1;
                        break;
                    }
            }

            CurrLabelQueueList = labelDBBusiness.QueryTop100LabelQueue(StartTime, EndTime, iqryStatu, SearchText).ToObservableCollection();

            int ir = 1;
            foreach (t_label_queue_info_Model itemlabelmodel in CurrLabelQueueList)
            {
                itemlabelmodel.recno = ir;
                ir++;
            }

            if (string.IsNullOrWhiteSpace(totalPage))
            {
                totalPage = "1";
            }
            if (string.IsNullOrWhiteSpace(currentPage))
            {
                currentPage = "1";
            }

            if (int.Parse(totalPage) <= 1)
            {
                ShowPage(1);
            }
            else
            {
                ShowPage(int.Parse(currentPage));
            }
        }

        /// <summary>
        /// 退出命令事件
        /// </summary>
        /// <param name="obj"></param>
        private void ButtonExitCommandEvent(object obj)
        {
            // Exits through Program.Exit only after the user confirms.
            if (CMessageBox.Show("是否退出软件", "", CMessageBoxButton.YesNO) == CMessageBoxResult.Yes)
            {
                Program.Exit();
            }
        }

        /// <summary>
        /// Shows page currentSize of CurrLabelQueueList, Num rows per page. The page count rounds
        /// up: 45 rows give 3 pages, and page 2 is rows 21 to 40. An empty list gives totalPage
        /// "0".
        /// </summary>
        private void ShowPage(int currentSize)
        {
            // Holds the full list for a moment; it is replaced by the page slice further down.
            CurrShowLabelQueueList = CurrLabelQueueList;
            int allsize = CurrLabelQueueList.Count;
            int size = 0;
            if (allsize % Num == 0)
            {
                size = allsize / Num;
            }
            else
            {
                size = allsize / Num + 1;
            }

            // Take comes before Skip: it keeps the first Num*page rows, then drops the rows of
            // earlier pages, e.g. Take 40 then Skip 20 for page 2.
            IEnumerable<t_label_queue_info_Model> data = CurrLabelQueueList.Take((Num * currentSize)).Skip((Num * (currentSize - 1)));

            ObservableCollection<t_label_queue_info_Model> os = new ObservableCollection<t_label_queue_info_Model>();

            if (data != null)
            {
                foreach (t_label_queue_info_Model itemd in data)
                {
                    os.Add(itemd);
                }
            }

            this.CurrShowLabelQueueList = os;
            // Written last, after the slice is bound, so the paging commands read the page that is
            // now shown.
            totalPage = size.ToString();
            currentPage = currentSize.ToString();
        }

        private void FirstPageCommandEvent(object obj)
        {
            ShowPage(1);
        }

        private void PriorPageCommandEvent(object obj)
        {
            // int.Parse needs currentPage to hold digits, which ShowPage always writes.
            int pagei = int.Parse(currentPage);
            if (pagei > 1)
            {
                ShowPage(pagei - 1);
            }
        }

        private void NextPageCommandEvent(object obj)
        {
            int pagei = int.Parse(currentPage);
            // Moves forward only up to the last page. With totalPage "0" it does nothing.
            if (pagei < int.Parse(totalPage))
            {
                ShowPage(pagei + 1);
            }
        }

        private void LastPageCommandEvent(object obj)
        {
            // With totalPage "0" this shows an empty page 0.
            ShowPage(int.Parse(totalPage));
        }

        /// <summary>
        /// Checks the settings in a fixed order and returns "设置成功" or the message of the last
        /// failing check, since each failure overwrites the text. It also clamps
        /// AutoInvalidPromotionDays into 5..390 in memory, e.g. "3" becomes "5". That value must be
        /// an integer, or int.Parse throws.
        /// </summary>
        private string CheckLabelSet()
        {
            string strResult = "设置成功";
            if (CurrSystemParam.ElecLabelType == "NONE")
            {
                strResult = "您还未选择电子标签类型，无法开启监控！";
            }
            if (int.Parse(CurrSystemParam.AutoInvalidPromotionDays) < 5)
            {
                CurrSystemParam.AutoInvalidPromotionDays = "5";
                strResult = "促销自动过期监控天数不能小于5天！";
            }
            if (int.Parse(CurrSystemParam.AutoInvalidPromotionDays) > 390)
            {
                CurrSystemParam.AutoInvalidPromotionDays = "390";
                strResult = "促销自动过期监控天数不能大于390天！";
            }
            // Contains matches both HanShuo types, and each needs both an account and a store
            // code.
            if (CurrSystemParam.ElecLabelType.Contains("汉朔") && string.IsNullOrWhiteSpace(CurrSystemParam.ElecLabelAccount))
            {
                strResult = "您还未设置客户号，无法开启监控！";
            }
            if (CurrSystemParam.ElecLabelType.Contains("汉朔") && string.IsNullOrWhiteSpace(CurrSystemParam.ElecLabelStoreCode))
            {
                strResult = "您还未设置门店号，无法开启监控！";
            }
            // XiaoFei needs the upload path, because its send copies files there through the
            // script.
            if (CurrSystemParam.ElecLabelType == "小飞" && string.IsNullOrWhiteSpace(CurrSystemParam.ElecLabelUpLoadPath))
            {
                strResult = "您还未设置文件上传路径，无法开启监控！";
            }
            return strResult;
        }

        /// <summary>
        /// 启用电子标签发送命令
        /// </summary>
        /// <param name="obj"></param>
        private void StartLabelCommandEvent(object obj)
        {
            // Turns sending on only when CheckLabelSet passes. Otherwise it shows the message and
            // keeps sending off.
            string strChkResult = CheckLabelSet();
            if (strChkResult != "设置成功")
            {
                CMessageBox.Show(strChkResult);
                LabelCtrlSend = false;
                return;
            }
            LabelCtrlSend = true;      
        }

        /// <summary>
        /// 停止电子标签发送
        /// </summary>
        /// <param name="obj"></param>
        private void StopLabelCommandEvent(object obj)
        {
            // Only clears the gate. A send run already in progress finishes its loop.
            LabelCtrlSend = false;    
        }

        /// <summary>
        /// 手动上传标签
        /// </summary>
        /// <param name="obj"></param>
        private void UpLoadCommandEvent(object obj)
        {
            // Runs the same check before opening DataExchange as a modal dialog. A failed check
            // also switches automatic sending off.
            string strChkResult = CheckLabelSet();
            if (strChkResult != "设置成功")
            { 
                CMessageBox.Show(strChkResult);

                LabelCtrlSend = false;
                return;
            }
            DataExchange dctv = new DataExchange();
            dctv.ShowDialog();
        }

        /// <summary>
        /// 最小化按钮命令
        /// </summary>
        /// <param name="obj"></param>
        private void MinimizedCommandEvent(object obj)
        {
            LabelWindowstate = WindowState.Minimized;
        }

        private void ControlCenterCommandEvent(object obj)
        {
            // Shows the queue view and hides the settings view.
            GrdSetVisibility = System.Windows.Visibility.Collapsed;
            GrdCenterVisibility = System.Windows.Visibility.Visible;
        }

        private void ControlSetCommandEvent(object obj)
        {
            // Shows the settings view and hides the queue view.
            GrdSetVisibility = System.Windows.Visibility.Visible;
            GrdCenterVisibility = System.Windows.Visibility.Collapsed;
        }
       
        /// <summary>
        /// Saves the label settings as parameter rows and refreshes the token for the type. It then
        /// rewrites the copy script and rechecks the settings. On success, sending switches on and
        /// the view returns to the queue.
        /// </summary>
        private void SaveParamCommandEvent(object obj)
        {
            List<t_bi_parameter_Model> arrParamList = new List<t_bi_parameter_Model>();

            // Each row holds sid, spid, the key, the current value and a fixed last argument such
            // as "NONE", "", "0" or "5".
            arrParamList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "ElecLabelType", CurrSystemParam.ElecLabelType, "NONE"));
            arrParamList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "ElecLabelAccount", CurrSystemParam.ElecLabelAccount, ""));
            arrParamList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "ElecLabelStoreCode", CurrSystemParam.ElecLabelStoreCode, ""));
            arrParamList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "ElecLabelAppKey", CurrSystemParam.ElecLabelAppKey, ""));
            arrParamList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "ElecLabelUpLoadPath", CurrSystemParam.ElecLabelUpLoadPath, ""));
            arrParamList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "SiFeiLabelSendURL", CurrSystemParam.SiFeiLabelSendURL, ""));
            //上传电子标签的促销限制
            arrParamList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "OnlyCtrlElecProduct", CurrSystemParam.OnlyCtrlElecProduct, ""));
            //汉朔
            arrParamList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "HanShuoLabelSendURL", CurrSystemParam.HanShuoLabelSendURL, "https://ps-lumina-integration.hanshow.com/prismart/integration"));
            //汉朔
            arrParamList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "HanShuoCertPass", CurrSystemParam.HanShuoCertPass, "<HANSHUO_CERT_PASSWORD>"));
            //智控
            arrParamList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "ZhiKongLabelSendURL", CurrSystemParam.ZhiKongLabelSendURL, ""));
            arrParamList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "ZhiKongAgencyId", CurrSystemParam.ZhiKongAgencyId, ""));
            arrParamList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "ZhiKongMerchantId", CurrSystemParam.ZhiKongMerchantId, ""));
            //旭龙
            arrParamList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "ElecLabelUserPsw", CurrSystemParam.ElecLabelUserPsw, ""));
            arrParamList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "ElecLabelUserKey", CurrSystemParam.ElecLabelUserKey, ""));
            //保资
            arrParamList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "BaoZiLabelSendURL", CurrSystemParam.BaoZiLabelSendURL, ""));
            arrParamList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "UploadElecProductLog", CurrSystemParam.UploadElecProductLog, "0"));
            arrParamList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "AutoInvalidPromotionDays", CurrSystemParam.AutoInvalidPromotionDays, "5"));

            //智控打印价签半称重的判定
            arrParamList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "ElecZhiKongProPriceHalf", CurrSystemParam.ElecZhiKongProPriceHalf, "0"));
            //汉朔价签半称重的判定
            arrParamList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "WeightPriceHalf", CurrSystemParam.WeightPriceHalf, "0"));
            // 启动时只读取系统参数类型的行
            arrParamList.ForEach(c => c.type = Constants.SYS_PARAMETER);
            CompareSynBusiness ActSyncBus = new CompareSynBusiness();
            // All rows are written in one call before tokens are fetched, so the token requests
            // use the values just saved in CurrSystemParam and Program.systemParam.
            ActSyncBus.UpdateParameter(arrParamList);

            // Fetches a new ZhiKong token so a changed account or password takes effect without a
            // restart.
            if (CurrSystemParam.ElecLabelType == "智控")
            {
                this.GetZhiKongToken();
                if (string.IsNullOrWhiteSpace(CommBusiness.sZhiKongToken))
                {
                    CMessageBox.Show("获取鉴权参数失败,请检查智控价签参数设置！");
                }
            }

            if (Program.systemParam.ElecLabelType == "旭龙")
            {
                // Registers again and fetches a new XuLong token, as at startup.
                this.GetXuLongToken();
                if (string.IsNullOrWhiteSpace(CommBusiness.sXuLongToken))
                {
                    CMessageBox.Show("获取鉴权参数失败,请重新登录软件！");
                }
            }

            // Rebuilt with CurrSystemParam.ElecLabelUpLoadPath, so a changed path takes effect for
            // the next XiaoFei send.
            string strBatExeInfo = "";
            strBatExeInfo += "@ECHO OFF\r\n";
            strBatExeInfo += "set \"apppath=" + System.AppDomain.CurrentDomain.BaseDirectory + "ElecLabelData\\" + "\"\r\n";
            strBatExeInfo += "set \"servpath=" + CurrSystemParam.ElecLabelUpLoadPath + "\"\r\n";
            strBatExeInfo += "XCOPY \"%apppath%*.*\" \"%servpath%\" /s /h /d /c /y " + "\r\n";
            strBatExeInfo += "echo 文件传送完毕";
            if (!string.IsNullOrWhiteSpace(strBatExeInfo))
            {
                byte[] byteArray = Encoding.GetEncoding("gb2312").GetBytes(strBatExeInfo);
                FileStream fs = new FileStream(System.AppDomain.CurrentDomain.BaseDirectory + "labelsendexe.bat", FileMode.Create);
                fs.Write(byteArray, 0, byteArray.Length);
                fs.Close();
                fs.Dispose();
            }

            // The check runs after saving. A failing check shows its message, and the settings
            // view and sending state stay as they were.
            string strChkResult = CheckLabelSet();
            if (strChkResult == "设置成功")
            {                
                CMessageBox.ShowOK("保存成功！");

                LabelCtrlSend = true;

                GrdSetVisibility = System.Windows.Visibility.Collapsed;
                GrdCenterVisibility = System.Windows.Visibility.Visible;
            }
            else
            {
                CMessageBox.Show(strChkResult);
            }
        }

        private void BackCommandEvent(object obj)
        {
            // Leaves settings without saving; edited values remain in CurrSystemParam in memory.
            GrdSetVisibility = System.Windows.Visibility.Collapsed;
            GrdCenterVisibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Writes the chosen folder into CommBusiness.systemParam.ElecLabelUpLoadPath. Cancelling
        /// the dialog changes nothing.
        /// </summary>
        private void SelectPathCommandEvent(object obj)
        {
            string foldPath = string.Empty;
            FolderBrowserDialog m_Dialog = new FolderBrowserDialog();
            if (m_Dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                foldPath = m_Dialog.SelectedPath;
                CommBusiness.systemParam.ElecLabelUpLoadPath = foldPath;
            }
        }

        /// <summary>
        /// 选择电子标签供应商变更事件
        /// </summary>
        /// <param name="obj"></param>
        private void LabelSelectionChangedCommandEvent(object obj)
        {
            // Same panel and caption mapping as InitElecLabelShow, driven by the type currently
            // chosen in CurrSystemParam.
            switch (CurrSystemParam.ElecLabelType)
            {
                case "汉朔":
                case "汉朔-prismart-http":
                    ZhiKongVisibility = System.Windows.Visibility.Collapsed;
                    BaoZiVisibility = System.Windows.Visibility.Collapsed;
                    HanShuoVisibility = System.Windows.Visibility.Visible;
                    XiaoFeiVisibility = System.Windows.Visibility.Collapsed;
                    SiFeiVisibility = System.Windows.Visibility.Collapsed;
                    ElecLabelAccountText = "客 户 号:";
                    ElecLabelStoreCodeText = "门 店 号:";
                    WeightPriceHalfVisibility = System.Windows.Visibility.Visible;
                    break;
                case "小飞":
                    ZhiKongVisibility = System.Windows.Visibility.Collapsed;
                    HanShuoVisibility = System.Windows.Visibility.Collapsed;
                    XiaoFeiVisibility = System.Windows.Visibility.Visible;
                    SiFeiVisibility = System.Windows.Visibility.Collapsed;
                    BaoZiVisibility = System.Windows.Visibility.Collapsed;
                    WeightPriceHalfVisibility = System.Windows.Visibility.Collapsed;
                    break;
                case "思飞":
                    ZhiKongVisibility = System.Windows.Visibility.Collapsed;
                    HanShuoVisibility = System.Windows.Visibility.Visible;
                    XiaoFeiVisibility = System.Windows.Visibility.Collapsed;
                    SiFeiVisibility = System.Windows.Visibility.Visible;
                    BaoZiVisibility = System.Windows.Visibility.Collapsed;
                    ElecLabelAccountText = "商户代码:";
                    ElecLabelStoreCodeText = "分店代码:";
                    WeightPriceHalfVisibility = System.Windows.Visibility.Collapsed;
                    break;
                case "商米":
                    ZhiKongVisibility = System.Windows.Visibility.Collapsed;
                    HanShuoVisibility = System.Windows.Visibility.Visible;
                    XiaoFeiVisibility = System.Windows.Visibility.Collapsed;
                    SiFeiVisibility = System.Windows.Visibility.Collapsed;
                    BaoZiVisibility = System.Windows.Visibility.Collapsed;
                    ElecLabelAccountText = "门 店 ID:";
                    ElecLabelStoreCodeText = "门店编码:";
                    WeightPriceHalfVisibility = System.Windows.Visibility.Collapsed;
                    break;
                case "智控":
                    ZhiKongVisibility = System.Windows.Visibility.Visible;
                    HanShuoVisibility = System.Windows.Visibility.Collapsed;
                    XiaoFeiVisibility = System.Windows.Visibility.Collapsed;
                    SiFeiVisibility = System.Windows.Visibility.Collapsed;
                    BaoZiVisibility = System.Windows.Visibility.Collapsed;
                    ElecLabelAccountText = "用户账号:";
                    ElecLabelStoreCodeText = "门 店 ID:";
                    WeightPriceHalfVisibility = System.Windows.Visibility.Collapsed;
                    break;
                case "保资":
                    BaoZiVisibility = System.Windows.Visibility.Visible;
                    ZhiKongVisibility = System.Windows.Visibility.Collapsed;
                    HanShuoVisibility = System.Windows.Visibility.Collapsed;
                    XiaoFeiVisibility = System.Windows.Visibility.Collapsed;
                    SiFeiVisibility = System.Windows.Visibility.Collapsed;
                    ElecLabelAccountText = "用户账号:";
                    ElecLabelStoreCodeText = "门店token:";
                    WeightPriceHalfVisibility = System.Windows.Visibility.Collapsed;
                    break;
                case "胖柚":
                    BaoZiVisibility = System.Windows.Visibility.Visible;
                    ZhiKongVisibility = System.Windows.Visibility.Collapsed;
                    HanShuoVisibility = System.Windows.Visibility.Collapsed;
                    XiaoFeiVisibility = System.Windows.Visibility.Collapsed;
                    SiFeiVisibility = System.Windows.Visibility.Collapsed;
                    ElecLabelAccountText = "门店编码:";
                    ElecLabelStoreCodeText = "终端号(可选):";
                    WeightPriceHalfVisibility = System.Windows.Visibility.Collapsed;
                    break;
                case "易捷通":
                    BaoZiVisibility = System.Windows.Visibility.Visible;
                    ZhiKongVisibility = System.Windows.Visibility.Collapsed;
                    HanShuoVisibility = System.Windows.Visibility.Collapsed;
                    XiaoFeiVisibility = System.Windows.Visibility.Collapsed;
                    SiFeiVisibility = System.Windows.Visibility.Collapsed;
                    ElecLabelAccountText = "app_id:";
                    ElecLabelStoreCodeText = "app_secret:";
                    WeightPriceHalfVisibility = System.Windows.Visibility.Collapsed;
                    break;
                case "旭龙":
                    BaoZiVisibility = System.Windows.Visibility.Visible;
                    ZhiKongVisibility = System.Windows.Visibility.Collapsed;
                    HanShuoVisibility = System.Windows.Visibility.Collapsed;
                    XiaoFeiVisibility = System.Windows.Visibility.Collapsed;
                    SiFeiVisibility = System.Windows.Visibility.Collapsed;
                    ElecLabelAccountText = "uid:";
                    ElecLabelStoreCodeText = "sid:";
                    WeightPriceHalfVisibility = System.Windows.Visibility.Collapsed;
                    break;
                default:
                    ZhiKongVisibility = System.Windows.Visibility.Collapsed;
                    HanShuoVisibility = System.Windows.Visibility.Collapsed;
                    XiaoFeiVisibility = System.Windows.Visibility.Collapsed;
                    SiFeiVisibility = System.Windows.Visibility.Collapsed;
                    BaoZiVisibility = System.Windows.Visibility.Collapsed;
                    ElecLabelAccountText = "客 户 号:";
                    ElecLabelStoreCodeText = "门 店 号:";
                    WeightPriceHalfVisibility = System.Windows.Visibility.Collapsed;
                    break;
            }
        }

        /// <summary>
        /// 开机自动运行数据监控程序命令
        /// </summary>
        /// <param name="obj"></param>
        private void AutoStartCommandEvent(object obj)
        {
            // Registers or removes autostart first. The flag is saved to the database only when
            // that call does not return -2, so a failure leaves the stored flag as it was.
            if (AutoStartCtrl == "1")
            {
                if (CommBusiness.AutoInitStartLabelSendExe() == -2)
                {
                    CMessageBox.Show("“开机自动运行数据监控程序”参数保存失败！请将Windows用户权限设置为管理员，并关闭杀毒软件后再设置！");
                    return;
                }
            }
            else
            {
                if (CommBusiness.CancelAutoInitStartLabelSendExe() == -2)
                {
                    CMessageBox.Show("“开机自动运行数据监控程序”参数保存失败！请将Windows用户权限设置为管理员，并关闭杀毒软件后再设置！");
                    return;
                }
            }
            DBBusiness.UpdateLabelAutoStartFlag(AutoStartCtrl);
        }

        /// <summary>
        /// Delegate type used to run both version checks through BeginInvoke.
        /// </summary>
        private delegate BusunessResult CheckVerHandler();
        private BusunessResult CheckVersion()
        {
            // Sends the dot-free version number built in the constructor, together with "10000".
            return ClientSynBusiness.getAllVersion(intCurrentVer.ToString(), "10000");
        }
        /// <summary>
        /// Completion callback, run on a pool thread. EndInvoke on the delegate that was started
        /// returns the result. ArrayData[0] is the formal list and [1] the test list. Each entry's
        /// notes come from allupdateinfo when IsMiniVerion is "1", otherwise from jdupdateinfo,
        /// split on ';' into lines, e.g. "a;b" gives "a\r\nb\r\n".
        /// </summary>
        private void checkVersionAsyncCallBack(IAsyncResult result)
        {
            // 获取异步调用方式签名的方法的返回值
            BusunessResult response = ((CheckVerHandler)((System.Runtime.Remoting.Messaging.AsyncResult)result).AsyncDelegate).EndInvoke(result);
            formalVersionList.Clear();
            testVersionList.Clear();
            // On failure both lists stay cleared, so FormalVerLog ends empty and TestVerLog shows
            // the not-released text.
            if (response != null && response.Success)
            {
                object[] ob = response.ArrayData;
                formalVersionList = (List<sys_version_Model>)ob[0];
                testVersionList = (List<sys_version_Model>)ob[1];
            }

            FormalVerLog = "";

            foreach (sys_version_Model itemModel in formalVersionList)
            {
                string allupdateinfos = "";
                if (CommBusiness.IsMiniVerion == "1")
                {
                    allupdateinfos = itemModel.allupdateinfo;
                }
                else
                {
                    allupdateinfos = itemModel.jdupdateinfo;
                }
                if (!string.IsNullOrWhiteSpace(allupdateinfos))
                {
                    foreach (string allupdateinfoitem in allupdateinfos.Split(';'))
                    {
                        FormalVerLog += allupdateinfoitem + "\r\n";
                    }
                }
            }

            TestVerLog = "";

            // An empty test list is shown as "latest test build not released" rather than as blank
            // text.
            if (testVersionList != null && testVersionList.Count > 0)
            {
                foreach (sys_version_Model itemModel in testVersionList)
                {
                    string allupdateinfos = "";
                    if (CommBusiness.IsMiniVerion == "1")
                    {
                        allupdateinfos = itemModel.allupdateinfo;
                    }
                    else
                    {
                        allupdateinfos = itemModel.jdupdateinfo;
                    }
                    if (!string.IsNullOrWhiteSpace(allupdateinfos))
                    {
                        foreach (string allupdateinfoitem in allupdateinfos.Split(';'))
                        {
                            TestVerLog += allupdateinfoitem + "\r\n";
                        }
                    }
                }
            }
            else
            {
                TestVerLog = "最新体验版本未发布";
            }
        }

        private BusunessResult CheckLastestVersion()
        {
            return ClientSynBusiness.getLastestVersion("10000");
        }
        /// <summary>
        /// Completion callback for the latest builds. ArrayData[0] is the formal build and [1] the
        /// test build. A null entry hides its download button, and a value shows it with its
        /// default text.
        /// </summary>
        private void checkLastestVersionAsyncCallBack(IAsyncResult result)
        {
            // 获取异步调用方式签名的方法的返回值
            BusunessResult response = ((CheckVerHandler)((System.Runtime.Remoting.Messaging.AsyncResult)result).AsyncDelegate).EndInvoke(result);
            this.lastestTestVersion = null;
            this.lastestFormalVersion = null;
            if (response != null && response.Success)
            {
                object[] ob = response.ArrayData;
                lastestFormalVersion = (sys_version_Model)ob[0];
                lastestTestVersion = (sys_version_Model)ob[1];
            }
            if (lastestFormalVersion == null)
            {
                LastestFormalButtonVisibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                LastestFormalButtonText = "下载 正式版";
                LastestFormalButtonVisibility = System.Windows.Visibility.Visible;
            }
            if (lastestTestVersion == null)
            {
                LastestTestButtonVisibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                LastestTestButtonText = "下载 体验版";
                LastestTestButtonVisibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// 更新正式版
        /// </summary>
        /// <param name="obj"></param>
        private void updateFormalCommand(object obj)
        {
            updateCommand("F");
        }

        private void updateTestCommand(object obj)
        {
            updateCommand("T");
        }

        /// <summary>
        /// "F" selects the latest formal build, and any other text the latest test build. The
        /// method stops when offline, when no such build is known, or when the user declines.
        /// Otherwise it copies the version into a versioninfo and opens UpdateLoading through the
        /// dispatcher.
        /// </summary>
        private void updateCommand(string type)
        {
            if (!Program.systemParam.IsOnline)
            {
                CMessageBox.Show(Constants.OfflineExecutionWaning);
                return;
            }
            sys_version_Model copyVersion = null;
            if (type == "F")
            {
                if (lastestFormalVersion == null)
                {
                    CMessageBox.Show("没有要更新的正式版");
                    return;
                }
                copyVersion = lastestFormalVersion.DeepClone();
            }
            else
            {
                if (lastestTestVersion == null)
                {
                    CMessageBox.Show("没有要更新的体验版");
                    return;
                }
                copyVersion = lastestTestVersion.DeepClone();
            }

            if (CMessageBox.Show("确定下载更新吗？", "版本更新", CMessageBoxButton.YesNO) != CMessageBoxResult.Yes)
            {
                return;
            }

            var downVersion = new versioninfo();
            // vcode must convert to an int, or Convert.ToInt32 throws before the update window
            // opens.
            downVersion.vcode = Convert.ToInt32(copyVersion.vcode);
            downVersion.vname = copyVersion.cname;
            downVersion.updateaddress = copyVersion.updateaddress;
            downVersion.forceupdate = copyVersion.forceupdate;
            downVersion.remark = copyVersion.memo;
            downVersion.updateinfo = copyVersion.updateinfo;

            // BeginInvoke queues the window creation on the UI dispatcher and returns without
            // waiting.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                UpdateLoading vup = new UpdateLoading(downVersion);
                vup.Show();
            }));
        }

        private void moreLogCommand(object obj)
        {
            // Opens Constants.ZMLOG_URI through Process.Start.
            System.Diagnostics.Process.Start(Constants.ZMLOG_URI);
        }
        #endregion
    }
}
