/*
 * Drives the main screen of a self-service checkout. It exposes bound texts, visibilities, a
 * rotating header image and five commands, and routes sales and membership clicks into the login,
 * member and PosMain dialogs. The constructor reads start flags and parameters. It also starts an
 * endless worker that polls every 3 seconds to judge online state and react to server flags, and
 * it blocks in CheckIsOnLine until an HTTP probe succeeds or times out. LoadParameter must run
 * after login, because it builds the shared parameter objects that StartImageLoop, DishAutoInit,
 * registration and the worker read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using NordeTro.Commands;
using NordeTro.UI;
using DralaLio;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.IBaseBusiness;
using GalaSoft.MvvmLight.Messaging;
using Models;
using Models.DBModels;
using NordeTro.CommControls.CMessageBox;
using SeviceLayer;

namespace NordeTro.ViewModels
{
   /// <summary>
   /// IsOnLine and isBinding above are plain public fields, not notifying properties. IsOnLine is
   /// written by the polling worker and by CheckIsOnLine's helper thread; isBinding by
   /// LoadLastLoginInfo and LoadParameter. The command handlers read both.
   /// </summary>
   public class MainWindowViewModel : BaseViewModel
    {
        #region Model
        /// <summary>
        /// 终端是否在线
        /// </summary>
        public bool IsOnLine = false;

        /// <summary>
        /// 是否已绑定账号
        /// </summary>
        public bool isBinding = false;

        #endregion

        #region Filed
        /// <summary>
        /// 拓展信息
        /// </summary>
		private string m_CopyRightDesc = "版权所有 示例科技有限公司";
        /// <summary>
        /// 拓展信息
        /// </summary>
        private string m_BecomeMemberInfo = "成为店铺会员，享更多会员优惠";
        /// <summary>
        /// 成为会员按钮内容
        /// </summary>
        private string m_BecomeVipBtnText = "成为会员";
        /// <summary>
        /// 是否显示成为会员按钮
        /// </summary>
        private Visibility m_ShowBecomeVipBtn = Visibility.Collapsed;

        /// <summary>
        /// 工号
        /// </summary>
        private string m_InputCode = "";

        /// <summary>
        /// Stays "-1" until LoadParameter copies systemParam.viptypeid into it and uses it to look
        /// up memberType.
        /// </summary>
        private string viptypeid = "-1";

        /// <summary>
        /// 会员业务
        /// </summary>
        MemberBusiness memberBusiness = new MemberBusiness();

        /// <summary>
        /// Holds the last member resolved by GetMember and keeps that value between calls.
        /// BecomeMemberCommandEvent reads it after GetMember returns 1 and may replace it with a
        /// face-detect result.
        /// </summary>
        MemberInfoModel Member;

        /// <summary>
        /// Self-registration member type, loaded by LoadParameter. While it is null or its id is 0,
        /// BecomeMemberCommandEvent refuses to register anyone; its viptype value 1 or 2 picks free
        /// or paid registration.
        /// </summary>
        t_vip_type_Model memberType;
        /// <summary>
        /// Performs one sales-bill upload per RunUpLoadBWorker call; it is created and wired in the
        /// constructor.
        /// </summary>
        BackgroundWorker UpLoadBWorker;
        /// <summary>
        /// Polling worker started in the constructor; its DoWork loop has no exit, so it runs for
        /// the life of the process.
        /// </summary>
        BackgroundWorker BWUpdateData = new BackgroundWorker();
        /// <summary>
        /// Receive date seen on the previous poll; UpdateWorking compares it with the current one
        /// to decide whether server messages are still arriving.
        /// </summary>
        private string m_LastRabbitReceiveDate;
        private BitmapImage m_bindMainTopImg;
        private List<BitmapImage> m_mainTopImgList;
        private string m_navImgTag = "1";
        /// <summary>
        /// Visibility's default value is Visible, so the normal layout and style one start visible
        /// until the constructor sets NormalVisibility and SpecVisibility from dingdingStartFlag.
        /// </summary>
        private Visibility m_NormalVisibility;
        private Visibility m_SpecVisibility = Visibility.Collapsed;
        private Visibility m_SelfStyleOneVisibility;
        private Visibility m_SelfStyleTwoVisibility = Visibility.Collapsed;
        #endregion

        #region Property
        /// <summary>
        /// 版权信息
        /// </summary>
        public virtual string CopyRightDesc
        {
            get { return m_CopyRightDesc; }
            set
            {
                m_CopyRightDesc = value;
                // Each setter raises PropertyChanged with the property's literal name, and that
                // string has to match the property name or the view's bindings will not refresh.
                RaisePropertyChanged("CopyRightDesc");
            }
        }
        /// <summary>
        /// 成为会员说明
        /// </summary>
        public virtual string BecomeMemberInfo
        {
            get { return m_BecomeMemberInfo; }
            set
            {
                m_BecomeMemberInfo = value;
                RaisePropertyChanged("BecomeMemberInfo");
            }
        }
        /// <summary>
        /// 成为会员按钮内容
        /// </summary>
        public virtual string BecomeVipBtnText
        {
            get { return m_BecomeVipBtnText; }
            set
            {
                m_BecomeVipBtnText = value;
                RaisePropertyChanged("BecomeVipBtnText");
            }
        }
        /// <summary>
        /// 是否显示成为会员按钮
        /// </summary>
        public virtual Visibility ShowBecomeVipBtn
        {
            get { return m_ShowBecomeVipBtn; }
            set
            {
                m_ShowBecomeVipBtn = value;
                RaisePropertyChanged("ShowBecomeVipBtn");
            }
        }
        /// <summary>
        /// 工号
        /// </summary>
        public string InputCode
        {
            get { return m_InputCode; }
            set
            {
                m_InputCode = value;
                RaisePropertyChanged("InputCode");
            }
        }
        /// <summary>
        /// 最后一次接收服务器消息的时间
        /// </summary>
        public virtual string LastRabbitReceiveDate
        {
            get { return m_LastRabbitReceiveDate; }
            set
            {
                // This setter is also called from the polling worker in UpdateWorking, so its
                // change notice is then raised off the UI thread.
                m_LastRabbitReceiveDate = value;
                RaisePropertyChanged("LastRabbitReceiveDate");
            }
        }
        /// <summary>
        /// Visible when dingdingStartFlag is not "1"; SpecVisibility is always the opposite, and
        /// the constructor sets both once.
        /// </summary>
        public Visibility NormalVisibility
        {
            get { return m_NormalVisibility; }
            set
            {
                m_NormalVisibility = value;
                RaisePropertyChanged("NormalVisibility");
            }
        }
        public Visibility SpecVisibility
        {
            get { return m_SpecVisibility; }
            set
            {
                m_SpecVisibility = value;
                RaisePropertyChanged("SpecVisibility");
            }
        }
        public Visibility SelfStyleOneVisibility
        {
            get { return m_SelfStyleOneVisibility; }
            set
            {
                m_SelfStyleOneVisibility = value;
                RaisePropertyChanged("SelfStyleOneVisibility");
            }
        }
        public Visibility SelfStyleTwoVisibility
        {
            get { return m_SelfStyleTwoVisibility; }
            set
            {
                m_SelfStyleTwoVisibility = value;
                RaisePropertyChanged("SelfStyleTwoVisibility");
            }
        }
        #endregion

        #region Command
        /// <summary>
        /// Bound by the view and assigned once in the constructor. SpecSales and NotVipSales run
        /// the same checks, and both open PosMain without a member.
        /// </summary>
        public DelegateCommand BySoftClickCommand { get; set; }
        public DelegateCommand SpecSalesClickCommand { get; set; }
        public DelegateCommand NotVipSalesClickCommand { get; set; }
        public DelegateCommand VipSalesClickCommand { get; set; }
        public DelegateCommand BecomeMemberCommand { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// The steps below run in order on the constructing thread. The constructor does not return
        /// until CheckIsOnLine finishes, so creating this view model can block until the
        /// TimeOutService limit when the server does not answer.
        /// </summary>
        public MainWindowViewModel()
        {
            #region 程序必要参数定义
            //初始化厅勺标签模块流程执行标志
            CommBusiness.GlobalHanShuoLabelExeFlag = false;

            #region Command
            BySoftClickCommand = new DelegateCommand(bySoftClickCommand);
            NotVipSalesClickCommand = new DelegateCommand(notVipSalesClickCommand);
            VipSalesClickCommand = new DelegateCommand(vipSalesClickCommand);
            SpecSalesClickCommand = new DelegateCommand(SpecSalesClickCommandEvent);
			BecomeMemberCommand = new DelegateCommand(BecomeMemberCommandEvent);
			#endregion
			// Fallback header image. StartImageLoop and the timer tick also restore it whenever
			// loading or indexing the configured images fails.
			defaultMainTopImg = new BitmapImage(new Uri(@"Resource\Img\mainTop.png", UriKind.RelativeOrAbsolute));
			bindMainTopImg = defaultMainTopImg;
            // The flag comes from the application config file, and a missing or blank entry is
            // treated as "0". Only an explicit "1" switches to the Spec layout and enables photo
            // cleanup.
            CommBusiness.dingdingStartFlag = System.Configuration.ConfigurationManager.AppSettings["dingdingStartFlag"];
            if (string.IsNullOrWhiteSpace(CommBusiness.dingdingStartFlag))
            {
                CommBusiness.dingdingStartFlag = "0";
            }

            if (CommBusiness.dingdingStartFlag== "1")
            {
                SpecVisibility = Visibility.Visible;
                NormalVisibility = Visibility.Collapsed;
            }
            else {
                SpecVisibility = Visibility.Collapsed;
                NormalVisibility = Visibility.Visible;
            }

            if (OEMService.OEMID > 0)
            {
                CopyRightDesc = OEMService.CopyRight;
            }

            // The upload worker is only prepared here; it runs when RunUpLoadBWorker is called.
            UpLoadBWorker = new BackgroundWorker();
            UpLoadBWorker.DoWork += new DoWorkEventHandler(UpLoadBWorker_DoWork);

			BWUpdateData.WorkerSupportsCancellation = true;
			BWUpdateData.DoWork += new DoWorkEventHandler(BWUpdateData_DoWork);
			// The polling loop starts before CheckIsOnLine, so the worker and the probe thread can
			// both set IsOnLine while the constructor waits.
			BWUpdateData.RunWorkerAsync();
            // Photos are kept for 10 days unless CommBusiness.dingdingDelPhotoDays already holds a
            // value. int.Parse throws on non-numeric text, and nothing in the constructor catches
            // that.
            int ideletedays = 10;
            if (!string.IsNullOrWhiteSpace(CommBusiness.dingdingDelPhotoDays))
            {
                ideletedays = int.Parse(CommBusiness.dingdingDelPhotoDays);
            }
            if (CommBusiness.dingdingStartFlag == "1")
            {
                // Cleanup runs only when the flag is "1"; DelDirectory returns at once if the
                // folder does not exist.
                DelDirectory(AppDomain.CurrentDomain.BaseDirectory + "\\DingDingPhoto", ideletedays);
            }
            #endregion
            #region 检查是否有联网

            // Blocks until the helper thread reports online or the timeout passes; the outcome is
            // also left in IsOnLine.
            CheckIsOnLine();

            #endregion
			// Registers this instance with the MvvmLight default messenger for string messages
			// sent under the token "VipFaceDetectMsg", which are handled by VipFaceDetectMsgEvent.
			Messenger.Default.Register<string>(this, "VipFaceDetectMsg",
                msg => VipFaceDetectMsgEvent(msg));


            // Each lookup passes a default, and the null branch repeats that same default. So
            // SelfFastPay falls back to "0", SelfPayVisible to "1" and ScanComponent to "0" when
            // no parameter model comes back.
            t_bi_parameter_Model FastPayParamModel = ComBusinessLayer.BaseBusiness.DBBusiness.ParamBusiness.GetParameter(CommBusiness.GetSID(), Constants.SelfFastPay, "0");
            if (FastPayParamModel != null)
            {
                CommBusiness.SelfFastPay = FastPayParamModel.value;
            }
            else
            {
                CommBusiness.SelfFastPay = "0";
            }
            t_bi_parameter_Model SelfPayVisibleParamModel = ComBusinessLayer.BaseBusiness.DBBusiness.ParamBusiness.GetParameter(CommBusiness.GetSID(), Constants.SelfPayVisible, "1");
            if (SelfPayVisibleParamModel != null)
            {
                CommBusiness.SelfPayVisible = SelfPayVisibleParamModel.value;
            }
            else
            {
                CommBusiness.SelfPayVisible = "1";
            }
            t_bi_parameter_Model cs = ComBusinessLayer.BaseBusiness.DBBusiness.ParamBusiness.GetParameter(CommBusiness.GetSID(), Constants.ScanComponent, "0");
            if (cs != null)
            {
                CommBusiness.ScanComponent = cs.value;
            }
            else
            {
                CommBusiness.ScanComponent = "0";
            }



        }
        /// <summary>
        /// Subfolders are named as yyyyMMdd dates and compared as plain integers against the
        /// yyyyMMdd value of the date ideldays before today. A name that does not parse leaves idel at 0 (TryParse's
        /// failure value), which is below the threshold, so that folder is deleted. Files are only
        /// removed together with their folder. Errors show a message box.
        /// </summary>
        private void DelDirectory(string Sdir, int ideldays)
        {
            // Example with ideldays 10: a subfolder named with a yyyyMMdd date earlier than the
            // date 10 days back is removed. A subfolder named with that date or a later one is
            // kept and searched further.
            DirectoryInfo info = new DirectoryInfo(Sdir);
            try
            {
                if (!info.Exists)
                {
                    return;
                }
                // Files directly inside a folder are skipped; only subdirectories are judged by
                // their names.
                foreach (FileSystemInfo fsinfo in info.GetFileSystemInfos())
                {
                    if (!(fsinfo is FileInfo))
                    {
                        string sname = fsinfo.Name;
                        int idel = 1;
                        int.TryParse(sname, out idel);
                        // The threshold is recomputed for each folder from the current clock.
                        // yyyyMMdd text read as an int keeps date order, because year, month and
                        // day each have a fixed width from most to least significant.
                        int ibegindate = int.Parse(DateTime.Now.AddDays(-ideldays).ToString("yyyyMMdd"));
                        if (idel < ibegindate)
                        {

                            System.IO.Directory.Delete(AppDomain.CurrentDomain.BaseDirectory + "\\DingDingPhoto\\" + sname, true);
                        }
                        // If this folder was just deleted, the nested call sees Exists as false
                        // and returns at once.
                        DelDirectory(Sdir + "\\" + fsinfo.ToString(), ideldays);
                    }
                }
            }
            catch (Exception err)
            {
                // Any I/O or parse error ends the sweep at this level and shows a message box on
                // the calling thread, which here is the constructor's thread.
                MessageBox.Show(err.Message);
            }

        }
        /// <summary>
        /// 消息响应:人脸识别click
        /// </summary>
		/// <param name="msg"></param>
		private void VipFaceDetectMsgEvent(string msg="")
        {
        }
        #endregion
        #region Command methods
        /// <summary>
        /// 消息响应:账号按钮点击
        /// </summary>
        /// <param name="obj"></param>
        private void bySoftClickCommand(object obj)
        {
            // An unbound terminal opens the operator menu with no check. Once bound, an
            // authorization code must be accepted first; it counts as accepted when ShowDialog
            // returns true or the window sets winDialogResult.
            Log4NetService.NotesToFile("双击进入自助收银设置模块");
            bool winDialog = false;
            if (!isBinding)
            {
                winDialog = true;
            }
            else
            {
                InputOperCode win = new InputOperCode(EnumInputType.AuthorCode);
                bool? dialogResult = win.ShowDialog();
                if (dialogResult == true || win.winDialogResult == true)
                {
                    winDialog = true;
                }
            }
            if (winDialog)
            {
                OperMenu win = new OperMenu("");
                win.ShowDialog();
            }
        }

        /// <summary>
        /// Runs forever on the worker thread. Every exception from UpdateWorking is swallowed and
        /// the next pass starts 3 seconds later, so the poll period is one pass of work plus the
        /// sleep.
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
		/// CollectMemTime counts polling passes; the sale handlers restart the program once it
		/// exceeds 7200. At 3 seconds of sleep per pass, that takes at least 21600 seconds, about
		/// six hours. RRDatetime counts consecutive passes in which the receive date did not
		/// change.
		/// </summary>
		public int CollectMemTime=0;
		public int RRDatetime = 0;
		private void UpdateWorking()
		{
			CollectMemTime++;


			// On the first pass LastRabbitReceiveDate is blank and takes the current value, so
			// that pass already counts as unchanged. Example: the date stays the same for two
			// passes, RRDatetime reaches 2 and the HTTP probe decides. Success resets the count to
			// 0. Failure marks the terminal offline, and because the count stays at 2 or more, the
			// probe repeats on each later pass.
			string ServerFlag = updateDataBusiness.GetRabbitServerStatusFlag();
			string RabbitReceiveDate = updateDataBusiness.GetRabbitReceiveDate();
			if (string.IsNullOrWhiteSpace(LastRabbitReceiveDate))
			{
				LastRabbitReceiveDate = RabbitReceiveDate;
			}
			if (LastRabbitReceiveDate == RabbitReceiveDate)
			{
				RRDatetime++;
			}
			else
			{
				RRDatetime = 0;
				LastRabbitReceiveDate = RabbitReceiveDate;
				// A new receive date marks the terminal online only when the server status flag is
				// not "0". With "0" the counter is still reset, so the HTTP probe waits for two
				// more unchanged passes.
				if (ServerFlag != "0")
				{
					OnlineDo();
				}
			}
			//没有接收到服务器请求，但http请求可用 则仍为联线，设置联线时间为0
			//没有接收到服务器请求，并且http请求不可用，则设置为脱机
			if (RRDatetime >= 2)
			{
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

            // When the last recorded HTTP request is more than 240 minutes old, this writes a log
            // entry through ClientSynBusiness and a local note. LastZMHttpRequestTime is not
            // changed here, so the entries repeat on each pass until something else updates it.
            if ((DateTime.Now - ClientSynBusiness.LastZMHttpRequestTime).TotalMinutes > 240)
            {
                ClientSynBusiness.SynSysLog("PC自助收银", "检测终端["+ CommBusiness.GetMachNo() + "]处于长时间待机状态，自动刷新Token");
                Log4NetService.NotesToFile("PC自助收银程序:自动刷新Token");
			}


            //在线升级
            if (updateDataBusiness.GetRabbitUpdateFlag() == "1")
			{
				// The flag is changed before the reload, so an exception during the reload, which
				// the polling loop swallows, does not undo that change. The reload reads StoreInfo
				// and SysUserModel from CommBusiness.systemParam, so LoadParameter must already
				// have run.
				updateDataBusiness.ChangeUpdateFlag();
				IParamBusiness paraBusiness = new ParamBusiness();

                //系统参数全部需要重新赋值
                Program.systemParam = paraBusiness.InitParameter(CommBusiness.systemParam.StoreInfo, CommBusiness.systemParam.SysUserModel);
                Program.sysElecParam = paraBusiness.InitsysElecParameter();
			}
            // Any of the four delete flags shows the warning and exits through Program.Exit. It
            // then starts the same executable again from the executing assembly's location. The
            // flags are not reset in this method.
            if (updateDataBusiness.GetRabbitDelDataUpdateFlag() == "1" || updateDataBusiness.GetRabbitDelALLDataUpdateFlag() == "1" || updateDataBusiness.GetRabbitDelSaleDataUpdateFlag() == "1" || updateDataBusiness.GetRabbitDelVIPDataUpdateFlag() == "1")
            {
                CMessageBox.Show(Constants.RabbitDeleteAllDataWarning, 0);
                Log4NetService.NotesToFile(Constants.RabbitDeleteAllDataWarning);
                Program.Exit();
                Process.Start(Assembly.GetExecutingAssembly().Location);                
            }
            // The promotion flag is reset even when syncing or loading promotions throws, so a
            // failed sync is not retried on the next pass.
            if (updateDataBusiness.GetRabbitPromotionFlag() == "1")
            {
                try
                {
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
        /// OnlineDo and OutlineDo keep three copies of the online state in step:
        /// Program.systemParam, CommBusiness.systemParam (separate objects built in LoadParameter)
        /// and IsOnLine. The null checks allow calls before the parameter objects exist.
        /// </summary>
        public void OnlineDo()
		{
			if (Program.systemParam != null)
			{
				Program.systemParam.IsOnline = true;
			}
			if (CommBusiness.systemParam != null)
			{
				CommBusiness.systemParam.IsOnline = true;
			}
			IsOnLine = true;
		}
		public void OutlineDo()
		{
			if (Program.systemParam != null)
			{
				Program.systemParam.IsOnline = false;
			}
			if (CommBusiness.systemParam != null)
			{
				CommBusiness.systemParam.IsOnline = false;
			}
			IsOnLine = false;
		}





        /// <summary>
        /// 消息响应:上传销售单
        /// </summary>
        /// <param name="obj"></param>
        private void UpLoadBWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Uploads only when Program.systemParam exists and is marked online; otherwise the run
            // ends without doing anything.
            if (Program.systemParam != null && Program.systemParam.IsOnline)
            {
                //上传功能
                payBusiness.UploadSaleBill(true);
            }
        }
        /// <summary>
        /// BackgroundWorker.RunWorkerAsync throws InvalidOperationException while a run is in
        /// progress, so a call during an upload is dropped rather than queued.
        /// </summary>
        public void RunUpLoadBWorker()
        {
            if (UpLoadBWorker.IsBusy)
            {
                return;
            }
            UpLoadBWorker.RunWorkerAsync();
        }
        /// <summary>
        /// 消息响应:普通款式点击
        /// </summary>
        /// <param name="obj"></param>
        private void SpecSalesClickCommandEvent(object obj)
        {
            // The checks run in a fixed order: overdue restart, binding, online, binding again,
            // then the non-member payment switch. Example: an unbound terminal with a last login
            // user id passes CheckBinding, yet the isBinding check stops the sale with
            // SelfBindUserWarning. With no login user and no last id, CheckBinding shows its own
            // warning and returns -1.
            if (CollectMemTime > 7200)
            {
                CollectMemTime = 0;
                // The counter is reset before the notice. Program.ReStart follows a short pause,
                // and the handler returns without opening a sale.
                CMessageBox.ShowOK("系统忙，程序即将重新启动,请等待程序重新登录后，再开始购物！", "", 10);
                Thread.Sleep(200);
                Log4NetService.NotesToFile("自助收银程序自动重启...");
                Program.ReStart();
                return;
            }
            if (CheckBinding() < 0)
            {
                return;
            }
            if (!IsOnLine)
            {
                CMessageBox.Show(Constants.OfflineExecutionWaning, 0);
                return;
            }

            if (!isBinding)
            {
                CMessageBox.Show(Constants.SelfBindUserWarning, 0);
                return;
            }
            // When IsNonVipPayment is "1", sales without a member are refused.
            // vipSalesClickCommand has no such check, so member sales still go ahead.
            if (CommBusiness.IsNonVipPayment == "1")
            {
                CMessageBox.Show(Constants.IsNonVipPaymentMsg, 0);
                return;
            }


            // Passing null opens the sales window without a member.
            PosMain win = new PosMain(null);
            win.ShowDialog();
        }
        /// <summary>
        /// 消息响应:普通会员点击
        /// </summary>
        /// <param name="obj"></param>
        private void notVipSalesClickCommand(object obj)
        {
            // Runs the same checks with the same outcome as SpecSalesClickCommandEvent; the two
            // differ only in which command invokes them.
            if (CollectMemTime > 7200)
            {
                CollectMemTime = 0;
                CMessageBox.ShowOK("系统忙，程序即将重新启动,请等待程序重新登录后，再开始购物！", "", 10);
                Thread.Sleep(200);
                Log4NetService.NotesToFile("自助收银程序自动重启...");
                Program.ReStart();
                return;
            }
            if (CheckBinding() < 0)
            {
                return;
            }
            if (!IsOnLine)
            {
                CMessageBox.Show(Constants.OfflineExecutionWaning, 0);
                return;
            }


            if (!isBinding)
            {
                CMessageBox.Show(Constants.SelfBindUserWarning, 0);
                return;
            }
            if (CommBusiness.IsNonVipPayment == "1")
            {
                CMessageBox.Show(Constants.IsNonVipPaymentMsg, 0);
                return;
            }

            

            PosMain win = new PosMain(null);
            win.ShowDialog();
        }
        /// <summary>
        /// 消息响应:会员点击
        /// </summary>
        /// <param name="obj"></param>
        private void vipSalesClickCommand(object obj)
        {
            // Runs the same restart, binding and online checks as the other sale handlers, but not
            // the IsNonVipPayment check.
            if (CollectMemTime > 7200)
            {
                CollectMemTime = 0;
                CMessageBox.ShowOK("系统忙，程序即将重新启动,请等待程序重新登录后，再开始购物！", "", 10);
                Thread.Sleep(200);
                Log4NetService.NotesToFile("自助收银程序自动重启...");
                Program.ReStart();
                return;
            }
            if (CheckBinding() < 0)
            {
                return;
            }
            if (!IsOnLine)
            {
                CMessageBox.Show(Constants.OfflineExecutionWaning, 0);
                return;
            }



            if (!isBinding)
            {
                CMessageBox.Show(Constants.SelfBindUserWarning, 0);
                return;
            }

            #region 人脸识别启动
            Log4NetService.NotesToFile("人脸识别功能设置：" + CommBusiness.systemParam.SelfMemberFace.ToString());

            // With SelfMemberFace "1" the member comes from face detection. The local Member here
            // hides the field of the same name, so the field is left unchanged, and a failed match
            // only logs and returns.
            if (CommBusiness.systemParam.SelfMemberFace == "1")
            {
                
                MemberInfoModel Member = FaceService.MemberFaceDetect(null);
                if (Member == null)
                {
                    Log4NetService.NotesToFile("未识别到会员1");
                    return;
                }
                if (Member != null)
                {
                    PosMain win = new PosMain(Member);
                    win.ShowDialog();
                    return;
                }
            }
            else
            {
                // Otherwise the member login dialog is used. A null dialog result with
                // winDialogResult true still continues, and the member is read from the window's
                // MemberLoginViewModel; a null member there opens nothing.
                MemberLogin win = new MemberLogin();
                bool? dialogResult = win.ShowDialog();

                if (dialogResult == false || !win.winDialogResult)
                {
                    return;
                }
                MemberLoginViewModel memberLoginModel = (MemberLoginViewModel)win.DataContext;

                if (memberLoginModel.Member != null)
                {
                    PosMain winv = new PosMain(memberLoginModel.Member);
                    winv.ShowDialog();
                }
            }
            #endregion

        }



		/// <summary>
		/// Warns and returns -1 only when the terminal is unbound, the current login user id is "0"
		/// and there is no last login user id. Every other case returns 1, so callers still have to
		/// check isBinding afterwards.
		/// </summary>
		public int CheckBinding()
		{
			if (!isBinding)
			{

				if (CommBusiness.GetLoginUserId() == "0" && string.IsNullOrWhiteSpace(CommBusiness.GetLastLoginUserId()))
				{
					CMessageBox.Show(Constants.SelfBindAccoutWarning, 0);
					return -1;
				}
			}
			return 1;
		}
		/// <summary>
		/// Returns -1 when any of the saved account, short code or password is blank, 0 when
		/// loginSystem reports a negative result, and 1 after a successful login. That last path is
		/// the only one here that sets isBinding. Each if/else pair turns a null result into an
		/// empty string before the blank check.
		/// </summary>
		public int LoadLastLoginInfo()
		{
			string sLoginAccount = "";
			if (string.IsNullOrWhiteSpace(CommBusiness.GetLastLoginAccount()))
			{
				sLoginAccount = "";
			}
			else
			{
				sLoginAccount = CommBusiness.GetLastLoginAccount();
			}
			if (string.IsNullOrWhiteSpace(sLoginAccount))
			{
				return -1;
			}
			string sLoginShort = "";
			if (string.IsNullOrWhiteSpace(CommBusiness.GetLastLoginShort()))
			{
				sLoginShort = "";
			}
			else
			{
				sLoginShort = CommBusiness.GetLastLoginShort();
			}
			if (string.IsNullOrWhiteSpace(sLoginShort))
			{
				return -1;
			}
			string sLoginPwd = "";
			if (string.IsNullOrWhiteSpace(CommBusiness.GetLastLoginUserPwd()))
			{
				sLoginPwd = "";
			}
			else
			{
				sLoginPwd = CommBusiness.GetLastLoginUserPwd();
			}
			if (string.IsNullOrWhiteSpace(sLoginPwd))
			{
				return -1;
			}
			// A BindAccountViewModel built with null arguments is used here only to call
			// loginSystem with the saved credentials.
			BindAccountViewModel bindAccountModel = new BindAccountViewModel(null, null, null);
			if (bindAccountModel.loginSystem(sLoginAccount, sLoginShort, sLoginPwd) < 0)
			{
				return 0;
			}
			isBinding = true;

			return 1;
		}

		#endregion
		/// <summary>
		/// Starts the probe on a background STA thread, then spins on the calling thread without
		/// sleeping until IsOnLine turns true or TimeOutService(10) reports a timeout. On timeout
		/// IsOnLine is forced false, but the probe thread keeps running and may still set it true
		/// later.
		/// </summary>
		public bool CheckIsOnLine()
        {
			Thread thread = new Thread(() => Thread_CheckIsOnline());
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();

			TimeOutService tos = new TimeOutService(10);
			while (!tos.isTimeOut())
			{
				if (IsOnLine)
				{
					return true;
				}
			}
			IsOnLine = false;
			return false;

		}

		private void Thread_CheckIsOnline()
        {
            // On success, the response Message is stored as the last request time parameter. If
            // the store's server time flag is "1", the Message is also converted with
            // Convert.ToDateTime and used to set the local clock in yyyyMMddHHmmss form. On
            // failure nothing changes, and CheckIsOnLine runs into its timeout.
            BusunessResult viprespond = updateDataBusiness.CheckHttpOnline();
            if (viprespond.Success)
            {
                IsOnLine = true;
                CommBusiness.GetLastRequestTime();                
                ComBusinessLayer.BaseBusiness.DBBusiness.ParamBusiness.UpdateParameter(new t_bi_parameter_Model(CommBusiness.GetSID(), CommBusiness.GetSPID(), Constants.LAST_REQUEST_TIME, viprespond.Message, ""));
                //同步更新客户端的时间
                if (CommBusiness.GetUpdateServerTimeFlag(CommBusiness.GetSID()) == "1")
                {
                    SetLocalTimeBusiness.SetLocalTimeByStr(Convert.ToDateTime(viprespond.Message).ToString("yyyyMMddHHmmss"));
                }

            }
		}
		/// <summary>
		/// imageIndex is the next list position the tick will show; the timer is created once and
		/// reused by later StartImageLoop calls.
		/// </summary>
		DispatcherTimer imageLoopTimer;
		int imageIndex = 0;
        BitmapImage defaultMainTopImg;
        /// <summary>
        /// 门店形象图绑定内容
        /// </summary>
		public virtual BitmapImage bindMainTopImg
		{
			get { return m_bindMainTopImg; }
			set
			{
				m_bindMainTopImg = value;
				RaisePropertyChanged("bindMainTopImg");
			}
		}
		/// <summary>
		/// 门店形象图列表
		/// </summary>
		public virtual List<BitmapImage> mainTopImgList
		{
			get { return m_mainTopImgList; }
			set
			{
				m_mainTopImgList = value;
				RaisePropertyChanged("mainTopImgList");
			}
		}

        /// <summary>
        /// 开始门店形象图片轮询
        /// </summary>
        public void StartImageLoop()
        {
            // The timer is stopped first so that a list of zero or one image stops rotating. Up to
            // four images are taken from SelfMainImg1 to SelfMainImg4 in that order, skipping
            // blank entries. A null Program.systemParam or an invalid URI lands in the catch and
            // shows the default image.
            if (imageLoopTimer != null)
            {
                imageLoopTimer.Stop();
            }
            if (mainTopImgList == null)
            {
                mainTopImgList = new List<BitmapImage>();

            }
            else
            {
                mainTopImgList.Clear();
            }
            try
            {
                if (!string.IsNullOrWhiteSpace(Program.systemParam.SelfMainImg1))
                {
                    mainTopImgList.Add(new BitmapImage(new Uri(Program.systemParam.SelfMainImg1, UriKind.RelativeOrAbsolute)));
                }
                if (!string.IsNullOrWhiteSpace(Program.systemParam.SelfMainImg2))
                {
                    mainTopImgList.Add(new BitmapImage(new Uri(Program.systemParam.SelfMainImg2, UriKind.RelativeOrAbsolute)));
                }
                if (!string.IsNullOrWhiteSpace(Program.systemParam.SelfMainImg3))
                {
                    mainTopImgList.Add(new BitmapImage(new Uri(Program.systemParam.SelfMainImg3, UriKind.RelativeOrAbsolute)));
                }
                if (!string.IsNullOrWhiteSpace(Program.systemParam.SelfMainImg4))
                {
                    mainTopImgList.Add(new BitmapImage(new Uri(Program.systemParam.SelfMainImg4, UriKind.RelativeOrAbsolute)));
                }
                if (mainTopImgList.Count() > 0)
                {
                    bindMainTopImg = mainTopImgList[0];
                    if (mainTopImgList.Count() > 1)
                    {
                        if (imageLoopTimer == null)
                        {
                            imageLoopTimer = new DispatcherTimer();
                            imageLoopTimer.Tick += imageLoopTimer_Tick;
                            imageLoopTimer.Interval = TimeSpan.FromSeconds(3);
                           
                        }
                        // Example with three images: the first one is shown at once and imageIndex
                        // restarts at 0, so the ticks show positions 0, 1, 2, 0 and so on. The
                        // first image therefore stays for two 3-second intervals.
                        imageIndex = 0;
                        imageLoopTimer.Start();
                    }
                }
                else
                {
                    bindMainTopImg = defaultMainTopImg;
                }
            }
            catch
            {
                bindMainTopImg = defaultMainTopImg;
            }

        }

		private void imageLoopTimer_Tick(object sender, EventArgs e)
		{
            // With an empty list maxIndex is -1, so imageIndex resets to 0 and the indexer throws,
            // which falls back to the default image. Otherwise the index wraps to 0 once it passes
            // the last position.
            int maxIndex=  mainTopImgList.Count() - 1;
            try
            {
                if (imageIndex > maxIndex)
                {
                    imageIndex = 0;
                }
                bindMainTopImg = mainTopImgList[imageIndex];
                imageIndex++;
            }
            catch
            {
                bindMainTopImg = defaultMainTopImg;
            }
		}

		/// <summary>
		/// 拓展信息
		/// </summary>
		public string navImgTag
		{
			get { return m_navImgTag; }
			set
			{
				m_navImgTag = value;
				RaisePropertyChanged("navImgTag");
			}
		}

        #region 参数初始化 参数改变监听事件
        /// <summary>
        /// 从服务器取店号、服务器配置信息
        /// </summary>
        /// <returns></returns>
        public void LoadParameter(sys_store_Model LoginStoreInfo, sys_user_Model LoginUserInfo)
        {
			// The new CommBusiness.systemParam, SID and SPID are set before the ParamBusiness
			// initializers run. Program.systemParam must exist before StartImageLoop and
			// DishAutoInit read it. Program.systemParam and CommBusiness.systemParam are separate
			// objects here, which is why OnlineDo updates both.
			CommBusiness.systemParam = new SystemParam();
			CommBusiness.systemParam.StoreInfo = LoginStoreInfo;
			CommBusiness.systemParam.SysUserModel = LoginUserInfo;
            CommBusiness.SetPaymentPlat();
            CommBusiness.SID = LoginStoreInfo.id;
            CommBusiness.SPID = LoginStoreInfo.spid;
            IParamBusiness paraBusiness = new ParamBusiness();
            Program.systemParam = paraBusiness.InitParameter(LoginStoreInfo, LoginUserInfo);
            Program.sysPrnParam = paraBusiness.InitPrnParameter();
            Program.sysElecPrnParam = paraBusiness.InitElecPrnParameter();
            Program.sysElecParam = paraBusiness.InitsysElecParameter();
            Program.sysCashBoxScreenParam = paraBusiness.InitsysCashBoxScreenParameter();
            Program.sysCustomMadeParam = paraBusiness.InitsysCustomMadeParameter();
            //初始化乐刷（设置商户配置信息）
            LeshuaBusiness.InitServeType();
            PromotionService.LoadPromotion();

            CommViewModel.RabbitUpdate(true);            
            // This sets the flag on the instance held by Program.MainWindowViewModel, which need
            // not be this one.
            Program.MainWindowViewModel.isBinding = true;

            //调用门店形象头部轮播
            StartImageLoop();

            //初始化三方应用信息
            DishAutoInit();
            #region 会员信息初始化
            // The button text and description replace the defaults only when non-blank, and the
            // button is shown only for vipcardflag "1". memberType is then looked up by viptypeid
            // for BecomeMemberCommandEvent.
            string vipcardflag = CommBusiness.systemParam.vipcardflag;
            viptypeid = CommBusiness.systemParam.viptypeid;
            string buttontext = CommBusiness.systemParam.buttontext;
            string conducttext = CommBusiness.systemParam.conducttext;
            if (!string.IsNullOrWhiteSpace(buttontext))
            {
                BecomeVipBtnText = buttontext;
            }
            if (vipcardflag == "1")
            {
                ShowBecomeVipBtn = Visibility.Visible;
            }
            else
            {
                ShowBecomeVipBtn = Visibility.Collapsed;
            }
            if (!string.IsNullOrWhiteSpace(conducttext))
            {
                BecomeMemberInfo = conducttext;
            }
            memberType = memberBusiness.QueryMemberType<t_vip_type_Model>(viptypeid);
            #endregion
            #region 订单机智能识别参数初始化
            // These settings are copied from systemParam only when dingdingStartFlag is "1". Blank
            // values become empty strings, and a blank photo retention becomes "10". The
            // constructor reads the retention days before this method can run on that instance.
            if (CommBusiness.dingdingStartFlag=="1")
            {
                CommBusiness.dingdingappSecret = CommBusiness.systemParam.dingdingappSecret;
                CommBusiness.dingdingequipmentId = CommBusiness.systemParam.dingdingequipmentId;
                CommBusiness.dingdingIP= CommBusiness.systemParam.dingdingIP;
                CommBusiness.dingdingPort = CommBusiness.systemParam.dingdingPort;
                CommBusiness.dingdingDelPhotoDays = CommBusiness.systemParam.dingdingDelPhotoDays;

                if (string.IsNullOrWhiteSpace(CommBusiness.dingdingappSecret))
                {
                    CommBusiness.dingdingappSecret = "";
                }
                if (string.IsNullOrWhiteSpace(CommBusiness.dingdingequipmentId))
                {
                    CommBusiness.dingdingequipmentId = "";
                }
                if (string.IsNullOrWhiteSpace(CommBusiness.dingdingIP))
                {
                    CommBusiness.dingdingIP = "";
                }
                if (string.IsNullOrWhiteSpace(CommBusiness.dingdingPort))
                {
                    CommBusiness.dingdingPort = "";
                }
                if (string.IsNullOrWhiteSpace(CommBusiness.dingdingDelPhotoDays))
                {
                    CommBusiness.dingdingDelPhotoDays = "10";
                }                
            }
            #endregion

        }
        /// <summary>
        /// Runs only when GetSelfProductAutoModel returns "1". A blank token forces a refresh; a
        /// token whose date is older than 15 days is refreshed, and a newer one is reused. Example:
        /// a token dated 16 days ago has TotalDays above 15 and is refreshed. A token with a blank
        /// date is neither refreshed nor passed to setToken.
        /// </summary>
        public void DishAutoInit()
        {
            if (CommBusiness.GetSelfProductAutoModel() != "1")
            {
                return;
            }
            List<t_bi_parameter_Model> paramList;
            string appID = Program.systemParam.SelfDishAPPID;
            string apiKey = Program.systemParam.SelfDishAPIKey;
            string secKey = Program.systemParam.SelfDishSecKey;
            string token = Program.systemParam.SelfDishLastToken;
            string tokenDate = Program.systemParam.SelfDishTokenDate;
            ByDishDetectService.init(appID, apiKey, secKey);
            bool bUpdateToken = false;
            if (string.IsNullOrWhiteSpace(token))
            {
                bUpdateToken = true;
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(tokenDate))
                {
                    // DateTime.Parse throws on text it cannot read; this method does not catch
                    // that, so the exception leaves both it and LoadParameter.
                    DateTime dtToken = DateTime.Parse(tokenDate);
                    if ((DateTime.Now - dtToken).TotalDays > 15)
                    {
                        bUpdateToken = true;
                    }
                    else
                    {
                        ByDishDetectService.setToken(token);
                    }
                }
            }
            if (bUpdateToken)
            {
                // A blank result from refreshToken is ignored, and nothing is saved.
                token = ByDishDetectService.refreshToken();
                if (!string.IsNullOrWhiteSpace(token))
                {
                    tokenDate = DateTime.Now.ToString("yyyy-MM-dd");
                    ByDishDetectService.setToken(token);
                    paramList = new List<t_bi_parameter_Model>();
                    paramList.Add(new t_bi_parameter_Model(CommBusiness.GetSID(), CommBusiness.GetSPID(), "SelfDishLastToken", token, ""));
                    paramList.Add(new t_bi_parameter_Model(CommBusiness.GetSID(), CommBusiness.GetSPID(), "SelfDishTokenDate", tokenDate, ""));
                    // Saving runs on a background STA thread so the caller does not wait. The two
                    // parameters go to the local store and then to the server, and only after that
                    // does Program.systemParam take the new token and date, from that thread.
                    Thread thread = new Thread(()=> {
                        new CompareSynBusiness().UpdateParameter(paramList);
                        ClientSynBusiness.UpdateServerParam(paramList);

                        Program.systemParam.SelfDishLastToken = token;
                        Program.systemParam.SelfDishTokenDate = tokenDate;
                    });
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.IsBackground = true;
                    thread.Start();                    
                }
            }
            
        }

        /// <summary>
        /// 重新加载参数
        /// </summary>
        public void ReLoadParameter()
        {
            // Store and user are read from the current CommBusiness.systemParam, outside the try,
            // before LoadParameter replaces that object. Any failure inside LoadParameter is
            // swallowed, which can leave some parameters reloaded and others not.
            sys_store_Model storeInfo = CommBusiness.systemParam.StoreInfo;
            sys_user_Model userInfo = CommBusiness.systemParam.SysUserModel;
            try
            {
                Program.MainWindowViewModel.LoadParameter(storeInfo, userInfo);
            }
            catch
            {
            }
        }
		#endregion

		/// <summary>
		/// 消息响应:成为会员命令
		/// </summary>
		/// <param name="obj"></param>
		private void BecomeMemberCommandEvent(object obj)
        {            
            // Registration needs a valid memberType from LoadParameter. After the SMS dialog a
            // false result cancels, while null continues, and the phone number is then read from
            // CommBusiness.GlobalSelfMobile.
            if (memberType == null || memberType.id==0)
            {
                CMessageBox.Show("后台指定的自助开卡会员类型无效，请重新设置！",0);
                return;
            }
            SMSWarning win = new SMSWarning("", 1,"");
            
            bool? winresult = win.ShowDialog();
            if (winresult == false)
            {
                return;
            }
            int iresult = 0;
            // GetMember returns 1 for an existing valid member and -1 when a selection was
            // cancelled or the member is inactive or expired. It returns -2 when nothing was found
            // or the query failed, which is handled below as a new registration.
            iresult=GetMember(CommBusiness.GlobalSelfMobile);            
            if (iresult == 1)
            {
                #region 人脸识别启动
                // For an existing member with face recognition on, the face result replaces the
                // Member field and a failed match ends the flow. Otherwise the member GetMember
                // stored is used; if that is null, the sale opens without a member.
                if (CommBusiness.systemParam.SelfMemberFace == "1")
                {
                    Member = FaceService.MemberFaceDetect(null);
                    if (Member == null)
                    {
                        Log4NetService.NotesToFile("已注册会员：人脸未识别到会员");
                        return;
                    }
                }
                #endregion
                if (Member != null)
                {
                    PosMain winMainWindow = new PosMain(Member);
                    winMainWindow.ShowDialog();
                }
                else
                {
                    PosMain winMainWindow = new PosMain(null);
                    winMainWindow.ShowDialog();
                }
                    return;
            }
            else if (iresult == -1)
            {
                return;
            }
            else  //现需要新增会员
            {
                // The new member uses the phone number as vip number, name and mobile, with card
                // status 1 and the configured type id. viptype 1 registers directly through
                // MemberAdd, and viptype 2 goes through the paid issue dialog, whose false result
                // reports failure. Any other viptype ends here without registering.
                MemberInfoModel Mmodel = new MemberInfoModel();
                Mmodel.rfcardid = "";
                Mmodel.vipno = CommBusiness.GlobalSelfMobile;
                Mmodel.vipname = CommBusiness.GlobalSelfMobile;
                Mmodel.mobile = CommBusiness.GlobalSelfMobile;
                MemberInfoModel newVipInfo = Mmodel.DeepClone<MemberInfoModel>();
                newVipInfo.cardstatus = 1;                
                newVipInfo.typeid = memberType.typeid;
                if (memberType.viptype == 1)
                {
                    BusunessResult respond = memberBusiness.MemberAdd(newVipInfo, null, null, 0, 0, memberBusiness.GetMemberBillNo(), Mmodel.jscardid, 0, null, "");
                    if (!respond.Success)
                    {
                        CMessageBox.Show("新增会员失败："+respond.Message,0);
                        return;
                    }
                    // The member returned in respond.Data replaces the local copy before the
                    // success window is shown.
                    newVipInfo = (MemberInfoModel)respond.Data;
                    SMSCheckSuccess winSMSCheckSuccess = new SMSCheckSuccess(newVipInfo);
                    winSMSCheckSuccess.ShowDialog();
                }
                else if (memberType.viptype == 2)
                {
                    PayIssueMember winPay = new PayIssueMember(memberType, CommBusiness.GlobalSelfMobile);
                    winresult = winPay.ShowDialog();
                    if (winresult == false)
                    {
                        CMessageBox.Show("新增付费会员失败！",0);
                        return;
                    }
                    newVipInfo = ((PayIssueMemberViewModel)winPay.DataContext).Member;
                    SMSCheckSuccess winSMSCheckSuccess = new SMSCheckSuccess(newVipInfo);
                    winSMSCheckSuccess.ShowDialog();
                }
                return;

            }
        }
        /// <summary>
        /// Text from the first "&amp;" onward is dropped when the "&amp;" is not at position 0, so
        /// "abc&amp;x" becomes "abc" while "&amp;abc" is kept whole. When online, an accurate
        /// lookup first turns the code into a vip id and number, with a selection dialog when
        /// several match; offline, the raw code goes to GetMemberList.
        /// </summary>
        private int GetMember(string code)
        {
            bool vipHintBool = false;
            string vipnoStr = "";
            if (code.IndexOf("&") > 0)
            {
                code = code.Substring(0, code.IndexOf("&"));
            }
            if (CommBusiness.systemParam.IsOnline)
            {
                var vips = memberBusiness.QueryVIPByCodeAccurately(code);
                if (vips != null && vips.Count() > 0)
                {
                    if (vips.Count() > 1)
                    {
                        MemberSelect memberSelect = new MemberSelect(vips);
                        bool? memberResult = memberSelect.ShowDialog();
                        // Cancelling returns -1. Confirming with no selection leaves code
                        // unchanged but still marks the lookup as accurate for GetMemberList.
                        if (memberResult == false)
                        {
                            return -1;
                        }
                        if (memberSelect.CurrentDetail != null)
                        {
                            code = memberSelect.CurrentDetail.vipid;
                            vipnoStr = memberSelect.CurrentDetail.vipno;
                        }
                    }
                    else
                    {
                        code = vips[0].vipid;
                        vipnoStr = vips[0].vipno;
                    }
                    vipHintBool = true;
                }
            }
            // A failed query or an empty list returns -2. With several members the user picks one;
            // when nothing is picked, the Member field keeps its previous value.
            BusunessResult isVipModel = memberBusiness.GetMemberList(code, "1", "50", true, vipHintBool, vipnoStr, false);
            if (!isVipModel.Success)
            {
                return -2;
            }
            List<MemberInfoModel> viplist = isVipModel.Data as List<MemberInfoModel>;
            if (viplist.Count <= 0)
            {
                return -2;
            }
            if (viplist.Count > 1)
            {

                MemberSelect win = new MemberSelect(viplist);
                bool? memberResult = win.ShowDialog();
                if (memberResult == false)
                {
                    return -1;
                }
                if (win.CurrentDetail != null)
                {
                    Member = win.CurrentDetail;
                }
            }
            else
            {
                Member = viplist[0];
            }


            // An inactive card (status other than 1) clears Member and returns -1 after a message.
            // So does a member with validflag 1 whose set valid date is earlier than
            // CommBusiness.GetNow(); an unset or default valid date never expires.
            if (Member != null && Member.cardstatus != 1)
            {
                CMessageBox.Show(Constants.MemberStatusInvalid + " 请检查！", 0);
                Member = null;
                return -1;
            }

            if (Member != null && Member.validflag == 1)
            {
                if (Member.validdate!= null && Member.validdate != default(DateTime))
                {
                    var now = CommBusiness.GetNow();
                    if (now > Member.validdate)
                    {
                        CMessageBox.Show(Constants.MemberValidWarning + " 请检查！", 0);
                        Member = null;
                        return -1;
                    }
                }
            }
            return 1;
        }
    }
}
