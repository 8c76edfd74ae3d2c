using System.Collections.ObjectModel;
using System.Linq;
using Models.DBModels;
using Newtonsoft.Json.Linq;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// MLY 聚合支付（经 PayGatewayHelper，参数 MLYPayURL）
    /// </summary>
    public static class MLYPayBusiness
    {
        public static string GetClientSNNew()
        {
            return PayGatewayHelper.NewClientSN();
        }

        public static PaymentResult Pay(string client_sn, string total_amount, string dynamic_id, ObservableCollection<t_sale_detail_Model> detailList)
        {
            JObject body = new JObject { ["client_sn"] = client_sn, ["amount"] = total_amount, ["auth_code"] = dynamic_id, ["goods"] = GoodsText(detailList) };
            return PayGatewayHelper.Post("MLY", "pay", body);
        }

        public static PaymentResult Query(string sn, string client_sn)
        {
            return PayGatewayHelper.Post("MLY", "query", new JObject { ["sn"] = sn ?? "", ["client_sn"] = client_sn ?? "" });
        }

        /// <summary>
        /// payway：1 支付宝，3 微信
        /// </summary>
        public static PaymentResult Refund(string sn, string refund_amount, int payway, string original_total_fee)
        {
            return PayGatewayHelper.Post("MLY", "refund", new JObject { ["sn"] = sn, ["refund_amount"] = refund_amount, ["payway"] = payway, ["total_amount"] = original_total_fee ?? "" });
        }

        internal static string GoodsText(ObservableCollection<t_sale_detail_Model> detailList)
        {
            return detailList == null ? "" : string.Join(";", detailList.Select(c => c.productname + "*" + c.qty.ToString("0.###")));
        }
    }
}
