namespace ValroFen.WinModules.LabelBuilder.Index
{
    partial class FrmMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            Microsoft.WinControls.Base.BorderParameters borderParameters1 = new Microsoft.WinControls.Base.BorderParameters();
            this.areaLeft = new System.Windows.Forms.Panel();
            this.areaRight = new System.Windows.Forms.Panel();
            this.bannerWork = new System.Windows.Forms.Panel();
            this.split02 = new Microsoft.WinControls.LineSpeator();
            this.bannerTop = new System.Windows.Forms.Panel();
            this.lblTitle = new Microsoft.WinControls.Base.SysLabel();
            this.baseHeadPanel.SuspendLayout();
            this.bannerWork.SuspendLayout();
            this.SuspendLayout();
            // 
            // baseHeadPanel
            // 
            this.baseHeadPanel.Controls.Add(this.lblTitle);
            this.baseHeadPanel.Location = new System.Drawing.Point(1, 1);
            this.baseHeadPanel.Size = new System.Drawing.Size(1006, 35);
            this.baseHeadPanel.Controls.SetChildIndex(this.buttonsPanel, 0);
            this.baseHeadPanel.Controls.SetChildIndex(this.lblTitle, 0);
            // 
            // baseBodyPanel
            // 
            this.baseBodyPanel.Location = new System.Drawing.Point(1, 36);
            this.baseBodyPanel.Size = new System.Drawing.Size(1006, 693);
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Location = new System.Drawing.Point(906, 0);
            // 
            // areaLeft
            // 
            this.areaLeft.BackColor = System.Drawing.SystemColors.Control;
            this.areaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.areaLeft.Location = new System.Drawing.Point(0, 40);
            this.areaLeft.Name = "areaLeft";
            this.areaLeft.Size = new System.Drawing.Size(284, 653);
            this.areaLeft.TabIndex = 0;
            // 
            // areaRight
            // 
            this.areaRight.BackColor = System.Drawing.Color.White;
            this.areaRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.areaRight.Location = new System.Drawing.Point(285, 40);
            this.areaRight.Name = "areaRight";
            this.areaRight.Size = new System.Drawing.Size(721, 653);
            this.areaRight.TabIndex = 1;
            // 
            // bannerWork
            // 
            this.bannerWork.Controls.Add(this.areaRight);
            this.bannerWork.Controls.Add(this.split02);
            this.bannerWork.Controls.Add(this.areaLeft);
            this.bannerWork.Controls.Add(this.bannerTop);
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerWork.Location = new System.Drawing.Point(1, 36);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Size = new System.Drawing.Size(1006, 693);
            this.bannerWork.TabIndex = 5;
            // 
            // split02
            // 
            this.split02.Direction = Microsoft.WinControls.SplitLineDirection.Vertical;
            this.split02.Dock = System.Windows.Forms.DockStyle.Left;
            this.split02.LineColorA = System.Drawing.Color.LightGray;
            this.split02.LineColorB = System.Drawing.Color.White;
            this.split02.LinePattern = null;
            this.split02.Location = new System.Drawing.Point(284, 40);
            this.split02.Name = "split02";
            this.split02.OffsetLength = 0;
            this.split02.ShadowColor = System.Drawing.Color.Silver;
            this.split02.ShadowType = Microsoft.WinControls.SplitShadowType.Right;
            this.split02.ShadowWidth = 0;
            this.split02.Size = new System.Drawing.Size(1, 653);
            this.split02.TabIndex = 51;
            // 
            // bannerTop
            // 
            this.bannerTop.BackColor = System.Drawing.Color.White;
            this.bannerTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerTop.Location = new System.Drawing.Point(0, 0);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Size = new System.Drawing.Size(1006, 40);
            this.bannerTop.TabIndex = 2;
            this.bannerTop.Visible = false;
            // 
            // lblTitle
            // 
            borderParameters1.BackColor = System.Drawing.Color.White;
            borderParameters1.Color = System.Drawing.Color.Silver;
            borderParameters1.Height = 0;
            borderParameters1.OffsetX = 0;
            borderParameters1.OffsetY = 0;
            borderParameters1.Radius = 8;
            borderParameters1.Visible = false;
            borderParameters1.Width = 0;
            this.lblTitle.BorderParameters = borderParameters1;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.Control;
            this.lblTitle.Format = null;
            this.lblTitle.Index = 0;
            this.lblTitle.IsCanMoveForm = true;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(906, 35);
            this.lblTitle.TabIndex = 6;
            this.lblTitle.Text = "  标签打印";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 730);
            this.Controls.Add(this.bannerWork);
            this.Name = "FrmMain";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "打印标签";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_formClosing);
            this.Controls.SetChildIndex(this.baseHeadPanel, 0);
            this.Controls.SetChildIndex(this.baseBodyPanel, 0);
            this.Controls.SetChildIndex(this.bannerWork, 0);
            this.baseHeadPanel.ResumeLayout(false);
            this.bannerWork.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel areaLeft;
        private System.Windows.Forms.Panel areaRight;
        private System.Windows.Forms.Panel bannerWork;
        private System.Windows.Forms.Panel bannerTop;
        private Microsoft.WinControls.LineSpeator split02;
        private Microsoft.WinControls.Base.SysLabel lblTitle;
    }
}
