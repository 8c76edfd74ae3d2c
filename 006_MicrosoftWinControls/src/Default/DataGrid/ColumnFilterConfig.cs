/*
 * Holds the settings for a column's filter panel: panel type, size, colors, font, line height,
 * horizontal offset and a data source with its display and value members.
 */
using System.Drawing;
using System.Drawing.Text;

namespace Microsoft.WinControls.Default.DataGrid
{
    public class ColumnFilterConfig
    {
        /// <summary>
        /// 面板类型
        /// </summary>
        private ColumnFilterPanelType m_panelType;
        public ColumnFilterPanelType PanelType
        {
            get { return m_panelType; }
            set { m_panelType = value; }
        }

        /// <summary>
        /// 自适应大小
        /// </summary>
        private bool m_autoSize = true;
        /// <summary>
        /// Defaults to true; Width, Height and OffsetX start at 0 and Font at null unless set.
        /// </summary>
        public bool AutoSize
        {
            get { return m_autoSize; }
            set { m_autoSize = value; }
        }

        /// <summary>
        /// 文字颜色
        /// </summary>
        private Color m_foreColor = Color.White;
        public Color ForeColor
        {
            get { return m_foreColor; }
            set { m_foreColor = value; }
        }

        /// <summary>
        /// 背景颜色
        /// </summary>
        private Color m_backColor = Color.FromArgb(235, 0, 0, 0);
        /// <summary>
        /// Defaults to black at alpha 235 of 255, about 92% opaque, behind the default white text.
        /// </summary>
        public Color BackColor
        {
            get { return m_backColor; }
            set { m_backColor = value; }
        }

        /// <summary>
        /// 文字字体
        /// </summary>
        public Font Font { get; set; }

        /// <summary>
        /// 宽度
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// 面板高度
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// 下拉搜索面板内行高
        /// </summary>
        private int m_lineHeight = 45;
        /// <summary>
        /// Defaults to 45 for each row inside the drop-down search panel.
        /// </summary>
        public int LineHeight
        {
            get { return m_lineHeight; }
            set { m_lineHeight = value; }
        }

        /// <summary>
        /// 横向偏移值
        /// </summary>
        public int OffsetX { get; set; }

        /// <summary>
        /// 显示字段
        /// </summary>
        public string DisplayMember { get; set; }

        /// <summary>
        /// 值字段
        /// </summary>
        public string ValueMember { get; set; }

        /// <summary>
        /// 数据源
        /// </summary>
        public object DataSource { get; set; }
    }
}
