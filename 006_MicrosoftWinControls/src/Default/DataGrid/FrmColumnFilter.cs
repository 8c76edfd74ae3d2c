/*
 * A selection form for filtering a grid column. On load it reads Config as a ColumnFilterConfig
 * and, by PanelType, fills the docked PanelEx with a ListOne list or a time span panel. The
 * panel's confirm callback copies the sender's Tag into ReturnObject, hides the form and raises
 * AfterConfirm. Hiding also raises AfterVisibleChanged and clears the panel's highlight.
 */
using System;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using System.Drawing;
using Microsoft.WinControls.Default.SelectControl;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// 简单的选择界面
    /// </summary>
    public class FrmColumnFilter : SelectDialogBase
    {
        /// <summary>
        /// The panel built by InitFace, or null when PanelType matched no case.
        /// </summary>
        PanelBase m_curPanel = null;

        /// <summary>
        /// 可见性改变时的逻辑
        /// </summary>
        public EventHandler AfterVisibleChanged;
        /// <summary>
        /// 确定选择时的逻辑
        /// </summary>
        public EventHandler AfterConfirm;

        private System.ComponentModel.IContainer components = null;
        private PanelEx icc;

        public Color ArcBackColor
        {
            get { return m_arcBackColor; }
            // Pushes the colour to the inner panel's fill, border and shadow, so icc must already
            // exist from InitializeComponent.
            set
            {
                m_arcBackColor = value;
                icc.BackColor = value;
                icc.BorderColor = value;
                icc.ShadowColor = value;
            }
        }

        Color m_foreColor = Color.Empty;
        Color m_arcBackColor = Color.Empty;

        public FrmColumnFilter()
        {
            InitializeComponent();
        }

        private void frm_load(object sender, EventArgs e)
        {
            InitFace();
        }

        void panel_afterConfirm(object sender, EventArgs e)
        {
            // For ListOne the sender is the clicked Label, whose Tag holds the data item it was
            // built from.
            ReturnObject = (sender as Control).Tag;
            this.Visible = false;
            if (this.AfterConfirm != null)
            {
                this.AfterConfirm(this, e);
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (AfterVisibleChanged != null)
            {
                AfterVisibleChanged(this, e);
            }
            // Clearing on hide keeps a stale hover highlight from showing when the form appears
            // again.
            if ((m_curPanel != null) && (!this.Visible))
            {
                m_curPanel.ClearSelected();
            }
        }
        private void InitFace()
        {
            // Runs from Load, which fires once before the first display, so Config must be a
            // ColumnFilterConfig by then; otherwise the cast yields null and this line throws. Any
            // other panel type leaves icc empty.
            switch ((Config as ColumnFilterConfig).PanelType)
            {
                case ColumnFilterPanelType.ListSelectOne:
                    CreatePanel_List();
                    break;
                case ColumnFilterPanelType.TimeSpan:
                    CreatePanel_timeSpan();
                    break;
                default:
                    break;
            }
        }

        void CreatePanel_List()
        {
            ListOne lo = new ListOne();
            lo.Dock = DockStyle.Fill;
            lo.AfterItemClick = panel_afterConfirm;

            this.icc.Controls.Add(lo);
            lo.ShowData(Config as ColumnFilterConfig);
            m_curPanel = lo;
        }

        void CreatePanel_timeSpan()
        {
            // Resolves to a panel type named TimeSpan from the enclosing namespaces, not
            // System.TimeSpan. Types of enclosing namespaces take precedence over those imported
            // by using directives.
            TimeSpan ts = new TimeSpan();
            ts.Dock = DockStyle.Fill;
            ts.AfterConfirm = panel_afterConfirm;

            this.icc.Controls.Add(ts);
            ts.ShowData(Config as ColumnFilterConfig);
            m_curPanel = ts;
        }

        public void Confirm()
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.icc = new PanelEx();
            this.SuspendLayout();
            // 
            // icc
            // 
            this.icc.ArcAnchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.icc.ArrowDockStyle = ArrowDockStyle.None;
            this.icc.ArrowHeight = 0;
            this.icc.ArrowWidth = 0;
            this.icc.ArrowOffset = 50;
            this.icc.BackColor = System.Drawing.Color.Black;
            this.icc.BorderColor = System.Drawing.Color.Black;
            this.icc.CustomBoderStyle = CustomBorderStyle.Radius;
            this.icc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.icc.Location = new System.Drawing.Point(0, 0);
            this.icc.Margin = new System.Windows.Forms.Padding(0);
            this.icc.Name = "icc";
            this.icc.Padding = new System.Windows.Forms.Padding(1, 1, 1, 6);
            this.icc.Radius = 16;
            this.icc.ShadowColor = System.Drawing.Color.Black;
            this.icc.ShadowWidth = 0;
            this.icc.Size = new System.Drawing.Size(415, 288);
            this.icc.TabIndex = 0;
            // 
            // FrmColumnFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(415, 288);
            this.Controls.Add(this.icc);
            this.Name = "FrmSelectSource";
            this.Text = "FrmSelectSource";
            this.Load += new System.EventHandler(this.frm_load);
            this.ResumeLayout(false);
        }
    }

}
