/*
 * Works out the special-price promotion for one sale line and, for some promotion kinds, rewrites
 * other lines of the same sale. GetResult joins the promotion masters and details held by the base
 * class, keeps the rows that IsEffectiveProm accepts for the line, and takes the first row in sort
 * order. It then branches on the bill type. Type 1 gives a fixed or percentage price, which
 * quantity limits can cap through GetLimitNumSurplus and SplitLimitDetail. Types 3 and 9 price by
 * quantity tiers, and type 4 prices every beginnum-th unit, which in recalculation mode splits and
 * marks lines in ReDetailList. All quantity counts are read from the shared DetailList.
 */
using Models.DBModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ComBusinessLayer.BaseBusiness
{
    public class PromSpecPrice : PromSuper
    {
        /// <summary>
        /// Stores the member and the sale lines that this instance prices against, then loads the
        /// promotion data through LoadProm; every counting helper below reads the DetailList set
        /// here.
        /// </summary>
        public PromSpecPrice(MemberInfoModel member, List<t_sale_detail_Model> list)
        {
            this.Member = member;
            this.DetailList = list;
            this.LoadProm();
        }

        /// <summary>
        /// One flattened row of the master/detail join. Master fields (bill type, scope, item type,
        /// times) sit beside detail fields (prices, thresholds, limits), so GetResult can sort and
        /// pick from a single sequence.
        /// </summary>
        private class PromLine
        {
            public int billtype;
            public int salebound;
            public int itemtype;
            public DateTime updatetime;
            public DateTime createtime;
            /// <summary>
            /// Fixed promotional price, used when the promotion sets an absolute price rather than
            /// a percentage.
            /// </summary>
            public decimal dcprice;
            /// <summary>
            /// Threshold quantity: the minimum bought quantity for a tier under bill types 3 and 9,
            /// and the group size for parity pricing under bill type 4.
            /// </summary>
            public decimal beginnum;
            public decimal limitnum;
            /// <summary>
            /// Percentage of sell price to charge; GetResult reads zero as 100, so a zero here
            /// leaves the price unreduced.
            /// </summary>
            public decimal discount;
            public string productcode;
            public string productname;
            public string productid;
            public string billid;
            public int detailid;
            public decimal daylimitnum;
            public decimal alllimitnum;
            public int promotiontype;
            public int upqtytype;
            public int specialtype;
        }

        /// <summary>
        /// Returns [result, price] from the early exits, otherwise nine values: result, price,
        /// discount, itemType, product code, upQty, bill id, detail id and the online-limit flag,
        /// so callers must check the array length. result is 1 for an unlimited special price, 2
        /// when a quantity limit applies, 3 for a tier, 5 for parity, and 0 for no change or after
        /// a bill-4 recalculation. A checkOnlyBillType of 3 accepts bill types 3 and 9; any other
        /// positive value must match exactly.
        /// </summary>
        public override object[] GetResult(t_sale_detail_Model detail, int checkOnlyBillType = 0, bool recalulate = false, ObservableCollection<t_sale_detail_Model> ReDetailList = null, DelegatePromResetPrice resetPriceHandler = null)
        {
            int result = 0;
            // The line's current price and discount are the baseline; each branch below replaces
            // them only when its promotional price is lower.
            decimal price = detail.rrprice;
            decimal discount = detail.discount;
            if (!HasProm())
            {
                return new object[] {
                    result,
                    price
                };
            }
            // The line's category code, used for prefix matching of category-level promotions here
            // and in the tier branch.
            string typecode = GetTypeCode(detail.typeid);
            // Ascending discount puts the deepest percentage first, then lower item types
            // (single-product promotions before group ones), then newer updates. The query is
            // deferred, so it runs again, with IsEffectiveProm, each time it is enumerated below.
            var curProms = from pmaster in PromMaster
                           join pdetail in PromDetail on pmaster.billid equals pdetail.mbillid
                           where IsEffectiveProm(pmaster, pdetail, detail, typecode)
                           orderby pdetail.discount, pmaster.itemtype, pmaster.promotiontype, pmaster.updatetime descending
                           select new PromLine
                           {
                               billtype = pmaster.billtype,
                               salebound = pmaster.salebound,
                               itemtype = pmaster.itemtype,
                               updatetime = pmaster.updatetime,
                               createtime = pmaster.createtime,
                               dcprice = pdetail.dcprice,
                               beginnum = pdetail.beginnum,
                               limitnum = pdetail.limitnum,
                               discount = pdetail.discount,
                               productcode = pdetail.productcode,
                               productname = pdetail.productname,
                               productid = pdetail.productid,
                               billid = pmaster.billid,
                               detailid = pdetail.id,
                               daylimitnum = pdetail.daylimitnum,
                               alllimitnum = pdetail.alllimitnum,
                               promotiontype = pmaster.promotiontype,
                               upqtytype = pdetail.upqtytype,
                               specialtype = pdetail.specialtype
                           };

            // These defaults survive when no promotion matches: billType 0 matches no case of the
            // switch, and the line comes back unchanged with result 0.
            int billType = 0;
            int itemType = 0;
            int upQtyType = 0;
            int specialType = 1;
            decimal dcPrice = decimal.Zero;
            decimal beginNum = decimal.Zero;
            decimal limitNum = decimal.Zero;
            // 100 means full price; bestDiscount is the ceiling that a tier must go below to be
            // chosen.
            decimal discountRate = new decimal(100);
            decimal bestDiscount = new decimal(100);
            string promProductCode = "";
            string promProductName = "";
            string promProductID = "";
            decimal upQty = decimal.Zero;
            decimal dayLimitNum = decimal.Zero;
            decimal allLimitNum = decimal.Zero;
            string billId = "";
            int detailId = 0;
            int onlineLimit = 0;
            int promotionType = 1;
            // Only the first row in sort order supplies the scalar promotion settings; the tier
            // branch enumerates curProms again for its candidates.
            foreach (PromLine prom in curProms)
            {
                itemType = prom.itemtype;
                billType = prom.billtype;
                dcPrice = prom.dcprice;
                beginNum = prom.beginnum;
                limitNum = prom.limitnum;
                // For example, a stored discount of 0 becomes 100, meaning no percentage
                // reduction.
                discountRate = ((prom.discount == decimal.Zero) ? new decimal(100) : prom.discount);
                promProductCode = prom.productcode;
                promProductName = prom.productname;
                promProductID = prom.productid;
                dayLimitNum = prom.daylimitnum;
                allLimitNum = prom.alllimitnum;
                billId = prom.billid;
                detailId = prom.detailid;
                promotionType = prom.promotiontype;
                upQtyType = prom.upqtytype;
                break;
            }
            // A group-level promotion (item type other than 0) applies only to products whose
            // promotionflag is 1; single-product promotions ignore the flag.
            if (itemType != 0 && detail.ProductInfo.promotionflag != 1)
            {
                return new object[] {
                    result,
                    price
                };
            }
            if (checkOnlyBillType == 3)
            {
                if (billType != 3 && billType != 9)
                {
                    return new object[] {
                        result,
                        price
                    };
                }
            }
            else if (checkOnlyBillType > 0 && billType != checkOnlyBillType)
            {
                return new object[] {
                    result,
                    price
                };
            }
            // With member stacking enabled, a member discount strictly between 0 and 100 is
            // compounded into the promotion. For example, a member rate of 90 turns a fixed price
            // of 10 into 9.000 and a rate of 80 into 72.
            if (CommBusiness.systemParam.MemberDisByDiscount == "1" && HasMember && discount > decimal.Zero && discount < new decimal(100))
            {
                dcPrice = Math.Round(dcPrice * discount / new decimal(100), 3);
                discountRate = discount * discountRate / new decimal(100);
            }
            // Percentage price from the list sell price, for example sellprice 25 at rate 80 gives
            // 20.000; the branches for item types 1, 2 and 4 use it.
            decimal discountPrice = Math.Round(detail.sellprice * discountRate / new decimal(100), 3);
            switch (billType)
            {
                // Bill type 1: a direct special price, optionally capped by per-bill, per-day or
                // all-time quantity limits. Item type 3 has no case here, so it leaves the price
                // unchanged.
                case 1:
                    switch (itemType)
                    {
                        // Single-product promotion: the fixed dcPrice applies when it is lower
                        // than the current price.
                        case 0:
                            if (dcPrice < price)
                            {
                                // Any positive limit switches to limited mode; the quantity
                                // already sold under a limit is compared with the remaining
                                // allowance.
                                if (limitNum > decimal.Zero || dayLimitNum > decimal.Zero || allLimitNum > decimal.Zero)
                                {
                                    decimal limitSaledNum = GetLimitSaledNum(detail.productid);
                                    decimal limitNumSurplus = GetLimitNumSurplus(limitSaledNum, billId, promotionType, promProductID, limitNum, dayLimitNum, allLimitNum);
                                    // GetLimitNumSurplus returns -1 when any limit is exhausted,
                                    // which drops out of the switch with the price unchanged.
                                    if (limitNumSurplus <= decimal.Zero)
                                    {
                                        break;
                                    }
                                    // Flags the result so the caller knows that day or all-time
                                    // counters, read from the database, were involved.
                                    if (CommBusiness.systemParam.IsOnline && (dayLimitNum > decimal.Zero || allLimitNum > decimal.Zero))
                                    {
                                        onlineLimit = 1;
                                    }
                                    // The quantity over the allowance is split into its own line
                                    // at normal price. For example, 1 already sold, an allowance
                                    // of 3 and a line quantity of 4 split off 1+4-3 = 2 units.
                                    // This step is skipped when the line only asks for a price.
                                    if (detail.justgetpriceflag != 1 && limitSaledNum + detail.qty > limitNumSurplus)
                                    {
                                        // Needs a non-null ReDetailList whenever a split happens;
                                        // the split line is appended there.
                                        detail = SplitLimitDetail(detail, limitSaledNum + detail.qty - limitNumSurplus, ReDetailList, "", true);
                                    }
                                    result = 2;
                                }
                                else
                                {
                                    result = 1;
                                }
                                price = dcPrice;
                                discount = ((discountRate == decimal.Zero) ? new decimal(100) : discountRate);
                            }
                            break;
                        // Category-level percentage promotion; limit usage is summed over all
                        // lines whose category code starts with the promotion's code.
                        case 1:
                            if (discountPrice < price)
                            {
                                if (limitNum > decimal.Zero || dayLimitNum > decimal.Zero || allLimitNum > decimal.Zero)
                                {
                                    decimal limitSaledNumByType = GetLimitSaledNumByType(promProductCode);
                                    decimal limitNumSurplus = GetLimitNumSurplus(limitSaledNumByType, billId, promotionType, promProductID, limitNum, dayLimitNum, allLimitNum);
                                    if (limitNumSurplus <= decimal.Zero)
                                    {
                                        break;
                                    }
                                    if (CommBusiness.systemParam.IsOnline && (dayLimitNum > decimal.Zero || allLimitNum > decimal.Zero))
                                    {
                                        onlineLimit = 1;
                                    }
                                    if (detail.justgetpriceflag != 1 && limitSaledNumByType + detail.qty > limitNumSurplus)
                                    {
                                        detail = SplitLimitDetail(detail, limitSaledNumByType + detail.qty - limitNumSurplus, ReDetailList, "2", false);
                                    }
                                    result = 2;
                                }
                                else
                                {
                                    result = 1;
                                }
                                price = discountPrice;
                                discount = discountRate;
                            }
                            break;
                        // Brand-level percentage promotion; limit usage is summed over the lines
                        // of the promoted brand.
                        case 2:
                            if (discountPrice < price)
                            {
                                if (limitNum > decimal.Zero || dayLimitNum > decimal.Zero || allLimitNum > decimal.Zero)
                                {
                                    decimal limitSaledNumByBrand = GetLimitSaledNumByBrand(promProductName);
                                    decimal limitNumSurplus = GetLimitNumSurplus(limitSaledNumByBrand, billId, promotionType, promProductID, limitNum, dayLimitNum, allLimitNum);
                                    if (limitNumSurplus <= decimal.Zero)
                                    {
                                        break;
                                    }
                                    if (CommBusiness.systemParam.IsOnline && (dayLimitNum > decimal.Zero || allLimitNum > decimal.Zero))
                                    {
                                        onlineLimit = 1;
                                    }
                                    if (detail.justgetpriceflag != 1 && limitSaledNumByBrand + detail.qty > limitNumSurplus)
                                    {
                                        detail = SplitLimitDetail(detail, limitSaledNumByBrand + detail.qty - limitNumSurplus, ReDetailList, "3", false);
                                    }
                                    result = 2;
                                }
                                else
                                {
                                    result = 1;
                                }
                                price = discountPrice;
                                discount = discountRate;
                            }
                            break;
                        // Supplier-level percentage promotion; limit usage is summed over the
                        // lines of the promoted supplier.
                        case 4:
                            if (discountPrice < price)
                            {
                                if (limitNum > decimal.Zero || dayLimitNum > decimal.Zero || allLimitNum > decimal.Zero)
                                {
                                    decimal limitSaledNumBySupplier = GetLimitSaledNumBySupplier(promProductID);
                                    decimal limitNumSurplus = GetLimitNumSurplus(limitSaledNumBySupplier, billId, promotionType, promProductID, limitNum, dayLimitNum, allLimitNum);
                                    if (limitNumSurplus <= decimal.Zero)
                                    {
                                        break;
                                    }
                                    if (CommBusiness.systemParam.IsOnline && (dayLimitNum > decimal.Zero || allLimitNum > decimal.Zero))
                                    {
                                        onlineLimit = 1;
                                    }
                                    if (detail.justgetpriceflag != 1 && limitSaledNumBySupplier + detail.qty > limitNumSurplus)
                                    {
                                        detail = SplitLimitDetail(detail, limitSaledNumBySupplier + detail.qty - limitNumSurplus, ReDetailList, "4", false);
                                    }
                                    result = 2;
                                }
                                else
                                {
                                    result = 1;
                                }
                                price = discountPrice;
                                discount = discountRate;
                            }
                            break;
                    }
                    break;
                // Bill types 3 and 9: tiered pricing, where the highest tier whose beginnum does
                // not exceed the quantity bought is tried.
                case 3:
                case 9:
                    if (itemType == 0)
                    {
                        // Adds this line's quantity only when DetailList does not already contain
                        // it, so a line being priced before insertion still counts toward its
                        // tier.
                        decimal saledQty = GetSpec3SaledNum(detail.productid) + (DetailList.Contains(detail) ? decimal.Zero : detail.qty);
                        // Candidates are tiers for the same product, reached by the quantity
                        // bought, highest threshold first.
                        var candidates = curProms.Where(c => c.productid == detail.productid && c.beginnum <= saledQty).OrderByDescending(c => c.beginnum);
                        foreach (PromLine prom in candidates)
                        {
                            // Converts the tier price to a percentage for comparison, for example
                            // dcprice 8 on sellprice 10 gives 0.80 × 100 = 80.
                            decimal rate = Math.Round(prom.dcprice / detail.sellprice, 2) * new decimal(100);
                            // Only the highest eligible tier is examined: it is taken if it beats
                            // bestDiscount and the quantity rule allows it, and otherwise the
                            // search stops.
                            if (rate >= bestDiscount)
                            {
                                break;
                            }
                            // Fills upQty, the quantity the tier applies to; a false result, for
                            // example upQtyType 3 with the quantity exactly at the threshold,
                            // rejects the tier.
                            if (!TryGetUpQty(billType, upQtyType, saledQty, prom.beginnum, ref upQty))
                            {
                                break;
                            }
                            price = prom.dcprice;
                            result = 3;
                            bestDiscount = rate;
                            discount = ((discountRate == decimal.Zero) ? new decimal(100) : discountRate);
                            break;
                        }
                    }
                    else
                    {
                        // Group tiers: saledQty and the candidate filter depend on whether the
                        // group is a category, brand, whole sale or supplier.
                        decimal saledQty;
                        Func<PromLine, bool> inGroup;
                        switch (itemType)
                        {
                            case 1:
                                saledQty = GetSpec3SaledNumByType(promProductCode);
                                // Category prefix: the line's category code must start with the
                                // tier's code.
                                inGroup = c => typecode.StartsWith(c.productcode);
                                break;
                            case 2:
                                saledQty = GetSpec3SaledNumByBrand(promProductName);
                                inGroup = c => c.productname == detail.brand;
                                break;
                            case 3:
                                // For whole-sale tiers the count is the number of lines whose
                                // specpriceflag is 0 or 3, not their summed quantity; any tier
                                // with a positive threshold is a candidate.
                                saledQty = (decimal)DetailList.Count(c => c.specpriceflag == 0 || c.specpriceflag == 3);
                                inGroup = c => c.beginnum > decimal.Zero;
                                break;
                            case 4:
                                saledQty = GetSpec3SaledNumBySupplier(promProductID);
                                inGroup = c => c.productid == detail.supid;
                                break;
                            default:
                                saledQty = decimal.Zero;
                                inGroup = null;
                                break;
                        }
                        // An item type outside 1 to 4 leaves the line unpriced by this branch.
                        if (inGroup == null)
                        {
                            break;
                        }
                        saledQty += (DetailList.Contains(detail) ? decimal.Zero : detail.qty);
                        var candidates = curProms.Where(c => inGroup(c) && c.beginnum <= saledQty).OrderByDescending(c => c.beginnum);
                        bool matched = false;
                        foreach (PromLine prom in candidates)
                        {
                            // Tiers with specialtype 1 carry a fixed price, so their percentage is
                            // derived from dcprice; other tiers compare their stored discount
                            // directly.
                            decimal rate = prom.discount;
                            if (prom.specialtype == 1)
                            {
                                rate = Math.Round(prom.dcprice / detail.sellprice, 2) * new decimal(100);
                            }
                            if (rate >= bestDiscount)
                            {
                                break;
                            }
                            if (!TryGetUpQty(billType, upQtyType, saledQty, prom.beginnum, ref upQty))
                            {
                                break;
                            }
                            matched = true;
                            bestDiscount = prom.discount;
                            discountRate = prom.discount;
                            specialType = prom.specialtype;
                            dcPrice = prom.dcprice;
                            break;
                        }
                        if (matched)
                        {
                            // Fixed-price tier: the discount is back-computed from the price, for
                            // example dcPrice 7.5 on sellprice 10 gives 75.0000. A zero sell price
                            // keeps the original discount.
                            if (specialType == 1)
                            {
                                price = dcPrice;
                                if (detail.sellprice != decimal.Zero)
                                {
                                    discount = Math.Round(price / detail.sellprice * new decimal(100), 4);
                                }
                            }
                            else
                            {
                                // Percentage tier: the member discount is compounded in when
                                // stacking is on, for example 90 and 80 give 72, and the price is
                                // then recomputed from the sell price.
                                if (CommBusiness.systemParam.MemberDisByDiscount == "1" && HasMember && discount > decimal.Zero && discount < new decimal(100))
                                {
                                    discount = discount * discountRate / new decimal(100);
                                }
                                else
                                {
                                    discount = discountRate;
                                }
                                price = Math.Round(detail.sellprice * discount / new decimal(100), 3);
                            }
                            result = 3;
                        }
                    }
                    break;
                // Bill type 4: parity pricing, where the promotional price applies to each
                // complete group of beginNum units.
                case 4:
                    if (itemType == 0)
                    {
                        // Pricing mode checks whether adding this line completes a group.
                        // Recalculation mode, with recalulate true, instead rewrites the existing
                        // lines of the product.
                        if (!recalulate)
                        {
                            // For example, with beginNum 3, 2 units already counted plus a new
                            // quantity of 1 total 3, so this line gets dcPrice and result 5.
                            if (IsParity(beginNum, detail.productid, detail.qty, itemType) && dcPrice < price)
                            {
                                price = dcPrice;
                                result = 5;
                                discount = ((discountRate == decimal.Zero) ? new decimal(100) : discountRate);
                            }
                        }
                        else if (dcPrice < price && beginNum > decimal.Zero && dcPrice != decimal.Zero
                            && (ReferenceEquals(ReDetailList.FirstOrDefault(c => c.productid == detail.productid && c.specpriceflag == 0), detail) || checkOnlyBillType == 4))
                        {
                            // Reached only for the first unmarked line of the product in
                            // ReDetailList, or when the caller forces bill type 4, so the rebuild
                            // runs once per product. Lines already marked 5 are passed to
                            // resetPriceHandler first.
                            if (resetPriceHandler != null && ReDetailList.Count(c => c.productid == detail.productid && c.specpriceflag == 5) > 0)
                            {
                                foreach (t_sale_detail_Model resetDetail in ReDetailList.Where(c => c.productid == detail.productid && c.specpriceflag == 5).ToList())
                                {
                                    resetPriceHandler(resetDetail);
                                }
                            }
                            // The number of discounted units is the number of whole groups; the
                            // cast truncates. For example, 7 units with beginNum 3 give 2.
                            int parityCount = (int)(GetSpec5SaledNum(detail.productid) / beginNum);
                            // New split lines take sale numbers above the current maximum,
                            // starting from 1 when the list is empty.
                            int saleno = ((ReDetailList.Count > 0) ? ReDetailList.Max(c => c.saleno) : 0);
                            while (parityCount > 0)
                            {
                                // Marks units from the end of the list backward; a line marked 5
                                // is no longer found, so each pass moves to the previous unmarked
                                // line.
                                t_sale_detail_Model line = ReDetailList.LastOrDefault(c => c.productid == detail.productid && c.qty > decimal.Zero && c.specpriceflag == 0);
                                if (line == null)
                                {
                                    break;
                                }
                                // For example, with 2 units to mark, a last line of qty 1 is
                                // marked whole and 1 unit remains. A previous line of qty 4 then
                                // has 1 unit split into a new line marked 5 and keeps 3.
                                if (line.qty <= parityCount)
                                {
                                    line.rrprice = dcPrice;
                                    line.specpriceflag = 5;
                                    line.discount = ((discountRate == decimal.Zero) ? new decimal(100) : discountRate);
                                    parityCount = (int)(parityCount - line.qty);
                                }
                                else
                                {
                                    saleno++;
                                    t_sale_detail_Model newLine = line.DeepClone();
                                    newLine.qty = parityCount;
                                    newLine.rrprice = dcPrice;
                                    newLine.specpriceflag = 5;
                                    newLine.discount = ((discountRate == decimal.Zero) ? new decimal(100) : discountRate);
                                    newLine.saleno = saleno;
                                    newLine.newdetailflag = true;
                                    ReDetailList.Add(newLine);
                                    line.qty -= parityCount;
                                    parityCount = 0;
                                }
                            }
                            // Recalculation changes prices on the list lines directly, so the line
                            // passed in reports no change itself.
                            result = 0;
                        }
                    }
                    else if (itemType >= 1 && itemType <= 4)
                    {
                        // parityKey is passed to IsParity as its lookup key, and inGroup selects
                        // the lines belonging to the promotion's category, brand, supplier or, for
                        // type 3, every line.
                        string parityKey;
                        Func<t_sale_detail_Model, bool> inGroup;
                        switch (itemType)
                        {
                            case 1:
                                parityKey = promProductCode;
                                inGroup = c => GetTypeCode(c.typeid).StartsWith(promProductCode);
                                break;
                            case 2:
                                parityKey = promProductName;
                                inGroup = c => c.brand == promProductName;
                                break;
                            case 3:
                                parityKey = "";
                                inGroup = c => true;
                                break;
                            default:
                                parityKey = promProductID;
                                inGroup = c => c.supid == promProductID;
                                break;
                        }
                        // Pricing mode mirrors the single-product case but applies the percentage
                        // price.
                        if (!recalulate)
                        {
                            if (IsParity(beginNum, parityKey, detail.qty, itemType) && discountPrice < price)
                            {
                                price = discountPrice;
                                discount = discountRate;
                                result = 5;
                            }
                        }
                        else if (discountPrice < price && beginNum > decimal.Zero && discountPrice != decimal.Zero
                            && (ReferenceEquals(ReDetailList.FirstOrDefault(c => inGroup(c) && c.specpriceflag == 0 && c.promotionflag == 1), detail) || checkOnlyBillType == 4))
                        {
                            // Reached only for the first unmarked, promotable group line in
                            // ReDetailList, or when the caller forces bill type 4. Lines already
                            // marked 5 in the group are passed to resetPriceHandler first.
                            if (resetPriceHandler != null && ReDetailList.Count(c => inGroup(c) && c.specpriceflag == 5) > 0)
                            {
                                foreach (t_sale_detail_Model resetDetail in ReDetailList.Where(c => inGroup(c) && c.specpriceflag == 5).ToList())
                                {
                                    resetPriceHandler(resetDetail);
                                }
                            }
                            // groupQty is the running group total over DetailList in order, and
                            // appliedCount is the number of discounted units already handed out.
                            decimal groupQty = decimal.Zero;
                            decimal appliedCount = decimal.Zero;
                            int parityCount = 0;
                            int saleno = ((ReDetailList.Count > 0) ? ReDetailList.Max(c => c.saleno) : 0);
                            // DetailList lines are matched to their ReDetailList counterparts
                            // through saleno, so marking changes ReDetailList only.
                            foreach (t_sale_detail_Model item in DetailList)
                            {
                                if (!inGroup(item))
                                {
                                    continue;
                                }
                                if ((item.specpriceflag == 0 || item.specpriceflag == 5) && item.promotionflag == 1)
                                {
                                    groupQty += item.qty;
                                    // New whole groups since the last step. For example, with
                                    // beginNum 2 and line quantities 3 then 1: after the first
                                    // line, 3/2 - 0 truncates to 1; after the second, 4/2 - 1 = 1.
                                    parityCount = (int)(groupQty / beginNum - appliedCount);
                                    while (parityCount > 0)
                                    {
                                        // Only the ReDetailList line that shares this item's
                                        // saleno is marked or split.
                                        t_sale_detail_Model line = ReDetailList.LastOrDefault(c => c.saleno == item.saleno && inGroup(c) && c.qty > decimal.Zero && c.specpriceflag == 0 && c.promotionflag == 1);
                                        if (line == null)
                                        {
                                            break;
                                        }
                                        // Counts the units as handed out before marking, so the
                                        // next item's calculation subtracts them.
                                        appliedCount += parityCount;
                                        if (line.qty <= parityCount)
                                        {
                                            line.rrprice = Math.Round(line.sellprice * discountRate / new decimal(100), 3);
                                            line.discount = discountRate;
                                            line.specpriceflag = 5;
                                            parityCount = (int)(parityCount - line.qty);
                                        }
                                        else
                                        {
                                            saleno++;
                                            t_sale_detail_Model newLine = line.DeepClone();
                                            newLine.qty = parityCount;
                                            newLine.rrprice = Math.Round(newLine.sellprice * discountRate / new decimal(100), 3);
                                            newLine.discount = discountRate;
                                            newLine.specpriceflag = 5;
                                            newLine.saleno = saleno;
                                            newLine.newdetailflag = true;
                                            // Unlike the single-product case, the split line is
                                            // inserted directly after its source line, which keeps
                                            // the pair together in list order.
                                            ReDetailList.Insert(ReDetailList.IndexOf(line) + 1, newLine);
                                            line.qty -= parityCount;
                                            parityCount = 0;
                                        }
                                    }
                                }
                            }
                            result = 0;
                        }
                    }
                    break;
                // Bill type 2 leaves the line unchanged; IsEffectiveProm does not accept
                // bill-type-2 masters in any case.
                case 2:
                    break;
            }
            // The full result. detail has been reduced in place when a limit split occurred.
            return new object[] {
                result,
                price,
                discount,
                itemType,
                promProductCode,
                upQty,
                billId,
                detailId,
                onlineLimit
            };
        }

        /// <summary>
        /// Decides whether a promotion row applies to this line at the current moment, for the
        /// current customer and for this item.
        /// </summary>
        private bool IsEffectiveProm(t_mp_pt_master_Model pmaster, t_mp_pt_detail_Model pdetail, t_sale_detail_Model detail, string typecode)
        {
            // The date and time-of-day windows are both inclusive at each end.
            if (CurrentPromDate >= pmaster.startdate && CurrentPromDate <= pmaster.enddate && CurrentPromTime >= pmaster.newstarttime && CurrentPromTime <= pmaster.newendtime)
            {
                // Effect type 1 matches on the weekday and type 2 on the day; any other effect
                // type never matches.
                if ((pmaster.effecttype == 1 && pmaster.effectday.Contains(CurrentWeek)) || (pmaster.effecttype == 2 && pmaster.effectdayCheck.Contains(CurrentDay)))
                {
                    // Only bill types 1, 3, 4 and 9 are priced here.
                    if (pmaster.billtype == 1 || pmaster.billtype == 3 || pmaster.billtype == 4 || pmaster.billtype == 9)
                    {
                        // Scope 1 is everyone. Scope 0 is members whose VIP type matches, or any
                        // member when viptypeid is "0". Scope 2 is non-members only.
                        if (pmaster.salebound == 1 || (pmaster.salebound == 0 && (pmaster.viptypeid == PromVipTypeID || (pmaster.viptypeid == "0" && HasMember))) || (pmaster.salebound == 2 && !HasMember))
                        {
                            // Item type 0 matches the product id, 1 a category-code prefix, 2 the
                            // brand and 4 the supplier; type 3 matches every line.
                            return (pmaster.itemtype == 0 && pdetail.productid == detail.productid)
                                || (pmaster.itemtype == 1 && typecode.StartsWith(pdetail.productcode))
                                || (pmaster.itemtype == 2 && pdetail.productname == detail.brand)
                                || (pmaster.itemtype == 4 && pdetail.productid == detail.supid)
                                || pmaster.itemtype == 3;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Sets upQty from the tier threshold. With 7 bought and beginNum 3: bill type 9 gives
        /// whole multiples, 6; upQtyType 1 gives 7-3+1 = 5; upQtyType 3 gives 7-3 = 4, or fails
        /// when the quantity does not exceed the threshold. Other cases, or a zero beginNum, leave
        /// upQty unchanged and succeed.
        /// </summary>
        private static bool TryGetUpQty(int billType, int upQtyType, decimal saledQty, decimal beginNum, ref decimal upQty)
        {
            if (billType == 9 && beginNum != decimal.Zero)
            {
                upQty = Math.Truncate(saledQty / beginNum) * beginNum;
            }
            else if (upQtyType == 1 && beginNum != decimal.Zero)
            {
                upQty = saledQty - beginNum + decimal.One;
            }
            else if (upQtyType == 3 && beginNum != decimal.Zero)
            {
                if (saledQty > beginNum)
                {
                    upQty = saledQty - beginNum;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Cuts overQty units off a limited line into a new line that keeps the normal price. The
        /// reduced original is recalculated and returned; the new line is appended to reDetailList.
        /// </summary>
        private t_sale_detail_Model SplitLimitDetail(t_sale_detail_Model detail, decimal overQty, ObservableCollection<t_sale_detail_Model> reDetailList, string errorTag, bool logSplit)
        {
            detail.qty -= overQty;
            int saleno = 0;
            int index = 0;
            if (reDetailList.Count > 0)
            {
                // The new line gets the next sale number and a position after the last line; both
                // are 1 for an empty list.
                saleno = reDetailList.Max(c => c.saleno);
                index = reDetailList.Count;
            }
            saleno++;
            index++;
            // Cloned after the quantity was reduced, then given the overflow quantity; it is not
            // passed through DetailCalc.
            t_sale_detail_Model splitDetail = detail.DeepClone();
            splitDetail.qty = overQty;
            splitDetail.saleno = saleno;
            splitDetail.index = index;
            splitDetail.newdetailflag = true;
            if (logSplit)
            {
                SeviceLayer.Log4NetService.NotesToFile("限量促销：拆分商品[" + detail.productname + "]，saleid = '[ " + splitDetail.saleid + "]'，不能享受优惠数量：" + overQty.ToString());
            }
            // Recomputes the reduced line through DetailBusiness and returns that result to
            // GetResult.
            ComBusinessLayer.IBaseBusiness.IDetailBusiness detailBusiness = new DetailBusiness();
            detail = detailBusiness.DetailCalc(detail);
            // A split line is added only when it carries a saleid; otherwise a note is logged and
            // the line is not added.
            if (string.IsNullOrWhiteSpace(splitDetail.saleid))
            {
                SeviceLayer.Log4NetService.NotesToFile("限量促销异常" + errorTag + "：拆分商品[" + detail.productname + "]，saleid = ''");
            }
            else
            {
                reDetailList.Add(splitDetail);
            }
            return detail;
        }

        /// <summary>
        /// Quantity of a product toward tier thresholds: promotable lines only, excluding gift
        /// lines marked presentflag 1. Empty or null DetailList gives 0.
        /// </summary>
        private decimal GetSpec3SaledNum(string productid)
        {
            if (DetailList == null || DetailList.Count <= 0)
            {
                return decimal.Zero;
            }
            return DetailList.Where(detail => detail.productid == productid && detail.promotionflag == 1 && detail.presentflag != 1).Sum(detail => detail.qty);
        }

        private decimal GetSpec3SaledNumByType(string typecode)
        {
            if (DetailList == null || DetailList.Count <= 0)
            {
                return decimal.Zero;
            }
            // Joins each line to TypeList by typeid and keeps the types whose code starts with the
            // given prefix.
            return (from detail in DetailList
                    from type in TypeList
                    where detail.typeid == type.typeid && type.code.StartsWith(typecode) && detail.promotionflag == 1 && detail.presentflag != 1
                    select detail.qty).Sum();
        }

        private decimal GetSpec3SaledNumByBrand(string brandname)
        {
            if (DetailList == null || DetailList.Count <= 0)
            {
                return decimal.Zero;
            }
            return DetailList.Where(detail => detail.brand == brandname && detail.promotionflag == 1 && detail.presentflag != 1).Sum(detail => detail.qty);
        }

        private decimal GetSpec3SaledNumBySupplier(string supid)
        {
            if (DetailList == null || DetailList.Count <= 0)
            {
                return decimal.Zero;
            }
            return DetailList.Where(detail => detail.supid == supid && detail.promotionflag == 1 && detail.presentflag != 1).Sum(detail => detail.qty);
        }

        /// <summary>
        /// Quantity counting toward parity groups: promotable lines that are unmarked (0) or
        /// already parity-priced (5).
        /// </summary>
        private decimal GetSpec5SaledNum(string productid)
        {
            if (DetailList == null || DetailList.Count <= 0)
            {
                return decimal.Zero;
            }
            return DetailList.Where(detail => detail.productid == productid && (detail.specpriceflag == 0 || detail.specpriceflag == 5) && detail.promotionflag == 1).Sum(detail => detail.qty);
        }

        private decimal GetSpec5SaledNumByType(string typecode)
        {
            if (DetailList == null || DetailList.Count <= 0)
            {
                return decimal.Zero;
            }
            return (from detail in DetailList
                    from type in TypeList
                    where detail.typeid == type.typeid && type.code.StartsWith(typecode) && (detail.specpriceflag == 0 || detail.specpriceflag == 5) && detail.promotionflag == 1
                    select detail.qty).Sum();
        }

        private decimal GetSpec5SaledNumByBrand(string brandname)
        {
            if (DetailList == null || DetailList.Count <= 0)
            {
                return decimal.Zero;
            }
            return DetailList.Where(detail => detail.brand == brandname && (detail.specpriceflag == 0 || detail.specpriceflag == 5) && detail.promotionflag == 1).Sum(detail => detail.qty);
        }

        private decimal GetSpec5SaledNumBySupplier(string supid)
        {
            if (DetailList == null || DetailList.Count <= 0)
            {
                return decimal.Zero;
            }
            return DetailList.Where(detail => detail.supid == supid && (detail.specpriceflag == 0 || detail.specpriceflag == 5) && detail.promotionflag == 1).Sum(detail => detail.qty);
        }

        /// <summary>
        /// Whole-sale parity count, used for item type 3.
        /// </summary>
        private decimal GetSpec5SaledNumByALL()
        {
            if (DetailList == null || DetailList.Count <= 0)
            {
                return decimal.Zero;
            }
            return DetailList.Where(detail => (detail.specpriceflag == 0 || detail.specpriceflag == 5) && detail.promotionflag == 1).Sum(detail => detail.qty);
        }

        /// <summary>
        /// Quantity already sold under a limit promotion, taken from lines with specpriceflag 2.
        /// </summary>
        private decimal GetLimitSaledNum(string productid)
        {
            if (DetailList == null || DetailList.Count <= 0)
            {
                return decimal.Zero;
            }
            return DetailList.Where(detail => detail.productid == productid && detail.specpriceflag == 2).Sum(detail => detail.qty);
        }

        private decimal GetLimitSaledNumByType(string typecode)
        {
            if (DetailList == null || DetailList.Count <= 0)
            {
                return decimal.Zero;
            }
            return (from detail in DetailList
                    from type in TypeList
                    where detail.typeid == type.typeid && type.code.StartsWith(typecode) && detail.specpriceflag == 2
                    select detail.qty).Sum();
        }

        private decimal GetLimitSaledNumByBrand(string brandname)
        {
            if (DetailList == null || DetailList.Count <= 0)
            {
                return decimal.Zero;
            }
            return DetailList.Where(detail => detail.brand == brandname && detail.specpriceflag == 2).Sum(detail => detail.qty);
        }

        private decimal GetLimitSaledNumBySupplier(string supid)
        {
            if (DetailList == null || DetailList.Count <= 0)
            {
                return decimal.Zero;
            }
            return DetailList.Where(detail => detail.supid == supid && detail.specpriceflag == 2).Sum(detail => detail.qty);
        }

        /// <summary>
        /// True when this quantity completes a group: with beginNum 3, 4 counted plus 2 new gives
        /// 6, which divides evenly. A beginNum of zero or less always passes.
        /// </summary>
        private bool IsParity(decimal beginNum, string productid, decimal newQty, int itemtype)
        {
            if (beginNum <= decimal.Zero)
            {
                return true;
            }
            decimal saledNum = decimal.Zero;
            switch (itemtype)
            {
                case 0:
                    saledNum = GetSpec5SaledNum(productid);
                    break;
                case 1:
                    saledNum = GetSpec5SaledNumByType(productid);
                    break;
                case 2:
                    saledNum = GetSpec5SaledNumByBrand(productid);
                    break;
                case 3:
                    saledNum = GetSpec5SaledNumByALL();
                    break;
                case 4:
                    saledNum = GetSpec5SaledNumBySupplier(productid);
                    break;
            }
            // The key is a product id, category prefix, brand or supplier, depending on itemtype;
            // item type 3 ignores it.
            return (saledNum + newQty) % beginNum == decimal.Zero;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; null passes
        /// through.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the tightest allowance among the per-bill, daily and all-time limits, or -1 when
        /// any is used up or already reached by limitSaledNum. Daily and all-time limits need an
        /// online connection to read their counters.
        /// </summary>
        private decimal GetLimitNumSurplus(decimal limitSaledNum, string billid, int promotionType, string productid, decimal limitNum, decimal dayLimitNum, decimal allLimitNum)
        {
            decimal surplus = decimal.Zero;
            t_vip_daysum_limitsale_Model limitSale = null;
            // The per-bill limit alone: for example, 2 sold against a limit of 5 leaves the
            // allowance at 5 for the checks below.
            if (limitNum > decimal.Zero)
            {
                if (limitSaledNum >= limitNum)
                {
                    return decimal.MinusOne;
                }
                surplus = limitNum;
            }
            if (dayLimitNum > decimal.Zero || allLimitNum > decimal.Zero)
            {
                // Offline, daily and all-time counters cannot be read, so the promotion is
                // refused.
                if (!CommBusiness.systemParam.IsOnline)
                {
                    return decimal.MinusOne;
                }
                // The counter row is keyed by store, bill and product; spid and sid are inserted
                // unquoted, and text values are escaped.
                string text = string.Format("select * From t_vip_daysum_limitsale where spid = {0} and sid = {1} and billid = '{2}' ", CommBusiness.GetSPID(), CommBusiness.GetSID(), EscapeSql(billid));
                // Promotion type 2 with a member present reads that member's own counter rather
                // than the store-wide one.
                if (promotionType == 2 && HasMember)
                {
                    text += string.Format(" and vipid = '{0}' ", EscapeSql(Convert.ToString(((t_vip_info_Model)Member).vipid)));
                }
                text += string.Format(" and productid = '{0}' ", EscapeSql(productid));
                limitSale = SeviceLayer.DbService.DbHelper.ExecuteObject<t_vip_daysum_limitsale_Model>(text);
                // A missing row is treated as a fresh counter that carries only the configured
                // limits. Whenever a daily or all-time limit is set, limitSale is non-null below.
                if (limitSale == null)
                {
                    limitSale = new t_vip_daysum_limitsale_Model();
                    limitSale.daylimitnum = dayLimitNum;
                    limitSale.alllimitnum = allLimitNum;
                }
            }
            if (dayLimitNum > decimal.Zero)
            {
                decimal daySurplus;
                // Same-day sales reduce the daily allowance; an older last-sale date resets it to
                // the full daily limit; a future date leaves none.
                if (limitSale.limitlastsaledate.Date == DateTime.Now.Date)
                {
                    daySurplus = dayLimitNum - limitSale.daylimitednum;
                }
                else if (limitSale.limitlastsaledate.Date < DateTime.Now.Date)
                {
                    daySurplus = dayLimitNum;
                }
                else
                {
                    daySurplus = decimal.Zero;
                }
                if (daySurplus <= decimal.Zero)
                {
                    return decimal.MinusOne;
                }
                // A surplus of zero means no per-bill limit was set, so the daily allowance
                // becomes the cap; otherwise the smaller value wins.
                if (surplus == decimal.Zero)
                {
                    surplus = daySurplus;
                }
                else if (daySurplus < surplus)
                {
                    surplus = daySurplus;
                }
            }
            if (allLimitNum > decimal.Zero)
            {
                decimal allSurplus = allLimitNum - limitSale.alllimitednum;
                if (allSurplus <= decimal.Zero)
                {
                    return decimal.MinusOne;
                }
                // The all-time remainder is merged the same way. For example, a per-bill 5, daily
                // 2 and all-time 4 give an allowance of 2.
                if (surplus == decimal.Zero)
                {
                    surplus = allSurplus;
                }
                else if (allSurplus < surplus)
                {
                    surplus = allSurplus;
                }
            }
            // For example, with an allowance of 2 and 2 already sold under the limit, -1 is
            // returned and the promotion is skipped.
            if (limitSaledNum >= surplus)
            {
                return decimal.MinusOne;
            }
            return surplus;
        }
    }
}
