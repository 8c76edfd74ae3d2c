/*
 * Holds drawing settings for a numeric spinner: border, fore and back colours with mouse-over
 * variants, two radii, X and Y offsets, a character width, a text and a font. Each setting has a
 * default, and the class has no behaviour of its own.
 */
using System.Drawing;

namespace Microsoft.WinControls.Default.DataGrid
{
    public class NumericSpinnerData
    {
        /// <summary>
        /// FromArgb with three components gives a fully opaque colour, so the fixed defaults here
        /// are opaque greys.
        /// </summary>
        private Color m_borderColor = Color.FromArgb(200, 200, 200);
        private int m_borderWidth = 2;
        private Color m_foreColor = Color.FromArgb(70, 70, 70);
        private Color m_backColor = Color.FromArgb(235, 235, 235);
        private Color m_mouseOverForeColor = Color.FromArgb(70, 70, 70);
        /// <summary>
        /// Taken from SystemColors, so the default mouse-over background follows the system colour
        /// scheme rather than a fixed value.
        /// </summary>
        private Color m_mouseOverBackColor = SystemColors.Control;

        private int m_radius = 12;
        private int m_clickRadius = 16;
        private int m_offsetX = 8;
        private int m_offsetY = 0;

        private Color m_charColor = Color.Gray;
        private int m_charWidth = 2;

        /// <summary>
        /// Has no initializer, so it starts as Color.Empty.
        /// </summary>
        public Color ParentColor { get; set; }

        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }
        public int BorderWidth
        {
            get { return m_borderWidth; }
            set { m_borderWidth = value; }
        }

        public Color ForeColor
        {
            get { return m_foreColor; }
            set { m_foreColor = value; }
        }

        public Color BackColor
        {
            get { return m_backColor; }
            set { m_backColor = value; }
        }

        public Color MouseOverForeColor
        {
            get { return m_mouseOverForeColor; }
            set { m_mouseOverForeColor = value; }
        }

        public Color MouseOverBackColor
        {
            get { return m_mouseOverBackColor; }
            set { m_mouseOverBackColor = value; }
        }

        public int Radius
        {
            get { return m_radius; }
            set { m_radius = value; }
        }

        public int ClickRadius
        {
            get { return m_clickRadius; }
            set { m_clickRadius = value; }
        }

        public int OffsetX
        {
            get { return m_offsetX; }
            set { m_offsetX = value; }
        }

        public int OffsetY
        {
            get { return m_offsetY; }
            set { m_offsetY = value; }
        }

        public int CharWidth
        {
            get { return m_charWidth; }
            set { m_charWidth = value; }
        }


        /// <summary>
        /// The default text is a single character; Text accepts any string, null included.
        /// </summary>
        string m_text = "清";

        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        /// <summary>
        /// Each instance creates its own 10-point Font, since the Font(string, float) constructor
        /// measures in points. The property returns and stores that same reference, so disposing it
        /// elsewhere affects this object.
        /// </summary>
        Font m_font = new Font("宋体", 10);

        public Font Font
        {
            get { return m_font; }
            set { m_font = value; }
        }
    }
}
