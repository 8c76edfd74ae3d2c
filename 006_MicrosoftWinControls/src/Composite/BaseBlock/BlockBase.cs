/*
 * A collapsible block control built from four docked panels: a head holding a CollapseLabel title,
 * an action panel with a toolbar and separator, a body for content, and a footer that is hidden by
 * default. When the title label raises AfterStatusChanged, block_statusChanged copies the
 * collapsed state through SetStatus, recomputes sizes in ResetHeight, repaints, calls AfterEc and
 * then draws the body extras in RefreshBody. RefreshFace applies the Header and Body settings of
 * Config to the panels and the label. ResetHeight keeps the last non-zero toolbar and footer
 * heights in fields so that expanding restores them. The static IsIniting flag is shared by every
 * instance, and subclasses supply content and filters through virtual methods that return empty
 * results here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Composite.Common;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.Toolbar;

namespace Microsoft.WinControls.Composite.BaseBlock
{
    /// <summary>
    /// 基础块基类
    /// </summary>
    public class BlockBase : UserControl
    {
        /// <summary>
        /// 边框样式
        /// </summary>
        CustomBorderStyle m_customBorderStyle = CustomBorderStyle.Default;

        /// <summary>
        /// 边框颜色
        /// </summary>
        Color m_borderColor = Color.Silver;

        /// <summary>
        /// 空数据时默认文本
        /// </summary>
        string m_emptyText = "";

        /// <summary>
        /// 空数据时块体的高度
        /// </summary>
        int m_emptyHeight = 20;

        /// <summary>
        /// 是否显示工具栏
        /// </summary>
        bool m_isShowToolbar = false;

        /// <summary>
        /// 是否显示底栏
        /// </summary>
        bool m_isShowFooter = false;

        /// <summary>
        /// 标题原始位置
        /// </summary>
        Point m_lastPoint;

        /// <summary>
        /// 工具栏原始高度
        /// </summary>
        int m_actionHeight = 0;

        /// <summary>
        /// 底栏原始高度
        /// </summary>
        int m_footerHeight = 0;

        /// <summary>
        /// 展开/合并后事件
        /// </summary>
        public EventHandler AfterEc;

        /// <summary>
        /// 选择改变后事件
        /// </summary>
        public EventHandler AfterSelectChanged;

        /// <summary>
        /// 设计器组件容器
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 块头部
        /// </summary>
        public Panel bannerHead;

        /// <summary>
        /// 标题栏
        /// </summary>
        public CollapseLabel lblTitle;

        /// <summary>
        /// 工具栏容器
        /// </summary>
        private Panel bannerAction;

        /// <summary>
        /// 工具栏分割线
        /// </summary>
        private LineSpeator spLine;

        /// <summary>
        /// 工具栏
        /// </summary>
        public ToolbarEx toolbar;

        /// <summary>
        /// 块底栏
        /// </summary>
        public Panel bannerFooter;

        /// <summary>
        /// 块体
        /// </summary>
        public Panel bannerBody;

        #region 基础块配置属性

        /// <summary>
        /// 空文本
        /// </summary>
        public string EmptyText
        {
            // Drawn in silver and vertically centred by RefreshBody whenever the body panel holds
            // no child control.
            get
            {
                return m_emptyText;
            }

            set
            {
                m_emptyText = value;
            }
        }

        /// <summary>
        /// 空数据时高度
        /// </summary>
        public int EmptyHeight
        {
            // Body height that ResetHeight uses when the block is expanded but the body has no
            // child control; 20 by default.
            get
            {
                return m_emptyHeight;
            }

            set
            {
                m_emptyHeight = value;
            }
        }

        /// <summary>
        /// 是否正在初始化中
        /// </summary>
        public static bool IsIniting
        {
            // Static, so one value is shared by every block; while it is true, OnLocationChanged
            // skips repainting the parent on each move.
            get;
            set;
        }

        /// <summary>
        /// 自定义的边框样式
        /// </summary>
        public CustomBorderStyle CustomBorderStyle
        {
            get
            {
                return m_customBorderStyle;
            }

            // Changing the style alone doesn't adjust padding or repaint; ResetPadding runs only
            // from the Padding setter, so set the style before Padding, as CancelBorder does.
            set
            {
                m_customBorderStyle = value;
            }
        }

        /// <summary>
        /// 边框颜色
        /// </summary>
        public Color BorderColor
        {
            get
            {
                return m_borderColor;
            }

            // Read by DrawBorder at paint time; setting it doesn't invalidate the control, so the
            // new colour shows on the next repaint.
            set
            {
                m_borderColor = value;
            }
        }

        /// <summary>
        /// 设置Padding, 自动更新边框风格
        /// </summary>
        public new Padding Padding
        {
            get
            {
                return base.Padding;
            }

            // Hides Control.Padding with new, so code that sets Padding through a Control or
            // UserControl reference bypasses ResetPadding.
            set
            {
                base.Padding = value;
                // With a border style other than None, each side at zero or below is raised to 1:
                // new Padding(0, 5, 0, 0) becomes left 1, top 5, right 1, bottom 1.
                ResetPadding();
            }
        }
        #endregion

        /// <summary>
        /// 是否显示块工具栏
        /// </summary>
        public bool IsShowToolbar
        {
            get
            {
                return m_isShowToolbar;
            }

            // Only toggles the panel; heights are recomputed the next time ResetHeight runs, which
            // counts a hidden toolbar as 0.
            set
            {
                m_isShowToolbar = value;
                this.bannerAction.Visible = value;
            }
        }

        /// <summary>
        /// 是否显示底部栏
        /// </summary>
        public bool IsShowFooter
        {
            get
            {
                return m_isShowFooter;
            }

            // As with IsShowToolbar, visibility changes now and the block height changes on the
            // next ResetHeight.
            set
            {
                m_isShowFooter = value;
                this.bannerFooter.Visible = value;
            }
        }

        /// <summary>
        /// 是否显示分割线
        /// </summary>
        public bool IsShowSplitLine
        {
            get
            {
                return this.lblTitle.IsShowSplitLine;
            }

            // Stored on the title label; the footer and body bottom lines are also drawn in the
            // label's SplitLineColor.
            set
            {
                this.lblTitle.IsShowSplitLine = value;
            }
        }

        /// <summary>
        /// 分割线的颜色
        /// </summary>
        public Color SplitLineColor
        {
            get
            {
                return this.lblTitle.SplitLineColor;
            }

            set
            {
                this.lblTitle.SplitLineColor = value;
            }
        }
        
        /// <summary>
        /// 块配置
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BlockConfigBase Config
        {
            get
            {
                return m_config;
            }

            // Assigning a new configuration changes nothing on screen until RefreshFace,
            // ResetHeight or SetBlockStyle read it again.
            set
            {
                m_config = value;
            }
        }

        /// <summary>
        /// 块配置
        /// </summary>
        private BlockConfigBase m_config = new BlockConfigBase();

        /// <summary>
        /// 块基类构造函数
        /// </summary>
        public BlockBase()
        {
            // Must run before the lines below, which dereference lblTitle and bannerAction created
            // here.
            InitializeComponent();

            // Sync panel to label
            this.lblTitle.ParentObject = this;

            // 绑定标题栏状态改变事件(据此设置块体及块底栏的大小)
            this.lblTitle.AfterStatusChanged = new EventHandler(block_statusChanged);

            // 是否显示工具栏
            this.bannerAction.Visible = this.IsShowToolbar;
        }

        #region 事件及方法覆盖重写

        /// <summary>
        /// 块改变状态事件
        /// </summary>
        /// <param name="sender">响应对象</param>
        /// <param name="e">响应对象</param>
        private void block_statusChanged(object sender, EventArgs e)
        {
            // The height is recomputed before Refresh so that the repaint and the AfterEc handlers
            // see the new size.
            this.SetStatus(this.lblTitle.IsCollapsed);
            ResetHeight();

            this.Refresh();

            // AfterEc is a public delegate field rather than an event, so any code may assign or
            // replace it; it stays null until something is attached.
            if (this.AfterEc != null)
            {
                this.AfterEc(this, e);
            }

            // Runs after Refresh because RefreshBody draws straight onto the body panel outside
            // the paint cycle.
            RefreshBody();
        }

        /// <summary>
        /// 块体绘制事件
        /// </summary>
        /// <param name="sender">响应对象</param>
        /// <param name="e">响应参数</param>
        private void bannerBody_paint(object sender, PaintEventArgs e)
        {
            // The paint handler ignores e.Graphics and redraws through RefreshBody, which opens
            // its own Graphics on the body panel.
            RefreshBody();
        }

        /// <summary>
        /// 块脚处重绘处理
        /// </summary>
        /// <param name="sender">响应对象</param>
        /// <param name="e">响应参数</param>
        private void bannerFooter_paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // Draws a one-pixel line along the footer's top edge in the split line colour; the
            // footer's top padding of 1 keeps docked children off that row.
            Pen p = new Pen(this.lblTitle.SplitLineColor);
            g.DrawLine(p, 0, 0, e.ClipRectangle.Width, 0);
        }

        /// <summary>
        /// 块载入事件
        /// </summary>
        /// <param name="e">响应参数</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // WinForms docks controls from the back of the z-order to the front, so keeping the
            // Fill-docked body at the front makes it take only the space left by the head, action
            // panel and footer.
            this.bannerBody.BringToFront();
        }

        /// <summary>
        /// 刷新样子
        /// </summary>
        /// <param name="_isBringFront">是否提至最前</param>
        /// <param name="_isSetBackground">是否设置块背景色</param>
        public virtual void RefreshFace(bool _isBringFront = false, bool _isSetBackground = true)
        {
            // Applies Config to the panels and label; call it again after Config or its Header or
            // Body change.
            BlockConfigBase cfg = this.Config;

            BlockHeaderConfig cfgHeader = cfg.Header;
            BlockBodyConfig cfgBody = cfg.Body;

            // The head height set here is the value ResetHeight later uses for the collapsed
            // height and in every total.
            this.bannerHead.Height = cfgHeader.Height;
            this.bannerHead.BackColor = cfgHeader.BackColor;

            SizeF sz = this.CreateGraphics().MeasureString(this.lblTitle.Text, cfgHeader.Font);

            CollapseLabel lbl = this.lblTitle;
            // Header Indent and OffsetY become the label's X and Y text offsets.
            lbl.OffsetX = cfgHeader.Indent;
            lbl.OffsetY = cfgHeader.OffsetY;
            lbl.ForeColor = cfgHeader.ForeColor;
            lbl.Font = cfgHeader.Font;

            // A null or empty Title leaves the label's current text, which is three spaces until
            // something sets it.
            if (string.IsNullOrEmpty(cfg.Title) == false)
            {
                lbl.Text = cfg.Title;
            }

            this.bannerBody.ForeColor = cfgBody.ForeColor;

            // Pass false to keep a body background colour set elsewhere.
            if (_isSetBackground)
                this.bannerBody.BackColor = cfgBody.BackColor;

            this.bannerBody.Font = cfgBody.Font;

            // Raises the whole block to the front among its siblings, not only its body.
            if (_isBringFront == true)
            {
                this.BringToFront();
            }

            // 设置原始点
            this.m_lastPoint = lbl.Location;
        }

        /// <summary>
        /// 设置状态
        /// </summary>
        /// <param name="_isCollapsed">是否已合并</param>
        public void SetStatus(bool _isCollapsed)
        {
            // Lets callers collapse or expand the block in code; the height follows at once
            // through ResetHeight.
            this.lblTitle.IsCollapsed = _isCollapsed;
            ResetHeight();
        }
        #endregion

        #region 业务操作
        /// <summary>
        /// 调整大小
        /// </summary>
        public virtual void ResetHeight()
        {
            // 记录并恢复工具栏及底栏的高度
            if (this.bannerAction.Height > 0) m_actionHeight = this.bannerAction.Height;
            // Only non-zero heights are remembered, so the zero heights set while collapsed never
            // overwrite them: a 24-pixel toolbar goes to 0 on collapse and m_actionHeight keeps
            // 24.
            if (this.bannerFooter.Height > 0) m_footerHeight = this.bannerFooter.Height;
            // On expand, the remembered heights are put back before the totals below are summed.
            if (this.lblTitle.IsCollapsed == false)
            {
                this.bannerAction.Height = m_actionHeight;
                this.bannerFooter.Height = m_footerHeight;
            }

            int hdHeight = this.bannerHead.Height;
            // A hidden toolbar or footer counts as 0 in every total.
            int tbHeight = this.bannerAction.Visible == true ? this.bannerAction.Height : 0;
            int ftHeight = this.bannerFooter.Visible == true ? this.bannerFooter.Height : 0;

            if (this.lblTitle.IsCollapsed == true)
            {
                // Collapsed height is the head plus vertical padding, e.g. 30 + 1 + 1 = 32 for a
                // bordered block; the toolbar, body and footer are squeezed to 0.
                this.Height = hdHeight + this.Padding.Top + this.Padding.Bottom;
                this.bannerAction.Height = 0;
                this.bannerBody.Height = 0;
                this.bannerFooter.Height = 0;
            }
            else if (this.bannerBody.Controls.Count == 0)
            {
                // Empty
                this.Height = this.bannerHead.Height + tbHeight + this.EmptyHeight;
                // An empty expanded block is head + visible toolbar + EmptyHeight, e.g. 30 + 24 +
                // 20 = 74; the footer is zeroed and padding isn't added.
                this.bannerBody.Height = this.EmptyHeight;
                this.bannerFooter.Height = 0;
            }
            else if (this.Config.IsAutoFill == false)
            {
                // 自动计算
                int ctrlHeight = this.GetContentHeight();
                // bannerBody's parent is this block, so this tests the block's own Name; the cap
                // below reads the block's container, which must therefore exist.
                if (this.bannerBody.Parent.Name == "OptionBlock") // 特殊调整，如果是Option控件，则children之和不能大于Parent
                {
                    // The cap is the container height less 24 pixels per container child, e.g. 400
                    // − 5 × 24 = 280.
                    int avgHeight = this.bannerBody.Parent.Parent.Height - this.bannerBody.Parent.Parent.Controls.Count * 24;
                    if (ctrlHeight > avgHeight)
                    {
                        // Content taller than the cap is clipped to it, and the body and the block
                        // get the same total: 280 + 30 + 24 + 0 = 334 with a 30-pixel head, a
                        // visible toolbar and a hidden footer.
                        this.bannerBody.Height = avgHeight + hdHeight + tbHeight + ftHeight;
                        this.Height = avgHeight + hdHeight + tbHeight + ftHeight;
                        this.Width = this.bannerBody.Parent.Width;
                    }
                    else
                    {
                        this.bannerBody.Height = ctrlHeight;
                        // Content that fits sizes the block exactly: 150 pixels of content with
                        // the same head and toolbar gives 204.
                        this.Height = hdHeight + tbHeight + ftHeight + ctrlHeight;
                    }
                }
                else
                {
                    // Other blocks always size to the full content height, with no cap.
                    this.bannerBody.Height = ctrlHeight;
                    this.Height = hdHeight + tbHeight + ftHeight + ctrlHeight;
                }
            }

            // When Config.IsAutoFill is true and the body has content, none of the branches run
            // and the sizes stay as the docking layout left them; only the title is repainted.
            this.lblTitle.Refresh();
        }

        /// <summary>
        /// 创建主体内容
        /// </summary>
        /// <param name="_cfg">配置</param>
        /// <param name="_data">数据</param>
        /// <returns>主体内容</returns>
        public virtual Control CreateContent(BlockConfig _cfg, object _data)
        {
            // Returns null by default; subclasses build the body control from the block config and
            // data.
            return null;
        }

        /// <summary>
        /// 获取过滤项
        /// </summary>
        /// <returns>过滤项</returns>
        public virtual FilterItemData GetFilter()
        {
            // Has no filter by default and returns null.
            return null;
        }

        /// <summary>
        /// 清空过滤项
        /// </summary>
        public virtual void ClearFilter()
        {
        }

        /// <summary>
        /// 获取过滤摘要
        /// </summary>
        /// <returns>过滤摘要</returns>
        public virtual string GetFilterSummary()
        {
            return "";
        }
        #endregion

        #region 帮助方法
        /// <summary>
        /// 设置风格
        /// </summary>
        /// <param name="_style">风格</param>
        /// <param name="_isShowToolbar">是否显示工具栏</param>
        public void SetBlockStyle(ApplyStyle _style = ApplyStyle.Default, bool _isShowToolbar = true)
        {
            // Only ApplyStyle.Default changes the border, head image, split line and toolbar
            // visibility; any other style only reapplies the fonts below.
            if (_style == ApplyStyle.Default)
            {
                this.CustomBorderStyle = CustomBorderStyle.Default;
                this.bannerHead.BackgroundImage = Properties.Resources.titleBlock;
                this.IsShowSplitLine = true;
                this.IsShowToolbar = _isShowToolbar;
            }

            this.bannerHead.Font = this.Config.Header.Font;
            this.toolbar.Font = this.Config.Body.Font;
            this.bannerBody.Font = this.Config.Body.Font;
        }

        /// <summary>
        /// 取消边框
        /// </summary>
        public void CancelBorder()
        {
            // The style goes to None first, so the Padding setter's ResetPadding leaves the zero
            // padding at zero instead of raising it to 1.
            this.CustomBorderStyle = CustomBorderStyle.None;
            this.Padding = new Padding(0);
            this.bannerBody.Padding = new Padding(0);
        }
        #endregion

        /// <summary>
        /// 重载控件位置改变事件
        /// </summary>
        /// <param name="e">事件参数</param>
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);

            // Every move repaints the whole parent unless IsIniting is set, so bulk positioning
            // can set the flag to skip those repaints.
            if (this.Parent != null && IsIniting == false)
            {
                this.Parent.Refresh();
            }
        }

        /// <summary>
        /// 重绘边框
        /// </summary>
        /// <param name="e">绘制参数</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Base painting runs first so that the border drawn next sits on top.
            base.OnPaint(e);

            // 绘制边框
            DrawBorder(e.Graphics);
        }

        /// <summary>
        /// 标题栏大小改变事件
        /// </summary>
        /// <param name="sender">响应对象</param>
        /// <param name="e">响应参数</param>
        private void lblTitle_sizeChanged(object sender, EventArgs e)
        {
            // Pins the title label's height to the head panel's height and repaints it.
            this.lblTitle.Height = this.bannerHead.Height;
            this.lblTitle.Refresh();
        }

        /// <summary>
        /// 绘制边框
        /// </summary>
        /// <param name="_g">图形对象</param>
        private void DrawBorder(Graphics _g)
        {
            if (this.CustomBorderStyle != CustomBorderStyle.None)
            {
                int x = 0, y = 0;
                // Width and height are one less because a one-pixel pen's rectangle covers width +
                // 1 by height + 1 pixels: a 393 × 384 block draws from (0,0) to (392,383), fully
                // inside. The border only shows where ResetPadding's minimum 1-pixel padding keeps
                // the docked panels away from the edge.
                int w = this.Width - 1;
                int h = this.Height - 1;
                Rectangle rect = new Rectangle(x, y, w, h);
                Pen p = new Pen(this.BorderColor);
                _g.DrawRectangle(p, rect);
            }
        }

        /// <summary>
        /// 重置内间距
        /// </summary>
        private void ResetPadding()
        {
            if (this.CustomBorderStyle != CustomBorderStyle.None)
            {
                int l = this.Padding.Left <= 0 ? 1 : this.Padding.Left;
                int r = this.Padding.Right <= 0 ? 1 : this.Padding.Right;
                int t = this.Padding.Top <= 0 ? 1 : this.Padding.Top;
                int b = this.Padding.Bottom <= 0 ? 1 : this.Padding.Bottom;

                base.Padding = new Padding(l, t, r, b);
            }
        }

        /// <summary>
        /// 获取主体内容高度
        /// </summary>
        /// <returns>主体内容高度</returns>
        private int GetContentHeight()
        {
            // Only the first body control is measured; ResetHeight calls this only after checking
            // that the body isn't empty.
            Control ctrl = this.bannerBody.Controls[0];

            string ctrlName = ctrl.GetType().Name;
            int preferHeight = 0;
            // Matched on the short runtime type name, so any other type, including a subclass with
            // another name, gives 0 and a zero-height body.
            switch (ctrlName)
            {
                case "CheckBoxListEx":
                    // Content height plus the body's vertical padding, e.g. 100 + 2 + 2 = 104.
                    preferHeight = (ctrl as Default.CheckBoxList.CheckBoxListEx).GetContentHeight() + this.bannerBody.Padding.Top + this.bannerBody.Padding.Bottom;
                    break;
                case "TreeViewEx":
                    preferHeight = (ctrl as TreeViewEx).ResetToFitHeight() + this.bannerBody.Padding.Top + this.bannerBody.Padding.Bottom;
                    break;
            }

            return preferHeight;
        }

        /// <summary>
        /// 刷新块体
        /// </summary>
        private void RefreshBody()
        {
            // Draws with a Graphics made here rather than during painting, so the drawing lasts
            // only until the next repaint of the body, whose paint handler calls this again.
            Graphics g = this.bannerBody.CreateGraphics();
            if (this.bannerBody.Controls.Count == 0)
            {
                SolidBrush brh = new SolidBrush(Color.Silver);
                float y = g.MeasureString(this.m_emptyText, this.Font).Height;
                // Centres the text vertically: a 20-pixel body with a 12-pixel line gives y1 = 4;
                // x is fixed at 2, and the block's Font is used, not the body's.
                float y1 = (this.bannerBody.Height - y) / 2;
                g.DrawString(this.m_emptyText, this.Font, brh, 2, y1);
                brh.Dispose();
            }

            if (this.lblTitle.IsCollapsed == false)
            {
                // 绘制底部分割线
                Pen p = new Pen(this.lblTitle.SplitLineColor);
                // Bottom line on the body's last pixel row, across the block's full width, drawn
                // only while the block is expanded.
                Point p1 = new Point(0, this.bannerBody.Height - 1);
                Point p2 = new Point(this.Width, this.bannerBody.Height - 1);
                g.DrawLine(p, p1, p2);
                p.Dispose();
            }

            g.Dispose();
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化界面组件
        /// </summary>
        private void InitializeComponent()
        {
            BorderParameters borderParameters1 = new BorderParameters();
            this.bannerHead = new Panel();
            this.bannerAction = new Panel();
            this.bannerFooter = new Panel();
            this.bannerBody = new Panel();
            this.toolbar = new ToolbarEx();
            this.spLine = new LineSpeator();
            this.lblTitle = new CollapseLabel();
            this.bannerHead.SuspendLayout();
            this.bannerAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerHead
            // 
            this.bannerHead.Controls.Add(this.lblTitle);
            this.bannerHead.Dock = DockStyle.Top;
            this.bannerHead.Location = new Point(0, 0);
            this.bannerHead.Margin = new Padding(0);
            this.bannerHead.Name = "bannerHead";
            this.bannerHead.Size = new Size(393, 30);
            this.bannerHead.TabIndex = 4;
            // 
            // bannerAction
            // 
            this.bannerAction.Controls.Add(this.toolbar);
            this.bannerAction.Controls.Add(this.spLine);
            this.bannerAction.Dock = DockStyle.Top;
            this.bannerAction.Location = new Point(0, 30);
            this.bannerAction.Name = "bannerAction";
            this.bannerAction.Size = new Size(393, 24);
            this.bannerAction.TabIndex = 6;
            // 
            // bannerFooter
            // 
            this.bannerFooter.Dock = DockStyle.Bottom;
            this.bannerFooter.Location = new Point(0, 362);
            this.bannerFooter.Name = "bannerFooter";
            this.bannerFooter.Padding = new Padding(0, 1, 0, 0);
            this.bannerFooter.Size = new Size(393, 22);
            this.bannerFooter.TabIndex = 7;
            this.bannerFooter.Visible = false;
            this.bannerFooter.Paint += new PaintEventHandler(this.bannerFooter_paint);
            // 
            // bannerBody
            // 
            this.bannerBody.BackColor = Color.White;
            this.bannerBody.Dock = DockStyle.Fill;
            this.bannerBody.Location = new Point(0, 54);
            this.bannerBody.Name = "bannerBody";
            this.bannerBody.Size = new Size(393, 308);
            this.bannerBody.TabIndex = 8;
            this.bannerBody.Paint += new PaintEventHandler(this.bannerBody_paint);
            // 
            // toolbar
            // 
            this.toolbar.AutoSize = false;
            this.toolbar.BackColor = SystemColors.Control;
            this.toolbar.Dock = DockStyle.Fill;
            this.toolbar.IsClearTail = true;
            this.toolbar.Location = new Point(0, 0);
            this.toolbar.Name = "toolbar";
            this.toolbar.Size = new Size(393, 22);
            this.toolbar.TabIndex = 0;
            this.toolbar.Text = "toolStrip1";
            // 
            // spLine
            // 
            this.spLine.Direction = SplitLineDirection.Horizontal;
            this.spLine.Dock = DockStyle.Bottom;
            this.spLine.LineColorA = Color.WhiteSmoke;
            this.spLine.LineColorB = Color.Gainsboro;
            this.spLine.LinePattern = null;
            this.spLine.Location = new Point(0, 22);
            this.spLine.Name = "spLine";
            this.spLine.OffsetLength = 0;
            this.spLine.ShadowColor = Color.Empty;
            this.spLine.ShadowType = SplitShadowType.None;
            this.spLine.ShadowWidth = 0;
            this.spLine.Size = new Size(393, 2);
            this.spLine.TabIndex = 20;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = Color.Transparent;
            borderParameters1.BackColor = Color.White;
            borderParameters1.Color = Color.Silver;
            borderParameters1.Height = 0;
            borderParameters1.OffsetX = 0;
            borderParameters1.OffsetY = 0;
            borderParameters1.Radius = 8;
            borderParameters1.Visible = false;
            borderParameters1.Width = 0;
            this.lblTitle.BorderParameters = borderParameters1;
            this.lblTitle.CollapseIcon = CollapseIconType.None;
            this.lblTitle.CollapseIconOffsetX = -5;
            this.lblTitle.CollapseIconOffsetY = 0;
            this.lblTitle.CollapseIconPosition = CollapseIconPosition.Left;
            this.lblTitle.Dock = DockStyle.Fill;
            this.lblTitle.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Format = null;
            this.lblTitle.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblTitle.Index = 0;
            this.lblTitle.IsCanMoveForm = false;
            this.lblTitle.IsCollapsed = true;
            this.lblTitle.IsShowSplitLine = true;
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.OffsetX = 0;
            this.lblTitle.OffsetY = 0;
            this.lblTitle.ParentObject = null;
            this.lblTitle.Size = new Size(393, 30);
            this.lblTitle.SplitLineColor = Color.Gainsboro;
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "   ";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTitle.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblTitle.TitleIcon = BlockTitleIconType.None;
            this.lblTitle.SizeChanged += new EventHandler(this.lblTitle_sizeChanged);
            // 
            // BlockBase
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.bannerBody);
            this.Controls.Add(this.bannerFooter);
            this.Controls.Add(this.bannerAction);
            this.Controls.Add(this.bannerHead);
            this.Name = "BlockBase";
            this.Size = new Size(393, 384);
            this.bannerHead.ResumeLayout(false);
            this.bannerAction.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
