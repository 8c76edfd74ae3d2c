using System.Text.RegularExpressions;
using Models.DBModels;
using Newtonsoft.Json.Linq;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 超爱付（经 PayGatewayHelper，参数 ChaoAiPayURL）。付款码为 "CA" 加 18 位字母数字
    /// </summary>
    public static class ChaoAiPayBusiness
    {
        public static bool isChaoAiPayCode(string code)
        {
            return !string.IsNullOrWhiteSpace(code) && Regex.IsMatch(code, "^CA[0-9A-Za-z]{18}$");
        }

        /// <summary>
        /// 退款，金额单位分
        /// </summary>
        public static PaymentResult Refund(string client_sn, string refund_fen)
        {
            return PayGatewayHelper.Post("ChaoAi", "refund", new JObject { ["client_sn"] = client_sn, ["refund_amount"] = refund_fen });
        }
    }
}
