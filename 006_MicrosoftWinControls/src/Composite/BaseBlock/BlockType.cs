namespace Microsoft.WinControls.Composite.BaseBlock
{
    /// <summary>
    /// 块类型
    /// </summary>
    public enum BlockType
    {
        MutilSelect,
        Tree
    }
}
