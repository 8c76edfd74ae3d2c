using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 图形处理工具
    /// </summary>
    public static class GraphicsTool
    {
        /// <summary>
        /// 按停靠边转换圆角参数：与指定边相邻的角为圆角
        /// </summary>
        public static ArcArgsData ConvertToArcArguments(AnchorStyles _anchor, int _radius)
        {
            bool top = (_anchor & AnchorStyles.Top) != 0;
            bool bottom = (_anchor & AnchorStyles.Bottom) != 0;
            bool left = (_anchor & AnchorStyles.Left) != 0;
            bool right = (_anchor & AnchorStyles.Right) != 0;
            return new ArcArgsData()
            {
                LeftTop = top || left ? _radius : 0,
                RightTop = top || right ? _radius : 0,
                LeftBottom = bottom || left ? _radius : 0,
                RightBottom = bottom || right ? _radius : 0
            };
        }

        /// <summary>
        /// 生成禁用状态的灰色图片：灰度后按 _grayLevel（0-100）向白色（_isDarken 时向黑色）靠拢
        /// </summary>
        public static Bitmap GetDisableImage(Bitmap _src, bool _isDarken, int _grayLevel)
        {
            Bitmap bmp = new Bitmap(_src);
            int level = Math.Max(0, Math.Min(100, _grayLevel));
            for (int y = 0; y < bmp.Height; y++)
            {
                for (int x = 0; x < bmp.Width; x++)
                {
                    Color c = bmp.GetPixel(x, y);
                    int gray = (c.R * 299 + c.G * 587 + c.B * 114) / 1000;
                    gray = _isDarken ? gray - gray * level / 100 : gray + (255 - gray) * level / 100;
                    bmp.SetPixel(x, y, Color.FromArgb(c.A, gray, gray, gray));
                }
            }
            return bmp;
        }

        /// <summary>
        /// 以左上角像素的颜色为背景色，生成背景透明的图片
        /// </summary>
        public static Bitmap GetTransparentBackgroundImage(Bitmap _src)
        {
            Bitmap bmp = new Bitmap(_src);
            bmp.MakeTransparent(bmp.GetPixel(0, 0));
            return bmp;
        }

        /// <summary>
        /// 缩放图片到指定尺寸
        /// </summary>
        public static Image Zoom(Image _src, int _width, int _height)
        {
            Bitmap bmp = new Bitmap(Math.Max(1, _width), Math.Max(1, _height));
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(_src, new Rectangle(0, 0, bmp.Width, bmp.Height));
            }
            return bmp;
        }
    }
}
