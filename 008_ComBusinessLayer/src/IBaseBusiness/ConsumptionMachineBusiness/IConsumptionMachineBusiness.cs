/*
 * Declares the payment device contract: open it with a port and baud rate, take or cancel a
 * payment, then close it.
 */
using Models.DBModels;


namespace ComBusinessLayer.IBaseBusiness.ConsumptionMachineBusiness
{
    public interface IConsumptionMachineBusiness
    {
        /// <summary>
        /// 连接设备
        /// </summary>
        /// <returns></returns>
        bool OpenConsumptionMachinePosDev(string sDevPort, string sDevBaud);

        bool CloseConsumptionMachinePosDev();

        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="mAmount"></param>
        /// <returns></returns>
        BusunessResult ConsumptionMachinePosPay(int mAmount);

        /// <summary>
        /// Takes no payment reference, so the implementation must hold the in-progress payment as
        /// state.
        /// </summary>
        BusunessResult CancelConsumptionMachinePosPay();
    }
}
