/*
 * Stores extra data for one row; the row extension methods keep one in DefaultCellStyle.Tag and
 * read Height back, giving 0 when none is set.
 */
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.DataGrid
{
    public class RowPropertyExData
    {
        /// <summary>
        ///  高度
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// 是否触发首行子项的自动显示与隐藏
        /// </summary>
        public bool IsTriggerHideFirstRow
        {
            get;
            set;
        }
    }
}
