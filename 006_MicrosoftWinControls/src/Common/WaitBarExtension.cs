using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 控件上显示“正在处理”提示条
    /// </summary>
    public static class WaitBarExtension
    {
        private const string WaitBarName = "__waitBar";

        /// <summary>
        /// 显示提示条并设等待光标；_isRefresh 时立即重绘
        /// </summary>
        public static void ShowWaitBar(this Control _ctl, bool _isRefresh)
        {
            Control bar = _ctl.Controls[WaitBarName];
            if (bar == null)
            {
                bar = new Label()
                {
                    Name = WaitBarName,
                    Text = "正在处理，请稍候…",
                    AutoSize = false,
                    Size = new Size(220, 36),
                    TextAlign = ContentAlignment.MiddleCenter,
                    BackColor = Color.FromArgb(255, 255, 225),
                    BorderStyle = BorderStyle.FixedSingle
                };
                _ctl.Controls.Add(bar);
            }
            bar.Location = new Point((_ctl.Width - bar.Width) / 2, (_ctl.Height - bar.Height) / 2);
            bar.Visible = true;
            bar.BringToFront();
            _ctl.Cursor = Cursors.WaitCursor;
            if (_isRefresh)
            {
                _ctl.Refresh();
            }
        }

        /// <summary>
        /// 隐藏提示条并恢复光标
        /// </summary>
        public static void HideWaitBar(this Control _ctl, bool _isRefresh)
        {
            Control bar = _ctl.Controls[WaitBarName];
            if (bar != null)
            {
                bar.Visible = false;
            }
            _ctl.Cursor = Cursors.Default;
            if (_isRefresh)
            {
                _ctl.Refresh();
            }
        }
    }
}
