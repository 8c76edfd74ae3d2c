using System.Text;

namespace SOLTEZA
{
    /// <summary>
    /// 打秤通信协议
    /// 请求："!" + 命令 + 序号(4位) + ":" + 内容 + "\r\n"；应答："ACK" + 命令 + 序号(4位)
    /// 命令：CB 快捷键排，JM 素材
    /// </summary>
    public static class Protocol
    {
        /// <summary>
        /// 快捷键一排(64个素材索引)的请求
        /// </summary>
        public static byte[] ScaleToClientHotkey(int[] keys, int row)
        {
            return Request("CB", row, string.Join(",", keys));
        }

        /// <summary>
        /// 删除一条素材的请求，素材码为记录的第一个字段
        /// </summary>
        public static byte[] ScaleToClientPLU(string line, int seq, int op, out string pluCode)
        {
            pluCode = line.Split(';')[0];
            return Request("JM", seq, string.Format("{0}:{1}", op, line));
        }

        /// <summary>
        /// 打秤应答
        /// </summary>
        public static byte[] CheckPro(string tag, int seq)
        {
            return Encoding.ASCII.GetBytes(string.Format("ACK{0}{1:D4}", tag, seq));
        }

        private static byte[] Request(string tag, int seq, string payload)
        {
            return Encoding.UTF8.GetBytes(string.Format("!{0}{1:D4}:{2}\r\n", tag, seq, payload));
        }
    }
}
