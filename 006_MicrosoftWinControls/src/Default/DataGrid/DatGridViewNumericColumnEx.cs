using System.Windows.Forms;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    ///  增强了DataGridView的数值文本框列（指定值类型）
    /// </summary>
    public class DatGridViewNumericColumnEx : DataGridViewTextBoxColumn
    {
    }
}
