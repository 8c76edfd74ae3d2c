namespace Microsoft.WinControls.Composite.Common
{
    /// <summary>
    /// 单个筛选字段（字段名 + 值）
    /// </summary>
    public class FilterFieldData
    {
        public string FieldName { get; set; }

        public object FieldValue { get; set; }
    }
}
