namespace Microsoft.WinControls.Designers.Common
{
    partial class Paper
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.miPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.delete = new System.Windows.Forms.ToolStripMenuItem();
            this.assistorButton = new System.Windows.Forms.Button();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSelectAll,
            this.toolStripSeparator1,
            this.miCopy,
            this.miPaste,
            this.delete});
            this.contextMenu.Name = "contextMenuStrip1";
            this.contextMenu.Size = new System.Drawing.Size(146, 98);
            this.contextMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenu_itemClicked);
            this.contextMenu.VisibleChanged += new System.EventHandler(contextMenu_visibleChanged);
            // 
            // miSelectAll
            // 
            this.miSelectAll.Name = "miSelectAll";
            this.miSelectAll.Size = new System.Drawing.Size(145, 22);
            this.miSelectAll.Text = "全选(Ctrl+A)";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(142, 6);
            // 
            // miCopy
            // 
            this.miCopy.Name = "miCopy";
            this.miCopy.Size = new System.Drawing.Size(145, 22);
            this.miCopy.Text = "复制(Ctrl+C)";
            // 
            // miPaste
            // 
            this.miPaste.Name = "miPaste";
            this.miPaste.Size = new System.Drawing.Size(145, 22);
            this.miPaste.Text = "粘贴(Ctrl+V)";
            // 
            // delete
            // 
            this.delete.Name = "delete";
            this.delete.Size = new System.Drawing.Size(145, 22);
            this.delete.Text = "删除(Delete)";
            // 
            // assistorButton
            // 
            this.assistorButton.FlatAppearance.BorderSize = 0;
            this.assistorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.assistorButton.Location = new System.Drawing.Point(-1, -1);
            this.assistorButton.Name = "assistorButton";
            this.assistorButton.Size = new System.Drawing.Size(1, 1);
            this.assistorButton.TabIndex = 2;
            this.assistorButton.UseVisualStyleBackColor = true;
            // 
            // Paper
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ContextMenuStrip = this.contextMenu;
            this.Controls.Add(this.assistorButton);
            this.Name = "Paper";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 6, 6);
            this.Size = new System.Drawing.Size(428, 236);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.paper_dragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.paper_dragEnter);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.paper_dragOver);
            this.DragLeave += new System.EventHandler(this.paper_dragLeave);
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem miCopy;
        private System.Windows.Forms.ToolStripMenuItem miPaste;
        private System.Windows.Forms.ToolStripMenuItem miSelectAll;
        private System.Windows.Forms.ToolStripMenuItem delete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        public System.Windows.Forms.Button assistorButton;
    }
}
