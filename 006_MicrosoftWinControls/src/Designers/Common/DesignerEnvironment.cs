namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// 设计器环境参数
    /// </summary>
    public static class DesignerEnvironment
    {
        /// <summary>
        /// 每毫米像素数（96dpi约为4）
        /// </summary>
        public static int PixelScale = 4;

        /// <summary>
        /// 画板在工作区内的偏移量（与标尺零点对齐）
        /// </summary>
        public static int PaperOfffset = 20;

        /// <summary>
        /// 默认纸张宽度（像素，60毫米）
        /// </summary>
        public static int PaperDefaultWidth = 240;

        /// <summary>
        /// 默认纸张高度（像素，40毫米）
        /// </summary>
        public static int PaperDefaultHeight = 160;
    }
}
