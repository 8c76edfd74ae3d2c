using System.Collections.ObjectModel;
using Models.DBModels;
using Newtonsoft.Json.Linq;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 联拓富支付（经 PayGatewayHelper，参数 LTFPayURL）
    /// </summary>
    public static class LTFPayBusiness
    {
        public static string GetClientSNNew()
        {
            return PayGatewayHelper.NewClientSN();
        }

        public static PaymentResult Pay(string client_sn, string total_amount, string dynamic_id, ObservableCollection<t_sale_detail_Model> detailList)
        {
            JObject body = new JObject { ["client_sn"] = client_sn, ["amount"] = total_amount, ["auth_code"] = dynamic_id, ["goods"] = MLYPayBusiness.GoodsText(detailList) };
            return PayGatewayHelper.Post("LTF", "pay", body);
        }

        public static PaymentResult PayQuery(string client_sn)
        {
            return PayGatewayHelper.Post("LTF", "query", new JObject { ["client_sn"] = client_sn });
        }

        public static PaymentResult Refund(string client_sn, string sn, string refund_amount)
        {
            return PayGatewayHelper.Post("LTF", "refund", new JObject { ["client_sn"] = client_sn, ["sn"] = sn, ["refund_amount"] = refund_amount });
        }

        /// <summary>
        /// 乐天付储值退款（金额单位元）
        /// </summary>
        public static PaymentResult CashRefund(string client_sn, string refund_amount)
        {
            return PayGatewayHelper.Post("LTF", "cashRefund", new JObject { ["client_sn"] = client_sn, ["refund_amount"] = refund_amount });
        }
    }
}
