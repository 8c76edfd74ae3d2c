using Models.DBModels;


namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Card payment terminal on a serial port.
    /// </summary>
    public interface IYSLPosBusiness
    {
        /// <summary>
        /// 连接设备
        /// </summary>
        /// <returns></returns>
        bool OpenLANNEDEXPosDev(string sDevPort, string sDevBaud);

        /// <summary>
        /// Closes the connection opened by OpenLANNEDEXPosDev.
        /// </summary>
        bool CloseLANNEDEXPosDev();

        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="mAmount"></param>
        /// <returns></returns>
        BusunessResult LANNEDEXPosPay(int mAmount,string billno="");

        /// <summary>
        /// Cancels the current terminal payment.
        /// </summary>
        BusunessResult CancelLANNEDEXPosPay();

        /// <summary>
        /// Queries the terminal for the state of a payment.
        /// </summary>
        void PayQry();
    }
}
