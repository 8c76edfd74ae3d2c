using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Microsoft.WinControls.Base
{
    /// <summary>
    /// 圆形数字气泡
    /// </summary>
    public class LabelCircle : Label
    {
        public LabelCircle()
        {
            this.AutoSize = false;
            this.TextAlign = ContentAlignment.MiddleCenter;
            this.Radius = 9;
        }

        private int m_radius;

        /// <summary>
        /// 半径（控件边长为两倍半径）
        /// </summary>
        public int Radius
        {
            get { return m_radius; }
            set
            {
                m_radius = value;
                this.Size = new Size(value * 2, value * 2);
            }
        }

        /// <summary>
        /// 圆的填充色
        /// </summary>
        public Color CircleColor { get; set; } = Color.Red;

        /// <summary>
        /// 圆以外的底色
        /// </summary>
        public Color ClipBackColor { get; set; } = Color.White;

        /// <summary>
        /// 鼠标按下
        /// </summary>
        public MouseEventHandler CustomMouseDown;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            CustomMouseDown?.Invoke(this, e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(ClipBackColor);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (SolidBrush brush = new SolidBrush(CircleColor))
            {
                g.FillEllipse(brush, 0, 0, this.Width - 1, this.Height - 1);
            }
            TextRenderer.DrawText(g, this.Text, this.Font, this.ClientRectangle, this.ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
