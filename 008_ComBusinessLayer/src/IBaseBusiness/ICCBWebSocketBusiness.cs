using ComBusinessLayer.BaseBusiness;
using Models.DtoModels;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// 建行:智能支付应用服务1.35.0
    /// </summary>
    public interface ICCBWebSocketBusiness
    {
        /// <summary>
        ///  支付
        /// </summary>
        /// <param name="cCBPayParmDto"></param>
        /// <returns></returns>
        PaymentResult Pay(CCBPayParmDto cCBPayParmDto);
        /// <summary>
        /// 退货
        /// </summary>
        /// <param name="cCBPayParmDto"></param>
        /// <returns></returns>
        PaymentResult ReturnOrder(CCBReturnOrderParm cCBPayParmDto);
        /// <summary>
        /// 查空重打
        /// </summary>
        /// <param name="cCBPayParmDto"></param>
        /// <returns></returns>
        PaymentResult QueryReprintOrder(CCBPayParmDto cCBPayParmDto);
        /// <summary>
        /// 签到
        /// </summary>
        void Sign();
        /// <summary>
        /// 日结
        /// </summary>
        void SettleOrder();
    }
}
