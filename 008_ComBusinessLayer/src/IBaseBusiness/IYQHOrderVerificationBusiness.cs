using Models.DBModels;
using Models.PrintModels;


namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// 一卡通核销
    /// </summary>
    public interface IYQHOrderVerificationBusiness
    {
        /// <summary>
        /// 核销接口
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        BusunessResult Verifyconfirm(string billno);
    }
}
