namespace Microsoft.Common.ShareModel
{
    /// <summary>
    /// 通用选项数据
    /// </summary>
    public class ComItemData
    {
        public string Text { get; set; }

        public string Value { get; set; }
    }
}
