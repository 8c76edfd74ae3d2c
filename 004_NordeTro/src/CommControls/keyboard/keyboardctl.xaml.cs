/*
 * An on-screen keyboard that edits whichever text box Program.KeyBoardTagTax currently points to.
 * One Click handler on the layout root receives every button click through event routing, reads
 * the button's Name to recognise Backspace, OK and Close, and otherwise appends the button's
 * Content to the target's text.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NordeTro.CommControls.keyboard
{
    /// <summary>
    /// 键盘类
    /// </summary>
    public partial class keyboardCtl : System.Windows.Controls.UserControl
    {
        public keyboardCtl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 按键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LayoutRoot_Click(object sender, RoutedEventArgs e)
        {
            Button btn = e.OriginalSource as Button;
            if (btn == null)
            {
                return;
            }
            // Backspace drops the last character, and text of zero or one character becomes empty;
            // focus then returns to the target with the caret at the end. Nothing happens if no
            // target is set or its Text is null.
            if (btn.Name =="keyBackspace")
            {
                if (Program.KeyBoardTagTax!=null && Program.KeyBoardTagTax.Text!=null)
                {
                   if (Program.KeyBoardTagTax.Text.Length>1)
	                {
		                Program.KeyBoardTagTax.Text=Program.KeyBoardTagTax.Text.Substring(0,Program.KeyBoardTagTax.Text.Length-1);
	                }
                   else
                   {
                       Program.KeyBoardTagTax.Text = string.Empty;
                   }
                   Program.KeyBoardTagTax.Focus();
                   Program.KeyBoardTagTax.SelectionStart = Program.KeyBoardTagTax.Text.Length;

                }
            }
            else if (btn.Name != "keyOk" && btn.Name != "keyClose")
            {
                // keyOk and keyClose fall outside both branches, so this handler leaves the text
                // untouched for them.
                if (Program.KeyBoardTagTax != null)
                {
                    if (btn.Name != "keyOk")
                    {
                        // A second '.' or '-' is refused: with text "12.5", pressing "." returns
                        // here and the text stays "12.5".
                        if (btn.Content.ToString().Contains('.') && Program.KeyBoardTagTax.Text != null && Program.KeyBoardTagTax.Text.Contains('.'))
                        {
                            return;
                        }
                        if (btn.Content.ToString().Contains('-') && Program.KeyBoardTagTax.Text != null && Program.KeyBoardTagTax.Text.Contains('-'))
                        {
                            return;
                        }
                        // A non-blank selection clears the whole text before the key is appended,
                        // whatever part of it was selected.
                        if (!string.IsNullOrWhiteSpace(Program.KeyBoardTagTax.SelectedText))
                        {
                            Program.KeyBoardTagTax.Text = "";
                        }
                        Program.KeyBoardTagTax.Text += btn.Content.ToString();

                        // Focus and caret move to the end only for keys whose content contains no
                        // '.'.
                        if (!btn.Content.ToString().Contains('.'))
                        {
                            Program.KeyBoardTagTax.Focus();
                            Program.KeyBoardTagTax.SelectionStart = Program.KeyBoardTagTax.Text.Length;

                        }
                    }
                }
            }

        }
    }
}
