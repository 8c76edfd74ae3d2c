using Models.DBModels;
using Newtonsoft.Json.Linq;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 乐云聚合码支付（经 PayGatewayHelper，参数 LeYunPayURL）
    /// </summary>
    public static class LeYunPayBusiness
    {
        /// <summary>
        /// 退款，金额单位分；retcode 为付款时平台返回的凭证
        /// </summary>
        public static PaymentResult Refund(string client_sn, string refund_fen, string retcode)
        {
            return PayGatewayHelper.Post("LeYun", "refund", new JObject { ["client_sn"] = client_sn, ["refund_amount"] = refund_fen, ["retcode"] = retcode ?? "" });
        }
    }
}
