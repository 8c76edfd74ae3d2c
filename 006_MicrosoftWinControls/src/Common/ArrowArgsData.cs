namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 箭头参数
    /// </summary>
    public class ArrowArgsData
    {
        /// <summary>
        /// 停靠方式
        /// </summary>
        public ArrowDockStyle DockStyle { get; set; }

        /// <summary>
        /// 偏移量
        /// </summary>
        public int Offset { get; set; }

        /// <summary>
        /// 箭头宽度
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// 箭头高度
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ArrowArgsData()
        {
            // The default arrow is 20 by 13 and docks at the top with an offset of 0.
            this.DockStyle = ArrowDockStyle.Top;
            this.Width = 20;
            this.Height = 13;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_x">坐标X</param>
        /// <param name="_y">坐标Y</param>
        /// <param name="_width">宽度</param>
        /// <param name="_height">高度</param>
        public ArrowArgsData(int _x, int _y, int _width, int _height)
        {
            // _y is not stored; _x becomes the offset along the docked edge.
            this.DockStyle = ArrowDockStyle.Top;
            this.Offset = _x;
            this.Width = _width;
            this.Height = _height;
        }
    }
}
