/*
 * Base for the app's pop-up windows. It sets Program.popWindowFlag when a window is built and
 * clears it in OnClosed, which also refreshes the last-operation time through CommBusiness. On
 * load it maximizes the window onto the first screen and sets the icon. OkClose lets view models
 * close the window with a positive result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.ComponentModel;
using ComBusinessLayer.BaseBusiness;
using System.Windows.Controls.Primitives;

namespace NordeTro.UI
{
    public class BaseWindow : Window, INotifyPropertyChanged
    {
        //因为CMessageBox中的按钮点击方法不可取，因此添加此变量
        public bool winDialogResult = false;

        /// <summary>
        /// Read in the Loaded handler; setting it to false before the window loads keeps the
        /// window's own size and position.
        /// </summary>
        public bool IFWinFull = true;

        private FrameworkElement statckpanel = null;

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Lets bindings on the window itself observe changes; nothing is raised when no handler is
        /// attached.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public BaseWindow()
        {
            Program.popWindowFlag = true;
            this.Loaded += new RoutedEventHandler(NewWindow_Loaded);
        }

        void NewWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (IFWinFull)
            {
                // With more than one screen, the window's corner is moved onto the first screen's
                // working area before maximizing, so the maximized window fills that screen.
                if (System.Windows.Forms.Screen.AllScreens.Length > 1)
                {
                    //双屏显示时，强制放在第一屏
                    this.Top = 0;
                    this.Left = System.Windows.Forms.Screen.AllScreens[0].WorkingArea.Left;
                }
                this.WindowState = System.Windows.WindowState.Maximized;
            }
            BitmapSource ICO = BitmapFrame.Create(new Uri("pack://application:,,,/NordeTro;component/Resource/Img/ico-logo.png", UriKind.RelativeOrAbsolute));
            this.Icon = ICO;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            //在允许拖拽的控件上面添加该方法
            if (statckpanel != null)
            {
                Point p = e.GetPosition(statckpanel);
                if (e.LeftButton == MouseButtonState.Pressed && p.X >= 0 && p.X < statckpanel.ActualWidth && p.Y >= 0 && p.Y < statckpanel.ActualHeight)
                {
                    this.DragMove();
                }
            }
        }

        public void OkClose()
        {
            // winDialogResult carries the result for callers. Setting DialogResult throws
            // InvalidOperationException unless the window was opened with ShowDialog.
            winDialogResult = true;
            DialogResult = true;
            this.Close();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (Program.popWindowFlag)
            {
                Program.popWindowFlag = false;
            }
            // Runs on every close, whether it came through OkClose or plain Close.
            CommBusiness.RefreshLastOperDateTime();
        }
    }
}
