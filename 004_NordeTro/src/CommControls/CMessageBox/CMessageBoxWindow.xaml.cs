/*
 * Code-behind for the modal window that CMessageBox shows: bindable properties carry the text,
 * title, image style and button visibilities, and each button handler stores a CMessageBoxResult
 * in the public Result field before closing. The constructor takes an auto-close time in seconds
 * and a beep flag; Window_Loaded acts on them by starting one-second DispatcherTimers, and the
 * Closing handler stops those timers. Result starts as None, so a window closed other than through
 * OK, Yes, No, Cancel or the countdown reports None.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using System.Windows.Threading;
using Models.DBModels;

namespace NordeTro.CommControls.CMessageBox
{
    /// <summary>
    /// CMessageBoxWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CMessageBoxWindow : BaseWindows
    {
        /// <summary>
        /// systemParam is copied from Program.systemParam before InitializeComponent, and the
        /// window becomes its own DataContext so the XAML binds to the properties below. seconds
        /// seeds both ShowSeconds, which decides whether the countdown runs, and AutoCounter, the
        /// value that counts down.
        /// </summary>
        public CMessageBoxWindow(int seconds = 0, bool beep = false)
        {
            systemParam = Program.systemParam;
            InitializeComponent();
            this.DataContext = this;
            this.Result = CMessageBoxResult.None;
            ShowSeconds = seconds;
            AutoCounter = seconds;
            Beep = beep;
        }


        #region 绑定属性
        /// <summary>
        /// Each bound setter raises PropertyChanged under its own property name so the view
        /// refreshes; no setter compares old and new values, so every assignment raises the event.
        /// </summary>
        public string MessageBoxTitle
        {
            get
            {
                return m_MessageBoxTitle;
            }

            set
            {
                m_MessageBoxTitle = value;
                this.RaisePropertyChanged("MessageBoxTitle");
            }
        }
        public int ImgHeight
        {
            get
            {
                return m_ImgHeight;
            }

            set
            {
                m_ImgHeight = value;
                this.RaisePropertyChanged("ImgHeight");
            }
        }
        public string Imgsource
        {
            get
            {
                return m_Imgsource;
            }

            set
            {
                m_Imgsource = value;
                this.RaisePropertyChanged("Imgsource");
            }
        }
        public string MessageBoxText
        {
            get
            {
                return m_MessageBoxText;
            }

            set
            {
                m_MessageBoxText = value;
                this.RaisePropertyChanged("MessageBoxText");
            }
        }
        public HorizontalAlignment textAlignment
        {
            get
            {
                return m_textAlignment;
            }

            set
            {
                m_textAlignment = value;
                this.RaisePropertyChanged("textAlignment");
            }
        }

        /// <summary>
        /// Holds a string chosen by CMessageBox, either a fixed digit or an image enum's integer
        /// value; nothing in this class reads or interprets it beyond binding.
        /// </summary>
        public string ImgeStyle
        {
            get
            {
                return m_ImgeStyle;
            }

            set
            {
                m_ImgeStyle = value;

                this.RaisePropertyChanged("ImgeStyle");
            }
        }
        /// <summary>
        /// The four button Visibility fields start at default(Visibility), which is Visible, so
        /// callers must collapse the buttons they don't want.
        /// </summary>
        public Visibility OKButtonVisibility
        {
            get
            {
                return m_OKButtonVisibility;
            }

            set
            {
                m_OKButtonVisibility = value;
                this.RaisePropertyChanged("OKButtonVisibility");
            }
        }
        public Visibility CancelButtonVisibility
        {
            get
            {
                return m_CancelButtonVisibility;
            }

            set
            {
                m_CancelButtonVisibility = value;
                this.RaisePropertyChanged("CancelButtonVisibility");
            }
        }
        public Visibility YesButtonVisibility
        {
            get
            {
                return m_YesButtonVisibility;
            }

            set
            {
                m_YesButtonVisibility = value;
                this.RaisePropertyChanged("YesButtonVisibility");
            }

        }
        public Visibility NoButtonVisibility
        {
            get
            {
                return m_NoButtonVisibility;
            }

            set
            {
                m_NoButtonVisibility = value;
                this.RaisePropertyChanged("NoButtonVisibility");
            }
        }
        /// <summary>
        /// Default title shown when no caller assigns MessageBoxTitle.
        /// </summary>
        private string m_MessageBoxTitle = "提示";
        #endregion

        int m_ImgHeight;
        string m_Imgsource;

        /// <summary>
        /// 界面信息
        /// </summary>
        SystemParam m_systemParam = new SystemParam();
        public SystemParam systemParam
        {
            get
            {
                return m_systemParam;
            }

            set
            {
                m_systemParam = value;
                this.RaisePropertyChanged("systemParam");
            }
        }

        /// <summary>
        /// The countdown hint stays collapsed unless Window_Loaded finds a positive ShowSeconds.
        /// </summary>
        private Visibility m_AutoCloseTipsVisibility = System.Windows.Visibility.Collapsed;
        public Visibility AutoCloseTipsVisibility
        {
            get
            {
                return m_AutoCloseTipsVisibility;
            }

            set
            {
                m_AutoCloseTipsVisibility = value;
                this.RaisePropertyChanged("AutoCloseTipsVisibility");
            }
        }

        string m_MessageBoxText;
        HorizontalAlignment m_textAlignment;
        string m_ImgeStyle;
        Visibility m_OKButtonVisibility;
        Visibility m_CancelButtonVisibility;
        Visibility m_YesButtonVisibility;
        Visibility m_NoButtonVisibility;

        /// <summary>
        /// Read by CMessageBox after ShowDialog returns; the handlers below write it before calling
        /// Close.
        /// </summary>
        public CMessageBoxResult Result;
        /// <summary>
        /// Created with the window but only wired and started in Window_Loaded when ShowSeconds is
        /// positive; stopping it in Closing is harmless when it never started.
        /// </summary>
        DispatcherTimer AutoCloseTimer = new DispatcherTimer();
        int ShowSeconds;
        bool Beep;
        public int AutoCounter
        {
            get
            {
                return m_AutoCounter;
            }

            set
            {
                m_AutoCounter = value;
                RaisePropertyChanged("AutoCounter");
            }
        }

        int m_AutoCounter;
        /// <summary>
        /// Stays null unless Beep is set, which is why the Closing handler checks it before
        /// stopping.
        /// </summary>
        DispatcherTimer BeepTimer;

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The window is placed at the top-left corner and sized to cover the whole primary
            // screen.
            this.Left = 0;
            this.Top = 0;
            this.Width = SystemParameters.PrimaryScreenWidth;
            this.Height = SystemParameters.PrimaryScreenHeight;

            // With seconds = 3 the timer fires after 1, 2 and 3 seconds, AutoCounter goes 2, 1, 0,
            // and the third tick closes the window with OK.
            if (ShowSeconds > 0)
            {
                AutoCloseTipsVisibility = System.Windows.Visibility.Visible;

                AutoCloseTimer.Tick += new EventHandler(AutoCloseTimer_Tick);
                AutoCloseTimer.Interval = new TimeSpan(0, 0, 1);
                AutoCloseTimer.Start();
            }

            if (Beep)
            {
                //播放一次
                BeepTimer_Tick(null, null);
                // The direct call above beeps immediately, since a DispatcherTimer's first Tick
                // only comes after one Interval; this timer then repeats the beep each second
                // until Closing stops it.
                BeepTimer = new DispatcherTimer();
                BeepTimer.Tick += new EventHandler(BeepTimer_Tick);
                BeepTimer.Interval = new TimeSpan(0, 0, 1);
                BeepTimer.Start();
            }
        }

        private void BeepTimer_Tick(object sender, EventArgs e)
        {
            SeviceLayer.InterfaceService.Win32APIHelper.Beep(2000, 200);
        }

        void AutoCloseTimer_Tick(object sender, EventArgs e)
        {
            AutoCounter--;
            // Zero is reached only by this decrement from a positive start, because the handler is
            // attached only when ShowSeconds is greater than 0.
            if (AutoCounter == 0)
            {
                AutoCloseTimer.Stop();
                Result = CMessageBoxResult.OK;
                Close();
            }
        }


        /// <summary>
        /// Each button handler records its result before Close, so the value is set by the time
        /// ShowDialog returns to CMessageBox.
        /// </summary>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            Result = CMessageBoxResult.OK;
            Close();
        }
        private void YesButton_Click(object sender, RoutedEventArgs e)
        {
            Result = CMessageBoxResult.Yes;
            Close();
        }
        private void NoButton_Click(object sender, RoutedEventArgs e)
        {
            Result = CMessageBoxResult.No;
            Close();
        }
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Result = CMessageBoxResult.Cancel;
            Close();
        }
        /// <summary>
        /// The close button reports None explicitly, the same value the constructor starts with.
        /// </summary>
        private void CloseWindowButton_Click(object sender, RoutedEventArgs e)
        {
            Result = CMessageBoxResult.None;
            Close();
        }

        /// <summary>
        /// Minimizing does not end ShowDialog, so the caller keeps waiting for a result.
        /// </summary>
        private void MinWindowButton_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = System.Windows.WindowState.Minimized;
        }


        /// <summary>
        /// After this window closes, clears the Effect on every window the application still lists,
        /// not only this one.
        /// </summary>
        void Win_Closed(object sender, EventArgs e)
        {
            for (int i = 0; i < Application.Current.Windows.Count; i++)
            {
                Application.Current.Windows[i].Effect = null;
            }
        }

        /// <summary>
        /// Ctrl+C copies the message text; the Modifiers check requires Control alone, so
        /// Ctrl+Shift+C copies nothing.
        /// </summary>
        private void BaseWindows_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            //复制文本
            if (Keyboard.IsKeyDown(Key.C) && Keyboard.Modifiers == (ModifierKeys.Control))
            {
                System.Windows.Clipboard.SetDataObject(MessageBoxText);
            }
        }

        /// <summary>
        /// Stops both timers as the window closes so no later tick can decrement the counter, call
        /// Close again or beep after the dialog is gone.
        /// </summary>
        private void BaseWindows_Closing(object sender, CancelEventArgs e)
        {
            AutoCloseTimer.Stop();
            if (BeepTimer != null)
            {
                BeepTimer.Stop();
            }
        }
    }
}
