using System;
using System.Windows;
using Models.DBModels;

namespace NordeTro.UI
{
    /// <summary>
    /// UpdateMessage.xaml 的交互逻辑：立即更新，或写入 updatecue（时间 = 到时再提醒，1 = 不再提醒）
    /// </summary>
    public partial class UpdateMessage : BaseWindow
    {
        versioninfo version;

        public UpdateMessage(string vname, string content, versioninfo ver)
        {
            InitializeComponent();
            version = ver;
            txtVersion.Text = "发现新版本：" + vname;
            txtContent.Text = content;
            //强制更新只能立即更新
            if (ver.forceupdate == 1)
            {
                btnLater.Visibility = Visibility.Collapsed;
                btnNever.Visibility = Visibility.Collapsed;
            }
        }

        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            SettingsHelper.WriteSetting("updatecue", "0");
            UpdateLoading loading = new UpdateLoading(version);
            loading.Show();
            OkClose();
        }

        private void btnLater_Click(object sender, RoutedEventArgs e)
        {
            SettingsHelper.WriteSetting("updatecue", DateTime.Now.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss"));
            this.Close();
        }

        private void btnNever_Click(object sender, RoutedEventArgs e)
        {
            SettingsHelper.WriteSetting("updatecue", "1");
            this.Close();
        }
    }
}
