using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Microsoft.Common
{
    /// <summary>
    /// 图片操作
    /// </summary>
    public static class Pic
    {
        /// <summary>
        /// 图片转为字节（PNG编码）
        /// </summary>
        public static byte[] ConvertToBytes(Image _image)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                _image.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }
    }
}
