namespace Microsoft.WinControls.Default.MenuBars
{
	partial class MenuIcon
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private Microsoft.WinControls.Base.SysLabel lblText;
		private System.Windows.Forms.Panel imgcc;

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region 组件设计器生成的代码

		/// <summary> 
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.imgcc = new System.Windows.Forms.Panel();
			this.lblText = new Microsoft.WinControls.Base.SysLabel();
			this.SuspendLayout();
			// 
			// imgcc
			// 
			this.imgcc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.imgcc.Cursor = System.Windows.Forms.Cursors.Hand;
			this.imgcc.Location = new System.Drawing.Point(22, 0);
			this.imgcc.Name = "imgcc";
			this.imgcc.Size = new System.Drawing.Size(61, 46);
			this.imgcc.TabIndex = 2;
			this.imgcc.Click += new System.EventHandler(this.ctl_Click);
			this.imgcc.MouseEnter += new System.EventHandler(this.ctl_mouseEnter);
			this.imgcc.MouseLeave += new System.EventHandler(this.ctl_mouseLeave);
			// 
			// lblText
			// 
			this.lblText.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblText.ForeColor = System.Drawing.Color.Black;
			this.lblText.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lblText.Location = new System.Drawing.Point(0, 46);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(99, 16);
			this.lblText.TabIndex = 0;
			this.lblText.Text = "function";
			this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblText.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.lblText.Click += new System.EventHandler(this.ctl_Click);
			this.lblText.MouseEnter += new System.EventHandler(this.ctl_mouseEnter);
			this.lblText.MouseLeave += new System.EventHandler(this.ctl_mouseLeave);
			// 
			// MenuIcon
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.imgcc);
			this.Controls.Add(this.lblText);
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.DoubleBuffered = true;
			this.Name = "MenuIcon";
			this.Size = new System.Drawing.Size(99, 62);
			this.Load += new System.EventHandler(this.MenuIcon_Load);
			this.MouseEnter += new System.EventHandler(this.ctl_mouseEnter);
			this.MouseLeave += new System.EventHandler(this.ctl_mouseLeave);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
