using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Microsoft.WinControls.Base
{
    /// <summary>
    /// 系统标签：可画边框、可拖动所在窗体
    /// </summary>
    public class SysLabel : Label
    {

        private BorderParameters m_borderParameters = new BorderParameters();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BorderParameters BorderParameters
        {
            get { return m_borderParameters; }
            set { m_borderParameters = value ?? new BorderParameters(); }
        }

        /// <summary>
        /// 文本格式
        /// </summary>
        public string Format { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// 按住标签可拖动所在窗体
        /// </summary>
        public bool IsCanMoveForm { get; set; }

        /// <summary>
        /// 文字呈现质量
        /// </summary>
        public TextRenderingHint TextRenderingHint { get; set; }

        private Point m_dragStart;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            m_dragStart = e.Button == MouseButtons.Left ? e.Location : Point.Empty;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Form form = this.FindForm();
            if (IsCanMoveForm && form != null && e.Button == MouseButtons.Left && m_dragStart != Point.Empty)
            {
                form.Location = new Point(form.Left + e.X - m_dragStart.X, form.Top + e.Y - m_dragStart.Y);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_dragStart = Point.Empty;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.TextRenderingHint = this.TextRenderingHint;
            base.OnPaint(e);
            BorderParameters border = this.BorderParameters;
            if (border.Visible && border.Width > 0)
            {
                using (Pen pen = new Pen(border.Color, border.Width))
                {
                    e.Graphics.DrawRectangle(pen, border.OffsetX, border.OffsetY,
                        this.Width - border.OffsetX * 2 - 1, this.Height - border.OffsetY * 2 - 1);
                }
            }
        }
    }
}
