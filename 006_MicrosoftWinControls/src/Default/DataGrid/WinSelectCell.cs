using System.Windows.Forms;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// 选择列的单元格
    /// </summary>
    public class WinSelectCell : DataGridViewTextBoxCell
    {
    }
}
