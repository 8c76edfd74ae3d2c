/*
 * Drives a WPF screen that lists queued electronic shelf-label rows, sends unsent rows on a timer
 * to the label system named by ElecLabelType, and holds the settings, paging and version-update
 * panels. The constructor wires the commands, starts two asynchronous version queries when online,
 * writes labelsendexe.bat, validates the settings with CheckLabelSet and loads the first grid
 * page. A one-second DispatcherTimer refreshes the clock texts. On every fifth tick, or every
 * tenth for the file-copy type whose branch calls XiaoFeiLabelUpdateALL, it starts BWUpdateData
 * while LabelCtrlSend is on. DoWork stamps statuses onto CurrLabelSendQueueList and
 * RunWorkerCompleted writes them back. The query methods fill CurrLabelQueueList, ShowPage slices
 * it into CurrShowLabelQueueList, and the paging commands parse the currentPage and totalPage
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using BribeVio.Commands;
using ComBusinessLayer.BaseBusiness;
using SeviceLayer;
using Models.DBModels;
using System.Net.Sockets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
using DralaLio;
using System.Threading;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Windows.Threading;
using System.Windows.Forms;
using System.Security.Principal;
using BribeVio.CommControls.CMessageBox;



namespace BribeVio.ViewModels
{
    public class PosMainViewModel : BaseViewModel
    {
        
        #region 共用属性
        private string m_storename;
        public virtual string storename
        {
            get { return m_storename; }
            set
            {
                m_storename = value;
                RaisePropertyChanged("storename");
            }
        }
        private string m_machno;
        public virtual string machno
        {
            get { return m_machno; }
            set
            {
                m_machno = value;
                RaisePropertyChanged("machno");
            }
        }
        private string m_Operatorname;
        public virtual string Operatorname
        {
            get { return m_Operatorname; }
            set
            {
                m_Operatorname = value;
                RaisePropertyChanged("Operatorname");
            }
        }
        private string m_SearchText = "";
        public virtual string SearchText
        {
            get { return m_SearchText; }
            set
            {
                m_SearchText = value;
                RaisePropertyChanged("SearchText");
            }
        }
        private string m_currentPage;
        public virtual string currentPage
        {
            get { return m_currentPage; }
            set
            {
                m_currentPage = value;
                RaisePropertyChanged("currentPage");
            }
        }
        private string m_totalPage;
        public virtual string totalPage
        {
            get { return m_totalPage; }
            set
            {
                m_totalPage = value;
                RaisePropertyChanged("totalPage");
            }
        }
        private string m_MiniVerFlagText = "标准版";
        public virtual string MiniVerFlagText
        {
            get { return m_MiniVerFlagText; }
            set
            {
                m_MiniVerFlagText = value;
                RaisePropertyChanged("MiniVerFlagText");
            }
        }
         
        /// <summary>
        /// The initial text must match one of the entries built by GetStatuList and one of the
        /// cases in the QueryCommandEvent switch. This initial value maps to status code 99, which
        /// is passed to the queue query for "all statuses".
        /// </summary>
        private string m_qryStatu = "全部状态";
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
        private Boolean m_ElecTopMost = true;
        public Boolean ElecTopMost
        {
            get { return m_ElecTopMost; }
            set
            {
                m_ElecTopMost = value;
                RaisePropertyChanged("ElecTopMost");
            }
        }
        /// <summary>
        /// The getter ignores m_CtrlStatus and derives its text only from m_LabelCtrlSend. The
        /// displayed status therefore follows LabelCtrlSend, whose setter raises the change
        /// notification for this property.
        /// </summary>
        private string m_CtrlStatus = "未开启";            
        public virtual string CtrlStatus
        {
            get
            {
                if (m_LabelCtrlSend)
                {
                    return "监控中";
                }
                else
                {
                    return "未开启";
                }
            }
            set
            {
                m_CtrlStatus = value;
                RaisePropertyChanged("CtrlStatus");
            }
        }
        private string m_DateTimeShorttimeText;
        public string DateTimeShorttimeText
        {
            get { return m_DateTimeShorttimeText; }
            set
            {
                m_DateTimeShorttimeText = value;
                RaisePropertyChanged("DateTimeShorttimeText");
            }
        }
        private string m_DateTimeShortDateText;
        public string DateTimeShortDateText
        {
            get { return m_DateTimeShortDateText; }
            set
            {
                m_DateTimeShortDateText = value;
                RaisePropertyChanged("DateTimeShortDateText");
            }
        }
        private string m_DateTimeWeekText;
        public string DateTimeWeekText
        {
            get { return m_DateTimeWeekText; }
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
        #endregion 共用属性
        #region 中部
        /// <summary>
        /// "1" means start-with-Windows is enabled. The constructor loads this value through
        /// DBBusiness.GetLabelAutoStartFlag, and AutoStartCommandEvent compares it with "1" to
        /// choose between creating and removing the autostart entry.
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

        private Visibility m_GrdCenterVisibility;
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
        /// Gates sending: DateTimedispatcherTimer_Tick starts BWUpdateData only while this is true.
        /// It is set at startup only when CheckLabelSet passes, set again by StartLabelCommandEvent
        /// and by a successful save, and cleared by StopLabelCommandEvent and by the failed checks
        /// in start and upload.
        /// </summary>
        private bool m_LabelCtrlSend= false;
        public bool LabelCtrlSend
        {
            get { return m_LabelCtrlSend; }
            set
            {
                m_LabelCtrlSend = value;
                RaisePropertyChanged("LabelCtrlSend");
                // Raised here as well because CtrlStatus is computed from this flag. Without this
                // call, a binding to CtrlStatus would keep showing the old text after the flag
                // changes.
                RaisePropertyChanged("CtrlStatus");
            }
        }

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

        private string m_ElecLabelAccountText= "客 户 号:";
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
        /// Holds the full result of the last query, with recno renumbered from 1. ShowPage reads it
        /// to build each page and to count the pages.
        /// </summary>
        private ObservableCollection<t_label_queue_info_Model> m_CurrLabelQueueList = new ObservableCollection<t_label_queue_info_Model>();
        /// <summary>
        /// Runs one send batch per start. Its handlers are attached at the end of the constructor,
        /// and the tick handler checks IsBusy before calling RunWorkerAsync, so at most one batch
        /// is in flight at a time.
        /// </summary>
        private BackgroundWorker BWUpdateData = new BackgroundWorker();
        /// <summary>
        /// Raises Tick once a second on the UI dispatcher. The same tick drives both the clock
        /// texts and, through BWUpdateDataCount, how often sending is attempted.
        /// </summary>
        private DispatcherTimer DateTimedispatcherTimer = new DispatcherTimer();
        public ObservableCollection<t_label_queue_info_Model> CurrLabelQueueList
        {
            get { return m_CurrLabelQueueList; }
            set
            {
                m_CurrLabelQueueList = value;
                RaisePropertyChanged("CurrLabelQueueList");
                
            }
        }

        /// <summary>
        /// Holds only the rows of the current page. ShowPage replaces it with a new collection on
        /// each call, so bindings receive the change notification rather than per-item updates.
        /// </summary>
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

        /// <summary>
        /// Written by BWUpdateData_DoWork on the worker thread, which also sets sendstatus and
        /// operatetime on its rows, then read by RunWorkerCompleted for the database write-back.
        /// Because the IsBusy check allows one run at a time, the completed handler sees the list
        /// its own DoWork filled.
        /// </summary>
        List<t_label_queue_info_Model> CurrLabelSendQueueList = new List<t_label_queue_info_Model>();        
        
        /// <summary>
        /// Page size used by ShowPage. For example, 45 queued rows give 45 / 20 = 2 with a
        /// remainder, so there are 3 pages and the last one holds 5 rows.
        /// </summary>
        public int Num = 20;

        #endregion 中部
        #region 下部
        private ObservableCollection<object> m_StatuList = new ObservableCollection<object>();
        public ObservableCollection<object> StatuList
        {
            get { return m_StatuList; }
            set { m_StatuList = value; RaisePropertyChanged("StatuList"); }
        }

        /// <summary>
        /// Bound to the settings panel. The constructor assigns Program.systemParam to it, and
        /// CheckLabelSet, DoWork and SaveParamCommandEvent all read their label settings from here.
        /// </summary>
        private Models.DBModels.SystemParam m_CurrSystemParam = new Models.DBModels.SystemParam();
        public Models.DBModels.SystemParam CurrSystemParam
        {
            get { return m_CurrSystemParam; }
            set { m_CurrSystemParam = value; RaisePropertyChanged("CurrSystemParam"); }
        }
        #endregion   下部
        #region 版本更新
        //本地软件版本

        private String m_CurrentVerText = "";
        public String CurrentVerText
        {
            get { return m_CurrentVerText; }
            set
            {
                m_CurrentVerText = value;
                RaisePropertyChanged("CurrentVerText");
            }
        }

        private String m_TestVerLog = "";
        public String TestVerLog
        {
            get { return m_TestVerLog; }
            set
            {
                m_TestVerLog = value;
                RaisePropertyChanged("TestVerLog");
            }
        }

        private String m_FormalVerLog = "";
        public String FormalVerLog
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

        private List<sys_version_Model> testVersionList = new List<sys_version_Model>();
        private List<sys_version_Model> formalVersionList = new List<sys_version_Model>();
        private String CurrentVer = "";
        private int intCurrentVer;

        /// <summary>
        /// Cached results of checkLastestVersionAsyncCallBack. updateCommand downloads from these,
        /// and a null value shows the "nothing to update" message for that channel.
        /// </summary>
        private sys_version_Model lastestTestVersion;
        private sys_version_Model lastestFormalVersion;

        #endregion

        #region 命令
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
        #endregion


        public PosMainViewModel()
        {
            // Must run before anything else in the constructor, because CheckLabelSet, the send
            // handlers and the save command all read CurrSystemParam.
            CurrSystemParam = Program.systemParam;
            #region 版本更新            
            this.UpdateFormalCommand = new DelegateCommand(updateFormalCommand);
            this.UpdateTestCommand = new DelegateCommand(updateTestCommand);
            this.MoreLogCommand = new DelegateCommand(moreLogCommand);
            this.gxCommand = new DelegateCommand(GxCommand);
            CurrentVer = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            intCurrentVer = int.Parse(CurrentVer.Replace(".", ""));
            CurrentVerText = CurrentVer.Substring(0, CurrentVer.LastIndexOf("."));
            // Both queries run through asynchronous delegate invocation and are not awaited, so
            // the constructor continues at once. Each callback runs after its query finishes,
            // calls EndInvoke there, and then sets the version-log text or the button visibility.
            if (Program.systemParam.IsOnline)
            {
                CheckVerHandler cVerhandler = new CheckVerHandler(CheckVersion);
                cVerhandler.BeginInvoke(new AsyncCallback(checkVersionAsyncCallBack), null);
                CheckVerHandler cLastestVerhandler = new CheckVerHandler(CheckLastestVersion);
                cLastestVerhandler.BeginInvoke(new AsyncCallback(checkLastestVersionAsyncCallBack), null);
            }
            #endregion 版本更新
            ButtonExitCommand = new DelegateCommand(ButtonExitCommandEvent);
            QueryCommand = new DelegateCommand(QueryCommandEvent);
            FirstPageCommand = new DelegateCommand(FirstPageCommandEvent);
            PriorPageCommand = new DelegateCommand(PriorPageCommandEvent);
            NextPageCommand = new DelegateCommand(NextPageCommandEvent);
            LastPageCommand = new DelegateCommand(LastPageCommandEvent);
            AutoStartCommand=new DelegateCommand(AutoStartCommandEvent);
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
            #region 生成批处理文件
            // Builds the batch script used by the file-copy label type. It copies ElecLabelData
            // under the app folder to the upload path: /s includes subfolders, /h includes hidden
            // and system files, /d copies only newer files, /c continues after errors, and /y
            // suppresses overwrite prompts.
            string fileContent = "";
            fileContent += "@ECHO OFF\r\n";
            fileContent += "set \"apppath=" + AppDomain.CurrentDomain.BaseDirectory + "ElecLabelData\\" + "\"\r\n";
            fileContent += "set \"servpath=" + Program.systemParam.ElecLabelUpLoadPath + "\"\r\n";
            fileContent += "XCOPY \"%apppath%*.*\" \"%servpath%\" /s /h /d /c /y \r\n";
            fileContent += "echo 文件传送完毕";
            if (!string.IsNullOrWhiteSpace(fileContent))
            {
                // The script is written as gb2312 bytes. FileMode.Create replaces any earlier
                // labelsendexe.bat in the application folder, and SaveParamCommandEvent rewrites
                // it in the same way whenever settings are saved.
                byte[] buffer = System.Text.Encoding.GetEncoding("gb2312").GetBytes(fileContent);
                FileStream fs = new FileStream(AppDomain.CurrentDomain.BaseDirectory + "labelsendexe.bat", FileMode.Create);
                fs.Write(buffer, 0, buffer.Length);
                fs.Close();
                fs.Dispose();
            }
            #endregion
            
            // Fills the status-bar text, sets which label-specific fields are visible and sets
            // their captions before the panels are first shown.
            GetTopMessage();
            InitElecLabelShow();
            // A DispatcherTimer raises Tick on this same dispatcher thread, so no tick can run
            // before the constructor returns. This means the worker handlers attached further down
            // are always in place before the first send attempt.
            DateTimedispatcherTimer.Tick += new EventHandler(DateTimedispatcherTimer_Tick);
            DateTimedispatcherTimer.Interval = new TimeSpan(0, 0, 1);
            DateTimedispatcherTimer.Start();
            StatuList = GetStatuList();
            MiniVerFlagText = CommBusiness.GetVerionText();
            // The one check result decides two things: the settings panel opens instead of the
            // grid when settings are incomplete, and LabelCtrlSend starts true only when the check
            // passes.
            string strSetResult = CheckLabelSet();
            if (strSetResult != "设置成功")
            {
                GrdSetVisibility = System.Windows.Visibility.Visible;
                GrdCenterVisibility = System.Windows.Visibility.Collapsed;
            }
            // The default range is the whole current day, from 00:00:00 to 23:59:59.
            // QueryCommandEvent later moves the start to 00:00:01.
            StartTime = System.DateTime.Today;
            EndTime = System.DateTime.Today.AddDays(1).AddSeconds(-1);
            AutoStartCtrl = DBBusiness.GetLabelAutoStartFlag();
            if (strSetResult != "设置成功")
            {
                LabelCtrlSend = false;
            }
            else
            {
                LabelCtrlSend = true;
            }
            // Required because RunWorkerCompleted calls CancelAsync, and BackgroundWorker throws
            // InvalidOperationException from CancelAsync when cancellation support is off.
            BWUpdateData.WorkerSupportsCancellation = true;
            BWUpdateData.DoWork += new DoWorkEventHandler(BWUpdateData_DoWork);
            BWUpdateData.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BWUpdateData_RunWorkerCompleted);
            // Runs the first query with StartTime, EndTime and qryStatu already set above, which
            // also sets currentPage and totalPage for the paging commands.
            QueryCommandEvent(null);
        }


        #region 版本更新相关

        /// <summary>
        /// Opens the ZMLabelpdateVer window modally, so this call blocks until the window is
        /// closed.
        /// </summary>
        private void GxCommand(object obj)
        {
            BribeVio.UI.ZMLabelpdateVer zmUC = new BribeVio.UI.ZMLabelpdateVer();
            zmUC.ShowDialog();
        }

        /// <summary>
        /// Both version queries share this signature. That lets each callback cast
        /// AsyncResult.AsyncDelegate back to CheckVerHandler and call EndInvoke on it.
        /// </summary>
        private delegate BusunessResult CheckVerHandler();

        private BusunessResult CheckVersion()
        {
            // Sends the current numeric version, as computed in the constructor, together with the
            // fixed argument "10000".
            return ClientSynBusiness.getAllVersion(intCurrentVer.ToString(), "10000");
        }

        private void checkVersionAsyncCallBack(IAsyncResult result)
        {
            // EndInvoke returns the query's result, or rethrows any exception the query raised.
            // Nothing in this callback catches that exception.
            CheckVerHandler checkHandler = (CheckVerHandler)((System.Runtime.Remoting.Messaging.AsyncResult)result).AsyncDelegate;
            BusunessResult resul = checkHandler.EndInvoke(result);
            // Both lists are cleared first, so a null or failed result leaves them empty. On
            // success, ArrayData[0] is taken as the formal list and ArrayData[1] as the test list.
            formalVersionList.Clear();
            testVersionList.Clear();
            if (resul != null && resul.Success)
            {
                object[] objs = resul.ArrayData;
                formalVersionList = (List<sys_version_Model>)objs[0];
                testVersionList = (List<sys_version_Model>)objs[1];
            }
            this.FormalVerLog = "";
            foreach (sys_version_Model versionModel in formalVersionList)
            {
                string updateInfoText = "";
                // When IsMiniVerion is "1", allupdateinfo is used; otherwise jdupdateinfo is used.
                // The test-version loop below makes the same choice.
                if (CommBusiness.IsMiniVerion == "1")
                    updateInfoText = versionModel.allupdateinfo;
                else
                    updateInfoText = versionModel.jdupdateinfo;
                if (!string.IsNullOrWhiteSpace(updateInfoText))
                {
                    // Each semicolon-separated entry becomes its own line. For example, "a;b"
                    // appends "a\r\nb\r\n", and a trailing semicolon adds an empty line.
                    string[] updateInfos = updateInfoText.Split(';');
                    foreach (string logInfo in updateInfos)
                    {
                        this.FormalVerLog = this.FormalVerLog + logInfo + "\r\n";
                    }
                }

            }
            this.TestVerLog = "";
            // Unlike the formal loop, this branch handles a null or empty test list by showing a
            // placeholder text. An empty formal list simply leaves FormalVerLog as "".
            if (testVersionList != null && testVersionList.Count > 0)
            {
                foreach (sys_version_Model versionModel in testVersionList)
                {
                    string updateInfoText = "";
                    if (CommBusiness.IsMiniVerion == "1")
                        updateInfoText = versionModel.allupdateinfo;
                    else
                        updateInfoText = versionModel.jdupdateinfo;
                    if (!string.IsNullOrWhiteSpace(updateInfoText))
                    {
                        string[] updateInfos = updateInfoText.Split(';');
                        foreach (string logInfo in updateInfos)
                        {
                            this.TestVerLog = this.TestVerLog + logInfo + "\r\n";
                        }
                    }
                }
            }
            else
            {
                this.TestVerLog = "最新体验版本未发布";
            }

        }

        private BusunessResult CheckLastestVersion()
        {
            return ClientSynBusiness.getLastestVersion("10000");
        }

        private void checkLastestVersionAsyncCallBack(IAsyncResult result)
        {
            CheckVerHandler checkHandler = (CheckVerHandler)((System.Runtime.Remoting.Messaging.AsyncResult)result).AsyncDelegate;
            BusunessResult resul = checkHandler.EndInvoke(result);
            // Both caches are reset before the result is read, so a failed or null result hides
            // both download buttons through the checks below.
            lastestTestVersion = null;
            lastestFormalVersion = null;
            if (resul != null && resul.Success)
            {
                object[] objs = resul.ArrayData;
                // ArrayData[0] is the latest formal version and ArrayData[1] is the latest test
                // version. Either may be null, which hides only that channel's button.
                lastestFormalVersion = (sys_version_Model)objs[0];
                lastestTestVersion = (sys_version_Model)objs[1];
            }
            if (lastestFormalVersion == null)
            {
                this.LastestFormalButtonVisibility = Visibility.Collapsed;
            }
            else
            {
                this.LastestFormalButtonText = "下载 正式版";
                this.LastestFormalButtonVisibility = Visibility.Visible;
            }
            if (lastestTestVersion == null)
            {
                this.LastestTestButtonVisibility = Visibility.Collapsed;
            }
            else
            {
                this.LastestTestButtonText = "下载 体验版";
                this.LastestTestButtonVisibility = Visibility.Visible;
            }

        }

        /// <summary>
        /// 下载正式版
        /// </summary>
        /// <param name="obj"></param>
        private void updateFormalCommand(object obj)
        {
            updateCommand("F");           
        }
        /// <summary>
        /// 下载体验版
        /// </summary>
        /// <param name="obj"></param>
        private void updateTestCommand(object obj)
        {
            updateCommand("T");            
        }

       
        
        /// <summary>
        /// 版本更新下载命令
        /// </summary>
        /// <param name="type">F-正式 T-测试</param>
        private void updateCommand(string type)
        {
            // Offline mode stops the update before any version lookup, showing
            // Constants.OfflineExecutionWaning instead.
            if (!Program.systemParam.IsOnline)
            {
                CMessageBox.Show(Constants.OfflineExecutionWaning, 0, "");
                return;
            }
            sys_version_Model versionModel=null;
            // Only "F" selects the formal channel; any other value takes the test channel.
            if (type == "F")
                if (lastestFormalVersion == null)
                {
                    CMessageBox.Show("没有要更新的正式版", 0, "");
                    return;
                }
                else
                {
                    // Works on a DeepClone of the cached model. This branch is reached only when
                    // the cache is not null.
                    versionModel = lastestFormalVersion.DeepClone();
                }
            else
                if (lastestTestVersion == null)
                {
                    CMessageBox.Show("没有要更新的体验版", 0, "");
                    return;
                }
                else
                {
                    versionModel = lastestTestVersion.DeepClone();
                }
            //提示 
            if (CMessageBox.Show("确定下载更新吗？", "版本更新", CMessageBoxButton.YesNO) != CMessageBoxResult.Yes)
            {
                return;
            }
            //需要更新            
            Models.DBModels.versioninfo downVersion = new Models.DBModels.versioninfo();

            // Copies the fields into a versioninfo record. Note the renames: cname becomes vname
            // and memo becomes remark. vcode goes through Convert.ToInt32.
            downVersion.vcode = Convert.ToInt32(versionModel.vcode);
            downVersion.vname = versionModel.cname;
            downVersion.updateaddress = versionModel.updateaddress;
            downVersion.forceupdate = versionModel.forceupdate;
            downVersion.remark = versionModel.memo;
            downVersion.updateinfo = versionModel.updateinfo;
            // The loading window is created and shown on the application dispatcher through
            // BeginInvoke, so updateCommand returns before it appears. The window is non-modal and
            // set Topmost.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                BribeVio.UI.UpdateLoading loading = new BribeVio.UI.UpdateLoading(downVersion);
                loading.Topmost = true;
                loading.Show();
            }));

        }
        /// <summary>
        /// 查看日志命令事件
        /// </summary>
        /// <param name="obj">命令参数</param>
        private void moreLogCommand(object obj)
        {
            // Passes Constants.ZMLOG_URI to Process.Start, which opens it through the shell.
            Process.Start(Constants.ZMLOG_URI);
        }
        #endregion
        /// <summary>
        /// 执行批处理文件
        /// </summary>
        /// <param name="sBatFile"></param>
        private void ExeLabelBatFile(string sBatFile)
        {
            // Starts the script with no shell and no window and does not wait for it to exit. The
            // caller cannot see XCOPY's outcome; only a failure to start is caught and logged.
            try
            {
                Process proc = null;
                proc = new Process();
                proc.StartInfo.FileName = sBatFile;
                proc.StartInfo.UseShellExecute = false;
                proc.StartInfo.CreateNoWindow = true;
                proc.Start();
            }
            catch (Exception Ex)
            {
                Log4NetService.NotesToFile("执行批处理文件异常：" + Ex.Message);
            }
        }

        /// <summary>
        /// 更新queueinfo的状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BWUpdateData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // DoWork sets e.Result on both the success and the failure path whenever rows were
            // fetched, so this write-back stores status 1 or -1 for every row of the batch. An
            // empty queue leaves it null and nothing is written. If DoWork threw, the error is
            // logged and nothing is written.
            if (e.Error != null)
            {
                Log4NetService.NotesToFile("发送标签数据异常：" + e.Error.Message);
            }
            else if (e.Result != null)
            {
                comparmSynBusiness.UpdateLabelQueueInfo(CurrLabelSendQueueList);
            }
            ((BackgroundWorker)sender).CancelAsync();
        }
        /// <summary>
        /// 发送队列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BWUpdateData_DoWork(object sender, DoWorkEventArgs e)
        {
            // The batch size depends on the label type: 900, 500 or 300 rows. Any other type uses
            // the unlimited query, but no send branch below matches such a type, so e.Result stays
            // null and nothing is written back.
            if (Program.systemParam.ElecLabelType == "汉朔")
            {
                CurrLabelSendQueueList = labelDBBusiness.QuerySendLabelQueue(900);
            }
            else if (Program.systemParam.ElecLabelType == "思飞")
            {
                CurrLabelSendQueueList = labelDBBusiness.QuerySendLabelQueue(500);
            }
            else if (Program.systemParam.ElecLabelType == "商米")
            {
                CurrLabelSendQueueList = labelDBBusiness.QuerySendLabelQueue(300);
            }
            else
            {
                CurrLabelSendQueueList = labelDBBusiness.QuerySendLabelQueueNoLimit();
            }
            // With an empty queue, the null Result tells RunWorkerCompleted to skip the
            // write-back, and nothing is logged for that tick.
            if (CurrLabelSendQueueList.Count() <= 0)
            {
                e.Result = null;
                return;
            }
            Log4NetService.NotesToFile("发送标签数据...");

            bool sendSuccess = false;
            #region 汉朔
            // Posts one batch to HanShuoLabelSendURL. batchSize is the row count, and batchNo is a
            // 17-digit timestamp down to milliseconds in yyyyMMddHHmmssfff form.
            if (Program.systemParam.ElecLabelType=="汉朔")
            {
                HanShuoLabelInfo hanshuoInfo = new HanShuoLabelInfo();
                hanshuoInfo.storeCode = CurrSystemParam.ElecLabelStoreCode;
                hanshuoInfo.customerStoreCode = CurrSystemParam.ElecLabelAccount;
                hanshuoInfo.batchSize = CurrLabelSendQueueList.Count().ToString();
                hanshuoInfo.batchNo = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                HanShuoLabelDetailInfo hanlabelDetail = new HanShuoLabelDetailInfo();
                foreach (t_label_queue_info_Model item in CurrLabelSendQueueList)
                {
                    hanlabelDetail = new HanShuoLabelDetailInfo();
                    hanlabelDetail.sku = item.productid;
                    hanlabelDetail.itemName = item.name;
                    hanlabelDetail.price1 = item.sellprice;
                    hanlabelDetail.ean = item.barcode;
                    hanlabelDetail.brand = item.brandname;
                    hanlabelDetail.unit = item.unit;
                    hanlabelDetail.placeOfOrigin = item.home;
                    hanlabelDetail.specification = item.size;
                    // promotionprice and mprice1 are read with .Value. A row where either is null
                    // throws InvalidOperationException, which ends DoWork; RunWorkerCompleted then
                    // logs the error and writes no status for the batch.
                    hanlabelDetail.price2 = item.promotionprice.Value;
                    hanlabelDetail.price3 = item.mprice1.Value;
                    // Both promotion fields are set from the same CommBusiness.GetTenTimestamp
                    // value at send time, parsed to long. The row's own promotion times are not
                    // used in this branch.
                    hanlabelDetail.promoDateFrom = long.Parse(CommBusiness.GetTenTimestamp());
                    hanlabelDetail.promoDateTo = long.Parse(CommBusiness.GetTenTimestamp());
                    hanlabelDetail.supprlierCode = item.vendorid;
                    hanlabelDetail.supplierName = item.vendorname;
                    hanlabelDetail.storageLife = item.validday.ToString();
                    hanshuoInfo.items.Add(hanlabelDetail);
                }
                //汉朔 token为空字符串
                string ressult = ClientSynBusiness.SendLabelHttpRequest(Program.systemParam.HanShuoLabelSendURL, this.CurrSystemParam.ElecLabelAccount + "/" + this.CurrSystemParam.ElecLabelStoreCode, hanshuoInfo, "");
                Log4NetService.NotesToFile("发送电子标签数据返回：" + ressult);
                //resultCode  1001 为成功
                JObject jo = null;
                string resultCode = "";
                object useLess = new object();
                // A blank or non-JSON reply leaves jo null. The indexer below then throws, and the
                // catch turns that into a null code. A reply without "resultCode" also fails
                // through the catch, so every such reply counts as a failed send.
                if (!string.IsNullOrWhiteSpace(ressult))
                {
                    try
                    {
                        jo = (JObject)JsonConvert.DeserializeObject(ressult);
                    }
                    catch (Exception Ex)
                    {
                        Log4NetService.NotesToFile("解析标签返回数据异常:" + Ex.Message);
                    }
                }
                try
                {
                    resultCode = jo["resultCode"].ToString();
                }
                catch
                {
                    resultCode = null;
                }
                // Only "1001" counts as success. On success each row gets status 1 and a new
                // operatetime; on failure it gets -1 and keeps its old operatetime. Result is
                // non-null either way, so both outcomes are written back.
                if (resultCode != null && "1001".Equals(resultCode.ToString()))
                {
                    sendSuccess = true;
                }
                else
                {
                    sendSuccess = false;
                }
                if (sendSuccess)
                {
                    //更新查询记录状态
                    foreach (t_label_queue_info_Model item in CurrLabelSendQueueList)
                    {
                        item.sendstatus = 1;
                        item.operatetime = DateTime.Now;
                    }
                    e.Result = useLess;
                }
                else
                {
                    foreach (t_label_queue_info_Model item in CurrLabelSendQueueList)
                    {
                        item.sendstatus = -1;
                    }
                    e.Result = useLess;
                }
            }
            #endregion

            #region 思飞
            else if (Program.systemParam.ElecLabelType == "思飞")
            {
                // sifeiInfo is passed without any fields set; the rows travel separately in
                // sifeiDetailList.
                SiFeiLabelInfo sifeiInfo = new SiFeiLabelInfo();
                SiFeiLabelDetailInfo sefeilabelDetail = new SiFeiLabelDetailInfo();
                List<SiFeiLabelDetailInfo> sifeiDetailList = new List<SiFeiLabelDetailInfo>();
                foreach (t_label_queue_info_Model item in CurrLabelSendQueueList)
                {
                    sefeilabelDetail = new SiFeiLabelDetailInfo();
                    sefeilabelDetail.outerid = item.productid;
                    sefeilabelDetail.name = item.name;
                    sefeilabelDetail.price1 = item.sellprice;
                    sefeilabelDetail.ean = item.barcode;
                    sefeilabelDetail.unit = item.unit;
                    sefeilabelDetail.brand = item.brandname;
                    sefeilabelDetail.fac = item.home;
                    sefeilabelDetail.size = item.size;
                    sefeilabelDetail.price2 = item.promotionprice.Value;
                    sefeilabelDetail.price3 = item.mprice1.Value;
                    //思飞行间隔时间戳可以为空
                    if (item.promotionprice.Value != 0)
                    {
                        sefeilabelDetail.promoDateFrom = long.Parse(CommBusiness.GetSpecTenTimestamp(item.promotionbegintime.Value));
                        sefeilabelDetail.promoDateTo = long.Parse(CommBusiness.GetSpecTenTimestamp(item.promotionendtime.Value));
                    }
                    sefeilabelDetail.supprlierCode = item.vendorid;
                    sefeilabelDetail.supplier = item.vendorname;
                    sefeilabelDetail.storageLife = item.validday.ToString();
                    sifeiDetailList.Add(sefeilabelDetail);
                }
                // ElecLabelAccount and ElecLabelStoreCode go through int.Parse. Non-numeric
                // settings throw FormatException, the batch ends as a worker error, and no status
                // is written. Note that CheckLabelSet does not check the fields used by this type.
                string ressult = ClientSynBusiness.SendSiFeiLabelHttpRequest(Program.systemParam.SiFeiLabelSendURL, int.Parse(Program.systemParam.ElecLabelAccount), int.Parse(Program.systemParam.ElecLabelStoreCode),
                    Program.systemParam.ElecLabelAppKey, sifeiInfo, sifeiDetailList);
                Log4NetService.NotesToFile("思飞发送电子标签数据返回：" + ressult);
                //"code":"200"为成功
                JObject jo = null;
                string code = "";
                object useLess = new object();
                if (!string.IsNullOrWhiteSpace(ressult))
                {
                    try
                    {
                        jo = (JObject)JsonConvert.DeserializeObject(ressult);
                    }
                    catch (Exception Ex)
                    {
                        Log4NetService.NotesToFile("思飞解析标签返回数据异常:" + Ex.Message);
                    }
                }
                try
                {
                    code = jo["code"].ToString();
                }
                catch
                {
                    code = null;
                }
                // Both "200" and "201" count as success here. Any other code, or a missing code,
                // stamps -1 on every row.
                if (code != null && ("200".Equals(code.ToString()) || "201".Equals(code.ToString())))
                {
                    sendSuccess = true;
                }
                else
                {
                    sendSuccess = false;
                }
                if (sendSuccess)
                {
                    //更新查询记录状态
                    foreach (t_label_queue_info_Model item in CurrLabelSendQueueList)
                    {
                        item.sendstatus = 1;
                        item.operatetime = DateTime.Now;
                    }
                    e.Result = useLess;
                }
                else
                {
                    foreach (t_label_queue_info_Model item in CurrLabelSendQueueList)
                    {
                        item.sendstatus = -1;
                    }
                    e.Result = useLess;
                }
            }
            #endregion

            #region 小飞
            else if (Program.systemParam.ElecLabelType == "小飞")
            {
                // Instead of an HTTP call, this branch writes the rows to the t_bi_eleclabel_info
                // table and then runs labelsendexe.bat, which copies ElecLabelData to the upload
                // path.
                t_bi_eleclabel_info_Model tbeiModel = new t_bi_eleclabel_info_Model();
                List<t_bi_eleclabel_info_Model> tbeiModelList = new List<t_bi_eleclabel_info_Model>();
                string price_method = "普通商品";
                int useIndex = 1;
                foreach (t_label_queue_info_Model item in CurrLabelSendQueueList)
                {
                    tbeiModel = new t_bi_eleclabel_info_Model();
                    tbeiModel.item_no = item.barcode;
                    tbeiModel.item_name = item.name;
                    tbeiModel.unit_no = item.unit;
                    tbeiModel.sale_price = item.sellprice;
                    tbeiModel.vip_price = item.mprice1.Value;
                    tbeiModel.spec_price = item.promotionprice.Value;
                    tbeiModel.item_size = item.specid;
                    tbeiModel.product_area = item.home;
                    tbeiModel.url = "";
                    tbeiModel.begin_time = item.promotionbegintime.Value;
                    tbeiModel.end_time = item.promotionendtime.Value;

                    // Codes 1 to 7 each map to their own price-method text. A null pricetype or
                    // any value outside 1–7 falls back to the same text as code 1.
                    if (item.pricetype != null)
                    {
                        switch (item.pricetype)
                        {
                            case 1:
                                price_method = "普通商品";
                                break;
                            case 2:
                                price_method = "计重";
                                break;
                            case 3:
                                price_method = "计份";
                                break;
                            case 4:
                                price_method = "不定量";
                                break;
                            case 5:
                                price_method = "不定价";
                                break;
                            case 6:
                                price_method = "不定量不定价";
                                break;
                            case 7:
                                price_method = "不定金额";
                                break;
                            default:
                                price_method = "普通商品";
                                break;
                        }
                    }
                    else
                        price_method = "普通商品";                    
                    tbeiModel.price_method = price_method;                      
                    tbeiModel.style_no = "";
                    tbeiModel.item_notes = item.component;
                    useIndex++;
                    tbeiModelList.Add(tbeiModel);
                }
                comparmSynBusiness.XiaoFeiLabelUpdateALL<t_bi_eleclabel_info_Model>("t_bi_eleclabel_info", tbeiModelList);
                // Waits 100 ms between the table write and starting the copy script. Rows are
                // stamped with status 1 without checking the copy, because ExeLabelBatFile does
                // not wait for the script to finish.
                System.Threading.Thread.Sleep(100);
                ExeLabelBatFile(AppDomain.CurrentDomain.BaseDirectory + "labelsendexe.bat");
                object useLess = new object();
                //更新查询记录状态
                foreach (t_label_queue_info_Model item in CurrLabelSendQueueList)
                {
                    item.sendstatus = 1;
                    item.operatetime = DateTime.Now;
                }
                e.Result = useLess;
            }
            #endregion
            
            #region 商米
            else if (Program.systemParam.ElecLabelType == "商米")
            {
                // Builds one product record per row and posts them together to the
                // "product/update" endpoint through SunmiFaceHttpRequestService.
                SunmiProductLabel sunmiLabel = new SunmiProductLabel();
                List<SunmiProductLabel> sunmiLabelList = new List<SunmiProductLabel>();
                foreach (t_label_queue_info_Model item in CurrLabelSendQueueList)
                {
                    sunmiLabel = new SunmiProductLabel();                    
                    sunmiLabel.name = item.name;
                    sunmiLabel.id = item.productid;
                    sunmiLabel.bar_code = item.barcode;
                    sunmiLabel.unit = item.unit;
                    sunmiLabel.price = (double)item.sellprice;
                    sunmiLabel.member_price = (double)item.mprice1.Value;
                    sunmiLabel.brand = item.brandname;
                    sunmiLabel.spec = item.size;
                    sunmiLabel.area = item.home;
                    sunmiLabel.supplier_name = item.vendorname;
                    sunmiLabel.promote_price = (double)item.promotionprice.Value;
                    // Every row here needs both promotion times. Unlike the branch above, there is
                    // no price guard, so a null time throws and ends the batch as a worker error.
                    sunmiLabel.promote_start_date = long.Parse(CommBusiness.GetSpecTenTimestamp(item.promotionbegintime.Value));
                    sunmiLabel.promote_end_date = long.Parse(CommBusiness.GetSpecTenTimestamp(item.promotionendtime.Value));

                    sunmiLabelList.Add(sunmiLabel);
                }
                // The whole list is serialized to a JSON string and sent as the single
                // product_list form field, alongside the account and store-code fields.
                string productststr = JsonConvert.SerializeObject(sunmiLabelList).ToString(); 
                Dictionary<string, string> postParams = new Dictionary<string, string>();
                postParams.Add("shop_id", CurrSystemParam.ElecLabelAccount);
                postParams.Add("sunmi_shop_no", CurrSystemParam.ElecLabelStoreCode);
                postParams.Add("product_list", productststr);
                string ressult = SunmiFaceHttpRequestService.PostRequest("product/update", postParams, "").ToString();

                Log4NetService.NotesToFile("发送电子价签数据返回：" + ressult);
                JObject jo = null;
                string code = "";
                object useLess = new object();
                if (!string.IsNullOrWhiteSpace(ressult))
                {
                    try
                    {
                        jo = (JObject)JsonConvert.DeserializeObject(ressult);
                    }
                    catch (Exception Ex)
                    {
                        Log4NetService.NotesToFile("解析价签返回数据异常:" + Ex.Message);
                    }
                }
                try
                {
                    code = jo["code"].ToString();
                }
                catch
                {
                    code = null;
                }
                // Only the code "0" counts as success. As in the other HTTP branches, a blank or
                // unparseable reply falls into the -1 path.
                if (code != null && "0".Equals(code.ToString()))
                {
                    sendSuccess = true;
                }
                else
                {
                    sendSuccess = false;
                }
                if (sendSuccess)
                {
                    //更新查询记录状态
                    foreach (t_label_queue_info_Model item in CurrLabelSendQueueList)
                    {
                        item.sendstatus = 1;
                        item.operatetime = DateTime.Now;
                    }
                    e.Result = useLess;
                }
                else
                {
                    foreach (t_label_queue_info_Model item in CurrLabelSendQueueList)
                    {
                        item.sendstatus = -1;
                    }
                    e.Result = useLess;
                }
            }
            #endregion
        }

        /// <summary>
        /// 获取状态下拉框数据源集合
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<object> GetStatuList()
        {
            // These four texts must match the cases in QueryCommandEvent and QueryNoRefreshPage.
            // They map to 99, 1, -1 and 0, which are the same sendstatus values that DoWork
            // writes.
            return new ObservableCollection<object>
            {                
                new ComboxItemModel("全部状态"),
                new ComboxItemModel("提交成功"),
                new ComboxItemModel("提交失败"),
                new ComboxItemModel("未提交")
            };
        }

        void DateTimedispatcherTimer_Tick(object sender, EventArgs e)
        {
            // Counts one per second. For example, with a non-file-copy type, ticks 1 to 4 only
            // refresh the clock; tick 5 resets the counter and starts a batch if monitoring is on
            // and the worker is idle. A busy worker skips that turn, and the counter restarts
            // anyway.
            BWUpdateDataCount++;
            if (Program.systemParam.ElecLabelType == "小飞")
            {
                if (BWUpdateDataCount >= 10)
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
            else
            {
                if (BWUpdateDataCount >= 5)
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
            
            // The time text follows the current culture's short-time pattern, while the date is
            // fixed to month-day form.
            DateTimeShorttimeText = DateTime.Now.ToShortTimeString();
            DateTimeShortDateText = DateTime.Now.ToString("MM-dd");
            // DayOfWeek.ToString returns the enum member names, which are English whatever the
            // culture, so the seven cases cover every day.
            string strWeek = DateTime.Now.DayOfWeek.ToString();
            switch (strWeek)
            {
                case "Monday":
                    strWeek = "星期一";
                    break;
                case "Tuesday":
                    strWeek = "星期二";
                    break;
                case "Wednesday":
                    strWeek = "星期三";
                    break;
                case "Thursday":
                    strWeek = "星期四";
                    break;
                case "Friday":
                    strWeek = "星期五";
                    break;
                case "Saturday":
                    strWeek = "星期六";
                    break;
                case "Sunday":
                    strWeek = "星期日";
                    break;
            }
            DateTimeWeekText = strWeek;
        }

        /// <summary>
        /// Tick counter for the send cadence. It is reset to 0 each time the threshold of 5, or 10
        /// for the file-copy type, is reached.
        /// </summary>
        private int BWUpdateDataCount = 0;
        /// <summary>
        /// 根据电子标签类型，显示对应的摆设项
        /// </summary>
        public void InitElecLabelShow()
        {
            // Uses Program.systemParam at startup. For the file-copy type the caption texts keep
            // their previous values, because that case sets visibility only.
            switch (Program.systemParam.ElecLabelType)
            {
                case "汉朔":
                    this.HanShuoVisibility = System.Windows.Visibility.Visible;
                    this.XiaoFeiVisibility = System.Windows.Visibility.Collapsed;
                    this.SiFeiVisibility = System.Windows.Visibility.Collapsed;
                    this.ElecLabelAccountText = "客 户 号:";
                    this.ElecLabelStoreCodeText = "门 店 号:";
                    break;
                case "小飞":
                    this.HanShuoVisibility = System.Windows.Visibility.Collapsed;
                    this.XiaoFeiVisibility = System.Windows.Visibility.Visible;
                    this.SiFeiVisibility = System.Windows.Visibility.Collapsed;
                    break;
                case "思飞":
                    this.HanShuoVisibility = System.Windows.Visibility.Visible;
                    this.XiaoFeiVisibility = System.Windows.Visibility.Collapsed;
                    this.SiFeiVisibility = System.Windows.Visibility.Visible;
                    this.ElecLabelAccountText = "商户代码:";
                    this.ElecLabelStoreCodeText = "分店代码:";
                    break;
                case "商米":
                    this.HanShuoVisibility = System.Windows.Visibility.Visible;
                    this.XiaoFeiVisibility = System.Windows.Visibility.Collapsed;
                    this.SiFeiVisibility = System.Windows.Visibility.Collapsed;
                    this.ElecLabelAccountText = "门 店 ID:";
                    this.ElecLabelStoreCodeText = "门店编码:";
                    break;
                default:
                    this.HanShuoVisibility = System.Windows.Visibility.Collapsed;
                    this.XiaoFeiVisibility = System.Windows.Visibility.Collapsed;
                    this.SiFeiVisibility = System.Windows.Visibility.Collapsed;
                    this.ElecLabelAccountText = "客 户 号:";
                    this.ElecLabelStoreCodeText = "门 店 号:";
                    break;
            }
        }

        /// <summary>
        /// 下方状态栏
        /// </summary>
        public void GetTopMessage()
        {
            // Reads StoreInfo and SysUserModel from Program.systemParam, so both must already be
            // filled before this view model is constructed.
            this.storename = Program.systemParam.StoreInfo.name;
            this.Operatorname = Program.systemParam.SysUserModel.name;
            this.machno = CommBusiness.GetMachNo();
        }

        /// <summary>
        /// 查询按钮事件
        /// </summary>
        /// <param name="obj"></param>
        private void QueryCommandEvent(object obj)
        {
            // Normalizes the range to whole days. Any start time becomes 00:00:01 of its day, and
            // any end time becomes 23:59:59 of its day.
            string startTimeText = this.StartTime.ToString("yyyy-MM-dd 00:00:01");
            string endTimeText = this.EndTime.ToString("yyyy-MM-dd 23:59:59");
            this.StartTime = Convert.ToDateTime(startTimeText);
            this.EndTime = Convert.ToDateTime(endTimeText);
            // When the start falls after the end, the start moves to 00:00:01 on the day before
            // the end. For example, a start three days after the end becomes one day before it.
            if (this.StartTime > this.EndTime)
            {
                this.StartTime = this.EndTime.AddDays(-1);
                string startTimeText2 = this.StartTime.ToString("yyyy-MM-dd 00:00:01");
                this.StartTime = Convert.ToDateTime(startTimeText2);
            }
            //转换状态            
            int statuint = 0;
            // Maps the combo-box text to a status code. Text outside the four cases keeps 0, which
            // is the same code as "not submitted".
            switch (this.qryStatu)
            {
                case "全部状态":
                    statuint = 99;
                    break;
                case "未提交":
                    statuint = 0;
                    break;
                case "提交成功":
                    statuint = 1;
                    break;
                case "提交失败":
                    statuint = -1;
                    break;
                default:
                    break;
            }
            // recno is renumbered 1..n in query order, so the numbers shown are positions in the
            // result, not stored identifiers.
            CurrLabelQueueList = BaseHelper.ToObservableCollection<t_label_queue_info_Model>(labelDBBusiness.QueryAllLabelQueue(this.StartTime, this.EndTime, statuint, this.SearchText));
            int useindex = 1;
            foreach (var item in CurrLabelQueueList)
            {
                item.recno = useindex;
                useindex++;
            }

            // Always returns to page 1, because the new result may have fewer pages than before.
            ShowPage(1);            
        }
       
        /// <summary>
        /// 刷新第几页时，不重新查询，防止刷新期间，发送成功的数据会显示出来，但记录条数，总页数不会刷新
        /// </summary>
        private void QueryNoRefreshPage()
        {            
            // Reloads through QueryTop100LabelQueue with the current range and filter, and then
            // tries to stay on the current page.
            int statuint = 0;
            switch (this.qryStatu)
            {
                case "全部状态":
                    statuint = 99;
                    break;
                case "未提交":
                    statuint = 0;
                    break;
                case "提交成功":
                    statuint = 1;
                    break;
                case "提交失败":
                    statuint = -1;
                    break;
                default:
                    break;
            }
            CurrLabelQueueList = BaseHelper.ToObservableCollection<t_label_queue_info_Model>(labelDBBusiness.QueryTop100LabelQueue(this.StartTime, this.EndTime, statuint, this.SearchText));
            int useindex = 1;
            foreach (var item in CurrLabelQueueList)
            {
                item.recno = useindex;
                useindex++;
            }
            // Parses totalPage and currentPage, so ShowPage must have run at least once before;
            // the constructor's first query makes sure of that. With one page or none, it falls
            // back to page 1.
            if (int.Parse(this.totalPage) <= 1)
            {
                ShowPage(1);
            }
            else
            {
                ShowPage(int.Parse(this.currentPage));
            }            
        }

        #region 控制面板相关


        /// <summary>
        /// 退出按钮点击事件
        /// </summary>
        /// <param name="obj"></param>
        private void ButtonExitCommandEvent(object obj)
        {
            // Program.Exit runs only after the user confirms with Yes.
            if (CMessageBox.Show("是否退出软件", "", CMessageBoxButton.YesNO) == CMessageBoxResult.Yes)
            {
                Program.Exit();
            }
        }
        /// <summary>
        /// 显示某页数据
        /// </summary>
        /// <param name="currentSize"></param>
        private void ShowPage(int currentSize)
        {
            CurrShowLabelQueueList  = this.CurrLabelQueueList;
            int pagesize = this.Num;
            int ccount = CurrLabelQueueList.Count;
            int pzize = 0;
            // Page count is the row count divided by Num, rounded up. For example, 40 rows give 2
            // pages, 41 give 3, and 0 rows give 0.
            if (ccount % pagesize == 0)
                pzize = ccount / pagesize;
            else
                pzize = ccount / pagesize + 1;
            // Takes the first size × page rows and then skips the earlier pages. For page 3 of 45
            // rows, Take(60) yields 45 rows and Skip(40) leaves rows 41 to 45.
            IEnumerable<t_label_queue_info_Model> CurrGridList =CurrLabelQueueList.Take(pagesize * currentSize).Skip(pagesize * (currentSize - 1));
            ObservableCollection<t_label_queue_info_Model> showParamGrid = new ObservableCollection<t_label_queue_info_Model>();
            if (CurrGridList != null)
            {
                foreach (var item in CurrGridList)
                {
                    showParamGrid.Add(item);
                }
            }
            this.CurrShowLabelQueueList = showParamGrid;
            // With an empty list, totalPage becomes "0" while currentPage is still set to the page
            // that was requested.
            this.totalPage = pzize.ToString();
            this.currentPage = currentSize.ToString();
        }

        /// <summary>
        /// 电子标签首页按钮点击事件
        /// </summary>
        /// <param name="obj"></param>
        private void FirstPageCommandEvent(object obj)
        {
            ShowPage(1);
        }
        /// <summary>
        /// 电子标签前一页按钮点击事件
        /// </summary>
        /// <param name="obj"></param>
        private void PriorPageCommandEvent(object obj)
        {
            // Moves back only from page 2 or later, so the first page stays put.
            int current = int.Parse(currentPage);
            if (current > 1)
            {
                ShowPage(current - 1);
            }
        }
        /// <summary>
        /// 电子标签后一页按钮点击事件
        /// </summary>
        /// <param name="obj"></param>
        private void NextPageCommandEvent(object obj)
        {
            // Moves forward only while the current page is below totalPage. With 0 pages, 1 < 0
            // fails and nothing happens.
            int current = int.Parse(currentPage);
            if (current < int.Parse(this.totalPage))
            {
                ShowPage(current + 1);
            }
        }
        /// <summary>
        /// 电子标签最后一页按钮点击事件
        /// </summary>
        /// <param name="obj"></param>
        private void LastPageCommandEvent(object obj)
        {
            // With totalPage "0" this calls ShowPage(0). Take(0) yields nothing, so the grid is
            // empty and currentPage becomes "0".
            ShowPage(int.Parse(totalPage));
        }
        /// <summary>
        /// 监控开启前检查参数设置
        /// </summary>
        /// <returns></returns>
        private string CheckLabelSet()
        {
            // The checks run in order and each failure overwrites result, so when several fail,
            // the last failing message is returned. Only "NONE" and the fields of three of the
            // types are checked.
            string result = "设置成功";
            if (CurrSystemParam.ElecLabelType == "NONE")
            {
                result = "您还未选择电子标签类型，无法开启监控！";
            }
            if (CurrSystemParam.ElecLabelType == "汉朔" && string.IsNullOrWhiteSpace(CurrSystemParam.ElecLabelAccount))
            {
                result = "您还未设置客户号，无法开启监控！";
            }
            if (CurrSystemParam.ElecLabelType == "汉朔" && string.IsNullOrWhiteSpace(CurrSystemParam.ElecLabelStoreCode))
            {
                result = "您还未设置门店号，无法开启监控！";
            }
            if (CurrSystemParam.ElecLabelType == "小飞" && string.IsNullOrWhiteSpace(CurrSystemParam.ElecLabelUpLoadPath))
            {
                result = "您还未设置文件上传路径，无法开启监控！";
            }            
            return result;
        }
        /// <summary>
        /// 开启监控按钮点击事件
        /// </summary>
        /// <param name="obj"></param>
        private void StartLabelCommandEvent(object obj)
        {
            // A failed check also turns monitoring off, so a stale true flag cannot keep the timer
            // sending with incomplete settings.
            string checkResult = CheckLabelSet();
            if (checkResult != "设置成功")
            {
                CMessageBox.Show(checkResult, 0, "");
                this.LabelCtrlSend = false;
                return;
            }
            this.LabelCtrlSend = true;
        }
        /// <summary>
        /// 结束监控按钮点击事件
        /// </summary>
        /// <param name="obj"></param>
        private void StopLabelCommandEvent(object obj)
        {
            this.LabelCtrlSend = false;
        }
        /// <summary>
        /// 上传文件按钮点击事件
        /// </summary>
        /// <param name="obj"></param>
        private void UpLoadCommandEvent(object obj)
        {
            // Uses the same validation as starting monitoring, and on failure also stops it before
            // the DataExchange window can open.
            string checkResult = CheckLabelSet();
            if (checkResult != "设置成功")
            {
                CMessageBox.Show(checkResult, 0, "");
                this.LabelCtrlSend = false;
                return;
            }
            BribeVio.UI.DataExchange win = new UI.DataExchange();
            win.ShowDialog();
        }
        /// <summary>
        /// 监控界面窗口最小化按钮点击事件
        /// </summary>
        /// <param name="obj"></param>
        private void MinimizedCommandEvent(object obj)
        {
            // Only sets the bound window state; a binding on LabelWindowstate must apply it to the
            // window.
            this.LabelWindowstate = WindowState.Minimized;
        }
        /// <summary>
        /// 控制台按钮点击事件
        /// </summary>
        /// <param name="obj"></param>
        private void ControlCenterCommandEvent(object obj)
        {
            // The grid and settings panels are shown as alternatives: every panel command sets one
            // Visible and the other Collapsed.
            this.GrdSetVisibility = Visibility.Collapsed;
            this.GrdCenterVisibility = Visibility.Visible;

        }
        /// <summary>
        /// 设置按钮点击事件
        /// </summary>
        /// <param name="obj"></param>
        private void ControlSetCommandEvent(object obj)
        {
            this.GrdSetVisibility = Visibility.Visible;
            this.GrdCenterVisibility = Visibility.Collapsed;

        }
        /// <summary>
        /// 设置界面保存按钮点击事件
        /// </summary>
        /// <param name="obj"></param>
        private void SaveParamCommandEvent(object obj)
        {
            //保存数据到数据库
            //更新本地程序的变量
            //保存数据到对应的文件
            List<t_bi_parameter_Model> tbpModelList = new List<t_bi_parameter_Model>();
            // Each row carries the parameter name, its current value from CurrSystemParam, and a
            // default value as the last argument, for example "NONE" for the label type and "0"
            // for the log flag.
            tbpModelList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "ElecLabelType", CurrSystemParam.ElecLabelType, "NONE"));
            tbpModelList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "ElecLabelAccount", CurrSystemParam.ElecLabelAccount, ""));
            tbpModelList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "ElecLabelStoreCode", CurrSystemParam.ElecLabelStoreCode, ""));
            tbpModelList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "ElecLabelAppKey", CurrSystemParam.ElecLabelAppKey, ""));
            tbpModelList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "ElecLabelUpLoadPath", CurrSystemParam.ElecLabelUpLoadPath, ""));
            tbpModelList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "SiFeiLabelSendURL", CurrSystemParam.SiFeiLabelSendURL, ""));
            tbpModelList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "OnlyCtrlElecProduct", CurrSystemParam.OnlyCtrlElecProduct, ""));
            tbpModelList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "HanShuoLabelSendURL", CurrSystemParam.HanShuoLabelSendURL, ""));
            tbpModelList.Add(new t_bi_parameter_Model(CurrSystemParam.sid, CurrSystemParam.spid, "UploadElecProductLog", CurrSystemParam.UploadElecProductLog, "0"));
            // 启动时只读取系统参数类型的行
            tbpModelList.ForEach(c => c.type = Constants.SYS_PARAMETER);
            CompareSynBusiness cb = new CompareSynBusiness();
            // The parameters are saved before validation, so incomplete settings are still stored;
            // only the panel switch and monitoring depend on the check below.
            cb.UpdateParameter(tbpModelList);

            #region 生成批处理文件
            // Rebuilds labelsendexe.bat from CurrSystemParam.ElecLabelUpLoadPath, so a changed
            // upload path takes effect in the next file-copy send.
            string fileContent = "";
            fileContent += "@ECHO OFF\r\n";
            fileContent += "set \"apppath=" + AppDomain.CurrentDomain.BaseDirectory + "ElecLabelData\\" + "\"\r\n";
            fileContent += "set \"servpath=" + CurrSystemParam.ElecLabelUpLoadPath + "\"\r\n";
            fileContent += "XCOPY \"%apppath%*.*\" \"%servpath%\" /s /h /d /c /y \r\n";
            fileContent += "echo 文件传送完毕";
            if (!string.IsNullOrWhiteSpace(fileContent))
            {
                byte[] buffer = System.Text.Encoding.GetEncoding("gb2312").GetBytes(fileContent);
                FileStream fs = new FileStream(AppDomain.CurrentDomain.BaseDirectory + "labelsendexe.bat", FileMode.Create);
                fs.Write(buffer, 0, buffer.Length);
                fs.Close();
                fs.Dispose();
            }
            #endregion
            // On success, monitoring turns on and the grid panel returns. On failure, the message
            // is shown, the settings panel stays open, and LabelCtrlSend keeps its previous value.
            string checkResult = CheckLabelSet();
            if (checkResult == "设置成功")
            {
                CMessageBox.ShowOK("保存成功！", "", 0);
                this.LabelCtrlSend = true;
                this.GrdSetVisibility = Visibility.Collapsed;
                this.GrdCenterVisibility = Visibility.Visible;
                return;
            }
            else
            {
                CMessageBox.Show(checkResult, 0, "");
            }
        }
        /// <summary>
        /// 返回电子标签显示界面按钮点击事件
        /// </summary>
        /// <param name="obj"></param>
        private void BackCommandEvent(object obj)
        {
            this.GrdSetVisibility = Visibility.Collapsed;
            this.GrdCenterVisibility = Visibility.Visible;

        }
        /// <summary>
        /// 选择文件路径按钮点击事件
        /// </summary>
        /// <param name="obj"></param>
        private void SelectPathCommandEvent(object obj)
        {
            // Writes the chosen folder to CommBusiness.systemParam.ElecLabelUpLoadPath; cancelling
            // the dialog leaves that path unchanged.
            string buff = string.Empty;
            System.Windows.Forms.FolderBrowserDialog FBD = new System.Windows.Forms.FolderBrowserDialog();
            if (FBD.ShowDialog() == DialogResult.OK)
            {
                buff = FBD.SelectedPath;
                CommBusiness.systemParam.ElecLabelUpLoadPath = buff;
            }
        }
        /// <summary>
        /// 电子标签类型下拉框改变事件
        /// </summary>
        /// <param name="obj"></param>
        private void LabelSelectionChangedCommandEvent(object obj)
        {
            // Uses the same mapping as InitElecLabelShow but reads CurrSystemParam, so it follows
            // the combo-box choice before saving. The two switches must be kept in step.
            switch (this.CurrSystemParam.ElecLabelType)
            {
                case "汉朔":
                    this.HanShuoVisibility = System.Windows.Visibility.Visible;
                    this.XiaoFeiVisibility = System.Windows.Visibility.Collapsed;
                    this.SiFeiVisibility = System.Windows.Visibility.Collapsed;
                    this.ElecLabelAccountText = "客 户 号:";
                    this.ElecLabelStoreCodeText = "门 店 号:";
                    break;
                case "小飞":
                    this.HanShuoVisibility = System.Windows.Visibility.Collapsed;
                    this.XiaoFeiVisibility = System.Windows.Visibility.Visible;
                    this.SiFeiVisibility = System.Windows.Visibility.Collapsed;
                    break;
                case "思飞":
                    this.HanShuoVisibility = System.Windows.Visibility.Visible;
                    this.XiaoFeiVisibility = System.Windows.Visibility.Collapsed;
                    this.SiFeiVisibility = System.Windows.Visibility.Visible;
                    this.ElecLabelAccountText = "商户代码:";
                    this.ElecLabelStoreCodeText = "分店代码:";
                    break;
                case "商米":
                    this.HanShuoVisibility = System.Windows.Visibility.Visible;
                    this.XiaoFeiVisibility = System.Windows.Visibility.Collapsed;
                    this.SiFeiVisibility = System.Windows.Visibility.Collapsed;
                    this.ElecLabelAccountText = "门 店 ID:";
                    this.ElecLabelStoreCodeText = "门店编码:";
                    break;
                default:
                    this.HanShuoVisibility = System.Windows.Visibility.Collapsed;
                    this.XiaoFeiVisibility = System.Windows.Visibility.Collapsed;
                    this.SiFeiVisibility = System.Windows.Visibility.Collapsed;
                    this.ElecLabelAccountText = "客 户 号:";
                    this.ElecLabelStoreCodeText = "门 店 号:";
                    break;
            }
        }
        /// <summary>
        /// 开机自动运行命令事件
        /// </summary>
        /// <param name="obj"></param>
        private void AutoStartCommandEvent(object obj)
        {
            // A return value of -2 from either call is the only failure case; the message is shown
            // and the flag is not saved. Any other return value counts as success.
            if (AutoStartCtrl == "1")
            {
                //创建开机启动
                if (CommBusiness.AutoInitStartLabelSendExe() == -2)
                {
                    CMessageBox.Show("“开机自动运行数据监控程序”参数保存失败！请将Windows用户权限设置为管理员，并关闭杀毒软件后再设置！", 0, "");
                    return;
                }
            }
            else
            {
                //撤销开机启动
                if (CommBusiness.CancelAutoInitStartLabelSendExe() == -2)
                {
                    CMessageBox.Show("“开机自动运行数据监控程序”参数保存失败！请将Windows用户权限设置为管理员，并关闭杀毒软件后再设置！", 0, "");
                    return;
                }
            }
            // Stores the flag only after the autostart entry was created or removed, so the saved
            // value matches the last successful change.
            DBBusiness.UpdateLabelAutoStartFlag(this.AutoStartCtrl);
        }
        #endregion
    }
}
