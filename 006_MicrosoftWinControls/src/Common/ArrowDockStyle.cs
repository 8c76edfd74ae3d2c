using System.Drawing;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 箭头停靠方向
    /// </summary>
    public enum ArrowDockStyle
    {
        None,
        Top,
        Bottom,
        Left,
        Right
    }

    /// <summary>
    /// 弹出窗体水平对齐方式
    /// </summary>
    public enum FormHorizontalAlign
    {
        Left,
        Right
    }

    /// <summary>
    /// 弹出窗体垂直对齐方式
    /// </summary>
    public enum FormVerticalAlign
    {
        Top,
        Bottom
    }

    /// <summary>
    /// 弹出窗体位置信息
    /// </summary>
    public class PopupFormPositionInfo
    {
        /// <summary>
        /// 窗体左上角（屏幕坐标）
        /// </summary>
        public Point Point { get; set; }

        /// <summary>
        /// 实际水平对齐方式
        /// </summary>
        public FormHorizontalAlign HorizontalAlign { get; set; }

        /// <summary>
        /// 实际垂直对齐方式
        /// </summary>
        public FormVerticalAlign VerticalAlign { get; set; }
    }
}
