/*
 * Static promotion logic shared by the sales screens. LoadPromotion reads the promotions active
 * for the current store from the local database into static lists and mirrors them into
 * CommBusiness. GetPrice settles one sale line's price by choosing among the product's own special
 * price, a PromSpecPrice result and a PromDiscount result, and for x2y promotions it pushes the
 * price to related lines. GetPresent evaluates whole-bill promotions on a deep copy, applies the
 * selected ones and returns a new collection. SynPromotionData pulls the promotion tables, and the
 * cache reflects them only as of the last LoadPromotion call.
 */
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace NorleRio.ViewModels
{
    public static class PromotionService
    {
        /// <summary>
        /// Public static caches that are null until LoadPromotion runs and are replaced as whole
        /// lists on each load.
        /// </summary>
        public static List<t_mp_pt_master_Model> promMaster;
        public static List<t_mp_pt_detail_Model> promDetail;
        public static List<t_mp_pt_free_Model> promFree;
        public static List<t_mp_pt_item_Model> promInvalidItem;
        public static List<t_bi_type_Model> productTypes;
        /// <summary>
        /// 加载促销
        /// </summary>
        public static void LoadPromotion()
        {
            promMaster = null;
            // Selects masters with status 1, singflag 1, the current spid and a start date on or
            // before today, joined through t_mp_store to the current sid with setflag 1 and
            // billflag 'CX'; today is passed as yyyy-MM-dd into SQLite's datetime().
            promMaster = DbHelper.ExecuteList<t_mp_pt_master_Model>(string.Format("select * From t_mp_pt_master a, t_mp_store b where a.billid = b.sbillid and a.status = 1 and a.singflag = 1 and a.spid={0} and datetime('{1}') >= a.startdate and b.sid = {2} and b.setflag = 1 and b.billflag = 'CX' ", CommBusiness.systemParam.spid, DateTime.Now.ToString("yyyy-MM-dd"), CommBusiness.systemParam.sid));
            string billid = "";
            foreach (var item in promMaster)
            {
                // Builds a quoted, comma-separated id list with inner single quotes doubled; bills
                // A1 and B'2 give 'A1','B''2', after the trailing comma is trimmed.
                billid += "'" + ("" + item.billid).Replace("'", "''") + "',";
            }
            if (billid.Length > 0)
            {
                billid = billid.TrimEnd(',');
            }
            promDetail = null;
            // Details and free-gift rows are limited to the loaded master ids, and details also to
            // stopflag not equal to 0.
            promDetail = DbHelper.ExecuteList<t_mp_pt_detail_Model>(string.Format("select * From t_mp_pt_detail Where mbillid in ({0}) and stopflag != 0  ", billid));
            promFree = null;
            promFree = DbHelper.ExecuteList<t_mp_pt_free_Model>(string.Format("select * From t_mp_pt_free where fbillid in ({0})", billid));
            promInvalidItem = null;
            // Invalid-item rows are not tied to the loaded masters, only to status 1 and the
            // store's spid from GetSPID.
            promInvalidItem = DbHelper.ExecuteList<t_mp_pt_item_Model>(string.Format("select * From t_mp_pt_item where status = 1 and spid = {0}", CommBusiness.GetSPID()));
            productTypes = ComBusinessLayer.BaseBusiness.DBBusiness.ProductBusiness.GetData<t_bi_type_Model>("t_bi_type");

            // The same list instances are handed to CommBusiness, so code reading either place
            // sees the same data.
            CommBusiness.promMaster = promMaster;
            CommBusiness.promDetail = promDetail;
            CommBusiness.promFree = promFree;
            CommBusiness.promInvalidItem = promInvalidItem;
            CommBusiness.productTypes = productTypes;
        }
        /// <summary>
        /// 特价
        /// </summary>
        /// <param name="detail"></param>
        /// <param name="detailList"></param>
        /// <returns></returns>
        public static ObservableCollection<t_sale_detail_Model> GetPrice(ref t_sale_detail_Model detail, MemberInfoModel member, ObservableCollection<t_sale_detail_Model> detailList, bool recalculate)
        {
            // newdisc holds the best price found so far and usedisc the discount that goes with
            // it; both start from the line's current rrprice and discount.
            var itemdisc = detail.rrprice;
            var newdisc = detail.rrprice;
            var usedisc = detail.discount;
            var discount = detail.discount;
            int flag = 0;
            int n = 0;
            int type = 0;
            string promProductCode = "";
            #region 先处理商品	
            //1、先处理单品促销
            if (detail.ProductInfo != null && detail.ProductInfo.promotionflag == 1 && detail.ProductInfo.itempromotionflag == 1 && detail.ProductInfo.promotionprice != null && detail.ProductInfo.promotionprice > 0 && detail.ProductInfo.promotionbegintime != null && detail.ProductInfo.promotionendtime != null && detail.ProductInfo.promotionprice < itemdisc && DateTime.Now >= detail.ProductInfo.promotionbegintime && DateTime.Now <= detail.ProductInfo.promotionendtime)
            {
                // The product's own special price wins outright: with both promotion flags set, a
                // positive price below the current rrprice and now inside the begin/end window,
                // the line takes that price with specpriceflag 6 and no other promotion is tried.
                detail.discount = usedisc;
                detail.rrprice = (decimal)detail.ProductInfo.promotionprice;
                detail.specpriceflag = 6;
                return detailList;
            }
            //2、促销处理
            List<t_sale_detail_Model> details = detailList.ToList<t_sale_detail_Model>();
            // The result array holds the promotion kind n, price, discount, scope type and product
            // or category code in slots 0 to 4; it is accepted only when both n and the price are
            // non-zero.
            object[] objRet = new PromSpecPrice(member, details).GetResult(detail, 0, recalculate, detailList);
            n = (int)objRet[0];
            decimal tmpdisc = (decimal)objRet[1];
            if (n != 0 && tmpdisc != 0)
            {
                flag = 1;
                newdisc = (decimal)objRet[1];
                usedisc = (decimal)objRet[2];
                type = (int)objRet[3];
                promProductCode = objRet[4] == null ? "" : objRet[4].ToString();
            }
            #endregion
            //3、折扣
            discount = (decimal)(((object[])new PromDiscount(member, details).GetResult(detail))[0]);
            if (discount != usedisc && discount != 0)
            {
                decimal newprice = Math.Round(detail.sellprice * discount / 100, 3);
                if (newprice < newdisc) //这里是大于多种促销因子取折扣最大值，否则取折扣后价格优惠最大的，
                {
                    flag = 2;
                    newdisc = newprice;
                    usedisc = discount;
                }
            }
            #region 
            // With flag 0 the line keeps its incoming price and discount.
            switch (flag)
            {
                case 1: //商品促销优惠
                    detail.specpriceflag = n;
                    detail.rrprice = newdisc;
                    detail.discount = usedisc;
                    // For kind 3 the same price is spread to other lines in scope that are either
                    // unpromoted (flag 0) or already x2y (flag 3).
                    if (n == 3) //x2y，循环检查是否有相关商品
                    {
                        List<t_sale_detail_Model> tmpList = new List<t_sale_detail_Model>();
                        switch (type)
                        {
                            case 0://商品
                                string updateProductID = detail.productid;
                                tmpList = detailList.ToList<t_sale_detail_Model>().FindAll(c => c.productid == updateProductID && (c.specpriceflag == 0 || c.specpriceflag == 3)).ToList<t_sale_detail_Model>();
                                break;
                            case 1://类别
                                List<t_bi_type_Model> typeList = ComBusinessLayer.BaseBusiness.DBBusiness.ProductBusiness.GetData<t_bi_type_Model>("t_bi_type");
                                // Matching by code prefix includes sub-categories whose type code
                                // starts with the promotion's code.
                                var query = from d in details
                                            from t in typeList
                                            where d.typeid == t.typeid && t.code.StartsWith(promProductCode) && (d.specpriceflag == 0 || d.specpriceflag == 3)
                                            select d;
                                tmpList.AddRange(query.ToList<t_sale_detail_Model>());
                                break;
                            case 2://品牌
                                string brandname = detail.brand;
                                tmpList = detailList.ToList<t_sale_detail_Model>().FindAll(c => c.brand == brandname && (c.specpriceflag == 0 || c.specpriceflag == 3)).ToList<t_sale_detail_Model>();
                                break;
                            case 3://全部
                                // The "all" scope takes every line, whatever its current flag.
                                tmpList = detailList.ToList<t_sale_detail_Model>();
                                break;
                        }
                        // The product scope copies newdisc directly. Other scopes recompute each
                        // line from its own sellprice: usedisc 80 on sellprice 10 gives 8.000,
                        // applied only if that is below the line's rrprice.
                        if (type == 0)
                        {
                            foreach (t_sale_detail_Model t in tmpList)
                            {
                                decimal tmpprice = t.rrprice;
                                if (newdisc < tmpprice)
                                {
                                    t.specpriceflag = n;
                                    t.rrprice = newdisc;
                                    detail.discount = usedisc;
                                }
                            }
                        }
                        else
                        {
                            foreach (t_sale_detail_Model t in tmpList)
                            {
                                decimal tmpprice = Math.Round(t.sellprice * usedisc / 100, 3);
                                if (tmpprice < t.rrprice)
                                {
                                    t.specpriceflag = n;
                                    t.rrprice = tmpprice;
                                    detail.discount = usedisc;
                                }
                            }

                        }
                    }
                    break;
                case 2: //折扣
                    // The discount wins with specpriceflag 4.
                    detail.discount = usedisc;
                    detail.rrprice = newdisc;
                    detail.specpriceflag = 4;
                    break;
            }
            #endregion
            // The same collection is returned, with the line changes made in place.
            return detailList;
        }
        /// <summary>
        /// 合并的促销，赠送
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<t_sale_detail_Model> GetPresent(MemberInfoModel member, ObservableCollection<t_sale_detail_Model> detailList)
        {
            List<PromotionInfo> promotionInfoList = new List<PromotionInfo>();
            // Work happens on a deep clone, so the caller's lines stay untouched and the result is
            // always a new collection.
            List<t_sale_detail_Model> tmpDetailList = ObjectCopierExtensions.DeepClone(detailList.ToList<t_sale_detail_Model>());
            PromSuper p = new PromFull2Money(member,tmpDetailList);
            // GetPromotion gathers the whole-bill promotions that qualify into OKPromotionList;
            // with none, the original collection comes back unchanged.
            p.GetPromotion();
            if (p.OKPromotionList != null && p.OKPromotionList.Count > 0)
            {
                promotionInfoList.AddRange(p.OKPromotionList);
            }
            if (promotionInfoList.Count <= 0)
            {
                return detailList;
            }
            PromFull2Money fullMoney = null;
            decimal tmpFullMoney = 0;
            // Only the candidate with the largest positive GetResult amount is marked here, and
            // ties keep the first. The loop below then acts on every candidate whose IsSelected is
            // true.
            foreach (var prom in promotionInfoList)
            {
                PromFull2Money fm = new PromFull2Money(prom);
                decimal useAmount = (decimal)fm.GetResult(prom.CalcAmount);
                if (useAmount > tmpFullMoney)
                {
                    tmpFullMoney = useAmount;
                    fullMoney = fm;
                }
            }
            if (fullMoney != null)
            {
                fullMoney.Promotion.IsSelected = true;
            }
            List<t_sale_detail_Model> changeGiftList = new List<t_sale_detail_Model>();
            foreach (var prom in promotionInfoList.FindAll(c => c.IsSelected))
            {                
                switch (prom.billtype)
                {
                    // Billtypes 5 and 6 produce gift lines that are collected and appended after
                    // the loop.
                    case 5:
                        PromX2X x2x = new PromX2X(prom);
                        var x2xList = (List<t_sale_detail_Model>)x2x.GetResult();
                        if (x2xList != null && x2xList.Count() > 0)
                        {
                            changeGiftList.AddRange(x2xList);
                        }
                        break;
                    case 6://全单赠送商品，满额折扣
                        PromFull2Product full2Product = new PromFull2Product(prom);
                        var full2ProductList = (List<t_sale_detail_Model>)full2Product.GetResult();
                        if (full2ProductList != null && full2ProductList.Count > 0)
                        {
                            changeGiftList.AddRange(full2ProductList);
                        }
                        break;
                    case 7://满额
                        PromFull2Money full2Money = new PromFull2Money(prom);
                        decimal payPrice = (decimal)full2Money.GetResult(prom.CalcAmount);
                        if (payPrice > 0)//满额促销
                        {
                            decimal oldPrice = prom.Full2MoneyDetailList.Sum(c => c.rramt);
                            // Spreads the reduction over the lines by rramt share. For example,
                            // totals of 100 and pay 90 give a reduction of 10 and a rate of 0.1;
                            // lines of 60 and 40 get 6.00, and the last line takes 10 - 6 = 4 so
                            // rounding never leaves a gap.
                            decimal rabPrice = oldPrice - payPrice;
                            decimal oldSellPrice = prom.Full2MoneyDetailList.Sum(c => c.sellamt);
                            //需要更改对应的商品折扣及价格，如果组合有相同的商品只更改一次，其他更改价格，这样比较好实现。
                            decimal discRate = Math.Round(rabPrice / oldPrice, 6);
                            decimal tmpDiscAmt = 0;
                            if (prom.Full2MoneyDetailList.Count > 0)
                            {
                                for (int i = 0; i < prom.Full2MoneyDetailList.Count(); i++)
                                {
                                    var saleDetail = tmpDetailList.FirstOrDefault(c => c.saleno == prom.Full2MoneyDetailList[i].saleno);
                                    if (saleDetail != null)
                                    {
                                        decimal tmpDisc = Math.Round(saleDetail.rramt * discRate, 2); //这个单位保留2位就可以了，要不最后一笔会有问题。
                                        if (i == prom.Full2MoneyDetailList.Count() - 1)
                                        {
                                            tmpDisc = rabPrice - tmpDiscAmt;
                                        }
                                        saleDetail.bxxpxxflag = 3;
                                        // The line's share divided by its qty is stored in rrprice
                                        // to 6 places; a share of 6 over qty 2 gives 3. bxxpxxflag
                                        // 3 marks the line as changed by this promotion.
                                        saleDetail.rrprice = Math.Round(tmpDisc / saleDetail.qty, 6); //这个单位如果保留2位不行，要不算出来的价格，跟实际价格不一致。
                                        tmpDiscAmt += tmpDisc;
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            if (changeGiftList.Count > 0)
            {
                // Gift lines are numbered after the highest existing saleno, so a max of 4 gives
                // 5, 6 and so on, and they copy saleid, sid and spid from the first original line.
                int giftSaleNo = tmpDetailList.Max(c => c.saleno);
                foreach (var item in changeGiftList)
                {
                    giftSaleNo += 1;
                    item.saleid = detailList[0].saleid;
                    item.saleno = giftSaleNo;
                    item.sid = detailList[0].sid;
                    item.spid = detailList[0].spid;
                    tmpDetailList.Add(item);
                }
            }
            return BaseHelper.ToObservableCollection(tmpDetailList);
        }
        /// <summary>
        /// 促销数据同步
        /// </summary>
        public static void SynPromotionData()
        {
            // The five promotion tables are updated in a fixed order, and only the last call
            // passes true.
            IUpdateDataBusiness updateDataBusiness = new UpdateDataBusiness();
            updateDataBusiness.UpdateData<t_mp_pt_master_Model>("t_mp_pt_master", false);
            updateDataBusiness.UpdateData<t_mp_pt_detail_Model>("t_mp_pt_detail", false);
            updateDataBusiness.UpdateData<t_mp_store_Model>("t_mp_store", false);
            updateDataBusiness.UpdateData<t_mp_pt_free_Model>("t_mp_pt_free", false);
            updateDataBusiness.UpdateData<t_mp_pt_item_Model>("t_mp_pt_item", true);
        }
    }
}
