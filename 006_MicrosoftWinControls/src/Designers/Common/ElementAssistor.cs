using System.Drawing;
using Microsoft.Common;
using Microsoft.WinControls.Designers.Element;
using Models.LabelModel;

namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// 元素辅助：创建、复制元素，画面与配置互相同步
    /// </summary>
    public static class ElementAssistor
    {
        /// <summary>
        /// 按配置创建元素；未给尺寸时按呈现方式取默认尺寸
        /// </summary>
        public static DesignerElementBase CreateElement(Paper _paper, DesignerElementConfig _cfg)
        {
            if (_cfg.Width <= 0 || _cfg.Height <= 0)
            {
                Size size = GetDefaultSize(_cfg);
                _cfg.Width = size.Width;
                _cfg.Height = size.Height;
            }
            LabelElement element = new LabelElement(_paper.Designer);
            element.Config = _cfg;
            element.IsCanMove = true;
            element.Font = _cfg.Font;
            element.Text = _cfg.Text;
            element.Angle = _cfg.Angle;
            element.TextAlign = _cfg.TextAlign;
            element.ForeColor = _cfg.FontColor;
            element.Size = new Size(_cfg.Width, _cfg.Height);
            return element;
        }

        /// <summary>
        /// 复制元素（配置深度复制）
        /// </summary>
        public static DesignerElementBase CopyElement(Paper _paper, DesignerElementBase _source)
        {
            SyncToConfig(_source);
            DesignerElementConfig cfg = Serial.Copy(_source.Config) as DesignerElementConfig;
            DesignerElementBase element = CreateElement(_paper, cfg);
            element.AfterDataChanged = _source.AfterDataChanged;
            return element;
        }

        /// <summary>
        /// 纸张尺寸写回配置
        /// </summary>
        public static void SyncToConfig(Paper _paper)
        {
            PaperData data = _paper.PaperData;
            data.Width = _paper.Width;
            data.Height = _paper.Height;
        }

        /// <summary>
        /// 元素位置、尺寸、字体、角度、对齐写回配置
        /// </summary>
        public static void SyncToConfig(DesignerElementBase _element)
        {
            DesignerElementConfig cfg = _element.Config;
            if (cfg == null)
            {
                return;
            }
            cfg.Left = _element.Left;
            cfg.Top = _element.Top;
            cfg.Width = _element.Width;
            cfg.Height = _element.Height;
            cfg.Font = _element.Font;
            cfg.Bold = _element.Font.Bold;
            cfg.Italic = _element.Font.Italic;
            cfg.Underline = _element.Font.Underline;
            cfg.Strikeout = _element.Font.Strikeout;
            cfg.Angle = (int)_element.Angle;
            cfg.TextAlign = _element.TextAlign;
        }

        /// <summary>
        /// 按配置重设纸张尺寸和背景
        /// </summary>
        public static void SyncToFace(Paper _paper)
        {
            PaperData data = _paper.PaperData;
            _paper.Width = data.Width;
            _paper.Height = data.Height;
            _paper.BackgroundImage = data.Background.Image;
            _paper.Invalidate();
        }

        /// <summary>
        /// 按配置重设元素
        /// </summary>
        public static void SyncToFace(DesignerElementBase _element)
        {
            DesignerElementConfig cfg = _element.Config;
            if (cfg == null)
            {
                return;
            }
            _element.Bounds = new Rectangle(cfg.Left, cfg.Top, cfg.Width, cfg.Height);
            _element.Font = cfg.Font;
            _element.Text = cfg.Text;
            _element.ForeColor = cfg.FontColor;
            _element.Angle = cfg.Angle;
            _element.TextAlign = cfg.TextAlign;
            _element.ResetAutoSize();
            ResetElementPicture(_element);
            _element.RefreshAnchors();
        }

        /// <summary>
        /// 尺寸变化后重画条码、二维码、图片
        /// </summary>
        public static void ResetElementPicture(DesignerElementBase _element)
        {
            LabelElement element = _element as LabelElement;
            if (element != null)
            {
                element.ResetPicture();
            }
        }

        private static Size GetDefaultSize(DesignerElementConfig _cfg)
        {
            if (_cfg.ElementType == DesignerElementType.Picture)
            {
                return new Size(80, 80);
            }
            switch (_cfg.PresentType)
            {
                case DesignerElementPresentType.条码:
                    return new Size(160, 60);
                case DesignerElementPresentType.二维码:
                    return new Size(80, 80);
                default:
                    return new Size(100, 24);
            }
        }
    }
}
