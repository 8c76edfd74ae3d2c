namespace Microsoft.WinControls
{
    /// <summary>
    /// 分隔线方向
    /// </summary>
    public enum SplitLineDirection
    {
        Horizontal,
        Vertical
    }

    /// <summary>
    /// 分隔线阴影类型
    /// </summary>
    public enum SplitShadowType
    {
        None,
        No_Shadow,
        Shadow_Line,
        Right
    }
}
