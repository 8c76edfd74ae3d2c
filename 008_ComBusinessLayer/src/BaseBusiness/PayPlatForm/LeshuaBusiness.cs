using System.Collections.ObjectModel;
using Models.DBModels;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 乐刷支付：与优支付（BYPayBusiness）同一套乐刷网关协议（third_order_id / leshua_order_id）
    /// </summary>
    public static class LeshuaBusiness
    {
        /// <summary>
        /// 按门店设置线上支付平台
        /// </summary>
        public static void InitServeType()
        {
            CommBusiness.SetPaymentPlat();
        }

        /// <summary>
        /// 门店下传后，把门店的乐刷终端号与密钥记为本机的乐刷终端参数
        /// </summary>
        public static void encryptTerminalKey(sys_store_Model model)
        {
            if (model == null || string.IsNullOrWhiteSpace(model.terminalsn) || string.IsNullOrWhiteSpace(model.terminalkey))
            {
                return;
            }
            DBBusiness.ParamBusiness.UpdateParameter(new t_bi_parameter_Model(model.id, model.spid, Constants.MACH_TERMINAL_SN_LESHUA, model.terminalsn) { type = "" });
            DBBusiness.ParamBusiness.UpdateParameter(new t_bi_parameter_Model(model.id, model.spid, Constants.MACH_TERMINAL_KEY_LESHUA, model.terminalkey) { type = "" });
        }

        public static PaymentResult PayQuery(string client_sn)
        {
            return BYPayBusiness.PayQuery(client_sn);
        }

        public static PaymentResult PayQrcode(string client_sn, string total_amount, string payway)
        {
            return BYPayBusiness.PayQrcode(client_sn, total_amount, payway);
        }

        public static PaymentResult PayBarcode(string client_sn, string total_amount, string dynamic_id, string payway, ObservableCollection<t_sale_detail_Model> detailList)
        {
            return BYPayBusiness.PayBarcode(client_sn, total_amount, dynamic_id, payway, detailList);
        }

        public static PaymentResult Refund(string client_sn, string sn, string refund_amount, string terminalsn = "", string terminalkey = "")
        {
            return BYPayBusiness.Refund(client_sn, sn, refund_amount, refund_amount, terminalsn, terminalkey);
        }

        public static PaymentResult RefundQuery(string paymentno, string orderno, PaymentResult queryResult)
        {
            return BYPayBusiness.RefundQuery(orderno, paymentno, queryResult);
        }

        public static PaymentResult CloseOrder(string client_sn)
        {
            return BYPayBusiness.CloseOrder(client_sn);
        }

        public static string GetClientSNNew()
        {
            return BYPayBusiness.GetClientSNNew();
        }

        /// <summary>
        /// 云端订单状态：1 已支付，0 支付中，-1 失败或查询不到
        /// </summary>
        public static int YunQuery(string client_sn)
        {
            PaymentResult result = PayQuery(client_sn);
            if (!result.Success)
            {
                return -1;
            }
            if (result.LeShuaOrderStatus == (int)EnumLeShuaQStatus.PayOK)
            {
                return 1;
            }
            return result.LeShuaOrderStatus == (int)EnumLeShuaQStatus.Paying ? 0 : -1;
        }
    }
}
