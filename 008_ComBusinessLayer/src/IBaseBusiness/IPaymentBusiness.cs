/*
 * Declares calls to payment-platform services. These are creating a payment, either precreated or
 * by barcode, then querying, refunding, querying a refund and cancelling, plus separate VHK, YM
 * and CDVIP families. Orders are addressed by a platform serial sn and a client serial client_sn;
 * YM calls use only client_sn and CDVIP calls use only orderId. Most amounts travel as strings,
 * but PayBarcode takes an int total and CDVIPRefund a decimal price, so callers must convert each
 * amount to the type each call expects. Every call returns PaymentResult except CDVIPCancelPay,
 * which returns BusunessResult.
 */
using System.Collections.ObjectModel;
using Models.DBModels;
using ComBusinessLayer.BaseBusiness;

namespace ComBusinessLayer.IBaseBusiness
{
    public interface IPaymentBusiness
    {

        /// <summary>
        /// Takes both sn and client_sn, whereas YMQuery takes client_sn alone.
        /// </summary>
        PaymentResult Query(string sn, string client_sn);
        PaymentResult YMQuery(string client_sn);
        PaymentResult YMReturnOrder(string client_sn);
            
        /// <summary>
        /// The CDVIP calls key on orderId alone; the refund also takes a decimal price.
        /// </summary>
        PaymentResult CDVIPQueryPayStatus(string orderId);
        PaymentResult CDVIPRefund(string orderId, decimal price);
        BusunessResult CDVIPCancelPay(string orderId);

        /// <summary>
        /// VHKQuery and VHKCancel match Query and Cancel with CheckType added in front; VHKPay
        /// takes total_amount as a string, unlike PayBarcode's int.
        /// </summary>
        PaymentResult VHKPay(int CheckType, string client_sn, string total_amount, string dynamic_id, string subject, string payway);
        PaymentResult VHKQuery(int CheckType, string sn, string client_sn);
        PaymentResult VHKCancel(int CheckType, string sn, string client_sn);

        /// <summary>
        /// The amount here is a string; PrecreateByCode has the same shape but ends with a PayCode
        /// instead of payway.
        /// </summary>
        PaymentResult Precreate(string client_sn, string total_amount, string subject, string payway);

        /// <summary>
        /// The total is an int here, unlike Precreate's string total_amount; detailList defaults to
        /// null and originalamount to 0.
        /// </summary>
        PaymentResult PayBarcode(string client_sn, int _total_amount, string dynamic_id, string subject,string payway,ObservableCollection<t_sale_detail_Model> detailList = null,decimal originalamount=0);

        /// <summary>
        /// terminalsn and terminalkey default to empty strings, so callers that omit them pass
        /// empty values; the amounts are strings.
        /// </summary>
        PaymentResult Refund(string sn, string client_sn, string refund_amount, string paycode, string original_total_fee,string terminalsn="", string terminalkey = "");

        /// <summary>
        /// Takes a PaymentResult as queryResult, so the caller must already hold one to pass in.
        /// </summary>
        PaymentResult RefundQuery(string sn, string client_sn, PaymentResult queryResult);

        PaymentResult Cancel(string sn, string client_sn);

        EnumPaymentPlatForm GetEnumPaymentPlatForm();

        string CheckPayWay(string PayNum);

        string ConvertPayWay(string payway);

        PaymentResult PrecreateByCode(string client_sn, string total_amount, string subject, string PayCode);

        string GetClientSNNew();

        /// <summary>
        /// 获取退款支付方式
        /// </summary>
        /// <param name="payway"></param>
        /// <returns></returns>
        string GetReturnPayWay(string payway);

        /// <summary>
        /// 建设银行一平方K+退款
        /// </summary>
        /// <param name="client_sn"></param>
        /// <param name="amount"></param>
        /// <returns></returns>
        PaymentResult CCBRefund(string client_sn,string amount);
    }
}
