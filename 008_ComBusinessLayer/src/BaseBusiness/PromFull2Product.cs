/*
 * Works out "reach a threshold, get free goods" promotions for a sale and turns a chosen promotion
 * into gift sale lines. Built from a member and the sale lines, it loads the rules, sets
 * DetailList from ReGetDetailList, and then its GetPromBy methods read the inherited PromMaster,
 * PromDetail and DetailList. Each one keeps the rules that are active now, sums the matching lines
 * and adds a copy of each rule that reaches its threshold to OKPromotionList. Built from a single
 * PromotionInfo instead, the object only supports GetResult, which turns the selected free items
 * into new present lines. Each matcher repeats the same date, time, weekday, bill type and
 * membership filter.
 */
using Models.DBModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 满金额赠商品促销
    /// </summary>
    public class PromFull2Product : PromSuper
    {
        /// <summary>
        /// Set only by the PromotionInfo constructor and read only by GetResult, so an instance
        /// built from member and sale lines returns null from GetResult.
        /// </summary>
        Models.DBModels.PromotionInfo Promotion; //满赠小票信息

        /// <summary>
        /// Rule-matching constructor: sets the bill type used by every matcher's filter, loads the
        /// rules and replaces the raw lines with the list from ReGetDetailList.
        /// </summary>
        public PromFull2Product(Models.DBModels.MemberInfoModel member, List<Models.DBModels.t_sale_detail_Model> dlist)
        {
            // Each matcher keeps only rules whose billtype equals this value, so rules of other
            // bill types never match here.
            this.PromBillType = 6;
            this.Member = member;
            this.LoadProm();
            this.DetailList = ReGetDetailList(dlist);
        }

        /// <summary>
        /// Result-building constructor: stores a promotion that has already been picked so that
        /// GetResult can expand its free list; no rules or sale lines are loaded.
        /// </summary>
        public PromFull2Product(Models.DBModels.PromotionInfo info)
        {
            Promotion = info;
        }

        /// <summary>
        /// 有无促销
        /// </summary>
        /// <returns></returns>
        public override bool HasProm()
        {
            // A null rule list and an empty one both count as no promotion.
            if (this.PromMaster == null || this.PromMaster.Count <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 同一商品
        /// </summary>
        public override void GetPromByProduct()
        {
            // A rule is active when today is within startdate to enddate and the current time is
            // within newstarttime to newendtime. Effecttype 1 needs CurrentWeek in effectday,
            // effecttype 2 needs CurrentDay in effectdayCheck, and any other effecttype never
            // matches. For salebound, 1 applies to every sale, 0 needs a member whose type equals
            // viptypeid (or viptypeid "0" with any member present), and 2 applies only when there
            // is no member.
            foreach (var master in this.PromMaster.Where(pmaster => this.CurrentPromDate >= pmaster.startdate && this.CurrentPromDate <= pmaster.enddate &&
                       this.CurrentPromTime >= pmaster.newstarttime && this.CurrentPromTime <= pmaster.newendtime &&
                     ((pmaster.effecttype == 1 && pmaster.effectday.Contains(this.CurrentWeek)) || (pmaster.effecttype == 2 && pmaster.effectdayCheck.Contains(this.CurrentDay)))
                      && pmaster.billtype == this.PromBillType && (pmaster.salebound == 1 || (pmaster.salebound == 0 && (pmaster.viptypeid == this.PromVipTypeID || (pmaster.viptypeid == "0" && HasMember))) || (pmaster.salebound == 2 && !HasMember))
                      && pmaster.itemtype == (int)Enums.FullActiveType.Product))
            {
                // Sums rramt over each pair of a rule detail row and a sale line with the same
                // productid. No promotionflag check is made here, so every line of a listed
                // product counts, and a product listed twice under one bill counts its lines
                // twice.
                decimal calcAmount = (from p in this.PromDetail
                                      join detail in this.DetailList on p.productid equals detail.productid
                                      where p.mbillid == master.billid
                                      select new { p, detail } into a
                                      select new { productid = a.p.productid, rramt = a.detail.rramt } into c
                                      select c.rramt).Sum();

                // Same join as the amount, summing qty instead. Example: rule products A and B
                // with lines A qty 2 and B qty 1 give calcQty 3.
                decimal calcQty = (from p in this.PromDetail
                                   join detail in this.DetailList on p.productid equals detail.productid
                                   where p.mbillid == master.billid
                                   select new { p, detail } into a
                                   select new { productid = a.p.productid, qty = a.detail.qty } into c
                                   select c.qty).Sum();

                //促销是否满足
                bool isok = false;
                // upmoney is the threshold for both full types: a money amount for FullMoney and a
                // quantity for FullQty. Any other fulltype leaves isok false.
                if (master.fulltype == (int)Enums.FullCountType.FullMoney && calcAmount >= master.upmoney)
                {
                    isok = true;
                }
                // Example: FullQty with upmoney 3 and calcQty 3 qualifies, while calcQty 2 does
                // not; reaching the threshold exactly is enough.
                if (master.fulltype == (int)Enums.FullCountType.FullQty && calcQty >= master.upmoney)
                {
                    isok = true;
                }

                if (isok)
                {
                    //完全一样且满足促销,则将赠送的商品添加到集合
                    var prom = AutoCopy(master);
                    // The totals are stored on the copy so that GetResult can later work out how
                    // many times the threshold was reached.
                    prom.CalcAmount = calcAmount;
                    prom.CalcQty = calcQty;

                    //设置小票明细
                    this.OKPromotionList.Add(SetPromFree(prom));
                    // The product ids of the matched lines go into the shared ProdPromProductList.
                    // Only this product-level matcher adds to that list.
                    List<string> productids = (from p in this.PromDetail
                                               join detail in this.DetailList on p.productid equals detail.productid
                                               where p.mbillid == master.billid
                                               select new { p, detail } into a
                                               select a.p.productid).ToList<string>();
                    this.ProdPromProductList.AddRange(productids);
                    // The qualifying sale lines are kept on the copy; GetResult takes the
                    // salesperson for the gift lines from this list.
                    prom.Full2MoneyDetailList = new List<t_sale_detail_Model>();
                    List<t_sale_detail_Model> list=(from p in PromDetail
                     join detail in DetailList on p.productid equals detail.productid
                     where p.mbillid == master.billid
                     select new{p,detail} into a
                     select a.detail).ToList<t_sale_detail_Model>();
                    prom.Full2MoneyDetailList.AddRange(list);
                }
            }
        }
        /// <summary>
        /// 同一类别
        /// </summary>
        public override void GetPromByProductType()
        {
            // Uses the same eligibility filter as the product matcher, limited to category rules.
            foreach (var master in this.PromMaster.Where(pmaster => this.CurrentPromDate >= pmaster.startdate && this.CurrentPromDate <= pmaster.enddate &&
                                        this.CurrentPromTime >= pmaster.newstarttime && this.CurrentPromTime <= pmaster.newendtime &&
                                      ((pmaster.effecttype == 1 && pmaster.effectday.Contains(this.CurrentWeek)) || (pmaster.effecttype == 2 && pmaster.effectdayCheck.Contains(this.CurrentDay)))
                                       && pmaster.billtype == this.PromBillType && (pmaster.salebound == 1 || (pmaster.salebound == 0 && (pmaster.viptypeid == this.PromVipTypeID || (pmaster.viptypeid == "0" && HasMember))) || (pmaster.salebound == 2 && !HasMember))
                                       && pmaster.itemtype == (int)Enums.FullActiveType.ProductType))
            {
                // Category match is by prefix: a line of type code "0102" qualifies for a rule
                // listing productcode "01". Only lines with promotionflag 1 count, unlike the
                // product-level rule.
                decimal calcAmount = (from d in this.DetailList
                                      where
                                      d.promotionflag == 1 &&
                                      PromDetail.Any(c => GetTypeCode(d.typeid).StartsWith(c.productcode) && c.mbillid == master.billid)
                                      select new { rramt = d.rramt } into c
                                      select c.rramt).Sum();
                // Counts the same prefix-matched, flagged lines as the amount, so both full types
                // measure one set of lines.
                decimal calcQty = (from d in this.DetailList
                                   where
                                   d.promotionflag == 1 &&
                                   PromDetail.Any(c => GetTypeCode(d.typeid).StartsWith(c.productcode) && c.mbillid == master.billid)
                                   select new { qty = d.qty } into c
                                   select c.qty).Sum();

                //促销是否满足
                bool isok = false;
                // Example: FullMoney with upmoney 200 and flagged category lines worth 120 and 90
                // gives 210, so the rule qualifies.
                if (master.fulltype == (int)Enums.FullCountType.FullMoney && calcAmount >= master.upmoney)
                {
                    isok = true;
                }
                if (master.fulltype == (int)Enums.FullCountType.FullQty && calcQty >= master.upmoney)
                {
                    isok = true;
                }

                if (isok)
                {
                    //完全一样且满足促销,则将赠送的商品添加到集合
                    var prom = AutoCopy(master);
                    prom.CalcAmount = calcAmount;
                    prom.CalcQty = calcQty;

                    //设置小票明细
                    this.OKPromotionList.Add(SetPromFree(prom));

                    // The list is built with the same prefix and flag test as the totals, so it
                    // holds exactly the lines that were counted.
                    prom.Full2MoneyDetailList = new List<t_sale_detail_Model>();
                    List<t_sale_detail_Model> list=(from d in DetailList
                     where
                     d.promotionflag == 1 &&
                     PromDetail.Any(c => GetTypeCode(d.typeid).StartsWith(c.productcode) && c.mbillid == master.billid)
                     select d).ToList<t_sale_detail_Model>();
                    prom.Full2MoneyDetailList.AddRange(list);
                }
            }
        }

        /// <summary>
        /// 同一品牌
        /// </summary>
        public override void GetPromByBrand()
        {
            // Uses the same eligibility filter, limited to brand rules.
            foreach (var master in this.PromMaster.Where(pmaster => this.CurrentPromDate >= pmaster.startdate && this.CurrentPromDate <= pmaster.enddate &&
                                                this.CurrentPromTime >= pmaster.newstarttime && this.CurrentPromTime <= pmaster.newendtime &&
                                              ((pmaster.effecttype == 1 && pmaster.effectday.Contains(this.CurrentWeek)) || (pmaster.effecttype == 2 && pmaster.effectdayCheck.Contains(this.CurrentDay)))
                                               && pmaster.billtype == this.PromBillType && (pmaster.salebound == 1 || (pmaster.salebound == 0 && (pmaster.viptypeid == this.PromVipTypeID || (pmaster.viptypeid == "0" && HasMember))) || (pmaster.salebound == 2 && !HasMember))
                                               && pmaster.itemtype == (int)Enums.FullActiveType.Brand))
            {
                // Cross joins rule rows with sale lines and keeps flagged lines whose brand equals
                // the rule row's productname, which holds the brand for this rule type. A line
                // matching two rows of one bill is counted twice.
                decimal calcAmount = (from pp in PromDetail
                                      from d in DetailList
                                      select new { p = pp, d = d } into a
                                      where
                                      a.p.mbillid == master.billid &&
                                      a.d.brand == a.p.productname &&
                                      a.d.promotionflag == 1
                                      select new { rramt = a.d.rramt } into c
                                      select c.rramt).Sum();

                // Quantity counterpart of the brand amount, using the same pairing and filters.
                decimal calcQty = (from pp in PromDetail
                                   from d in DetailList
                                   select new
                                   {
                                       p = pp,
                                       d = d
                                   } into a
                                   where
                                   a.p.mbillid == master.billid &&
                                   a.d.brand == a.p.productname &&
                                   a.d.promotionflag == 1
                                   select new { qty = a.d.qty } into c
                                   select c.qty).Sum();

                //促销是否满足
                bool isok = false;
                if (master.fulltype == (int)Enums.FullCountType.FullMoney && calcAmount >= master.upmoney)
                {
                    isok = true;
                }
                if (master.fulltype == (int)Enums.FullCountType.FullQty && calcQty >= master.upmoney)
                {
                    isok = true;
                }

                if (isok)
                {
                    //完全一样且满足促销,则将赠送的商品添加到集合
                    var prom = AutoCopy(master);
                    prom.CalcAmount = calcAmount;
                    prom.CalcQty = calcQty;

                    //设置小票明细
                    this.OKPromotionList.Add(SetPromFree(prom));

                    // Collected with the same brand pairing, so a line matched by two rule rows
                    // appears twice in the list.
                    prom.Full2MoneyDetailList = new List<t_sale_detail_Model>();
                    
                    List<t_sale_detail_Model> list=(from pp in PromDetail
                     from d in DetailList
                     select new { p = pp, d = d } into a
                     where
                     a.p.mbillid == master.billid &&
                     a.d.brand == a.p.productname &&
                     a.d.promotionflag == 1
                     select a.d).ToList<t_sale_detail_Model>();
                    prom.Full2MoneyDetailList.AddRange(list);
                }
            }
        }
        /// <summary>
        /// 同一供应商
        /// </summary>
        public override void GetPromBySupplier()
        {
            // Uses the same eligibility filter, limited to vendor rules.
            foreach (var master in this.PromMaster.Where(pmaster => this.CurrentPromDate >= pmaster.startdate && this.CurrentPromDate <= pmaster.enddate &&
                                                        this.CurrentPromTime >= pmaster.newstarttime && this.CurrentPromTime <= pmaster.newendtime &&
                                                      ((pmaster.effecttype == 1 && pmaster.effectday.Contains(this.CurrentWeek)) || (pmaster.effecttype == 2 && pmaster.effectdayCheck.Contains(this.CurrentDay)))
                                                       && pmaster.billtype == this.PromBillType && (pmaster.salebound == 1 || (pmaster.salebound == 0 && (pmaster.viptypeid == this.PromVipTypeID || (pmaster.viptypeid == "0" && HasMember))) || (pmaster.salebound == 2 && !HasMember))
                                                       && pmaster.itemtype == (int)Enums.FullActiveType.Vendor))
            {
                // For supplier rules the rule row's productid holds the supplier id, compared with
                // each flagged line's supid.
                decimal calcAmount = (from pp in PromDetail
                                      from d in DetailList
                                      select new { p = pp, d = d } into a
                                      where
                                      a.p.mbillid == master.billid &&
                                      a.d.supid == a.p.productid &&
                                      a.d.promotionflag == 1
                                      select new { rramt = a.d.rramt } into c
                                      select c.rramt).Sum();

                // Quantity total over the same supplier-matched, flagged lines.
                decimal calcQty = (from pp in PromDetail
                                   from d in DetailList
                                   select new { p = pp, d = d } into a
                                   where
                                   a.p.mbillid == master.billid &&
                                   a.d.supid == a.p.productid &&
                                   a.d.promotionflag == 1
                                   select new { qty = a.d.qty } into c
                                   select c.qty).Sum();
                //促销是否满足
                bool isok = false;
                if (master.fulltype == (int)Enums.FullCountType.FullMoney && calcAmount >= master.upmoney)
                {
                    isok = true;
                }
                if (master.fulltype == (int)Enums.FullCountType.FullQty && calcQty >= master.upmoney)
                {
                    isok = true;
                }

                if (isok)
                {
                    //完全一样且满足促销,则将赠送的商品添加到集合
                    var prom = AutoCopy(master);
                    prom.CalcAmount = calcAmount;
                    prom.CalcQty = calcQty;

                    //设置小票明细
                    this.OKPromotionList.Add(SetPromFree(prom));

                    prom.Full2MoneyDetailList = new List<t_sale_detail_Model>();
                    // Holds the same supplier-matched lines as the totals, in pair order.
                    List<t_sale_detail_Model> list=(from pp in PromDetail
                     from d in DetailList
                     select new { p = pp, d = d } into a
                     where
                     a.p.mbillid == master.billid &&
                     a.d.supid == a.p.productid &&
                     a.d.promotionflag == 1
                     select a.d).ToList<t_sale_detail_Model>();
                    prom.Full2MoneyDetailList.AddRange(list);
                }
            }
        }

        /// <summary>
        /// 全部商品
        /// </summary>
        public override void GetPromByALL()
        {
            // Totals are taken once before the loop because they do not depend on the rule. Only
            // lines with promotionflag 1 count.
            decimal saleAmt = DetailList.Where(c => c.promotionflag == 1).Sum(c => c.rramt);
            decimal saleQty = DetailList.Where(c => c.promotionflag == 1).Sum(c => c.qty);

            // Unlike the scoped matchers, the threshold test sits inside the filter, so every rule
            // this yields has already qualified. Example: saleAmt 500 matches a FullMoney rule
            // with upmoney 300 and one with upmoney 500, and both are added.
            foreach (var master in this.PromMaster.Where(pmaster => this.CurrentPromDate >= pmaster.startdate && this.CurrentPromDate <= pmaster.enddate &&
                                                      this.CurrentPromTime >= pmaster.newstarttime && this.CurrentPromTime <= pmaster.newendtime &&
                                                      ((pmaster.effecttype == 1 && pmaster.effectday.Contains(this.CurrentWeek)) || (pmaster.effecttype == 2 && pmaster.effectdayCheck.Contains(this.CurrentDay)))
                                                      && pmaster.billtype == this.PromBillType && (pmaster.salebound == 1 || (pmaster.salebound == 0 && (pmaster.viptypeid == this.PromVipTypeID || (pmaster.viptypeid == "0" && HasMember))) || (pmaster.salebound == 2 && !HasMember))
                                                      && ((pmaster.fulltype == (int)Enums.FullCountType.FullMoney && saleAmt >= pmaster.upmoney) || (pmaster.fulltype == (int)Enums.FullCountType.FullQty && saleQty >= pmaster.upmoney)) && pmaster.itemtype == (int)Enums.FullActiveType.All))
            {
                //完全一样且满足促销,则将赠送的商品添加到集合
                var prom = AutoCopy(master);

                // Every qualifying rule records the same whole-sale totals.
                prom.CalcAmount = saleAmt;
                prom.CalcQty = saleQty;

                //设置小票明细
                this.OKPromotionList.Add(SetPromFree(prom));

                prom.Full2MoneyDetailList = new List<t_sale_detail_Model>();
                // When no line is flagged the list is left empty but not null.
                if (this.DetailList.Where(c => c.promotionflag == 1).Count() > 0)
                {
                    prom.Full2MoneyDetailList.AddRange(this.DetailList.Where(c => c.promotionflag == 1).ToList());
                }
            }
        }

        /// <summary>
        /// 得到促销结果，如果没有则返回空
        /// </summary>
        /// <returns></returns>
        public override object GetResult()
        {
            // Null means there is no promotion to expand; an empty list means there is a promotion
            // but no gift lines were produced.
            if (this.Promotion == null)
            {
                return null;
            }

            // Both return paths give back this list, so a missing or empty FreeList also yields an
            // empty list.
            List<t_sale_detail_Model> list = new List<t_sale_detail_Model>();
            //产生赠送商品的小票记录
            if (this.Promotion.FreeList != null && this.Promotion.FreeList.Count > 0)
            {
                Models.DBModels.t_mp_pt_master_Model tempPromotion = Promotion;
                DetailBusiness detailBusiness = new DetailBusiness();
                foreach (var promPresent in this.Promotion.FreeList)
                {
                    // Only presents the customer selected become lines. Presents whose product is
                    // not found by QueryProduct are dropped silently.
                    if (promPresent.IsSelected)
                    {
                        var productModel = DBBusiness.ProductBusiness.QueryProduct(promPresent.productid);
                        if (productModel != null)
                        {
                            // Without Mixed repeat mode the gift is given once. In Mixed mode it
                            // is given once per full threshold reached, rounded down.
                            decimal multiple = 1;
                            if (tempPromotion.repeatpresent == (int)Enums.MixedType.Mixed)
                            {
                                if (tempPromotion.fulltype == (int)Enums.FullCountType.FullMoney)
                                {
                                    // Example: CalcAmount 250 with upmoney 100 gives floor(2.5) =
                                    // 2. A zero upmoney here makes the decimal division throw.
                                    multiple = Math.Floor(this.Promotion.CalcAmount / tempPromotion.upmoney);
                                }
                                else
                                {
                                    multiple = Math.Floor(this.Promotion.CalcQty / tempPromotion.upmoney);
                                }
                            }
                            // The gift line starts from the product's own data and is then marked
                            // as a present.
                            Models.DBModels.t_sale_detail_Model newDetail = detailBusiness.ProductModelChangeDetail(productModel);
                            newDetail.presentflag = (int)Enums.PresentState.Present;
                            // Example: presentnum 1 with multiple 2 gives qty 2; with multiple 1
                            // it stays at presentnum.
                            newDetail.qty = promPresent.presentnum * multiple;
                            // A non-zero addmoney becomes the unit price charged for the present;
                            // otherwise the present is free.
                            if (promPresent.addmoney != 0m)
                            {
                                newDetail.rrprice = promPresent.addmoney;
                            }
                            else
                            {
                                newDetail.rrprice = 0;
                            }

                            newDetail.bxxpxxflag = 2;
                            // The gift takes its salesperson from the last qualifying line that
                            // has a non-blank salesid. Full2MoneyDetailList must be set on the
                            // promotion, or LastOrDefault throws.
                            t_sale_detail_Model detail = this.Promotion.Full2MoneyDetailList.LastOrDefault(c => !string.IsNullOrWhiteSpace(c.salesid));
                            if (detail != null)
                            {
                                newDetail.salesid = detail.salesid;
                                newDetail.salercode = detail.salercode;
                                newDetail.salesname = detail.salesname;
                            }
                            // Size and colour are copied only when the colour/size setting is "1",
                            // and each only when its id is not blank, so blank ids keep the
                            // product's defaults.
                            if (CommBusiness.GetColorSizeFlag() == "1")
                            {
                                if (!string.IsNullOrWhiteSpace(promPresent.sizeid))
                                {
                                    newDetail.sizeid = promPresent.sizeid;
                                    newDetail.sizename = promPresent.sizename;
                                }
                                if (!string.IsNullOrWhiteSpace(promPresent.colorid))
                                {
                                    newDetail.colorid = promPresent.colorid;
                                    newDetail.colorname = promPresent.colorname;
                                }
                            }
                            list.Add(newDetail);
                        }
                    }
                }
                // Each selected, found present adds one line, in FreeList order.
                return list;
            }
            return list;
        }
    }
}
