using Models.DBModels;
using Models.DtoModels;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// 抖音支付相关业务
    /// </summary>
    public interface IDouYinPayBusiness
    {
        /// <summary>
        /// 查询优惠券
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        BusunessResult Query(string code, bool showLoading = false, int businesstype = 0);
        /// <summary>
        /// Redeems a Douyin coupon against billno and saleid; UnVerify undoes it by saleid only.
        /// </summary>
        BusunessResult Verify(string billno, string saleid, DouYinFavourableModel douYinFavourableModel);
        /// <summary>
        /// 取消核销券 代金券
        /// </summary>
        /// <returns></returns>
        BusunessResult UnVerify(string saleid, int businesstype = 0);
        /// <summary>
        /// 查询团购券核销信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        BusunessResult QueryTuanGouCoupun(string code);
    }
}
