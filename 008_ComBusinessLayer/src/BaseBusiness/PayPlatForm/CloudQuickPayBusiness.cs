using Models.DBModels;
using Newtonsoft.Json.Linq;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 云闪付设备收款（经 PayGatewayHelper，参数 CloudQuickPayURL；devNo 为 systemParam.CloudPayDevNo）
    /// </summary>
    public static class CloudQuickPayBusiness
    {
        public static PaymentResult WHKCloudPay(string devNo, string client_sn, string total_amount, string dynamic_id, string subject, int checkType)
        {
            return PayGatewayHelper.Post("CloudQuick", "pay", new JObject { ["dev_no"] = devNo ?? "", ["client_sn"] = client_sn, ["amount"] = total_amount, ["auth_code"] = dynamic_id ?? "", ["subject"] = subject ?? "", ["check_type"] = checkType });
        }

        public static PaymentResult WHKCloudPayQuery(string devNo, string client_sn)
        {
            return PayGatewayHelper.Post("CloudQuick", "query", new JObject { ["dev_no"] = devNo ?? "", ["client_sn"] = client_sn });
        }

        public static PaymentResult WHKCloudPayCancel(string sn, string client_sn)
        {
            return PayGatewayHelper.Post("CloudQuick", "cancel", new JObject { ["sn"] = sn ?? "", ["client_sn"] = client_sn });
        }
    }
}
