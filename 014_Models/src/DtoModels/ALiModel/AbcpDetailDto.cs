namespace Models.DtoModels.ALiModel
{
    using System.Collections.Generic;

    /// <summary>
    ///   调用蚂蚁a-bpaas-core的startService方法，Dto类 - AbcpDetailDto
    /// </summary>
    public class AbcpDetailDto
    {
        /// <summary>
        /// 应付金额
        /// </summary>
        public string amount { get; set; }

        /// <summary>
        ///   自核销场景进行参数透传，透传微信的信息
        /// </summary>
        public string enableSendHid
        {
            // Read-only, but Newtonsoft.Json still writes it when serializing.
            get
            {
                return _enableSendHid;
            }
        }

        /// <summary>
        /// Fixed value passed through to the platform; the property has no setter, so callers
        /// cannot change it.
        /// </summary>
        private readonly string _enableSendHid = "enable.send.hid=true";

        /// <summary>
        ///   使用哪个营销目录进行下单，传入的类型（卡券-COUPON 商家积分-SELLER_POINT 商家储值-SELLER_STORED_VALUE 生活费-LIVING_EXPENSE 默认-NORMAL）
        /// </summary>
        public string cashierType { get; set; } = "NORMAL;COUPON";

        /// <summary>
        /// 商品信息
        /// </summary>
        public List<AbcpGoodsDto> goods { get; set; }

        /// <summary>
        /// 下单工作台扩展
        /// </summary>
        public AbcpSaaSInfoDto saasInfo { get; set; }
    }
}
