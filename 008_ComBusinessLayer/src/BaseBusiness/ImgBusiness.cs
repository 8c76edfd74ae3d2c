using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;
using ComBusinessLayer.IBaseBusiness;
using ZXing;
using ZXing.QrCode;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 图片：二维码生成、位图转换
    /// </summary>
    public class ImgBusiness : IimgBusiness
    {
        /// <summary>
        /// 生成二维码位图（300×300，UTF-8）
        /// </summary>
        public Bitmap CreateQRCode(string content)
        {
            BarcodeWriter writer = new BarcodeWriter
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new QrCodeEncodingOptions { Width = 300, Height = 300, Margin = 1, CharacterSet = "UTF-8" }
            };
            return writer.Write(content ?? "");
        }

        public BitmapImage BitmapToBitmapImage(Bitmap bitmap)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                bitmap.Save(ms, ImageFormat.Png);
                ms.Position = 0;
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = ms;
                image.EndInit();
                image.Freeze();
                return image;
            }
        }
    }
}
