// Stand-in for the BarcodeLib package (not served by any registry here): the members
// Microsoft.WinControls.Common.BarCodeTool calls, drawing Code 128 through ZXing.Net.
using System;
using System.Drawing;
using ZXing;
using ZXing.Common;
using ZXing.Rendering;

namespace BarcodeLib
{
    /// <summary>
    /// 条码类型（只用到Code 128）
    /// </summary>
    public enum TYPE
    {
        CODE128
    }

    /// <summary>
    /// 条码文字位置
    /// </summary>
    public enum AlignmentPositions
    {
        CENTER,
        LEFT,
        RIGHT
    }

    /// <summary>
    /// 条码：Encode生成图片，Draw_Print把生成的图片画到指定位置
    /// </summary>
    public class Barcode
    {
        public bool IncludeLabel { get; set; }

        public AlignmentPositions Alignment { get; set; }

        public int Width { get; set; } = 300;

        public int Height { get; set; } = 150;

        public RotateFlipType RotateFlipType { get; set; }

        public Color BackColor { get; set; } = Color.White;

        public Color ForeColor { get; set; } = Color.Black;

        public Image EncodedImage { get; private set; }

        /// <summary>
        /// 编码并生成条码图片；内容无法用该格式表示时抛出异常
        /// </summary>
        public Image Encode(TYPE type, string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                throw new ArgumentException("没有要编码的内容");
            }
            BarcodeWriter writer = new BarcodeWriter()
            {
                Format = BarcodeFormat.CODE_128,
                Options = new EncodingOptions()
                {
                    Width = Width,
                    Height = Height,
                    Margin = 0,
                    PureBarcode = !IncludeLabel
                },
                Renderer = new BitmapRenderer()
                {
                    Foreground = ForeColor,
                    Background = BackColor
                }
            };
            Bitmap bitmap = writer.Write(data);
            // ZXing只按整数倍放大条宽，这里缩放到要求的尺寸
            Bitmap image = new Bitmap(Width, Height);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(BackColor);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
                g.DrawImage(bitmap, new Rectangle(0, 0, Width, Height));
            }
            bitmap.Dispose();
            image.RotateFlip(RotateFlipType);
            EncodedImage = image;
            return image;
        }

        /// <summary>
        /// 在指定位置画出已编码的条码
        /// </summary>
        public void Draw_Print(Graphics g, float x, float y)
        {
            if (EncodedImage == null)
            {
                throw new InvalidOperationException("条码尚未编码");
            }
            g.DrawImage(EncodedImage, x, y, EncodedImage.Width, EncodedImage.Height);
        }
    }
}
