/*
 * Draws a flat, rounded button entirely by itself. OnPaint skips the stock painting, and DrawFace
 * composes the face in an offscreen bitmap: it fills the background with the parent's color and
 * fills the rounded outline with the disabled, focused, mouse-over or normal color. It then draws
 * the image, the text and a triangular corner badge before copying the bitmap to the screen. A
 * second badge, a LabelCircle showing Tip.Count, lives as a sibling in the parent and is moved to
 * the button's top-right corner when focus, location or the count changes. TipConfig and
 * CornerTipConfig hold both badges' settings and repaint their button when the count or value is
 * set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
namespace Microsoft.WinControls.Default.Buttons
{
    public class ButtonEx : Button
    {
        public ButtonEx()
        {
            // Flat is required, because DrawFace draws nothing for any other FlatStyle.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            FlatStyle = FlatStyle.Flat;
            // Replaces the parent-less configs from the field initializers with ones bound to this
            // button, so setting Tip.Count or CornerTip.Value repaints it.
            this.m_tip = new TipConfig(this);
            this.m_cornerTip = new CornerTipConfig(this);
        }

        #region variable

        AnchorStyles m_borderAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

        Color m_borderColor = Color.Silver;

        Color m_focusForeColor = Color.White;
        Color m_focusBackColor = Color.FromArgb(202, 223, 224);
        Color m_focusBorderColor = Color.Empty;

        Color m_mouseOverForeColor = Color.White;
        Color m_mouseOverBackColor = Color.FromArgb(202, 223, 224);
        Color m_mouseOverBorderColor = Color.Empty;

        Color m_disableForeColor = SystemColors.GrayText;
        Color m_disabledBackColor = Color.FromArgb(210, 210, 210);
        Color m_disabledBorderColor = Color.Silver;

        bool m_isProcessTransparentBackground = true;
        bool m_isProcessImageWhenDisable = true;
        int m_imageGrayLevelWhenDisable = 60;
        int m_radius = 8;

        System.Drawing.Text.TextRenderingHint m_textRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

        TipConfig m_tip = new TipConfig(null);

        CornerTipConfig m_cornerTip = new CornerTipConfig(null);

        /// <summary>
        /// True by default, so the mouse-over colors are skipped unless this is turned off. The
        /// one-pixel hover shift of text and image still follows m_isIn.
        /// </summary>
        bool m_ignoreMouseOver = true;

        bool m_isIgnoreEnter = false;
        bool m_isFocused = false;
        /// <summary>
        /// Set by OnMouseEnter and cleared by OnMouseLeave. It selects the hover colors and shifts
        /// text and image by one pixel.
        /// </summary>
        bool m_isIn = false;
        bool m_isCallMouseDownWhenEnter = true;

        /// <summary>
        /// Captured from Image the first time DrawFace sees one. Enabled paints draw this bitmap
        /// directly, and DrawFace never disposes it.
        /// </summary>
        Bitmap m_img;

        /// <summary>
        /// Created by CreateTip and added to the parent's controls, not to this button, so it can
        /// overlap the button's corner.
        /// </summary>
        LabelCircle m_tipButton;

        public MouseEventHandler TipMouseDown;
        #endregion
        #region keyboard

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (this.IsCallMouseDownWhenEnter)
                    UIAssistor.CallEvent(this, null, "EventMouseDown", null); //检测元素的其他事件，类似于模拟标准的mousedown事件

                // Return is marked handled and never reaches base.OnKeyUp, whether or not the
                // mouse-down is simulated. Other keys go to the base class.
                e.Handled = true;
            }
            else
                base.OnKeyUp(e);
        }
        #endregion

        #region mouse event

        protected override void OnMouseEnter(EventArgs e)
        {
            m_isIn = true;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            m_isIn = false;
            base.OnMouseLeave(e);
            // Repaints at once so the hover colors and the one-pixel shift disappear when the
            // pointer leaves.
            Refresh();
        }

        #endregion

        #region control event

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // The flag is set before ResetTip because ResetTip picks the tip label's ClipBackColor
            // from it.
            m_isFocused = true;
            ResetTip();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            m_isFocused = false;
            ResetTip();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Refresh();
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            // The tip label sits in the parent's coordinates, so it has to follow the button after
            // a move. UIAssistor is asked to run ResetTip with a delay of 100.
            UIAssistor.AsyncCall(this, "ResetTip", null, 100);
            Refresh();
        }

        /// <summary>
        /// 使控件的isEnabled属性改变时，强制引发重绘
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Refresh();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // With IsIgnoreEnter set, Return is swallowed here, and neither base.OnKeyDown nor a
            // KeyPress follows. OnKeyUp still sees the release.
            if (e.KeyCode == Keys.Return && this.IsIgnoreEnter)
                e.SuppressKeyPress = true;
            else
                base.OnKeyDown(e);
        }
        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            // Syncs the tip label with Tip.Count on every paint. This is what hides it after Count
            // is set to 0, since the Count setter only refreshes for positive values.
            if (m_tipButton != null)
                m_tipButton.Visible = m_tip.Count > 0;

            // base.OnPaint is never called, so the stock face is never drawn. Without a parent
            // nothing is drawn, because DrawFace reads Parent.BackColor. Exceptions thrown while
            // drawing are discarded, leaving that paint incomplete.
            if (this.Parent != null)
            {
                try
                {
                    DrawFace(e);
                }
                catch
                {
                }
            }
        }

        #region private function

        void tip_mousedown(object sender, MouseEventArgs e)
        {
            // Raised with this button as sender, so handlers see the button, not the tip label.
            if (TipMouseDown != null)
                TipMouseDown(this, e);
        }

        #endregion

        #region interface
        public void AsyncSetFocus(int _timeSpan = 25)
        {
            // Focuses now and asks UIAssistor to focus again after _timeSpan and after twice that;
            // with the default 25 the retries come at 25 and 50.
            this.Focus();
            UIAssistor.AsyncSetFocus(this, _timeSpan);
            // 对于两个旗鼓相当的控件，来回切换时有时上一控件会不释放焦点，故再次判断    
            UIAssistor.AsyncSetFocus(this, 2 * _timeSpan); //_timeSpan主要是针对快速按钮双击
        }

        public void InitFace()
        {
            // The tip label is created only at run time, only when IsShowTip is set, and only
            // once. Parent must already be set, because CreateTip adds the label to it.
            if (!DesignMode)
            {
                if (this.IsShowTip)
                {
                    if (m_tipButton == null)
                        CreateTip();
                }
            }
        }

        internal void RefreshFace()
        {
            // Called by TipConfig.Count when the count becomes positive: the tip label is moved
            // and relabelled, then the button repaints.
            ResetTip();
            Refresh();
        }
        #endregion

        #region Draw

        /// <summary>
        /// 美化按钮
        /// </summary>
        /// <param name="_esrc"></param>
        protected void DrawFace(PaintEventArgs _esrc)
        {
            if (this.FlatStyle != FlatStyle.Flat)
                return;

            // All drawing goes to this bitmap and reaches the screen in one DrawImage at the end,
            // so no half-finished step is ever shown.
            Bitmap bitmapbg = new Bitmap(this.Width, this.Height);
            Graphics g = Graphics.FromImage(bitmapbg);
            g.SmoothingMode = SmoothingMode.HighQuality;   // 地图保存高质量
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

            // This wrapper's ClipRectangle is the whole button. Every later use of e.ClipRectangle
            // therefore measures the full face, not the invalidated region.
            PaintEventArgs e = new PaintEventArgs(g, new Rectangle(0, 0, Width, Height));

            // 矫平背景            
            SolidBrush backgroundBursh = new SolidBrush(Parent.BackColor);
            // Starts at -2 with size Width+2 by Height+2, so it still ends at Width and Height.
            // For a 100 x 30 button it covers the bitmap exactly.
            Rectangle bgrect = new Rectangle(-2, -2, Width + 2, Height + 2);
            g.FillRectangle(backgroundBursh, bgrect);
            backgroundBursh.Dispose();

            Color _foreColor = this.ForeColor;
            // _width holds the fill color. The first matching state wins: disabled, then focused
            // unless IgnoreFocused, then hovered unless IgnoreMouseOver, otherwise the normal
            // colors.
            Color _width = this.BackColor;
            Color _borderColor = BorderColor;
            if (!Enabled)
            {
                _foreColor = DisableForeColor;
                _width = DisabledBackColor;
                _borderColor = DisabledBorderColor;
            }
            else if (!IgnoreFocused && Focused)
            {
                _foreColor = FocusForeColor;
                _width = FocusBackColor;
                _borderColor = FocusBorderColor;
            }
            else if (!IgnoreMouseOver && m_isIn)
            {
                _foreColor = MouseOverForeColor;
                _width = MouseOverBackColor;
                _borderColor = MouseOverBorderColor;
            }

            // One pixel smaller than the control, so the right and bottom edges of the outline
            // stay inside the bitmap.
            Rectangle rectBorder = new Rectangle(0, 0, Width - 1, Height - 1);
            ArcArgsData arc = GraphicsTool.ConvertToArcArguments(ArcAnchor, Radius);
            GraphicsPath capsule = BorderTool.GetArcBorderPath(rectBorder, arc);
            SolidBrush backBrush = new SolidBrush(_width);
            g.FillPath(backBrush, capsule);
            backBrush.Dispose();
            capsule.Dispose();
            // The border is traced from e.ClipRectangle, the full bounds, while the fill above
            // used rectBorder.
            BorderTool.DrawArcBorder(e.Graphics, e.ClipRectangle, _borderColor, arc);

            // 圆角高度不够时
            if (this.Height / 2 < Radius && !IsIgnoreBrushBorder)
            {
                // Example: Height 14 and Radius 8 give 7 < 8, so the corners cannot fit. Two-pixel
                // lines in the parent's color then cover the left and right edges unless
                // IsIgnoreBrushBorder is set.
                Pen p4Clear = new Pen(Parent.BackColor, 2);
                e.Graphics.DrawLine(p4Clear, e.ClipRectangle.Left, e.ClipRectangle.Top, e.ClipRectangle.Left, e.ClipRectangle.Height);   // 左边(紧贴圆角)
                e.Graphics.DrawLine(p4Clear, e.ClipRectangle.Width - 1, e.ClipRectangle.Top, e.ClipRectangle.Width - 1, e.ClipRectangle.Height);   // 右边
                p4Clear.Dispose();
            }

            // 隐藏竖直边
            if (IsHideVriticalBorder)
            {
                // The pen takes the button's own BackColor, not the parent's, and covers only the
                // outermost left and right pixel columns.
                Pen p4Clear = new Pen(this.BackColor, 1);
                e.Graphics.DrawLine(p4Clear, e.ClipRectangle.Left, e.ClipRectangle.Top, e.ClipRectangle.Left, e.ClipRectangle.Height);   // 左边(紧贴图形)
                e.Graphics.DrawLine(p4Clear, e.ClipRectangle.Width - 1, e.ClipRectangle.Top, e.ClipRectangle.Width - 1, e.ClipRectangle.Height);   // 右边
                p4Clear.Dispose();
            }

            #region image
            if (Image != null)
            {
                var imgArea = GetImageArea(e);
                if (m_img == null) // 原始图像只处理一次
                    m_img = this.Image as Bitmap;

                // 禁用时展示黑白图像
                Bitmap img = Image.Copy() as Bitmap;
                Bitmap imgCopy = img;
                // 装载不能放在构造函数中，此时image无初始值
                img = this.Enabled ? m_img : GraphicsTool.GetDisableImage(img, false, m_imageGrayLevelWhenDisable);
                imgCopy?.Dispose();

                // 透明色背景
                if (IsProcessTransparentBackground)
                {
                    Bitmap imgSrc = img;
                    img = GraphicsTool.GetTransparentBackgroundImage(img);
                    // The bitmap being replaced is disposed unless it is the cached m_img, which
                    // later paints still need.
                    if (imgSrc != m_img)
                        imgSrc.Dispose();
                }

                // Only Left and Top of this rectangle are used; GetImageArea returns the button's
                // size as its width and height.
                e.Graphics.DrawImage(img, imgArea.Left, imgArea.Top);
                // m_img is the button's own Image and stays; every other bitmap here was made for this paint.
                if (img != m_img)
                    img.Dispose();
            }
            #endregion

            #region string
            // GetStringArea sets the vertical position of the text, and GetStringFormat sets its
            // horizontal alignment.
            Rectangle strArea = GetStringArea(e);
            StringFormat stringFormat = GetStringFormat();

            e.Graphics.TextRenderingHint = this.TextRenderingHint;
            SolidBrush foreBrush = new SolidBrush(_foreColor);
            e.Graphics.DrawString(this.Text, this.Font, foreBrush, strArea, stringFormat);
            foreBrush.Dispose();
            stringFormat.Dispose();
            #endregion

            #region Corner tip
            // Drawn on the offscreen graphics after the text, so the badge covers whatever lies
            // beneath it in the top-right corner.
            DrawCornerTip(g);
            #endregion

            //输出
            _esrc.Graphics.DrawImage(bitmapbg, 0, 0);
            g.Dispose();
            bitmapbg.Dispose();
        }

        /// <summary>
        /// 展现角标
        /// </summary>
        /// <param name="_g"></param>
        void DrawCornerTip(Graphics _g)
        {
            CornerTipConfig _cornerTip = this.CornerTip;
            // The badge is drawn only when Value reaches MinValue. With the defaults, Value 0 and
            // MinValue 99, nothing is drawn; Value 120 draws it.
            if (_cornerTip != null && _cornerTip.Value >= _cornerTip.MinValue)
            {
                var anchor = AnchorStyles.Top;
                // The badge hugs the top-right corner: an 80-wide button with the default 25 x 20
                // badge gets x 55 to 80 and y 0 to 20.
                int x = Width - _cornerTip.Width;
                int y = 0;

                Rectangle area = new Rectangle(x, y, _cornerTip.Width, _cornerTip.Height);
                ArcArgsData arc = GraphicsTool.ConvertToArcArguments(anchor, this.Radius);
                arc.Shape = "triangle";   // 三角形
                GraphicsPath capsule = BorderTool.GetArcBorderPath(area, arc);

                Color backColor = _cornerTip.BackColor;
                SolidBrush backBrush = new SolidBrush(backColor);
                _g.FillPath(backBrush, capsule);
                backBrush.Dispose();
                capsule.Dispose();

                SizeF szi = _g.MeasureString(_cornerTip.Value.ToString(), _cornerTip.Font);
                // Centers the number, then pushes it right by a quarter of the badge width using
                // integer division. Example: width 25 and text 14 wide give 5.5 + 6 - 1 = 10.5. A
                // negative result is clamped to 0.
                float _offseX = (_cornerTip.Width - szi.Width) / 2 + _cornerTip.Width / 4 - 1;
                int _offseY = -2;
                _offseX = _offseX < 0 ? 0 : _offseX;
                SolidBrush foreBrush = new SolidBrush(_cornerTip.ForeColor);
                _g.DrawString(_cornerTip.Value.ToString(),
                   _cornerTip.Font,
                   foreBrush,
                   new PointF(x + _offseX + _cornerTip.OffseX, y + _offseY + _cornerTip.OffsetY));
                foreBrush.Dispose();
            }
        }
        /// <summary>
        /// 获取字符串格式
        /// </summary>
        /// <returns></returns>
        StringFormat GetStringFormat()
        {
            // Only the horizontal part of TextAlign is used. LineAlignment keeps its default, and
            // the vertical position comes from GetStringArea.
            StringFormat stringFormat = new StringFormat();
            switch (this.TextAlign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    stringFormat.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    stringFormat.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    stringFormat.Alignment = StringAlignment.Far;
                    break;
            }

            return stringFormat;
        }

        /// <summary>
        /// 文字区域
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        Rectangle GetStringArea(PaintEventArgs e)
        {
            // mouseover时向右，向下移动一个像素、
            int _x = m_isIn && !IgnoreMouseOverOffset ? 1 : 0;
            int _y;

            // 初始文字居中显示
            Rectangle clip = e.ClipRectangle;
            int _height = clip.Height;
            SizeF szString = e.Graphics.MeasureString(this.Text, this.Font);
            // Example: a 30-high button and text measuring 17 give (30 - 17) / 2 - 1 = 5. Hovering
            // makes it 6, TextOffsetY is added, and the result never goes below 0.
            _y = (_height - (int)szString.Height ) / 2 -1/*-1补偿*/;

            _y = m_isIn && !IgnoreMouseOverOffset ? _y + 1 : _y;    // 鼠标在按钮上方时
            _y += this.TextOffsetY;  // 向上或向下偏移
            _y = _y < 0 ? 0 : _y;

            clip = e.ClipRectangle;
            int _width = clip.Width - 2;
            // The text rectangle is 2 pixels narrower than the button and keeps the full height,
            // starting at the computed top.
            return new Rectangle(_x + this.TextOffsetX, _y, _width, e.ClipRectangle.Height);
        }

        /// <summary>
        /// image资源区域
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        Rectangle GetImageArea(PaintEventArgs e)
        {
            // The ImageAlign name is searched for Left, Right, Top and Bottom, so each of its nine
            // values falls into one of three columns and one of three rows.
            var strAlign = this.ImageAlign.ToString();
            SizeF szString = string.IsNullOrEmpty(this.Text) ? new SizeF(0, 0) : e.Graphics.MeasureString(this.Text, this.Font);

            #region X
            int _x = 0;

            // left不处理
            if (strAlign.IndexOf("Left") < 0)
            {
                // right
                if (strAlign.IndexOf("Right") >= 0)
                    _x = this.Width - this.Image.Width - 2;
                else    // Center,默认
                {
                    // 单独时，无需考虑字符宽度
                    if (this.IsAloneLayoutImage)
                        _x = (this.Width - this.Image.Width) / 2;
                    else
                        _x = (this.Width - this.Image.Width - (int)szString.Width) / 2;
                }
            }

            // Example: width 100, image 16, text 40 wide, centered and not alone: (100 - 16 - 40)
            // / 2 = 22, minus 9 for the text gives 13 before ImageOffsetX. With no text or with
            // IsAloneLayoutImage, the 9 is not subtracted.
            _x = _x + ImageOffsetX - (string.IsNullOrEmpty(this.Text) || this.IsAloneLayoutImage ? 0 : 9);  // -9
            _x = _x < 0 ? 0 : _x;
            #endregion

            #region Y
            int _y = 0;
            // Top 不处理
            if (strAlign.IndexOf("Top") < 0)
            {
                if (strAlign.IndexOf("Bottom") >= 0)
                    _y = this.Height - this.Image.Height - 2;
                else    // middle
                    _y = (this.Height - this.Image.Height) / 2;
            }

            // Example: height 30, image 16, middle: (30 - 16) / 2 = 7, then 5 after the fixed -2,
            // plus ImageOffsetY, never below 0.
            _y = _y + ImageOffsetY - 2;
            _y = _y < 0 ? 0 : _y;
            #endregion

            // 鼠标在按钮上方时
            if (m_isIn)
            {
                // Unlike the text shift, this hover shift ignores IgnoreMouseOverOffset.
                _x++;
                _y++;
            }

            return new Rectangle(_x, _y, this.Width, this.Height);
        }

        #endregion

        #region Tip

        /// <summary>
        /// 创建角标
        /// </summary>
        public void CreateTip()
        {
            // Font, radius and colors are copied from Tip only here; later changes to them do not
            // reach the label, while ResetTip keeps its text and position current. Parent must not
            // be null.
            LabelCircle lblCircle = m_tipButton = new LabelCircle();
            lblCircle.Visible = false;
            lblCircle.Font = this.Tip.Font;
            lblCircle.Radius = this.Tip.Radius;
            lblCircle.ForeColor = this.Tip.ForeColor;
            lblCircle.BackColor = Color.Transparent;
            lblCircle.CircleColor = this.Tip.BackColor;
            lblCircle.CustomMouseDown = new MouseEventHandler(tip_mousedown);
            Parent.Controls.Add(lblCircle);
        }

        private void ResetTip()
        {
            if (m_tipButton == null)
                return;

            // When the count is 0 or the button has no parent, the label is hidden and the button
            // repaints.
            if (Tip.Count == 0 || this.Parent == null)
            {
                if (m_tipButton != null)
                {
                    m_tipButton.Visible = false;
                    Refresh();
                }
                return;
            }

            // 注：TabPage 中存在两个label，不能共同依附于page上，会在窗口下方多一个label
            LabelCircle lbl = m_tipButton;
            int _width = this.Tip.Radius;

            // Places the circle over the top-right corner in the parent's coordinates. A button at
            // (10, 20), 80 wide, with Radius 8 puts it at (82, 12) before the offsets.
            lbl.Left = this.Left + this.Width - _width + this.Tip.OffseX;
            lbl.Top = this.Top - _width + this.Tip.OffsetY;
            lbl.Text = this.Tip.Count.ToString();
            lbl.Visible = Tip.Count > 0;
            lbl.ClipBackColor = m_isFocused ? FocusBackColor : this.BackColor;  // 设置为按钮背景颜色

            lbl.Text = this.Tip.Count.ToString();
            // Sending the button back lets its sibling label draw on top of it.
            this.SendToBack();
            lbl.Refresh();
        }

        #endregion

        #region Property

        public AnchorStyles ArcAnchor
        {
            get { return this.m_borderAnchor; }
            set { this.m_borderAnchor = value; }
        }

        public Color BorderColor
        {
            get { return this.m_borderColor; }
            set { this.m_borderColor = value; }
        }

        #region Focus & MouseOver

        /// <summary>
        /// False by default, so the focus colors apply unless this is set.
        /// </summary>
        public bool IgnoreFocused { get; set; }

        public bool IgnoreMouseOver
        {
            get { return this.m_ignoreMouseOver; }
            set { this.m_ignoreMouseOver = value; }
        }

        /// <summary>
        /// Stops only the text's hover shift; GetImageArea still shifts the image.
        /// </summary>
        public bool IgnoreMouseOverOffset { get; set; } = false;


        #endregion
        /// <summary>
        /// Centers the image on the whole width and drops the 9-pixel text allowance in
        /// GetImageArea.
        /// </summary>
        public bool IsAloneLayoutImage { get; set; }

        public bool IsIgnoreEnter
        {
            get { return this.m_isIgnoreEnter; }
            set { this.m_isIgnoreEnter = value; }
        }

        public bool IsCallMouseDownWhenEnter
        {
            get { return this.m_isCallMouseDownWhenEnter; }
            set { this.m_isCallMouseDownWhenEnter = value; }
        }
        #region System Property

        // Focused Area
        [Description("Custom")]
        public Color FocusForeColor
        {
            get { return this.m_focusForeColor; }
            set { this.m_focusForeColor = value; }
        }

        [Description("Custom")]
        public Color FocusBackColor
        {
            get { return this.m_focusBackColor; }
            set { this.m_focusBackColor = value; }
        }

        [Description("Custom")]
        public Color FocusBorderColor
        {
            get { return this.m_focusBorderColor; }
            set { this.m_focusBorderColor = value; }
        }

        // MouseOver 
        [Description("Custom")]
        public Color MouseOverForeColor
        {
            get { return this.m_mouseOverForeColor; }
            set { this.m_mouseOverForeColor = value; }
        }

        [Description("Custom")]
        public Color MouseOverBackColor
        {
            get { return this.m_mouseOverBackColor; }
            set { this.m_mouseOverBackColor = value; }
        }

        [Description("Custom")]
        public Color MouseOverBorderColor
        {
            get { return this.m_mouseOverBorderColor; }
            set { this.m_mouseOverBorderColor = value; }
        }

        // Disable
        public Color DisableForeColor
        {
            get { return this.m_disableForeColor; }
            set { this.m_disableForeColor = value; }
        }

        public Color DisabledBackColor
        {
            get { return this.m_disabledBackColor; }
            set { this.m_disabledBackColor = value; }
        }

        public Color DisabledBorderColor
        {
            get { return this.m_disabledBorderColor; }
            set { this.m_disabledBorderColor = value; }
        }
        #endregion

        #region Offset

        public int ImageOffsetX { get; set; }

        public int ImageOffsetY { get; set; }

        public int TextOffsetX { get; set; }

        public int TextOffsetY { get; set; }

        #endregion

        #region Radius

        public int Radius
        {
            get { return this.m_radius; }
            set { this.m_radius = value; }
        }
        #endregion

        public new Image Image
        {
            get { return base.Image; }
            set
            {
                base.Image = value;
                // Repaints at once, so a new image shows without waiting for another invalidation.
                this.Refresh();
            }
        }

        public bool IsProcessTransparentBackground
        {
            get { return this.m_isProcessTransparentBackground; }
            set { this.m_isProcessTransparentBackground = value; }
        }

        public bool IsProcessImageWhenDisable
        {
            get { return this.m_isProcessImageWhenDisable; }
            set { this.m_isProcessImageWhenDisable = value; }
        }

        [Description("值在0-255之间")]
        public int ImageGrayLevelWhenDisable
        {
            get { return this.m_imageGrayLevelWhenDisable; }
            set { this.m_imageGrayLevelWhenDisable = value; }
        }

        public System.Drawing.Text.TextRenderingHint TextRenderingHint
        {
            get { return this.m_textRenderingHint; }
            set { this.m_textRenderingHint = value; }
        }

        #region 角标

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TipConfig Tip
        {
            get { return this.m_tip; }
            set { this.m_tip = value; }
        }

        public bool IsShowTip { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]//必须加这个
        public CornerTipConfig CornerTip
        {
            get { return this.m_cornerTip; }
            set { this.m_cornerTip = value; }
        }


        #endregion

        #region Button Host Propety
        /// <summary>
        /// Aliases FlatStyle and is hidden from the property grid. DrawFace only draws while it is
        /// Flat.
        /// </summary>
        [Browsable(false)]
        public FlatStyle FaltStyle
        {
            get { return this.FlatStyle; }
            set { this.FlatStyle = value; }
        }

        [Browsable(false)]
        public new FlatButtonAppearance FlatAppearance
        {
            get { return base.FlatAppearance; }
        }
        #endregion

        #endregion
        /// <summary>
        /// Turns off the edge repaint that DrawFace does when Height / 2 is less than Radius.
        /// </summary>
        public bool IsIgnoreBrushBorder { get; set; }
        public bool IsHideVriticalBorder { get; set; }
    }

    #region 角标（独立于按钮的control）
    /**
     *  注1：有时角标button上方，不能挂载在form层
     *  注2：循环依赖，犯难，只有继承实现
     */


    public class CornerTipConfig : PropertyBase
    {
        /// <summary>
        /// Null when created by ButtonEx's field initializer; setting Value then repaints nothing.
        /// </summary>
        ButtonEx m_parent = null;

        public CornerTipConfig(ButtonEx _parent)
        {
            m_parent = _parent;
        }

        Color m_foreColor = Color.White;
        /// <summary>
        /// 角标前景色
        /// </summary>
        public Color ForeColor
        {
            get { return m_foreColor; }
            set { m_foreColor = value; }
        }

        Color m_backColor = Color.FromArgb(203, 72, 72);
        /// <summary>
        /// 角标背景色
        /// </summary>
        public Color BackColor
        {
            get { return m_backColor; }
            set { m_backColor = value; }
        }

        Font m_font = new Font("微软雅黑", 9f, FontStyle.Bold);

        public Font Font
        {
            get { return this.m_font; }
            set { this.m_font = value; }
        }

        int m_offseX = 0;
        /// <summary>
        /// 角标水平位置偏移，右上角
        /// </summary>
        public int OffseX
        {
            get { return m_offseX; }
            set { m_offseX = value; }
        }

        int m_offsetY = 0;
        /// <summary>
        /// 角标垂直位置偏移，右上角
        /// </summary>
        public int OffsetY
        {
            get { return m_offsetY; }
            set { m_offsetY = value; }
        }

        int m_width = 25;
        /// <summary>
        /// 角标宽度
        /// </summary>
        public int Width
        {
            get { return m_width; }
            set { m_width = value; }
        }

        int m_height = 20;
        /// <summary>
        /// 角标高度
        /// </summary>
        public int Height
        {
            get { return m_height; }
            set { m_height = value; }
        }

        int m_minValue = 99;
        /// <summary>
        /// Value的最小值，Value小于该值时不展现角标
        /// </summary>
        public int MinValue
        {
            get { return m_minValue; }
            set { m_minValue = value; }
        }

        int m_value;
        /// <summary>
        /// 角标数字
        /// </summary>
        public int Value
        {
            get { return m_value; }
            set
            {
                // Only Value repaints the owning button. Changes to colors, font or size show at
                // its next paint.
                m_value = value;

                if (m_parent != null)
                    m_parent.Refresh();
            }
        }
    }
    #endregion

    #region 角标
    public class TipConfig : PropertyBase
    {
        ButtonEx m_parent = null;
        public TipConfig(ButtonEx _parent)
        {
            m_parent = _parent;
        }

        int m_count = 0;
        /// <summary>
        /// 文本数量
        /// </summary>
        [NotifyParentProperty(true)]
        public int Count
        {
            get { return m_count; }
            set
            {
                m_count = value;
                // Only positive counts refresh the button; a count of 0 is hidden at the button's
                // next paint.
                if (m_parent != null && value > 0)
                    m_parent.RefreshFace();
            }
        }

        Color m_foreColor = Color.White;
        /// <summary>
        /// 前景色
        /// </summary>
        public Color ForeColor
        {
            get { return m_foreColor; }
            set { m_foreColor = value; }
        }

        Color m_backColor = Color.FromArgb(203, 72, 72);
        /// <summary>
        /// 背景色
        /// </summary>
        public Color BackColor
        {
            get { return m_backColor; }
            set { m_backColor = value; }
        }

        Font m_font = new Font("微软雅黑", 9f);
        /// <summary>
        /// 角标
        /// </summary>
        public Font Font
        {
            get { return this.m_font; }
            set { this.m_font = value; }
        }

        /// <summary>
        /// Used both as the circle's radius and by ResetTip as the distance the circle is pulled up
        /// and left over the button's corner.
        /// </summary>
        int m_radius = 8;
        /// <summary>
        /// 角标
        /// </summary>
        public int Radius
        {
            get { return m_radius; }
            set { m_radius = value; }
        }

        int m_offseX = 0;
        /// <summary>
        /// 角标右上角水平位置偏移
        /// </summary>
        public int OffseX
        {
            get { return m_offseX; }
            set { m_offseX = value; }
        }

        int m_offsetY = 0;
        /// <summary>
        /// 角标右上角垂直位置偏移
        /// </summary>
        public int OffsetY
        {
            get { return m_offsetY; }
            set { m_offsetY = value; }
        }
    }
    #endregion
}
