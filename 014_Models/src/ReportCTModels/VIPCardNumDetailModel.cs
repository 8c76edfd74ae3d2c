using System;

namespace Models.ReportCTModels
{
    /// <summary>
    /// Marked serializable so whole detail lines can be copied or stored with the binary formatter.
    /// Every member is a plain auto-property, so a line carries exactly what the report query
    /// filled in.
    /// </summary>
    [Serializable]
    public class VIPCardNumDetailModel
    {
        /// <summary>
        /// 流水ID
        /// </summary>
        public int sid { get; set; }
        /// <summary>
        /// 储值卡号
        /// </summary>
        public string vipno { get; set; }
        /// <summary>
        /// 储值卡类型
        /// </summary>
        public string viptypename { get; set; }
        /// <summary>
        /// 持卡人
        /// </summary>
        public string vipname { get; set; }
        /// <summary>
        /// 会员类型
        /// </summary>
        public string typename { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        public string mobile { get; set; }
        /// <summary>
        /// 发卡日期
        /// </summary>
        public DateTime createtime { get; set; }
        /// <summary>
        /// 操作类型 1发卡 2续卡 3补卡 4退卡
        /// </summary>
        public int opertype { get; set; }
        /// <summary>
        /// 操作类型
        /// </summary>
        public string textOperType
        {
            // Derived on every read and has no setter, so it always follows opertype. Change the
            // codes here and in the opertype summary together.
            get
            {
                switch (this.opertype)
                {
                    case 1:
                        return "发卡";
                    case 2:
                        return "续卡";
                    case 3:
                        return "补卡";
                    case 4:
                        return "退卡";
                    // Codes outside 1 to 4, including the default 0 of an unset line, show as an
                    // empty string, not as an error.
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// 条码
        /// </summary>
        public string barcode { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 存入
        /// </summary>
        public decimal addnum { get; set; }
        /// <summary>
        /// 消费
        /// </summary>
        public decimal decnum { get; set; }
        /// <summary>
        /// 操作者
        /// </summary>
        public string opername { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string billno { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// 导购员
        /// </summary>
        public string salesname { get; set; }
        /// <summary>
        /// 付款方式
        /// </summary>
        public string payname { get; set; }
    }
}
