namespace WinModules.LabelBuilder.LabelManage
{
    partial class ToolPanel
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolPanel));
            this.ccLabelManager = new System.Windows.Forms.Panel();
            this.toolbar = new System.Windows.Forms.ToolStrip();
            this.tbbAdd = new System.Windows.Forms.ToolStripButton();
            this.tbbEdit = new System.Windows.Forms.ToolStripButton();
            this.tbbDelete = new System.Windows.Forms.ToolStripButton();
            this.tbbsp1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbbExport = new System.Windows.Forms.ToolStripButton();
            this.tbbImport = new System.Windows.Forms.ToolStripButton();
            this.tbbsp2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbbSave = new System.Windows.Forms.ToolStripButton();
            this.tbbReject = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbbExit = new System.Windows.Forms.ToolStripLabel();
            this.toolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // ccLabelManager
            // 
            this.ccLabelManager.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ccLabelManager.Location = new System.Drawing.Point(528, 0);
            this.ccLabelManager.Name = "ccLabelManager";
            this.ccLabelManager.Size = new System.Drawing.Size(341, 43);
            this.ccLabelManager.TabIndex = 6;
            // 
            // toolbar
            // 
            this.toolbar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toolbar.AutoSize = false;
            this.toolbar.BackColor = System.Drawing.SystemColors.Control;
            this.toolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.toolbar.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbbAdd,
            this.tbbEdit,
            this.tbbDelete,
            this.tbbsp1,
            this.tbbExport,
            this.tbbImport,
            this.tbbsp2,
            this.tbbSave,
            this.tbbReject,
            this.toolStripSeparator1,
            this.tbbExit});
            this.toolbar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolbar.Location = new System.Drawing.Point(0, -2);
            this.toolbar.Name = "toolbar";
            this.toolbar.Padding = new System.Windows.Forms.Padding(0, 5, 1, 5);
            this.toolbar.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolbar.Size = new System.Drawing.Size(869, 49);
            this.toolbar.TabIndex = 5;
            this.toolbar.Text = "toolStrip1";
            this.toolbar.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolbar_itemClicked);
            // 
            // tbbAdd
            // 
            this.tbbAdd.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.tbbAdd.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.tbbAdd.ImageTransparentColor = System.Drawing.Color.White;
            this.tbbAdd.Name = "tbbAdd";
            this.tbbAdd.Size = new System.Drawing.Size(76, 36);
            this.tbbAdd.Text = "新建标签";
            // 
            // tbbEdit
            // 
            this.tbbEdit.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.tbbEdit.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.tbbEdit.ImageTransparentColor = System.Drawing.Color.White;
            this.tbbEdit.Name = "tbbEdit";
            this.tbbEdit.Size = new System.Drawing.Size(100, 36);
            this.tbbEdit.Text = "修改标签名称";
            // 
            // tbbDelete
            // 
            this.tbbDelete.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.tbbDelete.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.tbbDelete.ImageTransparentColor = System.Drawing.Color.White;
            this.tbbDelete.Name = "tbbDelete";
            this.tbbDelete.Size = new System.Drawing.Size(76, 36);
            this.tbbDelete.Text = "删除标签";
            // 
            // tbbsp1
            // 
            this.tbbsp1.Name = "tbbsp1";
            this.tbbsp1.Size = new System.Drawing.Size(6, 39);
            // 
            // tbbExport
            // 
            this.tbbExport.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.tbbExport.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.tbbExport.ImageTransparentColor = System.Drawing.Color.White;
            this.tbbExport.Name = "tbbExport";
            this.tbbExport.Size = new System.Drawing.Size(52, 36);
            this.tbbExport.Text = "导出";
            // 
            // tbbImport
            // 
            this.tbbImport.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.tbbImport.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.tbbImport.ImageTransparentColor = System.Drawing.Color.White;
            this.tbbImport.Name = "tbbImport";
            this.tbbImport.Size = new System.Drawing.Size(52, 36);
            this.tbbImport.Text = "导入";
            // 
            // tbbsp2
            // 
            this.tbbsp2.Name = "tbbsp2";
            this.tbbsp2.Size = new System.Drawing.Size(6, 39);
            // 
            // tbbSave
            // 
            this.tbbSave.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.tbbSave.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.tbbSave.ImageTransparentColor = System.Drawing.Color.White;
            this.tbbSave.Name = "tbbSave";
            this.tbbSave.Size = new System.Drawing.Size(52, 36);
            this.tbbSave.Text = "保存";
            // 
            // tbbReject
            // 
            this.tbbReject.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.tbbReject.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.tbbReject.ImageTransparentColor = System.Drawing.Color.White;
            this.tbbReject.Name = "tbbReject";
            this.tbbReject.Size = new System.Drawing.Size(52, 36);
            this.tbbReject.Text = "放弃";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // tbbExit
            // 
            this.tbbExit.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.tbbExit.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.tbbExit.ImageTransparentColor = System.Drawing.Color.White;
            this.tbbExit.Name = "tbbExit";
            this.tbbExit.Size = new System.Drawing.Size(48, 36);
            this.tbbExit.Text = "退出";
            // 
            // ToolPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ccLabelManager);
            this.Controls.Add(this.toolbar);
            this.Name = "ToolPanel";
            this.Size = new System.Drawing.Size(869, 43);
            this.toolbar.ResumeLayout(false);
            this.toolbar.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel ccLabelManager;
        private System.Windows.Forms.ToolStrip toolbar;
        private System.Windows.Forms.ToolStripButton tbbAdd;
        private System.Windows.Forms.ToolStripButton tbbEdit;
        private System.Windows.Forms.ToolStripButton tbbDelete;
        private System.Windows.Forms.ToolStripSeparator tbbsp1;
        private System.Windows.Forms.ToolStripButton tbbSave;
        private System.Windows.Forms.ToolStripButton tbbReject;
        private System.Windows.Forms.ToolStripSeparator tbbsp2;
        private System.Windows.Forms.ToolStripLabel tbbExit;
        private System.Windows.Forms.ToolStripButton tbbExport;
        private System.Windows.Forms.ToolStripButton tbbImport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    }
}
