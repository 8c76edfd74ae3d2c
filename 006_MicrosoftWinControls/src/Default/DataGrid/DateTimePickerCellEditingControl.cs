/*
 * Supplies the editor a DataGridView hosts while a date cell is edited: a short-format
 * DateTimePicker that implements IDataGridViewEditingControl. The grid pushes the cell text in
 * through EditingControlFormattedValue and the user picks a date. OnValueChanged then flags the
 * change and marks the current cell dirty, so the grid reads the short date string back out when
 * it commits.
 */
using System;
using System.Windows.Forms;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// DataGridView里面的时间编辑控件
    /// </summary>
    internal class DateTimePickerCellEditingControl : System.Windows.Forms.DateTimePicker, System.Windows.Forms.IDataGridViewEditingControl
    {
        /// <summary>
        /// 拥有该控件的表格
        /// </summary>
        DataGridView dataGridView;

        /// <summary>
        /// 表示该单元格是否被改过，便于提交该单元格的值
        /// </summary>
        bool valueChanged = false;
        /// <summary>
        /// 控件所属的单元格的行索引
        /// </summary>
        int rowIndex;

        /// <summary>
        /// Initializes a new instance of the DateTimePickerCellEditingControl class.
        /// </summary>
        public DateTimePickerCellEditingControl()
            : base()
        {
            // Short format matches the ToShortDateString text handed back to the grid; both follow
            // the current culture.
            this.Format = System.Windows.Forms.DateTimePickerFormat.Short;

        }

        #region IDataGridViewEditingControl 成员

        /// <summary>
        /// 编辑后单元格应显示的值
        /// </summary>
        public object EditingControlFormattedValue
        {
            get
            {
                // The time of day is dropped, so only the date part reaches the cell.
                return this.Value.ToShortDateString();
            }
            set
            {
                // Only strings are handled; any other value, null included, leaves Value
                // unchanged.
                if (value is String)
                {
                    try
                    {
                        this.Value = DateTime.Parse((String)value);
                    }
                    catch
                    {
                        // Text that DateTime.Parse rejects, such as an empty string, falls back to
                        // the current date and time instead of throwing FormatException.
                        this.Value = DateTime.Now;
                    }
                }
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Only the font and the calendar colours follow the cell style; the picker's own text
            // area colours are not changed here.
            this.Font = dataGridViewCellStyle.Font;
            this.CalendarForeColor = dataGridViewCellStyle.ForeColor;
            this.CalendarMonthBackground = dataGridViewCellStyle.BackColor;
        }

        public int EditingControlRowIndex
        {
            get
            {
                return rowIndex;
            }
            set
            {
                rowIndex = value;
            }
        }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Masking with Keys.KeyCode drops modifiers, so Shift+Left stays with the picker just
            // as Left does. Any other key goes to the picker only when the grid does not claim it;
            // for example, Tab with dataGridViewWantsInputKey true returns false and the grid
            // handles it.
            switch (key & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // No preparation needs to be done.
        }

        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                // False tells the grid it need not move the editor when the value changes.
                return false;
            }
        }

        public DataGridView EditingControlDataGridView
        {
            get
            {
                return dataGridView;
            }
            set
            {
                dataGridView = value;
            }
        }

        public bool EditingControlValueChanged
        {
            get
            {
                return valueChanged;
            }
            set
            {
                valueChanged = value;
            }
        }

        public Cursor EditingPanelCursor
        {
            get
            {
                return base.Cursor;
            }
        }

        #endregion


        protected override void OnValueChanged(EventArgs eventargs)
        {
            // 这里一定要代码！不然此控件意义不大。
            // 当同单元格所发生变化时，就会调用此方法
            valueChanged = true;
            // Without this call the grid does not see the cell as modified and may not commit the
            // new date. The call needs the grid to have set EditingControlDataGridView first.
            this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
    }
}
