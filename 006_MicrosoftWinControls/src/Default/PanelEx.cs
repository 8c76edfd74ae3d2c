using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default
{
    /// <summary>
    /// 带边框的面板：可圆角、可带箭头、可画表头和阴影
    /// </summary>
    public class PanelEx : Panel
    {
        public PanelEx()
        {
            this.DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public AnchorStyles ArcAnchor { get; set; } = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        public ArrowDockStyle ArrowDockStyle { get; set; }
        public int ArrowHeight { get; set; }
        public int ArrowOffset { get; set; }
        public int ArrowWidth { get; set; }
        public Color BorderColor { get; set; } = Color.LightGray;
        public int BottomBorderIndent { get; set; }
        public CustomBorderStyle CustomBoderStyle { get; set; }
        public Color HeaderBackColor { get; set; }
        public Color HeaderBottomLineColor { get; set; }
        public int HeaderBottomLineOffsetWidth { get; set; }
        public int HeaderBottomLineOffsetX { get; set; }
        public int HeaderBottomLineOffsetY { get; set; }
        public bool HeaderBottomLineVisible { get; set; }
        public int HeaderHeight { get; set; }
        public int HeaderWidth { get; set; }
        public bool IsHideBottomBorder { get; set; }
        public bool IsHideLeftBorder { get; set; }
        public bool IsHideRightBorder { get; set; }
        public bool IsHideTopBorder { get; set; }
        public bool IsIgnoreBorder { get; set; }
        public bool IsIgnoreFillHeaderBackColor { get; set; }
        public int LeftBorderIndent { get; set; }
        public int Radius { get; set; }
        public int RightBorderIndent { get; set; }
        public Color ShadowColor { get; set; }
        public ShadowDirection ShadowDirection { get; set; }
        public int ShadowWidth { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            if (HeaderHeight > 0 && !IsIgnoreFillHeaderBackColor && HeaderBackColor != Color.Empty)
            {
                using (SolidBrush brush = new SolidBrush(HeaderBackColor))
                {
                    g.FillRectangle(brush, 0, 0, HeaderWidth > 0 ? HeaderWidth : this.Width, HeaderHeight);
                }
            }
            if (HeaderBottomLineVisible && HeaderBottomLineColor != Color.Empty)
            {
                int y = HeaderHeight + HeaderBottomLineOffsetY;
                using (Pen pen = new Pen(HeaderBottomLineColor))
                {
                    g.DrawLine(pen, HeaderBottomLineOffsetX, y, this.Width - 1 - HeaderBottomLineOffsetWidth, y);
                }
            }
            if (IsIgnoreBorder || CustomBoderStyle == CustomBorderStyle.None)
            {
                return;
            }
            if (ArrowDockStyle != ArrowDockStyle.None && ArrowWidth > 0 && ArrowHeight > 0)
            {
                ArrowArgsData arrow = new ArrowArgsData() { DockStyle = ArrowDockStyle, Offset = ArrowOffset, Width = ArrowWidth, Height = ArrowHeight };
                using (GraphicsPath path = BorderTool.GetArcArrowBorderPath(rect, GraphicsTool.ConvertToArcArguments(ArcAnchor, Radius), arrow))
                using (Pen pen = new Pen(BorderColor))
                {
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    g.DrawPath(pen, path);
                }
                return;
            }
            if (Radius > 0 || CustomBoderStyle == CustomBorderStyle.Radius)
            {
                if (ShadowWidth > 0 && ShadowColor != Color.Empty)
                {
                    BorderTool.DrawArcShadowArea(g, ShadowWidth, rect, ShadowColor, GraphicsTool.ConvertToArcArguments(ArcAnchor, Radius));
                }
                BorderTool.DrawArcBorder(g, this.ClientRectangle, BorderColor, GraphicsTool.ConvertToArcArguments(ArcAnchor, Radius));
                return;
            }
            if (CustomBoderStyle == CustomBorderStyle.Fixed3D)
            {
                ControlPaint.DrawBorder3D(g, this.ClientRectangle, Border3DStyle.Sunken);
                return;
            }
            using (Pen pen = new Pen(BorderColor))
            {
                if (!IsHideTopBorder) g.DrawLine(pen, LeftBorderIndent, 0, rect.Right - RightBorderIndent, 0);
                if (!IsHideBottomBorder) g.DrawLine(pen, BottomBorderIndent, rect.Bottom, rect.Right - BottomBorderIndent, rect.Bottom);
                if (!IsHideLeftBorder) g.DrawLine(pen, 0, 0, 0, rect.Bottom);
                if (!IsHideRightBorder) g.DrawLine(pen, rect.Right, 0, rect.Right, rect.Bottom);
            }
        }
    }
}
