/*
 * Lets the user show or hide grid columns from a right-click on the header row. The selector
 * listens to the target grid's cell clicks, re-initializes the hosted PopupMenuControl from that
 * grid, and shows it in a drop-down at the cursor. Each checked change reported by the control is
 * then applied to the grid column with the same index.
 */
using System.Windows.Forms;
using Microsoft.WinControls.Default.DataGrid;
namespace ValroFen.WinModules.LabelBuilder.IndexHelper
{
    class DataGridViewColumnSelector
    {
        private DataGridViewEx dgvTarget;
        private ToolStripDropDown dropDown;
        private PopupMenuControl popupMenuControl = new PopupMenuControl();
        public DataGridViewColumnSelector()
        {
            // The control reports checked changes by item index, and OnCheckedChanged uses that
            // index directly as a column index.
            popupMenuControl.CheckedChangedEvent += new PopupMenuControl.CheckedChanged(OnCheckedChanged);
            var popupMenuControlHost = new ToolStripControlHost(popupMenuControl);
            popupMenuControlHost.Padding = Padding.Empty;
            popupMenuControlHost.Margin = Padding.Empty;
            // With zero padding and margin and AutoSize off, the host is not resized to a
            // preferred size inside the drop-down.
            popupMenuControlHost.AutoSize = false;
            dropDown = new ToolStripDropDown();
            dropDown.Padding = Padding.Empty;
            dropDown.AutoClose = true;
            dropDown.Items.Add(popupMenuControlHost);
        }
        public DataGridViewColumnSelector(DataGridViewEx dataGridView)
            : this()
        {
            this.DataGridView = dataGridView;
        }
        public DataGridViewEx DataGridView
        {
            get { return dgvTarget; }
            set
            {
                // The previous grid is unhooked first, so a reassigned selector never reacts to
                // two grids, and assigning the same grid again never adds a second handler.
                if (dgvTarget != null)
                {
                    dgvTarget.CellMouseClick -= DataGridView_CellMouseClick;
                }
                dgvTarget = value;
                if (dgvTarget != null)
                {
                    dgvTarget.CellMouseClick += DataGridView_CellMouseClick;
                }
            }
        }
        void DataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // RowIndex -1 is the column header row, so only right-clicks on headers open the menu,
            // and the control is re-initialized on every open.
            if (e.Button == MouseButtons.Right && e.RowIndex == -1)
            {
                popupMenuControl.Initialize(dgvTarget);
                dropDown.Show(Cursor.Position);
            }
        }
        private void OnCheckedChanged(int hitIndex, bool isChecked)
        {
            dgvTarget.Columns[hitIndex].Visible = isChecked;
        }
    }
}
