using System;
using Models.DBModels;
using Newtonsoft.Json.Linq;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 食信通刷卡/扫码支付（经 PayGatewayHelper，参数 ShiXinTongPayURL）；成功时 Data 为平台单号
    /// </summary>
    public static class ShiXinTongPayBusiness
    {
        /// <summary>
        /// 付款，amount 为元（两位小数），平台按分计
        /// </summary>
        public static BusunessResult Pay(string code, string billno, string amount)
        {
            decimal yuan;
            if (string.IsNullOrWhiteSpace(code) || !decimal.TryParse(amount, out yuan) || yuan <= 0)
            {
                return new BusunessResult(false, "食信通支付参数无效");
            }
            PaymentResult result = PayGatewayHelper.Post("ShiXinTong", "pay", new JObject { ["client_sn"] = billno, ["amount"] = Convert.ToInt32(yuan * 100).ToString(), ["auth_code"] = code });
            if (result.Success && result.LeShuaOrderStatus == (int)EnumLeShuaQStatus.PayOK)
            {
                return new BusunessResult(true, "", result.PaymentNo);
            }
            return new BusunessResult(false, string.IsNullOrWhiteSpace(result.Message) ? "食信通支付未完成" : result.Message, result.PaymentNo);
        }
    }
}
