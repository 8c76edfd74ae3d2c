namespace Microsoft.WinControls.Default
{
    /// <summary>
    /// 自定义边框样式
    /// </summary>
    public enum CustomBorderStyle
    {
        None,
        Default,
        Radius,
        All,
        FixedSingle,
        Fixed3D
    }

    /// <summary>
    /// 阴影方向
    /// </summary>
    public enum ShadowDirection
    {
        None,
        Outer
    }

    /// <summary>
    /// 面板停靠方式
    /// </summary>
    public enum PanelDockStyle
    {
        Center
    }
}
