/*
 * Shows the amount just paid and closes itself after a countdown of whole seconds. When
 * CommBusiness.dingdingStartFlag is "1", it also starts a camera when the window loads and a 100
 * ms timer; once that timer has run about a second, the next camera frame is rotated by the set
 * angle and saved once as a bitmap named after CommBusiness.dingdingPayBillNo, which is then set
 * to "000000". Closing stops both timers and the camera.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using System.ComponentModel;

using Models.DBModels;
using Models.PrintModels;
using ComBusinessLayer.IBaseBusiness;
using ComBusinessLayer.BaseBusiness;

using NordeTro.Commands;
using NordeTro.CommControls.CMessageBox;

using SeviceLayer;
using SeviceLayer.InterfaceService;

using DralaLio.Entity;


using AForge.Video.DirectShow;
using AForge.Video;
using System.Drawing.Imaging;
using System.IO;
using System.Drawing;

namespace NordeTro.UI
{
    /// <summary>
    /// PayOK.xaml 的交互逻辑
    /// </summary>
    public partial class PayOK : BaseWindow
    {
        /// <summary>
        /// Seconds left before the window closes; the constructor replaces this start value.
        /// </summary>
        int m_AutoCounter = 3;
        private decimal m_PayAmt;

        private bool IsStart = true;//是否开始拍摄

        /// <summary>
        /// Counts 100 ms ticks; a photo is saved only once this passes 9, i.e. after ten ticks,
        /// about one second.
        /// </summary>
        private int AutoPhoto;
        
        private DralaLio.Entity.FaceLocation location;
        string GroupID = "";//人脸库ID
        //设备采集
        private FilterInfoCollection videoDevices;
        //旋转角度
        private int dAngle;
        public decimal PayAmt
        {
            get
            {
                return m_PayAmt;
            }
            set
            {
                m_PayAmt = value;
                // Raises PropertyChanged so anything bound to the window, which is its own
                // DataContext, shows the new amount.
                RaisePropertyChanged("PayAmt");
            }
        }
        public int AutoCounter 
        {
            get
            {
                return m_AutoCounter;
            }
            set
            {
                m_AutoCounter = value;
                // Raised on every tick, so the shown countdown follows the timer.
                RaisePropertyChanged("AutoCounter");
            }
        }


        public DelegateCommand CloseCommand
        {
            get;
            set;
        }

        public DispatcherTimer YNCtrlRunTimer = new DispatcherTimer();
        private DispatcherTimer AutoCloseTimer = new DispatcherTimer();

        /// <summary>
        /// 自动关闭
        /// </summary>
        /// <param name="payAmt"></param>
        public PayOK(decimal payAmt)
        {
            InitializeComponent();            
            try
            {
                // The countdown comes from the SelfOverTimeByPayEnd setting; if it can't be
                // converted, it falls back to 5.
                AutoCounter = Convert.ToInt32(Program.systemParam.SelfOverTimeByPayEnd);
            }
            catch
            {
                AutoCounter = 5;
            }


            CloseCommand = new DelegateCommand(closeCommand);            
            this.DataContext = this;
            this.PayAmt = payAmt;


            // Ticks once a second; each tick takes one from AutoCounter.
            AutoCloseTimer.Tick += new EventHandler(AutoCloseTimer_Tick);
            AutoCloseTimer.Interval = new TimeSpan(0, 0, 1);
            AutoCloseTimer.Start();

            // The photo timer runs only when this flag is "1", the same check that turns the
            // camera on.
            if (CommBusiness.dingdingStartFlag == "1")
            {
                YNCtrlRunTimer.Tick += new EventHandler(YNCtrlRunTimer_Tick);
                YNCtrlRunTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
                YNCtrlRunTimer.Start();
            }

        }
        private void closeCommand(object obj)
        {
            this.Close();
        }        

        private void AutoCloseTimer_Tick(object sender, EventArgs e)
        {
            AutoCounter-=1;
            // Closes when the count hits exactly 0, e.g. a start of 3 closes after three ticks,
            // about three seconds.
            if (AutoCounter == 0)
            {
                AutoCloseTimer.Stop();
                YNCtrlRunTimer.Stop();
                this.Close();
            }
        }

        void YNCtrlRunTimer_Tick(object sender, EventArgs e)
        {
            // Only counts up; the frame handler reads this to decide when to take the photo.
            AutoPhoto += 1;
        }


        private void ShowTips(string text)
        {
            Log4NetService.NotesToFile(text);
        }

        private void BaseWindow_Loaded(object sender, RoutedEventArgs e)
        {

            //初始化摄像头
            if (CommBusiness.dingdingStartFlag == "1")
            {
                try
                {
                    // If enumerating devices throws, videoDevices stays null and the check below
                    // logs the warning and leaves.
                    videoDevices = new FilterInfoCollection(FilterCategory.VideoInputDevice);
                }
                catch (Exception ec)
                {
                    ShowTips("摄像头异常：" + ec.Message);
                }
                if (videoDevices == null || videoDevices.Count <= 0)
                {
                    ShowTips(Constants.VideoDevicesNullWarning);
                    return;
                }   
                try
                {
                    int index = Program.systemParam.VideoIndex;
                    Log4NetService.NotesToFile("当前选择的摄像头索引值为：" + index.ToString());
                    // VideoIndex is 1-based, and 0 or less leaves the camera off. Index n picks
                    // device n-1 and its largest capability as the resolution.
                    if (index > 0)
                    {
                        VideoCaptureDevice videoSource = new VideoCaptureDevice(videoDevices[index - 1].MonikerString);
                        // Picks the mode with the largest pixel count, e.g. 1920x1080 (2,073,600)
                        // over 1280x720 (921,600).
                        if (videoSource.VideoCapabilities.Length > 0)
                            videoSource.VideoResolution = videoSource.VideoCapabilities.OrderByDescending(c => c.FrameSize.Width * c.FrameSize.Height).First();//此处不可注释
                        //显示视频
                        this.videoSourcePlayer.NewFrame += new AForge.Controls.VideoSourcePlayer.NewFrameHandler(videoSourcePlayer_NewFrame);

                        // The frame handler is attached before the source is set and started, so
                        // the first frames already go through it.
                        this.videoSourcePlayer.VideoSource = videoSource;
                        this.videoSourcePlayer.Start();
                        // Parsed after the camera has started, so if the setting is not a whole
                        // number the video still runs and the catch sets the angle to 0.
                        dAngle = Int32.Parse(Program.systemParam.RotatedAngle);
                        if (dAngle != 0)
                        {
                            RotateSpec();
                        }
                    }
                }
                catch (Exception ec)
                {
                    // Also reached when the index is past the number of devices; then no camera is
                    // started.
                    dAngle = 0;
                }
            }
        }
        //旋转图片
        public void RotateSpec()
        {
            //图片旋转
            videoSourcePlayer.NewFrame -= new AForge.Controls.VideoSourcePlayer.NewFrameHandler(videoSourcePlayer_NewFrame);
            // Detaches and reattaches the same handler; the rotation itself is done per frame from
            // dAngle.
            videoSourcePlayer.NewFrame += new AForge.Controls.VideoSourcePlayer.NewFrameHandler(videoSourcePlayer_NewFrame);
        }

        private System.Drawing.Bitmap currentImage;
        private System.Drawing.Color penColor;
        /// <summary>
        /// 旋转视频帧并保存支付照片
        /// </summary>
        void videoSourcePlayer_NewFrame(object sender, ref System.Drawing.Bitmap image)
        {
            try
            {
                if (image != null)
                {
                    // Only 0, 90, 180 and 270 rotate; any other angle leaves the frame as it is.
                    RotateFlipType type = RotateFlipType.RotateNoneFlipNone;
                    if (dAngle == 0)
                    {
                        type = RotateFlipType.RotateNoneFlipNone;
                    }
                    else if (dAngle == 90)
                    {
                        type = RotateFlipType.Rotate90FlipNone;
                    }
                    else if (dAngle == 180)
                    {
                        type = RotateFlipType.Rotate180FlipNone;
                    }
                    else if (dAngle == 270)
                    {
                        type = RotateFlipType.Rotate270FlipNone;
                    }

                    // Rotates the frame in place, so the photo saved below has the same
                    // orientation.
                    image.RotateFlip(type);
                }

                // currentImage is set only here, so at most one photo is saved per window, and
                // only after the photo timer passed 9.
                if (image != null && currentImage == null && AutoPhoto > 9)
                {
                    // The stored bitmap is the result of DeepClone, not the frame itself, and its
                    // being non-null blocks any later save.
                    currentImage = image.DeepClone();
                    if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\DingDingPhoto\\" + DateTime.Now.ToString("yyyyMMdd")))
                    {
                        Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "\\DingDingPhoto\\" + DateTime.Now.ToString("yyyyMMdd"));
                    }
                    // Saved as BaseDirectory\DingDingPhoto\<yyyyMMdd>\<bill number>.bmp; the day
                    // folder is created first if missing.
                    currentImage.Save(AppDomain.CurrentDomain.BaseDirectory + "\\DingDingPhoto\\" + DateTime.Now.ToString("yyyyMMdd") + "\\" + CommBusiness.dingdingPayBillNo + ".bmp");
                    // Reset right after saving, so a later save in this window is not tied to the
                    // same bill number.
                    CommBusiness.dingdingPayBillNo = "000000";
                }
            }
            catch (Exception ex)
            {
                ShowTips("捕捉摄像头异常：" + ex.Message);
            }
        }


        private void BaseWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Both timers are stopped, so no tick can close the window again or count on after it
            // is gone.
            AutoCloseTimer.Stop();
            YNCtrlRunTimer.Stop();
            StopVideo();
        }

        /// <summary>
        /// 停止摄像头
        /// </summary>
        private void StopVideo()
        {
            // The camera was only started under this same flag, so without it there is nothing to
            // stop.
            if (CommBusiness.dingdingStartFlag == "1")
            {
                if (videoSourcePlayer != null)
                {
                    // Waits for the capture to stop before the player reference is dropped.
                    if (this.videoSourcePlayer.IsRunning)
                    {
                        videoSourcePlayer.SignalToStop();
                        videoSourcePlayer.WaitForStop();
                        videoSourcePlayer = null;
                    }
                }
            }
        }
    }
}
