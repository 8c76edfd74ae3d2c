namespace Microsoft.WinControls.Composite.RichSelect
{
    partial class RichSelect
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.areaLeft = new System.Windows.Forms.Panel();
            this.sp1 = new System.Windows.Forms.Splitter();
            this.areaRight = new System.Windows.Forms.Panel();
            this.areaRight_bottom = new System.Windows.Forms.Panel();
            this.sp2 = new System.Windows.Forms.Splitter();
            this.areaRight_top = new System.Windows.Forms.Panel();
            this.areaRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // areaLeft
            // 
            this.areaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.areaLeft.Location = new System.Drawing.Point(0, 0);
            this.areaLeft.Name = "areaLeft";
            this.areaLeft.Size = new System.Drawing.Size(242, 582);
            this.areaLeft.TabIndex = 0;
            // 
            // sp1
            // 
            this.sp1.Location = new System.Drawing.Point(242, 0);
            this.sp1.Name = "sp1";
            this.sp1.Size = new System.Drawing.Size(3, 582);
            this.sp1.TabIndex = 1;
            this.sp1.TabStop = false;
            // 
            // areaRight
            // 
            this.areaRight.Controls.Add(this.areaRight_bottom);
            this.areaRight.Controls.Add(this.sp2);
            this.areaRight.Controls.Add(this.areaRight_top);
            this.areaRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.areaRight.Location = new System.Drawing.Point(245, 0);
            this.areaRight.Name = "areaRight";
            this.areaRight.Size = new System.Drawing.Size(598, 582);
            this.areaRight.TabIndex = 2;
            // 
            // areaRight_bottom
            // 
            this.areaRight_bottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.areaRight_bottom.Location = new System.Drawing.Point(0, 261);
            this.areaRight_bottom.Name = "areaRight_bottom";
            this.areaRight_bottom.Size = new System.Drawing.Size(598, 321);
            this.areaRight_bottom.TabIndex = 3;
            // 
            // sp2
            // 
            this.sp2.Dock = System.Windows.Forms.DockStyle.Top;
            this.sp2.Location = new System.Drawing.Point(0, 258);
            this.sp2.Name = "sp2";
            this.sp2.Size = new System.Drawing.Size(598, 3);
            this.sp2.TabIndex = 2;
            this.sp2.TabStop = false;
            // 
            // areaRight_top
            // 
            this.areaRight_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.areaRight_top.Location = new System.Drawing.Point(0, 0);
            this.areaRight_top.Name = "areaRight_top";
            this.areaRight_top.Size = new System.Drawing.Size(598, 258);
            this.areaRight_top.TabIndex = 0;
            // 
            // RichSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.areaRight);
            this.Controls.Add(this.sp1);
            this.Controls.Add(this.areaLeft);
            this.Name = "RichSelect";
            this.Size = new System.Drawing.Size(843, 582);
            this.areaRight.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel areaLeft;
        private System.Windows.Forms.Splitter sp1;
        private System.Windows.Forms.Panel areaRight;
        private System.Windows.Forms.Panel areaRight_bottom;
        private System.Windows.Forms.Splitter sp2;
        private System.Windows.Forms.Panel areaRight_top;
    }
}
