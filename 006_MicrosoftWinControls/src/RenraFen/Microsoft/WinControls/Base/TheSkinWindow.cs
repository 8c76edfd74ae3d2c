using System.Windows.Forms;

namespace RenraFen.Microsoft.WinControls.Base
{
    /// <summary>
    /// 可换肤窗体基类
    /// </summary>
    public class TheSkinWindow : Form
    {
        /// <summary>
        /// 系统风格（"1".."5"，由 TheSkinHelper 按此换色）
        /// </summary>
        public static string SystemStyle { get; set; }
    }
}
