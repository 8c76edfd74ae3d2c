using System.Windows.Forms;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// 表格传给编辑控件的参数
    /// </summary>
    public class GridParameterData
    {
        public DataGridViewRow Row { get; set; }

        public DataGridViewColumn Column { get; set; }

        public DataGridView Grid { get; set; }

        public bool IsProcessing { get; set; }
    }

    /// <summary>
    /// 列过滤面板类型
    /// </summary>
    public enum ColumnFilterPanelType
    {
        ListSelectOne,
        TimeSpan
    }

    /// <summary>
    /// 列复选框样式
    /// </summary>
    public enum DataGridViewColumnCheckBoxStyle
    {
        Default
    }

    /// <summary>
    /// 获取单元格内容
    /// </summary>
    public delegate object GetCellContentHandler(DataGridViewCell cell);

    /// <summary>
    /// 热点区域
    /// </summary>
    public class HotArea
    {
    }

    /// <summary>
    /// 富文本项
    /// </summary>
    public class RichLabelItem
    {
    }
}
