namespace ValroFen.WinModules.LabelBuilder.Index
{
    partial class ToolPanel
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.toolbar = new Microsoft.WinControls.Default.Toolbar.ToolbarEx();
            this.tbbSelect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbbAdd = new System.Windows.Forms.ToolStripButton();
            this.tbbSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbbExit = new System.Windows.Forms.ToolStripButton();
            this.toolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolbar
            // 
            this.toolbar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toolbar.AutoSize = false;
            this.toolbar.BackColor = System.Drawing.SystemColors.Control;
            this.toolbar.BottomBorderColor = System.Drawing.Color.LightGray;
            this.toolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.toolbar.GripMargin = new System.Windows.Forms.Padding(5, 0, 5, 5);
            this.toolbar.IsClearTail = true;
            this.toolbar.IsDrawBottomLine = true;
            this.toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbbSelect,
            this.toolStripSeparator1,
            this.tbbAdd,
            this.tbbSave,
            this.toolStripSeparator2,
            this.tbbExit});
            this.toolbar.Location = new System.Drawing.Point(0, 0);
            this.toolbar.Name = "toolbar";
            this.toolbar.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.toolbar.Size = new System.Drawing.Size(616, 51);
            this.toolbar.TabIndex = 1;
            this.toolbar.Text = "toolbar";
            this.toolbar.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolbar_itemClicked);
            // 
            // tbbSelect
            // 
            this.tbbSelect.Image = Microsoft.WinModules.Properties.Resources.open;
            this.tbbSelect.ImageTransparentColor = System.Drawing.Color.White;
            this.tbbSelect.Name = "tbbSelect";
            this.tbbSelect.Size = new System.Drawing.Size(100, 38);
            this.tbbSelect.Text = "选择历史配置";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 41);
            // 
            // tbbAdd
            // 
            this.tbbAdd.Image = Microsoft.WinModules.Properties.Resources._new;
            this.tbbAdd.ImageTransparentColor = System.Drawing.Color.White;
            this.tbbAdd.Name = "tbbAdd";
            this.tbbAdd.Size = new System.Drawing.Size(76, 38);
            this.tbbAdd.Text = "新建配置";
            // 
            // tbbSave
            // 
            this.tbbSave.Image = Microsoft.WinModules.Properties.Resources.save;
            this.tbbSave.ImageTransparentColor = System.Drawing.Color.White;
            this.tbbSave.Name = "tbbSave";
            this.tbbSave.Size = new System.Drawing.Size(76, 38);
            this.tbbSave.Text = "保存变更";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 41);
            // 
            // tbbExit
            // 
            this.tbbExit.Image = Microsoft.WinModules.Properties.Resources.exit;
            this.tbbExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbExit.Name = "tbbExit";
            this.tbbExit.Size = new System.Drawing.Size(52, 38);
            this.tbbExit.Text = "退出";
            // 
            // ToolPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.toolbar);
            this.Name = "ToolPanel";
            this.Size = new System.Drawing.Size(616, 47);
            this.toolbar.ResumeLayout(false);
            this.toolbar.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Microsoft.WinControls.Default.Toolbar.ToolbarEx toolbar;
        private System.Windows.Forms.ToolStripButton tbbExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tbbSelect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tbbSave;
        private System.Windows.Forms.ToolStripButton tbbAdd;
    }
}
