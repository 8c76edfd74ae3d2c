using System.Drawing;

namespace Microsoft.WinControls.Base
{
    /// <summary>
    /// 边框参数
    /// </summary>
    public class BorderParameters
    {
        public Color BackColor { get; set; }

        public Color Color { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public int OffsetX { get; set; }

        public int OffsetY { get; set; }

        public int Radius { get; set; }

        public bool Visible { get; set; }
    }

    /// <summary>
    /// 块标题图标类型
    /// </summary>
    public enum BlockTitleIconType
    {
        None
    }

    /// <summary>
    /// 折叠图标类型
    /// </summary>
    public enum CollapseIconType
    {
        None,
        CharArrow,
        DefaultArrow
    }

    /// <summary>
    /// 折叠图标位置
    /// </summary>
    public enum CollapseIconPosition
    {
        Left,
        Right
    }

    /// <summary>
    /// 属性值改变
    /// </summary>
    public delegate void PropertyValueChanged(object sender, object newValue);
}
