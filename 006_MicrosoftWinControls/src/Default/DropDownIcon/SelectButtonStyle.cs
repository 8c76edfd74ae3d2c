namespace Microsoft.WinControls.Default.DropDownIcon
{
    /// <summary>
    /// 选择按钮样式（Sys开头的为下拉框样式）
    /// </summary>
    public enum SelectButtonStyle
    {
        Search,
        SearchLarge,
        DotButton,
        Arrow,
        ArrowSmall,
        ArrowSmaller,
        ArrowDown,
        CharArrowDown,
        CharArrowDownLarge,
        FillColorArrowdown,
        System,
        SysFlat,
        SysPopup,
        SysStandard
    }

    /// <summary>
    /// 显示弹出窗体前
    /// </summary>
    public delegate bool BeforeShowDialog(object form, object args);
}
