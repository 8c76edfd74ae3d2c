using Models.DBModels;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Small POS terminal contract: open the port, pay or cancel, query, close.
    /// </summary>
    public interface IJuYunPosBusiness
    {
        /// <summary>
        ///  菊云小POS设备 初始化
        /// </summary>
        bool OpenJuYunPosDev(string sDevPort, string sDevBaud);

        /// <summary>
        /// 菊云小POS关闭
        /// </summary>
        bool CloseJuYunPosDev();

        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="mAmount"></param>
        /// <returns></returns>
        BusunessResult JuYunPosPay(int mAmount);
        /// <summary>
        /// 退款
        /// </summary>
        /// <returns></returns>
        BusunessResult CancelJuYunPosPay();
        /// <summary>
        /// Queries the last payment; no return value, so its result must be read elsewhere.
        /// </summary>
        void PayQry();
    }
}
