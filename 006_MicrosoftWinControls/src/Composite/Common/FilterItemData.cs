namespace Microsoft.WinControls.Composite.Common
{
    /// <summary>
    /// 过滤项数据
    /// </summary>
    public class FilterItemData
    {
        public object Config { get; set; }

        public object Data { get; set; }
    }

    /// <summary>
    /// 应用样式
    /// </summary>
    public enum ApplyStyle
    {
        Default
    }
}
