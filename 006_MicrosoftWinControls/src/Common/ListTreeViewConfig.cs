using System.Drawing;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 表格树形显示配置
    /// </summary>
    public class ListTreeViewConfig
    {
        public string ChildListName { get; set; }
        public object CollapsedValue { get; set; }
        public string EcIconPropertyName { get; set; }
        public object ExpandedValue { get; set; }
        public int Indent { get; set; }
        public MarkSign MarkSign { get; set; }
        public string ParentPropertyName { get; set; }
        public string RowSpanPropertyName { get; set; }
        public string StatusPropertyName { get; set; }
    }

    /// <summary>
    /// 展开/折叠标记
    /// </summary>
    public class MarkSign
    {
        public Color FillColor { get; set; }
        public int OffstX { get; set; }
        public int OffstY { get; set; }
        public Size Size { get; set; }
        public MarkSignType Type { get; set; }
    }

    /// <summary>
    /// 标记类型
    /// </summary>
    public enum MarkSignType
    {
        Plus
    }
}
