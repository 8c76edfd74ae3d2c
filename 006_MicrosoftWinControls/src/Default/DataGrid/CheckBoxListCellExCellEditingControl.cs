/*
 * Adapts the check-box-list control to the DataGridView editing-control contract. The grid reads
 * the entered result through EditingControlFormattedValue, which returns the list's text, and
 * pushes a value in by passing its string form to SetStauts; row index, owning grid and the
 * changed flag are kept in plain backing fields.
 */
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Default.CheckBoxList;

namespace Microsoft.WinControls.Default.DataGrid
{
    internal class CheckBoxListCellExCellEditingControl : CheckBoxListEx, IDataGridViewEditingControl
    {
        //输入完成后最终值
        public object EditingControlFormattedValue
        {
            get
            {
                return this.GetText();
            }
            set
            {
                // A null value leaves the current check state untouched.
                if (value == null)
                {
                    return;
                }
                base.SetStauts(value.ToString(), true);
            }
        }
        public int EditingControlRowIndex
        {
            get
            {
                return this.rowIndex;
            }
            set
            {
                this.rowIndex = value;
            }
        }
        //表示是否需要定位
        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                // The editor is not moved when its value changes.
                return false;
            }
        }
        //编辑控件所在的Grid
        public DataGridView EditingControlDataGridView
        {
            get
            {
                return this.dataGridView;
            }
            set
            {
                this.dataGridView = value;
            }
        }
        //表示是否需要值改变控件值
        public bool EditingControlValueChanged
        {
            get
            {
                return this.valueChanged;
            }
            set
            {
                this.valueChanged = value;
            }
        }
        //当输入单元格值时，显示的光标
        public Cursor EditingPanelCursor
        {
            get
            {
                return base.Cursor;
            }
        }
        //返回编辑控件上的Text属性值，并设置EditingControlValue属性
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return this.EditingControlFormattedValue;
        }
        //当前的Text显示是应用
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
        }
        //表示特定的按键 是否可以被编程输入
        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // The mask drops modifier bits, so Shift+Up still counts as Up. Prior through Down
            // covers PageUp, PageDown, End, Home and the four arrows, which the list always takes;
            // any other key goes to the list only when the grid does not want it.
            Keys keyCode = key & Keys.KeyCode;
            if (keyCode >= Keys.Prior && keyCode <= Keys.Down)
            {
                return true;
            }
            return !dataGridViewWantsInputKey;
        }
        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        private DataGridView dataGridView;
        private bool valueChanged;
        private int rowIndex;
    }
}
