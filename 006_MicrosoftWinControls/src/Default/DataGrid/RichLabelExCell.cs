using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// 支持富文本标签控件的表格单元格
    /// </summary>
    public class RichLabelExCell : DataGridViewTextBoxCell
    {
    }
}
