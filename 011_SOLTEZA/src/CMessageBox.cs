using System.Windows.Forms;

namespace SOLTEZA
{
    /// <summary>
    /// 消息框
    /// </summary>
    public static class CMessageBox
    {
        /// <summary>
        /// 显示错误信息
        /// </summary>
        public static void ShowError(string text, string caption)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
