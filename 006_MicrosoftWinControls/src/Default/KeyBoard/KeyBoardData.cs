/*
 * Two plain data holders: KeyData carries a style, a text colour that starts as black, a code
 * string and display text, while TagData carries a style, colours, a background image and a click
 * flag that expires on its own.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
namespace Microsoft.WinControls.Default.KeyBoard
{
    public class KeyData
    {
        public KeyBoardStyle Style { get; set; }
        private Color m_foreColor = System.Drawing.Color.Black;
        public Color ForeColor
        {
            get { return m_foreColor; }
            set { m_foreColor = value; }
        }
        public string KeyCode { get; set; }
        private string m_keyText;
        public string KeyText
        {
            get { return m_keyText; }
            set { m_keyText = value; }
        }
    }

    public class TagData
    {
        public KeyBoardStyle Style { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Image BackgroundImage { get; set; }

        /// <summary>
        /// Holds when IsClicking was last set true; it is only read while the flag is set.
        /// </summary>
        private System.DateTime m_lastTime = System.DateTime.Parse("1900-01-01 00:00:00");
        private bool m_isClicking;
        public bool IsClicking
        {
            get
            {
                // The flag counts only within one second of being set: set at 0 ms, a read at 900
                // ms gives true, but at 1200 ms gives false while the stored flag stays true.
                if (m_isClicking)
                {
                    TimeSpan timeSp = System.DateTime.Now - m_lastTime;
                    return timeSp.TotalMilliseconds < 1000;
                }
                return false;
            }
            set
            {
                m_isClicking = value;
                // Setting false leaves the timestamp unchanged.
                if (value) { m_lastTime = System.DateTime.Now; }
            }
        }
    }
}
