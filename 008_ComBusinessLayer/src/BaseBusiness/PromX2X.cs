/*
 * Works out buy-to-get-gift promotions for bill type 5 and turns a chosen one into gift sale
 * lines. Promotion masters are filtered by date, time, weekday or day, bill type, customer scope
 * and itemtype 0. Each master's rules are then matched against summed quantities of the bill's
 * non-gift lines. A PromotionInfo with its gift list is added to the inherited OKPromotionList for
 * every master that has a matching rule. GetPromByProduct handles a single current line, or the
 * whole bill when there is none. An instance built from a PromotionInfo is used only for
 * GetResult, which creates the gift detail lines for the selected gifts.
 */
using Models.DBModels;
using System;
using System.Linq;
using System.Collections.Generic;

namespace ComBusinessLayer.BaseBusiness
{
    public class PromX2X : PromSuper
    {
        /// <summary>
        /// Set only by the PromotionInfo constructor; when it is absent, GetResult returns null.
        /// </summary>
        PromotionInfo Promotion;
        /// <summary>
        /// A null value here makes GetPromByProduct use the whole-bill path; the PromotionInfo
        /// constructor always leaves it null.
        /// </summary>
        t_sale_detail_Model CurrentDetail;

        /// <summary>
        /// Member is assigned before LoadProm runs, and the detail list and current line are only
        /// stored afterwards, taken from DeepClone results rather than the passed references.
        /// </summary>
        public PromX2X(MemberInfoModel member, List<t_sale_detail_Model> dlist, t_sale_detail_Model detail)
        {
            // Matched against pmaster.billtype when masters are filtered.
            this.PromBillType = 5;
            this.Member = member;
            LoadProm();
            this.DetailList = dlist.DeepClone();
            CurrentDetail = detail.DeepClone();
        }

        /// <summary>
        /// Used only for GetResult: no promotions are loaded and no member, detail list or current
        /// line is set.
        /// </summary>
        public PromX2X(PromotionInfo info)
        {
            this.Promotion = info;
        }

        public void GetPromByProductByBill()
        {
            // Dates and times are inclusive ranges. effecttype 1 checks effectday against
            // CurrentWeek and 2 checks effectdayCheck against CurrentDay, so any other effecttype
            // never matches. salebound 1 means any customer; 0 means a member whose VIP type
            // matches, or any member when viptypeid is "0"; 2 means only sales without a member.
            IEnumerable<t_mp_pt_master_Model> Masters = from pmaster in this.PromMaster
                                                        where CurrentPromDate >= pmaster.startdate
                                                        && CurrentPromDate <= pmaster.enddate
                                                        && CurrentPromTime >= pmaster.newstarttime
                                                        && CurrentPromTime <= pmaster.newendtime
                                                        && ((pmaster.effecttype == 1 && pmaster.effectday.Contains(CurrentWeek)) || (pmaster.effecttype == 2 && pmaster.effectdayCheck.Contains(CurrentDay)))
                                                        && pmaster.billtype == PromBillType
                                                        && (pmaster.salebound == 1
                                                            || (pmaster.salebound == 0 && (pmaster.viptypeid == PromVipTypeID || (pmaster.viptypeid == "0" && HasMember)))
                                                            || (pmaster.salebound == 2 && !HasMember))
                                                        && pmaster.itemtype == 0
                                                        select pmaster;
            foreach (t_mp_pt_master_Model master in Masters)
            {
                // Only non-gift lines (presentflag 0, bxxpxxflag 0) are grouped by product and
                // their qty summed. For example, lines of 2 and 3 give 5, which satisfies a rule
                // with beginnum 4 but not one with beginnum 6. Only rules of the current master
                // join.
                var tmpN = from p in PromDetail
                           from d in (from t in DetailList
                                      where t.presentflag == 0 && t.bxxpxxflag == 0
                                      group t by t.productid into td
                                      select new { productid = td.Key, maxproductid = td.Max(c => c.productid), qty = td.Sum(c => c.qty) })
                           where p.productid == d.productid && d.qty >= p.beginnum && p.mbillid == master.billid
                           select new { presentspid = p.presentspid, presentspcode = p.presentspcode, presentspname = p.presentspname, presentnum = p.presentnum, addmoney = p.addmoney, qty = d.qty, beginnum = p.beginnum, productid = d.productid };
                // A master with no reached rule adds nothing to OKPromotionList.
                if (tmpN.Count() > 0)
                {
                    // Sorting puts every product and gift pair together, with its highest beginnum
                    // first. The loop keeps only the first entry of each pair, so the highest tier
                    // reached wins: qty 6 against tiers 3 and 5 keeps 5.
                    tmpN = tmpN.OrderBy(c => c.productid).ThenBy(c => c.presentspid).ThenByDescending(c => c.beginnum);
                    PromotionInfo result = AutoCopy(master);
                    result.FreeList = new List<t_mp_pt_free_Model>();
                    result.Full2MoneyDetailList = new List<t_sale_detail_Model>();
                    // The skip test compares only with the previous entry, so it depends on the
                    // sort above keeping duplicates adjacent.
                    string presentspid = "";
                    string productid = "";

                    foreach (var detail in tmpN)
                    {
                        if (!(productid.Equals(detail.productid) && presentspid.Equals(detail.presentspid)))
                        {
                            productid = detail.productid;
                            presentspid = detail.presentspid;

                            // With repeatpresent 1 the gift count grows per full multiple of
                            // beginnum. For example, qty 7, beginnum 3 and presentnum 2 gives
                            // Math.Floor(7/3)*2 = 4. A beginnum of zero would throw
                            // DivideByZeroException in the decimal division.
                            var sumqty = detail.qty;//多少数量用来计算是否满足赠品够不够
                            decimal calcprsentnum;
                            if (master.repeatpresent == 1)
                            {
                                calcprsentnum = Math.Floor(sumqty / detail.beginnum) * detail.presentnum;
                            }
                            else
                            {
                                calcprsentnum = detail.presentnum;
                            }
                            // Gifts already in the bill for this gift product, linked through
                            // promproductid to the qualifying product, are summed. GetResult then
                            // adds only the rest.
                            decimal preq = 0;
                            if (DetailList.Where(c => c.productid == detail.presentspid && c.bxxpxxflag == 1 && c.promproductid == detail.productid).Count() > 0)
                            {
                                preq = DetailList.Where(c => c.productid == detail.presentspid && c.bxxpxxflag == 1 && c.promproductid == detail.productid).Sum(c => c.qty);
                            }
                            var freemodel = new t_mp_pt_free_Model()
                            {
                                productid = detail.presentspid,
                                productcode = detail.presentspcode,
                                productname = detail.presentspname,
                                presentnum = detail.presentnum,
                                CalcQty = sumqty,
                                beginnum = detail.beginnum,
                                addmoney = detail.addmoney,
                                TotalPresentQty = calcprsentnum,
                                PresentQty = preq,//初加载时已有的赠品
                            };
                            // When colour/size mode is on, size and colour are taken from the
                            // first bill line of the gift product, whatever its flags, and copied
                            // only when not blank.
                            if (CommBusiness.GetColorSizeFlag() == "1")
                            {
                                var dm = DetailList.FirstOrDefault(c => c.productid == detail.presentspid);
                                if (!string.IsNullOrWhiteSpace(dm?.sizeid))
                                {
                                    freemodel.sizeid = dm.sizeid;
                                    freemodel.sizename = dm.sizename;
                                }

                                if (!string.IsNullOrWhiteSpace(dm?.colorid))
                                {
                                    freemodel.colorid = dm.colorid;
                                    freemodel.colorname = dm.colorname;
                                }
                            }

                            result.FreeList.Add(freemodel);
                            // The product's qualifying lines are added once per distinct gift. A
                            // product with two gift rules therefore appears twice in
                            // Full2MoneyDetailList.
                            if (DetailList.Where(c => c.productid == detail.productid && c.bxxpxxflag == 0 && c.presentflag == 0).Count() > 0)
                            {
                                result.Full2MoneyDetailList.AddRange(DetailList.Where(c => c.productid == detail.productid && c.bxxpxxflag == 0 && c.presentflag == 0).ToList());
                            }
                        }
                    }
                    // One PromotionInfo is added per master, holding all gifts reached under it.
                    OKPromotionList.Add(result);
                }
            }
        }

        /// <summary>
        /// Same matching as the whole-bill path, but limited to CurrentDetail's product.
        /// </summary>
        public override void GetPromByProduct()
        {
            if (CurrentDetail == null)
            {
                GetPromByProductByBill();
                return;
            }

            IEnumerable<t_mp_pt_master_Model> Masters = from pmaster in this.PromMaster
                                                        where CurrentPromDate >= pmaster.startdate
                                                        && CurrentPromDate <= pmaster.enddate
                                                        && CurrentPromTime >= pmaster.newstarttime
                                                        && CurrentPromTime <= pmaster.newendtime
                                                        && ((pmaster.effecttype == 1 && pmaster.effectday.Contains(CurrentWeek)) || (pmaster.effecttype == 2 && pmaster.effectdayCheck.Contains(CurrentDay)))
                                                        && pmaster.billtype == PromBillType
                                                        && (pmaster.salebound == 1
                                                            || (pmaster.salebound == 0 && (pmaster.viptypeid == PromVipTypeID || (pmaster.viptypeid == "0" && HasMember)))
                                                            || (pmaster.salebound == 2 && !HasMember))
                                                        && pmaster.itemtype == 0
                                                        select pmaster;
            foreach (t_mp_pt_master_Model master in Masters)
            {
                // Only lines of CurrentDetail's product are grouped, so there is at most one group
                // and one summed qty.
                var tmpN = from p in PromDetail
                           from d in (from t in DetailList
                                      where t.presentflag == 0 && t.productid == CurrentDetail.productid && t.bxxpxxflag == 0
                                      group t by t.productid into td
                                      select new { productid = td.Key, maxproductid = td.Max(c => c.productid), qty = td.Sum(c => c.qty) })
                           where p.productid == d.productid && d.qty >= p.beginnum && p.mbillid == master.billid
                           select new { presentspid = p.presentspid, presentspcode = p.presentspcode, presentspname = p.presentspname, presentnum = p.presentnum, addmoney = p.addmoney, qty = d.qty, beginnum = p.beginnum };
                if (tmpN.Count() > 0)
                {
                    // With a single product, entries need only be grouped by gift, with the
                    // highest reached beginnum first. Duplicates are then skipped by gift id
                    // alone.
                    tmpN = tmpN.OrderBy(c => c.presentspid).ThenByDescending(c => c.beginnum);
                    PromotionInfo result = AutoCopy(master);
                    result.FreeList = new List<t_mp_pt_free_Model>();
                    result.Full2MoneyDetailList = new List<t_sale_detail_Model>();
                    string presentspid = "";

                    foreach (var detail in tmpN)
                    {
                        if (!(presentspid.Equals(detail.presentspid)))
                        {
                            presentspid = detail.presentspid;

                            // Same gift count rule as the bill path: with repeatpresent 1, qty 10,
                            // beginnum 4 and presentnum 1 gives 2; otherwise presentnum.
                            var sumqty = detail.qty;//多少数量用来计算是否满足赠品够不够
                            decimal calcprsentnum;
                            if (master.repeatpresent == 1)
                            {
                                calcprsentnum = Math.Floor(sumqty / detail.beginnum) * detail.presentnum;
                            }
                            else
                            {
                                calcprsentnum = detail.presentnum;
                            }
                            // Existing gift lines are matched on promproductid equal to
                            // CurrentDetail's product.
                            decimal preq = 0;
                            if (DetailList.Where(c => c.productid == detail.presentspid && c.bxxpxxflag == 1 && c.promproductid == CurrentDetail.productid).Count() > 0)
                            {
                                preq = DetailList.Where(c => c.productid == detail.presentspid && c.bxxpxxflag == 1 && c.promproductid == CurrentDetail.productid).Sum(c => c.qty);
                            }
                            var freemodel = new t_mp_pt_free_Model()
                            {
                                productid = detail.presentspid,
                                productcode = detail.presentspcode,
                                productname = detail.presentspname,
                                presentnum = detail.presentnum,
                                CalcQty = sumqty,
                                beginnum = detail.beginnum,
                                addmoney = detail.addmoney,
                                TotalPresentQty = calcprsentnum,
                                PresentQty = preq,//初加载进来已赠送的
                            };
                            // Size and colour come from the first bill line of the gift product,
                            // if that line has non-blank values.
                            if (CommBusiness.GetColorSizeFlag() == "1")
                            {
                                var dm = DetailList.FirstOrDefault(c => c.productid == detail.presentspid);
                                if (!string.IsNullOrWhiteSpace(dm?.sizeid))
                                {
                                    freemodel.sizeid = dm.sizeid;
                                    freemodel.sizename = dm.sizename;
                                }

                                if (!string.IsNullOrWhiteSpace(dm?.colorid))
                                {
                                    freemodel.colorid = dm.colorid;
                                    freemodel.colorname = dm.colorname;
                                }
                            }

                            result.FreeList.Add(freemodel);
                            // All non-gift lines of the current product are attached once per
                            // distinct gift added.
                            if (DetailList.Where(c => c.productid == CurrentDetail.productid && c.bxxpxxflag == 0 && c.presentflag == 0).Count() > 0)
                            {
                                result.Full2MoneyDetailList.AddRange(DetailList.Where(c => c.productid == CurrentDetail.productid && c.bxxpxxflag == 0 && c.presentflag == 0).ToList());
                            }
                        }
                    }
                    OKPromotionList.Add(result);
                }
            }
        }

        /// <summary>
        /// Returns null without a Promotion, otherwise a list that is empty when no gift is listed
        /// or selected.
        /// </summary>
        public override object GetResult()
        {
            if (Promotion == null)
            {
                return null;
            }
            List<t_sale_detail_Model> rs = new List<t_sale_detail_Model>();
            if (Promotion.FreeList != null && Promotion.FreeList.Count > 0)
            {
                // The largest productid among the qualifying lines is stamped as promproductid on
                // every gift line. That field is what the PresentQty lookups match when promotions
                // are recalculated.
                var productmax = Promotion.Full2MoneyDetailList.Max(c => c.productid);
                DetailBusiness detailBS = new DetailBusiness();
                foreach (var item in Promotion.FreeList)
                {
                    if (item.IsSelected)
                    {
                        // A gift whose product cannot be found produces no line.
                        var product = DBBusiness.ProductBusiness.QueryProduct(item.productid);
                        if (product != null)
                        {
                            // Only gifts not yet in the bill are added: TotalPresentQty 4 with
                            // PresentQty 1 gives 3.
                            var pqty = item.TotalPresentQty - item.PresentQty;

                            // The free model's size and colour ids override the product's size and
                            // colour codes, but only when they are not blank.
                            if (CommBusiness.GetColorSizeFlag() == "1")
                            {
                                if (!string.IsNullOrWhiteSpace(item.sizeid))
                                {
                                    product.sizecode = item.sizeid;
                                    product.sizename = item.sizename;
                                }

                                if (!string.IsNullOrWhiteSpace(item.colorid))
                                {
                                    product.colorcode = item.colorid;
                                    product.colorname = item.colorname;
                                }
                            }
                            // For serial-numbered products each unit gets its own line of qty 1.
                            // The cast truncates, so 2.7 gives 2 lines, and zero or a negative
                            // remainder gives none.
                            if (CommBusiness.systemParam.snflag == "1" && product.snflag == 1)//启用串码，并且商品打开了串码标识
                            {
                                for (int i = 1; i <= (int)pqty; i++)
                                {
                                    var da = detailBS.ProductModelChangeDetail(product);
                                    da.presentflag = 1;
                                    da.qty = 1;
                                    // The conditional always yields addmoney, so rrprice carries
                                    // the add-on price charged for the gift.
                                    da.rrprice = item.addmoney != 0 ? item.addmoney : 0;
                                    da.bxxpxxflag = 1;
                                    da.promproductid = productmax;
                                    rs.Add(da);
                                }
                            }
                            else
                            {
                                // Without serial numbers, one line carries the whole remainder,
                                // and it is added even when pqty is zero or negative.
                                var da = detailBS.ProductModelChangeDetail(product);
                                da.presentflag = 1;
                                da.qty = pqty;
                                da.rrprice = item.addmoney != 0 ? item.addmoney : 0;
                                da.bxxpxxflag = 1;
                                da.promproductid = productmax;
                                rs.Add(da);
                            }
                        }
                    }
                }
            }
            return rs;
        }
    }
}
