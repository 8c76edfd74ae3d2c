using System.Windows.Forms;

namespace RenraFen.Microsoft.WinControls.Default
{
    /// <summary>
    /// 双缓冲面板（设计器工作区）
    /// </summary>
    public class PanelExtend : Panel
    {
        public PanelExtend()
        {
            this.DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
    }
}
