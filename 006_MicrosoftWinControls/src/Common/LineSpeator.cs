using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls
{
    /// <summary>
    /// 分隔线（两种颜色的双线，可带阴影）
    /// </summary>
    public class LineSpeator : Control
    {
        public LineSpeator()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        public SplitLineDirection Direction { get; set; }
        public Color LineColorA { get; set; } = Color.WhiteSmoke;
        public Color LineColorB { get; set; } = Color.Gainsboro;
        public float[] LinePattern { get; set; }
        public int OffsetLength { get; set; }
        public Color ShadowColor { get; set; }
        public SplitShadowType ShadowType { get; set; }
        public int ShadowWidth { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            bool horizontal = Direction == SplitLineDirection.Horizontal;
            Point a1 = horizontal ? new Point(OffsetLength, 0) : new Point(0, OffsetLength);
            Point a2 = horizontal ? new Point(this.Width - 1 - OffsetLength, 0) : new Point(0, this.Height - 1 - OffsetLength);
            Point b1 = horizontal ? new Point(a1.X, 1) : new Point(1, a1.Y);
            Point b2 = horizontal ? new Point(a2.X, 1) : new Point(1, a2.Y);
            using (Pen penA = new Pen(LineColorA))
            using (Pen penB = new Pen(LineColorB))
            {
                if (LinePattern != null)
                {
                    penA.DashPattern = LinePattern;
                    penB.DashPattern = LinePattern;
                }
                g.DrawLine(penA, a1, a2);
                g.DrawLine(penB, b1, b2);
            }
            if (ShadowType != SplitShadowType.None && ShadowWidth > 0 && ShadowColor != Color.Empty)
            {
                BorderTool.DrawShadowLine(g, b1, b2, Color.Empty, ShadowColor, ShadowWidth, ShadowType);
            }
        }
    }
}
