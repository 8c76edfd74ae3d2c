/*
 * Loading window whose LogLoadingViewModel receives the logloading and increment arguments plus
 * Close and OkClose. After its content has rendered, FaceService.Init runs on a separate thread,
 * so the window is already drawn when init starts.
 */
using System;
using NordeTro.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace NordeTro.UI
{
    /// <summary>
    /// LogLoading.xaml 的交互逻辑
    /// </summary>
    public partial class LogLoading : BaseWindow
    {
        public LogLoading(bool logloading = true, int increment = 1)
        {
            this.InitializeComponent();
            this.DataContext = new LogLoadingViewModel(Close, OkClose, logloading, increment);
            this.ContentRendered += new EventHandler(LogLoading_ContentRendered);
        }

        void LogLoading_ContentRendered(object sender, EventArgs e)
        {
            // The thread waits one second before init and uses STA apartment state. It is a
            // background thread, so it does not keep the process alive on exit.
            System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                System.Threading.Thread.Sleep(1000);
                NordeTro.ViewModels.FaceService.Init();
            }
            ));
            t.SetApartmentState(System.Threading.ApartmentState.STA);
            t.IsBackground = true;
            t.Start();
        }
    }
}
