namespace Models
{
    /// <summary>
    /// Licence status and shop details for the SDK. Code starts at 0 and the strings at null until
    /// assigned. isDemo is an int flag, so trial mode is tested by value, not as a bool.
    /// </summary>
    public class YOYOAISDKInfo
    {
        /// <summary>
        /// Constructors
        /// </summary>
        public YOYOAISDKInfo()
        {
            
        }

        /// <summary>
        /// 错误码
        /// </summary>
        public int Code = 0;

        /// <summary>
        /// 是否是试用版
        /// </summary>
        public int isDemo = 0;

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorMessage;

        /// <summary>
        /// 功能码
        /// </summary>
        public string SN;

        /// <summary>
        /// 初始化口令
        /// </summary>
        public string CDKey;

        /// <summary>
        ///门店编码
        /// </summary>
        public string ShopCode;

        /// <summary>
        ///门店名
        /// </summary>
        public string ShopName;

        /// <summary>
        /// 门店联系人
        /// </summary>
        public string ShopContact;

        /// <summary>
        /// 联系人电话
        /// </summary>
        public string ShopContactPhone;
    }
}
