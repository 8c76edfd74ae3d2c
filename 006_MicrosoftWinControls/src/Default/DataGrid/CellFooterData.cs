using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// 列脚数据
    /// </summary>
    public class CellFooterData
    {
        /// <summary>
        /// 对齐方式
        /// </summary>
        public DataGridViewContentAlignment Align;

        /// <summary>
        /// 获取内容的处理方法
        /// </summary>
        public GetCellContentHandler GetContentHandler;

        /// <summary>
        /// 要显示的字段
        /// </summary>
        public string DisplayMember { get; set; }

        /// <summary>
        /// 格式
        /// </summary>
        public string Format { get; set; }

        /// <summary>
        /// 小数位数
        /// </summary>
        public int DecimalPlaces { get; set; }

        /// <summary>
        /// 文本颜色
        /// </summary>
        public Color ForeColor { get; set; }

        /// <summary>
        /// 字体
        /// </summary>
        public Font Font { get; set; }

        /// <summary>
        /// 内容在X方向的偏移量
        /// </summary>
        public int OffsetX { get; set; }

        /// <summary>
        /// 内容在Y方向的偏移量
        /// </summary>
        public int OffsetY { get; set; }
    }
}
