using System;
using System.Drawing;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// Carries the context for one rich item's content callback: caller, data, value, arguments and
    /// the item's bounds.
    /// </summary>
    public class RichItemGetContentHandlerConfig
    {
        /// <summary>
        /// 调用者
        /// </summary>
        public Object Caller { get; set; }

        /// <summary>
        /// 获取显示文本的委托
        /// </summary>
        public Object GetContentHandler { get; set; }

        /// <summary>
        /// 绑定数据
        /// </summary>
        public Object Data { get; set; }

        /// <summary>
        /// 当前值
        /// </summary>
        public Object Value { get; set; }
        /// <summary>
        /// 委托参数
        /// </summary>
        public Object[] Parameters { get; set; }
        /// <summary>
        /// 当前子项的显示范围
        /// </summary>
        public Rectangle Bounds { get; set; }

        /// <summary>
        /// 热区范围内的偏移量X
        /// </summary>
        public int HotAreaOffsetX { get; set; }

        /// <summary>
        /// 热区范围内的偏移量y
        /// </summary>
        public int HotAreaOffsetY { get; set; }
    }
}
