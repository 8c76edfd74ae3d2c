using System;
using System.IO;
using System.Net;
using System.Text;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using SeviceLayer.InterfaceService;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 收钱吧（upay v2）：JSON 请求，头 Authorization = 终端号 + 空格 + MD5(请求体 + 终端密钥)。
    /// 网关地址取参数 ShouQianBaPayURL，终端号/密钥取 Constants.WOSAI_TERMINAL_SN / WOSAI_TERMINAL_KEY。
    /// </summary>
    public static class ShowQianBaBusiness
    {
        private static string TerminalSN
        {
            get { return DBBusiness.ParamBusiness.GetParameter(CommBusiness.GetSID(), Constants.WOSAI_TERMINAL_SN, "").value; }
        }

        private static string TerminalKey
        {
            get { return DBBusiness.ParamBusiness.GetParameter(CommBusiness.GetSID(), Constants.WOSAI_TERMINAL_KEY, "").value; }
        }

        public static string GetClientSNNew()
        {
            return PayGatewayHelper.NewClientSN();
        }

        public static PaymentResult Pay(string client_sn, string total_amount, string dynamic_id, string subject, string payway)
        {
            JObject body = new JObject
            {
                ["client_sn"] = client_sn,
                ["total_amount"] = total_amount,
                ["dynamic_id"] = dynamic_id,
                ["subject"] = subject ?? "",
                ["operator"] = CommBusiness.GetLoginUserId()
            };
            return Request("/upay/v2/pay", body);
        }

        public static PaymentResult Precreate(string client_sn, string total_amount, string subject, string payway)
        {
            JObject body = new JObject
            {
                ["client_sn"] = client_sn,
                ["total_amount"] = total_amount,
                ["payway"] = payway,
                ["subject"] = subject ?? "",
                ["operator"] = CommBusiness.GetLoginUserId()
            };
            return Request("/upay/v2/precreate", body);
        }

        public static PaymentResult Query(string sn, string client_sn)
        {
            JObject body = new JObject { ["sn"] = sn ?? "", ["client_sn"] = client_sn ?? "" };
            return Request("/upay/v2/query", body);
        }

        public static PaymentResult Refund(string sn, string refund_request_no, string refund_amount)
        {
            JObject body = new JObject
            {
                ["sn"] = sn,
                ["refund_request_no"] = refund_request_no,
                ["refund_amount"] = refund_amount,
                ["operator"] = CommBusiness.GetLoginUserId()
            };
            return Request("/upay/v2/refund", body);
        }

        private static PaymentResult Request(string path, JObject body)
        {
            PaymentResult result = new PaymentResult { Success = false, Message = "" };
            string baseUrl = PayGatewayHelper.GetGatewayURL("ShouQianBa");
            if (string.IsNullOrWhiteSpace(baseUrl))
            {
                result.Message = "未设置收钱吧支付地址";
                result.IsConnectServerFail = true;
                return result;
            }
            body["terminal_sn"] = TerminalSN;
            string json = body.ToString(Formatting.None);
            return PayGatewayHelper.PostJson(baseUrl.TrimEnd('/') + path, json, TerminalSN + " " + EncryptionUtils.Md5(json + TerminalKey), 30, result, "收钱吧 " + path, jo =>
            {
                if ((string)jo["result_code"] != "200")
                {
                    result.Message = (string)jo["error_message"] ?? "";
                    return result;
                }
                JObject biz = jo["biz_response"] as JObject ?? new JObject();
                JObject d = biz["data"] as JObject ?? new JObject();
                string bizCode = (string)biz["result_code"] ?? "";
                result.ResultCode = bizCode;
                result.Success = !bizCode.EndsWith("FAIL") && !bizCode.EndsWith("ERROR");
                result.Message = (string)biz["error_message"] ?? "";
                result.PaymentNo = (string)d["sn"];
                result.OrderNo = (string)d["client_sn"];
                result.ClientSN = (string)d["client_sn"];
                result.OrderStatus = (string)d["order_status"];
                result.Status = (string)d["status"];
                result.Amount = (string)d["total_amount"];
                result.PayWay = (string)d["payway"];
                result.QrCode = (string)d["qr_code"];
                result.LeShuaOrderStatus = result.OrderStatus == "PAID" ? (int)EnumLeShuaQStatus.PayOK
                    : (result.OrderStatus == "CREATED" || bizCode == "PAY_IN_PROGRESS") ? (int)EnumLeShuaQStatus.Paying : 8;
                return result;
            });
        }
    }
}
