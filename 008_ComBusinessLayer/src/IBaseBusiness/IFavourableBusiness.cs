/*
 * Declares coupon operations: querying, verifying and reversing coupons singly or in batches, and
 * filtering coupons against the current detail lines and payments. Others list coupon sales, list
 * sendable coupons and send coupons to members. Every member returns a BusunessResult except the
 * list-returning FilterAvaiableFavList overload and QueryAutoUseSetLIst.
 */
using System.Collections.Generic;
using Models.DBModels;
using System.Collections.ObjectModel;

namespace ComBusinessLayer.IBaseBusiness
{
    public interface IFavourableBusiness
    {
        /// <summary>
        /// 查询优惠券
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        BusunessResult Query(string number, bool showLoading = false);

        /// <summary>
        /// 核销优惠券
        /// </summary>
        /// <param name="fno"></param>
        /// <param name="amt"></param>
        /// <param name="billno"></param>
        /// <param name="billamt"></param>
        /// <param name="vipid"></param>
        /// <returns></returns>
        BusunessResult Verify(string fno, decimal amt, string billno, decimal billamt, string vipid);
        /// <summary>
        /// 优惠券折扣明细
        /// </summary>
        /// <param name="code"></param>
        /// <param name="addflag"></param>
        /// <returns></returns>
        BusunessResult GetFavourableList(string code, int addflag);

        /// <summary>
        /// 取消核销优惠券
        /// </summary>
        /// <param name="fno"></param>
        /// <param name="billno"></param>
        /// <param name="vipid"></param>
        BusunessResult UnVerify(string fno, string billno, string vipid);

        /// <summary>
        /// Single-coupon overload. It takes one coupon flow model together with the sale's detail
        /// lines, recorded payments and coupon payment methods.
        /// </summary>
        BusunessResult FilterAvaiableFavList(t_favourable_flow_Model model, ObservableCollection<t_sale_detail_Model> DetailList,
    ObservableCollection<t_sale_payway_Model> SalePaywaylist, List<PaywayinfoModel> FavourPayWayList);

        /// <summary>
        /// List overload with the same three sale inputs. It returns a list of coupon flow models
        /// directly instead of a BusunessResult.
        /// </summary>
        List<t_favourable_flow_Model> FilterAvaiableFavList(List<t_favourable_flow_Model> list,ObservableCollection<t_sale_detail_Model> DetailList,
ObservableCollection<t_sale_payway_Model> SalePaywaylist,  List<PaywayinfoModel> FavourPayWayList);

        List<t_mall_coupon_autouse_set_Model> QueryAutoUseSetLIst();

        /// <summary>
        /// Has the list overload's parameters but returns a BusunessResult.
        /// </summary>
        BusunessResult MainFilterAvaiableFavList(List<t_favourable_flow_Model> list,
ObservableCollection<t_sale_detail_Model> DetailList,
ObservableCollection<t_sale_payway_Model> SalePaywaylist,List<PaywayinfoModel> FavourPayWayList);

        /// <summary>
        /// Paged query in which pageindex and pagesize select the page, bounded by startdate and
        /// enddate. The out parameters pages and total hand back counts alongside the result.
        /// </summary>
        BusunessResult GetFavourableSaleMasterList(int bsid, System.DateTime startdate, System.DateTime enddate, int pageindex, int pagesize,
            out int pages, out int total);
        /// <summary>
        /// 优惠券批量核销
        /// </summary>
        /// <param name="dicDataList"></param>
        /// <returns></returns>
        BusunessResult VerifyBatch(List<Dictionary<string, string>> dicDataList);
        /// <summary>
        /// 优惠券批量冲正（撤销）
        /// </summary>
        /// <param name="dicDataList"></param>
        /// <returns></returns>
        BusunessResult UnVerifyBatch(List<Dictionary<string, string>> dicDataList);


        BusunessResult GetSendFavourableList(string sids, string viptype, string name, int page, int pagesize);

        BusunessResult GetSendFavourableGroupList(string sids, string viptype, string name, int page, int pagesize);

        /// <summary>
        /// Overload sending to a single MemberInfoModel. The other overload takes a viplist string
        /// instead; both take viptype as an int and favlist as a string.
        /// </summary>
        BusunessResult SendFavList(int viptype, MemberInfoModel member, string favlist);

        BusunessResult SendFavList(int viptype, string viplist, string favlist);
    }
}
