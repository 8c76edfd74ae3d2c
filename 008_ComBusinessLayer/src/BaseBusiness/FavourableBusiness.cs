/*
 * Wraps the server's coupon endpoints for a point-of-sale client: looking up coupons, redeeming
 * and returning them (single or batch), listing a member's coupons, and issuing coupons to
 * members. Each remote call builds a string dictionary, posts it to a path under
 * Constants.SERVER_URL through ClientSynBusiness, parses the reply as a JObject, and turns the
 * isSuccess result plus retmsg into a BusunessResult. The filtering methods first fetch the
 * server's view of every candidate coupon through one QueryList call. They then run
 * CheckAvaiableFavourable against the receipt lines and payment lines, which yields the amount
 * each coupon can be applied to. Finally they write the discount figures faceamtNew and favpayamt
 * back onto the caller's coupon objects. One more method reads auto-use settings for the current
 * spid and sid directly from the local database.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Models.DBModels;
using Models.Favourable;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using ComBusinessLayer.IBaseBusiness;


namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 优惠券具体实现
    /// </summary>
    public class FavourableBusiness : IFavourableBusiness
    {
        /// <summary>
        /// 查询单张优惠券
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public BusunessResult Query(string number, bool showLoading = false)
        {
            bool success = false;
            string message = "";

            // Stays null on every path except a successful reply, so callers get null Data
            // whenever Success is false.
            t_favourable_flow_Model favourable = null;

            try
            {
                Dictionary<string, string> dicData = new Dictionary<string, string>();
                dicData.Add("fno", number);

                string strUrl = Constants.SERVER_URL + "/favourable/query.do";
                string strResult = "";

                // With showLoading set, the Loading variant is used and given a prompt text;
                // otherwise the plain request is sent with only URL and data.
                if (showLoading)
                {
                    strResult = ClientSynBusiness.ZMHttpRequestLoading(strUrl, dicData, "优惠券查询中，请稍后......");
                }
                else
                {
                    strResult = ClientSynBusiness.ZMHttpRequest(strUrl, dicData);
                }
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    // A reply that is not a JSON object makes this cast throw; the catch below
                    // turns that into a failed result carrying the exception message.
                    JObject jo = (JObject)JsonConvert.DeserializeObject(strResult);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        success = true;
                        favourable = JsonConvert.DeserializeObject<t_favourable_flow_Model>(jo["data"].ToString());

                        // The limit id list is read from otherdata only for coupons with a nonzero
                        // itemlimit; for itemlimit 0 it keeps whatever the data object itself
                        // contained.
                        if (jo["otherdata"] != null && favourable.itemlimit != 0)
                        {
                            favourable.limitidlist = JsonConvert.DeserializeObject<List<string>>(jo["otherdata"].ToString());
                        }

                    }
                    else
                    {
                        // A failed reply supplies its text through retmsg; an empty reply leaves
                        // message empty, so Success false with an empty message also means nothing
                        // came back.
                        message = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("Favoucrable Query异常:" + ex.Message);
                message = ex.Message;
            }
            return new BusunessResult(success, message, favourable);
        }


        /// <summary>
        /// 核销优惠券
        /// </summary>
        /// <param name="fno"></param>
        /// <param name="amt"></param>
        /// <param name="billno"></param>
        /// <param name="billamt"></param>
        /// <param name="vipid"></param>
        /// <returns></returns>
        public BusunessResult Verify(string fno, decimal amt, string billno, decimal billamt, string vipid)
        {
            bool success = false;
            string message = "";
            try
            {
                // queryresultid and the fixed queryresulttims value travel inside the coupon
                // record itself, next to the amounts.
                Dictionary<string, string> dicData = new Dictionary<string, string>();
                dicData.Add("fno", fno);
                dicData.Add("amt", amt.ToString());
                dicData.Add("billno", billno);
                dicData.Add("billamt", billamt.ToString());
                dicData.Add("vipid", vipid);
                dicData.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                dicData.Add("queryresulttims", "5");


                // The single record is wrapped in a one-element list, so the payload under "data"
                // has the same array shape that VerifyBatch posts to this same verify.do endpoint.
                string strData = JsonConvert.SerializeObject(new List<Dictionary<string, string>> { dicData });

                Dictionary<string, string> dicDataParam = new Dictionary<string, string>();
                dicDataParam.Add("data", strData);

                string strUrl = Constants.SERVER_URL + "/favourable/verify.do";


                Log4NetService.NotesToFile("核销优惠券【" + fno + ",amt=" + amt + ",billno=" + billno + "】开始...");

                // Posts with an empty prompt text and 180 as the extra argument; only the "data"
                // key is sent at the top level.
                string strResult = ClientSynBusiness.ZMHttpRequestLoading(strUrl, dicDataParam, "", 180);
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(strResult);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        success = true;
                        Log4NetService.NotesToFile("核销优惠券【" + fno + "】 成功！");
                    }
                    else
                    {
                        message = jo["retmsg"].ToString();
                        Log4NetService.NotesToFile("核销优惠券【" + fno + "】 失败,原因：" + message);
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception, message is not set, so the caller receives Success false with
                // an empty message and the cause appears only in the log.
                Log4NetService.NotesToFile("核销优惠券【" + fno + "】 异常:" + ex.Message);
            }
            return new BusunessResult(success, message);

        }


        /// <summary>
        /// 根据会员信息获取优惠券列表（仅仅取会员级别的优惠券）
        /// </summary>
        /// <returns></returns>
        public BusunessResult GetFavourableList(string code, int addflag)
        {
            bool success = false;
            string message = "";

            // Starts as an empty list rather than null, so Data is never null here; it stays empty
            // on failure and when the server sends no data.
            List<t_favourable_flow_Model> favourables = new List<t_favourable_flow_Model>();
            try
            {
                Dictionary<string, string> dicData = new Dictionary<string, string>();
                dicData.Add("vipid", code);
                dicData.Add("addflag", addflag.ToString());

                string strUrl = Constants.SERVER_URL +"/favourable/queryCouponsByMemberInfo.do";
                string strResult = ClientSynBusiness.ZMHttpRequestLoading(strUrl, dicData, "获取会员优惠券中，请稍后......");
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    // Unlike Query and Verify, this parse uses ClientSynBusiness.JsonSeriSetting.
                    JObject jo = (JObject)JsonConvert.DeserializeObject(strResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        success = true;
                        // A successful reply with a missing or blank data field still counts as
                        // success and returns the empty list.
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            favourables = JsonConvert.DeserializeObject<List<t_favourable_flow_Model>>(jo["data"].ToString());
                        }

                    }
                    else
                    {
                        message = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are reported through message but, unlike Query, are not written to
                // the log.
                message = ex.Message;
            }
            return new BusunessResult(success, message, favourables); ;
        }


        /// <summary>
        /// 销售退货时退回优惠券方法
        /// </summary>
        /// <param name="fno"></param>
        /// <param name="billno"></param>
        /// <param name="vipid"></param>
        /// <returns></returns>
        public BusunessResult UnVerify(string fno, string billno, string vipid)
        {

            bool success = false;
            string message = "";
            try
            {
                // Same record layout as Verify without the amt and billamt fields, posted to
                // unverify.do instead.
                Dictionary<string, string> dicData = new Dictionary<string, string>();
                dicData.Add("fno", fno);
                dicData.Add("billno", billno);
                dicData.Add("vipid", vipid);
                dicData.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                dicData.Add("queryresulttims", "5");

                // Wrapped in a one-element list for the same array shape that UnVerifyBatch posts.
                string strData = JsonConvert.SerializeObject(new List<Dictionary<string, string>> { dicData });

                Dictionary<string, string> dicDataParam = new Dictionary<string, string>();
                dicDataParam.Add("data", strData);

                string strUrl = Constants.SERVER_URL + "/favourable/unverify.do";

                Log4NetService.NotesToFile("退回优惠券【" + fno + ",billno=" + billno + "】开始...");

                string strResult = ClientSynBusiness.ZMHttpRequestLoading(strUrl, dicDataParam, "",180);
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(strResult);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        success = true;
                        Log4NetService.NotesToFile("退回优惠券【" + fno + "】 成功！");
                    }
                    else
                    {
                        message = jo["retmsg"].ToString();
                        Log4NetService.NotesToFile("退回优惠券【" + fno + "】 失败,原因：" + message);
                    }
                }
            }
            catch (Exception ex)
            {
                // As in Verify, an exception leaves message empty and only the log holds the
                // cause.
                Log4NetService.NotesToFile("退回优惠券【" + fno + "】 异常:" + ex.Message);
            }
            return new BusunessResult(success, message);
        }

        /// <summary>
        /// 筛选可用的但一优惠券
        /// </summary>
        /// <param name="model"></param>
        /// <param name="DetailList"></param>
        /// <param name="SalePaywaylist"></param>
        /// <param name="FavourPayWayList"></param>
        /// <returns></returns>
        public BusunessResult FilterAvaiableFavList(t_favourable_flow_Model model, ObservableCollection<t_sale_detail_Model> DetailList, ObservableCollection<t_sale_payway_Model> SalePaywaylist, List<PaywayinfoModel> FavourPayWayList)
        {

            // Puts the single coupon in a list so it goes through the same checks as a member's
            // full list and returns MainFilterAvaiableFavList's result with its error text.
            List<t_favourable_flow_Model> AvaiableFavourableList = new List<t_favourable_flow_Model>();
            AvaiableFavourableList.Add(model);
            return MainFilterAvaiableFavList(AvaiableFavourableList, DetailList, SalePaywaylist, FavourPayWayList);
        }


        /// <summary>
        /// 筛选可用的优惠券
        /// </summary>
        /// <param name="list">会员优惠券列表</param>
        /// <param name="DetailList">小票商品列表</param>
        /// <param name="SalePaywaylist">小票支付列表</param>
        /// <param name="FavourPayWayList">组合支付的优惠券列表</param>
        /// <returns></returns>
        public List<t_favourable_flow_Model> FilterAvaiableFavList(List<t_favourable_flow_Model> list, ObservableCollection<t_sale_detail_Model> DetailList, ObservableCollection<t_sale_payway_Model> SalePaywaylist, List<PaywayinfoModel> FavourPayWayList)
        {
            // Coupons that fail any check are simply left out; this overload returns no reasons,
            // only the surviving coupons.
            List<t_favourable_flow_Model> AvaiableFavourableList = new List<t_favourable_flow_Model>();

            // All coupon numbers are joined with commas so one QueryList round trip fetches the
            // server state for the whole list.
            string strfnos = string.Join(",", list.Select(c => c.fno));

            // Passes true, so the batch query shows its loading prompt.
            BusunessResult result1 = QueryList(strfnos, true);
            if (!result1.Success)
            {
                Log4NetService.NotesToFile("查询可用优惠券失败：" + result1.Message);
                // If the batch query fails, no coupon is offered at all and the failure only
                // reaches the log.
                return AvaiableFavourableList;
            }

            List<t_favourable_flow_Model> AllFavourableList = (List<t_favourable_flow_Model>)result1.Data;

            foreach (t_favourable_flow_Model item in list)
            {

                // Coupons the server did not return are dropped before any further checks.
                if (!AllFavourableList.Any(c => c.fno.Equals(item.fno)))
                {
                    continue;
                }

                // The server list is passed along so CheckAvaiableFavourable can use the server
                // copy for coupons with an item limit; on success Data holds the decimal amount
                // the coupon can apply to.
                BusunessResult result = CheckAvaiableFavourable(item, DetailList, SalePaywaylist, FavourPayWayList, AllFavourableList);
                if (result.Success)
                {
                    decimal favpayamt = (decimal)result.Data;
                    // For type 1, faceamt is a percentage to pay, so the coupon's value is the
                    // amount minus the discounted amount. Example: favpayamt 200 and faceamt 85
                    // give 200 - 170.00 = 30. A nonzero maxprice of 20 caps this at 20, while a
                    // maxprice of 0 means no cap.
                    if (item.dcoupontype == 1)//折扣券
                    {
                        decimal discountfaceamt = favpayamt - Math.Round(favpayamt * item.faceamt / 100, 2);
                        item.faceamtNew = discountfaceamt > item.maxprice && item.maxprice != 0 ? item.maxprice : discountfaceamt;//折扣券抵用金额
                    }
                    else
                    {
                        // Other coupon types use faceamt as a fixed value.
                        item.faceamtNew = item.faceamt;
                    }

                    // The displayed value is the smaller of the applicable amount and the coupon
                    // value. Example: applicable amount 15 with face value 20 gives 15.
                    item.favpayamt = favpayamt > item.faceamtNew ? item.faceamtNew : favpayamt;//客户显示界面的抵用金额


                    // When the system parameter is "1", coupons sharing an fid are limited by how
                    // many times minamt fits into the applicable amount.
                    if (CommBusiness.systemParam.FavUseCountByMinAmt == "1" && item.minamt > 0)
                    {
                        // Integer truncation: 250 / 100 gives 2, so at most two coupons with this
                        // fid are accepted.
                        int maxAvaiableCount = (int)(favpayamt / item.minamt);
                        // Counts only coupons already accepted earlier in this loop, so the order
                        // of the input list decides which duplicates survive.
                        if (AvaiableFavourableList.Where(c => c.fid == item.fid).Count() >= maxAvaiableCount)
                        {
                            continue; //优惠券达到最大支付数量
                        }
                    }

                    // Items added here are the caller's own objects, already carrying the
                    // faceamtNew and favpayamt values set above.
                    AvaiableFavourableList.Add(item);
                }


            }

            // May be empty when the input is empty or every coupon is rejected.
            return AvaiableFavourableList;
        }


        /// <summary>
        /// 筛选可用的优惠券
        /// </summary>
        /// <param name="list">会员优惠券列表</param>
        /// <param name="DetailList">小票商品列表</param>
        /// <param name="SalePaywaylist">小票支付列表</param>
        /// <param name="FavourPayWayList">组合支付的优惠券列表</param>
        /// <returns></returns>
        public BusunessResult MainFilterAvaiableFavList(List<t_favourable_flow_Model> list, ObservableCollection<t_sale_detail_Model> DetailList, ObservableCollection<t_sale_payway_Model> SalePaywaylist, List<PaywayinfoModel> FavourPayWayList)
        {
            // Same checks as the list-returning overload, but it gathers the rejection texts and
            // reports them in the result.
            List<t_favourable_flow_Model> AvaiableFavourableList = new List<t_favourable_flow_Model>();

            // Coupon numbers are comma-joined for a single batch lookup.
            string strfnos = string.Join(",", list.Select(c => c.fno));

            BusunessResult result1 = QueryList(strfnos, true);
            string errmsg = "";
            if (!result1.Success)
            {
                // On lookup failure the result carries the server message and an empty list.
                return new BusunessResult(false, result1.Message, AvaiableFavourableList);
            }

            List<t_favourable_flow_Model> AllFavourableList = (List<t_favourable_flow_Model>)result1.Data;

            foreach (t_favourable_flow_Model item in list)
            {
                // Unlike the other overload, coupons missing from the server list are not skipped
                // here; they go straight to CheckAvaiableFavourable with the caller's object.
                BusunessResult result = CheckAvaiableFavourable(item, DetailList, SalePaywaylist, FavourPayWayList, AllFavourableList);
                if (!result.Success)
                {
                    // Each rejection reason is appended with a trailing comma; any text in errmsg
                    // makes the final result a failure.
                    errmsg += result.Message + ",";
                    continue;
                }
                // Data of a successful check is the applicable amount as a decimal.
                decimal favpayamt = (decimal)result.Data;
                if (item.dcoupontype == 1)//折扣券
                {
                    // Same discount-coupon valuation as in the other overload; for example, 200 at
                    // rate 85 gives 30, capped by a nonzero maxprice.
                    decimal discountfaceamt = favpayamt - Math.Round(favpayamt * item.faceamt / 100, 2);
                    item.faceamtNew = discountfaceamt > item.maxprice && item.maxprice != 0 ? item.maxprice : discountfaceamt;//折扣券抵用金额
                }
                else
                {
                    item.faceamtNew = item.faceamt;
                }

                // The shown deduction is whichever is smaller: the applicable amount or the coupon
                // value.
                item.favpayamt = favpayamt > item.faceamtNew ? item.faceamtNew : favpayamt;//客户显示界面的抵用金额


                if (CommBusiness.systemParam.FavUseCountByMinAmt == "1" && item.minamt > 0)
                {
                    // Truncating division gives how many coupons of this fid the applicable amount
                    // can carry. Example: 250 with minamt 100 gives 2.
                    int maxAvaiableCount = (int)(favpayamt / item.minamt);
                    if (AvaiableFavourableList.Where(c => c.fid == item.fid).Count() >= maxAvaiableCount)
                    {
                        // This text is appended without a separator, after any earlier
                        // comma-terminated reasons.
                        errmsg += "本单最多可抵用 " + maxAvaiableCount.ToString() + " 张优惠券";
                        continue; //优惠券达到最大支付数量
                    }
                }

                AvaiableFavourableList.Add(item);
            }

            // A second pass spends the receipt total against each accepted coupon's minamt, in
            // list order.
            if (CommBusiness.systemParam.FavUseCountByMinAmt == "1")
            {
                int countFav = 0;
                // The total of rramt over every receipt line is used, not the per-coupon
                // applicable amount.
                decimal sumAmt = DetailList.Sum(c => c.rramt);
                foreach (t_favourable_flow_Model f in AvaiableFavourableList)
                {
                    if (f.minamt > 0)
                    {
                        // Example: a total of 250 and three coupons with minamt 100 leave 150,
                        // then 50; the third coupon finds 50 < 100 and sets "本单最多可抵用 2 张优惠券".
                        if (sumAmt < f.minamt)
                        {
                            // This replaces any earlier errmsg text instead of appending to it,
                            // and the coupon stays in the returned list. Only the failure flag and
                            // the message change.
                            errmsg = string.Format("本单最多可抵用 {0} 张优惠券", countFav);
                            continue;
                        }
                        else
                        {
                            sumAmt = sumAmt - f.minamt;
                        }
                    }
                    // Coupons with minamt 0 are counted without using any of the total.
                    countFav++;
                }
            }
            // Success requires that no coupon was rejected; otherwise the accepted coupons still
            // come back as Data together with the joined reasons.
            if (string.IsNullOrWhiteSpace(errmsg))
            {
                return new BusunessResult(true, "", AvaiableFavourableList);
            }
            else
            {
                return new BusunessResult(false, errmsg, AvaiableFavourableList);
            }
        }


        public BusunessResult CheckAvaiableFavourable( t_favourable_flow_Model favourable, ObservableCollection<t_sale_detail_Model> DetailList, ObservableCollection<t_sale_payway_Model> SalePaywaylist, List<PaywayinfoModel> FavourPayWayList, List<t_favourable_flow_Model> _ALLFavourableList)
        {
            // A null coupon is rejected before anything else, with Constants.InvalidFavourable as
            // the message.
            if(favourable==null)
            {
                return new BusunessResult(false, Constants.InvalidFavourable);
            }

            // For coupons with an item limit, the matching entry from the batch query replaces the
            // argument, so limit and usage fields are taken from the QueryList result.
            if(favourable.itemlimit!=0)
            {
                // Matching is by exact fno; if nothing matches, the caller's object is used
                // unchanged.
                t_favourable_flow_Model favInServer = _ALLFavourableList.FirstOrDefault(c => c.fno.Equals(favourable.fno));

                if(favInServer!=null)
                {
                    // From here on, every check and the favcardnotpay assignment at the end act on
                    // the object returned by DeepClone, not on the argument.
                    favourable = favInServer.DeepClone();
                }
            }

            //1.基本验证
            if (favourable.faceamt <= 0)
            {
                // A non-positive faceamt is reported as an invalid rate for discount coupons and
                // as an invalid face value for other types.
                if (favourable.dcoupontype == 1)//折扣券
                {
                    return new BusunessResult(false, "优惠券[" + favourable.fno + "]" + "\r\n" +"折扣率无效");
                }
                else
                {
                    return new BusunessResult(false, "优惠券[" + favourable.fno + "]" + "\r\n" + "面额无效");
                }
            }

            //判断优惠券在本次交易中是否已被组合支付使用
            if (SalePaywaylist!=null && SalePaywaylist.Where(c => c.payid == Constants.PAY_FAVOURABLE && c.voucher == favourable.fno.Trim()).Count() > 0)
            {
                // Rejects a coupon whose trimmed number already appears as the voucher of a coupon
                // payment line on this receipt.
                return new BusunessResult(false, "优惠券[" + favourable.fno + "]" + "\r\n" + "已被使用");
            }

            //限制判断
            if (favourable.itemlimit == 1 || favourable.itemlimit == 4)
            { //限制类
                // Limit types 1 and 4 work on product categories and require a non-empty id list.
                if (favourable.limitidlist == null || favourable.limitidlist.Count() <= 0)
                {
                    return new BusunessResult(false, "优惠券[" + favourable.fno + "]" + "\r\n" + "限制的类别信息无效" + "\r\n" + "不能使用");
                }
            }

            // Limit types 2 and 3 work on product ids and require a non-empty id list.
            if (favourable.itemlimit == 2 || favourable.itemlimit == 3)
            { //限制品
                if (favourable.limitidlist == null || favourable.limitidlist.Count() <= 0)
                {
                    return new BusunessResult(false, "优惠券[" + favourable.fno + "]" + "\r\n" + "限制的商品信息无效" + "\r\n" + "不能使用");
                }
            }


            #region 时效性判断
            // Only the start date is compared, by calendar day against the local date; a coupon
            // that starts today passes.
            if (favourable.validstart.Date > System.DateTime.Now.Date)
            {//生效日期
                return new BusunessResult(false, "优惠券[" + favourable.fno + "]" + "\r\n" + "未到生效日期[" + favourable.validstart.ToString("yyyy-MM-dd") + "]" + "\r\n" + "不能使用");
            }

            #endregion


            // Counts coupon payment lines that already use this coupon's fid; the +1 below adds
            // the selection being checked.
            decimal qty = SalePaywaylist.Where(c => c.payid == Constants.PAY_FAVOURABLE && c.favid == favourable.fid).Count();
            qty = qty + 1;


            // A limitnum of 0 means no daily limit. Example: limitnum 3 with todayUsedCoupon 2
            // leaves 1, so a qty of 2 is rejected.
            if (favourable.limitnum > 0)
            {
                int fvlimitnum = favourable.limitnum - favourable.todayUsedCoupon;
                if (qty > fvlimitnum)
                {
                    return new BusunessResult(false, "优惠券[" + favourable.name + "]" + "\r\n" + "本单共选择[" + qty + "] 次" + "\r\n" + "今日剩余可用次数[" + fvlimitnum + "] 次");
                }
            }

            // The same check against the per-member daily limit, where 0 also means unlimited.
            if (favourable.viplimitnum > 0)
            {
                int viplimitnum = favourable.viplimitnum - favourable.vipTodayUsedCoupon;
                if (qty > viplimitnum)
                {
                    return new BusunessResult(false, "优惠券[" + favourable.name + "]" + "\r\n" + "本单共选择 [" + qty + "] 次" + "\r\n" + "今日该会员剩余可用次数 [" + viplimitnum + "] 次");
                }
            }

            // usescope is a comma list of 0/1 switches by position: special price, discounted,
            // gift, after rebate, cash-back, and promotion. Missing positions count as 0, which
            // excludes those lines.
            string[] usescopeArry = favourable.usescope.Split(',');
            int specialflag = usescopeArry.Length == 0 || usescopeArry[0] == null ? 0 : Convert.ToInt16(usescopeArry[0]);//特价商品
            int discountflag = usescopeArry.Length > 1 && usescopeArry[1] != null ? Convert.ToInt16(usescopeArry[1]) : 0;//已打折商品
            int giftflag = usescopeArry.Length > 2 && usescopeArry[2] != null ? Convert.ToInt16(usescopeArry[2]) : 0;//正价赠品
            int RegatflagAdd = usescopeArry.Length > 3 && usescopeArry[3] != null ? Convert.ToInt16(usescopeArry[3]) : 0;//返利后商品
            int RegatflagAmt = usescopeArry.Length > 4 && usescopeArry[4] != null ? Convert.ToInt16(usescopeArry[4]) : 0;//返现
            int Promsingflag = usescopeArry.Length > 5 && usescopeArry[5] != null ? Convert.ToInt16(usescopeArry[5]) : 0;//默认促销所有商品

            // When the fifth usescope switch is 1, the coupon cannot be combined with a
            // member-card payment line.
            if (RegatflagAmt == 1)//返现不能用优惠券
            {
                if (SalePaywaylist.Where(c => c.payid == Constants.PAY_MEMBERCARD).Count() > 0)
                {
                    return new BusunessResult(false, "优惠券[" + favourable.fno + "]" + "\r\n" + "不能与会员卡组合支付");
                }
            }


            #region 优惠券可用范围
            // Set only inside the itemlimit branches below, when a line passes the category or
            // product test.
            bool favInDetail = false;//优惠券使用标记
            // Sum of rramt over the receipt lines the coupon may apply to; this becomes the Data
            // of a successful result.
            decimal sumAmt = 0;//优惠券实际可抵用金额

            foreach (t_sale_detail_Model det in DetailList)
            {
                // Lines with specpriceflag from 1 to 6 are skipped unless the first usescope
                // switch is 1.
                if (det.specpriceflag > 0 && det.specpriceflag < 7 && specialflag != 1) //特价商品标志
                {
                    continue;
                }

                // Any line whose discount is not 100 is skipped unless the second switch allows
                // discounted lines.
                if (det.discount != 100 && discountflag != 1)
                {//已参与活动促销标志
                    continue;
                }

                // bxxpxxflag 1 is allowed by the fourth switch.
                if (det.bxxpxxflag == 1 && RegatflagAdd != 1) //返利后商品标志
                {
                    continue;
                }

                // bxxpxxflag 2 is allowed by the sixth switch.
                if (det.bxxpxxflag == 2 && Promsingflag != 1) //返现标志
                {
                    continue;
                }

                // bxxpxxflag 3 is allowed by the third switch.
                if (det.bxxpxxflag == 3 && giftflag != 1) //赠品标志
                {
                    continue;
                }

                // Limit type 1 keeps only lines whose trimmed typeid is in the list. The limit
                // list itself must be non-null here because of the checks above.
                if (favourable.itemlimit == 1)
                {
                    if (favourable.limitidlist != null && !favourable.limitidlist.Contains(det.typeid.Trim()))
                    {//限定类别
                        continue;
                    }
                    favInDetail = true;
                }
                else if (favourable.itemlimit == 2)
                {
                    // Limit type 2 keeps only lines whose trimmed productid is in the list.
                    if (favourable.limitidlist != null && !favourable.limitidlist.Contains(det.productid.Trim()))
                    {//仅限指定商品
                        continue;
                    }
                    favInDetail = true;
                }
                else if (favourable.itemlimit == 3)
                {
                    // Limit type 3 keeps every line except those whose productid is listed.
                    if (favourable.limitidlist != null && favourable.limitidlist.Contains(det.productid.Trim()))
                    {//不含指定商品
                        continue;
                    }

                    favInDetail = true;
                }
                else if (favourable.itemlimit == 4)
                {
                    // Limit type 4 keeps every line except those whose typeid is listed. itemlimit
                    // 0 or any other value applies no item filter.
                    if (favourable.limitidlist != null && favourable.limitidlist.Contains(det.typeid.Trim()))
                    {//不含指定类别
                        continue;
                    }
                    favInDetail = true;
                }

                // Example: two qualifying lines with rramt 120 and 80 give 200 as the applicable
                // amount.
                sumAmt = sumAmt + det.rramt;  //优惠券实际可抵用金额
            }

            // A zero or negative sum, including when no line qualifies, rejects the coupon.
            if (sumAmt <= 0)
            {
                return new BusunessResult(false, "优惠券[" + favourable.fno + "]" + "\r\n" + "未达到消费要求，不能使用");
            }

            #endregion

            #region 低消费金额 与 在本单中最多使用次数


            // A minamt of 0 disables both the minimum-spend check and the per-receipt count check.
            if (favourable.minamt > 0)
            {
                // The minimum is compared with the qualifying amount, not with the whole receipt.
                if (sumAmt < favourable.minamt)
                {
                    return new BusunessResult(false, "本单可抵券金额 " + sumAmt.ToString("#0.00") +" 元，" + "\r\n" + "优惠券[" + favourable.fno + "]" + "最低消费金额 " + favourable.minamt.ToString("#0.00") + " 元，" + "\r\n" + "不能使用此券！");
                }

                if (CommBusiness.systemParam.FavUseCountByMinAmt == "1")
                {
                    // Example: a qualifying amount of 250 and minamt 100 allow 2 coupons of this
                    // fid on the receipt.
                    int maxAvaiableCount = (int)(sumAmt / favourable.minamt);
                    // Counts payment lines with this fid regardless of payid.
                    int UsedFavourableWithoutCurCount = SalePaywaylist.Where(c => c.favid == favourable.fid).Count();
                    // Adds the coupons already chosen in the combined-payment list passed in by
                    // the caller.
                    int UsedFavouableAllCount = FavourPayWayList.Where(c => c.favid == favourable.fid).Count();
                    // Example: with a limit of 2, one earlier line plus none pending plus this one
                    // gives 2 and passes; a further one gives 3 and is rejected.
                    if (UsedFavourableWithoutCurCount + UsedFavouableAllCount + 1 > maxAvaiableCount)
                    {
                        return new BusunessResult(false, "本单最多可抵用 " + maxAvaiableCount.ToString() + " 张优惠券");
                    }
                }
            }

            #endregion


            if (favourable.itemlimit == 1 && !favInDetail)
            {
                return new BusunessResult(false, "优惠券[" + favourable.fno + "]" + "\r\n" + "限制类别使用，" + "\r\n" + "不能使用此券！");
            }
            if (favourable.itemlimit == 2 && !favInDetail)
            {
                return new BusunessResult(false, "优惠券[" + favourable.fno + "]" + "\r\n" + "限制商品使用，" + "\r\n" + "不能使用此券！");
            }

            // Records the cash-back switch on the coupon object, which for limited coupons is the
            // object from DeepClone rather than the caller's.
            favourable.favcardnotpay = RegatflagAmt;

            // The applicable amount is boxed as decimal; both filter methods unbox it with a
            // decimal cast.
            return new BusunessResult(true, "", sumAmt);
        }






        /// <summary>
        /// 查询自动使用方法列表
        /// </summary>
        /// <returns></returns>
        public List<t_mall_coupon_autouse_set_Model> QueryAutoUseSetLIst()
        {
            // Reads only rows with status 1 for the current spid and sid, ordered by isort,
            // straight from the local database rather than the server.
            string sql = $"select * from t_mall_coupon_autouse_set where spid = {CommBusiness.GetSPID()} and sid = {CommBusiness.GetSID()} and status = 1 order by isort";
            List<t_mall_coupon_autouse_set_Model> list = SeviceLayer.DbService.DbHelper.ExecuteList<t_mall_coupon_autouse_set_Model>(sql);
            return list;
        }



        /// <summary>
        /// 批量查询优惠券
        /// </summary>
        /// <param name="number">逗号分隔的优惠券列表</param>
        /// <param name="showLoading"></param>
        /// <returns></returns>
        public BusunessResult QueryList(string number, bool showLoading = false)
        {
            bool success = false;
            string message = "";
            // Null on every path except success, so callers must check Success before casting Data
            // to a list.
            List<t_favourable_flow_Model> favourables = null;
            try
            {
                Dictionary<string, string> dicData = new Dictionary<string, string>();
                // Expects the coupon numbers already joined with commas, as both filter methods
                // build them.
                dicData.Add("fnolist", number);

                string strUrl = Constants.SERVER_URL + "/favourable/queryList.do";
                string strResult = "";
                if (showLoading)
                {
                    strResult = ClientSynBusiness.ZMHttpRequestLoading(strUrl, dicData, "优惠券批量查询中，请稍后......");
                }
                else
                {
                    // Without the loading prompt, the plain request is called with 0 as its extra
                    // argument.
                    strResult = ClientSynBusiness.ZMHttpRequest(strUrl, dicData, 0);
                }

                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(strResult);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        success = true;
                        // The data array is deserialized as is; order and completeness follow the
                        // server reply, which is why the filters look coupons up by fno.
                        favourables = JsonConvert.DeserializeObject<List<t_favourable_flow_Model>>(jo["data"].ToString());
                    }
                    else
                    {
                        message = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("Favoucrable QueryList异常:" + ex.Message);
                message = ex.Message;
            }
            return new BusunessResult(success, message, favourables);
        }

        /// <summary>
        /// 获取会员充值优惠券主单
        /// </summary>
        /// <param name="bsid"></param>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <param name="pageindex"></param>
        /// <param name="pagesize"></param>
        /// <param name="pages"></param>
        /// <param name="total"></param>
        /// <returns></returns>
        public BusunessResult GetFavourableSaleMasterList(int bsid, DateTime startdate, DateTime enddate, int pageindex, int pagesize, out int pages, out int total)
        {
            bool success = false;
            string message = "";
            // The out values are zeroed first, so they stay 0 on an empty reply, a failed reply or
            // an exception.
            pages = 0;
            total = 0;

            List<FavourableSaleMasterDto> masters = null;

            try
            {
                Dictionary<string, string> dicData = new Dictionary<string, string>();
                // is_page 1 asks for a paged result, so the reply is read from data.list,
                // data.pages and data.total.
                dicData.Add("is_page", "1"); // 1是分页，0不是分页
                dicData.Add("bsid", bsid.ToString());
                dicData.Add("page", pageindex.ToString());
                dicData.Add("pagesize", pagesize.ToString());
                // Both dates are sent with second precision in the "yyyy-MM-dd HH:mm:ss" format.
                dicData.Add("startdate", startdate.ToString("yyyy-MM-dd HH:mm:ss"));
                dicData.Add("enddate", enddate.ToString("yyyy-MM-dd HH:mm:ss"));

                string url = Constants.SERVER_URL + "/favourable/queryPfFavList";

                string strResult = "";

                strResult = ClientSynBusiness.ZMHttpRequest(url, dicData, 60);
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(strResult);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        success = true;

                        // The page items come from data.list inside the data object, not from data
                        // directly.
                        masters = JsonConvert.DeserializeObject<List<FavourableSaleMasterDto>>(jo["data"]["list"].ToString());

                        // pages and total must be integer text; a parse failure is caught below
                        // and reported through message.
                        pages = int.Parse(jo["data"]["pages"].ToString());

                        total = int.Parse(jo["data"]["total"].ToString());
                    }
                    else
                    {
                        message = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("GetFavourableSaleMasterList异常:" + ex.Message);
                message = ex.Message;
            }
            return new BusunessResult(success, message, masters);
        }


        /// <summary>
        /// 批量核销优惠券
        /// </summary>
        /// <param name="dicDataList"></param>
        /// <returns></returns>
        public BusunessResult VerifyBatch(List<Dictionary<string, string>> dicDataList)
        {
            bool success = false;
            string message = "";

            try
            {
                Dictionary<string, string> dicDataParam = new Dictionary<string, string>();
                // The caller supplies each coupon record ready-made; the list is serialized as one
                // JSON array under "data".
                dicDataParam.Add("data", JsonConvert.SerializeObject(dicDataList));
                // Unlike Verify, queryresultid and queryresulttims are sent next to "data" rather
                // than inside each record.
                dicDataParam.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                dicDataParam.Add("queryresulttims", "5");

                string strUrl = Constants.SERVER_URL + "/favourable/verify.do";

                Log4NetService.NotesToFile("批量核销优惠券【" + dicDataList.Count.ToString() + "张】,开始...");

                // The whole batch goes to verify.do in one request, so Success describes the batch
                // as a whole.
                string strResult = ClientSynBusiness.ZMHttpRequestLoading(strUrl, dicDataParam, "优惠券批量核销中，请稍等......", 180);
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(strResult);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        success = true;
                        Log4NetService.NotesToFile("批量核销优惠券成功！");
                    }
                    else
                    {
                        message = jo["retmsg"].ToString();
                        Log4NetService.NotesToFile("批量核销优惠券失败,原因：" + message);
                    }
                }
            }
            catch (Exception ex)
            {
                // As in Verify, an exception leaves message empty and the cause only reaches the
                // log.
                Log4NetService.NotesToFile("批量核销优惠券异常:" + ex.Message);
            }
            return new BusunessResult(success, message);
        }

        /// <summary>
        /// 批量销售退货时退回优惠券方法
        /// </summary>
        /// <param name="dicDataList"></param>
        /// <returns></returns>
        public BusunessResult UnVerifyBatch(List<Dictionary<string, string>> dicDataList)
        {
            bool success = false;
            string message = "";
            try
            {
                Dictionary<string, string> dicDataParam = new Dictionary<string, string>();
                // The caller-built records are posted as one JSON array, with the query result
                // keys at the top level as in VerifyBatch.
                dicDataParam.Add("data", JsonConvert.SerializeObject(dicDataList));
                dicDataParam.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                dicDataParam.Add("queryresulttims", "5");

                string strUrl = Constants.SERVER_URL + "/favourable/unverify.do";

                Log4NetService.NotesToFile("批量退回优惠券【" + dicDataList.Count.ToString() + "张】，开始...");

                string strResult = ClientSynBusiness.ZMHttpRequestLoading(strUrl, dicDataParam, "优惠券批量退回中，请稍等......", 180);
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(strResult);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        success = true;
                        Log4NetService.NotesToFile("批量退回优惠券，成功！");
                    }
                    else
                    {
                        message = jo["retmsg"].ToString();
                        Log4NetService.NotesToFile("批量退回优惠券,原因：" + message);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception returns Success false with an empty message, logged only.
                Log4NetService.NotesToFile("批量退回优惠券，异常:" + ex.Message);
            }
            return new BusunessResult(success, message);
        }


        /// <summary>
        /// 获取可发放的优惠券列表--按会员发放
        /// </summary>
        /// <returns></returns>
        public BusunessResult GetSendFavourableList(string sids, string viptype, string name, int page, int pagesize)
        {
            bool success = false;
            string message = "";
            int count = 0;
            // Defaults to an empty list and a count of 0, and these defaults are returned when the
            // call fails.
            List<CouponsDto> couponslist = new List<CouponsDto>();
            try
            {
                Dictionary<string, string> dicData = new Dictionary<string, string>();
                dicData.Add("sids", sids);
                dicData.Add("viptype", viptype);
                // usageflag is always sent as "1"; the remaining filters come straight from the
                // arguments.
                dicData.Add("usageflag", "1");
                dicData.Add("name", name);
                dicData.Add("page", page.ToString()); //获取计数
                dicData.Add("pagesize", pagesize.ToString()); //每页数量

                string strUrl = Constants.SERVER_URL + "/vip/getNewList";
                string strResult = ClientSynBusiness.ZMHttpRequestLoading(strUrl, dicData, "获取礼券中，请稍后......");
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(strResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        success = true;
                        // This endpoint nests the items under data.data, whereas the group list
                        // uses data.list.
                        if (jo["data"]["data"] != null && !string.IsNullOrWhiteSpace(jo["data"]["data"].ToString()))
                        {
                            couponslist = JsonConvert.DeserializeObject<List<CouponsDto>>(jo["data"]["data"].ToString());
                        }
                        if (jo["data"]["count"] != null && !string.IsNullOrWhiteSpace(jo["data"]["count"].ToString()))
                        {
                            // count is the server's total for the query, not the size of the
                            // returned page.
                            count = Convert.ToInt32(jo["data"]["count"]);
                        }
                    }
                    else
                    {
                        message = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            // Data is an object array: index 0 holds the list, and index 1 holds the count as a
            // boxed int.
            return new BusunessResult(success, message, new object[] { couponslist, count });
        }

        /// <summary>
        /// 获取可发放的优惠券组列表--按会员发放
        /// </summary>
        /// <returns></returns>
        public BusunessResult GetSendFavourableGroupList(string sids, string viptype, string name, int page, int pagesize)
        {
            bool success = false;
            string message = "";
            int count = 0;
            List<CouponsGroupDto> couponslist = new List<CouponsGroupDto>();
            try
            {
                Dictionary<string, string> dicData = new Dictionary<string, string>();
                // This endpoint takes the sids argument as mdsid and the viptype argument as
                // activityStatus.
                dicData.Add("mdsid", sids);
                dicData.Add("activityStatus", viptype);
                dicData.Add("usageflag", "1");
                dicData.Add("name", name);
                dicData.Add("page", page.ToString()); //获取计数
                dicData.Add("pagesize", pagesize.ToString()); //每页数量

                string strUrl = Constants.SERVER_URL + "/vip/getCouponsGroupList";
                string strResult = ClientSynBusiness.ZMHttpRequestLoading(strUrl, dicData, "获取礼券包中，请稍后......");
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(strResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        success = true;
                        // Items come from data.list; the result uses the same two-element object
                        // array shape as GetSendFavourableList.
                        if (jo["data"]["list"] != null && !string.IsNullOrWhiteSpace(jo["data"]["list"].ToString()))
                        {
                            couponslist = JsonConvert.DeserializeObject<List<CouponsGroupDto>>(jo["data"]["list"].ToString());
                        }
                        if (jo["data"]["count"] != null && !string.IsNullOrWhiteSpace(jo["data"]["count"].ToString()))
                        {
                            count = Convert.ToInt32(jo["data"]["count"]);
                        }
                    }
                    else
                    {
                        message = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return new BusunessResult(success, message, new object[] { couponslist, count });
        }

        /// <summary>
        /// 按会员发放礼券
        /// </summary>
        /// <param name="viptype"></param>
        /// <param name="member"></param>
        /// <param name="favlist"></param>
        /// <returns></returns>
        public BusunessResult SendFavList(int viptype, MemberInfoModel member, string favlist)
        {
            // Builds a one-member list holding only the member's vipid and wxopenid, and sends it
            // through the string overload.
            Dictionary<string, string> vip = new Dictionary<string, string>();
            vip.Add("vipid", member.vipid);
            vip.Add("wxopenid", member.wxopenid);
            List<Dictionary<string, string>> viplist = new List<Dictionary<string, string>> { vip };
            // The member list is serialized to a JSON array string, which is the form the overload
            // posts unchanged.
            return SendFavList(viptype, JsonConvert.SerializeObject(viplist), favlist);
        }

        /// <summary>
        /// 按会员发放礼券
        /// </summary>
        /// <param name="viptype"></param>
        /// <param name="viplist"></param>
        /// <param name="favlist"></param>
        /// <returns></returns>
        public BusunessResult SendFavList(int viptype, string viplist, string favlist)
        {
            bool success = false;
            string message = "";
            try
            {
                Dictionary<string, string> dicData = new Dictionary<string, string>();
                // viplist and favlist are forwarded as given; the caller must provide whatever
                // format vip/vipFavList accepts.
                dicData.Add("viptype", viptype.ToString());
                dicData.Add("viplist", viplist);
                dicData.Add("favlist", favlist);

                string strUrl = Constants.SERVER_URL + "/vip/vipFavList";
                string strResult = ClientSynBusiness.ZMHttpRequestLoading(strUrl, dicData, "发放礼券中，请稍后......");
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(strResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        success = true;
                    }
                    else
                    {
                        message = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions surface through message only and are not logged.
                message = ex.Message;
            }
            return new BusunessResult(success, message);
        }
    }
}
