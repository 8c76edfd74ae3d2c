/*
 * Edits a grid cell through a check-box-list editor and writes the checked result back into the
 * row's bound object. InitializeEditingControl configures the grid's editing control from the
 * owning DataGridViewCheckBoxListColumnEx, lets the grid's before and after hooks adjust it, and
 * then attaches chkList_afterChecked. Each handled check change copies the editor's text and value
 * into the column's DisplayMember and ValueMember and raises the column's CellValueChanged. The
 * editor's GridParameter.IsProcessing flag links both paths: it is held true during setup and
 * after each handled change, and timerProcessing clears it on its next tick.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using Microsoft.WinControls.Default.CheckBoxList;
using Microsoft.Common;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// datagridview 单元格样式控件
    /// </summary>
    public class CheckBoxListCellExCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Clears IsProcessing one tick after a handled change; its Interval is never set here, so
        /// the Windows Forms timer default applies.
        /// </summary>
        private System.Windows.Forms.Timer timerProcessing;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Editor taken from the most recent chkList_afterChecked call; the timer tick resets the
        /// flag on this control.
        /// </summary>
        private CheckBoxListEx chkList;

        public override Type EditType
        {
            get
            {
                return typeof(CheckBoxListCellExCellEditingControl);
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

        public CheckBoxListCellExCell()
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
        /// The sender is normally the list itself; when it is a child CheckBox, its Parent is used
        /// as the list instead. While IsProcessing is true the call returns at once, so changes
        /// raised during setup or before the timer ticks write nothing.
        /// </summary>
        public void chkList_afterChecked(object _sender, EventArgs e)
        {
            CheckBoxListEx chkbox = chkList = _sender as CheckBoxListEx;
            if (chkbox == null)    //模拟造成 hadColumn.Controls[0].TextChanged eventHandles = null 的情况
            {
                chkbox = chkList = (_sender as CheckBox).Parent as CheckBoxListEx;
            }
            if (chkbox.GridParameter.IsProcessing) return;
            chkbox.GridParameter.IsProcessing = true;
            DataGridViewCheckBoxListColumnEx column = chkbox.GridParameter.Column as DataGridViewCheckBoxListColumnEx;
            DataGridViewRow row = chkbox.GridParameter.Row;
            object rowData = chkbox.GridParameter.Row.DataBoundItem;
            // With a DataSourceMarkMember set, the row is not written at all; otherwise a null
            // text or value is stored as an empty string.
            if (string.IsNullOrEmpty(column.DataSourceMarkMember))
            {
                if (!string.IsNullOrEmpty(column.DisplayMember))
                {
                    string text = chkbox.GetText();
                    if (text == null) text = "";
                    rowData.SetComplexProperty(column.DisplayMember, text);
                }
                if (!string.IsNullOrEmpty(column.ValueMember))
                {
                    string value = chkbox.GetValue();
                    if (value == null) value = "";
                    rowData.SetComplexProperty(column.ValueMember, value);
                }
            }
            if (column.CellValueChanged != null)
            {
                DataGridViewCellEventArgs ea = new DataGridViewCellEventArgs(column.Index, row.Index);
                column.CellValueChanged(this.DataGridView, ea);
            }
            // IsProcessing stays true until the timer ticks, so further check events in that
            // window are ignored.
            timerProcessing.Start();
        }

        private void timerProcessing_Tick(object sender, EventArgs e)
        {
            timerProcessing.Stop();
            chkList.GridParameter.IsProcessing = false;
        }

        //当编辑控件呈现在“显示”中的单元格时，由“显示”控件调用
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue,
            DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            DataGridViewEx grid = this.DataGridView as DataGridViewEx;
            DataGridViewCheckBoxListColumnEx column = this.OwningColumn as DataGridViewCheckBoxListColumnEx;
            DataGridViewRow row = this.DataGridView.Rows[rowIndex];
            CheckBoxListCellExCellEditingControl chk = this.DataGridView.EditingControl as CheckBoxListCellExCellEditingControl;
            chk.BackColor = Color.White;
            chk.GridParameter = new GridParameterData();    //通过对象GridParameter传参数给编辑区域控件。
            chk.GridParameter.Row = row;
            chk.GridParameter.Column = column;
            // Held true until the end of this method so that events raised while the editor is
            // filled are ignored.
            chk.GridParameter.IsProcessing = true;
            chk.DataSource = null;
            chk.DisplayMember = column.DataSourceDisplayMember;
            chk.ValueMember = column.DataSourceValueMember;
            chk.StatusMember = column.DataSourceMarkMember;
            chk.StatusTrueValue = column.DataSourceMarkTrueValue;
            chk.StatusFalseValue = column.DataSourceMarkFalseValue;
            chk.DisabledMember = column.DataSourceDisabledMember;
            chk.DisabledValue = column.DataSourceDisabledValue;
            //初始化前消除事件
            chk.AfterChecked -= chkList_afterChecked;
            chk.SetProperty("GridView", this.DataGridView);
            DataGridViewCellEventArgs ea = new DataGridViewCellEventArgs(column.Index, row.Index);
            // The before hook may assign chk.DataSource itself; the column's data source is used
            // only when the hook leaves it null.
            if (grid.BeforeShowCellEditControl != null)
            {
                grid.BeforeShowCellEditControl(this, ea);
            }
            if (chk.DataSource == null && column.DataSource != null)
            {
                SetDataSource(column, chk);
            }
            // Runs only after every member setting and data source, including any set by the
            // before hook, is in place; the resulting data source is then stored in the cell's
            // Tag.
            chk.Create();
            //设置指定行，指定列的值
            row.Cells[column.Index].Tag = chk.DataSource;
            if (grid.AfterShowCellEditControl != null)
            {
                grid.AfterShowCellEditControl(this, ea);
            }
            //初始化设置完成后增加事件
            chk.AfterChecked += chkList_afterChecked;
            chk.GridParameter.IsProcessing = false;
        }


        /// <summary>
        /// Returns null when the column is not a DataGridViewCheckBoxListColumnEx, the row has no
        /// bound item, or ValueMember is empty; otherwise reads the ValueMember value from the
        /// bound item.
        /// </summary>
        protected object GetCellData()
        {
            object rowData = this.OwningRow.DataBoundItem;
            DataGridViewCheckBoxListColumnEx column = this.DataGridView.Columns[this.ColumnIndex] as DataGridViewCheckBoxListColumnEx;
            if (column != null && rowData != null && !string.IsNullOrEmpty(column.ValueMember))
            {
                return rowData.GetComplexValue<object>(column.ValueMember);
            }
            return null;
        }

        /// <summary>
        /// 设置数据源
        /// </summary>
        private void SetDataSource(DataGridViewCheckBoxListColumnEx _dc, CheckBoxListCellExCellEditingControl _cell)
        {
            // The type name is lowered before comparing, so a System.String data source ("String"
            // becomes "string") is not assigned and the editor keeps a null DataSource.
            if (_dc.DataSource.GetType().Name.ToLower() != "string")
            {
                _cell.DataSource = _dc.DataSource;
            }
        }
    }
}
