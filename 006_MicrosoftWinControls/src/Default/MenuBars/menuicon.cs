/*
 * Lays out a clickable menu button: an image panel centred above a text label, both inside this
 * user control. Every property change, resize, font change, load or hover change goes through
 * RefreshFace, which recomputes the child positions from the stored sizes and offsets. The
 * mouse-enter and mouse-leave handlers toggle m_isIn, which nudges the image and label by one
 * pixel. Clicks on either child raise CustomClick with this control as sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.MenuBars
{
	public partial class MenuIcon : UserControl
	{
		private int m_textTopOffset = 3;
		public string Caption
		{
			get { return m_caption; }
			// The value is stored even before lblText exists, so the getter still returns it.
			set { m_caption = value; if (lblText != null) { lblText.Text = value; if (lblText != null) { RefreshFace(); } ; } ; }
		}

		public System.Drawing.Text.TextRenderingHint TextRenderingHint
		{
			get { return m_textRenderingHint; }
			set { m_textRenderingHint = value; lblText.TextRenderingHint = value; }
		}

		private int m_imageTopOffset = 3;
		public int ImageTopOffset
		{
			get { return m_imageTopOffset; }
			set { m_imageTopOffset = value; if (lblText != null) { RefreshFace(); } ; }
		}

		private int m_imageWidth = 30;
		public int ImageWidth
		{
			get { return m_imageWidth; }
			// Values below 12 are clamped, so setting 5 stores 12.
			set { if (value < 12) { value = 12; } ; m_imageWidth = value; if (lblText != null) { RefreshFace(); } ; }
		}

		private int m_imageHeight = 30;
		public int ImageHeight
		{
			get { return m_imageHeight; }
			set { if (value < 12) { value = 12; } ; m_imageHeight = value; if (lblText != null) { RefreshFace(); } ; }
		}

		private string m_caption;
		public int TextTopOffset
		{
			get { return m_textTopOffset; }
			set { m_textTopOffset = value; if (lblText != null) { RefreshFace(); } ; }
		}

		private System.Drawing.Text.TextRenderingHint m_textRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

		private Image m_icon;
		public Image Icon
		{
			get { return m_icon; }
			set { m_icon = value; if (imgcc != null) { imgcc.BackgroundImage = value; } ; }
		}
	
		/// <summary>
		/// True while the pointer is over the control or one of its children; RefreshFace reads it
		/// to apply the hover offset.
		/// </summary>
		private bool m_isIn;

		public event EventHandler CustomClick;

		public MenuIcon()
		{

			this.InitializeComponent();
			imgcc.BackgroundImageLayout = ImageLayout.Center;
			RefreshFace();
		}

		private void MenuIcon_Load(object sender, EventArgs e)
		{
			RefreshFace();
		}

		private void ctl_mouseEnter(object sender, EventArgs e)
		{
			m_isIn = true;
			RefreshFace();
		}
		private void ctl_mouseLeave(object sender, EventArgs e)
		{
			m_isIn = false;
			// The relayout is deferred to CallLeave, so the enter handler on a child can set
			// m_isIn back first.
			UIAssistor.AsyncCall(this, "CallLeave", new object[] { }, 200);
		}
		private void ctl_Click(object sender, EventArgs e)
		{
			if (this.CustomClick != null) { this.CustomClick(this, e); };

		}
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			RefreshFace();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			lblText.Font = Font;
			RefreshFace();
		}
		private void CallLeave()
		{
			// Relayout happens only if the pointer has not re-entered in the meantime.
			if (!this.m_isIn)
			{
				this.RefreshFace();
			}

		}
		//界面大小变更后，控件要跟着变化
		private void RefreshFace()
		{

			this.imgcc.Width = m_imageWidth;
			this.imgcc.Height = m_imageHeight;
			this.imgcc.Top = this.m_isIn ? m_imageTopOffset + 1 : m_imageTopOffset;
			// With Width 99 and image width 30, Left is (99-30)/2 = 34 by integer division, or 35
			// while hovered.
			this.imgcc.Left = (this.Width - m_imageWidth) / 2 + (this.m_isIn ? 1 : 0);
			// With the default offsets of 3 and image height 30, the label top is 3+30+3 = 36, or
			// 37 while hovered.
			this.lblText.Top = this.imgcc.Top + this.imgcc.Height + this.TextTopOffset;
			this.lblText.Left = (this.m_isIn ? 3 : 2);
			this.lblText.Width = this.Width - 4;
		}
	}
}
