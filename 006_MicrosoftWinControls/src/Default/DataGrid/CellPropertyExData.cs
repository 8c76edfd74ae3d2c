using System.Collections.Generic;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// 单元格扩展属性数据
    /// </summary>
    public class CellPropertyExData
    {
        /// <summary>
        /// 是否禁用
        /// </summary>
        public bool Disabled { get; set; }

        /// <summary>
        /// 热点区域
        /// </summary>
        public List<HotArea> HotAreas { get; set; }

        /// <summary>
        /// 是否需要隐藏微调附加控件
        /// </summary>
        public bool IsHideNumericSpinner { get; set; }

        /// <summary>
        /// 单元格高度差，比行高小的数值， 可以是正数，也可以是负数。
        /// </summary>
        public int OffsetHeight { get; set; }
    }
}
