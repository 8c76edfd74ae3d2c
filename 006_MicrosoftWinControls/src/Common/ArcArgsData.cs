namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 绘制圆形数据
    /// </summary>
    public class ArcArgsData:Microsoft.WinControls.Base.PropertyBase
    {
        /// <summary>
        /// 右下角
        /// </summary>
        public int RightBottom { get; set; }

        /// <summary>
        /// 右上角
        /// </summary>
        public int RightTop { get; set; }

        /// <summary>
        /// 左下角
        /// </summary>
        public int LeftBottom { get; set; }

        /// <summary>
        /// 左上角
        /// </summary>
        public int LeftTop { get; set; }

        /// <summary>
        /// 指定形状
        /// </summary>
        public string Shape { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ArcArgsData()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_raduis">半径</param>
        public ArcArgsData(int _raduis)
        {
            // One radius sets all four corners. Shape keeps its default of null.
            this.RightTop = this.RightBottom = this.LeftBottom = this.LeftTop = _raduis;
        }
    }
}
