/*
 * Loads the promotions that apply to the configured store into static lists and prices sale lines
 * against them. LoadPromotion reads the promotion master rows first and then pulls detail, free,
 * rule and item rows for the bills it found, mirroring every list into CommBusiness. GetPrice
 * compares up to three candidate prices for one line (product-table or promotion-bill price,
 * special price, new-product discount), keeps the lowest, and may spread a cumulative special
 * price across matching lines, splitting a line when a quantity cap runs out. GetPresent and
 * GetXToX run full-reduction and gift promotions on a deep copy of the sale lines and hand back
 * new lines or a status array. SynPromotionData refreshes the promotion tables through
 * UpdateDataBusiness.
 */
using ComBusinessLayer.BaseBusiness;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Collections;
using System.Collections.ObjectModel;
using ComBusinessLayer.IBaseBusiness;

namespace NordeTro.ViewModels
{
    /// <summary>
    /// Static holder: the lists below are shared process-wide and are replaced as a whole each time
    /// LoadPromotion runs.
    /// </summary>
    public static class PromotionService
    {
        /// <summary>
        /// Promotion headers found by LoadPromotion; their billid values drive every other query in
        /// that method.
        /// </summary>
        public static List<t_mp_pt_master_Model> promMaster = null;
        /// <summary>
        /// Detail rows of the loaded promotions, restricted to rows whose stopflag is not 0.
        /// </summary>
        public static List<t_mp_pt_detail_Model> promDetail = null;
        public static List<t_mp_pt_free_Model> promFree = null;
        /// <summary>
        /// Rows of t_mp_pt_item with status 1 for the current company and store, or for the company
        /// id used as store id when promotionsidset is 1.
        /// </summary>
        public static List<t_mp_pt_item_Model> promInvalidItem = null;
        /// <summary>
        /// Every row of t_bi_type, read without a filter.
        /// </summary>
        public static List<t_bi_type_Model> productTypes = null;
        public static List<t_mp_pt_rules_Model> promRules = null;
        /// <summary>
        /// Rebuilds all six lists from the local database and publishes them to CommBusiness; each
        /// list is set to null before its query, so a failing query leaves that list null.
        /// </summary>
        public static void LoadPromotion()
        {
            promMaster = null;
            // Selects headers with status 1 and singflag 1 for the configured spid whose startdate
            // is on or before today, joined through t_mp_store to the current sid where setflag is
            // 1 and billflag is 'CX'; the date is formatted yyyy-MM-dd for datetime().
            string sql = string.Format("select * From t_mp_pt_master a, t_mp_store b where a.billid = b.sbillid and a.status = 1 and a.singflag = 1 and a.spid={0} and datetime('{1}') >= a.startdate and b.sid = {2} and b.setflag = 1 and b.billflag = 'CX' ", CommBusiness.systemParam.spid, DateTime.Now.ToString("yyyy-MM-dd"), CommBusiness.systemParam.sid);
            promMaster = DbHelper.ExecuteList<t_mp_pt_master_Model>(sql);
            // Builds a quoted, comma-separated id list for the IN clauses below; single quotes
            // inside a billid are doubled, so ids A1 and B'2 become 'A1','B''2'.
            string billidIn = "";
            foreach (var prom in promMaster)
            {
                billidIn += "'" + ("" + prom.billid).Replace("'", "''") + "',";
            }
            // Removes the trailing comma left by the loop; with no masters the list stays empty.
            if (billidIn.Length > 0)
                billidIn = billidIn.TrimEnd(',');
            #region promDetail
            promDetail = null;

            // Keeps only detail rows whose mbillid belongs to one of the loaded masters and whose
            // stopflag is not 0.
            sql = string.Format("select * From t_mp_pt_detail Where mbillid in ({0}) and stopflag != 0  ", billidIn);
            promDetail = DbHelper.ExecuteList<t_mp_pt_detail_Model>(sql);
            #endregion
            #region promFree
            promFree = null;

            // Free-gift rows are linked to their master through fbillid.
            sql = string.Format("select * From t_mp_pt_free where fbillid in ({0})", billidIn);
            promFree = DbHelper.ExecuteList<t_mp_pt_free_Model>(sql);

            #endregion
            #region promInvalidItem
            promInvalidItem = null;

            // When promotionsidset is 1, both spid and sid are compared with GetSPID(), so the
            // rows are read at company level instead of per store.
            if (CommBusiness.systemParam.promotionsidset == 1)
            {
                sql = string.Format("select * From t_mp_pt_item where status = 1 and spid = {0} and sid = {0}", CommBusiness.GetSPID());
            }
            else
            {
                sql = string.Format("select * From t_mp_pt_item where status = 1 and spid = {0} and sid = {1}", CommBusiness.GetSPID(), CommBusiness.GetSID());
            }
            promInvalidItem = DbHelper.ExecuteList<t_mp_pt_item_Model>(sql);

            #endregion
            #region productTypes
            // Read through ProductBusiness rather than DbHelper; the type codes are what a
            // category-scoped special price matches against by prefix.
            productTypes = DBBusiness.ProductBusiness.GetData<t_bi_type_Model>("t_bi_type", null, null);
            #endregion
            #region promRules
            promRules = null;

            // Rule rows are linked to their master through rbillid.
            sql = string.Format("select * From t_mp_pt_rules where rbillid in ({0})", billidIn);
            promRules = DbHelper.ExecuteList<t_mp_pt_rules_Model>(sql);
            #endregion

            //促销加载到通用参数中
            CommBusiness.promMaster = promMaster;
            // Plain reference assignment, so CommBusiness and this class hold the same list
            // objects until the next load.
            CommBusiness.promDetail = promDetail;
            CommBusiness.promFree = promFree;
            CommBusiness.promInvalidItem = promInvalidItem;
            CommBusiness.productTypes = productTypes;
            CommBusiness.promRules = promRules;
        }
        /// <summary>
        /// Works out the best price for one line and writes it into detail and, for cumulative
        /// special prices, into other lines of detailList; it may add split lines to detailList and
        /// reports each added line through panelAddDetail. It returns detailList, early when a
        /// product-table-first price applies.
        /// </summary>
        public static ObservableCollection<t_sale_detail_Model> GetPrice(ref t_sale_detail_Model detail, MemberInfoModel member, 
            ObservableCollection<t_sale_detail_Model> detailList, bool recalculate, 
            PosMainViewModel.PanelAddDetailHandler panelAddDetail)
        {
            // orginPrice is the ceiling a winning price must not exceed; currentMinPrice and
            // minDiscount track the best candidate so far, starting from the line's current price
            // and discount.
            decimal orginPrice = detail.rrprice;
            decimal currentMinPrice = detail.rrprice;
            decimal currentDiscount = detail.discount;
            decimal minDiscount = detail.discount;
            int specPriceFlag = 0;//订单特价商品应用优惠来源，1-特价2-折扣6-商品表促销价
            // Filled from the special-price result and copied to daylimitnumflag only when the
            // special price wins.
            int dailylimitnumFlag = 0;//是否在一个限购时间段内
            // Passed into the special-price calculator and replaced by its result; a value of 3
            // means a cumulative special price that may span several lines.
            int specChangeType = 0;
            string promProductCode = "";
            string currentBillID = "";
            decimal cumulationSpecificsNum = 0;
            int cumulativenum = 0;
            int cumulationcode = 0;
            // Set whenever any line's price changes in the cumulative loop, and used at the end to
            // decide whether amounts are recalculated.
            bool isAmountChanged = false;
            #region 商品表促销价
            if (detail.ProductInfo != null)
            {
                // Only products flagged with promotionflag 1 are checked for a product-table or
                // promotion-bill price.
                if (detail.ProductInfo.promotionflag == 1)
                {
                    #region 商品表中取到的促销价
                    // Unless GetPromotionPriceByBill is "1", the price is taken from the product
                    // record; otherwise it comes from a promotion price bill.
                    if (CommBusiness.systemParam.GetPromotionPriceByBill != "1")
                    {
                        // The product price counts only when it is positive and both its begin and
                        // end times are present.
                        if (detail.ProductInfo.promotionprice != null && detail.ProductInfo.promotionprice > 0
                            && detail.ProductInfo.promotionbegintime != null && detail.ProductInfo.promotionendtime != null)
                        {
                            decimal promotionPrice = detail.ProductInfo.promotionprice.Value;
                            decimal promDiscount = 100;
                            // For a member with a discount strictly between 0 and 100, and
                            // MemberDisByDiscount set to "1", the member discount is stacked: a
                            // promotion price of 80 with discount 90 becomes 72.000, and
                            // promDiscount becomes 90.
                            if (CommBusiness.systemParam.MemberDisByDiscount == "1" && member != null && (currentDiscount > 0 && currentDiscount < 100))
                            {
                                promotionPrice = Math.Round(promotionPrice * currentDiscount / 100, 3);
                                promDiscount = currentDiscount;
                            }
                            // The promotion price must be below the line's current price and now
                            // must fall inside the begin and end times, both ends inclusive.
                            if (promotionPrice < orginPrice && DateTime.Now >= detail.ProductInfo.promotionbegintime && DateTime.Now <= detail.ProductInfo.promotionendtime)
                            {
                                // With itempromotionflag 1 the price is applied at once and the
                                // method returns, so special prices, discounts, split lines and
                                // amount recalculation are all skipped for this call.
                                if (detail.ProductInfo.itempromotionflag == 1)//商品表中优先
                                {
                                    detail.discount = promDiscount;
                                    detail.rrprice = promotionPrice;
                                    detail.specpriceflag = 6;
                                    detail.monitorflag = 0;
                                    Log4NetService.NotesToFile("商品" + detail.productname + "已取到商品档案里的促销价");
                                    return detailList;
                                }
                                else
                                {
                                    // Otherwise the price only becomes the candidate to beat in
                                    // the steps that follow.
                                    if (promotionPrice < currentMinPrice)
                                    {
                                        specPriceFlag = 6;
                                        currentMinPrice = promotionPrice;
                                        minDiscount = promDiscount;
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                    #region 促销调价单
                    else
                    {
                        // As read here, the result holds a bool for whether a price applies, then
                        // the price, the discount, the bill id and the detail id.
                        PromSuper prom = new PromPromotionPrice(member);
                        var result = prom.GetResult(detail);
                        // When no bill price applies, nothing is recorded and the special-price
                        // and discount checks below decide alone.
                        if ((bool)result[0])
                        {
                            decimal promProm = (decimal)result[1], promDisc = (decimal)result[2];
                            if (detail.ProductInfo.itempromotionflag == 1)//商品表中优先
                            {
                                detail.rrprice = promProm;
                                detail.discount = promDisc;
                                detail.specpriceflag = 6;
                                detail.monitorflag = 0;
                                detail.mpbillid = (string)result[3];
                                detail.mpdetailid = (int)result[4];
                                Log4NetService.NotesToFile("商品" + detail.productname + "已取到促销调价单" + detail.mpbillid + "的促销价");
                                return detailList;
                            }
                            else
                            {
                                specPriceFlag = 6;
                                currentMinPrice = promProm;
                                minDiscount = promDisc;
                            }
                        }
                    }
                    #endregion                               
                }
            }
            #endregion
            // A new list holding the same line objects, used as the calculators' view of the sale
            // and for the category match below.
            List<t_sale_detail_Model> tempsaledetail = detailList.ToList();
            #region 特价
            PromSuper promSpe = new PromSpecPrice(member, tempsaledetail);
            // Slots as read below: 0 change type, 1 price, 2 discount, 3 scope code, 4 product
            // code prefix, 5 cumulative quantity cap, 6 bill id, 7 detail id, 8 daily-limit flag;
            // slots 4 to 8 may be null.
            object[] result1 = promSpe.GetResult(detail, specChangeType, recalculate, detailList, null);
            specChangeType = (int)result1[0];
            decimal result1_realAmt = (decimal)result1[1];
            // The special price wins only when a change type came back, the price is non-zero and
            // it is strictly below the best so far, so a tie keeps the earlier source.
            if (specChangeType != 0 && result1_realAmt != 0 && result1_realAmt < currentMinPrice)
            {
                specPriceFlag = 1;
                currentMinPrice = (decimal)result1[1];
                minDiscount = (decimal)result1[2];
                cumulationcode = (int)result1[3];
                promProductCode = result1[4] == null ? "" : result1[4].ToString();
                cumulationSpecificsNum = result1[5] == null ? 0 : (decimal)result1[5];
                currentBillID = result1[6] == null ? "" : result1[6].ToString();
                cumulativenum = result1[7] == null ? 0 : (int)result1[7];
                dailylimitnumFlag = result1[8] == null ? 0 : (int)result1[8];
            }
            #endregion
            #region 新品折扣          
            PromSuper promSpeDiscount = new PromDiscount(member, tempsaledetail);
            var result2 = promSpeDiscount.GetResult(detail);
            // As read here, slot 0 is the discount, 1 the resulting price, 2 the bill id and 3 the
            // detail id.
            decimal result2_minDiscount = (decimal)result2[0];
            decimal result2_currentMinPrice = (decimal)result2[1];
            // The discount wins only when it differs from the current best discount, is non-zero,
            // and gives a strictly lower price.
            if (result2_minDiscount != minDiscount && result2_minDiscount != 0 && result2_currentMinPrice < currentMinPrice)
            {
                specPriceFlag = 2;
                currentMinPrice = result2_currentMinPrice;
                minDiscount = result2_minDiscount;
                currentBillID = result2[2] == null ? "" : result2[2].ToString();
                cumulativenum = result2[3] == null ? 0 : (int)result2[3];
            }
            #endregion
            // Applies the winning source; in every case the new price must not exceed the line's
            // original price.
            switch (specPriceFlag)
            {
                case 1:
                    if (currentMinPrice <= orginPrice)
                    {
                        // For cumulative special prices with a quantity cap, detail is not written
                        // here; it is priced in the loop below, alongside the other lines in
                        // scope.
                        if (specChangeType != 3 || cumulationSpecificsNum == 0)
                        {
                            // The line takes the change type returned by the special-price
                            // calculator as its specpriceflag, not the value 1.
                            detail.specpriceflag = specChangeType;
                            detail.rrprice = currentMinPrice;
                            detail.discount = minDiscount;
                            detail.monitorflag = 0;
                            detail.mpbillid = currentBillID;
                            detail.mpdetailid = cumulativenum;
                            detail.daylimitnumflag = dailylimitnumFlag;
                        }
                        // A cumulative special price is spread over every line in the scope
                        // selected by cumulationcode.
                        if (specChangeType == 3)
                        {
                            List<t_sale_detail_Model> localList = new List<t_sale_detail_Model>();
                            switch (cumulationcode)
                            {
                                case 0://单品
                                    string updateProductID = detail.productid;
                                    localList = detailList.ToList().FindAll(c => c.productid == updateProductID);
                                    break;
                                case 1://类别
                                    List<t_bi_type_Model> typeList = DBBusiness.ProductBusiness.GetData<t_bi_type_Model>("t_bi_type", null, null);
                                    // Pairs each line with each type row and keeps lines whose
                                    // type code starts with promProductCode; the type table is
                                    // read again here instead of using productTypes.
                                    var temp = tempsaledetail.SelectMany(d => typeList, (d, t) => new { d, t }).Where(a => a.d.typeid == a.t.typeid && a.t.code.StartsWith(promProductCode)).Select(a => a.d);
                                    localList.AddRange(temp.ToList());
                                    break;
                                case 2://品牌
                                    string brandName = detail.brand;
                                    localList = detailList.ToList().FindAll(c => c.brand == brandName);
                                    break;
                                case 3://整单
                                    localList = detailList.ToList();
                                    break;
                                case 4://供应商
                                    string supId = detail.supid;
                                    localList = detailList.ToList().FindAll(c => c.supid == supId);
                                    break;
                            }
                            int maxSaleno = 0;
                            int currentDetailCount = 0;
                            decimal localSpecificsNum = 0;
                            decimal shengyuSpecificsNum = 0;
                            // With a cap, the quantity already priced under a cumulative special
                            // price in scope is subtracted: a cap of 5 with lines at specpriceflag
                            // 3 totalling 2 leaves 3.
                            if (cumulationSpecificsNum != 0)
                            {
                                if (localList.Where(c => c.specpriceflag == 3).Count() > 0)
                                {
                                    localSpecificsNum = localList.Where(c => c.specpriceflag == 3).Sum(c => c.qty);
                                }
                                shengyuSpecificsNum = cumulationSpecificsNum - localSpecificsNum;
                                // A line that is not yet in detailList is added to the scope so
                                // that it takes part in the cap.
                                if (!detailList.Contains(detail))
                                {
                                    localList.Add(detail);
                                }
                            }
                            foreach (var sale in localList)
                            {
                                // Gift lines (presentflag 1) and products not flagged for
                                // promotion keep their prices.
                                if (sale.promotionflag == 1 && sale.presentflag != 1)
                                {
                                    // A single-product scope uses the special price directly;
                                    // wider scopes apply the discount to each line's own
                                    // sellprice, so sellprice 50 at discount 80 gives 40.000.
                                    decimal result1currentPrice = cumulationcode == 0 ? currentMinPrice : Math.Round(sale.sellprice * minDiscount / 100, 3);

                                    // A line is only ever lowered, never raised.
                                    if (result1currentPrice < sale.rrprice)
                                    {
                                        // Without a cap, or for a line already counted under the
                                        // cap, the price is applied to the whole line.
                                        if (cumulationSpecificsNum == 0 || sale.specpriceflag == 3)
                                        {
                                            sale.specpriceflag = specChangeType;
                                            sale.rrprice = result1currentPrice;
                                            sale.discount = minDiscount;
                                            sale.monitorflag = 0;
                                            sale.mpbillid = currentBillID;
                                            sale.mpdetailid = cumulativenum;
                                            isAmountChanged = true;
                                        }
                                        else if (shengyuSpecificsNum > 0)
                                        {
                                            isAmountChanged = true;
                                            // A line that fits inside the remainder is priced in
                                            // full and its quantity is taken off the remainder.
                                            if (shengyuSpecificsNum >= sale.qty)
                                            {
                                                sale.specpriceflag = specChangeType;
                                                sale.rrprice = result1currentPrice;
                                                sale.discount = minDiscount;
                                                sale.monitorflag = 0;
                                                sale.mpbillid = currentBillID;
                                                sale.mpdetailid = cumulativenum;
                                                sale.daylimitnumflag = 0;
                                                shengyuSpecificsNum -= sale.qty;
                                            }
                                            else
                                            {
                                                // The line does not fit: it is split so that only
                                                // the remaining quantity gets the special price.
                                                decimal saleDetailQty = sale.qty;
                                                // The new line's saleno and index follow the current
                                                // maximum saleno and line count of detailList.
                                                if (detailList.Count() > 0)
                                                {
                                                    maxSaleno = detailList.Max(c => c.saleno);
                                                    currentDetailCount = detailList.Count();
                                                }
                                                maxSaleno++;
                                                currentDetailCount++;
                                                // The clone keeps the old price and carries the
                                                // excess: with 3 remaining and a line of qty 5, the
                                                // clone gets 2 at the old price and the original
                                                // keeps 3 at the special price.
                                                t_sale_detail_Model newSaleDetail = sale.DeepClone();
                                                newSaleDetail.qty = saleDetailQty - shengyuSpecificsNum;
                                                newSaleDetail.saleno = maxSaleno;
                                                newSaleDetail.index = currentDetailCount;
                                                // Marks the clone so that the sale numbers are
                                                // renumbered and the panel is told about it further
                                                // down.
                                                newSaleDetail.newdetailflag = true;
                                                IDetailBusiness detailBusiness = new DetailBusiness();
                                                // Recomputes the clone's amounts before it is added.
                                                newSaleDetail = detailBusiness.DetailCalc(newSaleDetail);
                                                detailList.Add(newSaleDetail);
                                                sale.qty = shengyuSpecificsNum;
                                                sale.specpriceflag = specChangeType;
                                                sale.rrprice = result1currentPrice;
                                                sale.discount = minDiscount;
                                                sale.monitorflag = 0;
                                                sale.mpbillid = currentBillID;
                                                sale.mpdetailid = cumulativenum;
                                                sale.daylimitnumflag = 0;
                                                // The remainder is used up, so later lines in scope
                                                // that are not yet priced keep their prices.
                                                shengyuSpecificsNum = 0;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
                // A winning discount is stored with specpriceflag 4.
                case 2:
                    if (currentMinPrice <= orginPrice)
                    {
                        detail.discount = minDiscount;
                        detail.rrprice = currentMinPrice;
                        detail.specpriceflag = 4;
                        detail.monitorflag = 0;
                        detail.mpbillid = currentBillID;
                        detail.mpdetailid = cumulativenum;
                        detail.daylimitnumflag = 0;
                    }
                    break;
                case 6:
                    if (currentMinPrice <= orginPrice)
                    {
                        detail.discount = minDiscount;
                        detail.rrprice = currentMinPrice;
                        detail.specpriceflag = 6;
                        detail.monitorflag = 0;
                        detail.daylimitnumflag = 0;
                    }
                    break;
            }

            #region 重置saleno 加入追加赠送的行
            // When a split line was added, every line is renumbered 1, 2, 3… in collection order,
            // with saleno and index kept equal.
            if (detailList.Where(c => c.newdetailflag == true).Count() > 0)
            {
                int saleno = 0;
                foreach (var sale in detailList)
                {
                    saleno++;
                    sale.saleno = saleno;
                    sale.index = saleno;
                }
            }
            #endregion

            // Each added line is passed to panelAddDetail once; its flag is cleared first so that
            // a later call does not report it again.
            foreach (var sale in detailList)
            {
                if (sale.newdetailflag)
                {
                    sale.newdetailflag = false;
                    panelAddDetail(sale);
                }
            }

            // When AmountHandleType is "1" and some line's price changed, DetailCalc is run over
            // every line.
            if (isAmountChanged == true && CommBusiness.systemParam.AmountHandleType == "1")
            {
                for (int k = 0; k < detailList.Count(); k++)
                {
                    t_sale_detail_Model saleDetail = detailList[k];
                    saleDetail = new DetailBusiness().DetailCalc(saleDetail);
                }
            }
            return detailList;
        }
        /// <summary>
        /// Applies the best full-reduction promotion and adds gift lines, working on a deep copy so
        /// the caller's lines are only replaced through the returned collection. If no promotion
        /// qualifies, the original collection is returned.
        /// </summary>
        public static ObservableCollection<t_sale_detail_Model> GetPresent(MemberInfoModel member, ObservableCollection<t_sale_detail_Model> detailList)
        {
            List<PromotionInfo> promInfoList = new List<PromotionInfo>();
            // The deep copy is what the promotion calculators see and what is changed and
            // returned.
            List<t_sale_detail_Model> OriginDetailList = detailList.ToList().DeepClone<List<t_sale_detail_Model>>();
            PromSuper promSub;
            decimal full2MoneyResult = 0;
            promSub = new PromFull2Money(member, OriginDetailList);
            // Finds the promotions that qualify; qualifying ones end up in OKPromotionList.
            promSub.GetPromotion();
            if (promSub.OKPromotionList != null && promSub.OKPromotionList.Count > 0)
            {
                promInfoList.AddRange(promSub.OKPromotionList);
            }
            if (promInfoList.Count <= 0)
                return detailList;

            PromFull2Money apPromFull2Money = null;
            // Picks the promotion with the largest reduction; the comparison is strict, so ties
            // keep the first one and a reduction of 0 is never picked.
            foreach (var item in promInfoList)
            {
                PromFull2Money prom = new PromFull2Money(item);
                decimal xsjeResult = (decimal)prom.GetResult(item.CalcAmount);
                if (xsjeResult > full2MoneyResult)
                {
                    full2MoneyResult = xsjeResult;
                    apPromFull2Money = prom;
                }
            }
            if (apPromFull2Money != null)
            {
                apPromFull2Money.Promotion.IsSelected = true;
            }
            List<t_sale_detail_Model> presentDetailList = new List<t_sale_detail_Model>();
            // Handles every promotion marked selected, including the one picked above, according
            // to its bill type.
            List<PromotionInfo> selectPromList = promInfoList.FindAll(c => c.IsSelected);
            foreach (var prom in selectPromList)
            {
                switch (prom.billtype)
                {
                    case (int)PromBillType.X2X:
                        List<t_sale_detail_Model> saleDetails = (List<t_sale_detail_Model>)new PromX2X(prom).GetResult();
                        if (saleDetails != null && saleDetails.Count() > 0)
                        {
                            presentDetailList.AddRange(saleDetails);
                        }
                        break;
                    case (int)PromBillType.Full2Product:
                        IList<t_sale_detail_Model> saleDetails2 = (IList<t_sale_detail_Model>)new PromFull2Product(prom).GetResult();
                        if (saleDetails2 != null && saleDetails2.Count > 0)
                        {
                            presentDetailList.AddRange(saleDetails2);
                        }
                        break;
                    case (int)PromBillType.Full2Money:
                        decimal full2MoneyResult2 = (decimal)new PromFull2Money(prom).GetResult(prom.CalcAmount);
                        if (full2MoneyResult2 > 0)
                        {
                            // Spreads the reduction over the qualifying lines: the total rramt is
                            // scaled by a factor rounded to 6 places.
                            decimal reduceAmount = prom.Full2MoneyDetailList.Sum(c => c.rramt);
                            decimal xsje = prom.Full2MoneyDetailList.Sum(c => c.sellamt);
                            decimal discoutRate = Math.Round((reduceAmount - full2MoneyResult2) / reduceAmount, 6);//减免系数                        
                            decimal xsje2 = 0;
                            if (prom.Full2MoneyDetailList.Count() > 0)
                            {
                                for (int i = 0; i < prom.Full2MoneyDetailList.Count(); i++)
                                {
                                    // Lines are matched by saleno in the copy; a saleno with no
                                    // match is skipped.
                                    t_sale_detail_Model item = OriginDetailList.FirstOrDefault(c => c.saleno == prom.Full2MoneyDetailList[i].saleno);
                                    if (item != null)
                                    {
                                        decimal xsje3 = 0;
                                        // The last line takes the remainder, so rounding never
                                        // changes the total: lines of 60 and 40 with a reduction
                                        // of 10 give a factor of 0.9, so 54.00 and then 100 − 10 −
                                        // 54 = 36.
                                        if (i == prom.Full2MoneyDetailList.Count() - 1)
                                        {
                                            xsje3 = reduceAmount - full2MoneyResult2 - xsje2;
                                        }
                                        else
                                        {
                                            xsje3 = Math.Round(item.rramt * discoutRate, 2);
                                        }
                                        item.bxxpxxflag = 3;
                                        // The new amount becomes a unit price rounded to 6 places,
                                        // and bxxpxxflag 3 marks the line as reduced.
                                        item.rrprice = Math.Round(xsje3 / item.qty, 6);
                                        xsje2 += xsje3;
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            if (presentDetailList.Count > 0)
            {
                // Gift lines are numbered after the highest saleno and take saleid, sid and spid
                // from the first sale line.
                int maxSaleno = detailList.Max(c => c.saleno);
                foreach (var present in presentDetailList)
                {
                    maxSaleno++;
                    present.saleid = detailList[0].saleid;
                    present.saleno = maxSaleno;
                    present.sid = detailList[0].sid;
                    present.spid = detailList[0].spid;
                    OriginDetailList.Add(present);
                }
            }
            return OriginDetailList.ToObservableCollection();
        }

        /// <summary>
        /// Pulls the six promotion tables through UpdateDataBusiness, one after another;
        /// t_mp_pt_item is the only table passed true.
        /// </summary>
        public static void SynPromotionData()
        {
            IUpdateDataBusiness update = new UpdateDataBusiness();
            update.UpdateData<t_mp_pt_master_Model>("t_mp_pt_master", false);
            update.UpdateData<t_mp_pt_detail_Model>("t_mp_pt_detail", false);
            update.UpdateData<t_mp_store_Model>("t_mp_store", false);
            update.UpdateData<t_mp_pt_free_Model>("t_mp_pt_free", false);
            update.UpdateData<t_mp_pt_item_Model>("t_mp_pt_item", true);
            update.UpdateData<t_mp_pt_rules_Model>("t_mp_pt_rules", false);
        }
        /// <summary>
        /// Checks gift promotions for the current line and returns an object array whose first item
        /// is a status: 0 no promotion qualifies, 1 every gift is already fully given, 2 no gift
        /// lines were produced, 3 gift lines were produced, with the list as the second item.
        /// </summary>
        public static object[] GetXToX(MemberInfoModel member, ObservableCollection<t_sale_detail_Model> detailList, t_sale_detail_Model currentDetail)
        {
            List<PromotionInfo> promInfoList = new List<PromotionInfo>();
            List<t_sale_detail_Model> OriginDetailList = detailList.ToList().DeepClone<List<t_sale_detail_Model>>();
            PromSuper promSub;
            promSub = new PromX2X(member, OriginDetailList, currentDetail);
            promSub.GetPromotion();
            if (promSub.OKPromotionList != null && promSub.OKPromotionList.Count > 0)
            {
                promInfoList.AddRange(promSub.OKPromotionList);
            }
            if (promInfoList.Count <= 0)
            {
                return new object[] { 0 };
            }
            // Walks both lists backwards so that removing an entry does not skip the next one;
            // gifts whose given quantity has reached the total are dropped, and then promotions
            // with no gifts left.
            for (int i = promInfoList.Count - 1; i >= 0; i--)
            {
                for (int j = promInfoList[i].FreeList.Count - 1; j >= 0; j--)
                {
                    t_mp_pt_free_Model item = promInfoList[i].FreeList[j];
                    if (item.TotalPresentQty - item.PresentQty == 0)
                    {
                        promInfoList[i].FreeList.Remove(item);
                    }
                }
                PromotionInfo item1 = promInfoList[i];
                if (item1.FreeList.Count == 0)
                {
                    promInfoList.Remove(item1);
                }
            }
            if (promInfoList.Count() <= 0)
            {
                return new object[] { 1 };
            }
            // Only the first remaining promotion is used, and all of its gifts are selected.
            promInfoList[0].IsSelected = true;
            List<t_sale_detail_Model> presentDetailList = new List<t_sale_detail_Model>();

            List<PromotionInfo> selectPromList = new List<PromotionInfo> { promInfoList[0] };
            selectPromList.ForEach(c => { if (c.FreeList != null) c.FreeList.ForEach(k => k.IsSelected = true); });
            foreach (var prom in selectPromList)
            {
                switch (prom.billtype)
                {
                    case (int)PromBillType.X2X:
                        List<t_sale_detail_Model> saleDetails = (List<t_sale_detail_Model>)new PromX2X(prom).GetResult();
                        if (saleDetails != null && saleDetails.Count() > 0)
                        {
                            presentDetailList.AddRange(saleDetails);
                            // Qualifying lines of the copy that carry a special price are put back
                            // to sellprice with specpriceflag 0.
                            if (prom.Full2MoneyDetailList != null && prom.Full2MoneyDetailList.Count() > 0)
                            {
                                foreach (var item in prom.Full2MoneyDetailList)
                                {
                                    t_sale_detail_Model detail = OriginDetailList.FirstOrDefault(c => c.saleno == item.saleno&&c.specpriceflag!=0);
                                    if (detail != null)
                                    {
                                        detail.specpriceflag = 0;
                                        detail.rrprice = detail.sellprice;
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            if (presentDetailList.Count > 0)
            {
                // Gift lines get sale numbers after the highest existing saleno.
                int maxSaleno = detailList.Max(c => c.saleno);
                foreach (var present in presentDetailList)
                {
                    // Each gift copies its sale, store, salesperson, colour and size fields from
                    // the line whose productid matches its promproductid, or from the first line
                    // when none matches.
                    t_sale_detail_Model detail = detailList.FirstOrDefault(c => c.productid == present.promproductid);
                    if (detail == null)
                    {
                        detail = detailList[0];
                    }
                    maxSaleno++;
                    present.saleid = detail.saleid;
                    present.saleno = maxSaleno;
                    present.index = detailList.Count() + 1;
                    present.sid = detail.sid;
                    present.spid = detail.spid;
                    present.salesid = detail.salesid;
                    present.salesname = detail.salesname;
                    present.colorid = detail.colorid;
                    present.colorname = detail.colorname;
                    present.sizeid = detail.sizeid;
                    present.sizename = detail.sizename;
                    // The display column is filled from productcode, colorid, or productno
                    // according to ShowBarColContent; productno falls back to productcode when it
                    // is blank.
                    if (CommBusiness.systemParam.ShowBarColContent == "条码")
                    {
                        present.showbarcolvalue = present.productcode;
                    }
                    if (CommBusiness.systemParam.ShowBarColContent == "色码")
                    {
                        present.showbarcolvalue = present.colorid;
                    }
                    if (CommBusiness.systemParam.ShowBarColContent == "自编码")
                    {
                        if (string.IsNullOrWhiteSpace(present.productno))
                        {
                            present.showbarcolvalue = present.productcode;
                        }
                        else
                        {
                            present.showbarcolvalue = present.productno;
                        }
                    }
                }
                return new object[] { 3, presentDetailList };
            }
            return new object[] { 2 };
        }
    }
}
