/*
 * Carries the head panel's look: its height, colours, background image, title font and title text
 * offsets. The defaults are a 30-pixel head, black text on the system control colour, no image and
 * a bold 10-point font. BlockBase.RefreshFace copies Height and BackColor to the head panel, and
 * ForeColor, Font, Indent and OffsetY to the title label.
 */
using System.Drawing;
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.Composite.BaseBlock
{
    /// <summary>
    /// 块头部配置
    /// </summary>
    public class BlockHeaderConfig : PropertyBase
    {
        /// <summary>
        /// 高度
        /// </summary>
        int m_height = 30;

        /// <summary>
        /// 前景色
        /// </summary>
        Color m_foreColor = Color.Black;

        /// <summary>
        /// 背景色
        /// </summary>
        Color m_backColor = SystemColors.Control;

        /// <summary>
        /// 背景图
        /// </summary>
        Image m_backgroundImage = null;

        /// <summary>
        /// 字体
        /// </summary>
        Font m_font = new Font("宋体", 10, FontStyle.Bold);

        /// <summary>
        /// 缩进编移(X方向)
        /// </summary>
        int m_indent = 0;

        /// <summary>
        /// 偏移量(Y方向)
        /// </summary>
        int m_offsetY = 0;


        /// <summary>
        /// 高度
        /// </summary>
        public int Height
        {
            // Becomes the head panel height, which ResetHeight adds into every block height; a
            // collapsed block is this value plus its vertical padding.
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
        /// 背景图
        /// </summary>
        public Image BackgroundImage
        {
            get
            {
                return m_backgroundImage;
            }

            set
            {
                m_backgroundImage = value;
            }
        }

        /// <summary>
        /// 字体
        /// </summary>
        public Font Font
        {
            // SetBlockStyle also hands this same Font object to the head panel, so the head panel
            // and the title label share it.
            get
            {
                return m_font;
            }

            set
            {
                m_font = value;
            }
        }

        /// <summary>
        /// 缩进编移(X方向)
        /// </summary>
        public int Indent
        {
            // Passed to the title label as OffsetX, with no range check.
            get
            {
                return m_indent;
            }

            set
            {
                m_indent = value;
            }
        }

        /// <summary>
        /// 偏移量(Y方向)
        /// </summary>
        public int OffsetY
        {
            // Passed to the title label as OffsetY.
            get
            {
                return m_offsetY;
            }

            set
            {
                m_offsetY = value;
            }
        }
    }
}
