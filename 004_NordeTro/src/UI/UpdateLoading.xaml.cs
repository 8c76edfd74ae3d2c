using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows;
using Models.DBModels;
using SeviceLayer;

namespace NordeTro.UI
{
    /// <summary>
    /// UpdateLoading.xaml 的交互逻辑：下载升级包，下载完成后运行升级包并退出程序
    /// </summary>
    public partial class UpdateLoading : BaseWindow
    {
        versioninfo version;
        WebClient client = new WebClient();
        string fileName;

        public UpdateLoading(versioninfo ver)
        {
            InitializeComponent();
            IFWinFull = false;
            version = ver;
            string name = Path.GetFileName(new Uri(ver.updateaddress).LocalPath);
            if (string.IsNullOrWhiteSpace(name))
            {
                name = "update.exe";
            }
            fileName = Path.Combine(Path.GetTempPath(), name);
            txtTips.Text = "正在下载 " + ver.vname;
            client.DownloadProgressChanged += (s, e) => DownProgressBar.Value = e.ProgressPercentage;
            client.DownloadFileCompleted += Client_DownloadFileCompleted;
            this.Loaded += (s, e) => client.DownloadFileAsync(new Uri(ver.updateaddress), fileName);
        }

        private void Client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                return;
            }
            if (e.Error != null)
            {
                txtTips.Text = "下载失败：" + e.Error.Message;
                Log4NetService.NotesToFile("下载升级包失败(" + version.updateaddress + "):" + e.Error.Message);
                return;
            }
            Log4NetService.NotesToFile("升级包下载完成：" + fileName);
            Process.Start(fileName);
            Program.Exit();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            client.CancelAsync();
            this.Close();
        }
    }
}
