using System.Windows.Forms;
using Microsoft.WinControls.ComModel;
using Microsoft.WinControls.Default.DataGrid;

namespace WinModules.LabelBuilder.Common.AssistTool
{
    /// <summary>
    /// 表格样式辅助：按展示配置重建表格列
    /// </summary>
    public static class GridAssistor
    {
        /// <summary>
        /// 按 GridPresentData 重建列（列名取绑定属性名，便于按名取单元格）
        /// </summary>
        public static void SetGridStyle(DataGridViewEx _grid, GridPresentData _present)
        {
            if (_grid == null || _present == null)
                return;

            _grid.AutoGenerateColumns = false;
            _grid.Columns.Clear();
            if (!string.IsNullOrEmpty(_present.CheckName))
            {
                _grid.CheckColumnName = _present.CheckName;
            }
            foreach (GridColumnData col in _present.Columns)
            {
                DataGridViewColumn column;
                if (col.ColumnType == CustomColumType.CheckBoxColumn)
                {
                    column = new DataGridViewCheckBoxColumn()
                    {
                        TrueValue = col.TrueValue ?? "1",
                        FalseValue = col.FalseValue ?? "0"
                    };
                }
                else
                {
                    column = new DataGridViewTextBoxColumn();
                }
                column.Name = col.DataPropertyName;
                column.DataPropertyName = col.DataPropertyName;
                column.HeaderText = col.HeaderText;
                column.ReadOnly = col.ReadOnly;
                column.Tag = col.Tag;
                if (col.MinWidth > 0)
                {
                    column.MinimumWidth = col.MinWidth;
                    column.Width = col.MinWidth;
                }
                if (col.AutoSizeMode != DataGridViewAutoSizeColumnMode.NotSet)
                {
                    column.AutoSizeMode = col.AutoSizeMode;
                }
                if (!string.IsNullOrEmpty(col.Format))
                {
                    column.DefaultCellStyle.Format = col.Format;
                }
                if (col.ContentAlign != DataGridViewContentAlignment.NotSet)
                {
                    column.DefaultCellStyle.Alignment = col.ContentAlign;
                }
                _grid.Columns.Add(column);
            }
        }
    }
}
