namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// 拖动工作模式
    /// </summary>
    public enum DragWorkMode
    {
        None,
        MoveOne,
        MoveMutil,
        CatchElements
    }
}
