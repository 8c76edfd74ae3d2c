namespace Microsoft.WinControls.Designers.PrintPraser
{
    /// <summary>
    /// 打印文档的输出方式
    /// </summary>
    public enum DocumentDisplayMode
    {
        /// <summary>
        /// 打印到打印机
        /// </summary>
        Default = 0,
        /// <summary>
        /// 预览
        /// </summary>
        Preview = 1
    }
}
