using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.Toolbar
{
    /// <summary>
    /// 工具栏：可去掉尾部的默认边线、画底线
    /// </summary>
    public class ToolbarEx : ToolStrip
    {
        public ToolbarEx()
        {
            this.GripStyle = ToolStripGripStyle.Hidden;
        }

        /// <summary>
        /// 去掉默认渲染器画的边框
        /// </summary>
        public bool IsClearTail
        {
            get { return this.RenderMode == ToolStripRenderMode.System && m_isClearTail; }
            set
            {
                m_isClearTail = value;
                if (value)
                {
                    this.RenderMode = ToolStripRenderMode.System;
                }
            }
        }
        private bool m_isClearTail;

        public bool IsDrawBottomLine { get; set; }

        public Color BottomBorderColor { get; set; } = Color.Gainsboro;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_isClearTail)
            {
                using (Pen pen = new Pen(this.BackColor, 2))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
                }
            }
            if (IsDrawBottomLine)
            {
                using (Pen pen = new Pen(BottomBorderColor))
                {
                    e.Graphics.DrawLine(pen, 0, this.Height - 1, this.Width, this.Height - 1);
                }
            }
        }
    }
}
