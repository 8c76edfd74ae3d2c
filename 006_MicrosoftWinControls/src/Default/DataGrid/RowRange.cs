namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// 行区间
    /// </summary>
    class RowRange
    {
        /// <summary>
        /// 索引范围起始值，-1为不建设模板
        /// </summary>
        public int FromIndex = -1;
        /// <summary>
        /// 索引范围结束值
        /// </summary>
        public int ToIndex = -1;
    }
}
