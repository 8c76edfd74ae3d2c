/*
 * A label that paints its own text, an optional bottom split line and a collapse arrow, and flips
 * a collapsed flag on every click. OnPaint hands off to Draw, which builds the whole picture on an
 * offscreen bitmap. Inside Draw, GetLocation places the text from TextAlign and the offsets, and
 * GetCollapseIcon picks the arrow image from CollapseIcon and IsCollapsed. A click toggles
 * IsCollapsed and, when an arrow type is set, raises AfterStatusChanged with ParentObject as the
 * sender so the owner can lay itself out again.
 */
namespace Microsoft.WinControls.Base
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using Microsoft.WinControls.Common;

    #region CollapseLabel
    /// <summary>
    /// 可以折叠的label.
    /// </summary>
    public class CollapseLabel : SysLabel
    {
        private BlockTitleIconType m_titleIcon;
        private Int32 m_offsetX;
        private Int32 m_offsetY;
        private CollapseIconType m_collapseIcon;
        private CollapseIconPosition m_collapseIconPosition;
        /// <summary>
        /// The default of -5 moves the arrow 5 px left of its computed spot; with Right position
        /// and a 9 px icon on a 200 px label, 189 becomes 184.
        /// </summary>
        private Int32 m_collapseIconOffseX = -5;
        private Int32 m_collapseIconOffseY = 0;
        private Boolean m_isCollapsed;
        private Color m_splitLineColor = Color.FromArgb(230, 230, 230);
        private Boolean m_isShowSplitLine;
        /// <summary>
        /// Handed to AfterStatusChanged as the sender in place of the label itself, so handlers
        /// receive whatever object was stored here, possibly null.
        /// </summary>
        private Object m_parentObject;

        /// <summary>
        /// 折叠状态改变后事件.
        /// </summary>
        public EventHandler AfterStatusChanged;

        /// <summary>
        /// 构造方法
        /// </summary>
        public CollapseLabel()
        {
            // ResizeRedraw repaints the whole control on resize, which the right-aligned arrow and
            // centered text depend on because their positions derive from Width.
            SetStyle(ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// 标头图标.
        /// </summary>
        public BlockTitleIconType TitleIcon
        {
            get { return this.m_titleIcon; }
            set { this.m_titleIcon = value; }
        }

        /// <summary>
        /// 横坐标偏移距离
        /// </summary>
        public Int32 OffsetX
        {
            get { return m_offsetX; }
            set { m_offsetX = value; }
        }

        /// <summary>
        /// 纵坐标偏移距离
        /// </summary>
        public Int32 OffsetY
        {
            get { return m_offsetY; }
            set { m_offsetY = value; }
        }

        /// <summary>
        /// 指定是否显示分割线.
        /// </summary>
        public Boolean IsShowSplitLine
        {
            get { return m_isShowSplitLine; }
            set { m_isShowSplitLine = value; }
        }

        /// <summary>
        /// 分割线颜色.
        /// </summary>
        public Color SplitLineColor
        {
            get { return m_splitLineColor; }
            set { m_splitLineColor = value; }
        }

        /// <summary>
        /// 折叠小图标.
        /// </summary>
        public CollapseIconType CollapseIcon
        {
            get { return this.m_collapseIcon; }
            set { this.m_collapseIcon = value; }
        }

        /// <summary>
        /// 小图标显示位置.
        /// </summary>
        public CollapseIconPosition CollapseIconPosition
        {
            get { return this.m_collapseIconPosition; }
            set { this.m_collapseIconPosition = value; }
        }

        /// <summary>
        /// 小图标显示位置横坐标偏移.
        /// </summary>
        public Int32 CollapseIconOffsetX
        {
            get { return this.m_collapseIconOffseX; }
            set { this.m_collapseIconOffseX = value; }
        }

        /// <summary>
        /// 小图标显示位置纵坐标偏移.
        /// </summary>
        public Int32 CollapseIconOffsetY
        {
            get { return this.m_collapseIconOffseY; }
            set { this.m_collapseIconOffseY = value; }
        }

        /// <summary>
        /// 是否折叠.
        /// </summary>
        public Boolean IsCollapsed
        {
            get { return this.m_isCollapsed; }
            set { this.m_isCollapsed = value; }
        }

        /// <summary>
        /// 父对象，父对象会调用自动布局算法.
        /// 此对象本应该写成parent, 但为了区分.net中的Parent,故增加此属性.
        /// </summary>
        public Object ParentObject
        {
            get { return this.m_parentObject; }
            set { this.m_parentObject = value; }
        }

        /// <summary>
        /// 处理鼠标单击事件.
        /// </summary>
        /// <param name="e">传入参数.</param>
        override protected void OnClick(EventArgs e)
        {
            // IsCollapsed is toggled even when CollapseIcon is None; only the event is held back
            // in that case.
            base.OnClick(e);

            //重设置isCollapse..
            this.IsCollapsed = !this.IsCollapsed;

            // fire collapse status changed event.then,the parent object will be done something.
            if ((!this.CollapseIcon.Equals(CollapseIconType.None)) && this.AfterStatusChanged != null)
            {
                this.AfterStatusChanged(this.ParentObject, e);
            }
        }

        override protected void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            this.Draw(e);
        }

        /// <summary>
        /// Composes everything onto a bitmap first, then copies it to the real surface in one
        /// DrawImage, so the background, line, text and arrow appear together.
        /// </summary>
        private void Draw(PaintEventArgs _esrc)
        {
            // The bitmap matches the control size; a zero Width or Height makes the Bitmap
            // constructor throw.
            Bitmap drawingBmp = new Bitmap(this.Width, this.Height);
            Graphics g = Graphics.FromImage(drawingBmp);

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

            // A fresh PaintEventArgs whose clip covers the whole bitmap, so the background is
            // painted over the full area, not just the invalidated part.
            PaintEventArgs e = new PaintEventArgs(g, new Rectangle(0, 0, this.Width, this.Height));

            //绘制背景.
            base.OnPaintBackground(e);

            //绘制分割线.
            if (this.IsShowSplitLine)
            {
                Pen gridPen = new Pen(this.SplitLineColor);
                // Drawn on the last pixel row (Height - 1) so it stays inside the control.
                g.DrawLine(gridPen, 0, this.Height - 1, this.Width, this.Height - 1);
            }

            //生成标头图标
            Bitmap titleIcon = this.GetTitleIcon();

            //计算坐标
            Point point = this.GetLocation(g, titleIcon);

            SizeF textSize = g.MeasureString(this.Text, this.Font);
            // GetTitleIcon returns null, so this branch is skipped and the text starts at point.X.
            if (titleIcon != null)
            {
                Int32 fromX = point.X;
                // The cast applies before the division: text height 16.5 and icon height 9 give
                // (Int32)7.5 = 7, then 7 / 2 = 3.
                Int32 fromY = point.Y + (Int32)(textSize.Height - titleIcon.Height) / 2;
                g.DrawImage(titleIcon, fromX, fromY);
            }

            // 绘制标头文字.
            Int32 drawFromX = (titleIcon != null) ? (point.X + titleIcon.Width) : point.X;
            Int32 drawFromY = point.Y + this.OffsetY;

            Brush brush = new SolidBrush(this.ForeColor);
            g.DrawString(this.Text, this.Font, brush, (Single)drawFromX, (Single)drawFromY);

            //绘制折叠/收起标记.
            Bitmap collapseIcon = this.GetCollapseIcon();
            if (collapseIcon != null)
            {
                // Right places the arrow 2 px from the right edge, any other position 2 px from
                // the left; Width 200 with a 9 px icon gives 189.
                Int32 fromX = (this.CollapseIconPosition == CollapseIconPosition.Right)
                                ? (this.Width - collapseIcon.Width - 2)
                                : 2;

                // The arrow is centered against the text height, not the control height; text 17
                // and icon 9 give point.Y + 4.
                Int32 fromY = point.Y + (Int32)(textSize.Height - collapseIcon.Height) / 2;

                g.DrawImage(collapseIcon, (fromX + this.CollapseIconOffsetX), fromY + this.CollapseIconOffsetY);
            }

            _esrc.Graphics.DrawImage(drawingBmp, 0, 0);
            g.Dispose();
            drawingBmp.Dispose();
        }

        /// <summary>
        /// Chooses the column from the TextAlign name by substring ("left", then "center", else
        /// right) and the row likewise ("top", "middle", else bottom). OffsetX and OffsetY are
        /// added in every branch.
        /// </summary>
        private Point GetLocation(Graphics _g, Image _img)
        {
            String alignString = this.TextAlign.ToString().ToLower();

            SizeF textSize = _g.MeasureString(this.Text, this.Font);
            Int32 titleIconWidth = 0;   //标头图标宽度

            if (_img != null)
            {
                titleIconWidth = _img.Width;
            }

            Int32 x = 0;

            if (alignString.IndexOf("left") >= 0)
            {
                x = this.OffsetX;
            }
            else if (alignString.IndexOf("center") >= 0)
            {
                // Example: Width 200, text 80 wide, no icon, OffsetX 0 gives (200 - 80) / 2 = 60.
                x = ((Int32)(this.Width - textSize.Width - titleIconWidth)) / 2 + this.OffsetX;
            }
            else
            {
                x = (Int32)(this.Width - textSize.Width - titleIconWidth) + this.OffsetX;
            }

            // Any x left of the control or past its width falls back to 0, e.g. a 250 px text
            // right-aligned in 200 px.
            if (x < 0 || x > this.Width)
            {
                x = 0;
            }

            Int32 y = 0;

            if (alignString.IndexOf("top") >= 0)
            {
                y = this.OffsetY;
            }
            else if (alignString.IndexOf("middle") >= 0)
            {
                y = ((Int32)(this.Height - textSize.Height)) / 2 + this.OffsetY;
            }
            else
            {
                y = (Int32)(this.Height - textSize.Height) + this.OffsetY;
            }

            // y is clamped only at the top; a large positive value is kept.
            if (y < 0)
            {
                y = 0;
            }

            return new Point(x, y);
        }

        /// <summary>
        /// Always null, so no title icon is ever drawn whatever TitleIcon holds.
        /// </summary>
        private Bitmap GetTitleIcon()
        {
            return null;
        }

        private Bitmap GetCollapseIcon()
        {
            Bitmap image = null;

            // CharArrow and DefaultArrow give the same images: left when collapsed, down when
            // expanded. Any other value, such as None, leaves image null and no arrow is drawn.
            switch (this.CollapseIcon)
            {
                case CollapseIconType.CharArrow:
                    image = (this.IsCollapsed)
                                ? Microsoft.WinControls.Properties.Resources.arrow_s1_left
                                : Microsoft.WinControls.Properties.Resources.arrow_s1_down;
                    break;

                case CollapseIconType.DefaultArrow:
                    image = (this.IsCollapsed)
                                ? Microsoft.WinControls.Properties.Resources.arrow_s1_left
                                : Microsoft.WinControls.Properties.Resources.arrow_s1_down;
                    break;
            }

            if (image == null)
            {
                return null;
            }

            return GraphicsTool.GetTransparentBackgroundImage(image);
        }
    }

    #endregion
}
