using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Properties;

namespace Microsoft.WinControls.Default.DropDownIcon
{
    /// <summary>
    /// Small clickable icon whose background image follows ButtonStyle; a left mouse press raises
    /// the click hooks and then shows PopupForm as a borderless panel linked to this control.
    /// </summary>
    public class DropDownIconEx : UserControl
    {

        #region Event

        /// <summary>
        /// Click event for custom extension in derived class
        /// </summary>
        public EventHandler CustomClick;

        /// <summary>
        /// Enter event for custom extension in derived class
        /// </summary>
        public EventHandler CustomEnter;

        /// <summary>
        /// Leave event for custom extension in derived class
        /// </summary>
        public EventHandler CustomLeave;

        /// <summary>
        /// MouseEntery event for custom extension in derived class
        /// </summary>
        public EventHandler CustomMouseEnter;

        /// <summary>
        /// MouseLeave event for custom extension in derived class
        /// </summary>
        public EventHandler CustomMouseLeave;

        /// <summary>
        /// When Key Up Process
        /// </summary>
        public KeyEventHandler CustomKeyUp;

        /// <summary>
        /// before show diglog envet
        /// </summary>
        public BeforeShowDialog BeforeShowDialog;

        #endregion

        /// <summary>
        /// embedded ComboBox for system button styles
        /// </summary>
        private ComboBox cmb;

        /// <summary>
        /// embedded control that receives focus
        /// </summary>
        private Control btn;

        private SelectButtonStyle m_buttonStyle = SelectButtonStyle.Search;
        /// <summary>
        /// ButtonStyle of Selection Control
        /// </summary>
        public SelectButtonStyle ButtonStyle
        {
            get { return m_buttonStyle; }
            set
            {
                m_buttonStyle = value;
                // The face is rebuilt only when the style differs from the one last applied, so
                // setting the same value again does no work.
                if (m_lastStyle != value)
                {
                    ResetFace();
                }
            }
        }

        /// <summary>
        /// Popup Dialog with Table
        /// </summary>
        [Browsable(false)]
        public FlatPopupBase PopupForm { get; set; }

        private bool m_popupSizeOnForm = true;
        /// <summary>
        /// Popup form size follows form size
        /// </summary>
        public bool PopupSizeOnForm 
        { 
            get { return m_popupSizeOnForm; } 
            set { m_popupSizeOnForm = value; } 
        }

        /// <summary>
        /// While Mouse Enter，Set BackColor of the ctrl
        /// </summary>
        private Color m_mouseOverBackColor = Color.FromArgb(178, 224, 249);
        /// <summary>
        /// While Mouse Enter,Set BackColor of the ctrl
        /// </summary>
        public Color MouseOverBackColor
        {
            get { return m_mouseOverBackColor; }
            set { m_mouseOverBackColor = value; }
        }

        /// <summary>
        /// Extension Data
        /// </summary>
        private FormFaceExtensionData m_popupExtensionData = new FormFaceExtensionData();
        /// <summary>
        /// Popup Form Extension Data
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FormFaceExtensionData PopupExtensionData
        {
            get { return m_popupExtensionData; }
            set { m_popupExtensionData = value; }
        }


        /// <summary>
        /// Color.Empty marks that the normal BackColor has not been captured yet; the first mouse
        /// enter stores it so mouse leave can restore it.
        /// </summary>
        private Color m_obackColor = Color.Empty;

        /// <summary>
        /// release managed resources
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Init Object,Design Mode
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DropDownArrow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DropDownArrow";
            this.Size = new System.Drawing.Size(16, 18);
            this.ResumeLayout(false);

        }


        public DropDownIconEx()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.StandardClick, false);
        }

        /// <summary>
        /// Form OnLoad Event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Resize,Sync  the embedded ComboBox Control
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // A font change goes through the resize path so the embedded ComboBox takes the new
            // font and its size is applied again.
            OnResize(e);
        }

        /// <summary>
        /// Resize,Sync  the embedded ComboBox Control
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (cmb != null)
            {
                cmb.Font = this.Font;
            }
            // Only styles whose names begin with "sys" use the embedded ComboBox; this relies on
            // the first three letters of the enum name, so every such style name needs at least
            // three characters.
            if (this.ButtonStyle.ToString().Substring(0, 3).ToLower() == "sys" && cmb != null)
            {
                cmb.DropDownStyle = ComboBoxStyle.DropDown;
                // The ComboBox is narrowed to just its drop-down button and shifted up and left by
                // a couple of pixels. The control is then made slightly smaller than it, so the
                // ComboBox border is clipped, for example width 16 - 2 = 14.
                cmb.Width = 16;
                this.BorderStyle = BorderStyle.None;

                this.Width = cmb.Width - 2;
                this.Height = cmb.Height - 3;
                cmb.Top = -2;
                cmb.Left = -1;
                cmb.Refresh();
            }

        }

        /// <summary>
        ///  when Enable Changed,will set the embedded ComboBox Control Enable，
        ///  And will change Background Image for other style
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (btn != null)
            {
                btn.Enabled = this.Enabled;
            }
            // Passing true forces a full rebuild even when the style is unchanged, so the face can
            // reflect the new Enabled state.
            ResetFace(true);
        }

        /// <summary>
        /// When Mouse Enter,Change BackColor
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(EventArgs e)
        {
            // The color is captured only while it is still Empty, so repeated enters never store
            // the hover color as the normal one.
            if (m_obackColor == Color.Empty)
            { m_obackColor = this.BackColor; }
            this.BackColor = m_mouseOverBackColor;

            base.OnMouseEnter(e);
            if (CustomMouseEnter != null)
            {
                CustomMouseEnter(this, e);
            }
        }

        /// <summary>
        /// When Mouse Leave,Change BackColor
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            this.BackColor = m_obackColor;
            base.OnMouseLeave(e);
            if (CustomMouseLeave != null)
            {
                CustomMouseLeave(this, e);
            }
        }

        /// <summary>
        ///  when Mouse Click：mouse down Event
        ///  1、extension event,custom 、buildin
        ///  2、Pop-up menu form,to Select your need
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button acts. The click is raised on mouse down rather than mouse up,
            // before the popup opens.
            if (e.Button == MouseButtons.Left)
            {
                //Click Event
                base.OnClick(e);
                if (CustomClick != null)
                {
                    CustomClick(this, e);
                }
                //Popup Form Event
                if (BeforeShowDialog == null || !BeforeShowDialog(PopupForm, null))
                {
                    if (PopupForm != null)
                    {
                        ShowPopupForm();
                    }
                }
            }
        }

		protected override void OnEnter(EventArgs e) 
        {
            base.OnEnter(e);
            if (CustomEnter != null) 
            {
                CustomEnter(this, e);
            }
		}
		
		protected override void OnLeave(EventArgs e) 
        {
			base.OnLeave(e);
            if (CustomLeave != null) 
            {
                CustomLeave(this, e);
            }
		}

        protected override void OnKeyUp(KeyEventArgs e) 
        {
            base.OnKeyUp(e);
            if (CustomKeyUp != null) 
            {
                CustomKeyUp(this, e);
            }
		}
		
		
		private void btnCmb_mouseDown(object sender, MouseEventArgs e) 
        {
            if (CustomClick != null) 
            {
                CustomClick(sender, e);
            }
		}

		private void btnCmb_enter(object sender, EventArgs e) 
        {
			if (CustomEnter != null) 
            {
                CustomEnter(sender, e);
            }
		}
		
		private void btnCmb_leave(object sender, EventArgs e) 
        {
			if (CustomLeave != null) 
            {
                CustomLeave(sender, e);
            }
		}

		public override void Refresh() 
        {
            // Refresh is overridden to rerun the resize layout only; the base repaint is never
            // called.
            OnResize(null);
		}

        public void SetFocus()
        {
            // btn is only set by ResetComboBoxFace, so this call needs a "sys" style to have been
            // applied first.
            btn.Focus();
        }

        /// <summary>
        /// Reset UserControl，related to ButtonStyle
        /// </summary>
        /// <param name="_isEnableChanged"></param>
        private void ResetFace(bool _isEnableChanged = false)
        {
            // Without the enabled-change flag, rebuilding is skipped when the style matches the
            // last applied one.
            if (ButtonStyle == m_lastStyle && !_isEnableChanged)
                return;

            m_lastStyle = ButtonStyle;

            // In design mode this flag is passed through to the image helper.
            bool isInit = this.DesignMode;
            switch (this.ButtonStyle)
            {
                case SelectButtonStyle.Search:
                    UIAssistor.SetControlBackgrounImage(this, Resources.search, isInit);
                    break;
                case SelectButtonStyle.SearchLarge:
                    UIAssistor.SetControlBackgrounImage(this, Resources.searchLarge, isInit);
                    break;
                case SelectButtonStyle.DotButton:
                    UIAssistor.SetControlBackgrounImage(this, Resources.select3, isInit);
                    break;
                case SelectButtonStyle.Arrow:
                    UIAssistor.SetControlBackgrounImage(this, Resources.arrow_s3_down, isInit);
                    break;
                case SelectButtonStyle.ArrowSmall:
                    UIAssistor.SetControlBackgrounImage(this, Resources.arrow_s3_down_small, isInit);
                    break;
                case SelectButtonStyle.ArrowSmaller:
                    UIAssistor.SetControlBackgrounImage(this, Resources.arrow_s3_down_smaller, isInit);
                    break;
                case SelectButtonStyle.CharArrowDown:
                    UIAssistor.SetControlBackgrounImage(this, Resources.arrow_s1_down, isInit);
                    break;
                case SelectButtonStyle.CharArrowDownLarge:
                    // This style's image is first converted with a transparent background before
                    // it is applied.
                    UIAssistor.SetControlBackgrounImage(this, GraphicsTool.GetTransparentBackgroundImage( Resources.arrow_s0_down), isInit);
                    break;
                default:
                    if (ButtonStyle.ToString().Substring(0, 3).ToLower() == "sys")
                    {
                        ResetComboBoxFace();
                    }
                    break;
            }

            //清除可能使用过的组件
            if (ButtonStyle.ToString().Substring(0, 3).ToLower() != "sys" && cmb != null)
            {
                this.Controls.Remove(cmb);
            }
        }

        /// <summary>
        /// Reset Face,for System Buiding ButtonStyle
        /// </summary>
        public void ResetComboBoxFace()
        {
            this.BackgroundImage = null;
            // On first use, the control's children are cleared and a new ComboBox becomes both
            // cmb and the focus target btn; setup then runs on it.
            if (cmb != null || btn == null)
            {
                if (btn == null)
                {
                    this.Controls.Clear();
                    cmb = new ComboBox();
                    this.Controls.Add(cmb);
                    btn = cmb;
                }
                cmb.Font = this.Font;
                cmb.Cursor = this.Cursor;
                cmb.Enabled = this.Enabled;
                // The FlatStyle mapping is not one to one by name; for example, SysFlat gives
                // Standard and SysStandard gives Flat.
                switch (this.ButtonStyle)
                {
                    case SelectButtonStyle.System:
                        cmb.FlatStyle = FlatStyle.System;
                        break;
                    case SelectButtonStyle.SysFlat:
                        cmb.FlatStyle = FlatStyle.Standard;
                        break;
                    case SelectButtonStyle.SysPopup:
                        cmb.FlatStyle = FlatStyle.Popup;
                        break;
                    case SelectButtonStyle.SysStandard:
                        cmb.FlatStyle = FlatStyle.Flat;
                        break;
                }
            }
        }

        #region List Relation

        /// <summary>
        /// Last ButtonStyle to Check,use to Optimize Performance
        /// </summary>
        private SelectButtonStyle m_lastStyle;

        /// <summary>
        /// record the flag of form init
        /// </summary>
        private bool m_isInit;

        /// <summary>
        /// Show Popup Form
        /// </summary>
        private void ShowPopupForm()
        {
            //Init Popup Form
            //  1、Buitin events

            SetPopupForm();
            if(PopupForm != null)
            {
                // On the first call, a popup that is already visible is hidden instead of shown.
                // After that, each click shows it and brings it to the front.
                if (!m_isInit && PopupForm.Visible)
                {
                    //omit show when form show firt time
                    PopupForm.Visible = false;
                }
                else
                {
                    PopupForm.Visible = true;
                    PopupForm.Show();
                    PopupForm.BringToFront();
                }
            }
            m_isInit = true;
        }

        /// <summary>
        /// Init Popup Form Content
        /// </summary>
        private void SetPopupForm()
        {
            // PopupForm must not be null here, because it is dereferenced before ShowPopupForm
            // checks it.
            var pform = PopupForm;
            pform.ShowInTaskbar = false;
            pform.FormBorderStyle = FormBorderStyle.None;
            pform.StartPosition = FormStartPosition.Manual;
            pform.IsShowShadow = false;
            pform.Padding = new Padding(0);
            pform.IsHideWhenDeactivate = true;
            pform.ShowInTaskbar = false;
            pform.FaceExtensionData = PopupExtensionData;
            pform.FaceExtensionData.LinkControl = this;
            // When the size follows the form, the popup's current size is copied into the
            // extension data before InitDefaultFace applies it.
            if (PopupSizeOnForm)
            {
                pform.FaceExtensionData.Width = PopupForm.Width;
                pform.FaceExtensionData.Height = PopupForm.Height;
            }
            pform.FaceExtensionData.Opacity = 1;  //set popup without  translucent
            pform.FaceExtensionData.ArrowDockStyle = ArrowDockStyle.Top;
            pform.InitDefaultFace();
        }

        #endregion

    }
}
