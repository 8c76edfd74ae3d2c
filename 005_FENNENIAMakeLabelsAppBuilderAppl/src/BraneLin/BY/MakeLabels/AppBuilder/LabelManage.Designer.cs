namespace BraneLin.BY.MakeLabels.AppBuilder
{
    partial class LabelManage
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LabelManage));
            this.panel1 = new System.Windows.Forms.Panel();
            this.LabelPrinting = new System.Windows.Forms.Panel();
            this.PrintSetup = new System.Windows.Forms.Panel();
            this.centerpanel = new System.Windows.Forms.Panel();
            this.leftpanel = new System.Windows.Forms.Panel();
            this.labelSetpanel = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.labelDesignpanel = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.labelPrintpanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.toppanel = new System.Windows.Forms.Panel();
            this.ManageTitlePanel = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.whatdaylbl = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.operatornamelbl = new System.Windows.Forms.Label();
            this.timelbl = new System.Windows.Forms.Label();
            this.machnolbl = new System.Windows.Forms.Label();
            this.versionlbl = new System.Windows.Forms.Label();
            this.daylbl = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.minwindowpb = new System.Windows.Forms.PictureBox();
            this.closepb = new System.Windows.Forms.PictureBox();
            this.storenamelbl = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            this.leftpanel.SuspendLayout();
            this.labelSetpanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.labelDesignpanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.labelPrintpanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.toppanel.SuspendLayout();
            this.ManageTitlePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minwindowpb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closepb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.LabelPrinting);
            this.panel1.Controls.Add(this.PrintSetup);
            this.panel1.Controls.Add(this.centerpanel);
            this.panel1.Controls.Add(this.leftpanel);
            this.panel1.Controls.Add(this.toppanel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1024, 768);
            this.panel1.TabIndex = 0;
            // 
            // LabelPrinting
            // 
            this.LabelPrinting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelPrinting.Location = new System.Drawing.Point(66, 55);
            this.LabelPrinting.Name = "LabelPrinting";
            this.LabelPrinting.Size = new System.Drawing.Size(958, 713);
            this.LabelPrinting.TabIndex = 4;
            // 
            // PrintSetup
            // 
            this.PrintSetup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PrintSetup.Location = new System.Drawing.Point(66, 55);
            this.PrintSetup.Name = "PrintSetup";
            this.PrintSetup.Size = new System.Drawing.Size(958, 713);
            this.PrintSetup.TabIndex = 3;
            // 
            // centerpanel
            // 
            this.centerpanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.centerpanel.Location = new System.Drawing.Point(66, 55);
            this.centerpanel.Name = "centerpanel";
            this.centerpanel.Size = new System.Drawing.Size(958, 713);
            this.centerpanel.TabIndex = 2;
            // 
            // leftpanel
            // 
            this.leftpanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(89)))), ((int)(((byte)(92)))));
            this.leftpanel.Controls.Add(this.labelSetpanel);
            this.leftpanel.Controls.Add(this.labelDesignpanel);
            this.leftpanel.Controls.Add(this.labelPrintpanel);
            this.leftpanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftpanel.Location = new System.Drawing.Point(0, 55);
            this.leftpanel.Name = "leftpanel";
            this.leftpanel.Size = new System.Drawing.Size(66, 713);
            this.leftpanel.TabIndex = 1;
            // 
            // labelSetpanel
            // 
            this.labelSetpanel.Controls.Add(this.label4);
            this.labelSetpanel.Controls.Add(this.pictureBox5);
            this.labelSetpanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSetpanel.Location = new System.Drawing.Point(0, 120);
            this.labelSetpanel.Name = "labelSetpanel";
            this.labelSetpanel.Size = new System.Drawing.Size(66, 60);
            this.labelSetpanel.TabIndex = 14;
            this.labelSetpanel.Tag = "labelSetpanel";
            this.labelSetpanel.Click += new System.EventHandler(this.labelSetpanel_Click);
            this.labelSetpanel.MouseEnter += new System.EventHandler(this.labelSetpanel_MouseEnter);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(3, 31);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 20);
            this.label4.TabIndex = 20;
            this.label4.Tag = "labelSetpanel";
            this.label4.Text = "标签设置";
            this.label4.Click += new System.EventHandler(this.labelSetpanel_Click);
            // 
            // pictureBox5
            // 
            this.pictureBox5.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox5.Image = global::BraneLin.Properties.Resources.labelset;
            this.pictureBox5.Location = new System.Drawing.Point(0, 0);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(66, 28);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox5.TabIndex = 19;
            this.pictureBox5.TabStop = false;
            this.pictureBox5.Tag = "labelSetpanel";
            this.pictureBox5.Click += new System.EventHandler(this.labelSetpanel_Click);
            // 
            // labelDesignpanel
            // 
            this.labelDesignpanel.Controls.Add(this.label3);
            this.labelDesignpanel.Controls.Add(this.pictureBox4);
            this.labelDesignpanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDesignpanel.Location = new System.Drawing.Point(0, 60);
            this.labelDesignpanel.Name = "labelDesignpanel";
            this.labelDesignpanel.Size = new System.Drawing.Size(66, 60);
            this.labelDesignpanel.TabIndex = 13;
            this.labelDesignpanel.Tag = "labelDesignpanel";
            this.labelDesignpanel.Click += new System.EventHandler(this.labelSetpanel_Click);
            this.labelDesignpanel.MouseEnter += new System.EventHandler(this.labelSetpanel_MouseEnter);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(3, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 20);
            this.label3.TabIndex = 20;
            this.label3.Tag = "labelDesignpanel";
            this.label3.Text = "标签设计";
            this.label3.Click += new System.EventHandler(this.labelSetpanel_Click);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox4.Image = global::BraneLin.Properties.Resources.labeldesign;
            this.pictureBox4.Location = new System.Drawing.Point(0, 0);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(66, 28);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox4.TabIndex = 19;
            this.pictureBox4.TabStop = false;
            this.pictureBox4.Tag = "labelDesignpanel";
            this.pictureBox4.Click += new System.EventHandler(this.labelSetpanel_Click);
            // 
            // labelPrintpanel
            // 
            this.labelPrintpanel.Controls.Add(this.label1);
            this.labelPrintpanel.Controls.Add(this.pictureBox3);
            this.labelPrintpanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelPrintpanel.Location = new System.Drawing.Point(0, 0);
            this.labelPrintpanel.Name = "labelPrintpanel";
            this.labelPrintpanel.Size = new System.Drawing.Size(66, 60);
            this.labelPrintpanel.TabIndex = 12;
            this.labelPrintpanel.Tag = "labelPrintpanel";
            this.labelPrintpanel.Click += new System.EventHandler(this.labelSetpanel_Click);
            this.labelPrintpanel.MouseEnter += new System.EventHandler(this.labelSetpanel_MouseEnter);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(3, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 20);
            this.label1.TabIndex = 20;
            this.label1.Tag = "labelPrintpanel";
            this.label1.Text = "标签打印";
            this.label1.Click += new System.EventHandler(this.labelSetpanel_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox3.Image = global::BraneLin.Properties.Resources.labelprint;
            this.pictureBox3.Location = new System.Drawing.Point(0, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(66, 28);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox3.TabIndex = 19;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Tag = "labelPrintpanel";
            this.pictureBox3.Click += new System.EventHandler(this.labelSetpanel_Click);
            // 
            // toppanel
            // 
            this.toppanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(89)))), ((int)(((byte)(92)))));
            this.toppanel.Controls.Add(this.ManageTitlePanel);
            this.toppanel.Controls.Add(this.minwindowpb);
            this.toppanel.Controls.Add(this.closepb);
            this.toppanel.Controls.Add(this.storenamelbl);
            this.toppanel.Controls.Add(this.pictureBox1);
            this.toppanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.toppanel.Location = new System.Drawing.Point(0, 0);
            this.toppanel.Name = "toppanel";
            this.toppanel.Size = new System.Drawing.Size(1024, 55);
            this.toppanel.TabIndex = 0;
            // 
            // ManageTitlePanel
            // 
            this.ManageTitlePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(89)))), ((int)(((byte)(92)))));
            this.ManageTitlePanel.Controls.Add(this.pictureBox2);
            this.ManageTitlePanel.Controls.Add(this.whatdaylbl);
            this.ManageTitlePanel.Controls.Add(this.label8);
            this.ManageTitlePanel.Controls.Add(this.operatornamelbl);
            this.ManageTitlePanel.Controls.Add(this.timelbl);
            this.ManageTitlePanel.Controls.Add(this.machnolbl);
            this.ManageTitlePanel.Controls.Add(this.versionlbl);
            this.ManageTitlePanel.Controls.Add(this.daylbl);
            this.ManageTitlePanel.Controls.Add(this.label2);
            this.ManageTitlePanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.ManageTitlePanel.Location = new System.Drawing.Point(156, 0);
            this.ManageTitlePanel.Name = "ManageTitlePanel";
            this.ManageTitlePanel.Size = new System.Drawing.Size(783, 55);
            this.ManageTitlePanel.TabIndex = 6;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox2.Image = global::BraneLin.Properties.Resources.update;
            this.pictureBox2.Location = new System.Drawing.Point(740, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(43, 55);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 18;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // whatdaylbl
            // 
            this.whatdaylbl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.whatdaylbl.AutoSize = true;
            this.whatdaylbl.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.whatdaylbl.ForeColor = System.Drawing.Color.White;
            this.whatdaylbl.Location = new System.Drawing.Point(628, 29);
            this.whatdaylbl.Name = "whatdaylbl";
            this.whatdaylbl.Size = new System.Drawing.Size(51, 20);
            this.whatdaylbl.TabIndex = 17;
            this.whatdaylbl.Text = "星期五";
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(288, 18);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(46, 21);
            this.label8.TabIndex = 16;
            this.label8.Text = "机号:";
            // 
            // operatornamelbl
            // 
            this.operatornamelbl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.operatornamelbl.AutoSize = true;
            this.operatornamelbl.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.operatornamelbl.ForeColor = System.Drawing.Color.White;
            this.operatornamelbl.Location = new System.Drawing.Point(441, 18);
            this.operatornamelbl.Name = "operatornamelbl";
            this.operatornamelbl.Size = new System.Drawing.Size(42, 21);
            this.operatornamelbl.TabIndex = 15;
            this.operatornamelbl.Text = "张三";
            // 
            // timelbl
            // 
            this.timelbl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.timelbl.AutoSize = true;
            this.timelbl.Font = new System.Drawing.Font("微软雅黑", 22F);
            this.timelbl.ForeColor = System.Drawing.Color.White;
            this.timelbl.Location = new System.Drawing.Point(537, 10);
            this.timelbl.Name = "timelbl";
            this.timelbl.Size = new System.Drawing.Size(96, 39);
            this.timelbl.TabIndex = 14;
            this.timelbl.Text = "12:30";
            // 
            // machnolbl
            // 
            this.machnolbl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.machnolbl.AutoSize = true;
            this.machnolbl.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.machnolbl.ForeColor = System.Drawing.Color.White;
            this.machnolbl.Location = new System.Drawing.Point(340, 18);
            this.machnolbl.Name = "machnolbl";
            this.machnolbl.Size = new System.Drawing.Size(37, 21);
            this.machnolbl.TabIndex = 13;
            this.machnolbl.Text = "007";
            // 
            // versionlbl
            // 
            this.versionlbl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.versionlbl.AutoSize = true;
            this.versionlbl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(244)))), ((int)(((byte)(170)))));
            this.versionlbl.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.versionlbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(75)))), ((int)(((byte)(77)))));
            this.versionlbl.Location = new System.Drawing.Point(196, 17);
            this.versionlbl.Name = "versionlbl";
            this.versionlbl.Size = new System.Drawing.Size(0, 21);
            this.versionlbl.TabIndex = 12;
            this.versionlbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // daylbl
            // 
            this.daylbl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.daylbl.AutoSize = true;
            this.daylbl.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.daylbl.ForeColor = System.Drawing.Color.White;
            this.daylbl.Location = new System.Drawing.Point(628, 9);
            this.daylbl.Name = "daylbl";
            this.daylbl.Size = new System.Drawing.Size(47, 20);
            this.daylbl.TabIndex = 11;
            this.daylbl.Text = "12-10";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(383, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 21);
            this.label2.TabIndex = 10;
            this.label2.Text = "操作员:";
            // 
            // minwindowpb
            // 
            this.minwindowpb.Dock = System.Windows.Forms.DockStyle.Right;
            this.minwindowpb.Image = global::BraneLin.Properties.Resources.narrow;
            this.minwindowpb.Location = new System.Drawing.Point(939, 0);
            this.minwindowpb.Name = "minwindowpb";
            this.minwindowpb.Size = new System.Drawing.Size(43, 55);
            this.minwindowpb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.minwindowpb.TabIndex = 5;
            this.minwindowpb.TabStop = false;
            this.minwindowpb.Click += new System.EventHandler(this.minwindowpb_Click);
            // 
            // closepb
            // 
            this.closepb.Dock = System.Windows.Forms.DockStyle.Right;
            this.closepb.Image = global::BraneLin.Properties.Resources.Exit;
            this.closepb.Location = new System.Drawing.Point(982, 0);
            this.closepb.Name = "closepb";
            this.closepb.Size = new System.Drawing.Size(42, 55);
            this.closepb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.closepb.TabIndex = 3;
            this.closepb.TabStop = false;
            this.closepb.Click += new System.EventHandler(this.closepb_Click);
            // 
            // storenamelbl
            // 
            this.storenamelbl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.storenamelbl.AutoSize = true;
            this.storenamelbl.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.storenamelbl.ForeColor = System.Drawing.Color.White;
            this.storenamelbl.Location = new System.Drawing.Point(95, 18);
            this.storenamelbl.Name = "storenamelbl";
            this.storenamelbl.Size = new System.Drawing.Size(0, 21);
            this.storenamelbl.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(68, 55);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // LabelManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LabelManage";
            this.Text = "标签打印";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.LabelManage_Load);
            this.Resize += new System.EventHandler(this.LabelManage_Resize);
            this.panel1.ResumeLayout(false);
            this.leftpanel.ResumeLayout(false);
            this.labelSetpanel.ResumeLayout(false);
            this.labelSetpanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.labelDesignpanel.ResumeLayout(false);
            this.labelDesignpanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.labelPrintpanel.ResumeLayout(false);
            this.labelPrintpanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.toppanel.ResumeLayout(false);
            this.toppanel.PerformLayout();
            this.ManageTitlePanel.ResumeLayout(false);
            this.ManageTitlePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minwindowpb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closepb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel toppanel;
        private System.Windows.Forms.Panel leftpanel;
        private System.Windows.Forms.Panel centerpanel;
        private System.Windows.Forms.Label storenamelbl;
        private System.Windows.Forms.PictureBox closepb;
        private System.Windows.Forms.Panel PrintSetup;
        private System.Windows.Forms.Panel LabelPrinting;
        private System.Windows.Forms.Panel ManageTitlePanel;
        private System.Windows.Forms.Label whatdaylbl;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label operatornamelbl;
        private System.Windows.Forms.Label timelbl;
        private System.Windows.Forms.Label machnolbl;
        private System.Windows.Forms.Label versionlbl;
        private System.Windows.Forms.Label daylbl;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox minwindowpb;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Panel labelPrintpanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel labelSetpanel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Panel labelDesignpanel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox4;
    }
}
