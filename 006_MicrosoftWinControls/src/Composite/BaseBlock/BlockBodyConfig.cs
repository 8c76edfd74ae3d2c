/*
 * Stores the body panel's look: border colour, a height, text and background colours, and a font,
 * each with a default and no validation. BlockBase.RefreshFace copies ForeColor, Font and, unless
 * told not to, BackColor to the body panel. SetBlockStyle gives Font to both the body and the
 * toolbar.
 */
using System.Drawing;
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.Composite.BaseBlock
{
    /// <summary>
    /// 块体配置
    /// </summary>
    public class BlockBodyConfig : PropertyBase
    {
        /// <summary>
        /// 块体边框颜色
        /// </summary>
        Color m_borderColor = Color.Silver;

        /// <summary>
        /// 指定高度
        /// </summary>
        int m_height = 35;

        /// <summary>
        /// 前景色
        /// </summary>
        Color m_foreColor = Color.Black;

        /// <summary>
        /// 背景色
        /// </summary>
        Color m_backColor = SystemColors.Control;

        /// <summary>
        /// 字体
        /// </summary>
        Font m_font = new Font("宋体", 9);


        /// <summary>
        /// 块体边框颜色
        /// </summary>
        public Color BorderColor
        {
            get
            {
                return m_borderColor;
            }

            set
            {
                m_borderColor = value;
            }
        }

        /// <summary>
        /// 指定高度
        /// </summary>
        public int Height
        {
            get
            {
                return m_height;
            }

            set
            {
                m_height = value;
            }
        }

        /// <summary>
        /// 前景色
        /// </summary>
        public Color ForeColor
        {
            get
            {
                return m_foreColor;
            }

            set
            {
                m_foreColor = value;
            }
        }

        /// <summary>
        /// 背景色
        /// </summary>
        public Color BackColor
        {
            // Applied only when RefreshFace is called with its background flag left true.
            get
            {
                return m_backColor;
            }

            set
            {
                m_backColor = value;
            }
        }

        /// <summary>
        /// 字体
        /// </summary>
        public Font Font
        {
            // Each config creates its own Font, and the getter hands out that same object, so the
            // body panel and the toolbar end up holding one shared instance.
            get
            {
                return m_font;
            }

            set
            {
                m_font = value;
            }
        }
    }
}
