using System.Net;
using System.Net.Sockets;

namespace SOLTEZA
{
    /// <summary>
    /// 本机信息
    /// </summary>
    public static class LocalPC
    {
        /// <summary>
        /// 获取本机IPv4地址，没有返回空字符串
        /// </summary>
        public static string GetLocalIP()
        {
            try
            {
                foreach (IPAddress ip in Dns.GetHostAddresses(Dns.GetHostName()))
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(ip))
                    {
                        return ip.ToString();
                    }
                }
            }
            catch
            {
                // ignored
            }
            return "";
        }
    }
}
