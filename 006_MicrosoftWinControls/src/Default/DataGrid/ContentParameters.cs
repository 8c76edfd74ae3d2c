using System.Drawing;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// 显示内容层的坐标
    /// </summary>
    internal class ContentParameters
    {
        /// <summary>
        /// 左下角图标位置
        /// </summary>
        public Point EcIconPostion { get; set; }

        /// <summary>
        /// 左下角图标大小
        /// </summary>
        public SizeF EcIonSize { get; set; }

        /// <summary>
        /// 图标位置
        /// </summary>
        public Point IconPosition { get; set; }

        /// <summary>
        /// 图标大小
        /// </summary>
        public SizeF IconSize { get; set; }

        /// <summary>
        /// 文本框位置
        /// </summary>
        public Point TextPosition { get; set; }

        /// <summary>
        /// 文本大小
        /// </summary>
        public SizeF TextSize { get; set; }
    }
}
