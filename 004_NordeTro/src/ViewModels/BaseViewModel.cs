using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.BaseBusiness.DevBusiness;
using ComBusinessLayer.IBaseBusiness;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using Models;
using Models.DeviceModels;
using SeviceLayer;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;

namespace NordeTro.ViewModels
{
    /// <summary>
    /// 页面视图模型基类
    /// </summary>
    public class BaseViewModel : NotificationObject
    {
        /// <summary>
        /// 异步状态工作者
        /// </summary>
        public System.ComponentModel.BackgroundWorker BWAsyn;

        private int BWCount = 100;

        /// <summary>
        /// 控制时间关闭窗口暂定标识
        /// </summary>
        private bool timerPauseFlag = false;
        /// <summary>
        /// 基础超时关闭时间
        /// </summary>
        private int baseOverTime = 0;
        /// <summary>
        /// 基础超时操作语音提示
        /// </summary>
        private int baseOverTimeSpeak = 0;
        /// <summary>
        /// 语音类型
        /// </summary>
        private EnumSelfPlayVoiceType baseVoiceType = EnumSelfPlayVoiceType.None;
        /// <summary>
        /// 最后一次语音提示时间
        /// </summary>
        private DateTime baseLastSpeakTime = DateTime.MinValue;

        /// <summary>
        /// The m_ color size flag visibility
        /// </summary>
        private Visibility m_ColorSizeFlagVisibility = System.Windows.Visibility.Collapsed;
        /// <summary>
        /// Gets or sets the color size flag visibility.
        /// </summary>
        /// <value>The color size flag visibility.</value>
        public Visibility ColorSizeFlagVisibility
        {
            get { return m_ColorSizeFlagVisibility; }
            set
            {
                m_ColorSizeFlagVisibility = value;
                RaisePropertyChanged("ColorSizeFlagVisibility");
            }
        }
        /// <summary>
        /// The m_ batch flag visibility
        /// </summary>
        private Visibility m_BatchFlagVisibility = System.Windows.Visibility.Collapsed;
        /// <summary>
        /// Gets or sets the batch flag visibility.
        /// </summary>
        /// <value>The batch flag visibility.</value>
        public Visibility BatchFlagVisibility
        {
            get { return m_BatchFlagVisibility; }
            set
            {
                m_BatchFlagVisibility = value;
                RaisePropertyChanged("BatchFlagVisibility");
            }
        }

        #region 指令
        /// <summary>
        /// viewmodel关闭
        /// </summary> 
        public Action _closeAction;
        /// <summary>
        /// 判定ok关闭页面
        /// </summary>
        public Action _OkcloseAction;
        /// <summary>
        /// _s the focuse action
        /// </summary>
        public Action _FocuseAction;
        /// <summary>
        /// _s the action get pay img
        /// </summary>
        public Action _ActionGetPayImg;
        /// <summary>
        /// _s the uc loading start
        /// </summary>
        public Action _UCLoadingStart;
        /// <summary>
        /// _s the uc loading stop
        /// </summary>
        public Action _UCLoadingStop;
        /// <summary>
        /// The _ action do
        /// </summary>
        public Action _ActionDo;
        /// <summary>
        /// The _ action do2
        /// </summary>
        public Action _ActionDo2;
        /// <summary>
        /// The _ action do3
        /// </summary>
        public Action _ActionDo3;

        /// <summary>
        /// 控制窗口是否显示的时候关闭情况，True 需要进行照做处理
        /// </summary>
        public bool winDialogResult;
        #endregion

        private String m_baseZMWinTitle = "";
        /// <summary>
        /// 系统名称
        /// </summary>
        public String baseZMWinTitle
        {
            get { return m_baseZMWinTitle; }
            set
            {
                m_baseZMWinTitle = value;
                RaisePropertyChanged("baseZMWinTitle");
            }
        }


        #region 业务接口对象
        public IMasterDBBusiness masterDB = new MasterDBBusiness();
        
        public IDetailBusiness detailBusiness = new DetailBusiness();

        public ITurnWorkBusiness turnWorkBusiness = new TurnWorkBusiness();

        public IDisplayBusiness displayBusiness = new DisplayBusiness();
        
        public ICompareSynBusiness comparmSynBusiness = new CompareSynBusiness();
        
        
        /// <summary>
        /// The login business
        /// </summary>
        public ILoginBusiness loginBusiness = new LoginBusiness();

        /// <summary>
        /// The pay business
        /// </summary>
        public IPayBusiness payBusiness = new PayBusiness();

        /// <summary>
        /// The bar code business
        /// </summary>
        public IBarCodeBusiness barCodeBusiness = new BarCodeBusiness();

        /// <summary>
        /// The cash box business
        /// </summary>
        public ICashBoxBusiness cashBoxBusiness = new CashBoxBusiness();

        /// <summary>
        /// The product business
        /// </summary>
        public IProductDBBusiness productBusiness = new ProductDBBusiness();

        /// <summary>
        /// The return business
        /// </summary>
        public IReturnBusiness returnBusiness = new ReturnBusiness();

        /// <summary>
        /// The sys user business
        /// </summary>
        public ISysUserBusiness sysUserBusiness = new SysUserBusiness();

        /// <summary>
        /// The update data business
        /// </summary>
        public IUpdateDataBusiness updateDataBusiness = new UpdateDataBusiness();
        /// <summary>
        /// The stock business
        /// </summary>
        public IStockBusiness stockBusiness = new StockBusiness();


        /// <summary>
        /// The key business
        /// </summary>
        public IShortCutKeyBusiness keyBusiness = new ShortCutKeyBusiness();

        /// <summary>
        /// The img business
        /// </summary>
        public IimgBusiness imgBusiness = new ImgBusiness();


        /// <summary>
        /// The report credit business
        /// </summary>
        public IReportCTBusiness reportCTBusiness = new ReportCTBusiness();


        /// <summary>
        /// The store business
        /// </summary>
        public IStoreBusiness storeBusiness = new StoreBusiness();


        /// <summary>
        /// The up log business
        /// </summary>
        public IUpLogBusiness upLogBusiness = new UpLogBusiness();
        /// <summary>
        /// The favourable business
        /// </summary>
        public IFavourableBusiness favourableBusiness = new FavourableBusiness();


        /// <summary>
        /// The shop bill business
        /// </summary>
        public IShopBillBusiness shopBillBusiness = new ShopBillBusiness();

        /// <summary>
        /// The payment business
        /// </summary>
        public IPaymentBusiness paymentBusiness = new PaymentBusiness();

        /// <summary>
        /// The it card
        /// </summary>
        public IICCardBusiness ICCard = new ICCardBusiness();

        /// <summary>
        /// The member business
        /// </summary>
        public IMemberBusiness memberBusiness = new MemberBusiness();

        /// <summary>
        /// The glaobal weight ret
        /// </summary>
        public WeightResult GloabalWeightRet = new WeightResult();
        #endregion


        /// <summary>
        /// 超时倒计时
        /// </summary>
        DispatcherTimer timerCheckOverTime = new DispatcherTimer();

        /// <summary>
        /// Display flags are read once here, and only the exact string "1" shows a field, so later
        /// changes to store settings don't reach an existing screen. The idle clock is reset here
        /// so a new screen starts with a full countdown.
        /// </summary>
        public BaseViewModel()
        {
            //如果开启服饰不能只看数量模式 则颜色码尺码码
            if (CommBusiness.ColorSizeFlag == "1")
            {
                ColorSizeFlagVisibility = System.Windows.Visibility.Visible;
            }
            else
            {
                ColorSizeFlagVisibility = System.Windows.Visibility.Collapsed;
            }

            //如果开启批次是控制 批次UI
            if (CommBusiness.BatchFlag == "1")
            {
                BatchFlagVisibility = System.Windows.Visibility.Visible;
            }
            else
            {
                BatchFlagVisibility = System.Windows.Visibility.Collapsed;
            }
            //刷新最后的操作时间 用于管控
            CommBusiness.RefreshLastOperDateTime();
            //获取系统名称
            baseZMWinTitle = CommBusiness.GetSelfApplicationName();

            //1秒计时器
            timerCheckOverTime.Tick += timerCheckOverTime_Tick;
            // The timer belongs to the constructing thread's dispatcher and is only set up here.
            // baseRunOverTime or baseRunOverTimeSpeak starts it.
            timerCheckOverTime.Interval = new TimeSpan(0, 0, 1);
        }

        /// <summary>
        /// This runs once a second on the dispatcher that created this view model. An open popup
        /// suspends both checks, the close check runs before the voice check, and a close returns
        /// so no prompt plays on a closing screen.
        /// </summary>
        private void timerCheckOverTime_Tick(object sender, EventArgs e)
        {
            // While a popup is open the last operation time is pushed forward every tick, so
            // neither countdown advances until the popup closes.
            if (Program.popWindowFlag)//当有弹框是刷新操作时间
            {
                CommBusiness.RefreshLastOperDateTime();
                return;
            }
            // baseOverTime is in minutes, and 0 disables closing. The test is strictly greater, so
            // with 3 the close fires on the first tick after 3 full idle minutes.
            if (baseOverTime > 0)
            {
                TimeSpan ts = DateTime.Now - CommBusiness.GetLastOperDateTime();
                if (ts.TotalMinutes > baseOverTime)
                {
                    Log4NetService.NotesToFile("界面超过" + baseOverTime + "分钟未操作，自动关闭界面");
                    // BaseClose stops and drops the timer, so this branch runs at most once.
                    BaseClose();
                    return;
                }
            }
            // baseOverTimeSpeak is in seconds. Pausing only silences the prompt, because the close
            // check above ignores timerPauseFlag.
            if (baseOverTimeSpeak > 0)
            {
                if (baseVoiceType != EnumSelfPlayVoiceType.None)
                {
                    if (!timerPauseFlag)
                    {
                        if ((DateTime.Now - CommBusiness.GetLastOperDateTime()).TotalSeconds > baseOverTimeSpeak && (DateTime.Now - baseLastSpeakTime).TotalSeconds > baseOverTimeSpeak)
                        {
                            PlayVoice.SelfSpeak(baseVoiceType);
                            // The prompt time, not the idle time, spaces prompts at least
                            // baseOverTimeSpeak seconds apart, so the close check still measures
                            // from the last operation.
                            baseLastSpeakTime = DateTime.Now;
                        }
                    }
                }
            }
        }

        #region 
        /// <summary>
        /// An empty or blank value keeps the previous timeout, and a non-numeric one sets it to 0,
        /// which disables closing. The shared popup flag is cleared because the countdown assumes
        /// no popup is open.
        /// </summary>
        public void baseRunOverTime(string overtime = "")
        {
            if (!string.IsNullOrWhiteSpace(overtime))
            {
                int.TryParse(overtime.ToString(), out baseOverTime);
            }
            Program.popWindowFlag = false;
            if (timerCheckOverTime != null)
            {
                if (!timerCheckOverTime.IsEnabled)
                {
                    // Start is skipped while the timer runs, so repeated calls don't restart the
                    // tick. Once baseCheckOverTimeStop has run the timer is null and this does
                    // nothing.
                    timerCheckOverTime.Start();
                }
            }
        }

        /// <summary>
        /// The same parsing rules as baseRunOverTime apply, but the voice type is always replaced.
        /// Passing 无 silences the prompt and leaves the close check active.
        /// </summary>
        public void baseRunOverTimeSpeak(string overtimespeak = "", EnumSelfPlayVoiceType voiceType = EnumSelfPlayVoiceType.None)
        {
            if (!string.IsNullOrWhiteSpace(overtimespeak))
            {
                int.TryParse(overtimespeak.ToString(), out baseOverTimeSpeak);
            }
            baseVoiceType = voiceType;

            Program.popWindowFlag = false;
            if (timerCheckOverTime != null)
            {
                if (!timerCheckOverTime.IsEnabled)
                {
                    timerCheckOverTime.Start();
                }
            }
        }
        public void baseCheckOverTimePause()
        {
            timerPauseFlag = true;
        }
        public void baseCheckOverTimeContinue()
        {
            timerPauseFlag = false;
        }
        public void baseCheckOverTimeStop()
        {
            if (timerCheckOverTime != null)
            {
                if (timerCheckOverTime.IsEnabled)
                {
                    timerCheckOverTime.Stop();
                    // The timer is dropped only when it was running. After that neither start
                    // method can run it again for this instance.
                    timerCheckOverTime = null;
                }
            }
        }
        #endregion


        /// <summary>
        /// The prompt interval is zeroed and the timer stopped before the close is queued, so a
        /// pending close cannot also play a prompt or close a second time. winDialogResult is set
        /// first so the close handler reads false.
        /// </summary>
        public void BaseClose()
        {
            baseOverTimeSpeak = 0;
            baseCheckOverTimeStop();
            winDialogResult = false;
            // BeginInvoke queues the close on the UI thread and returns at once, so this may be
            // called from worker threads. The window is still open when it returns.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (_closeAction != null)
                {
                    _closeAction();
                }
            }));
        }

        /// <summary>
        /// 判定ok页面
        /// </summary>
        public void BaseOkClose()
        {
            // This follows the same order as BaseClose, but winDialogResult is true and
            // _OkcloseAction runs.
            baseOverTimeSpeak = 0;
            baseCheckOverTimeStop();
            winDialogResult = true;
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (_OkcloseAction != null)
                {
                    _OkcloseAction();
                }
            }));
        }

        public void BaseFocus()
        {
            // Without an Application nothing is queued and the focus is skipped.
            if (Application.Current != null)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    _FocuseAction();
                }));
            }
        }


        public void BaseGetPayImg()
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                _ActionGetPayImg();
            }));
        }

        /// <summary>
        /// These wrappers only queue the assigned action on the UI thread, so the view must set the
        /// action before the call.
        /// </summary>
        public void BaseDo()
        {
             Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                _ActionDo();
            }));
        }

        public void BaseDo2()
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                _ActionDo2();
            }));
        }

        public void BaseDo3()
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                _ActionDo3();
            }));
        }


        public void BaseUCLoadingStart()
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                _UCLoadingStart();
            }));
        }

        public void BaseUCLoadingStop()
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                _UCLoadingStop();
            }));
        }   
    }
}
