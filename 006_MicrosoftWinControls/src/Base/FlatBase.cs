namespace Microsoft.WinControls.Base
{
    using System;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;

    /// <summary>
    /// OS visita Aero 带阴影的无标题条窗体.
    /// </summary>
    public class FlatBase : RenraFen.Microsoft.WinControls.Base.TheSkinWindow
    {
        /// <summary>
        /// 处理阴影样式
        /// </summary>
        private const int CS_DROPSHADOW = 0x00020000;
        /// <summary>
        /// 处理WM_NCPAINT
        /// </summary>
        private const int WM_NCPAINT = 0x85;
        /// <summary>
        /// 处理WM_NCHITTEST
        /// </summary>
        private const int WM_NCHITTEST = 0x84;
        /// <summary>
        /// 鼠标在客户区
        /// </summary>
        private const int HTCLIENT = 0x1;
        /// <summary>
        /// 鼠标在标题栏
        /// </summary>
        private const int HTCAPTION = 0x2;

        /// <summary>
        /// Extend frame into client area with given hWnd.
        /// </summary>
        /// <param name="hWnd">Target window handle.</param>
        /// <param name="pMarInset">MARGIN instance.</param>
        /// <returns>Presicion value.</returns>
        [DllImport("dwmapi.dll")]
        public static extern int DwmExtendFrameIntoClientArea(IntPtr hWnd, ref MARGINS pMarInset);

        /// <summary>
        /// 从DWM API中获取set shadow for a window.
        /// </summary>
        /// <param name="hwnd">window handle</param>
        /// <param name="attr">attribute</param>
        /// <param name="attrValue">值</param>
        /// <param name="attrSize">attribute value size</param>
        /// <returns></returns>
        [DllImport("dwmapi.dll")]
        public static extern int DwmSetWindowAttribute(IntPtr hwnd, int attr, ref int attrValue, int attrSize);

        /// <summary>
        /// 从DWM API中获取对象是否启用.
        /// </summary>
        /// <param name="pfEnabled">返回值</param>
        /// <returns></returns>
        [DllImport("dwmapi.dll")]
        public static extern int DwmIsCompositionEnabled(ref int pfEnabled);

        /// <summary>
        /// Margins definition to contain Top, Left, Right, Bottom margin.
        /// </summary>
        public struct MARGINS
        {
            public int leftWidth;
            public int rightWidth;
            public int topHeight;
            public int bottomHeight;
        }

        private Boolean m_shadowEnabled;    //阴影开关

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 是否显示阴影.
        /// </summary>
        public Boolean IsShowShadow { get; set; }

        /// <summary>
        /// 将create parameter modified to show window.
        /// </summary>
        protected override CreateParams CreateParams
        {
            // Runs when the window handle is created, so a change in composition state is only
            // picked up when the handle is recreated.
            get
            {
                this.m_shadowEnabled = this.GetShadowEnabledStatus();
                CreateParams retParams = base.CreateParams;
                // The class drop shadow is added only when composition is off. With composition
                // on, shadowing is left to DrawShadow on WM_NCPAINT.
                if (!this.m_shadowEnabled)
                {
                    retParams.ClassStyle |= CS_DROPSHADOW;
                }

                return retParams;
            }
        }

        public Boolean IsCustomBackground { get; set; }

        public Boolean IsFocused { get; set; }

        private Boolean m_isDelayLeave;

        public Boolean IsDelayLeave
        {
            get { return m_isDelayLeave; }
            set { m_isDelayLeave = value; }
        }


        /// <summary>
        /// 失去焦点后事件.
        /// </summary>
        public EventHandler AfterDeactivate;

        /// <summary>
        /// Hide后事件.
        /// </summary>
        public EventHandler AfterHide;

        /// <summary>
        /// 失去焦点后自动隐藏.
        /// </summary>
        public Boolean IsHideWhenDeactivate { get; set; }

        internal Boolean IsSupspendDrawing { get; set; }

        /// <summary>
        /// 构造方法
        /// </summary>
        public FlatBase()
        {
            this.InitializeComponent();

            this.SetStyle(ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Override WndProc procedure.
        /// </summary>
        /// <param name="m">Window Message instance reference.</param>
        protected override void WndProc(ref Message m)
        {
            //当window message为WM_NCPAINT, 根据comosition enabled显示Aero sheet.
            if (m.Msg == WM_NCPAINT && this.m_shadowEnabled && this.IsShowShadow)
            {
                this.DrawShadow(ref m);
            }

            // The hit-test result can only be changed after the base class has filled it in.
            base.WndProc(ref m);

            //处理鼠标在client区的行为.
            if (m.Msg == WM_NCHITTEST && (int)m.Result == HTCLIENT)
            {
                // Reporting client-area hits as caption hits lets the user drag the borderless
                // window by any client point. Clicks that land on child controls are not affected,
                // because those are hit-tested on the child windows.
                m.Result = (IntPtr)HTCAPTION;
            }
        }

        /// <summary>
        /// 重写被激活后事件.
        /// </summary>
        /// <param name="e">传入参数.</param>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e); //先激活基类...

            // Focus is tracked only in delay-leave mode. IsFocused is never reset to false in this
            // class.
            if (this.m_isDelayLeave)
            {
                this.IsFocused = true;
            }
        }

        /// <summary>
        /// 失去焦点后事件.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDeactivate(EventArgs e)
        {
            //先调用基类
            base.OnDeactivate(e);

            //是否失去焦点后立即返回.
            if (this.IsDelayLeave)
            {
                // In delay-leave mode the window is neither hidden nor reported here, so
                // deactivation handling is left to whoever reads IsFocused.
                return;
            }

            //失去焦点后是否自动隐藏.
            if (this.IsHideWhenDeactivate)
            {
                // Hiding fires OnVisibleChanged and therefore AfterHide before AfterDeactivate is
                // raised.
                this.Visible = false;
            }

            //调用场外事件.
            if (this.AfterDeactivate != null)
            {
                this.AfterDeactivate(this, e);
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            //调用场外事件.
            if (!this.Visible && this.AfterHide != null)
            {
                this.AfterHide(this, e);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // When IsSupspendDrawing is set, both the base painting and the Paint event are
            // skipped.
            if (this.IsSupspendDrawing)
            {
                return;
            }

            base.OnPaint(e);
        }

        /// <summary>
        /// 处理键盘动作.
        /// </summary>
        /// <param name="_key">传入参数：键.</param>
        public virtual void ProcessKey(Keys _key)
        { }

        /*************************************
         * 以下是私有方法.
         * ***********************************/
        /// <summary>
        /// 从DWM处理窗体阴影效果.
        /// </summary>
        /// <param name="m">message instance.</param>
        private void DrawShadow(ref Message m)
        {
            // With rendering policy enabled and the frame extended 1 pixel on each side, DWM draws
            // its frame shadow around the borderless window.
            int attrId = 2; //DWMWA_NC_RENDERING_POLICY
            int attrValue = 2; //DWMT_ENABLED
            int attrSize = 4;
            DwmSetWindowAttribute(this.Handle, attrId, ref attrValue, attrSize);

            MARGINS margins = new MARGINS();
            margins.bottomHeight = 1;
            margins.leftWidth = 1;
            margins.rightWidth = 1;
            margins.topHeight = 1;

            DwmExtendFrameIntoClientArea(this.Handle, ref margins);
        }

        private Boolean GetShadowEnabledStatus()
        {
            // Major version 6 and above is the first with DWM. On earlier systems and off Windows
            // dwmapi.dll is never called, because this check returns first.
            int vers = Environment.OSVersion.Version.Major;

            //如果操作系统版本是Vista之后的，启用效果.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT && vers >= 6)
            {
                int enbled = 0;
                DwmIsCompositionEnabled(ref enbled);

                // Any value other than 1 is treated as composition being off, including when the
                // call fails and leaves the value at 0.
                if (enbled != 1)
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FlatBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(679, 476);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FlatBase";
            this.Text = "FlatShadowBase";
            this.ResumeLayout(false);
        }
    }
}
