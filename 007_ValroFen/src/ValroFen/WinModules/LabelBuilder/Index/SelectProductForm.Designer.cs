namespace ValroFen.WinModules.LabelBuilder.Index
{
    partial class SelectProductForm
    {
        /// <summary>
        /// 设计器必需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            Microsoft.WinControls.Base.BorderParameters borderParameters1 = new Microsoft.WinControls.Base.BorderParameters();
            Microsoft.WinControls.Base.BorderParameters borderParameters2 = new Microsoft.WinControls.Base.BorderParameters();
            Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters gridListViewItemParameters1 = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Common.ListTreeViewConfig listTreeViewConfig1 = new Microsoft.WinControls.Common.ListTreeViewConfig();
            Microsoft.WinControls.Common.MarkSign markSign1 = new Microsoft.WinControls.Common.MarkSign();
            Microsoft.WinControls.Base.BorderParameters borderParameters3 = new Microsoft.WinControls.Base.BorderParameters();
            Microsoft.WinControls.Base.BorderParameters borderParameters4 = new Microsoft.WinControls.Base.BorderParameters();
            Microsoft.WinControls.Base.BorderParameters borderParameters5 = new Microsoft.WinControls.Base.BorderParameters();
            Microsoft.WinControls.Base.BorderParameters borderParameters6 = new Microsoft.WinControls.Base.BorderParameters();
            Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters gridListViewItemParameters2 = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
            Microsoft.WinControls.Common.ListTreeViewConfig listTreeViewConfig2 = new Microsoft.WinControls.Common.ListTreeViewConfig();
            Microsoft.WinControls.Common.MarkSign markSign2 = new Microsoft.WinControls.Common.MarkSign();
            Microsoft.WinControls.Base.BorderParameters borderParameters7 = new Microsoft.WinControls.Base.BorderParameters();
            this.lblTitle = new Microsoft.WinControls.Base.SysLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelEx3 = new Microsoft.WinControls.Default.PanelEx();
            this.productTypeTv = new System.Windows.Forms.TreeView();
            this.vendorTv = new System.Windows.Forms.TreeView();
            this.produtBrandTv = new System.Windows.Forms.TreeView();
            this.panelEx2 = new Microsoft.WinControls.Default.PanelEx();
            this.productSelcetListCbx = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonEx2 = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.buttonEx1 = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.IncrementalQueryCbx = new System.Windows.Forms.CheckBox();
            this.defaultCheckCbx = new System.Windows.Forms.CheckBox();
            this.selectedProductDgv = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.selectedproductcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.selectedcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.selectedproductname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.selectedproductunit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.selectspecifications = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.selectedcolorname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.selectedproductsize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.selectedsellprice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.selectedvaliddate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.printCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.createproducttime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx5 = new Microsoft.WinControls.Default.PanelEx();
            this.sysLabel1 = new Microsoft.WinControls.Base.SysLabel();
            this.panelEx6 = new Microsoft.WinControls.Default.PanelEx();
            this.lblProductComment = new Microsoft.WinControls.Base.SysLabel();
            this.saveBtn = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.cancelbtn = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.documentsListDgv = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.panelEx1 = new Microsoft.WinControls.Default.PanelEx();
            this.clearListBtn = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.selectBtn = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.shopListCbx = new System.Windows.Forms.ComboBox();
            this.sysLabel2 = new Microsoft.WinControls.Base.SysLabel();
            this.selectedRemovesBtn = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.addCheckListBtn = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.wsSearch = new Microsoft.WinControls.Default.SelectControl.WinSelect();
            this.panelEx4 = new Microsoft.WinControls.Default.PanelEx();
            this.pageSizeCbx = new System.Windows.Forms.ComboBox();
            this.pageTxt = new Microsoft.WinControls.Default.TextBoxEx();
            this.pageCountLbl = new Microsoft.WinControls.Base.SysLabel();
            this.totalCountLbl = new Microsoft.WinControls.Base.SysLabel();
            this.pageUpBtn = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.pageDownBtn = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.goPageBtn = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.sysLabel4 = new Microsoft.WinControls.Base.SysLabel();
            this.productcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productunit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.specifications = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colorname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productsize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sellprice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.validdate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.baseHeadPanel.SuspendLayout();
            this.baseBodyPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectedProductDgv)).BeginInit();
            this.panelEx5.SuspendLayout();
            this.panelEx6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentsListDgv)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.panelEx4.SuspendLayout();
            this.SuspendLayout();
            // 
            // baseHeadPanel
            // 
            this.baseHeadPanel.Controls.Add(this.lblTitle);
            this.baseHeadPanel.Size = new System.Drawing.Size(1178, 35);
            this.baseHeadPanel.Controls.SetChildIndex(this.lblTitle, 0);
            this.baseHeadPanel.Controls.SetChildIndex(this.buttonsPanel, 0);
            // 
            // baseBodyPanel
            // 
            this.baseBodyPanel.Controls.Add(this.panel2);
            this.baseBodyPanel.Controls.Add(this.panel1);
            this.baseBodyPanel.Size = new System.Drawing.Size(1178, 680);
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Location = new System.Drawing.Point(1078, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            borderParameters1.BackColor = System.Drawing.Color.White;
            borderParameters1.Color = System.Drawing.Color.Silver;
            borderParameters1.Height = 0;
            borderParameters1.OffsetX = 0;
            borderParameters1.OffsetY = 0;
            borderParameters1.Radius = 8;
            borderParameters1.Visible = false;
            borderParameters1.Width = 0;
            this.lblTitle.BorderParameters = borderParameters1;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.Control;
            this.lblTitle.Format = null;
            this.lblTitle.Index = 0;
            this.lblTitle.IsCanMoveForm = true;
            this.lblTitle.Location = new System.Drawing.Point(4, 3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(1068, 29);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.Text = "  选择商品";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.Controls.Add(this.panelEx3);
            this.panel1.Controls.Add(this.panelEx2);
            this.panel1.Location = new System.Drawing.Point(3, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(183, 677);
            this.panel1.TabIndex = 0;
            // 
            // panelEx3
            // 
            this.panelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelEx3.ArcAnchor = System.Windows.Forms.AnchorStyles.None;
            this.panelEx3.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.panelEx3.ArrowHeight = 13;
            this.panelEx3.ArrowOffset = 50;
            this.panelEx3.ArrowWidth = 20;
            this.panelEx3.BorderColor = System.Drawing.Color.Silver;
            this.panelEx3.BottomBorderIndent = 0;
            this.panelEx3.Controls.Add(this.productTypeTv);
            this.panelEx3.Controls.Add(this.vendorTv);
            this.panelEx3.Controls.Add(this.produtBrandTv);
            this.panelEx3.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.All;
            this.panelEx3.HeaderBackColor = System.Drawing.Color.Empty;
            this.panelEx3.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.panelEx3.HeaderBottomLineOffsetWidth = 0;
            this.panelEx3.HeaderBottomLineOffsetX = 0;
            this.panelEx3.HeaderBottomLineOffsetY = 0;
            this.panelEx3.HeaderBottomLineVisible = false;
            this.panelEx3.HeaderHeight = 0;
            this.panelEx3.HeaderWidth = 0;
            this.panelEx3.IsHideBottomBorder = false;
            this.panelEx3.IsHideLeftBorder = false;
            this.panelEx3.IsHideRightBorder = false;
            this.panelEx3.IsHideTopBorder = false;
            this.panelEx3.IsIgnoreBorder = false;
            this.panelEx3.IsIgnoreFillHeaderBackColor = false;
            this.panelEx3.LeftBorderIndent = 0;
            this.panelEx3.Location = new System.Drawing.Point(4, 54);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Radius = 0;
            this.panelEx3.RightBorderIndent = 0;
            this.panelEx3.ShadowColor = System.Drawing.Color.Empty;
            this.panelEx3.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.panelEx3.ShadowWidth = 0;
            this.panelEx3.Size = new System.Drawing.Size(177, 622);
            this.panelEx3.TabIndex = 1;
            // 
            // productTypeTv
            // 
            this.productTypeTv.CheckBoxes = true;
            this.productTypeTv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.productTypeTv.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.productTypeTv.Location = new System.Drawing.Point(0, 0);
            this.productTypeTv.Margin = new System.Windows.Forms.Padding(0);
            this.productTypeTv.Name = "productTypeTv";
            this.productTypeTv.Size = new System.Drawing.Size(177, 622);
            this.productTypeTv.TabIndex = 34;
            this.productTypeTv.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.productTypeTv_BeforeCheck);
            this.productTypeTv.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.productTypeTv_AfterCheck);
            this.productTypeTv.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.productTypeTv_NodeMouseClick);
            // 
            // vendorTv
            // 
            this.vendorTv.CheckBoxes = true;
            this.vendorTv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vendorTv.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.vendorTv.Location = new System.Drawing.Point(0, 0);
            this.vendorTv.Name = "vendorTv";
            this.vendorTv.Size = new System.Drawing.Size(177, 622);
            this.vendorTv.TabIndex = 33;
            this.vendorTv.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.productTypeTv_AfterCheck);
            this.vendorTv.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.productTypeTv_NodeMouseClick);
            // 
            // produtBrandTv
            // 
            this.produtBrandTv.CheckBoxes = true;
            this.produtBrandTv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.produtBrandTv.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.produtBrandTv.Location = new System.Drawing.Point(0, 0);
            this.produtBrandTv.Name = "produtBrandTv";
            this.produtBrandTv.Size = new System.Drawing.Size(177, 622);
            this.produtBrandTv.TabIndex = 32;
            this.produtBrandTv.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.productTypeTv_AfterCheck);
            this.produtBrandTv.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.productTypeTv_NodeMouseClick);
            // 
            // panelEx2
            // 
            this.panelEx2.ArcAnchor = System.Windows.Forms.AnchorStyles.None;
            this.panelEx2.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.panelEx2.ArrowHeight = 13;
            this.panelEx2.ArrowOffset = 50;
            this.panelEx2.ArrowWidth = 20;
            this.panelEx2.BorderColor = System.Drawing.Color.Silver;
            this.panelEx2.BottomBorderIndent = 0;
            this.panelEx2.Controls.Add(this.productSelcetListCbx);
            this.panelEx2.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.All;
            this.panelEx2.HeaderBackColor = System.Drawing.Color.Empty;
            this.panelEx2.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.panelEx2.HeaderBottomLineOffsetWidth = 0;
            this.panelEx2.HeaderBottomLineOffsetX = 0;
            this.panelEx2.HeaderBottomLineOffsetY = 0;
            this.panelEx2.HeaderBottomLineVisible = false;
            this.panelEx2.HeaderHeight = 0;
            this.panelEx2.HeaderWidth = 0;
            this.panelEx2.IsHideBottomBorder = false;
            this.panelEx2.IsHideLeftBorder = false;
            this.panelEx2.IsHideRightBorder = false;
            this.panelEx2.IsHideTopBorder = false;
            this.panelEx2.IsIgnoreBorder = false;
            this.panelEx2.IsIgnoreFillHeaderBackColor = false;
            this.panelEx2.LeftBorderIndent = 0;
            this.panelEx2.Location = new System.Drawing.Point(4, 3);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Radius = 0;
            this.panelEx2.RightBorderIndent = 0;
            this.panelEx2.ShadowColor = System.Drawing.Color.Empty;
            this.panelEx2.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.panelEx2.ShadowWidth = 0;
            this.panelEx2.Size = new System.Drawing.Size(177, 49);
            this.panelEx2.TabIndex = 0;
            // 
            // productSelcetListCbx
            // 
            this.productSelcetListCbx.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.productSelcetListCbx.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.productSelcetListCbx.FormattingEnabled = true;
            this.productSelcetListCbx.ItemHeight = 28;
            this.productSelcetListCbx.Location = new System.Drawing.Point(4, 7);
            this.productSelcetListCbx.Name = "productSelcetListCbx";
            this.productSelcetListCbx.Size = new System.Drawing.Size(167, 34);
            this.productSelcetListCbx.TabIndex = 154;
            this.productSelcetListCbx.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.productSelcetListCbx_DrawItem);
            this.productSelcetListCbx.SelectedIndexChanged += new System.EventHandler(this.productSelcetListCbx_SelectedIndexChanged);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.buttonEx2);
            this.panel2.Controls.Add(this.buttonEx1);
            this.panel2.Controls.Add(this.IncrementalQueryCbx);
            this.panel2.Controls.Add(this.defaultCheckCbx);
            this.panel2.Controls.Add(this.selectedProductDgv);
            this.panel2.Controls.Add(this.panelEx5);
            this.panel2.Controls.Add(this.panelEx6);
            this.panel2.Controls.Add(this.documentsListDgv);
            this.panel2.Controls.Add(this.panelEx1);
            this.panel2.Controls.Add(this.panelEx4);
            this.panel2.Location = new System.Drawing.Point(188, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(987, 677);
            this.panel2.TabIndex = 1;
            // 
            // buttonEx2
            // 
            this.buttonEx2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEx2.ArcAnchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEx2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.buttonEx2.BorderColor = System.Drawing.Color.Silver;
            this.buttonEx2.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.buttonEx2.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.buttonEx2.CornerTip.ForeColor = System.Drawing.Color.White;
            this.buttonEx2.CornerTip.Height = 20;
            this.buttonEx2.CornerTip.MinValue = 99;
            this.buttonEx2.CornerTip.OffsetY = 0;
            this.buttonEx2.CornerTip.OffseX = 0;
            this.buttonEx2.CornerTip.Value = 0;
            this.buttonEx2.CornerTip.Width = 25;
            this.buttonEx2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonEx2.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.buttonEx2.DisabledBorderColor = System.Drawing.Color.Silver;
            this.buttonEx2.DisableForeColor = System.Drawing.Color.DarkGray;
            this.buttonEx2.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx2.FocusBackColor = System.Drawing.SystemColors.Control;
            this.buttonEx2.FocusBorderColor = System.Drawing.Color.Silver;
            this.buttonEx2.FocusForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonEx2.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.buttonEx2.IgnoreFocused = true;
            this.buttonEx2.IgnoreMouseOver = false;
            this.buttonEx2.IgnoreMouseOverOffset = false;
            this.buttonEx2.Image = null;
            this.buttonEx2.ImageGrayLevelWhenDisable = 100;
            this.buttonEx2.ImageOffsetX = 0;
            this.buttonEx2.ImageOffsetY = 0;
            this.buttonEx2.IsAloneLayoutImage = false;
            this.buttonEx2.IsCallMouseDownWhenEnter = true;
            this.buttonEx2.IsHideVriticalBorder = false;
            this.buttonEx2.IsIgnoreBrushBorder = false;
            this.buttonEx2.IsIgnoreEnter = false;
            this.buttonEx2.IsProcessImageWhenDisable = true;
            this.buttonEx2.IsProcessTransparentBackground = true;
            this.buttonEx2.IsShowTip = false;
            this.buttonEx2.Location = new System.Drawing.Point(695, 54);
            this.buttonEx2.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(224)))));
            this.buttonEx2.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(224)))));
            this.buttonEx2.MouseOverForeColor = System.Drawing.Color.Black;
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Radius = 8;
            this.buttonEx2.Size = new System.Drawing.Size(141, 29);
            this.buttonEx2.TabIndex = 155;
            this.buttonEx2.Text = "同步门店全部价格";
            this.buttonEx2.TextOffsetX = 0;
            this.buttonEx2.TextOffsetY = 0;
            this.buttonEx2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.buttonEx2.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.buttonEx2.Tip.Count = 0;
            this.buttonEx2.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.buttonEx2.Tip.ForeColor = System.Drawing.Color.White;
            this.buttonEx2.Tip.OffsetY = 0;
            this.buttonEx2.Tip.OffseX = 0;
            this.buttonEx2.Tip.Radius = 8;
            this.buttonEx2.UseVisualStyleBackColor = false;
            this.buttonEx2.Visible = false;
            this.buttonEx2.Click += new System.EventHandler(this.buttonEx2_Click);
            // 
            // buttonEx1
            // 
            this.buttonEx1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEx1.ArcAnchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.buttonEx1.BorderColor = System.Drawing.Color.Silver;
            this.buttonEx1.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.buttonEx1.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.buttonEx1.CornerTip.ForeColor = System.Drawing.Color.White;
            this.buttonEx1.CornerTip.Height = 20;
            this.buttonEx1.CornerTip.MinValue = 99;
            this.buttonEx1.CornerTip.OffsetY = 0;
            this.buttonEx1.CornerTip.OffseX = 0;
            this.buttonEx1.CornerTip.Value = 0;
            this.buttonEx1.CornerTip.Width = 25;
            this.buttonEx1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonEx1.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.buttonEx1.DisabledBorderColor = System.Drawing.Color.Silver;
            this.buttonEx1.DisableForeColor = System.Drawing.Color.DarkGray;
            this.buttonEx1.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx1.FocusBackColor = System.Drawing.SystemColors.Control;
            this.buttonEx1.FocusBorderColor = System.Drawing.Color.Silver;
            this.buttonEx1.FocusForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonEx1.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.buttonEx1.IgnoreFocused = true;
            this.buttonEx1.IgnoreMouseOver = false;
            this.buttonEx1.IgnoreMouseOverOffset = false;
            this.buttonEx1.Image = null;
            this.buttonEx1.ImageGrayLevelWhenDisable = 100;
            this.buttonEx1.ImageOffsetX = 0;
            this.buttonEx1.ImageOffsetY = 0;
            this.buttonEx1.IsAloneLayoutImage = false;
            this.buttonEx1.IsCallMouseDownWhenEnter = true;
            this.buttonEx1.IsHideVriticalBorder = false;
            this.buttonEx1.IsIgnoreBrushBorder = false;
            this.buttonEx1.IsIgnoreEnter = false;
            this.buttonEx1.IsProcessImageWhenDisable = true;
            this.buttonEx1.IsProcessTransparentBackground = true;
            this.buttonEx1.IsShowTip = false;
            this.buttonEx1.Location = new System.Drawing.Point(842, 54);
            this.buttonEx1.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(224)))));
            this.buttonEx1.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(224)))));
            this.buttonEx1.MouseOverForeColor = System.Drawing.Color.Black;
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Radius = 8;
            this.buttonEx1.Size = new System.Drawing.Size(141, 29);
            this.buttonEx1.TabIndex = 154;
            this.buttonEx1.Text = "同步门店最新价格";
            this.buttonEx1.TextOffsetX = 0;
            this.buttonEx1.TextOffsetY = 0;
            this.buttonEx1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.buttonEx1.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.buttonEx1.Tip.Count = 0;
            this.buttonEx1.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.buttonEx1.Tip.ForeColor = System.Drawing.Color.White;
            this.buttonEx1.Tip.OffsetY = 0;
            this.buttonEx1.Tip.OffseX = 0;
            this.buttonEx1.Tip.Radius = 8;
            this.buttonEx1.UseVisualStyleBackColor = false;
            this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click);
            // 
            // IncrementalQueryCbx
            // 
            this.IncrementalQueryCbx.AutoSize = true;
            this.IncrementalQueryCbx.Checked = true;
            this.IncrementalQueryCbx.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IncrementalQueryCbx.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.IncrementalQueryCbx.Location = new System.Drawing.Point(144, 58);
            this.IncrementalQueryCbx.Name = "IncrementalQueryCbx";
            this.IncrementalQueryCbx.Size = new System.Drawing.Size(125, 25);
            this.IncrementalQueryCbx.TabIndex = 14;
            this.IncrementalQueryCbx.Text = "增量查询商品";
            this.IncrementalQueryCbx.UseVisualStyleBackColor = true;
            this.IncrementalQueryCbx.CheckedChanged += new System.EventHandler(this.IncrementalQueryCbx_CheckedChanged);
            // 
            // defaultCheckCbx
            // 
            this.defaultCheckCbx.AutoSize = true;
            this.defaultCheckCbx.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.defaultCheckCbx.Location = new System.Drawing.Point(10, 58);
            this.defaultCheckCbx.Name = "defaultCheckCbx";
            this.defaultCheckCbx.Size = new System.Drawing.Size(93, 25);
            this.defaultCheckCbx.TabIndex = 13;
            this.defaultCheckCbx.Text = "默认选中";
            this.defaultCheckCbx.UseVisualStyleBackColor = true;
            this.defaultCheckCbx.CheckedChanged += new System.EventHandler(this.defaultCheckCbx_CheckedChanged);
            // 
            // selectedProductDgv
            // 
            this.selectedProductDgv.AllowUserToAddRows = false;
            this.selectedProductDgv.AllowUserToDeleteRows = false;
            this.selectedProductDgv.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selectedProductDgv.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.selectedProductDgv.CellBorderColor = System.Drawing.Color.Silver;
            this.selectedProductDgv.CellBorderIndent = 0;
            this.selectedProductDgv.CellBorderPattern = null;
            this.selectedProductDgv.CellBorderWidth = 1;
            this.selectedProductDgv.CellOffsetHeight = 0;
            this.selectedProductDgv.CheckColumnName = null;
            this.selectedProductDgv.ClickSpeedSpan = 0;
            this.selectedProductDgv.ColumnHeaderRowCount = 2;
            this.selectedProductDgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.selectedProductDgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.selectedproductcode,
            this.selectedcode,
            this.selectedproductname,
            this.selectedproductunit,
            this.selectspecifications,
            this.selectedcolorname,
            this.selectedproductsize,
            this.selectedsellprice,
            this.selectedvaliddate,
            this.printCount,
            this.createproducttime});
            this.selectedProductDgv.CurrentRowOffsetHeight = 0;
            this.selectedProductDgv.CurrentRowOffsetHeightVisible = true;
            this.selectedProductDgv.Cursor = System.Windows.Forms.Cursors.Default;
            this.selectedProductDgv.CustomCellBorderVisible = true;
            this.selectedProductDgv.DisableBackColor = System.Drawing.Color.WhiteSmoke;
            this.selectedProductDgv.DisableBorderWidth = 5;
            this.selectedProductDgv.DisableCircleScale = 6;
            this.selectedProductDgv.DisableFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.selectedProductDgv.DisableForeColor = System.Drawing.Color.Silver;
            this.selectedProductDgv.DisableMode = Microsoft.WinControls.Default.DataGrid.CellDisableMode.None;
            this.selectedProductDgv.HeaderBackgroundImage = null;
            this.selectedProductDgv.HeaderHorizontalBorderColor = System.Drawing.Color.Empty;
            this.selectedProductDgv.HeaderVerticalBorderColor = System.Drawing.Color.Empty;
            this.selectedProductDgv.HideSelection = false;
            this.selectedProductDgv.IgnoreCustomDraw = false;
            this.selectedProductDgv.IsApplyCustomMutilSelect = false;
            this.selectedProductDgv.IsChangeCursorWhenMouseMove = true;
            this.selectedProductDgv.IsDrawCellOutBorder = false;
            this.selectedProductDgv.IsIgnoreCurrentCellBackground = false;
            this.selectedProductDgv.IsIgnoreEc = false;
            this.selectedProductDgv.IsIgnoreHalfRow = false;
            this.selectedProductDgv.IsRefreshVisibleRangeWhenEc = true;
            this.selectedProductDgv.IsRepairBorder = false;
            this.selectedProductDgv.IsSetFocusWhenClick = true;
            this.selectedProductDgv.IsSuspending = false;
            gridListViewItemParameters1.Height = 143;
            gridListViewItemParameters1.Radius = 0;
            gridListViewItemParameters1.Space = 0;
            gridListViewItemParameters1.Width = 125;
            this.selectedProductDgv.ListViewItemParameters = gridListViewItemParameters1;
            this.selectedProductDgv.Location = new System.Drawing.Point(0, 446);
            this.selectedProductDgv.Margin = new System.Windows.Forms.Padding(0);
            this.selectedProductDgv.MinRowHeight = 0;
            this.selectedProductDgv.Name = "selectedProductDgv";
            this.selectedProductDgv.PrimaryKeyField = null;
            this.selectedProductDgv.ReadOnly = true;
            this.selectedProductDgv.RepairBottomLineColor = System.Drawing.Color.Empty;
            this.selectedProductDgv.RepairBottomLineOffsetY = -25;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.selectedProductDgv.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.selectedProductDgv.RowHeadersVisible = false;
            this.selectedProductDgv.RowStateIconFieldName = null;
            this.selectedProductDgv.RowStateIconList = null;
            this.selectedProductDgv.RowStateIconOffsetX = 0;
            this.selectedProductDgv.RowStateIconOffsetY = 0;
            this.selectedProductDgv.RowTemplate.Height = 23;
            this.selectedProductDgv.SelectedCellBorderColor = System.Drawing.Color.Empty;
            this.selectedProductDgv.SelectedCellBorderWidth = 1;
            this.selectedProductDgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.selectedProductDgv.Size = new System.Drawing.Size(986, 175);
            this.selectedProductDgv.SuppressKeyPress = false;
            this.selectedProductDgv.SuspendFirstVisibleIndex = 0;
            this.selectedProductDgv.TabIndex = 11;
            this.selectedProductDgv.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            listTreeViewConfig1.ChildListName = null;
            listTreeViewConfig1.CollapsedValue = null;
            listTreeViewConfig1.EcIconPropertyName = null;
            listTreeViewConfig1.ExpandedValue = null;
            listTreeViewConfig1.Indent = 12;
            markSign1.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            markSign1.OffstX = 14;
            markSign1.OffstY = 3;
            markSign1.Size = new System.Drawing.Size(9, 9);
            markSign1.Type = Microsoft.WinControls.Common.MarkSignType.Plus;
            listTreeViewConfig1.MarkSign = markSign1;
            listTreeViewConfig1.ParentPropertyName = null;
            listTreeViewConfig1.RowSpanPropertyName = null;
            listTreeViewConfig1.StatusPropertyName = null;
            this.selectedProductDgv.TreeConfig = listTreeViewConfig1;
            this.selectedProductDgv.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.GridView;
            this.selectedProductDgv.VirtualMode = true;
            this.selectedProductDgv.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.selectedProductDgv_CellClick);
            this.selectedProductDgv.KeyDown += new System.Windows.Forms.KeyEventHandler(this.selectedProductDgv_KeyDown);
            this.selectedProductDgv.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.selectedProductDgv_MouseDoubleClick);
            // 
            // selectedproductcode
            // 
            this.selectedproductcode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.selectedproductcode.DataPropertyName = "productcode";
            this.selectedproductcode.HeaderText = "商品条码";
            this.selectedproductcode.Name = "selectedproductcode";
            this.selectedproductcode.ReadOnly = true;
            // 
            // selectedcode
            // 
            this.selectedcode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.selectedcode.DataPropertyName = "code";
            this.selectedcode.HeaderText = "自编码";
            this.selectedcode.Name = "selectedcode";
            this.selectedcode.ReadOnly = true;
            // 
            // selectedproductname
            // 
            this.selectedproductname.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.selectedproductname.DataPropertyName = "productname";
            this.selectedproductname.HeaderText = "商品名称";
            this.selectedproductname.Name = "selectedproductname";
            this.selectedproductname.ReadOnly = true;
            // 
            // selectedproductunit
            // 
            this.selectedproductunit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.selectedproductunit.DataPropertyName = "productunit";
            this.selectedproductunit.HeaderText = "商品单位";
            this.selectedproductunit.Name = "selectedproductunit";
            this.selectedproductunit.ReadOnly = true;
            // 
            // selectspecifications
            // 
            this.selectspecifications.DataPropertyName = "productsize";
            this.selectspecifications.HeaderText = "规格";
            this.selectspecifications.Name = "selectspecifications";
            this.selectspecifications.ReadOnly = true;
            // 
            // selectedcolorname
            // 
            this.selectedcolorname.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.selectedcolorname.DataPropertyName = "colorname";
            this.selectedcolorname.HeaderText = "商品颜色";
            this.selectedcolorname.Name = "selectedcolorname";
            this.selectedcolorname.ReadOnly = true;
            // 
            // selectedproductsize
            // 
            this.selectedproductsize.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.selectedproductsize.DataPropertyName = "sizename";
            this.selectedproductsize.HeaderText = "尺码";
            this.selectedproductsize.Name = "selectedproductsize";
            this.selectedproductsize.ReadOnly = true;
            // 
            // selectedsellprice
            // 
            this.selectedsellprice.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.selectedsellprice.DataPropertyName = "sellprice";
            this.selectedsellprice.HeaderText = "零售价";
            this.selectedsellprice.Name = "selectedsellprice";
            this.selectedsellprice.ReadOnly = true;
            // 
            // selectedvaliddate
            // 
            this.selectedvaliddate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.selectedvaliddate.DataPropertyName = "validdate";
            this.selectedvaliddate.HeaderText = "有效期";
            this.selectedvaliddate.Name = "selectedvaliddate";
            this.selectedvaliddate.ReadOnly = true;
            // 
            // printCount
            // 
            this.printCount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.printCount.DataPropertyName = "PrintCount";
            this.printCount.HeaderText = "打印份数";
            this.printCount.Name = "printCount";
            this.printCount.ReadOnly = true;
            // 
            // createproducttime
            // 
            this.createproducttime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.createproducttime.DataPropertyName = "createtime";
            this.createproducttime.HeaderText = "建档时间";
            this.createproducttime.Name = "createproducttime";
            this.createproducttime.ReadOnly = true;
            // 
            // panelEx5
            // 
            this.panelEx5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx5.ArcAnchor = System.Windows.Forms.AnchorStyles.None;
            this.panelEx5.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.panelEx5.ArrowHeight = 13;
            this.panelEx5.ArrowOffset = 50;
            this.panelEx5.ArrowWidth = 20;
            this.panelEx5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelEx5.BorderColor = System.Drawing.Color.Silver;
            this.panelEx5.BottomBorderIndent = 0;
            this.panelEx5.Controls.Add(this.sysLabel1);
            this.panelEx5.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.All;
            this.panelEx5.HeaderBackColor = System.Drawing.Color.Empty;
            this.panelEx5.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.panelEx5.HeaderBottomLineOffsetWidth = 0;
            this.panelEx5.HeaderBottomLineOffsetX = 0;
            this.panelEx5.HeaderBottomLineOffsetY = 0;
            this.panelEx5.HeaderBottomLineVisible = false;
            this.panelEx5.HeaderHeight = 0;
            this.panelEx5.HeaderWidth = 0;
            this.panelEx5.IsHideBottomBorder = false;
            this.panelEx5.IsHideLeftBorder = false;
            this.panelEx5.IsHideRightBorder = false;
            this.panelEx5.IsHideTopBorder = false;
            this.panelEx5.IsIgnoreBorder = false;
            this.panelEx5.IsIgnoreFillHeaderBackColor = false;
            this.panelEx5.LeftBorderIndent = 0;
            this.panelEx5.Location = new System.Drawing.Point(0, 411);
            this.panelEx5.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Radius = 0;
            this.panelEx5.RightBorderIndent = 0;
            this.panelEx5.ShadowColor = System.Drawing.Color.Empty;
            this.panelEx5.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.panelEx5.ShadowWidth = 0;
            this.panelEx5.Size = new System.Drawing.Size(987, 34);
            this.panelEx5.TabIndex = 10;
            // 
            // sysLabel1
            // 
            this.sysLabel1.AutoSize = true;
            borderParameters2.BackColor = System.Drawing.Color.White;
            borderParameters2.Color = System.Drawing.Color.Silver;
            borderParameters2.Height = 0;
            borderParameters2.OffsetX = 0;
            borderParameters2.OffsetY = 0;
            borderParameters2.Radius = 8;
            borderParameters2.Visible = false;
            borderParameters2.Width = 0;
            this.sysLabel1.BorderParameters = borderParameters2;
            this.sysLabel1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.sysLabel1.Format = null;
            this.sysLabel1.Index = 0;
            this.sysLabel1.IsCanMoveForm = false;
            this.sysLabel1.Location = new System.Drawing.Point(6, 6);
            this.sysLabel1.Name = "sysLabel1";
            this.sysLabel1.Size = new System.Drawing.Size(74, 21);
            this.sysLabel1.TabIndex = 1;
            this.sysLabel1.Text = "已选列表";
            this.sysLabel1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // panelEx6
            // 
            this.panelEx6.ArcAnchor = System.Windows.Forms.AnchorStyles.None;
            this.panelEx6.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.panelEx6.ArrowHeight = 13;
            this.panelEx6.ArrowOffset = 50;
            this.panelEx6.ArrowWidth = 20;
            this.panelEx6.BorderColor = System.Drawing.Color.Silver;
            this.panelEx6.BottomBorderIndent = 0;
            this.panelEx6.Controls.Add(this.lblProductComment);
            this.panelEx6.Controls.Add(this.saveBtn);
            this.panelEx6.Controls.Add(this.cancelbtn);
            this.panelEx6.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.All;
            this.panelEx6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx6.HeaderBackColor = System.Drawing.Color.Empty;
            this.panelEx6.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.panelEx6.HeaderBottomLineOffsetWidth = 0;
            this.panelEx6.HeaderBottomLineOffsetX = 0;
            this.panelEx6.HeaderBottomLineOffsetY = 0;
            this.panelEx6.HeaderBottomLineVisible = false;
            this.panelEx6.HeaderHeight = 0;
            this.panelEx6.HeaderWidth = 0;
            this.panelEx6.IsHideBottomBorder = false;
            this.panelEx6.IsHideLeftBorder = false;
            this.panelEx6.IsHideRightBorder = false;
            this.panelEx6.IsHideTopBorder = false;
            this.panelEx6.IsIgnoreBorder = false;
            this.panelEx6.IsIgnoreFillHeaderBackColor = false;
            this.panelEx6.LeftBorderIndent = 0;
            this.panelEx6.Location = new System.Drawing.Point(0, 622);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Radius = 0;
            this.panelEx6.RightBorderIndent = 0;
            this.panelEx6.ShadowColor = System.Drawing.Color.Empty;
            this.panelEx6.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.panelEx6.ShadowWidth = 0;
            this.panelEx6.Size = new System.Drawing.Size(987, 55);
            this.panelEx6.TabIndex = 6;
            // 
            // lblProductComment
            // 
            this.lblProductComment.AutoSize = true;
            borderParameters3.BackColor = System.Drawing.Color.White;
            borderParameters3.Color = System.Drawing.Color.Silver;
            borderParameters3.Height = 0;
            borderParameters3.OffsetX = 0;
            borderParameters3.OffsetY = 0;
            borderParameters3.Radius = 8;
            borderParameters3.Visible = false;
            borderParameters3.Width = 0;
            this.lblProductComment.BorderParameters = borderParameters3;
            this.lblProductComment.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblProductComment.Format = null;
            this.lblProductComment.Index = 0;
            this.lblProductComment.IsCanMoveForm = false;
            this.lblProductComment.Location = new System.Drawing.Point(7, 16);
            this.lblProductComment.Name = "lblProductComment";
            this.lblProductComment.Size = new System.Drawing.Size(74, 21);
            this.lblProductComment.TabIndex = 153;
            this.lblProductComment.Text = "产品说明";
            this.lblProductComment.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // saveBtn
            // 
            this.saveBtn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.saveBtn.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.saveBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.saveBtn.BorderColor = System.Drawing.Color.Silver;
            this.saveBtn.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.saveBtn.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.saveBtn.CornerTip.ForeColor = System.Drawing.Color.White;
            this.saveBtn.CornerTip.Height = 20;
            this.saveBtn.CornerTip.MinValue = 99;
            this.saveBtn.CornerTip.OffsetY = 0;
            this.saveBtn.CornerTip.OffseX = 0;
            this.saveBtn.CornerTip.Value = 0;
            this.saveBtn.CornerTip.Width = 25;
            this.saveBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.saveBtn.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.saveBtn.DisabledBorderColor = System.Drawing.Color.Silver;
            this.saveBtn.DisableForeColor = System.Drawing.Color.DarkGray;
            this.saveBtn.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.saveBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.saveBtn.FocusBackColor = System.Drawing.SystemColors.Control;
            this.saveBtn.FocusBorderColor = System.Drawing.Color.Silver;
            this.saveBtn.FocusForeColor = System.Drawing.SystemColors.ControlText;
            this.saveBtn.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.saveBtn.IgnoreFocused = true;
            this.saveBtn.IgnoreMouseOver = false;
            this.saveBtn.IgnoreMouseOverOffset = false;
            this.saveBtn.Image = null;
            this.saveBtn.ImageGrayLevelWhenDisable = 100;
            this.saveBtn.ImageOffsetX = 0;
            this.saveBtn.ImageOffsetY = 0;
            this.saveBtn.IsAloneLayoutImage = false;
            this.saveBtn.IsCallMouseDownWhenEnter = true;
            this.saveBtn.IsHideVriticalBorder = false;
            this.saveBtn.IsIgnoreBrushBorder = false;
            this.saveBtn.IsIgnoreEnter = false;
            this.saveBtn.IsProcessImageWhenDisable = true;
            this.saveBtn.IsProcessTransparentBackground = true;
            this.saveBtn.IsShowTip = false;
            this.saveBtn.Location = new System.Drawing.Point(365, 7);
            this.saveBtn.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(224)))));
            this.saveBtn.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(224)))));
            this.saveBtn.MouseOverForeColor = System.Drawing.Color.Black;
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Radius = 8;
            this.saveBtn.Size = new System.Drawing.Size(90, 40);
            this.saveBtn.TabIndex = 152;
            this.saveBtn.Text = "确定";
            this.saveBtn.TextOffsetX = 0;
            this.saveBtn.TextOffsetY = 0;
            this.saveBtn.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.saveBtn.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.saveBtn.Tip.Count = 0;
            this.saveBtn.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.saveBtn.Tip.ForeColor = System.Drawing.Color.White;
            this.saveBtn.Tip.OffsetY = 0;
            this.saveBtn.Tip.OffseX = 0;
            this.saveBtn.Tip.Radius = 8;
            this.saveBtn.UseVisualStyleBackColor = false;
            this.saveBtn.Click += new System.EventHandler(this.saveBtn_Click);
            // 
            // cancelbtn
            // 
            this.cancelbtn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cancelbtn.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelbtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.cancelbtn.BorderColor = System.Drawing.Color.Silver;
            this.cancelbtn.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.cancelbtn.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.cancelbtn.CornerTip.ForeColor = System.Drawing.Color.White;
            this.cancelbtn.CornerTip.Height = 20;
            this.cancelbtn.CornerTip.MinValue = 99;
            this.cancelbtn.CornerTip.OffsetY = 0;
            this.cancelbtn.CornerTip.OffseX = 0;
            this.cancelbtn.CornerTip.Value = 0;
            this.cancelbtn.CornerTip.Width = 25;
            this.cancelbtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelbtn.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.cancelbtn.DisabledBorderColor = System.Drawing.Color.Silver;
            this.cancelbtn.DisableForeColor = System.Drawing.Color.DarkGray;
            this.cancelbtn.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancelbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancelbtn.FocusBackColor = System.Drawing.SystemColors.Control;
            this.cancelbtn.FocusBorderColor = System.Drawing.Color.Silver;
            this.cancelbtn.FocusForeColor = System.Drawing.SystemColors.ControlText;
            this.cancelbtn.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.cancelbtn.IgnoreFocused = true;
            this.cancelbtn.IgnoreMouseOver = false;
            this.cancelbtn.IgnoreMouseOverOffset = false;
            this.cancelbtn.Image = null;
            this.cancelbtn.ImageGrayLevelWhenDisable = 100;
            this.cancelbtn.ImageOffsetX = 0;
            this.cancelbtn.ImageOffsetY = 0;
            this.cancelbtn.IsAloneLayoutImage = false;
            this.cancelbtn.IsCallMouseDownWhenEnter = true;
            this.cancelbtn.IsHideVriticalBorder = false;
            this.cancelbtn.IsIgnoreBrushBorder = false;
            this.cancelbtn.IsIgnoreEnter = false;
            this.cancelbtn.IsProcessImageWhenDisable = true;
            this.cancelbtn.IsProcessTransparentBackground = true;
            this.cancelbtn.IsShowTip = false;
            this.cancelbtn.Location = new System.Drawing.Point(532, 7);
            this.cancelbtn.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.cancelbtn.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.cancelbtn.MouseOverForeColor = System.Drawing.Color.White;
            this.cancelbtn.Name = "cancelbtn";
            this.cancelbtn.Radius = 8;
            this.cancelbtn.Size = new System.Drawing.Size(90, 40);
            this.cancelbtn.TabIndex = 151;
            this.cancelbtn.Text = "取消";
            this.cancelbtn.TextOffsetX = 0;
            this.cancelbtn.TextOffsetY = 0;
            this.cancelbtn.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.cancelbtn.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.cancelbtn.Tip.Count = 0;
            this.cancelbtn.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.cancelbtn.Tip.ForeColor = System.Drawing.Color.White;
            this.cancelbtn.Tip.OffsetY = 0;
            this.cancelbtn.Tip.OffseX = 0;
            this.cancelbtn.Tip.Radius = 8;
            this.cancelbtn.UseVisualStyleBackColor = false;
            this.cancelbtn.Click += new System.EventHandler(this.cancelbtn_Click);
            // 
            // documentsListDgv
            // 
            this.documentsListDgv.AllowUserToAddRows = false;
            this.documentsListDgv.AllowUserToDeleteRows = false;
            this.documentsListDgv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.documentsListDgv.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.documentsListDgv.CellBorderColor = System.Drawing.Color.Silver;
            this.documentsListDgv.CellBorderIndent = 0;
            this.documentsListDgv.CellBorderPattern = null;
            this.documentsListDgv.CellBorderWidth = 1;
            this.documentsListDgv.CellOffsetHeight = 0;
            this.documentsListDgv.CheckColumnName = null;
            this.documentsListDgv.ClickSpeedSpan = 0;
            this.documentsListDgv.ColumnHeaderRowCount = 2;
            this.documentsListDgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.documentsListDgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.productcode,
            this.code,
            this.productname,
            this.productunit,
            this.specifications,
            this.colorname,
            this.productsize,
            this.sellprice,
            this.validdate});
            this.documentsListDgv.CurrentRowOffsetHeight = 0;
            this.documentsListDgv.CurrentRowOffsetHeightVisible = true;
            this.documentsListDgv.CustomCellBorderVisible = true;
            this.documentsListDgv.DisableBackColor = System.Drawing.Color.WhiteSmoke;
            this.documentsListDgv.DisableBorderWidth = 5;
            this.documentsListDgv.DisableCircleScale = 6;
            this.documentsListDgv.DisableFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.documentsListDgv.DisableForeColor = System.Drawing.Color.Silver;
            this.documentsListDgv.DisableMode = Microsoft.WinControls.Default.DataGrid.CellDisableMode.None;
            this.documentsListDgv.HeaderBackgroundImage = null;
            this.documentsListDgv.HeaderHorizontalBorderColor = System.Drawing.Color.Empty;
            this.documentsListDgv.HeaderVerticalBorderColor = System.Drawing.Color.Empty;
            this.documentsListDgv.HideSelection = false;
            this.documentsListDgv.IgnoreCustomDraw = false;
            this.documentsListDgv.IsApplyCustomMutilSelect = false;
            this.documentsListDgv.IsChangeCursorWhenMouseMove = true;
            this.documentsListDgv.IsDrawCellOutBorder = false;
            this.documentsListDgv.IsIgnoreCurrentCellBackground = false;
            this.documentsListDgv.IsIgnoreEc = false;
            this.documentsListDgv.IsIgnoreHalfRow = false;
            this.documentsListDgv.IsRefreshVisibleRangeWhenEc = true;
            this.documentsListDgv.IsRepairBorder = false;
            this.documentsListDgv.IsSetFocusWhenClick = true;
            this.documentsListDgv.IsSuspending = false;
            gridListViewItemParameters2.Height = 143;
            gridListViewItemParameters2.Radius = 0;
            gridListViewItemParameters2.Space = 0;
            gridListViewItemParameters2.Width = 125;
            this.documentsListDgv.ListViewItemParameters = gridListViewItemParameters2;
            this.documentsListDgv.Location = new System.Drawing.Point(0, 121);
            this.documentsListDgv.Margin = new System.Windows.Forms.Padding(0);
            this.documentsListDgv.MinRowHeight = 0;
            this.documentsListDgv.Name = "documentsListDgv";
            this.documentsListDgv.PrimaryKeyField = null;
            this.documentsListDgv.RepairBottomLineColor = System.Drawing.Color.Empty;
            this.documentsListDgv.RepairBottomLineOffsetY = -25;
            this.documentsListDgv.RowHeadersVisible = false;
            this.documentsListDgv.RowStateIconFieldName = null;
            this.documentsListDgv.RowStateIconList = null;
            this.documentsListDgv.RowStateIconOffsetX = 0;
            this.documentsListDgv.RowStateIconOffsetY = 0;
            this.documentsListDgv.RowTemplate.Height = 23;
            this.documentsListDgv.SelectedCellBorderColor = System.Drawing.Color.Empty;
            this.documentsListDgv.SelectedCellBorderWidth = 1;
            this.documentsListDgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.documentsListDgv.Size = new System.Drawing.Size(986, 289);
            this.documentsListDgv.SuppressKeyPress = false;
            this.documentsListDgv.SuspendFirstVisibleIndex = 0;
            this.documentsListDgv.TabIndex = 9;
            this.documentsListDgv.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            listTreeViewConfig2.ChildListName = null;
            listTreeViewConfig2.CollapsedValue = null;
            listTreeViewConfig2.EcIconPropertyName = null;
            listTreeViewConfig2.ExpandedValue = null;
            listTreeViewConfig2.Indent = 12;
            markSign2.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            markSign2.OffstX = 14;
            markSign2.OffstY = 3;
            markSign2.Size = new System.Drawing.Size(9, 9);
            markSign2.Type = Microsoft.WinControls.Common.MarkSignType.Plus;
            listTreeViewConfig2.MarkSign = markSign2;
            listTreeViewConfig2.ParentPropertyName = null;
            listTreeViewConfig2.RowSpanPropertyName = null;
            listTreeViewConfig2.StatusPropertyName = null;
            this.documentsListDgv.TreeConfig = listTreeViewConfig2;
            this.documentsListDgv.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.GridView;
            this.documentsListDgv.VirtualMode = true;
            this.documentsListDgv.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.documentsListDgv_CellClick);
            this.documentsListDgv.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.documentsListDgv_CellContentClick);
            this.documentsListDgv.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.documentsListDgv_CellDoubleClick);
            this.documentsListDgv.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.documentsListDgv_ColumnHeaderMouseClick);
            this.documentsListDgv.KeyDown += new System.Windows.Forms.KeyEventHandler(this.documentsListDgv_KeyDown);
            this.documentsListDgv.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.documentsListDgv_MouseDoubleClick);
            // 
            // panelEx1
            // 
            this.panelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx1.ArcAnchor = System.Windows.Forms.AnchorStyles.None;
            this.panelEx1.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.panelEx1.ArrowHeight = 13;
            this.panelEx1.ArrowOffset = 50;
            this.panelEx1.ArrowWidth = 20;
            this.panelEx1.BorderColor = System.Drawing.Color.Silver;
            this.panelEx1.BottomBorderIndent = 0;
            this.panelEx1.Controls.Add(this.clearListBtn);
            this.panelEx1.Controls.Add(this.selectBtn);
            this.panelEx1.Controls.Add(this.shopListCbx);
            this.panelEx1.Controls.Add(this.sysLabel2);
            this.panelEx1.Controls.Add(this.selectedRemovesBtn);
            this.panelEx1.Controls.Add(this.addCheckListBtn);
            this.panelEx1.Controls.Add(this.wsSearch);
            this.panelEx1.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.All;
            this.panelEx1.HeaderBackColor = System.Drawing.Color.Empty;
            this.panelEx1.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.panelEx1.HeaderBottomLineOffsetWidth = 0;
            this.panelEx1.HeaderBottomLineOffsetX = 0;
            this.panelEx1.HeaderBottomLineOffsetY = 0;
            this.panelEx1.HeaderBottomLineVisible = false;
            this.panelEx1.HeaderHeight = 0;
            this.panelEx1.HeaderWidth = 0;
            this.panelEx1.IsHideBottomBorder = false;
            this.panelEx1.IsHideLeftBorder = false;
            this.panelEx1.IsHideRightBorder = false;
            this.panelEx1.IsHideTopBorder = false;
            this.panelEx1.IsIgnoreBorder = false;
            this.panelEx1.IsIgnoreFillHeaderBackColor = false;
            this.panelEx1.LeftBorderIndent = 0;
            this.panelEx1.Location = new System.Drawing.Point(3, 3);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Radius = 0;
            this.panelEx1.RightBorderIndent = 0;
            this.panelEx1.ShadowColor = System.Drawing.Color.Empty;
            this.panelEx1.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.panelEx1.ShadowWidth = 0;
            this.panelEx1.Size = new System.Drawing.Size(981, 49);
            this.panelEx1.TabIndex = 6;
            // 
            // clearListBtn
            // 
            this.clearListBtn.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clearListBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.clearListBtn.BorderColor = System.Drawing.Color.Silver;
            this.clearListBtn.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.clearListBtn.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.clearListBtn.CornerTip.ForeColor = System.Drawing.Color.White;
            this.clearListBtn.CornerTip.Height = 20;
            this.clearListBtn.CornerTip.MinValue = 99;
            this.clearListBtn.CornerTip.OffsetY = 0;
            this.clearListBtn.CornerTip.OffseX = 0;
            this.clearListBtn.CornerTip.Value = 0;
            this.clearListBtn.CornerTip.Width = 25;
            this.clearListBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.clearListBtn.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.clearListBtn.DisabledBorderColor = System.Drawing.Color.Silver;
            this.clearListBtn.DisableForeColor = System.Drawing.Color.DarkGray;
            this.clearListBtn.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.clearListBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.clearListBtn.FocusBackColor = System.Drawing.SystemColors.Control;
            this.clearListBtn.FocusBorderColor = System.Drawing.Color.Silver;
            this.clearListBtn.FocusForeColor = System.Drawing.SystemColors.ControlText;
            this.clearListBtn.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.clearListBtn.IgnoreFocused = true;
            this.clearListBtn.IgnoreMouseOver = false;
            this.clearListBtn.IgnoreMouseOverOffset = false;
            this.clearListBtn.Image = null;
            this.clearListBtn.ImageGrayLevelWhenDisable = 100;
            this.clearListBtn.ImageOffsetX = 0;
            this.clearListBtn.ImageOffsetY = 0;
            this.clearListBtn.IsAloneLayoutImage = false;
            this.clearListBtn.IsCallMouseDownWhenEnter = true;
            this.clearListBtn.IsHideVriticalBorder = false;
            this.clearListBtn.IsIgnoreBrushBorder = false;
            this.clearListBtn.IsIgnoreEnter = false;
            this.clearListBtn.IsProcessImageWhenDisable = true;
            this.clearListBtn.IsProcessTransparentBackground = true;
            this.clearListBtn.IsShowTip = false;
            this.clearListBtn.Location = new System.Drawing.Point(640, 6);
            this.clearListBtn.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(224)))));
            this.clearListBtn.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(224)))));
            this.clearListBtn.MouseOverForeColor = System.Drawing.Color.Black;
            this.clearListBtn.Name = "clearListBtn";
            this.clearListBtn.Radius = 8;
            this.clearListBtn.Size = new System.Drawing.Size(108, 40);
            this.clearListBtn.TabIndex = 154;
            this.clearListBtn.Text = "清空待选列表";
            this.clearListBtn.TextOffsetX = 0;
            this.clearListBtn.TextOffsetY = 0;
            this.clearListBtn.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.clearListBtn.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.clearListBtn.Tip.Count = 0;
            this.clearListBtn.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.clearListBtn.Tip.ForeColor = System.Drawing.Color.White;
            this.clearListBtn.Tip.OffsetY = 0;
            this.clearListBtn.Tip.OffseX = 0;
            this.clearListBtn.Tip.Radius = 8;
            this.clearListBtn.UseVisualStyleBackColor = false;
            this.clearListBtn.Click += new System.EventHandler(this.clearListBtn_Click);
            // 
            // selectBtn
            // 
            this.selectBtn.ArcAnchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selectBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.selectBtn.BorderColor = System.Drawing.Color.Silver;
            this.selectBtn.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.selectBtn.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.selectBtn.CornerTip.ForeColor = System.Drawing.Color.White;
            this.selectBtn.CornerTip.Height = 20;
            this.selectBtn.CornerTip.MinValue = 99;
            this.selectBtn.CornerTip.OffsetY = 0;
            this.selectBtn.CornerTip.OffseX = 0;
            this.selectBtn.CornerTip.Value = 0;
            this.selectBtn.CornerTip.Width = 25;
            this.selectBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.selectBtn.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.selectBtn.DisabledBorderColor = System.Drawing.Color.Silver;
            this.selectBtn.DisableForeColor = System.Drawing.Color.DarkGray;
            this.selectBtn.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.selectBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.selectBtn.FocusBackColor = System.Drawing.SystemColors.Control;
            this.selectBtn.FocusBorderColor = System.Drawing.Color.Silver;
            this.selectBtn.FocusForeColor = System.Drawing.SystemColors.ControlText;
            this.selectBtn.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.selectBtn.IgnoreFocused = true;
            this.selectBtn.IgnoreMouseOver = false;
            this.selectBtn.IgnoreMouseOverOffset = false;
            this.selectBtn.Image = null;
            this.selectBtn.ImageGrayLevelWhenDisable = 100;
            this.selectBtn.ImageOffsetX = 0;
            this.selectBtn.ImageOffsetY = 0;
            this.selectBtn.IsAloneLayoutImage = false;
            this.selectBtn.IsCallMouseDownWhenEnter = true;
            this.selectBtn.IsHideVriticalBorder = false;
            this.selectBtn.IsIgnoreBrushBorder = false;
            this.selectBtn.IsIgnoreEnter = false;
            this.selectBtn.IsProcessImageWhenDisable = true;
            this.selectBtn.IsProcessTransparentBackground = true;
            this.selectBtn.IsShowTip = false;
            this.selectBtn.Location = new System.Drawing.Point(274, 6);
            this.selectBtn.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(224)))));
            this.selectBtn.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(224)))));
            this.selectBtn.MouseOverForeColor = System.Drawing.Color.Black;
            this.selectBtn.Name = "selectBtn";
            this.selectBtn.Radius = 8;
            this.selectBtn.Size = new System.Drawing.Size(90, 40);
            this.selectBtn.TabIndex = 153;
            this.selectBtn.Text = "查询";
            this.selectBtn.TextOffsetX = 0;
            this.selectBtn.TextOffsetY = 0;
            this.selectBtn.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.selectBtn.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.selectBtn.Tip.Count = 0;
            this.selectBtn.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.selectBtn.Tip.ForeColor = System.Drawing.Color.White;
            this.selectBtn.Tip.OffsetY = 0;
            this.selectBtn.Tip.OffseX = 0;
            this.selectBtn.Tip.Radius = 8;
            this.selectBtn.UseVisualStyleBackColor = false;
            this.selectBtn.Click += new System.EventHandler(this.selectBtn_Click);
            // 
            // shopListCbx
            // 
            this.shopListCbx.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.shopListCbx.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.shopListCbx.FormattingEnabled = true;
            this.shopListCbx.Location = new System.Drawing.Point(839, 13);
            this.shopListCbx.Name = "shopListCbx";
            this.shopListCbx.Size = new System.Drawing.Size(136, 29);
            this.shopListCbx.TabIndex = 152;
            this.shopListCbx.SelectedValueChanged += new System.EventHandler(this.shopListCbx_SelectedValueChanged);
            // 
            // sysLabel2
            // 
            this.sysLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sysLabel2.AutoSize = true;
            borderParameters4.BackColor = System.Drawing.Color.White;
            borderParameters4.Color = System.Drawing.Color.Silver;
            borderParameters4.Height = 0;
            borderParameters4.OffsetX = 0;
            borderParameters4.OffsetY = 0;
            borderParameters4.Radius = 8;
            borderParameters4.Visible = false;
            borderParameters4.Width = 0;
            this.sysLabel2.BorderParameters = borderParameters4;
            this.sysLabel2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.sysLabel2.Format = null;
            this.sysLabel2.Index = 0;
            this.sysLabel2.IsCanMoveForm = false;
            this.sysLabel2.Location = new System.Drawing.Point(754, 16);
            this.sysLabel2.Name = "sysLabel2";
            this.sysLabel2.Size = new System.Drawing.Size(90, 21);
            this.sysLabel2.TabIndex = 151;
            this.sysLabel2.Text = "门店价格：";
            this.sysLabel2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // selectedRemovesBtn
            // 
            this.selectedRemovesBtn.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selectedRemovesBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.selectedRemovesBtn.BorderColor = System.Drawing.Color.Silver;
            this.selectedRemovesBtn.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.selectedRemovesBtn.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.selectedRemovesBtn.CornerTip.ForeColor = System.Drawing.Color.White;
            this.selectedRemovesBtn.CornerTip.Height = 20;
            this.selectedRemovesBtn.CornerTip.MinValue = 99;
            this.selectedRemovesBtn.CornerTip.OffsetY = 0;
            this.selectedRemovesBtn.CornerTip.OffseX = 0;
            this.selectedRemovesBtn.CornerTip.Value = 0;
            this.selectedRemovesBtn.CornerTip.Width = 25;
            this.selectedRemovesBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.selectedRemovesBtn.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.selectedRemovesBtn.DisabledBorderColor = System.Drawing.Color.Silver;
            this.selectedRemovesBtn.DisableForeColor = System.Drawing.Color.DarkGray;
            this.selectedRemovesBtn.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.selectedRemovesBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.selectedRemovesBtn.FocusBackColor = System.Drawing.SystemColors.Control;
            this.selectedRemovesBtn.FocusBorderColor = System.Drawing.Color.Silver;
            this.selectedRemovesBtn.FocusForeColor = System.Drawing.SystemColors.ControlText;
            this.selectedRemovesBtn.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.selectedRemovesBtn.IgnoreFocused = true;
            this.selectedRemovesBtn.IgnoreMouseOver = false;
            this.selectedRemovesBtn.IgnoreMouseOverOffset = false;
            this.selectedRemovesBtn.Image = null;
            this.selectedRemovesBtn.ImageGrayLevelWhenDisable = 100;
            this.selectedRemovesBtn.ImageOffsetX = 0;
            this.selectedRemovesBtn.ImageOffsetY = 0;
            this.selectedRemovesBtn.IsAloneLayoutImage = false;
            this.selectedRemovesBtn.IsCallMouseDownWhenEnter = true;
            this.selectedRemovesBtn.IsHideVriticalBorder = false;
            this.selectedRemovesBtn.IsIgnoreBrushBorder = false;
            this.selectedRemovesBtn.IsIgnoreEnter = false;
            this.selectedRemovesBtn.IsProcessImageWhenDisable = true;
            this.selectedRemovesBtn.IsProcessTransparentBackground = true;
            this.selectedRemovesBtn.IsShowTip = false;
            this.selectedRemovesBtn.Location = new System.Drawing.Point(507, 6);
            this.selectedRemovesBtn.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(224)))));
            this.selectedRemovesBtn.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(224)))));
            this.selectedRemovesBtn.MouseOverForeColor = System.Drawing.Color.Black;
            this.selectedRemovesBtn.Name = "selectedRemovesBtn";
            this.selectedRemovesBtn.Radius = 8;
            this.selectedRemovesBtn.Size = new System.Drawing.Size(127, 40);
            this.selectedRemovesBtn.TabIndex = 150;
            this.selectedRemovesBtn.Text = "从已选列表移除";
            this.selectedRemovesBtn.TextOffsetX = 0;
            this.selectedRemovesBtn.TextOffsetY = 0;
            this.selectedRemovesBtn.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.selectedRemovesBtn.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.selectedRemovesBtn.Tip.Count = 0;
            this.selectedRemovesBtn.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.selectedRemovesBtn.Tip.ForeColor = System.Drawing.Color.White;
            this.selectedRemovesBtn.Tip.OffsetY = 0;
            this.selectedRemovesBtn.Tip.OffseX = 0;
            this.selectedRemovesBtn.Tip.Radius = 8;
            this.selectedRemovesBtn.UseVisualStyleBackColor = false;
            this.selectedRemovesBtn.Click += new System.EventHandler(this.selectedRemovesBtn_Click);
            // 
            // addCheckListBtn
            // 
            this.addCheckListBtn.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.addCheckListBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.addCheckListBtn.BorderColor = System.Drawing.Color.Silver;
            this.addCheckListBtn.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.addCheckListBtn.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.addCheckListBtn.CornerTip.ForeColor = System.Drawing.Color.White;
            this.addCheckListBtn.CornerTip.Height = 20;
            this.addCheckListBtn.CornerTip.MinValue = 99;
            this.addCheckListBtn.CornerTip.OffsetY = 0;
            this.addCheckListBtn.CornerTip.OffseX = 0;
            this.addCheckListBtn.CornerTip.Value = 0;
            this.addCheckListBtn.CornerTip.Width = 25;
            this.addCheckListBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.addCheckListBtn.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.addCheckListBtn.DisabledBorderColor = System.Drawing.Color.Silver;
            this.addCheckListBtn.DisableForeColor = System.Drawing.Color.DarkGray;
            this.addCheckListBtn.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.addCheckListBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.addCheckListBtn.FocusBackColor = System.Drawing.SystemColors.Control;
            this.addCheckListBtn.FocusBorderColor = System.Drawing.Color.Silver;
            this.addCheckListBtn.FocusForeColor = System.Drawing.SystemColors.ControlText;
            this.addCheckListBtn.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.addCheckListBtn.IgnoreFocused = true;
            this.addCheckListBtn.IgnoreMouseOver = false;
            this.addCheckListBtn.IgnoreMouseOverOffset = false;
            this.addCheckListBtn.Image = null;
            this.addCheckListBtn.ImageGrayLevelWhenDisable = 100;
            this.addCheckListBtn.ImageOffsetX = 0;
            this.addCheckListBtn.ImageOffsetY = 0;
            this.addCheckListBtn.IsAloneLayoutImage = false;
            this.addCheckListBtn.IsCallMouseDownWhenEnter = true;
            this.addCheckListBtn.IsHideVriticalBorder = false;
            this.addCheckListBtn.IsIgnoreBrushBorder = false;
            this.addCheckListBtn.IsIgnoreEnter = false;
            this.addCheckListBtn.IsProcessImageWhenDisable = true;
            this.addCheckListBtn.IsProcessTransparentBackground = true;
            this.addCheckListBtn.IsShowTip = false;
            this.addCheckListBtn.Location = new System.Drawing.Point(370, 6);
            this.addCheckListBtn.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(224)))));
            this.addCheckListBtn.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(224)))));
            this.addCheckListBtn.MouseOverForeColor = System.Drawing.Color.Black;
            this.addCheckListBtn.Name = "addCheckListBtn";
            this.addCheckListBtn.Radius = 8;
            this.addCheckListBtn.Size = new System.Drawing.Size(131, 40);
            this.addCheckListBtn.TabIndex = 149;
            this.addCheckListBtn.Text = "添加到已选列表";
            this.addCheckListBtn.TextOffsetX = 0;
            this.addCheckListBtn.TextOffsetY = 0;
            this.addCheckListBtn.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.addCheckListBtn.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.addCheckListBtn.Tip.Count = 0;
            this.addCheckListBtn.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.addCheckListBtn.Tip.ForeColor = System.Drawing.Color.White;
            this.addCheckListBtn.Tip.OffsetY = 0;
            this.addCheckListBtn.Tip.OffseX = 0;
            this.addCheckListBtn.Tip.Radius = 8;
            this.addCheckListBtn.UseVisualStyleBackColor = false;
            this.addCheckListBtn.Click += new System.EventHandler(this.addCheckListBtn_Click);
            // 
            // wsSearch
            // 
            this.wsSearch.BackColor = System.Drawing.Color.White;
            this.wsSearch.Binder.DisplayMember = null;
            this.wsSearch.Binder.ListName = null;
            this.wsSearch.Binder.TailMemeber = null;
            this.wsSearch.Binder.ValueMemeber = null;
            this.wsSearch.BorderColor = System.Drawing.Color.Silver;
            this.wsSearch.Config = null;
            this.wsSearch.Data = null;
            this.wsSearch.DelaySearchSpan = 250;
            this.wsSearch.DialogPresentPosition = Microsoft.WinControls.Default.SelectControl.DialogPresentPosition.Bottom;
            this.wsSearch.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.wsSearch.DisabledBorderColor = System.Drawing.Color.Silver;
            this.wsSearch.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.wsSearch.EnterText = "222333";
            this.wsSearch.EnterValue = "";
            this.wsSearch.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(224)))));
            this.wsSearch.FocusBorderColor = System.Drawing.Color.Empty;
            this.wsSearch.FocusForeColor = System.Drawing.Color.White;
            this.wsSearch.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.wsSearch.IsClearTextWhenEnter = false;
            this.wsSearch.IsClearTextWhenEsc = true;
            this.wsSearch.IsDisplay = false;
            this.wsSearch.IsManualPopupFrom = true;
            this.wsSearch.IsSelectTextWhenEnter = false;
            this.wsSearch.IsSendTabWhenEnter = false;
            this.wsSearch.Location = new System.Drawing.Point(5, 6);
            this.wsSearch.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.wsSearch.Name = "wsSearch";
            this.wsSearch.NoFoundPrompt = null;
            this.wsSearch.Padding = new System.Windows.Forms.Padding(10, 13, 4, 13);
            this.wsSearch.PreviousText = "";
            this.wsSearch.PreviousValue = "";
            this.wsSearch.Prompt = null;
            this.wsSearch.Radius = 16;
            this.wsSearch.ReadOnly = false;
            this.wsSearch.SearchHandler = null;
            this.wsSearch.SearchMode = Microsoft.WinControls.Default.SelectControl.SearchDialogPresentMode.Immediately;
            this.wsSearch.SelectButtonStyle = Microsoft.WinControls.Default.DropDownIcon.SelectButtonStyle.FillColorArrowdown;
            this.wsSearch.SelectForm = null;
            this.wsSearch.Size = new System.Drawing.Size(261, 40);
            this.wsSearch.TabIndex = 148;
            this.wsSearch.tag = null;
            this.wsSearch.Value = "";
            // 
            // panelEx4
            // 
            this.panelEx4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx4.ArcAnchor = System.Windows.Forms.AnchorStyles.None;
            this.panelEx4.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.panelEx4.ArrowHeight = 13;
            this.panelEx4.ArrowOffset = 50;
            this.panelEx4.ArrowWidth = 20;
            this.panelEx4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelEx4.BorderColor = System.Drawing.Color.Silver;
            this.panelEx4.BottomBorderIndent = 0;
            this.panelEx4.Controls.Add(this.pageSizeCbx);
            this.panelEx4.Controls.Add(this.pageTxt);
            this.panelEx4.Controls.Add(this.pageCountLbl);
            this.panelEx4.Controls.Add(this.totalCountLbl);
            this.panelEx4.Controls.Add(this.pageUpBtn);
            this.panelEx4.Controls.Add(this.pageDownBtn);
            this.panelEx4.Controls.Add(this.goPageBtn);
            this.panelEx4.Controls.Add(this.sysLabel4);
            this.panelEx4.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.All;
            this.panelEx4.HeaderBackColor = System.Drawing.Color.Empty;
            this.panelEx4.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.panelEx4.HeaderBottomLineOffsetWidth = 0;
            this.panelEx4.HeaderBottomLineOffsetX = 0;
            this.panelEx4.HeaderBottomLineOffsetY = 0;
            this.panelEx4.HeaderBottomLineVisible = false;
            this.panelEx4.HeaderHeight = 0;
            this.panelEx4.HeaderWidth = 0;
            this.panelEx4.IsHideBottomBorder = false;
            this.panelEx4.IsHideLeftBorder = false;
            this.panelEx4.IsHideRightBorder = false;
            this.panelEx4.IsHideTopBorder = false;
            this.panelEx4.IsIgnoreBorder = false;
            this.panelEx4.IsIgnoreFillHeaderBackColor = false;
            this.panelEx4.LeftBorderIndent = 0;
            this.panelEx4.Location = new System.Drawing.Point(1, 86);
            this.panelEx4.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Radius = 0;
            this.panelEx4.RightBorderIndent = 0;
            this.panelEx4.ShadowColor = System.Drawing.Color.Empty;
            this.panelEx4.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.panelEx4.ShadowWidth = 0;
            this.panelEx4.Size = new System.Drawing.Size(986, 35);
            this.panelEx4.TabIndex = 5;
            // 
            // pageSizeCbx
            // 
            this.pageSizeCbx.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pageSizeCbx.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pageSizeCbx.FormattingEnabled = true;
            this.pageSizeCbx.Location = new System.Drawing.Point(293, 2);
            this.pageSizeCbx.Name = "pageSizeCbx";
            this.pageSizeCbx.Size = new System.Drawing.Size(98, 29);
            this.pageSizeCbx.TabIndex = 153;
            this.pageSizeCbx.SelectedValueChanged += new System.EventHandler(this.pageSizeCbx_SelectedValueChanged);
            // 
            // pageTxt
            // 
            this.pageTxt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pageTxt.DecimalPlaces = 0;
            this.pageTxt.EnterText = "";
            this.pageTxt.EscControl = null;
            this.pageTxt.Font = new System.Drawing.Font("宋体", 14F);
            this.pageTxt.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.pageTxt.InputPrompt = null;
            this.pageTxt.IsAutoModifyEmptyToZero = true;
            this.pageTxt.IsOnlyInputChinese = false;
            this.pageTxt.IsOnlyInputNumeric = false;
            this.pageTxt.IsSelectTextWhenEnter = true;
            this.pageTxt.IsSendTabWhenEnter = true;
            this.pageTxt.IsShowInputPrompt = true;
            this.pageTxt.IsShowInputPromptWhenFocused = true;
            this.pageTxt.IsShowZero = false;
            this.pageTxt.IsTrimTailZero = false;
            this.pageTxt.Location = new System.Drawing.Point(489, 4);
            this.pageTxt.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.pageTxt.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.pageTxt.Name = "pageTxt";
            this.pageTxt.Owner = null;
            this.pageTxt.PreviousText = "";
            this.pageTxt.PromptOffsetY = 0;
            this.pageTxt.Size = new System.Drawing.Size(43, 29);
            this.pageTxt.TabIndex = 7;
            this.pageTxt.Tail = null;
            this.pageTxt.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.pageTxt_PreviewKeyDown);
            // 
            // pageCountLbl
            // 
            this.pageCountLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pageCountLbl.AutoSize = true;
            borderParameters5.BackColor = System.Drawing.Color.White;
            borderParameters5.Color = System.Drawing.Color.Silver;
            borderParameters5.Height = 0;
            borderParameters5.OffsetX = 0;
            borderParameters5.OffsetY = 0;
            borderParameters5.Radius = 8;
            borderParameters5.Visible = false;
            borderParameters5.Width = 0;
            this.pageCountLbl.BorderParameters = borderParameters5;
            this.pageCountLbl.Font = new System.Drawing.Font("宋体", 14F);
            this.pageCountLbl.Format = null;
            this.pageCountLbl.Index = 0;
            this.pageCountLbl.IsCanMoveForm = false;
            this.pageCountLbl.Location = new System.Drawing.Point(783, 7);
            this.pageCountLbl.Name = "pageCountLbl";
            this.pageCountLbl.Size = new System.Drawing.Size(115, 19);
            this.pageCountLbl.TabIndex = 6;
            this.pageCountLbl.Text = "第1页/共1页";
            this.pageCountLbl.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // totalCountLbl
            // 
            this.totalCountLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.totalCountLbl.AutoSize = true;
            borderParameters6.BackColor = System.Drawing.Color.White;
            borderParameters6.Color = System.Drawing.Color.Silver;
            borderParameters6.Height = 0;
            borderParameters6.OffsetX = 0;
            borderParameters6.OffsetY = 0;
            borderParameters6.Radius = 8;
            borderParameters6.Visible = false;
            borderParameters6.Width = 0;
            this.totalCountLbl.BorderParameters = borderParameters6;
            this.totalCountLbl.Font = new System.Drawing.Font("宋体", 14F);
            this.totalCountLbl.Format = null;
            this.totalCountLbl.Index = 0;
            this.totalCountLbl.IsCanMoveForm = false;
            this.totalCountLbl.Location = new System.Drawing.Point(669, 7);
            this.totalCountLbl.Name = "totalCountLbl";
            this.totalCountLbl.Size = new System.Drawing.Size(57, 19);
            this.totalCountLbl.TabIndex = 5;
            this.totalCountLbl.Text = "共0条";
            this.totalCountLbl.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // pageUpBtn
            // 
            this.pageUpBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pageUpBtn.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pageUpBtn.BorderColor = System.Drawing.Color.Silver;
            this.pageUpBtn.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.pageUpBtn.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.pageUpBtn.CornerTip.ForeColor = System.Drawing.Color.White;
            this.pageUpBtn.CornerTip.Height = 20;
            this.pageUpBtn.CornerTip.MinValue = 99;
            this.pageUpBtn.CornerTip.OffsetY = 0;
            this.pageUpBtn.CornerTip.OffseX = 0;
            this.pageUpBtn.CornerTip.Value = 0;
            this.pageUpBtn.CornerTip.Width = 25;
            this.pageUpBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pageUpBtn.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.pageUpBtn.DisabledBorderColor = System.Drawing.Color.Silver;
            this.pageUpBtn.DisableForeColor = System.Drawing.SystemColors.ControlText;
            this.pageUpBtn.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pageUpBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pageUpBtn.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(224)))));
            this.pageUpBtn.FocusBorderColor = System.Drawing.Color.Empty;
            this.pageUpBtn.FocusForeColor = System.Drawing.Color.White;
            this.pageUpBtn.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.pageUpBtn.IgnoreFocused = true;
            this.pageUpBtn.IgnoreMouseOver = false;
            this.pageUpBtn.IgnoreMouseOverOffset = false;
            this.pageUpBtn.Image = null;
            this.pageUpBtn.ImageGrayLevelWhenDisable = 60;
            this.pageUpBtn.ImageOffsetX = 0;
            this.pageUpBtn.ImageOffsetY = 0;
            this.pageUpBtn.IsAloneLayoutImage = false;
            this.pageUpBtn.IsCallMouseDownWhenEnter = true;
            this.pageUpBtn.IsHideVriticalBorder = false;
            this.pageUpBtn.IsIgnoreBrushBorder = false;
            this.pageUpBtn.IsIgnoreEnter = false;
            this.pageUpBtn.IsProcessImageWhenDisable = true;
            this.pageUpBtn.IsProcessTransparentBackground = true;
            this.pageUpBtn.IsShowTip = false;
            this.pageUpBtn.Location = new System.Drawing.Point(408, 3);
            this.pageUpBtn.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(224)))));
            this.pageUpBtn.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.pageUpBtn.MouseOverForeColor = System.Drawing.Color.White;
            this.pageUpBtn.Name = "pageUpBtn";
            this.pageUpBtn.Radius = 8;
            this.pageUpBtn.Size = new System.Drawing.Size(75, 29);
            this.pageUpBtn.TabIndex = 4;
            this.pageUpBtn.Text = "上一页";
            this.pageUpBtn.TextOffsetX = 0;
            this.pageUpBtn.TextOffsetY = 0;
            this.pageUpBtn.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.pageUpBtn.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.pageUpBtn.Tip.Count = 0;
            this.pageUpBtn.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.pageUpBtn.Tip.ForeColor = System.Drawing.Color.White;
            this.pageUpBtn.Tip.OffsetY = 0;
            this.pageUpBtn.Tip.OffseX = 0;
            this.pageUpBtn.Tip.Radius = 8;
            this.pageUpBtn.UseVisualStyleBackColor = true;
            this.pageUpBtn.Click += new System.EventHandler(this.pageUpBtn_Click);
            // 
            // pageDownBtn
            // 
            this.pageDownBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pageDownBtn.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pageDownBtn.BorderColor = System.Drawing.Color.Silver;
            this.pageDownBtn.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.pageDownBtn.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.pageDownBtn.CornerTip.ForeColor = System.Drawing.Color.White;
            this.pageDownBtn.CornerTip.Height = 20;
            this.pageDownBtn.CornerTip.MinValue = 99;
            this.pageDownBtn.CornerTip.OffsetY = 0;
            this.pageDownBtn.CornerTip.OffseX = 0;
            this.pageDownBtn.CornerTip.Value = 0;
            this.pageDownBtn.CornerTip.Width = 25;
            this.pageDownBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pageDownBtn.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.pageDownBtn.DisabledBorderColor = System.Drawing.Color.Silver;
            this.pageDownBtn.DisableForeColor = System.Drawing.SystemColors.ControlText;
            this.pageDownBtn.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pageDownBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pageDownBtn.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(224)))));
            this.pageDownBtn.FocusBorderColor = System.Drawing.Color.Empty;
            this.pageDownBtn.FocusForeColor = System.Drawing.Color.White;
            this.pageDownBtn.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.pageDownBtn.IgnoreFocused = true;
            this.pageDownBtn.IgnoreMouseOver = false;
            this.pageDownBtn.IgnoreMouseOverOffset = false;
            this.pageDownBtn.Image = null;
            this.pageDownBtn.ImageGrayLevelWhenDisable = 60;
            this.pageDownBtn.ImageOffsetX = 0;
            this.pageDownBtn.ImageOffsetY = 0;
            this.pageDownBtn.IsAloneLayoutImage = false;
            this.pageDownBtn.IsCallMouseDownWhenEnter = true;
            this.pageDownBtn.IsHideVriticalBorder = false;
            this.pageDownBtn.IsIgnoreBrushBorder = false;
            this.pageDownBtn.IsIgnoreEnter = false;
            this.pageDownBtn.IsProcessImageWhenDisable = true;
            this.pageDownBtn.IsProcessTransparentBackground = true;
            this.pageDownBtn.IsShowTip = false;
            this.pageDownBtn.Location = new System.Drawing.Point(578, 4);
            this.pageDownBtn.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(224)))));
            this.pageDownBtn.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.pageDownBtn.MouseOverForeColor = System.Drawing.Color.White;
            this.pageDownBtn.Name = "pageDownBtn";
            this.pageDownBtn.Radius = 8;
            this.pageDownBtn.Size = new System.Drawing.Size(75, 29);
            this.pageDownBtn.TabIndex = 3;
            this.pageDownBtn.Text = "下一页";
            this.pageDownBtn.TextOffsetX = 0;
            this.pageDownBtn.TextOffsetY = 0;
            this.pageDownBtn.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.pageDownBtn.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.pageDownBtn.Tip.Count = 0;
            this.pageDownBtn.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.pageDownBtn.Tip.ForeColor = System.Drawing.Color.White;
            this.pageDownBtn.Tip.OffsetY = 0;
            this.pageDownBtn.Tip.OffseX = 0;
            this.pageDownBtn.Tip.Radius = 8;
            this.pageDownBtn.UseVisualStyleBackColor = true;
            this.pageDownBtn.Click += new System.EventHandler(this.pageDownBtn_Click);
            // 
            // goPageBtn
            // 
            this.goPageBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.goPageBtn.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.goPageBtn.BorderColor = System.Drawing.Color.Silver;
            this.goPageBtn.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.goPageBtn.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.goPageBtn.CornerTip.ForeColor = System.Drawing.Color.White;
            this.goPageBtn.CornerTip.Height = 20;
            this.goPageBtn.CornerTip.MinValue = 99;
            this.goPageBtn.CornerTip.OffsetY = 0;
            this.goPageBtn.CornerTip.OffseX = 0;
            this.goPageBtn.CornerTip.Value = 0;
            this.goPageBtn.CornerTip.Width = 25;
            this.goPageBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.goPageBtn.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.goPageBtn.DisabledBorderColor = System.Drawing.Color.Silver;
            this.goPageBtn.DisableForeColor = System.Drawing.SystemColors.ControlText;
            this.goPageBtn.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.goPageBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.goPageBtn.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(224)))));
            this.goPageBtn.FocusBorderColor = System.Drawing.Color.Empty;
            this.goPageBtn.FocusForeColor = System.Drawing.Color.White;
            this.goPageBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.goPageBtn.IgnoreFocused = true;
            this.goPageBtn.IgnoreMouseOver = false;
            this.goPageBtn.IgnoreMouseOverOffset = false;
            this.goPageBtn.Image = null;
            this.goPageBtn.ImageGrayLevelWhenDisable = 60;
            this.goPageBtn.ImageOffsetX = 0;
            this.goPageBtn.ImageOffsetY = 0;
            this.goPageBtn.IsAloneLayoutImage = false;
            this.goPageBtn.IsCallMouseDownWhenEnter = true;
            this.goPageBtn.IsHideVriticalBorder = false;
            this.goPageBtn.IsIgnoreBrushBorder = false;
            this.goPageBtn.IsIgnoreEnter = false;
            this.goPageBtn.IsProcessImageWhenDisable = true;
            this.goPageBtn.IsProcessTransparentBackground = true;
            this.goPageBtn.IsShowTip = false;
            this.goPageBtn.Location = new System.Drawing.Point(538, 4);
            this.goPageBtn.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(224)))));
            this.goPageBtn.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.goPageBtn.MouseOverForeColor = System.Drawing.Color.White;
            this.goPageBtn.Name = "goPageBtn";
            this.goPageBtn.Radius = 8;
            this.goPageBtn.Size = new System.Drawing.Size(29, 29);
            this.goPageBtn.TabIndex = 2;
            this.goPageBtn.Text = "Go";
            this.goPageBtn.TextOffsetX = 0;
            this.goPageBtn.TextOffsetY = 0;
            this.goPageBtn.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.goPageBtn.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.goPageBtn.Tip.Count = 0;
            this.goPageBtn.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.goPageBtn.Tip.ForeColor = System.Drawing.Color.White;
            this.goPageBtn.Tip.OffsetY = 0;
            this.goPageBtn.Tip.OffseX = 0;
            this.goPageBtn.Tip.Radius = 8;
            this.goPageBtn.UseVisualStyleBackColor = true;
            this.goPageBtn.Click += new System.EventHandler(this.goPageBtn_Click);
            // 
            // sysLabel4
            // 
            this.sysLabel4.AutoSize = true;
            borderParameters7.BackColor = System.Drawing.Color.White;
            borderParameters7.Color = System.Drawing.Color.Silver;
            borderParameters7.Height = 0;
            borderParameters7.OffsetX = 0;
            borderParameters7.OffsetY = 0;
            borderParameters7.Radius = 8;
            borderParameters7.Visible = false;
            borderParameters7.Width = 0;
            this.sysLabel4.BorderParameters = borderParameters7;
            this.sysLabel4.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.sysLabel4.Format = null;
            this.sysLabel4.Index = 0;
            this.sysLabel4.IsCanMoveForm = false;
            this.sysLabel4.Location = new System.Drawing.Point(6, 6);
            this.sysLabel4.Name = "sysLabel4";
            this.sysLabel4.Size = new System.Drawing.Size(106, 21);
            this.sysLabel4.TabIndex = 1;
            this.sysLabel4.Text = "待选商品列表";
            this.sysLabel4.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // productcode
            // 
            this.productcode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.productcode.DataPropertyName = "productcode";
            this.productcode.HeaderText = "商品条码";
            this.productcode.Name = "productcode";
            this.productcode.ReadOnly = true;
            // 
            // code
            // 
            this.code.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.code.DataPropertyName = "code";
            this.code.HeaderText = "自编码";
            this.code.Name = "code";
            this.code.ReadOnly = true;
            // 
            // productname
            // 
            this.productname.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.productname.DataPropertyName = "productname";
            this.productname.HeaderText = "商品名称";
            this.productname.Name = "productname";
            this.productname.ReadOnly = true;
            // 
            // productunit
            // 
            this.productunit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.productunit.DataPropertyName = "productunit";
            this.productunit.HeaderText = "商品单位";
            this.productunit.Name = "productunit";
            this.productunit.ReadOnly = true;
            // 
            // specifications
            // 
            this.specifications.DataPropertyName = "productsize";
            this.specifications.HeaderText = "规格";
            this.specifications.Name = "specifications";
            this.specifications.ReadOnly = true;
            // 
            // colorname
            // 
            this.colorname.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colorname.DataPropertyName = "colorname";
            this.colorname.HeaderText = "颜色";
            this.colorname.Name = "colorname";
            this.colorname.ReadOnly = true;
            // 
            // productsize
            // 
            this.productsize.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.productsize.DataPropertyName = "sizename";
            this.productsize.HeaderText = "尺码";
            this.productsize.Name = "productsize";
            this.productsize.ReadOnly = true;
            // 
            // sellprice
            // 
            this.sellprice.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.sellprice.DataPropertyName = "sellprice";
            this.sellprice.HeaderText = "零售价";
            this.sellprice.Name = "sellprice";
            this.sellprice.ReadOnly = true;
            // 
            // validdate
            // 
            this.validdate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.validdate.DataPropertyName = "validdate";
            this.validdate.HeaderText = "有效期";
            this.validdate.Name = "validdate";
            this.validdate.ReadOnly = true;
            // 
            // SelectProductForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1178, 715);
            this.Name = "SelectProductForm";
            this.Text = "";
            this.Load += new System.EventHandler(this.SelectProductForm_Load);
            this.baseHeadPanel.ResumeLayout(false);
            this.baseBodyPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectedProductDgv)).EndInit();
            this.panelEx5.ResumeLayout(false);
            this.panelEx5.PerformLayout();
            this.panelEx6.ResumeLayout(false);
            this.panelEx6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentsListDgv)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panelEx4.ResumeLayout(false);
            this.panelEx4.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
