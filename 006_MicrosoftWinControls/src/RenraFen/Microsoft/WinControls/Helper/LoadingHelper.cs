using System.Drawing;
using System.Windows.Forms;

namespace RenraFen.Microsoft.WinControls.Helper
{
    /// <summary>
    /// 加载中提示窗
    /// </summary>
    public static class LoadingHelper
    {
        private static Form m_loadingForm;

        /// <summary>
        /// 显示加载提示（已显示时不重复）
        /// </summary>
        public static void ShowLoadingScreen()
        {
            if (m_loadingForm != null && !m_loadingForm.IsDisposed)
            {
                return;
            }
            Form form = m_loadingForm = new Form()
            {
                FormBorderStyle = FormBorderStyle.None,
                StartPosition = FormStartPosition.CenterScreen,
                ShowInTaskbar = false,
                TopMost = true,
                Size = new Size(200, 60),
                BackColor = Color.White
            };
            form.Controls.Add(new Label() { Text = "正在加载…", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            form.Show();
            form.Refresh();
            Cursor.Current = Cursors.WaitCursor;
        }

        /// <summary>
        /// 关闭加载提示
        /// </summary>
        public static void CloseForm()
        {
            if (m_loadingForm != null)
            {
                m_loadingForm.Close();
                m_loadingForm.Dispose();
                m_loadingForm = null;
            }
            Cursor.Current = Cursors.Default;
        }
    }
}
