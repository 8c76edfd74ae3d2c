namespace Models.DBModels
{
    /// <summary>
    /// 金额设置
    /// </summary>
    public class t_amount_set_Model : NotificationObject
    {
        /// <summary>
        /// ID
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 商户ID
        /// </summary>
        public int spid { get; set; }

        /// <summary>
        /// 客户端
        /// </summary>
        public int sid { get; set; }

        /// <summary>
        /// 起始金额
        /// </summary>
        public decimal startamt { get; set; }

        /// <summary>
        /// 结束金额
        /// </summary>
        public decimal endamt { get; set; }

        /// <summary>
        /// 操作类别：1门店 2电话 3微信 4支付宝
        /// </summary>
        public int opertype { get; set; }
    }
}
