namespace Models.DtoModels.ALiModel
{
    /// <summary>
    ///  调用蚂蚁a-bpaas-core的startService方法，Dto类 - AbcpSaaSInfoDto
    /// </summary>
    public class AbcpSaaSInfoDto
    {
        /// <summary>
        /// 内部渠道ID
        /// </summary>
        public string saasMerchantID { get; set; }

        /// <summary>
        /// 版本号
        /// </summary>
        public string saasVersion { get; set; }

        /// <summary>
        /// 交易状态 , 1. NONE 2. OPEN: 交易创建 NONE交易初始态，应该走下个SAAS的发起流程 3. SUCCESS 4. CLOSED : 交易关闭  通常用作外部撤单
        /// </summary>
        public int saasTradeStatus { get; set; } = 3;

        /// <summary>
        /// 蚂蚁订单ID
        /// </summary>
        public string orderID { get; set; }

        /// <summary>
        /// AppID
        /// </summary>
        public string appID { get; set; }
    }
}
