using System;

namespace SOLTEZA
{
    /// <summary>
    /// 收发的UDP数据包
    /// </summary>
    public class DataBag
    {
        /// <summary>
        /// 来源IP
        /// </summary>
        public string FromIP { get; set; }

        /// <summary>
        /// 来源端口
        /// </summary>
        public int FromPort { get; set; }

        /// <summary>
        /// 数据
        /// </summary>
        public byte[] Buffer { get; set; }

        /// <summary>
        /// 时间
        /// </summary>
        public DateTime GTime { get; set; }

        /// <summary>
        /// 目标IP
        /// </summary>
        public string TargetIP { get; set; }

        /// <summary>
        /// 目标端口
        /// </summary>
        public int TargetPort { get; set; }
    }
}
