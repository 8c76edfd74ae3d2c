using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows;
using Models.DBModels;
using SeviceLayer;

namespace IxroLix.UI
{
    /// <summary>
    /// UpdateLoading.xaml 的交互逻辑：下载版本安装包，下载完成后启动安装并退出本程序
    /// </summary>
    public partial class UpdateLoading : Window
    {
        private versioninfo downVersion;
        private WebClient client;
        private string saveFile;

        public UpdateLoading(versioninfo version)
        {
            InitializeComponent();
            downVersion = version;
            txtVersion.Text = "版本：" + version.vname + "  " + version.updateinfo;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory + "Update";
            Directory.CreateDirectory(dir);
            string fileName = Path.GetFileName(new Uri(downVersion.updateaddress).LocalPath);
            if (string.IsNullOrWhiteSpace(fileName))
            {
                fileName = "setup" + downVersion.vcode + ".exe";
            }
            saveFile = Path.Combine(dir, fileName);
            client = new WebClient();
            client.DownloadProgressChanged += (s, ev) => { pbDown.Value = ev.ProgressPercentage; };
            client.DownloadFileCompleted += Client_DownloadFileCompleted;
            Log4NetService.NotesToFile("下载更新 " + downVersion.vname + " " + downVersion.updateaddress);
            client.DownloadFileAsync(new Uri(downVersion.updateaddress), saveFile);
        }

        private void Client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                return;
            }
            if (e.Error != null)
            {
                Log4NetService.ErrorLog("下载更新失败:" + e.Error.Message);
                txtTips.Text = "下载失败：" + e.Error.Message;
                btnCancel.Content = "关闭";
                return;
            }
            txtTips.Text = "下载完成，正在启动安装...";
            try
            {
                Process.Start(saveFile);
                Program.Exit();
            }
            catch (Exception ex)
            {
                Log4NetService.ErrorLog("启动安装失败:" + ex.Message);
                txtTips.Text = "安装包已下载到 " + saveFile + "，请手工安装";
                btnCancel.Content = "关闭";
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (client != null && client.IsBusy)
            {
                client.CancelAsync();
            }
        }
    }
}
