/*
 * Borderless form whose PanelEx, with radius 16, fills the form inside a 10 px padding, holds a
 * close label at its top right and drags the form when pressed and moved. On Load, the virtual
 * InitDefaultFace colours the panel from WorkAreaColor. Pending messages are then processed, the
 * label is repositioned and the skin helper is applied to the form. Clicking the close label
 * closes the form with DialogResult.Cancel, and so does Escape while that label is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default;

namespace Microsoft.WinControls.Base
{
    public class FlatMaskBase : System.Windows.Forms.Form
    {
        private Color m_workAreaColor;
        [Browsable(false)]
        public Form TopForm { get; set; }
        [Browsable(false)]
        public Form MaskForm { get; set; }
        public bool IsHideWhenDeactivate { get; set; }
        public Color WorkAreaColor { get { return m_workAreaColor; } set { m_workAreaColor = value; } }

        private bool m_isShowCloseButton;
        /// <summary>
        /// 关闭窗体按钮
        /// </summary>
        public bool IsShowCloseButton { get { return m_isShowCloseButton; } set { btnClose.Visible = value; m_isShowCloseButton = value; } }

        PanelDockStyle m_popupDockStyle = PanelDockStyle.Center;
        /// <summary>
        /// 获取或设置自动弹出位置
        /// </summary>
        public PanelDockStyle PopupDockStyle { get { return m_popupDockStyle; } set { m_popupDockStyle = value; } }

        public FlatMaskBase()
        {
            this.InitializeComponent();
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            // Runs after InitializeComponent, so it overrides the designer's IsIgnoreBorder =
            // false.
            this.contentPanel.IsIgnoreBorder = true;
            //引发自定义平台外观
            this.RefreshFace();
        }
        #region 加载窗体事件
        private void frm_load(object sender, EventArgs e)
        {
            this.InitDefaultFace();
            Application.DoEvents();
            this.RefreshFace();
            global::RenraFen.Microsoft.WinControls.Base.TheSkinHelper skinhelper = new global::RenraFen.Microsoft.WinControls.Base.TheSkinHelper();
            skinhelper.LoadTheSkin(this);
        }

        private void frm_keyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so Escape reaches this handler even when a
            // child control has focus.
            if (e.KeyCode == Keys.Escape && IsShowCloseButton) this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        private void btnClose_click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #region 窗体拖动相关代码

        private System.Drawing.Point m_initPoint;
        private void contentPanel_MouseDown(object sender, MouseEventArgs e)
        {
            this.m_initPoint = new System.Drawing.Point(e.X, e.Y);
        }

        private void contentPanel_MouseUp(object sender, MouseEventArgs e)
        {
            this.m_initPoint = System.Drawing.Point.Empty;
        }

        private void contentPanel_MouseMove(object sender, MouseEventArgs e)
        {
            // Each move shifts the form by the pointer's offset from the pressed point;
            // Point.Empty means no press is active.
            if (m_initPoint != System.Drawing.Point.Empty)
            {
                int deltaX = e.X - m_initPoint.X;
                int deltaY = e.Y - m_initPoint.Y;
                this.Top += deltaY;
                this.Left += deltaX;
            }
        }
        #endregion

        #region Overrides
        public virtual void InitDefaultFace()
        {
            // If WorkAreaColor was never set it is default(Color), which is Color.Empty, and the
            // panel receives that; subclasses may override this to supply other colours.
            this.contentPanel.BackColor = WorkAreaColor;
            this.contentPanel.BorderColor = WorkAreaColor;
        }

        public void RefreshFace()
        {
            // Left is taken from the form's width, so a 772 px form puts the 40 px label at 722.
            // m_isShowCloseButton starts false, so the constructor's call leaves the label hidden
            // until IsShowCloseButton is set.
            this.btnClose.Top = 10;
            this.btnClose.Left = this.Width - btnClose.Width - 10;
            this.btnClose.Visible = IsShowCloseButton;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.RefreshFace();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
        }

        #endregion

        private void btnClose_locationChanged(object sender, System.EventArgs e)
        {
            this.RefreshFace();
        }

        private System.ComponentModel.IContainer components;
        public PanelEx contentPanel;
        private Label btnClose;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.contentPanel = new Microsoft.WinControls.Default.PanelEx();
            this.btnClose = new System.Windows.Forms.Label();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.contentPanel.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.contentPanel.ArrowHeight = 0;
            this.contentPanel.ArrowOffset = 50;
            this.contentPanel.ArrowWidth = 0;
            this.contentPanel.BackColor = System.Drawing.Color.White;
            this.contentPanel.BorderColor = System.Drawing.Color.White;
            this.contentPanel.BottomBorderIndent = 0;
            this.contentPanel.Controls.Add(this.btnClose);
            this.contentPanel.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Radius;
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.HeaderBackColor = System.Drawing.Color.Empty;
            this.contentPanel.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.contentPanel.HeaderBottomLineOffsetWidth = 0;
            this.contentPanel.HeaderBottomLineOffsetX = 0;
            this.contentPanel.HeaderBottomLineOffsetY = 0;
            this.contentPanel.HeaderBottomLineVisible = false;
            this.contentPanel.HeaderHeight = 0;
            this.contentPanel.HeaderWidth = 0;
            this.contentPanel.IsHideBottomBorder = false;
            this.contentPanel.IsHideLeftBorder = false;
            this.contentPanel.IsHideRightBorder = false;
            this.contentPanel.IsHideTopBorder = false;
            this.contentPanel.IsIgnoreBorder = false;
            this.contentPanel.LeftBorderIndent = 0;
            this.contentPanel.Location = new System.Drawing.Point(10, 10);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Padding = new System.Windows.Forms.Padding(1);
            this.contentPanel.Radius = 16;
            this.contentPanel.RightBorderIndent = 0;
            this.contentPanel.ShadowColor = System.Drawing.Color.Empty;
            this.contentPanel.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.Outer;
            this.contentPanel.ShadowWidth = 0;
            this.contentPanel.Size = new System.Drawing.Size(752, 514);
            this.contentPanel.TabIndex = 1;
            this.contentPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.contentPanel_MouseDown);
            this.contentPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.contentPanel_MouseMove);
            this.contentPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.contentPanel_MouseUp);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Image = global::Microsoft.WinControls.Properties.Resources.btnClose2;
            this.btnClose.Location = new System.Drawing.Point(707, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(40, 38);
            this.btnClose.TabIndex = 1;
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.LocationChanged += new System.EventHandler(this.btnClose_locationChanged);
            this.btnClose.Click += new System.EventHandler(this.btnClose_click);
            // 
            // FlatMaskBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(772, 534);
            this.Controls.Add(this.contentPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FlatMaskBase";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FlatDialogBase";
            this.Load += new System.EventHandler(this.frm_load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frm_keyUp);
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
