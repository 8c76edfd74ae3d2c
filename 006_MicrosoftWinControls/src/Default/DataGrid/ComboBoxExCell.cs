/*
 * Edits a grid cell through a combo box and writes the chosen text and its matching value into the
 * row's bound object. InitializeEditingControl configures the grid's editing control from the
 * owning DatGridViewComboBoxColumnEx, lets the grid's before and after hooks adjust it, shows the
 * row's current display text, and then attaches cmb_textChanged to both TextChanged and
 * SelectedIndexChanged. Each handled change updates the bound row or marks the matching item,
 * raises the column's CellValueChanged when the text changed, and refreshes the grid.
 * GridParameter.IsProcessing blocks re-entry during setup and until timerProcessing's next tick
 * after a change.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Reflection;
using Microsoft.WinControls.Common;
using Microsoft.Common;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// datagridview combobox样式控件
    /// </summary>
    public class ComboBoxExCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Interval is never set here, so the Windows Forms timer default applies; the tick clears
        /// IsProcessing on cmb.
        /// </summary>
        private System.Windows.Forms.Timer timerProcessing;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Set by each cmb_textChanged call so the timer tick knows which editor's flag to clear.
        /// </summary>
        private ComboBoxEx cmb;

        public override Type EditType
        {
            get
            {
                return typeof(ComboBoxCellExCellEditingControl);
            }
        }

        /// <summary>
        /// Reports the runtime type of the value found at the column's ValueMember on the bound
        /// row, or object when GetCellData returns null.
        /// </summary>
        public override Type ValueType
        {
            get
            {
                object cellData = GetCellData();
                if (cellData != null)
                {
                    return cellData.GetType();
                }
                return typeof(object);
            }
        }

        public override object DefaultNewRowValue
        {
            get
            {
                return null;
            }
        }

        public object EditedFormattedValue
        {
            get
            {
                return GetCellData();
            }
        }

        public ComboBoxExCell()
            : base()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerProcessing = new System.Windows.Forms.Timer(this.components);
            this.timerProcessing.Tick += new System.EventHandler(this.timerProcessing_Tick);
        }

        /// <summary>
        /// Subscribed to both TextChanged and SelectedIndexChanged, so one selection can raise it
        /// twice; the IsProcessing check lets only the first call through until the timer ticks.
        /// </summary>
        public void cmb_textChanged(object _sender, EventArgs e)
        {
            ComboBoxEx cmbEx = cmb = _sender as ComboBoxEx;
            if (cmbEx.GridParameter.IsProcessing) return;
            cmbEx.GridParameter.IsProcessing = true;
            DatGridViewComboBoxColumnEx column = cmbEx.GridParameter.Column as DatGridViewComboBoxColumnEx;
            DataGridViewRow row = cmbEx.GridParameter.Row;
            object rowData = cmbEx.GridParameter.Row.DataBoundItem;
            // Display text stored on the row before this change; it decides below whether
            // ValueMember is rewritten and whether CellValueChanged fires.
            string originalValue = "";
            if (!string.IsNullOrEmpty(column.DisplayMember))
            {
                originalValue = rowData.GetComplexValue<string>(column.DisplayMember);
            }
            if (string.IsNullOrEmpty(column.DataSourceMarkMember))
            {
                if (!string.IsNullOrEmpty(column.DisplayMember))
                {
                    string text = cmbEx.Text;
                    if (text == null) text = "";
                    rowData.SetComplexProperty(column.DisplayMember, text);
                }
                if (!string.IsNullOrEmpty(column.ValueMember))
                {
                    // Example: the row shows "A" and the user picks item "B"; DisplayMember now
                    // holds "B", the text differs from "A", and ValueMember receives the selected
                    // item's DataSourceValueMember value. Re-entering "A" leaves ValueMember as it
                    // was.
                    if (!cmbEx.Text.Equals(originalValue))
                    {
                        object value = cmbEx.SelectedItem;
                        object selectItemValue = null;
                        if (value != null)
                        {
                            selectItemValue = value.GetComplexProperty(column.DataSourceValueMember);
                        }
                        // With no selected item, as with typed text, the value comes from the item
                        // whose text matches; a DataRow is read only when it has a ValueMember
                        // column, and unmatched text stores null.
                        if(selectItemValue == null)
                        {
                            object item = cmbEx.GetComboBoxItem(cmbEx.Text, "text");
                            if (item != null)
                            {
                                if (item.GetType().Name == "DataRow")
                                {
                                    if ((item as DataRow).Table.Columns.Contains(cmbEx.ValueMember))
                                    {
                                        selectItemValue = (item as DataRow)[cmbEx.ValueMember];
                                    }
                                }
                                else
                                {
                                    selectItemValue = item.GetProperty(cmbEx.ValueMember);
                                }
                            }
                        }
                        rowData.SetComplexProperty(column.ValueMember, selectItemValue);
                    }
                }
            }
            else
            {
                // When a mark member is configured, the matching item is marked with the true or
                // false value instead of the row being written.
                cmbEx.MarkComboBoxItem(cmbEx.Text, column.DataSourceMarkMember, column.DataSourceMarkTrueValue, column.DataSourceMarkFalseValue, "text");
            }
            if (column.CellValueChanged != null && !string.Equals(originalValue, cmbEx.Text))
            {
                DataGridViewCellEventArgs ea = new DataGridViewCellEventArgs(column.Index, row.Index);
                column.CellValueChanged(this.DataGridView, ea);
            }
            // When this cell has no DataGridView, the grid saved in GridParameter during setup is
            // refreshed instead.
            if (this.DataGridView != null)
            {
                this.DataGridView.Refresh();
            }
            else if (cmbEx.GridParameter != null && cmbEx.GridParameter.Grid != null)
            {
                cmbEx.GridParameter.Grid.Refresh();
            }
            timerProcessing.Start();
        }

        private void timerProcessing_Tick(object sender, EventArgs e)
        {
            timerProcessing.Stop();
            cmb.GridParameter.IsProcessing = false;
        }

        //当编辑控件呈现在“显示”中的单元格时，由“显示”控件调用
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue,
            DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            DataGridViewEx grid = this.DataGridView as DataGridViewEx;
            DatGridViewComboBoxColumnEx column = this.OwningColumn as DatGridViewComboBoxColumnEx;
            DataGridViewRow row = this.DataGridView.Rows[rowIndex];
            object rowData = this.OwningRow.DataBoundItem;
            ComboBoxCellExCellEditingControl cmb = this.DataGridView.EditingControl as ComboBoxCellExCellEditingControl;
            cmb.DropDownStyle = column.DropDownStyle;
            cmb.BackColor = Color.White;
            cmb.FlatStyle = FlatStyle.Flat;
            cmb.GridParameter = new GridParameterData();    //通过对象GridParameter传参数给编辑区域控件。
            cmb.GridParameter.Row = row;
            cmb.GridParameter.Column = column;
            cmb.GridParameter.Grid = grid;
            // Stays true until the end of setup so that text and selection changes raised while
            // the combo is filled write nothing.
            cmb.GridParameter.IsProcessing = true;
            //初始化前消除事件
            cmb.TextChanged -= cmb_textChanged;
            cmb.SelectedIndexChanged -= cmb_textChanged;
            //初始化设置
            cmb.DataSource = null;
            cmb.DisplayMember = column.DataSourceDisplayMember;
            cmb.ValueMember = column.DataSourceValueMember;
            DataGridViewCellEventArgs ea = new DataGridViewCellEventArgs(column.Index, row.Index);
            if (grid.BeforeShowCellEditControl != null)
            {
                grid.BeforeShowCellEditControl(this, ea);
            }
            // The before hook may set cmb.DataSource; the column's data source is applied only
            // when it is still null.
            if (cmb.DataSource == null && column.DataSource != null)
            {
                SetDataSource(column, cmb);
            }
            // The row's display text is shown only once a data source exists; a null value becomes
            // an empty string.
            if (cmb.DataSource != null && !string.IsNullOrEmpty(column.DisplayMember))
            {
                object value = rowData.GetComplexProperty(column.DisplayMember);
                if(value == null)  value = "";
                cmb.SetComboBoxText(column.DataSourceDisplayMember, column.DataSourceValueMember, value.ToString());
            }
            if (grid.AfterShowCellEditControl != null)
            {
                grid.AfterShowCellEditControl(this, ea);
            }
            //初始化设置完成后增加事件
            cmb.TextChanged += new EventHandler(cmb_textChanged);
            cmb.SelectedIndexChanged += cmb_textChanged;
            cmb.GridParameter.IsProcessing = false;
        }

        /// <summary>
        /// Returns null when the column is not a DatGridViewComboBoxColumnEx, the row has no bound
        /// item, or ValueMember is empty.
        /// </summary>
        protected object GetCellData()
        {
            object rowData = this.OwningRow.DataBoundItem;
            DatGridViewComboBoxColumnEx column = this.DataGridView.Columns[this.ColumnIndex] as DatGridViewComboBoxColumnEx;
            if (column != null && rowData != null && !string.IsNullOrEmpty(column.ValueMember))
            {
                return rowData.GetComplexValue<object>(column.ValueMember);
            }
            return null;
        }

        /// <summary>
        /// 设置数据源
        /// </summary>
        private void SetDataSource(DatGridViewComboBoxColumnEx _dc, ComboBoxCellExCellEditingControl _cell)
        {
            // The type name is lowered before comparing, so a System.String data source is not
            // assigned and the combo keeps a null DataSource.
            if (_dc.DataSource.GetType().Name.ToLower() != "string")
            {
                _cell.DataSource = _dc.DataSource;
            }
        }
    }
}
