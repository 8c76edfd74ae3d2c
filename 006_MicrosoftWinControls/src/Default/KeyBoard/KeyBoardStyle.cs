namespace Microsoft.WinControls.Default.KeyBoard
{
    /// <summary>
    /// 键盘样式
    /// </summary>
    public enum KeyBoardStyle
    {
        Default
    }
}
