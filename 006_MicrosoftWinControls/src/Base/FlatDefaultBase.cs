/*
 * A borderless form split into a 35 px header panel docked at the top and a body panel filling the
 * rest, with a buttons box docked at the header's right. The header paints an optional 16×16 icon
 * and the caption, and dragging the header moves the form. ResetButtons applies the visibility
 * flags to the buttons box on each resize, and OnPaintBackground draws a 1 px black border.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.zShare.Base;

namespace Microsoft.WinControls.Base
{
    public class FlatDefaultBase : FlatBase
    {
        private IContainer components;
        public Panel baseHeadPanel;
        public Panel baseBodyPanel;
        public FormButtonsBox buttonsPanel;

        public FlatDefaultBase()
        {
            this.InitializeComponent();

            this.SetStyle(ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);

            // Turning IsShowShadow off makes FlatBase.WndProc skip DrawShadow on WM_NCPAINT.
            this.IsShowShadow = false;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// 显示最小化按钮.
        /// </summary>
        public Boolean IsShowMinIocn { get; set; }

        private Bitmap m_icon;

        [Browsable(true)]
        public Bitmap Icon
        {
            get { return m_icon; }
            set { m_icon = value; }
        }

        private Int32 m_iconOffsetY;

        public Int32 IconOffsetY
        {
            get { return m_iconOffsetY; }
            set { m_iconOffsetY = value; }
        }


        /// <summary>
        /// Used only to center the icon and caption vertically; it does not resize baseHeadPanel,
        /// whose 35 px height comes from InitializeComponent.
        /// </summary>
        private Int32 m_titleHeight = 35;

        public Int32 TitleHeight
        {
            get { return m_titleHeight; }
            set { m_titleHeight = value; }
        }

        private Font m_titleFont = new Font("微软雅黑", 9, FontStyle.Bold);

        public Font TitleFont
        {
            get { return m_titleFont; }
            set { m_titleFont = value; }
        }

        private Color m_titleForeColor = Color.Black;

        public Color TitleForeColor
        {
            get { return m_titleForeColor; }
            set { m_titleForeColor = value; }
        }

        private Color m_titleBackColor = SystemColors.Control;

        public Color TitleBackColor
        {
            get { return m_titleBackColor; }
            set { m_titleBackColor = value; }
        }

        private Boolean m_isHideStausButtons = false;

        /// <summary>
        /// The setter applies visibility at once when the box exists and also stores the flag, so a
        /// later ResetButtons on resize keeps it.
        /// </summary>
        public Boolean IsHideStatusButtons
        {
            get { return m_isHideStausButtons; }
            set
            {
                if (this.buttonsPanel != null)
                {
                    this.buttonsPanel.Visible = !value;
                }
                m_isHideStausButtons = value;
            }
        }

        /// <summary>
        /// Forwards straight to buttonsPanel with no null check, so it requires InitializeComponent
        /// to have run.
        /// </summary>
        public Boolean IsOnlyShowCloseButton
        {
            get { return this.buttonsPanel.IsOnlyShowCloseButton; }
            set { this.buttonsPanel.IsOnlyShowCloseButton = value; }
        }

        public Boolean IsDisabledMove { get; set; }

        /// <summary>
        /// Press point in header-panel coordinates; Point.Empty means no drag is in progress, so a
        /// press exactly at (0,0) does not start a drag.
        /// </summary>
        private Point m_initPoint;

        protected void headPanel_onMouseDown(Object sender, MouseEventArgs e)
        {
            // Also raises the form's own MouseDown, passing the panel's coordinates.
            base.OnMouseDown(e);
            m_initPoint = new Point(e.X, e.Y);
        }

        protected void headPanel_onMouseUp(Object sender, MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_initPoint = Point.Empty;
        }

        protected void headPanel_onMouseMove(Object sender, MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // The panel moves with the form, so e stays relative to the grab point. Pressing at
            // (100,10) and moving to (108,7) shifts Left by +8 and Top by -3, and the cursor keeps
            // its place on the header.
            if (m_initPoint != Point.Empty && !this.IsDisabledMove)
            {
                Int32 deviationX = e.X - m_initPoint.X;
                Int32 deviationY = e.Y - m_initPoint.Y;

                this.Top += deviationY;
                this.Left += deviationX;
            }
        }

        /// <summary>
        /// Empty Text returns before the icon is drawn too. The icon is zoomed to 16×16 and
        /// centered: (35 - 16) / 2 = 9, plus IconOffsetY. The caption then starts 5 px after the
        /// icon's width.
        /// </summary>
        private void headPanel_paint(Object sender, PaintEventArgs e)
        {
            if (String.IsNullOrEmpty(this.Text))
            {
                return;
            }

            Graphics g = e.Graphics;

            //绘制图标.
            Int32 drawFromX = 5;
            Int32 drawFromY = 0;

            if (this.Icon != null)
            {
                Bitmap image = GraphicsTool.GetTransparentBackgroundImage(this.Icon);
                Image saveImage = GraphicsTool.Zoom(this.Icon, 16, 16);
                drawFromY = (this.m_titleHeight - 16) / 2;

                g.DrawImage(saveImage, drawFromX, drawFromY + this.m_iconOffsetY);
                drawFromX += image.Width;
            }

            //绘制title文字.
            SizeF sizef = g.MeasureString(this.Text, this.TitleFont);
            drawFromX += 5;
            // Example: title height 35 and a measured text height of 17 give (Int32)18 / 2 = 9.
            drawFromY = (Int32)(this.m_titleHeight - sizef.Height) / 2;

            // The caption uses TitleForeColor.
            SolidBrush brush = new SolidBrush(this.TitleForeColor);
            g.DrawString(this.Text, this.TitleFont, brush, drawFromX, drawFromY);
        }

        /// <summary>
        /// base.OnLoad raises Load first, so Load handlers run before ResetFace is called on the
        /// buttons box.
        /// </summary>
        override protected void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.buttonsPanel.ResetFace();
        }

        /// <summary>
        /// FlatBase's constructor sets ClientSize before this class's InitializeComponent creates
        /// buttonsPanel, so a resize can arrive while it is still null.
        /// </summary>
        override protected void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            if (this.buttonsPanel != null)
            {
                this.buttonsPanel.BringToFront();
                this.ResetButtons();
            }
        }

        /// <summary>
        /// The rectangle ends at Width - 1 and Height - 1 so the right and bottom edges land inside
        /// the form.
        /// </summary>
        override protected void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            Graphics g = e.Graphics;

            Pen gridPen = new Pen(Color.Black);
            Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);

            g.DrawRectangle(gridPen, rect);
        }

        /// <summary>
        /// Same layout as headPanel_paint, but drawn on the form's own surface and colored with
        /// ForeColor instead of TitleForeColor.
        /// </summary>
        override protected void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (String.IsNullOrEmpty(this.Text))
            {
                return;
            }

            //绘制图标.
            Int32 drawFromX = 5;
            Int32 drawFromY = 0;

            if (this.Icon != null)
            {
                Bitmap image = GraphicsTool.GetTransparentBackgroundImage(this.Icon);
                Image saveImage = GraphicsTool.Zoom(this.Icon, 16, 16);
                drawFromY = (this.m_titleHeight - 16) / 2;

                e.Graphics.DrawImage(saveImage, drawFromX, drawFromY + this.m_iconOffsetY);
                drawFromX += image.Width;
            }

            //绘制title文字.
            SizeF sizef = e.Graphics.MeasureString(this.Text, this.TitleFont);
            drawFromX += 5;
            drawFromY = (Int32)(this.m_titleHeight - sizef.Height) / 2;

            SolidBrush brush = new SolidBrush(this.ForeColor);
            e.Graphics.DrawString(this.Text, this.TitleFont, brush, drawFromX, drawFromY);
        }

        /// <summary>
        /// Order matters: hiding wins outright, then IsOnlyShowCloseButton hides max, min and
        /// restore, and IsShowMinIocn runs last so it can bring min back beside close.
        /// </summary>
        private void ResetButtons()
        {
            if (this.IsHideStatusButtons)
            {
                this.buttonsPanel.Visible = false;
                return;
            }

            this.buttonsPanel.Visible = true;
            this.buttonsPanel.ResetFace();
            this.buttonsPanel.BringToFront();

            if (this.IsOnlyShowCloseButton)
            {
                this.buttonsPanel.btnMax.Visible = false;
                this.buttonsPanel.btnMin.Visible = false;
                this.buttonsPanel.btnRestore.Visible = false;
            }

            if (this.IsShowMinIocn)
            {
                this.buttonsPanel.btnMin.Visible = true;
            }
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// baseHeadPanel is added after baseBodyPanel, so it docks first and takes the top 35 px,
        /// and the Fill body takes the space below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.baseHeadPanel = new Panel();
            this.buttonsPanel = new FormButtonsBox();
            this.baseBodyPanel = new Panel();
            this.baseHeadPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // baseHeadPanel
            // 
            this.baseHeadPanel.BackColor = Color.FromArgb(0, 89, 92);
            this.baseHeadPanel.Controls.Add(this.buttonsPanel);
            this.baseHeadPanel.Dock = DockStyle.Top;
            this.baseHeadPanel.Location = new Point(0, 0);
            this.baseHeadPanel.Name = "baseHeadPanel";
            this.baseHeadPanel.Size = new Size(684, 35);
            this.baseHeadPanel.TabIndex = 0;
            this.baseHeadPanel.Paint += new PaintEventHandler(this.headPanel_paint);
            this.baseHeadPanel.MouseDown += new MouseEventHandler(this.headPanel_onMouseDown);
            this.baseHeadPanel.MouseMove += new MouseEventHandler(this.headPanel_onMouseMove);
            this.baseHeadPanel.MouseUp += new MouseEventHandler(this.headPanel_onMouseUp);
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.BackColor = Color.Transparent;
            this.buttonsPanel.Dock = DockStyle.Right;
            this.buttonsPanel.IsOnlyShowCloseButton = false;
            this.buttonsPanel.Location = new Point(584, 0);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Padding = new Padding(0, 0, 0, 5);
            this.buttonsPanel.Size = new Size(100, 35);
            this.buttonsPanel.TabIndex = 0;
            // 
            // baseBodyPanel
            // 
            this.baseBodyPanel.Dock = DockStyle.Fill;
            this.baseBodyPanel.Location = new Point(0, 35);
            this.baseBodyPanel.Name = "baseBodyPanel";
            this.baseBodyPanel.Size = new Size(684, 435);
            this.baseBodyPanel.TabIndex = 1;
            // 
            // FlatDefaultBase
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(684, 470);
            this.Controls.Add(this.baseBodyPanel);
            this.Controls.Add(this.baseHeadPanel);
            this.Name = "FlatDefaultBase";
            this.Text = "FlatDialogDefault";
            this.baseHeadPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
