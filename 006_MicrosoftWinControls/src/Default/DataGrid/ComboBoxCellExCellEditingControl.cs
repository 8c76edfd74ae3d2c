using System.Windows.Forms;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// ComboBoxExCell 的编辑控件
    /// </summary>
    internal class ComboBoxCellExCellEditingControl : ComboBoxEx, IDataGridViewEditingControl
    {
        private DataGridView dataGridView;
        private bool valueChanged;
        private int rowIndex;

        //输入完成后最终值：显示文本
        public object EditingControlFormattedValue
        {
            get { return this.Text; }
            set
            {
                if (value != null)
                {
                    this.Text = value.ToString();
                }
            }
        }

        public int EditingControlRowIndex
        {
            get { return this.rowIndex; }
            set { this.rowIndex = value; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public DataGridView EditingControlDataGridView
        {
            get { return this.dataGridView; }
            set { this.dataGridView = value; }
        }

        public bool EditingControlValueChanged
        {
            get { return this.valueChanged; }
            set { this.valueChanged = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return this.EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
        }

        //上下键、翻页键留给下拉框，其余按表格需要
        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            Keys keyCode = key & Keys.KeyCode;
            if (keyCode >= Keys.Prior && keyCode <= Keys.Down)
            {
                return true;
            }
            return !dataGridViewWantsInputKey;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll && this.DropDownStyle != ComboBoxStyle.DropDownList)
            {
                this.SelectAll();
            }
        }

        protected override void OnSelectedIndexChanged(System.EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            this.valueChanged = true;
            this.dataGridView?.NotifyCurrentCellDirty(true);
        }
    }
}
