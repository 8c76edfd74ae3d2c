namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// E餐通配置信息
    /// </summary>
    public class ECanTongConfigInfo
    {
        /// <summary>
        /// ECT激活码
        /// </summary>
        public string ectcdkey
        {
            // Activation code; also the decryption key for the sign key returned on activation.
            get; set;
        }
        /// <summary>
        /// ECT商户ID
        /// </summary>
        public string ectmerchantId
        {
            get; set;
        }
        /// <summary>
        /// ECT终端编号
        /// </summary>
        public string ectterminalId
        {
            get; set;
        }
        /// <summary>
        /// ECT签名密钥
        /// </summary>
        public string ectsignkey
        {
            // Sign key used to sign sign-in requests and to decrypt the pay key.
            get; set;
        }
        /// <summary>
        /// 机器号
        /// </summary>
        public string machno
        {
            get; set;
        }
    }
}
