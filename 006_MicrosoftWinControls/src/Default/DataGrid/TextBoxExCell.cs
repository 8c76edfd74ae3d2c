using System.Windows.Forms;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// DataGridView单元格，支持带“轻量级”文本框列控件
    /// </summary>
    public class TextBoxExCell : DataGridViewTextBoxCell
    {
    }
}
