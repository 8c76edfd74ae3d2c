/*
 * Draws a checklist of a grid's column headers and reports toggles. Initialize fills a
 * PopupMenuHelper with each column's header text and visibility, in the grid's column-collection
 * order, and sizes the control to the helper's Width and Height. Painting, mouse-move highlighting
 * and hit-testing are all handed to that helper. Initialize must run before the control paints or
 * receives mouse input, since the helper is created there.
 */
using System.Drawing;
using System.Windows.Forms;

using Microsoft.WinControls.Default.DataGrid;

namespace ValroFen.WinModules.LabelBuilder.IndexHelper
{
    public partial class PopupMenuControl : UserControl
    {
        PopupMenuHelper popupMenuHelper;

        public delegate void CheckedChanged(int hitIndex, bool isChecked);
        public event PopupMenuControl.CheckedChanged CheckedChangedEvent;

        public PopupMenuControl()
        {
            InitializeComponent();
            this.Paint += new PaintEventHandler(PopupMenuControl_Paint);
            this.MouseDown += new MouseEventHandler(PopupMenuControl_MouseDown);
            this.MouseMove += new MouseEventHandler(PopupMenuControl_MouseMove);
        }

        #region --重绘function-- +

        public void Initialize(DataGridViewEx dgvTarget)
        {
            this.popupMenuHelper = new PopupMenuHelper();
            foreach (DataGridViewColumn col in dgvTarget.Columns)
            {
                this.popupMenuHelper.AddItem(col.HeaderText, col.Visible);
            }
            // The helper gets this control's Graphics before Width and Height are read below.
            this.popupMenuHelper.Prepare(this.CreateGraphics());

            this.Width = this.popupMenuHelper.Width;
            this.Height = this.popupMenuHelper.Height;
        }

        void PopupMenuControl_Paint(object sender, PaintEventArgs e)
        {
            this.popupMenuHelper.Draw(e.Graphics);
        }

        void PopupMenuControl_MouseMove(object sender, MouseEventArgs e)
        {
            // Redraws only when the helper reports the move as relevant, rather than on every
            // mouse event.
            if (this.popupMenuHelper.IsMouseMove(e.X, e.Y))
            {
                this.popupMenuHelper.Draw(this.CreateGraphics());
            }
        }

        void PopupMenuControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.popupMenuHelper.IsMouseDown(e.X, e.Y))
            {
                int hitIndex = this.popupMenuHelper.HitIndex;
                // A HitIndex of -1 means no item was hit, so no event is raised.
                if (hitIndex != -1)
                {
                    // The helper updates the item's check and returns the resulting state, which
                    // is passed on unchanged.
                    bool isChecked = this.popupMenuHelper.IsCheckedChange(hitIndex, this.CreateGraphics());
                    this.OnCheckedChanged(hitIndex, isChecked);
                }
            }
        }

        /// <summary>
        /// 勾选字段
        /// </summary>
        public virtual void OnCheckedChanged(int hitIndex, bool isChecked)
        {
            // With no subscribers the helper's check change still stands, but no listener learns
            // of it.
            if (CheckedChangedEvent != null)
            {
                CheckedChangedEvent(hitIndex, isChecked);
            }
        }

        #endregion
    }
}
