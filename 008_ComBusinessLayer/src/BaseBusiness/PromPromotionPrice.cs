/*
 * Works out special-price (fixed price) promotions for a product, either for a sale detail line or
 * for an electronic label download. The constructor loads the promotions once through the base
 * class, and GetResult reads that loaded set. GetResult joins promotion masters to their details
 * and keeps the active rows of type 8 and item type 0 for the product. From these it takes the
 * most recently updated row. GetElecResult repeats that selection after reloading when a system
 * parameter is "1"; otherwise it uses the promotion price and period stored on the product.
 */
using System;
using System.Linq;
using Models.DBModels;
using Models.DeviceModels;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 特价商品促销处理逻辑
    /// </summary>
    public class PromPromotionPrice : PromSuper
    {
        /// <summary>
        /// 构造方法，对属性进行初始化
        /// </summary>
        /// <param name="member">会员</param>
        public PromPromotionPrice(MemberInfoModel member)
        {
            // The member is kept for GetResult, where a member with a partial discount can have
            // that discount applied to the special price.
            this.Member = member;
            //加载符合条件的促销
            this.LoadProm();
        }
        /// <summary>
        /// 获得参与特价商品折扣后的价格、折扣
        /// </summary>
        /// <param name="detail">销售单明细</param>
        /// <returns>有特价促销是否使用特价返回：是否有特价促销，特价商品价格，折扣，特价商品查询ID，详细ID</returns>
        public override object[] GetResult(t_sale_detail_Model detail)
        {
            // These start as the line's own discount and price and are returned unchanged whenever
            // no special price is used.
            decimal tdiscount = detail.discount;//折扣
            decimal trrprice=detail.rrprice;//单价
            bool specialflag = false;//是否有特价促销

            if (!this.HasProm())
            {
                // Only three elements are returned here, so callers must check the flag or the
                // array length before reading the bill ID and detail ID positions.
                return new object[] { specialflag, trrprice, tdiscount };
            }
            else
            {
                // This is an inner join, so a master with no detail rows, or a detail whose
                // mbillid matches no master, drops out.
                var profmdetail = from pmaster in this.PromMaster
                                  join pdetail in this.PromDetail on pmaster.billid equals pdetail.mbillid
                                  select new { pmaster, pdetail };
                // Both time bounds are inclusive, so a promotion still applies at exactly its
                // begin and end times.
                var profmdetaillist1 = from a in profmdetail
                                       where this.CurrentPromDateTime >= a.pmaster.promotionbegintime//生效时间开始时间
                                       && this.CurrentPromDateTime <= a.pmaster.promotionendtime//生效时间结束时间
                                       && a.pmaster.billtype == 8//单据类型(特价类型促销)
                                       && a.pmaster.itemtype == 0//促销方式（金额方式）
                                       && a.pdetail.productid == detail.productid//商品ID
                                       && a.pdetail.stopflag == 1//状态（生效）
                                       select new
                                       {
                                           a.pmaster.billtype,
                                           a.pmaster.salebound,
                                           a.pmaster.itemtype,
                                           a.pmaster.updatetime,
                                           a.pmaster.createtime,
                                           a.pdetail.dcprice,
                                           a.pdetail.discount,
                                           a.pdetail.productcode,
                                           a.pdetail.productname,
                                           a.pdetail.productid,
                                           a.pmaster.billid,
                                           a.pdetail.id
                                       };
                // The newest update comes first, so a newer special-price bill wins over an older
                // one for the same product.
                var profmdetaillist = from a in profmdetaillist1
                                      orderby a.updatetime descending
                                      select a;
                #region 获取促销内容
                // If nothing matches, the result is the three-element form, the same as when no
                // promotions are loaded at all.
                if (profmdetaillist.Count() <= 0)
                {
                    return new object[] { specialflag, trrprice, tdiscount };
                }
                //打折的商品
                decimal specialPrice = new decimal();
                // The discount defaults to 100, meaning no discount, and is only lowered when the
                // member discount rule below applies.
                decimal specialDiscount = new decimal(100);
                string promsaveid = "";//促销单ID
                int promsavedetailid = 0;//促销单明细ID
                // Only the first, newest row is read; break stops after it.
                foreach (var d in profmdetaillist)
                {
                    specialPrice = d.dcprice;
                    promsaveid = d.billid;
                    promsavedetailid = d.id;
                    break;
                }
                //打折处理
                if (CommBusiness.systemParam.MemberDisByDiscount == "1" && this.Member != null && tdiscount > 0 && tdiscount < 100)
                {
                    // For example, a special price of 20 with a member discount of 90 gives 20 *
                    // 90 / 100 = 18.000, rounded to three decimals.
                    specialPrice = Math.Round(specialPrice * tdiscount / 100, 3);//会员特价价格进行打折
                    specialDiscount = tdiscount;
                }
                //特价商品价格小于会员价格时，使用特价商品
                if (specialPrice < trrprice)
                {
                    // A special price replaces the line price only when it is strictly lower. For
                    // example, with a line price of 18 and a special price of 18, the flag stays
                    // false and the original price and discount are kept.
                    specialflag = true;
                    trrprice = specialPrice;
                    tdiscount = specialDiscount;
                }
                #endregion
                // The bill ID and detail ID are filled in even when the flag is false, because a
                // matching promotion was found.
                var result = new object[] { specialflag, trrprice, tdiscount, promsaveid, promsavedetailid };
                return result;
            }
        }

        /// <summary>
        /// 获得促销商品的下传结果
        /// </summary>
        /// <param name="product">商品</param>
        /// <returns>促销价格，时效时间</returns>
        public ElecDonwPromitonPriceModel GetElecResult(t_bi_product_Model product)
        {
            // This stays null unless a promotion price is found, so callers receive null for
            // products without one.
            ElecDonwPromitonPriceModel promtionPrice = null;
            bool promStatus = false;//是否有特价促销
            // The selling price is only a starting value; it reaches the result only when
            // promStatus is set.
            decimal promprice = product.sellprice;
            DateTime? promBeginTime = null;
            DateTime? promEndTime = null;
            #region 获得商品的促销价格
            #region 根据最近的特价促销来求得
            if (CommBusiness.systemParam.GetPromotionPriceByBill == "1")
            {
                // Promotions are reloaded on each call in this mode, unlike GetResult, which keeps
                // using the set loaded in the constructor.
                this.LoadProm();
                //加载符合条件的促销
                if (this.HasProm())
                {
                    var profmdetail = from pmaster in this.PromMaster
                                      join pdetail in this.PromDetail on pmaster.billid equals pdetail.mbillid
                                      select new { pmaster, pdetail };
                    // This uses the same conditions as GetResult, but also carries the promotion's
                    // begin and end times for the download result.
                    var profmdetaillist1 = from a in profmdetail
                                           where this.CurrentPromDateTime >= a.pmaster.promotionbegintime//生效时间开始时间
                                           && this.CurrentPromDateTime <= a.pmaster.promotionendtime//生效时间结束时间
                                           && a.pmaster.billtype == 8//单据类型(特价类型促销)
                                           && a.pmaster.itemtype == 0//促销方式（金额方式）
                                           && a.pdetail.productid == product.productid//商品ID
                                           && a.pdetail.stopflag == 1//状态（生效）
                                           select new
                                           {
                                               a.pmaster.updatetime,
                                               a.pmaster.createtime,
                                               a.pdetail.dcprice,
                                               a.pdetail.productcode,
                                               a.pdetail.productname,
                                               a.pdetail.productid,
                                               a.pmaster.billid,
                                               a.pdetail.id,
                                               a.pmaster.promotionbegintime,
                                               a.pmaster.promotionendtime
                                           };
                    var profmdetaillist = from a in profmdetaillist1
                                          orderby a.updatetime descending
                                          select a;
                    // As in GetResult, only the most recently updated matching bill is used.
                    foreach (var d in profmdetaillist)
                    {
                        promStatus = true;
                        promprice = d.dcprice;//取最近的
                        promBeginTime = d.promotionbegintime;
                        promEndTime = d.promotionendtime;
                        break;//取最近的特价促销
                    }
                }
            }
            #endregion
            #region 根据商品的促销信息来求得
            else
            {
                // This path checks against DateTime.Now, not CurrentPromDateTime. If the price or
                // either time is null, the lifted comparison is false, so the product counts as
                // having no promotion.
                if (product.promotionprice > 0 && DateTime.Now >= product.promotionbegintime && DateTime.Now <= product.promotionendtime)
                {
                    promStatus = true;
                    promprice = product.promotionprice.Value;
                    promBeginTime = product.promotionbegintime;
                    promEndTime = product.promotionendtime;
                }
            }
            #endregion
            if (promStatus)
            {
                promtionPrice = new ElecDonwPromitonPriceModel()
                {
                    promPrice = promprice,
                    promBeginTime = promBeginTime,
                    PromEndTime = promEndTime
                };
            }
            // The result is null when neither path finds an active promotion.
            return promtionPrice;
            #endregion
        }
    }
}
