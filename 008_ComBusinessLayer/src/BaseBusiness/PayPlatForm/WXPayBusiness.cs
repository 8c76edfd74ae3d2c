using Models.DBModels;
using Newtonsoft.Json.Linq;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 微信直连付款码支付（经 PayGatewayHelper，参数 WXPayURL）
    /// </summary>
    public static class WXPayBusiness
    {
        public static PaymentResult CodePay(string client_sn, string body, string total_amount, string auth_code)
        {
            return PayGatewayHelper.Post("WX", "micropay", new JObject { ["client_sn"] = client_sn, ["body"] = body ?? "", ["amount"] = total_amount, ["auth_code"] = auth_code });
        }
    }
}
