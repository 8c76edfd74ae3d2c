using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Default.DropDownIcon;

namespace Microsoft.WinControls.Default.SelectControl
{
    /// <summary>
    /// 弹出对话框位置
    /// </summary>
    public enum DialogPresentPosition
    {
        Bottom,
        Top
    }

    /// <summary>
    /// 查找对话框出现方式
    /// </summary>
    public enum SearchDialogPresentMode
    {
        Immediately,
        Delay
    }

    /// <summary>
    /// 查找处理
    /// </summary>
    public delegate object WinSelectSearchHandler(object sender, string text);

    /// <summary>
    /// 列表绑定字段
    /// </summary>
    public class WinSelectBinder
    {
        public string DisplayMember { get; set; }
        public string ListName { get; set; }
        public string TailMemeber { get; set; }
        public string ValueMemeber { get; set; }
    }

    /// <summary>
    /// 选择输入框：输入框加右侧选择按钮
    /// </summary>
    public class WinSelect : UserControl
    {
        /// <summary>
        /// 输入框
        /// </summary>
        public TextBox TextBox;

        /// <summary>
        /// 选择按钮
        /// </summary>
        public Control button;

        public WinSelect()
        {
            TextBox = new TextBox() { BorderStyle = BorderStyle.None, Dock = DockStyle.Fill };
            button = new Label() { Dock = DockStyle.Right, Width = 24, Cursor = Cursors.Hand, Text = "▼", TextAlign = ContentAlignment.MiddleCenter };
            this.Controls.Add(TextBox);
            this.Controls.Add(button);
            TextBox.Enter += (s, e) => { EnterText = TextBox.Text; EnterValue = Value; if (IsSelectTextWhenEnter) TextBox.SelectAll(); };
            TextBox.KeyDown += textBox_keyDown;
        }

        public override string Text
        {
            get { return TextBox == null ? base.Text : TextBox.Text; }
            set { if (TextBox != null) TextBox.Text = value; base.Text = value; }
        }

        public string Value { get; set; }
        public WinSelectBinder Binder { get; } = new WinSelectBinder();
        public Color BorderColor { get; set; } = Color.Silver;
        public object Config { get; set; }
        public object Data { get; set; }
        public int DelaySearchSpan { get; set; }
        public DialogPresentPosition DialogPresentPosition { get; set; }
        public Color DisableForeColor { get; set; }
        public Color DisabledBackColor { get; set; }
        public Color DisabledBorderColor { get; set; }
        public string EnterText { get; set; }
        public string EnterValue { get; set; }
        public Color FocusBackColor { get; set; }
        public Color FocusBorderColor { get; set; }
        public Color FocusForeColor { get; set; }
        public bool IsClearTextWhenEnter { get; set; }
        public bool IsClearTextWhenEsc { get; set; }
        public bool IsDisplay { get; set; }
        public bool IsManualPopupFrom { get; set; }
        public bool IsSelectTextWhenEnter { get; set; }
        public bool IsSendTabWhenEnter { get; set; }
        public string NoFoundPrompt { get; set; }
        public string PreviousText { get; set; }
        public string PreviousValue { get; set; }
        public string Prompt { get; set; }
        public int Radius { get; set; }
        public bool ReadOnly { get { return TextBox.ReadOnly; } set { TextBox.ReadOnly = value; } }
        public WinSelectSearchHandler SearchHandler { get; set; }
        public SearchDialogPresentMode SearchMode { get; set; }
        public SelectButtonStyle SelectButtonStyle { get; set; }
        public Form SelectForm { get; set; }
        public object tag { get; set; }

        private void textBox_keyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape && IsClearTextWhenEsc)
            {
                TextBox.Clear();
            }
            else if (e.KeyCode == Keys.Enter && IsSendTabWhenEnter)
            {
                this.Parent?.SelectNextControl(this, true, true, true, true);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(BorderColor))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
            }
        }
    }
}
