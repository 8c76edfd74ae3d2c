/*
 * Holds settings for a spinner made of a left button, a text box and a right button. These cover
 * the button width, font and fore colour, each button's name and text, and the text box name with
 * its normal and disabled back colours. All defaults live in the field initializers at the end;
 * the properties only read and write those fields.
 */
using System.Drawing;

namespace Microsoft.WinControls.Default.DataGrid
{
    public class RichSpinnerData
    {
        /// <summary>
        /// 按钮宽度
        /// </summary>
        public int ButtonWidth
        {
            get { return m_buttonWidth; }
            set { m_buttonWidth = value; }
        }

        /// <summary>
        /// 按钮字体
        /// </summary>
        public Font ButtonFont
        {
            get { return m_buttonFont; }
            set { m_buttonFont = value; }
        }

        /// <summary>
        /// 按钮前景色
        /// </summary>
        public Color ButtonForeColor
        {
            get { return m_buttonForeColor; }
            set { m_buttonForeColor = value; }
        }

        /// <summary>
        /// 左按钮名
        /// </summary>
        public string LetButtonName
        {
            // The property is spelled LetButtonName and backs the left button's name, which
            // defaults to btnSub.
            get { return m_letButtonName; }
            set { m_letButtonName = value; }
        }

        /// <summary>
        /// 左按钮显示文字
        /// </summary>
        public string LeftButtonText
        {
            get { return m_leftButtonText; }
            set { m_leftButtonText = value; }
        }

        /// <summary>
        /// 右按钮名
        /// </summary>
        public string RightButtonName
        {
            get { return m_rightButtonName; }
            set { m_rightButtonName = value; }
        }

        /// <summary>
        /// 右按钮显示文字
        /// </summary>
        public string RightButtonText
        {
            get { return m_rightButtonText; }
            set { m_rightButtonText = value; }
        }

        /// <summary>
        /// 文本框名
        /// </summary>
        public string TextBoxName
        {
            get { return m_textBoxName; }
            set { m_textBoxName = value; }
        }

        /// <summary>
        /// 文本框背景色
        /// </summary>
        public Color TextBoxBackColor
        {
            get { return m_textBoxBackColor; }
            set { m_textBoxBackColor = value; }
        }

        /// <summary>
        /// 禁用时的文本框背景色
        /// </summary>
        public Color DisabledTextBoxBackColor
        {
            // Both back colours default to white, so a disabled text box looks the same as an
            // enabled one until either colour is changed.
            get { return m_disabledTextBoxBackColor; }
            set { m_disabledTextBoxBackColor = value; }
        }

        /// <summary>
        /// These fields are declared after the properties, but their initializers run during
        /// construction, before any property can be read, so the order in the file does not matter.
        /// </summary>
        private int m_buttonWidth = 50;
        /// <summary>
        /// Every instance builds its own 20-point bold Arial font, and the getter hands out that
        /// same reference.
        /// </summary>
        private Font m_buttonFont = new Font("Arial", 20, FontStyle.Bold);
        private Color m_buttonForeColor = Color.Black;
        private string m_leftButtonText = "-";
        private string m_letButtonName = "btnSub";
        private string m_rightButtonText = "+";
        private string m_rightButtonName = "btnAdd";

        private Color m_textBoxBackColor = Color.White;
        private Color m_disabledTextBoxBackColor = Color.White;
        private string m_textBoxName = "txtValue";
    }
}
