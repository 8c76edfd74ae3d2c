using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Designers.Common;
using Models.LabelModel;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;

namespace Microsoft.WinControls.Designers.Element
{
    /// <summary>
    /// 标签元素：按配置画出文字、当前时间、数据字段、条码、二维码或图片
    /// </summary>
    public class LabelElement : DesignerElementBase
    {
        /// <summary>
        /// 设计时条码的示例内容（文字不能编码时使用）
        /// </summary>
        private const string SampleCode = "1234567890128";

        /// <summary>
        /// 缓存的条码/二维码图片，尺寸或内容变化后重画
        /// </summary>
        private Image m_picture;

        public LabelElement(LabelDesigner _designer)
            : base(_designer)
        {
            this.BackColor = Color.Transparent;
        }

        /// <summary>
        /// 元素显示的文字
        /// </summary>
        public override object GetContent()
        {
            if (Config == null)
            {
                return this.Text;
            }
            if (Config.ElementType == DesignerElementType.CurrentTime)
            {
                return DateTime.Now.ToString(string.IsNullOrEmpty(Config.TimeFormat) ? "yyyy-MM-dd" : Config.TimeFormat);
            }
            return string.IsNullOrEmpty(this.Text) ? Config.FieldName : this.Text;
        }

        /// <summary>
        /// 自动宽度时按文字重新计算宽度
        /// </summary>
        public override void ResetAutoSize()
        {
            if (Config == null || !Config.AutoSize || Config.PresentType != DesignerElementPresentType.默认
                || Config.ElementType == DesignerElementType.Picture)
            {
                return;
            }
            Size size = TextRenderer.MeasureText(Convert.ToString(GetContent()), this.Font);
            bool vertical = (int)Angle == 90 || (int)Angle == 270;
            int width = (vertical ? size.Height : size.Width) + 4;
            if (this.Width != width)
            {
                this.Width = width;
            }
        }

        /// <summary>
        /// 清除缓存图片并重画
        /// </summary>
        public void ResetPicture()
        {
            if (m_picture != null)
            {
                m_picture.Dispose();
                m_picture = null;
            }
            this.Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ResetPicture();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            ResetPicture();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            if (Config == null)
            {
                return;
            }
            if (Config.ElementType == DesignerElementType.Picture)
            {
                if (Config.Image != null)
                {
                    DrawRotated(g, rect, area => g.DrawImage(Config.Image, area));
                }
                else
                {
                    ControlPaint.DrawBorder(g, ClientRectangle, Color.Silver, ButtonBorderStyle.Dashed);
                }
                return;
            }
            switch (Config.PresentType)
            {
                case DesignerElementPresentType.条码:
                case DesignerElementPresentType.二维码:
                    if (m_picture == null)
                    {
                        // 透明的双缓冲控件上 Mono 画不出 24 位图片，转成 32 位 ARGB 再画
                        using (Image picture = CreatePicture())
                        {
                            m_picture = picture == null ? null : new Bitmap(picture);
                        }
                    }
                    if (m_picture != null)
                    {
                        g.DrawImage(m_picture, new Rectangle(0, 0, this.Width, this.Height));
                    }
                    break;
                default:
                    DrawText(g, rect);
                    break;
            }
        }

        /// <summary>
        /// 按当前尺寸生成条码或二维码图片；内容不能编码时用示例内容
        /// </summary>
        private Image CreatePicture()
        {
            if (this.Width <= 1 || this.Height <= 1)
            {
                return null;
            }
            string content = Convert.ToString(GetContent());
            if (Config.PresentType == DesignerElementPresentType.二维码)
            {
                int side = Math.Min(this.Width, this.Height);
                QrCodeEncodingOptions options = new QrCodeEncodingOptions()
                {
                    Width = side,
                    Height = side,
                    Margin = 0,
                    CharacterSet = "UTF-8"
                };
                return BarCodeTool.CreateQRCode(options, BarcodeFormat.QR_CODE, string.IsNullOrEmpty(content) ? SampleCode : content);
            }
            bool vertical = (int)Angle == 90 || (int)Angle == 270;
            int width = vertical ? this.Height : this.Width;
            int height = vertical ? this.Width : this.Height;
            BarcodeFormat format = (BarcodeFormat)Config.DefaultBarCodeFormat;
            bool isDisplay = Config.IsDisplayText == IsDisplayText.是;
            foreach (string value in new string[] { content, SampleCode })
            {
                try
                {
                    // 显示文本时按元素尺寸直接生成（条宽为整像素），否则生成纯条码再拉伸
                    Image image = isDisplay
                        ? BarCodeTool.CreateBarCode_Image(new EncodingOptions(), format, value, this.Font, width, height)
                        : BarCodeTool.CreateBarCode_Image1(new EncodingOptions() { Height = height * 2 }, format, value, this.Font, false);
                    switch ((int)Angle)
                    {
                        case 90:
                            image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            break;
                        case 180:
                            image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            break;
                        case 270:
                            image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                            break;
                    }
                    return image;
                }
                catch (Exception)
                {
                    // 内容不符合条码格式时改用示例内容
                }
            }
            return null;
        }

        /// <summary>
        /// 按对齐方式和旋转角度画文字
        /// </summary>
        private void DrawText(Graphics g, Rectangle rect)
        {
            string text = Convert.ToString(GetContent());
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            StringFormat format = new StringFormat()
            {
                LineAlignment = StringAlignment.Center,
                Alignment = TextAlign == TextAlign.居中对齐 ? StringAlignment.Center
                          : TextAlign == TextAlign.右对齐 ? StringAlignment.Far : StringAlignment.Near
            };
            if (Config.LineFeed == 0)
            {
                format.FormatFlags = StringFormatFlags.NoWrap;
                format.Trimming = StringTrimming.EllipsisCharacter;
            }
            DrawRotated(g, rect, area =>
            {
                using (SolidBrush brush = new SolidBrush(Config.FontColor))
                {
                    g.DrawString(text, this.Font, brush, area, format);
                }
            });
        }

        /// <summary>
        /// 按旋转角度画（文字、图片）：draw 在旋转后的区域里画
        /// </summary>
        private void DrawRotated(Graphics g, Rectangle rect, Action<RectangleF> draw)
        {
            GraphicsState state = g.Save();
            bool vertical = (int)Angle == 90 || (int)Angle == 270;
            g.TranslateTransform(rect.Width / 2f, rect.Height / 2f);
            g.RotateTransform(Angle);
            RectangleF area = vertical
                ? new RectangleF(-rect.Height / 2f, -rect.Width / 2f, rect.Height, rect.Width)
                : new RectangleF(-rect.Width / 2f, -rect.Height / 2f, rect.Width, rect.Height);
            draw(area);
            g.Restore(state);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_picture != null)
            {
                m_picture.Dispose();
                m_picture = null;
            }
            base.Dispose(disposing);
        }
    }
}
