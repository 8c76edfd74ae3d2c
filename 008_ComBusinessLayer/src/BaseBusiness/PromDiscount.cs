/*
 * Works out the discount promotion price for one sale detail line. The constructor stores the
 * member and the sale's detail list, then calls LoadProm before any pricing. GetResult filters the
 * loaded promotion master and detail rows to those that apply now and to this line, and takes the
 * lowest discount. It then checks the price band exclusion and applies that discount either on top
 * of the member discount or against the shop price.
 */
using Models.DBModels;
using System;
using System.Collections.Generic;
using System.Linq;
namespace ComBusinessLayer.BaseBusiness
{
    public class PromDiscount : PromSuper
    {
        public PromDiscount(MemberInfoModel member, List<t_sale_detail_Model> list)
        {
            this.Member = member;
            this.DetailList = list;
            // LoadProm runs last, after Member and DetailList are set, so it can use both.
            this.LoadProm();
        }

        /// <summary>
        /// 获得折扣价格
        /// </summary>
        /// <param name="detail"></param>
        /// <returns></returns>
        public override object[] GetResult(t_sale_detail_Model detail)
        {
            var discount = detail.discount;
            var price = detail.rrprice;
            if (!this.HasProm())
            {
                // Where no promotion applies, the line's own discount and rrprice come back
                // unchanged, as a two-element array.
                return new object[] { discount, price };
            }
            var typecode = this.GetTypeCode(detail.typeid);
            // Matched rows are sorted with the smallest discount first. Item type 3 matches every
            // product. Sale bound 1 means everyone, 0 means a matching VIP type (or type "0" with
            // any member), and 2 means non-members only.
            var query = from pmaster in PromMaster
                        join pdetail in PromDetail on pmaster.billid equals pdetail.mbillid
                        where CurrentPromDate >= pmaster.startdate && CurrentPromDate <= pmaster.enddate &&
                        CurrentPromTime >= pmaster.newstarttime && CurrentPromTime <= pmaster.newendtime &&
                        ((pmaster.effecttype == 1 && pmaster.effectday.Contains(this.CurrentWeek)) || (pmaster.effecttype == 2 && pmaster.effectdayCheck.Contains(this.CurrentDay))) && pmaster.billtype == 2 &&
                        (pmaster.salebound == 1 || (pmaster.salebound == 0 && (pmaster.viptypeid == PromVipTypeID || (pmaster.viptypeid == "0" && this.HasMember))) || (pmaster.salebound == 2 && !this.HasMember)) &&
                        ((pmaster.itemtype == 0 && pdetail.productid == detail.productid) ||
                        (pmaster.itemtype == 1 && typecode.StartsWith(pdetail.productcode)) ||
                        (pmaster.itemtype == 2 && pdetail.productname == detail.brand) ||
                        (pmaster.itemtype == 4 && pdetail.productid == detail.supid) ||
                        (pmaster.itemtype == 3))
                        orderby pdetail.discount, pmaster.itemtype, pmaster.salebound, pmaster.updatetime descending
                        select new { pmaster.billtype, pmaster.salebound, pmaster.itemtype, pmaster.updatetime, pmaster.createtime, pdetail.discount, pmaster.billid, detailid = pdetail.id };
            if (query.Count() <= 0)
            {
                return new object[] { discount, price };
            }
            //按照折扣从小到大排序，只取第一条数据处理
            var itemtype = 0;//促销规则类型
            var promid = "";//促销单据编号
            var detailid = 0;//促销单据主键
            var prodiscount = new decimal(100);
            // Only the first row is taken, so the smallest discount wins.
            foreach (var q in query)
            {
                prodiscount = q.discount;
                itemtype = q.itemtype;
                promid = q.billid;
                detailid = q.detailid;
                break;
            }

            #region 价格带不参加打折促销
            //按照是否设置商品价格带条件限制价格带  促销不生效
            if (CommBusiness.systemParam.promotionitemset == 1 && this.promInvalidItem != null && this.promInvalidItem.Count > 0 && itemtype != 0)
            {
                // Rules that are not product-specific do not reach products listed here with
                // protype 2.
                if (this.promInvalidItem.Exists(t => t.protype == 2 && t.productid == detail.productid))
                {
                    return new object[] { discount, price };
                }
            }
            #endregion
            // Only product-level rules, or products with promotionflag 1, change the price. Other
            // matches still return promid and detailid.
            if (itemtype == 0 || detail.ProductInfo.promotionflag == 1)
            {
            //3、会员折扣
            if (CommBusiness.systemParam.MemberDisByDiscount == "1" && this.HasMember && prodiscount != new decimal(100))
            {
                // The discounts stack. A discount of 90 with a promotion of 80 gives 72, and a
                // price of 50 becomes 40.000.
                discount = discount * prodiscount / 100;
                price = Math.Round(price * prodiscount / 100, 3);
            }
            else
            {
                //计算折扣价格，直接只算店铺价的打折促销价格
                var dprice = Math.Round(detail.sellprice * prodiscount / 100, 3);
                // The discount from sellprice replaces the current price only if it is lower. For
                // example, a sellprice of 100 at 85 gives 85.000, which beats an rrprice of 90.
                if (dprice < price)
                {
                    discount = prodiscount;
                    price = dprice;
                }
            }
            }//if结束
            // A match yields four elements, which sets it apart from the two-element no-match
            // result.
            return new object[] { discount, price, promid, detailid };
        }
    }
}
