/*
 * Finds which spend-or-quantity threshold offers of bill type 7 a cart qualifies for and works out
 * the discount each one gives. The settlement constructor loads offer data and cart lines through
 * the base class. The GetPromBy* methods then pick offers by date, time, day, bill type, customer
 * scope and item scope, and sum the amount and quantity of the promotable cart lines each offer
 * covers. Each offer is tested against a single threshold or its best reachable tier, and every
 * qualifying offer is appended to OKPromotionList with its covered lines. GetResult turns one
 * offer, set through the other constructor, into a discount amount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Models.DBModels;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 满金额送活动
    /// </summary>
    public class PromFull2Money : PromSuper
    {
        /// <summary>
        /// The offer GetResult prices. Only the PromotionInfo constructor sets it, so on an object
        /// built for settlement GetResult returns null unless this field is assigned afterwards.
        /// </summary>
        public PromotionInfo Promotion;

        /// <summary>
        /// Settlement entry: keeps the member, calls LoadProm, then stores the result of
        /// ReGetDetailList for the cart lines as DetailList, which every GetPromBy* scan reads.
        /// Promotion stays null on this path.
        /// </summary>
        public PromFull2Money(MemberInfoModel member, List<t_sale_detail_Model> dlist)
        {
            //满减送活动编码=7
            PromBillType = 7;

            //重载的构造方法，用于结算时组装满金额送活动
            Member = member;
            LoadProm();
            DetailList = ReGetDetailList(dlist);
        }

        /// <summary>
        /// Cart-page entry: only Promotion is set, so PromBillType, Member and DetailList keep
        /// whatever the base class gives them. Of the members shown here, only GetResult reads
        /// Promotion.
        /// </summary>
        public PromFull2Money(PromotionInfo info)
        {
            //重载的构造方法，用于购物车页面手动选择赠品时满足活动条件判断用
            Promotion = info;
        }

        #region 继承方法

        /// <summary>
        /// 判断是否存在满金额送活动
        /// </summary>
        /// <returns>存在返回true、不存在返回false</returns>
        public override bool HasProm()
        {
            // A null PromMaster and an empty one both mean no offer. Any loaded master row counts
            // here, before the date, time and scope filters that the GetPromBy* methods apply.
            if (PromMaster == null || PromMaster.Count <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 按活动方式——按商品——入口
        /// </summary>
        public override void GetPromByProduct()
        {
            // An offer qualifies only if the current date and time fall inside its inclusive
            // windows and the day matches. Effecttype 1 checks CurrentWeek against effectday,
            // effecttype 2 checks CurrentDay against effectdayCheck, and any other effecttype
            // never matches. Its billtype must equal PromBillType, and its salebound must allow
            // the customer: 1 for everyone, 0 for a member when PromVipTypeID equals viptypeid or
            // for any member when viptypeid is "0", and 2 only when there is no member. Itemtype 0
            // picks the per-product offers.
            foreach (var master in PromMaster.Where(pmaster => ((CurrentPromDate >= pmaster.startdate && CurrentPromDate <= pmaster.enddate)
                        && (CurrentPromTime >= pmaster.newstarttime && CurrentPromTime <= pmaster.newendtime)
                        && ((pmaster.effecttype == 1 && pmaster.effectday.Contains(CurrentWeek)) || (pmaster.effecttype == 2 && pmaster.effectdayCheck.Contains(CurrentDay)))
                        && (pmaster.billtype == PromBillType)
                        && (pmaster.salebound == 1 || (pmaster.salebound == 0 && ((pmaster.viptypeid == PromVipTypeID) || (pmaster.viptypeid == "0" && HasMember)) || (pmaster.salebound == 2 && !HasMember)))
                        && pmaster.itemtype == 0)))
            {

                // A product listed more than once under this offer joins to each matching cart
                // line more than once, so its amount and quantity are counted again. As in the
                // other scopes, only lines with promotionflag 1 take part.
                var amount = (from p in PromDetail
                              join detail in DetailList on p.productid equals detail.productid
                              where p.mbillid == master.billid && detail.promotionflag == 1
                              select new { p.productid, detail.rramt }).Sum(c => c.rramt);

                var qty = (from p in PromDetail
                           join detail in DetailList on p.productid equals detail.productid
                           where p.mbillid == master.billid && detail.promotionflag == 1
                           select new { p.productid, detail.qty }).Sum(c => c.qty);

                // Fulltype 5 measures the threshold in units and any other value measures it in
                // money. For example, cart lines totalling 2 units and 180.00 give accQty 2 with
                // fulltype 5 and 180.00 otherwise.
                var accQty = (master.fulltype == 5 ? qty : amount);

                t_mp_pt_rules_Model _promRule = null;
                // These defaults hold the flat threshold and reduction; they are replaced only
                // when a tier rule is found.
                decimal _fullAmt = master.upmoney, _derAmt = master.decmoney;
                bool isOk = false;
                if (master.conditionflag == 2)
                {
                    // Tiered mode takes this offer's rules whose fullamt is reached and whose
                    // reducedamt is positive, and keeps the one with the highest fullamt. With
                    // tiers 100→10, 200→30 and 300→50 and accQty 250, the 200→30 tier is chosen. A
                    // null PromRules, or no reachable tier, leaves isOk false and the offer is
                    // skipped.
                    _promRule = PromRules?.Where(c => c.rbillid.Equals(master.billid) && c.fullamt <= accQty && c.reducedamt > 0).OrderByDescending(c => c.fullamt).FirstOrDefault();

                    if (_promRule != null)
                    {
                        isOk = true;
                        _fullAmt = _promRule.fullamt;
                        _derAmt = _promRule.reducedamt;
                    }
                }
                else
                {
                    // Flat mode qualifies when accQty equals or exceeds upmoney. With upmoney 0,
                    // any cart qualifies, even one with no covered lines.
                    if (accQty >= master.upmoney)
                    {
                        isOk = true;
                    }
                }
                if (isOk)
                {
                    // The stored item carries the sums measured here, including CalcQty, which
                    // GetResult uses for quantity offers, and the chosen tier, which is null in
                    // flat mode.
                    var _item = AutoCopy(master);
                    _item.CalcAmount = amount;
                    _item.CalcQty = qty;
                    _item.PromRules = _promRule;

                    // In tiered mode the item's upmoney and decmoney are set to the chosen tier,
                    // so they describe the tier actually reached rather than the flat values.
                    if (master.conditionflag == 2)
                    {
                        _item.upmoney = _fullAmt;
                        _item.decmoney = _derAmt;
                    }

                    this.OKPromotionList.Add(_item);
                    // ProdPromProductList gets one entry per matching pair of offer row and cart
                    // line, with no promotionflag filter. A product on two cart lines is added
                    // twice, and lines left out of the sums still appear here.
                    var pindLst = (from p in PromDetail
                                   join detail in DetailList on p.productid equals detail.productid
                                   where p.mbillid == master.billid
                                   select p.productid).ToList();

                    this.ProdPromProductList.AddRange(pindLst);


                    var deLst = (from p in PromDetail
                                 join detail in DetailList on p.productid equals detail.productid
                                 where p.mbillid == master.billid && detail.promotionflag == 1
                                 select detail).ToList();

                    // The covered lines are the same lines that fed the sums, kept on the item
                    // alongside CalcAmount and CalcQty.
                    _item.Full2MoneyDetailList = new List<t_sale_detail_Model>();
                    _item.Full2MoneyDetailList.AddRange(deLst);
                }
            }
        }

        /// <summary>
        /// 按活动方式——按类别——入口
        /// </summary>
        public override void GetPromByProductType()
        {
            // Same eligibility filter as the per-product scan, restricted to itemtype 1, the
            // category offers.
            foreach (var master in PromMaster.Where(pmaster => ((CurrentPromDate >= pmaster.startdate && CurrentPromDate <= pmaster.enddate)
                        && (CurrentPromTime >= pmaster.newstarttime && CurrentPromTime <= pmaster.newendtime)
                        && ((pmaster.effecttype == 1 && pmaster.effectday.Contains(CurrentWeek)) || (pmaster.effecttype == 2 && pmaster.effectdayCheck.Contains(CurrentDay)))
                        && (pmaster.billtype == PromBillType)
                        && (pmaster.salebound == 1 || (pmaster.salebound == 0 && ((pmaster.viptypeid == PromVipTypeID) || (pmaster.viptypeid == "0" && HasMember)) || (pmaster.salebound == 2 && !HasMember)))
                        && pmaster.itemtype == 1)))
            {

                // A cart line counts when its type code starts with any category code of this offer,
                // so a parent code also covers its child categories. Each line is counted once
                // however many codes it matches.
                var amount = DetailList.Where(d => d.promotionflag == 1 && PromDetail.Any(c => GetTypeCode(d.typeid).StartsWith(c.productcode) && c.mbillid == master.billid)).Select(d => new { d.rramt }).Sum(c => c.rramt);

                // Quantity uses the same prefix test, so amount and qty always cover the same set
                // of lines.
                var qty = DetailList.Where(d => d.promotionflag == 1 && PromDetail.Any(c => GetTypeCode(d.typeid).StartsWith(c.productcode) && c.mbillid == master.billid)).Select(d => new { d.qty }).Sum(c => c.qty);

                var accQty = (master.fulltype == 5 ? qty : amount);

                t_mp_pt_rules_Model _promRule = null;
                decimal _fullAmt = master.upmoney, _derAmt = master.decmoney;
                bool isOk = false;
                if (master.conditionflag == 2)
                {
                    _promRule = PromRules?.Where(c => c.rbillid.Equals(master.billid) && c.fullamt <= accQty && c.reducedamt > 0).OrderByDescending(c => c.fullamt).FirstOrDefault();

                    if (_promRule != null)
                    {
                        isOk = true;
                        _fullAmt = _promRule.fullamt;
                        _derAmt = _promRule.reducedamt;
                    }
                }
                else
                {
                    if (accQty >= master.upmoney)
                    {
                        isOk = true;
                    }
                }
                if (isOk)
                {
                    var _item = AutoCopy(master);
                    _item.CalcAmount = amount;
                    _item.CalcQty = qty;
                    _item.PromRules = _promRule;

                    if (master.conditionflag == 2)
                    {
                        _item.upmoney = _fullAmt;
                        _item.decmoney = _derAmt;
                    }

                    this.OKPromotionList.Add(_item);

                    // The covered lines are picked with the same prefix test as the sums, so each
                    // line appears once even when several category codes of the offer match it.
                    var deLst = DetailList.Where(d => d.promotionflag == 1 && PromDetail.Any(c => GetTypeCode(d.typeid).StartsWith(c.productcode) && c.mbillid == master.billid)).ToList();
                    _item.Full2MoneyDetailList = new List<t_sale_detail_Model>();
                    _item.Full2MoneyDetailList.AddRange(deLst);
                }
            }
        }

        /// <summary>
        /// 按活动方式——按品牌——入口
        /// </summary>
        public override void GetPromByBrand()
        {
            // Same eligibility filter, restricted to itemtype 2, the brand offers.
            foreach (var master in PromMaster.Where(pmaster => ((CurrentPromDate >= pmaster.startdate && CurrentPromDate <= pmaster.enddate)
                        && (CurrentPromTime >= pmaster.newstarttime && CurrentPromTime <= pmaster.newendtime)
                        && ((pmaster.effecttype == 1 && pmaster.effectday.Contains(CurrentWeek)) || (pmaster.effecttype == 2 && pmaster.effectdayCheck.Contains(CurrentDay)))
                        && (pmaster.billtype == PromBillType)
                        && (pmaster.salebound == 1 || (pmaster.salebound == 0 && ((pmaster.viptypeid == PromVipTypeID) || (pmaster.viptypeid == "0" && HasMember)) || (pmaster.salebound == 2 && !HasMember)))
                        && pmaster.itemtype == 2)))
            {

                // Every offer row is paired with every cart line, and a pair counts when the
                // line's brand equals the row's productname, so for these offers the brand name is
                // held in productname. A brand listed twice under one offer counts its lines
                // twice.
                var amount = (PromDetail.SelectMany(p => DetailList, (p, d) => new { p, d }).Where(a => a.p.mbillid == master.billid && a.d.brand == a.p.productname && a.d.promotionflag == 1)).Select(a => new { a.d.rramt }).Sum(c => c.rramt);

                var qty = (PromDetail.SelectMany(p => DetailList, (p, d) => new { p, d }).Where(a => a.p.mbillid == master.billid && a.d.brand == a.p.productname && a.d.promotionflag == 1)).Select(a => new { a.d.qty }).Sum(c => c.qty);

                var accQty = (master.fulltype == 5 ? qty : amount);

                t_mp_pt_rules_Model _promRule = null;
                decimal _fullAmt = master.upmoney, _derAmt = master.decmoney;
                bool isOk = false;
                if (master.conditionflag == 2)
                {
                    _promRule = PromRules?.Where(c => c.rbillid.Equals(master.billid) && c.fullamt <= accQty && c.reducedamt > 0).OrderByDescending(c => c.fullamt).FirstOrDefault();

                    if (_promRule != null)
                    {
                        isOk = true;
                        _fullAmt = _promRule.fullamt;
                        _derAmt = _promRule.reducedamt;
                    }
                }
                else
                {
                    if (accQty >= master.upmoney)
                    {
                        isOk = true;
                    }
                }
                if (isOk)
                {
                    var _item = AutoCopy(master);
                    _item.CalcAmount = amount;
                    _item.CalcQty = qty;
                    _item.PromRules = _promRule;

                    if (master.conditionflag == 2)
                    {
                        _item.upmoney = _fullAmt;
                        _item.decmoney = _derAmt;
                    }

                    this.OKPromotionList.Add(_item);

                    // Lines are taken per pair of offer row and cart line, matching the line's
                    // ProductInfo.brandname against productname, so a brand listed twice adds its
                    // lines twice.
                    var deLst = (from p in PromDetail
                                 from d in DetailList
                                 where (p.mbillid == master.billid && d.ProductInfo.brandname == p.productname && d.promotionflag == 1)
                                 select d).ToList();
                    _item.Full2MoneyDetailList = new List<t_sale_detail_Model>();
                    _item.Full2MoneyDetailList.AddRange(deLst);
                }
            }
        }

        /// <summary>
        /// 按活动方式——按供应商——入口
        /// </summary>
        public override void GetPromBySupplier()
        {
            // Same eligibility filter, restricted to itemtype 4, the supplier offers.
            foreach (var master in PromMaster.Where(pmaster => ((CurrentPromDate >= pmaster.startdate && CurrentPromDate <= pmaster.enddate)
                        && (CurrentPromTime >= pmaster.newstarttime && CurrentPromTime <= pmaster.newendtime)
                        && ((pmaster.effecttype == 1 && pmaster.effectday.Contains(CurrentWeek)) || (pmaster.effecttype == 2 && pmaster.effectdayCheck.Contains(CurrentDay)))
                        && (pmaster.billtype == PromBillType)
                        && (pmaster.salebound == 1 || (pmaster.salebound == 0 && ((pmaster.viptypeid == PromVipTypeID) || (pmaster.viptypeid == "0" && HasMember)) || (pmaster.salebound == 2 && !HasMember)))
                        && pmaster.itemtype == 4)))
            {

                // A cart line counts when its supid equals the productid of one of this offer's
                // rows, so for these offers productid holds the supplier id. A supplier listed
                // twice counts its lines twice.
                var amount = (PromDetail.SelectMany(p => DetailList, (p, d) => new { p, d }).Where(a => a.p.mbillid == master.billid && a.d.supid == a.p.productid && a.d.promotionflag == 1)).Select(a => new { a.d.rramt }).Sum(c => c.rramt);

                var qty = (PromDetail.SelectMany(p => DetailList, (p, d) => new { p, d }).Where(a => a.p.mbillid == master.billid && a.d.supid == a.p.productid && a.d.promotionflag == 1)).Select(a => new { a.d.qty }).Sum(c => c.qty);

                var accQty = (master.fulltype == 5 ? qty : amount);

                t_mp_pt_rules_Model _promRule = null;
                decimal _fullAmt = master.upmoney, _derAmt = master.decmoney;
                bool isOk = false;
                if (master.conditionflag == 2)
                {
                    _promRule = PromRules?.Where(c => c.rbillid.Equals(master.billid) && c.fullamt <= accQty && c.reducedamt > 0).OrderByDescending(c => c.fullamt).FirstOrDefault();

                    if (_promRule != null)
                    {
                        isOk = true;
                        _fullAmt = _promRule.fullamt;
                        _derAmt = _promRule.reducedamt;
                    }
                }
                else
                {
                    if (accQty >= master.upmoney)
                    {
                        isOk = true;
                    }
                }
                if (isOk)
                {
                    var _item = AutoCopy(master);
                    _item.CalcAmount = amount;
                    _item.CalcQty = qty;
                    _item.PromRules = _promRule;

                    if (master.conditionflag == 2)
                    {
                        _item.upmoney = _fullAmt;
                        _item.decmoney = _derAmt;
                    }

                    this.OKPromotionList.Add(_item);

                    // The covered lines use the same supid test and the same pairing, so they
                    // match the lines that fed the sums, duplicates included.
                    var deLst = (from p in PromDetail
                                 from d in DetailList
                                 where (p.mbillid == master.billid && d.supid == p.productid && d.promotionflag == 1)
                                 select d).ToList();
                    _item.Full2MoneyDetailList = new List<t_sale_detail_Model>();
                    _item.Full2MoneyDetailList.AddRange(deLst);
                }
            }
        }

        /// <summary>
        /// 按活动方式——全部品——入口
        /// </summary>
        public override void GetPromByALL()
        {
            //计算满足活动的商品金额小计
            var amount = DetailList.Where(c => c.promotionflag == 1).Sum(c => c.rramt);

            //计算满足活动的商品数量
            var qty = DetailList.Where(c => c.promotionflag == 1).Sum(c => c.qty);

            // The totals are computed once before the loop because an all-items offer covers every
            // promotable line, whichever offer is checked. The filter keeps only itemtype 3.
            foreach (var master in PromMaster.Where(pmaster => ((CurrentPromDate >= pmaster.startdate && CurrentPromDate <= pmaster.enddate)
                            && (CurrentPromTime >= pmaster.newstarttime && CurrentPromTime <= pmaster.newendtime)
                            && ((pmaster.effecttype == 1 && pmaster.effectday.Contains(CurrentWeek)) || (pmaster.effecttype == 2 && pmaster.effectdayCheck.Contains(CurrentDay)))
                            && (pmaster.billtype == PromBillType)
                            && (pmaster.salebound == 1 || (pmaster.salebound == 0 && ((pmaster.viptypeid == PromVipTypeID) || (pmaster.viptypeid == "0" && HasMember)) || (pmaster.salebound == 2 && !HasMember)))
                            && pmaster.itemtype == 3)))
            {

                // From here on the threshold test and the result item are built exactly as in the
                // scoped scans.
                var accQty = (master.fulltype == 5 ? qty : amount);

                t_mp_pt_rules_Model _promRule = null;
                decimal _fullAmt = master.upmoney, _derAmt = master.decmoney;
                bool isOk = false;
                if (master.conditionflag == 2)
                {
                    _promRule = PromRules?.Where(c => c.rbillid.Equals(master.billid) && c.fullamt <= accQty && c.reducedamt > 0).OrderByDescending(c => c.fullamt).FirstOrDefault();

                    if (_promRule != null)
                    {
                        isOk = true;
                        _fullAmt = _promRule.fullamt;
                        _derAmt = _promRule.reducedamt;
                    }
                }
                else
                {
                    if (accQty >= master.upmoney)
                    {
                        isOk = true;
                    }
                }
                if (isOk)
                {
                    var _item = AutoCopy(master);
                    _item.CalcAmount = amount;
                    _item.CalcQty = qty;
                    _item.PromRules = _promRule;

                    if (master.conditionflag == 2)
                    {
                        _item.upmoney = _fullAmt;
                        _item.decmoney = _derAmt;
                    }

                    this.OKPromotionList.Add(_item);

                    //关联活动商品
                    _item.Full2MoneyDetailList = new List<t_sale_detail_Model>();
                    // Every line with promotionflag 1 is covered. When there are none, the list
                    // stays empty but is still created, so Full2MoneyDetailList is never null on a
                    // qualifying item.
                    if (DetailList.Where(c => c.promotionflag == 1).Count() > 0)
                    {
                        _item.Full2MoneyDetailList.AddRange(DetailList.Where(c => c.promotionflag == 1).ToList());
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when no Promotion is set; otherwise returns a boxed decimal discount, which
        /// is 0 when the threshold is not reached.
        /// </summary>
        public override object GetResult(decimal amount)
        {
            if (Promotion == null)
            {
                return null;
            }

            // Fulltype 5 uses the quantity stored on the offer during evaluation and ignores the
            // argument. Any other fulltype uses the amount the caller passes, which need not equal
            // CalcAmount.
            var accQty = (Promotion.fulltype == 5 ? Promotion.CalcQty : amount);

            var given_price = 0m;
            // Tiered mode tests against the tier kept on the offer, not against upmoney; a missing
            // tier gives no discount.
            if (Promotion.conditionflag == 2)
            {
                if (Promotion.PromRules != null && accQty >= Promotion.PromRules.fullamt)
                {
                    if (Promotion.repeatpresent == 1)
                    {
                        // With repeats, each full step of the tier earns its reduction again. With
                        // fullamt 100, reducedamt 15 and accQty 350, Math.Floor(3.5) gives 3
                        // steps, so the discount is 45.
                        given_price = Math.Floor(accQty / Promotion.PromRules.fullamt) * Promotion.PromRules.reducedamt;
                    }
                    else
                    {
                        // Without repeats, the tier's reduction is granted once, however far
                        // accQty exceeds fullamt.
                        given_price = Promotion.PromRules.reducedamt;
                    }
                }
            }
            else
            {
                // Flat example: with upmoney 200, decmoney 20 and accQty 450, repeats give
                // Math.Floor(2.25) * 20 = 40, otherwise the discount is 20.
                if (accQty >= Promotion.upmoney)
                {
                    if (Promotion.repeatpresent == 1)
                    {
                        // Repeating divides by upmoney, so upmoney must be above zero on this
                        // path, because decimal division by zero throws.
                        given_price = Math.Floor(accQty / Promotion.upmoney) * Promotion.decmoney;
                    }
                    else
                    {
                        given_price = Promotion.decmoney;
                    }
                }
            }
            //可重复满减 对活动总优惠进行限制
            if (Promotion.repeatpresent == 1 && Promotion.promotionlimit > 0 && given_price > Promotion.promotionlimit)
                given_price = Promotion.promotionlimit;

            // The cap above applies only to repeating offers with a positive promotionlimit. A
            // computed 45 with limit 30 returns 30, while a limit of 0 leaves the discount
            // uncapped.
            return given_price;
        }
        #endregion
    }
}
