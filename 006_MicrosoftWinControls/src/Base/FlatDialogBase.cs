/*
 * Borderless dialog form clipped to a rounded region, with a white content panel inside a border
 * band painted as a dashed, graded shadow. BackColor and TransparencyKey are pinned to one fixed
 * colour, so background pixels that are not overpainted show through. The constructor builds the
 * controls, sets the regions and places the close label. Each resize rebuilds the regions and
 * moves the label. Pressing on the panel and moving the mouse drags the whole form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Base
{
    public class FlatDialogBase : System.Windows.Forms.Form
    {
        private int m_borderWidth = 10;
        private int m_radius = 8;
        /// <summary>
        /// Both accessors ignore the given value and use the same fixed colour as BackColor, so
        /// background paint in that colour is transparent.
        /// </summary>
        [Browsable(false)]
        public Color TransparencyKey { get { return Color.FromArgb(255, 120, 56, 119); } set { base.TransparencyKey = Color.FromArgb(255, 120, 56, 119); } }
        [Browsable(false)]
        public override Color BackColor { get { return Color.FromArgb(255, 120, 56, 119); } set { base.BackColor = Color.FromArgb(255, 120, 56, 119); } }
        Color m_borderColor = Color.FromArgb(150, 150, 150);
        Color m_shadowColor = Color.LightGray;

        /// <summary>
        /// 获取或设置窗体边框。
        /// </summary>
        public int BorderWidth { get { return m_borderWidth; } set { m_borderWidth = value; } }

        /// <summary>
        /// 获取或设置窗体圆角半径。
        /// </summary>
        public int Radius { get { return m_radius; } set { m_radius = value; } }

        /// <summary>
        /// 获取窗体工作区。
        /// </summary>
        [Browsable(false)]
        public new Padding Padding { get { return new Padding(m_borderWidth); } set { base.Padding = new Padding(m_borderWidth); } }

        /// <summary>
        /// Drag anchor in contentPanel coordinates; Point.Empty means no press is active.
        /// </summary>
        private System.Drawing.Point m_initPoint;
        /// <summary>
        /// Stays false until CreateFace has built the controls, so OnSizeChanged skips region
        /// rebuilding for size changes raised inside InitializeComponent.
        /// </summary>
        private bool m_isCreated;//是否已创建
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// 底板
        /// </summary>
        public System.Windows.Forms.Panel contentPanel;
        private System.Windows.Forms.Label btnClose;

        private bool m_isShowCloseButton = true;
        /// <summary>
        /// 获取或设置关闭按钮是否可见
        /// </summary>
        public bool IsShowCloseButton
        {
            get { return m_isShowCloseButton; }
            set
            {
                btnClose.Visible = value;
                m_isShowCloseButton = value;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public FlatDialogBase()
        {
            this.CreateFace();
        }

        /// <summary>
        /// InitializeComponent must run first because each later step uses the controls it creates.
        /// IsShowCloseButton defaults to true, so the RefreshFace call here shows the label even
        /// though the designer code hides it.
        /// </summary>
        private void CreateFace()
        {
            this.InitializeComponent();
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.contentPanel.Font = new System.Drawing.Font("宋体", 9F);
            this.m_isCreated = true;

            this.SetContentPanelRegion();//设置底板形状

            //初始化按钮
            this.RefreshFace();

            this.contentPanel.ResumeLayout(false);
        }

        ///<summary>
        ///刷新界面。
        /// </summary>
        public void RefreshFace()
        {
            if (this.btnClose != null)
            {
                this.btnClose.Top = 2;

                // With rounded corners the label sits 2 px inside the panel's right edge,
                // otherwise 2 px past it; a 416 px panel and 40 px label give Left 374 or 378.
                if (m_radius > 0) this.btnClose.Left = (this.contentPanel.Width - this.btnClose.Width - 2);
                else this.btnClose.Left = (this.contentPanel.Width - this.btnClose.Width + 2);

                this.btnClose.Visible = this.IsShowCloseButton;
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // InitializeComponent creates the panel hidden; it is shown only on activation, and
            // then the whole form is repainted.
            contentPanel.Visible = true;
            Refresh();
        }

        #region OnSizeChanged
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (this.m_isCreated)
            {
                this.SetContentPanelRegion();//设置底板形状
            }

            this.RefreshFace();
        }
        #endregion
        #region OnPaint
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
        #endregion

        #region OnPaintBackground
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (this.m_radius > 0)
                this.DrawBackground_Arc(e);
        }
        #endregion
        #region Mouseevent
        private void contentPanel_MouseDown(object sender, MouseEventArgs e)
        {
            this.m_initPoint = new Point(e.X, e.Y);
        }

        private void contentPanel_MouseUp(object sender, MouseEventArgs e)
        {
            this.m_initPoint = System.Drawing.Point.Empty;
        }

        private void contentPanel_MouseMove(object sender, MouseEventArgs e)
        {
            // A press at panel point (0,0) also stores Point.Empty, so a drag begun exactly there
            // does not move the form.
            if (m_initPoint != System.Drawing.Point.Empty)
            {
                // The panel moves with the form, so each delta is the pointer's offset from the
                // pressed point; pressing at (30,20) and moving to (35,18) shifts Left by 5 and
                // Top by -2.
                int deltaX = e.X - m_initPoint.X;
                int deltaY = e.Y - m_initPoint.Y;
                this.Top += deltaY;
                this.Left += deltaX;
            }
        }
        #endregion
        #region OtherEvent
        private void contentPanel_sizeChanged(object sender, EventArgs e)
        {
            this.RefreshFace();
            if (this.DesignMode)
            {
                this.SetContentPanelRegion();
            }
        }

        private void btnClose_locationChanged(object sender, EventArgs e)
        {
            this.RefreshFace();
        }

        private void btnClose_click(object sender, EventArgs e)
        {
            // On a form shown modally, setting DialogResult closes it with Cancel.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
        #endregion
        #region Method
        /// <summary>
        /// 设置底板形状
        /// </summary>
        private void SetContentPanelRegion()
        {
            //设置父体区域
            Rectangle r = new Rectangle(0, 0, this.Width + 1, this.Height + 1);
            // BorderTool.GetArcBorderPath traces a rectangle one pixel larger than the form, so
            // the window is clipped to corners of m_radius.
            this.Region = new Region(BorderTool.GetArcBorderPath(r, this.m_radius));

            //设置底板区域
            Rectangle r2 = new Rectangle(0, 0, this.Width - this.Padding.Left - this.Padding.Right + 1, this.Height - this.Padding.Top - this.Padding.Bottom + 1);
            // Padding always reports m_borderWidth on each side, so a 446 x 641 form with border
            // 10 gives a 427 x 622 panel region, measured from the panel's own origin.
            this.contentPanel.Region = new Region(BorderTool.GetArcBorderPath(r2, this.m_radius));
        }

        /// <summary>
        /// Fills a rounded area slightly larger than the content area with m_borderColor. It then
        /// draws one dashed outline per border pixel, each inset one pixel more, shading from near
        /// white at the outer edge to dark grey at the inner edge.
        /// </summary>
        private void DrawBackground_Arc(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            int borderWidth = this.m_borderWidth;//设置边框宽度
            int x = 0;
            int y = 0;
            int width = this.Width - 1;
            int height = this.Height - 1;
            GraphicsPath region = BorderTool.GetArcBorderPath(new Rectangle(x + borderWidth - 1, y + borderWidth - 1, (width - (2 * borderWidth)) + 4, (height - (2 * borderWidth)) + 4), this.m_radius);
            SolidBrush brush = new SolidBrush(m_borderColor);
            graphics.FillPath(brush, region);
            Color baseColor = Color.FromArgb(50, 50, 50);//阴影颜色
            float[] dashValues = new float[] { 1f, 1f };
            for (int i = 0; i < borderWidth; i++)
            {
                GraphicsPath path = BorderTool.GetArcBorderPath(new Rectangle(x + i + 1, y + i + 1, (width - (2 * i)) - 1, (height - (2 * i)) - 1), this.m_radius);
                // factor runs from 1/borderWidth up to 1. Every ring but the last uses factor^1.5,
                // so the shade stays light longer and darkens toward the inside.
                double factor = ((i + 1d) / ((double)borderWidth));
                if (i < (borderWidth - 1)) factor = Math.Pow(factor, 1.5);

                // Each channel blends from 255 toward baseColor. With border 10, ring 0 gets 255 -
                // (int)(205 × 0.032) = 249, ring 4 gets 183 and ring 9 gets exactly 50.
                int red = 255 - ((int)((255 - baseColor.R) * factor));
                int green = 255 - ((int)((255 - baseColor.G) * factor));
                int blue = 255 - ((int)((255 - baseColor.B) * factor));
                Color color1 = Color.FromArgb(red, green, blue);

                int sum = baseColor.R + baseColor.G + baseColor.B;
                if ((baseColor.R == 255 && baseColor.G == 255 && baseColor.B == 255) || sum > 3 * 245) baseColor = this.BackColor;
                Pen pen1 = new Pen(color1);
                pen1.DashPattern = dashValues;
                graphics.DrawPath(pen1, path);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器
        /// <summary>
        /// Padding(15) below goes through the hiding Padding property, whose setter stores
        /// m_borderWidth instead, so the base padding ends up 10.
        /// </summary>
        private void InitializeComponent()
        {
            this.contentPanel = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Label();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.BackColor = System.Drawing.Color.White;
            this.contentPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.contentPanel.Controls.Add(this.btnClose);
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(15, 15);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = new System.Drawing.Size(416, 611);
            this.contentPanel.TabIndex = 1;
            this.contentPanel.Visible = false;
            this.contentPanel.SizeChanged += new System.EventHandler(this.contentPanel_sizeChanged);
            this.contentPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.contentPanel_MouseDown);
            this.contentPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.contentPanel_MouseMove);
            this.contentPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.contentPanel_MouseUp);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Location = new System.Drawing.Point(368, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(40, 38);
            this.btnClose.TabIndex = 2;
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Visible = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_click);
            // 
            // FlatDialogBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(56)))), ((int)(((byte)(119)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(446, 641);
            this.Controls.Add(this.contentPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FlatDialogBase";
            this.Padding = new System.Windows.Forms.Padding(15);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FlatDialogBase";
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(56)))), ((int)(((byte)(119)))));
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
