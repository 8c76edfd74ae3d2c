using System;

namespace Models.DBModels
{
    /// <summary>
    /// 业务流水号表
    /// </summary>
    public class t_gen_sn_Model
    {
        /// <summary>
        /// Unlike most records here this class raises no change notification.
        /// </summary>
        public int spid { get; set; }

        /// <summary>
        /// 门店
        /// </summary>
        public int sid { get; set; }

        /// <summary>
        /// 日期
        /// </summary>
        public DateTime sndate { get; set; }

        /// <summary>
        /// 流水号值
        /// </summary>
        public int value { get; set; }

        /// <summary>
        /// 流水号类型
        /// </summary>
        public string type { get; set; }

        /// <summary>
        /// 状态 0-无效值 1-有效
        /// </summary>
        public int status { get; set; } = 1;
    }
}
