namespace Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace
{
    /// <summary>
    /// 尺寸模式
    /// </summary>
    public enum EnumBoolSize
    {
        手工调整,
        系统计算宽度,
        自动计算
    }

    /// <summary>
    /// 冗长显示方式
    /// </summary>
    public enum EnumBoolEx
    {
        单行显示,
        折行显示,
        自动减少字号
    }
}
