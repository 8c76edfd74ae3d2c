using System.Diagnostics;

namespace NordeTro
{
    /// <summary>
    /// 本机操作
    /// </summary>
    public static class MyComputer
    {
        /// <summary>
        /// 关机
        /// </summary>
        public static void ShutDown()
        {
            ProcessStartInfo psi = new ProcessStartInfo("shutdown", "-s -t 0");
            psi.CreateNoWindow = true;
            psi.UseShellExecute = false;
            Process.Start(psi);
        }
    }
}
