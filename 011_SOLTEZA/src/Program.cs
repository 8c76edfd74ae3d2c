using System;
using System.Windows.Forms;

namespace SOLTEZA
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm mainForm = new MainForm();
            // 先创建窗口句柄：Mono 在创建句柄的过程中就触发 Load，那时 Invoke 不切换到界面线程
            IntPtr handle = mainForm.Handle;
            Application.Run(mainForm);
        }
    }
}
