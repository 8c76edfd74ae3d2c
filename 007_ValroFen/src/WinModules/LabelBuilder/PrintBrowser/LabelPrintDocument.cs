using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using Microsoft.Common;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Designers.CacheDao.Print;
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.Designers.PrintPraser;
using Models.LabelModel;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;

namespace WinModules.LabelBuilder.PrintBrowser
{
    /// <summary>
    /// 标签打印文档：按打印设置（纸张、边距、行列、间距、偏移、旋转）把每个数据项画成一张标签
    /// </summary>
    public class LabelPrintDocument : PrintDocument
    {
        /// <summary>
        /// 标签位图的放大倍数（设计像素 → 位图像素）
        /// </summary>
        private const int RenderScale = 3;

        private int m_index;

        /// <summary>
        /// 打印设置
        /// </summary>
        public PrintSetupData Config { get; set; }

        /// <summary>
        /// 数据（每项一张标签）
        /// </summary>
        public List<object> Data { get; set; }

        /// <summary>
        /// 输出方式
        /// </summary>
        public DocumentDisplayMode Mode { get; set; }

        /// <summary>
        /// 检查打印设置，返回错误信息（空表示通过）
        /// </summary>
        public string ValidateData(PrintSetupData _config)
        {
            if (_config == null)
                return "没有打印设置！";
            if (_config.LabelSetupData == null || _config.LabelSetupData.LabelData == null || _config.LabelSetupData.LabelData.PaperData == null)
                return "请选择标签！";
            if (_config.PaperSetupData == null || _config.PaperSetupData.Width <= 0 || _config.PaperSetupData.Height <= 0)
                return "纸张宽度和高度必须大于0！";
            if (_config.LabelSetupData.RowCount <= 0 || _config.LabelSetupData.ColCount <= 0)
                return "每页行数和列数必须大于0！";
            return string.Empty;
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            m_index = 0;
            if (Config != null && Config.PaperSetupData != null && Config.PaperSetupData.Width > 0 && Config.PaperSetupData.Height > 0)
            {
                // 纸张尺寸以百分之一英寸计
                DefaultPageSettings.PaperSize = new PaperSize("Label",
                    MmToHundredthInch(Config.PaperSetupData.Width), MmToHundredthInch(Config.PaperSetupData.Height));
                DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
                DefaultPageSettings.Landscape = false;
            }
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            int count = Data == null ? 0 : Data.Count;
            if (Config == null || count == 0)
            {
                e.HasMorePages = false;
                return;
            }
            Graphics g = e.Graphics;
            g.PageUnit = GraphicsUnit.Millimeter;
            g.InterpolationMode = InterpolationMode.NearestNeighbor;

            PrintLabelSetupData label = Config.LabelSetupData;
            PaperData paper = label.LabelData.PaperData;
            MarginData margin = Config.PaperSetupData.Margin ?? new MarginData();
            float labelW = paper.Width / (float)DesignerEnvironment.PixelScale;
            float labelH = paper.Height / (float)DesignerEnvironment.PixelScale;
            bool turned = label.ReverseAngle == 90 || label.ReverseAngle == 270;
            float cellW = turned ? labelH : labelW;
            float cellH = turned ? labelW : labelH;

            for (int row = 0; row < label.RowCount && m_index < count; row++)
            {
                for (int col = 0; col < label.ColCount && m_index < count; col++)
                {
                    float x = (float)(margin.Left + label.OffsetX) + col * (cellW + label.ColSpace);
                    float y = (float)(margin.Top + label.OffsetY) + row * (cellH + label.RowSpace);
                    using (Bitmap bmp = RenderLabel(paper, Data[m_index]))
                    {
                        GraphicsState state = g.Save();
                        g.TranslateTransform(x + cellW / 2f, y + cellH / 2f);
                        g.RotateTransform(label.ReverseAngle);
                        g.DrawImage(bmp, new RectangleF(-labelW / 2f, -labelH / 2f, labelW, labelH));
                        g.Restore(state);
                    }
                    m_index++;
                }
            }
            e.HasMorePages = m_index < count;
        }

        /// <summary>
        /// 把一个数据项按标签版面画成位图
        /// </summary>
        public static Bitmap RenderLabel(PaperData _paper, object _item)
        {
            Bitmap bmp = new Bitmap(Math.Max(1, _paper.Width * RenderScale), Math.Max(1, _paper.Height * RenderScale));
            bmp.SetResolution(96, 96);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.ScaleTransform(RenderScale, RenderScale);
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                if (_paper.Background != null && _paper.Background.Image != null)
                {
                    g.DrawImage(_paper.Background.Image, 0, 0, _paper.Width, _paper.Height);
                }
                if (_paper.IsShowBorder)
                {
                    g.DrawRectangle(Pens.Black, 0, 0, _paper.Width - 1, _paper.Height - 1);
                }
                if (_paper.ElementList != null)
                {
                    foreach (DesignerElementConfig cfg in _paper.ElementList)
                    {
                        DrawElement(g, cfg, _item);
                    }
                }
            }
            return bmp;
        }

        /// <summary>
        /// 元素内容：文本取 Text，时间按格式，字段取数据项同名属性
        /// </summary>
        public static string GetElementText(DesignerElementConfig _cfg, object _item)
        {
            switch (_cfg.ElementType)
            {
                case DesignerElementType.CurrentTime:
                    return DateTime.Now.ToString(string.IsNullOrEmpty(_cfg.TimeFormat) ? "yyyy-MM-dd" : _cfg.TimeFormat);
                case DesignerElementType.Field:
                    if (_item == null || string.IsNullOrEmpty(_cfg.FieldName))
                        return string.Empty;
                    object value = _item.GetComplexProperty(_cfg.FieldName);
                    if (value is decimal && _cfg.DecimalPlace > 0)
                        return ((decimal)value).ToString("F" + _cfg.DecimalPlace);
                    return Convert.ToString(value);
                default:
                    return _cfg.Text;
            }
        }

        private static void DrawElement(Graphics g, DesignerElementConfig _cfg, object _item)
        {
            Rectangle rect = new Rectangle(_cfg.Left, _cfg.Top, Math.Max(1, _cfg.Width), Math.Max(1, _cfg.Height));
            GraphicsState state = g.Save();
            bool vertical = _cfg.Angle == 90 || _cfg.Angle == 270;
            g.TranslateTransform(rect.Left + rect.Width / 2f, rect.Top + rect.Height / 2f);
            g.RotateTransform(_cfg.Angle);
            RectangleF area = vertical
                ? new RectangleF(-rect.Height / 2f, -rect.Width / 2f, rect.Height, rect.Width)
                : new RectangleF(-rect.Width / 2f, -rect.Height / 2f, rect.Width, rect.Height);
            try
            {
                if (_cfg.ElementType == DesignerElementType.Picture)
                {
                    if (_cfg.Image != null)
                        g.DrawImage(_cfg.Image, area);
                    return;
                }
                string text = GetElementText(_cfg, _item);
                switch (_cfg.PresentType)
                {
                    case DesignerElementPresentType.条码:
                        DrawBarCode(g, _cfg, text, area);
                        break;
                    case DesignerElementPresentType.二维码:
                        DrawQRCode(g, text, area);
                        break;
                    default:
                        DrawText(g, _cfg, text, area);
                        break;
                }
            }
            finally
            {
                g.Restore(state);
            }
        }

        private static void DrawText(Graphics g, DesignerElementConfig _cfg, string _text, RectangleF _area)
        {
            if (string.IsNullOrEmpty(_text))
                return;
            StringFormat format = new StringFormat()
            {
                LineAlignment = StringAlignment.Center,
                Alignment = _cfg.TextAlign == TextAlign.居中对齐 ? StringAlignment.Center
                          : _cfg.TextAlign == TextAlign.右对齐 ? StringAlignment.Far : StringAlignment.Near
            };
            if (_cfg.LineFeed == 0)
            {
                format.FormatFlags = StringFormatFlags.NoWrap;
            }
            using (SolidBrush brush = new SolidBrush(_cfg.FontColor))
            {
                g.DrawString(_text, _cfg.Font, brush, _area, format);
            }
        }

        private static void DrawBarCode(Graphics g, DesignerElementConfig _cfg, string _text, RectangleF _area)
        {
            if (string.IsNullOrEmpty(_text))
                return;
            int format = _cfg.ApplyBarCodeFormat != 0 ? _cfg.ApplyBarCodeFormat : _cfg.DefaultBarCodeFormat;
            BarcodeWriter writer = new BarcodeWriter()
            {
                Format = (BarcodeFormat)format,
                Options = new EncodingOptions()
                {
                    Width = (int)_area.Width * RenderScale,
                    Height = (int)_area.Height * RenderScale,
                    Margin = 0,
                    PureBarcode = _cfg.IsDisplayText == IsDisplayText.否
                }
            };
            Bitmap bmp;
            try
            {
                bmp = writer.Write(_text);
            }
            catch (Exception)
            {
                // 内容不符合所选条码格式时改用 CODE_128
                writer.Format = BarcodeFormat.CODE_128;
                bmp = writer.Write(_text);
            }
            using (bmp)
            {
                g.DrawImage(bmp, _area);
            }
        }

        private static void DrawQRCode(Graphics g, string _text, RectangleF _area)
        {
            if (string.IsNullOrEmpty(_text))
                return;
            float side = Math.Min(_area.Width, _area.Height);
            QrCodeEncodingOptions options = new QrCodeEncodingOptions()
            {
                Width = (int)side * RenderScale,
                Height = (int)side * RenderScale,
                Margin = 0
            };
            using (Image img = BarCodeTool.CreateQRCode(options, BarcodeFormat.QR_CODE, _text))
            {
                g.DrawImage(img, new RectangleF(_area.Left + (_area.Width - side) / 2f, _area.Top + (_area.Height - side) / 2f, side, side));
            }
        }

        private static int MmToHundredthInch(decimal _mm)
        {
            return (int)Math.Round(_mm / 25.4m * 100m);
        }
    }
}
