/*
 * Column type holding a list of child columns and a link to a parent cross column, so cross
 * columns can be nested as a tree.
 */
using System.Windows.Forms;
using System.Collections;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// 单元格横跨表格列
    /// </summary>
    public class DataGridViewCrossColumn : DataGridViewColumn
	{
		public ArrayList Columns
		{
			get
			{
				return m_columns ;
			}
		}
		
		/// <summary>
		/// Created with each instance, so Columns is never null and callers fill it in place.
		/// </summary>
		private ArrayList m_columns = new ArrayList();
		
		private DataGridViewCrossColumn m_parentColumn = null ;

		public DataGridViewCrossColumn ParentColumn
		{
			get
			{
				return m_parentColumn;
			}
			set
			{
				m_parentColumn = value ;
			}
		}
	}
}
