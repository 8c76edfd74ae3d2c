using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default
{
    /// <summary>
    /// 输入框：回车发送Tab、回车全选、只能输入数字、空内容提示
    /// </summary>
    public class TextBoxEx : TextBox
    {
        public int DecimalPlaces { get; set; }
        public string EnterText { get; set; }
        public Control EscControl { get; set; }
        public decimal Increment { get; set; } = 1;
        public decimal Maximum { get; set; } = 100;
        public decimal Minimum { get; set; }
        public string InputPrompt { get; set; }
        public bool IsAutoModifyEmptyToZero { get; set; }
        public bool IsOnlyInputChinese { get; set; }
        public bool IsOnlyInputNumeric { get; set; }
        public bool IsSelectTextWhenEnter { get; set; }
        public bool IsSendTabWhenEnter { get; set; }
        public bool IsShowInputPrompt { get; set; }
        public bool IsShowInputPromptWhenFocused { get; set; }
        public bool IsShowZero { get; set; }
        public bool IsTrimTailZero { get; set; }
        public object Owner { get; set; }
        public string PreviousText { get; set; }
        public int PromptOffsetY { get; set; }
        public object Tail { get; set; }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            EnterText = this.Text;
            if (IsSelectTextWhenEnter)
            {
                this.SelectAll();
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            PreviousText = EnterText;
            if (IsAutoModifyEmptyToZero && this.Text.Trim() == "")
            {
                this.Text = "0";
            }
            base.OnLeave(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter && IsSendTabWhenEnter)
            {
                e.SuppressKeyPress = true;
                this.Parent?.SelectNextControl(this, true, true, true, true);
            }
            else if (e.KeyCode == Keys.Escape && EscControl != null)
            {
                EscControl.Focus();
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                if (IsOnlyInputNumeric && !char.IsDigit(e.KeyChar) && !(e.KeyChar == '.' && DecimalPlaces > 0 && !this.Text.Contains(".")))
                {
                    e.Handled = true;
                }
                else if (IsOnlyInputChinese && (e.KeyChar < 0x4e00 || e.KeyChar > 0x9fa5))
                {
                    e.Handled = true;
                }
            }
            base.OnKeyPress(e);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // WM_PAINT：空内容时画输入提示
            if (m.Msg == 0x000F && IsShowInputPrompt && !string.IsNullOrEmpty(InputPrompt) && this.Text == ""
                && (IsShowInputPromptWhenFocused || !this.Focused))
            {
                using (Graphics g = this.CreateGraphics())
                {
                    TextRenderer.DrawText(g, InputPrompt, this.Font, new Point(1, 1 + PromptOffsetY), SystemColors.GrayText);
                }
            }
        }
    }
}
