namespace WinModules.LabelBuilder.AppFace.Child.Grid
{
    /// <summary>
    /// 标签打印各列表的样式类型
    /// </summary>
    public enum LabelBuilderGridStyleType
    {
        /// <summary>
        /// 打印列表
        /// </summary>
        PrintList,
        /// <summary>
        /// 搜索列表
        /// </summary>
        SearchingList,
        /// <summary>
        /// 导入：商品档案
        /// </summary>
        Import_Archive,
        /// <summary>
        /// 导入：单据（主表）
        /// </summary>
        Import_Plan,
        /// <summary>
        /// 导入：单据明细
        /// </summary>
        Import_Order,
        LABEL_LIST = PrintList,
        SEARCHING_LIST = SearchingList
    }
}
