/*
 * Popup form, built on FlatBase, that sizes, places and styles itself relative to a linked control
 * from a FormFaceExtensionData object. The data-taking constructor stores that object and sets
 * IsHideWhenDeactivate. InitDefaultFace then undocks the content panel and copies the data's size,
 * opacity, offsets, colours, arrow and shadow settings onto the form and its PanelEx. The form
 * background is made transparent, so only the panel shows. FormFaceExtensionData holds these
 * settings, with defaults for a 700 x 49 popup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default;

namespace Microsoft.WinControls.Base
{
    /// <summary>
    /// 弹出界面的父界面。
    /// </summary>
    public class FlatPopupBase : FlatBase
    {
        /// <summary>
        /// 设置如果Popup界面超出了Screen,是否忽略。
        /// </summary>
        public bool IsIgnoreLocationOverflow { get; set; }

        /// <summary>
        /// 设置Popup界面属性的实体
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FormFaceExtensionData FaceExtensionData { get; set; }

        public FlatPopupBase() : base()
        {
            this.InitializeComponent();
            this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
        }

        public FlatPopupBase(FormFaceExtensionData _extesionPropertyData)
            : base()
        {
            this.InitializeComponent();
            this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            // Only this constructor sets IsHideWhenDeactivate. The parameterless one leaves
            // FaceExtensionData null, which makes SetExtensionProperties do nothing.
            this.IsHideWhenDeactivate = true;
            this.FaceExtensionData = _extesionPropertyData;
        }

        #region Overrides
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // Raises the popup to the top of the z-order each time it is activated.
            this.BringToFront();
        }
        #endregion

        public virtual void InitDefaultFace()
        {
            // Undocking comes first; while the panel is docked with Fill, layout overrides the
            // bounds that SetExtensionProperties assigns.
            this.contentPanel.Dock = DockStyle.None;
            SetExtensionProperties();
        }

        private void SetExtensionProperties()
        {
            // Without data nothing changes, so the designer layout stays.
            if (FaceExtensionData != null)
            {
                PanelEx panelBorder = this.contentPanel;
                FormFaceExtensionData _extendsPropertyData = this.FaceExtensionData;
                Control _linkControl = _extendsPropertyData.LinkControl;
                // Size comes straight from the data; the right-aligned arrow offset below is
                // computed from this Width.
                this.Width = _extendsPropertyData.Width;
                this.Height = _extendsPropertyData.Height;
                // BackColor and TransparencyKey are the same system colour, so the form background
                // becomes transparent.
                this.BackColor = SystemColors.Control;
                this.TransparencyKey = SystemColors.Control;
                // Opacity is applied only strictly between 0 and 1. The default 0.75 applies,
                // while 0 or 1 leaves the form's opacity as it was.
                if (_extendsPropertyData.Opacity > 0d && _extendsPropertyData.Opacity < 1d)
                    this.Opacity = _extendsPropertyData.Opacity;
                // UIAssistor.GetPopupFormPositionInfo returns the start point together with the
                // horizontal and vertical alignments that select the offsets below.
                // IsIgnoreLocationOverflow is passed through to it.
                PopupFormPositionInfo positionInfo = UIAssistor.GetPopupFormPositionInfo(_linkControl, this, _extendsPropertyData.FormHorizontalAlign, _extendsPropertyData.FormVerticalAlign, this.IsIgnoreLocationOverflow);
                int left = positionInfo.Point.X;
                int top = positionInfo.Point.Y;
                // Right alignment adds OffsetRight and measures the arrow from the right, so a 700
                // px form with ArrowWidth 20 and ArrowRigthOffset 0 gives ArrowOffset 680. Any
                // other alignment adds OffsetLeft and uses ArrowLefOffset as is.
                if (positionInfo.HorizontalAlign == FormHorizontalAlign.Right)
                {
                    left = left + _extendsPropertyData.OffsetRight;
                    panelBorder.ArrowOffset = this.Width - _extendsPropertyData.ArrowWidth + _extendsPropertyData.ArrowRigthOffset;
                }
                else
                {
                    left = left + _extendsPropertyData.OffsetLeft;
                    panelBorder.ArrowOffset = _extendsPropertyData.ArrowLefOffset;
                }
                // Bottom alignment adds OffsetBottom; every other vertical alignment adds
                // OffsetTop.
                top = positionInfo.VerticalAlign != FormVerticalAlign.Bottom ? top + _extendsPropertyData.OffsetTop : top + _extendsPropertyData.OffsetBottom;
                this.Location = new Point(left, top);
                panelBorder.Location = new System.Drawing.Point(0, 0);
                // A panel colour equal to the transparency key would make the panel see-through.
                // The default SystemColors.Control is therefore replaced with White, and the
                // replacement is written back into the data object.
                if (_extendsPropertyData.BackColor == SystemColors.Control)
                    _extendsPropertyData.BackColor = Color.White;
                panelBorder.BackColor = _extendsPropertyData.BackColor;
                // The rectangle spans the whole form from (0,0), so the panel covers the entire
                // popup.
                Rectangle rect = GetContentBounds(this);
                panelBorder.Top = rect.Top;
                panelBorder.Left = rect.Left;
                panelBorder.Width = rect.Width;
                panelBorder.Height = rect.Height;
                panelBorder.BorderColor = _extendsPropertyData.BorderColor;
                panelBorder.ArrowDockStyle = _extendsPropertyData.ArrowDockStyle;
                panelBorder.ArrowWidth = _extendsPropertyData.ArrowWidth;
                panelBorder.ArrowHeight = _extendsPropertyData.ArrowHeight;
                panelBorder.ShadowWidth = _extendsPropertyData.ShadowWidth;
                panelBorder.ShadowColor = _extendsPropertyData.ShadowColor;

            }
        }

        private Rectangle GetContentBounds(Form _form)
        {
            // Always the form's full size from the origin; no padding or border is subtracted.
            return new Rectangle(0, 0, _form.Width, _form.Height);
        }

        private System.ComponentModel.IContainer components;
        public PanelEx contentPanel;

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
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.contentPanel.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.contentPanel.ArrowHeight = 20;
            this.contentPanel.ArrowOffset = 50;
            this.contentPanel.ArrowWidth = 20;
            this.contentPanel.BackColor = System.Drawing.Color.White;
            this.contentPanel.BorderColor = System.Drawing.Color.White;
            this.contentPanel.BottomBorderIndent = 0;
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
            this.contentPanel.Location = new System.Drawing.Point(0, 0);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Padding = new System.Windows.Forms.Padding(20);
            this.contentPanel.Radius = 16;
            this.contentPanel.RightBorderIndent = 0;
            this.contentPanel.ShadowColor = System.Drawing.Color.Black;
            this.contentPanel.ShadowWidth = 0;
            this.contentPanel.Size = new System.Drawing.Size(700, 192);
            this.contentPanel.TabIndex = 3;
            // 
            // FlatPopupBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(640, 192);
            this.Controls.Add(this.contentPanel);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FlatPopupBase";
            this.Text = "PopupFormBase";
            this.ResumeLayout(false);

        }

        #endregion

    }

    /// <summary>
    /// 扩展实体
    /// </summary>
    public class FormFaceExtensionData : PropertyBase
    {
        #region Field

        /// <summary>
        /// Default popup size of 700 x 49, which SetExtensionProperties copies onto the form.
        /// </summary>
        private int m_width = 700;
        private int m_height = 49;
        private Control m_linkControl;
        private FormHorizontalAlign m_formHorizontalAlign;
        private FormVerticalAlign m_formVerticalAlign;
        /// <summary>
        /// The default 0.75 lies inside (0, 1), so a default data object makes the popup
        /// semi-transparent.
        /// </summary>
        private double m_opacity = 0.75d;
        /// <summary>
        /// The default equals the popup's transparency key; SetExtensionProperties swaps it for
        /// White before colouring the panel.
        /// </summary>
        private Color m_backColor = SystemColors.Control;
        private Font m_font = new Font("微软雅黑", 9F);
        private TextRenderingHint m_textRenderingHint;
        private int m_offsetLeft;
        private int m_offsetRight;
        private int m_offsetTop;
        private int m_offsetBottom;
        private Color m_borderColor = Color.Silver;
        private int m_shadowWidth = 6;
        private Color m_shadowColor = Color.Gray;
        private ArrowDockStyle m_arrowDockStyle;
        private int m_arrowWidth = 20;
        private int m_arrowHeight = 13;
        private int m_arrowLeftOffset;
        private int m_arrowRigthOffset;
        private int m_arrowTopOffset;
        private int m_arrowBottomOffset;
        private ArcArgsData m_arcArgsData = new ArcArgsData(16);
        private Color m_itemForeColor = Color.White;
        private Padding m_itemPadding = new Padding(5);

        #endregion

        #region Attributes
        /// <summary>
        /// Setters only store the value. None calls NotifyParent, so ValueChanged is not raised
        /// when a property changes.
        /// </summary>
        public int Width { get { return m_width; } set { m_width = value; } }
        public int Height { get { return m_height; } set { m_height = value; } }
        /// <summary>
        /// 关联控件。
        /// </summary>
        [Browsable(false)]
        public Control LinkControl { get { return m_linkControl; } set { m_linkControl = value; } }
        /// <summary>
        /// The requested alignments; the position helper returns the alignments that actually
        /// select the offsets.
        /// </summary>
        public FormHorizontalAlign FormHorizontalAlign { get { return m_formHorizontalAlign; } set { m_formHorizontalAlign = value; } }
        public FormVerticalAlign FormVerticalAlign { get { return m_formVerticalAlign; } set { m_formVerticalAlign = value; } }
        public double Opacity { get { return m_opacity; } set { m_opacity = value; } }
        public Color BackColor { get { return m_backColor; } set { m_backColor = value; } }
        public Font Font { get { return m_font; } set { m_font = value; } }
        public TextRenderingHint TextRenderingHint { get { return m_textRenderingHint; } set { m_textRenderingHint = value; } }
        public int OffsetLeft { get { return m_offsetLeft; } set { m_offsetLeft = value; } }
        public int OffsetRight { get { return m_offsetRight; } set { m_offsetRight = value; } }
        public int OffsetTop { get { return m_offsetTop; } set { m_offsetTop = value; } }
        public int OffsetBottom { get { return m_offsetBottom; } set { m_offsetBottom = value; } }
        public Color BorderColor { get { return m_borderColor; } set { m_borderColor = value; } }
        public int ShadowWidth { get { return m_shadowWidth; } set { m_shadowWidth = value; } }
        public Color ShadowColor { get { return m_shadowColor; } set { m_shadowColor = value; } }
        public ArrowDockStyle ArrowDockStyle { get { return m_arrowDockStyle; } set { m_arrowDockStyle = value; } }
        public int ArrowWidth { get { return m_arrowWidth; } set { m_arrowWidth = value; } }
        public int ArrowHeight { get { return m_arrowHeight; } set { m_arrowHeight = value; } }
        public int ArrowLefOffset { get { return m_arrowLeftOffset; } set { m_arrowLeftOffset = value; } }
        public int ArrowRigthOffset { get { return m_arrowRigthOffset; } set { m_arrowRigthOffset = value; } }
        public int ArrowTopOffset { get { return m_arrowTopOffset; } set { m_arrowTopOffset = value; } }
        public int ArrowBottomOffset { get { return m_arrowBottomOffset; } set { m_arrowBottomOffset = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ArcArgsData ArcArgsData { get { return m_arcArgsData; } set { m_arcArgsData = value; } }
        public Color ItemForeColor { get { return m_itemForeColor; } set { m_itemForeColor = value; } }
        public Padding ItemPadding { get { return m_itemPadding; } set { m_itemPadding = value; } } 
        #endregion
    }
}
