using Microsoft.Win32;
using System;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;

namespace DralaLio
{
    /// <summary>
    /// 人脸注册/认证窗口。没有摄像头时“拍照”从照片文件取图。
    /// 注册：照片注册到组 license、用户 token（会员人脸为会员 vipid，见 004 FaceService.FaceRequest），成功时 DialogResult 为 true；
    /// 认证：在组 license 中搜索，找到的用户写入 ResultUserID。
    /// </summary>
    public partial class MainWindow : Window
    {
        private FaceHelper faceHelper = null;
        private string token = "";
        private string license = "";
        private bool isRegister = false;
        private byte[] imageData = null;

        /// <summary>
        /// 认证通过的用户ID，未通过为空
        /// </summary>
        public string ResultUserID { get; private set; }

        public MainWindow(string appid, string apikey, string secretkey, string token, string license, bool isRegister)
        {
            InitializeComponent();
            faceHelper = new FaceHelper(appid, apikey, secretkey);
            this.token = token;
            this.license = license;
            this.isRegister = isRegister;
            Title = isRegister ? "人脸注册" : "人脸认证";
        }

        private void btnCapture_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "照片|*.jpg;*.jpeg;*.png;*.bmp";
            if (dialog.ShowDialog(this) != true)
            {
                return;
            }
            imageData = File.ReadAllBytes(dialog.FileName);
            BitmapImage bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.StreamSource = new MemoryStream(imageData);
            bitmap.EndInit();
            imgFace.Source = bitmap;
            btnOK.IsEnabled = true;
            txtTip.Text = "";
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (imageData == null)
            {
                return;
            }
            if (isRegister)
            {
                if (FaceRecognize.Register(faceHelper, imageData, license, token))
                {
                    DialogResult = true;
                    return;
                }
                txtTip.Text = "人脸注册失败，请重新拍照";
                return;
            }
            ResultUserID = FaceRecognize.Search(faceHelper, imageData, license);
            if (!string.IsNullOrWhiteSpace(ResultUserID))
            {
                DialogResult = true;
                return;
            }
            txtTip.Text = "未找到匹配的人脸，请重新拍照";
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
