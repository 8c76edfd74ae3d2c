using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.zShare.Base
{
    /// <summary>
    /// 窗体右上角的最小化、最大化、还原、关闭按钮
    /// </summary>
    public class FormButtonsBox : UserControl
    {
        public Label btnMin;
        public Label btnMax;
        public Label btnRestore;
        public Label btnClose;

        public FormButtonsBox()
        {
            btnClose = CreateButton("×", (s, e) => this.FindForm()?.Close());
            btnRestore = CreateButton("❐", (s, e) => SetState(FormWindowState.Normal));
            btnMax = CreateButton("□", (s, e) => SetState(FormWindowState.Maximized));
            btnMin = CreateButton("－", (s, e) => SetState(FormWindowState.Minimized));
            this.Controls.AddRange(new Control[] { btnClose, btnRestore, btnMax, btnMin });
        }

        /// <summary>
        /// 只显示关闭按钮
        /// </summary>
        public bool IsOnlyShowCloseButton { get; set; }

        /// <summary>
        /// 按窗体状态重设按钮
        /// </summary>
        public void ResetFace()
        {
            Form form = this.FindForm();
            bool maximized = form != null && form.WindowState == FormWindowState.Maximized;
            btnMin.Visible = !IsOnlyShowCloseButton;
            btnMax.Visible = !IsOnlyShowCloseButton && !maximized;
            btnRestore.Visible = !IsOnlyShowCloseButton && maximized;
            btnClose.Visible = true;
        }

        private void SetState(FormWindowState _state)
        {
            Form form = this.FindForm();
            if (form != null)
            {
                form.WindowState = _state;
                ResetFace();
            }
        }

        private Label CreateButton(string _text, EventHandler _click)
        {
            Label btn = new Label()
            {
                Text = _text,
                Dock = DockStyle.Right,
                Width = 30,
                TextAlign = ContentAlignment.MiddleCenter,
                ForeColor = Color.White,
                BackColor = Color.Transparent,
                Cursor = Cursors.Hand
            };
            btn.Click += _click;
            return btn;
        }
    }
}
