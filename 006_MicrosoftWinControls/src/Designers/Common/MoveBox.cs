using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// 拖动时显示位置的虚线框
    /// </summary>
    public class MoveBox : Label
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(this.ForeColor) { DashPattern = new float[] { 3, 3 } })
            {
                e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
            }
        }
    }
}
