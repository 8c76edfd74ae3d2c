namespace Microsoft.WinControls.ComModel
{
    /// <summary>
    /// 偏移数据
    /// </summary>
    public class OffsetData
    {
        public int OffsetX { get; set; }

        public int OffsetY { get; set; }

        public OffsetData()
        {
        }

        public OffsetData(int _offsetX, int _offsetY)
        {
            this.OffsetX = _offsetX;
            this.OffsetY = _offsetY;
        }
    }

    /// <summary>
    /// 对齐方向
    /// </summary>
    public enum AlignDirection
    {
        Left,
        Right,
        Top,
        Bottom
    }

    /// <summary>
    /// 调整尺寸类型
    /// </summary>
    public enum AdjustSizeType
    {
        Width,
        Height,
        Size
    }

    /// <summary>
    /// 字体（成员名即字体名称）
    /// </summary>
    public enum Typeface
    {
        无,
        宋体,
        黑体,
        楷体,
        微软雅黑
    }
}
