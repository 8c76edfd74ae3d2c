using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using global::Models.DeviceModels;
using Xunit;

namespace Enterprise.Tests.ComBusiness
{
    /// <summary>
    /// Sale lines priced by the promotion bills as the till's PromotionService asks for them; the bills
    /// are put in the CommBusiness caches the way PromotionService.LoadPromotion leaves them.
    /// </summary>
    public class PromotionTests : ComBusinessDb
    {
        private int detailId = 1;

        public PromotionTests()
        {
            AddProduct("P2", "200001", "6901234567892", "矿泉水", 10m);
            AddProduct("P3", "200002", "6901234567908", "面包", 20m);
            AddProduct("G1", "300001", "6901234567915", "赠品杯", 3m);
            LoginAndLoadSettings();
        }

        private t_mp_pt_master_Model Offer(string billid, int billtype, int itemtype = 0, int salebound = 1, string viptypeid = "0")
        {
            var master = new t_mp_pt_master_Model
            {
                billid = billid, billno = billid, billtype = billtype, itemtype = itemtype, salebound = salebound, viptypeid = viptypeid,
                startdate = DateTime.Today.AddDays(-1), enddate = DateTime.Today.AddDays(1), effecttype = 1, effectday = "1,2,3,4,5,6,7",
                status = 1, singflag = 1, spid = Spid, updatetime = DateTime.Now
            };
            CommBusiness.promMaster.Add(master);
            return master;
        }

        private t_mp_pt_detail_Model OfferLine(string billid, string productid, decimal dcprice = 0, decimal discount = 100)
        {
            var d = new t_mp_pt_detail_Model { id = detailId++, mbillid = billid, productid = productid, dcprice = dcprice, discount = discount, stopflag = 1 };
            CommBusiness.promDetail.Add(d);
            return d;
        }

        private static t_sale_detail_Model Line(string barcode, decimal qty, string saleid = "S1")
        {
            DetailBusiness detailBusiness = new DetailBusiness();
            t_sale_detail_Model line = detailBusiness.ProductModelChangeDetail(new BarCodeBusiness().GetProductModel(barcode));
            line.qty = qty;
            line.saleid = saleid;
            return detailBusiness.DetailCalc(line);
        }

        private static MemberInfoModel Member(string typeid)
        {
            return new MemberInfoModel { vipid = "M1", vipno = "8001", typeid = typeid };
        }

        [Fact]
        public void SpecialPrice_ProductOffer_LowersThePrice_AndMemberOnlyOfferSkipsNonMembers()
        {
            Offer("SP1", 1);
            OfferLine("SP1", "P2", dcprice: 8m);
            Offer("SP2", 1, salebound: 0, viptypeid: "V1");
            OfferLine("SP2", "P3", dcprice: 15m);

            t_sale_detail_Model water = Line("6901234567892", 1);
            object[] r = new PromSpecPrice(null, new List<t_sale_detail_Model> { water }).GetResult(water);
            Assert.Equal(1, (int)r[0]);
            Assert.Equal(8m, (decimal)r[1]);

            t_sale_detail_Model bread = Line("6901234567908", 1);
            Assert.Equal(0, (int)new PromSpecPrice(null, new List<t_sale_detail_Model> { bread }).GetResult(bread)[0]);
            object[] asMember = new PromSpecPrice(Member("V1"), new List<t_sale_detail_Model> { bread }).GetResult(bread);
            Assert.Equal(15m, (decimal)asMember[1]);
        }

        [Fact]
        public void SpecialPrice_WithLimit_SplitsTheQuantityAboveIt()
        {
            Offer("SP1", 1);
            OfferLine("SP1", "P2", dcprice: 8m).limitnum = 2;
            t_sale_detail_Model water = Line("6901234567892", 3);
            var cart = new ObservableCollection<t_sale_detail_Model> { water };

            object[] r = new PromSpecPrice(null, cart.ToList()).GetResult(water, 0, false, cart);
            Assert.Equal(2, (int)r[0]);
            Assert.Equal(8m, (decimal)r[1]);
            Assert.Equal(2m, water.qty);
            t_sale_detail_Model rest = cart.Single(c => !ReferenceEquals(c, water));
            Assert.Equal(1m, rest.qty);
            Assert.Equal(10m, rest.rrprice);             // the quantity above the limit keeps the normal price
        }

        [Fact]
        public void Discount_LowestOfferWins_AndIsTakenFromTheShopPrice()
        {
            Offer("D1", 2);
            OfferLine("D1", "P3", discount: 90m);
            Offer("D2", 2);
            OfferLine("D2", "P3", discount: 80m);
            t_sale_detail_Model bread = Line("6901234567908", 1);

            object[] r = new PromDiscount(null, new List<t_sale_detail_Model> { bread }).GetResult(bread);
            Assert.Equal(80m, (decimal)r[0]);
            Assert.Equal(16m, (decimal)r[1]);
            Assert.Equal("D2", (string)r[2]);
        }

        [Fact]
        public void FixedPrice_NewestBillWins_WhenCheaper()
        {
            var older = Offer("F1", 8);
            older.updatetime = DateTime.Now.AddHours(-2);
            OfferLine("F1", "P2", dcprice: 7m);
            Offer("F2", 8);
            OfferLine("F2", "P2", dcprice: 9m);
            t_sale_detail_Model water = Line("6901234567892", 1);

            object[] r = new PromPromotionPrice(null).GetResult(water);
            Assert.True((bool)r[0]);
            Assert.Equal(9m, (decimal)r[1]);
        }

        [Fact]
        public void BuyTwoGetOne_GivesTheGiftLinesOwed()
        {
            var master = Offer("X1", 5);
            master.repeatpresent = 1;
            var d = OfferLine("X1", "P2");
            d.beginnum = 2;
            d.presentspid = "G1";
            d.presentspname = "赠品杯";
            d.presentnum = 1;
            t_sale_detail_Model water = Line("6901234567892", 5);

            PromX2X x2x = new PromX2X(null, new List<t_sale_detail_Model> { water }, water);
            x2x.GetPromotion();
            PromotionInfo offer = Assert.Single(x2x.OKPromotionList);
            t_mp_pt_free_Model free = Assert.Single(offer.FreeList);
            Assert.Equal(2m, free.TotalPresentQty);          // floor(5 / 2) × 1
            free.IsSelected = true;

            var gifts = (List<t_sale_detail_Model>)new PromX2X(offer).GetResult();
            t_sale_detail_Model gift = Assert.Single(gifts);
            Assert.Equal("G1", gift.productid);
            Assert.Equal(2m, gift.qty);
            Assert.Equal(0m, gift.rrprice);
            Assert.Equal(1, gift.presentflag);
        }

        [Theory]
        [InlineData(0, 95, 10)]     // once
        [InlineData(1, 95, 10)]     // every 50: one step reached
        [InlineData(1, 160, 30)]    // three steps
        public void FullAmountReduction_OnceOrPerStep(int repeat, double cartAmount, double cut)
        {
            var master = Offer("M1", 7, itemtype: 3);
            master.upmoney = 50m;
            master.decmoney = 10m;
            master.repeatpresent = repeat;
            master.fulltype = 1;
            OfferLine("M1", "");
            t_sale_detail_Model bread = Line("6901234567908", (decimal)cartAmount / 20m);

            PromFull2Money full = new PromFull2Money(null, new List<t_sale_detail_Model> { bread });
            full.GetPromotion();
            PromotionInfo offer = Assert.Single(full.OKPromotionList);
            Assert.Equal((decimal)cartAmount, offer.CalcAmount);
            Assert.Equal((decimal)cut, (decimal)new PromFull2Money(offer).GetResult(offer.CalcAmount));
        }

        [Fact]
        public void FullAmountReduction_NotReached_OrCappedByTheLimit()
        {
            var master = Offer("M1", 7, itemtype: 3);
            master.upmoney = 50m;
            master.decmoney = 10m;
            master.repeatpresent = 1;
            master.promotionlimit = 15m;
            master.fulltype = 1;
            OfferLine("M1", "");

            t_sale_detail_Model small = Line("6901234567908", 2);
            PromFull2Money notReached = new PromFull2Money(null, new List<t_sale_detail_Model> { small });
            notReached.GetPromotion();
            Assert.Empty(notReached.OKPromotionList);

            t_sale_detail_Model big = Line("6901234567908", 10);
            PromFull2Money reached = new PromFull2Money(null, new List<t_sale_detail_Model> { big });
            reached.GetPromotion();
            Assert.Equal(15m, (decimal)new PromFull2Money(reached.OKPromotionList[0]).GetResult(200m));
        }

        [Fact]
        public void FullAmountReduction_ByProduct_LeavesOutLinesClosedToPromotions()
        {
            Exec("update t_bi_product set promotionflag = 0 where productid = 'P3'");
            var master = Offer("M1", 7);
            master.upmoney = 50m;
            master.decmoney = 10m;
            master.fulltype = 1;
            OfferLine("M1", "P3");
            t_sale_detail_Model bread = Line("6901234567908", 3);

            PromFull2Money full = new PromFull2Money(null, new List<t_sale_detail_Model> { bread });
            full.GetPromotion();
            Assert.Empty(full.OKPromotionList);
        }

        /// <summary>
        /// Tiered price (billtype 3) and whole-multiple tiered price (billtype 9): the highest tier the
        /// cart quantity reaches gives the price; upqtytype tells how much of the quantity the tier covers.
        /// </summary>
        [Theory]
        [InlineData(3, 0, 2, 0, 10, 0)]    // below the first tier
        [InlineData(3, 0, 3, 3, 9, 0)]     // first tier
        [InlineData(3, 0, 6, 3, 8, 0)]     // the highest tier reached wins
        [InlineData(9, 0, 7, 3, 8, 5)]     // only whole fives count
        [InlineData(3, 1, 6, 3, 8, 2)]     // counted from the tier's own item
        [InlineData(3, 3, 5, 0, 10, 0)]    // counted beyond the tier: reaching it exactly gives nothing
        [InlineData(3, 3, 6, 3, 8, 1)]
        public void TieredPrice_HighestTierReached(int billtype, int upqtytype, int qty, int result, int price, int upQty)
        {
            Offer("T1", billtype);
            var low = OfferLine("T1", "P2", dcprice: 9m);
            low.beginnum = 3;
            low.upqtytype = upqtytype;
            var high = OfferLine("T1", "P2", dcprice: 8m);
            high.beginnum = 5;
            high.upqtytype = upqtytype;
            t_sale_detail_Model water = Line("6901234567892", qty);
            var cart = new ObservableCollection<t_sale_detail_Model> { water };

            object[] r = new PromSpecPrice(null, cart.ToList()).GetResult(water, 0, false, cart);
            Assert.Equal(result, (int)r[0]);
            Assert.Equal((decimal)price, (decimal)r[1]);
            if (result != 0)
            {
                Assert.Equal((decimal)upQty, (decimal)r[5]);
                Assert.Equal("T1", (string)r[6]);
            }
        }

        /// <summary>
        /// Every-Nth price (billtype 4): the scanned line gets the offer price when it makes the count of
        /// the product a whole multiple of N.
        /// </summary>
        [Theory]
        [InlineData(1, 0, 10)]
        [InlineData(2, 5, 6)]      // the third one
        [InlineData(4, 0, 10)]
        [InlineData(5, 5, 6)]      // the sixth one
        public void EveryNthPrice_TheLineThatCompletesAMultiple(int inCart, int result, int price)
        {
            Offer("N1", 4);
            OfferLine("N1", "P2", dcprice: 6m).beginnum = 3;
            var cart = new ObservableCollection<t_sale_detail_Model>();
            for (int i = 0; i < inCart; i++)
            {
                cart.Add(Line("6901234567892", 1));
            }
            t_sale_detail_Model scanned = Line("6901234567892", 1);

            object[] r = new PromSpecPrice(null, cart.ToList()).GetResult(scanned, 0, false, cart);
            Assert.Equal(result, (int)r[0]);
            Assert.Equal((decimal)price, (decimal)r[1]);
        }

        [Fact]
        public void EveryNthPrice_Recalculated_SplitsTheOfferItemsOffTheLine()
        {
            Offer("N1", 4);
            OfferLine("N1", "P2", dcprice: 6m).beginnum = 3;
            t_sale_detail_Model water = Line("6901234567892", 7);
            water.saleno = 1;
            var cart = new ObservableCollection<t_sale_detail_Model> { water };

            new PromSpecPrice(null, cart.ToList()).GetResult(water, 0, true, cart);
            Assert.Equal(2, cart.Count);
            Assert.Equal(5m, water.qty);
            Assert.Equal(10m, water.rrprice);
            t_sale_detail_Model offer = cart[1];
            Assert.Equal(2m, offer.qty);                 // floor(7 / 3)
            Assert.Equal(6m, offer.rrprice);
            Assert.Equal(5, offer.specpriceflag);
            Assert.Equal(2, offer.saleno);
        }

        /// <summary>
        /// Full-amount gifts (billtype 6) over the whole cart, by amount or by quantity, once or per step.
        /// </summary>
        [Theory]
        [InlineData(1, 50, 0, 6, 1)]      // 120 reaches 50: one gift
        [InlineData(1, 50, 1, 6, 2)]      // per 50: two gifts
        [InlineData(5, 3, 1, 7, 2)]       // per 3 items: 7 items give two
        [InlineData(1, 50, 1, 2, 0)]      // 40 does not reach 50
        public void FullAmountGifts_OnceOrPerStep(int fulltype, int upmoney, int repeat, int qty, int gifts)
        {
            var master = Offer("G6", 6, itemtype: 3);
            master.fulltype = fulltype;
            master.upmoney = upmoney;
            master.repeatpresent = repeat;
            CommBusiness.promFree.Add(new t_mp_pt_free_Model { fbillid = "G6", productid = "G1", productname = "赠品杯", presentnum = 1 });
            t_sale_detail_Model bread = Line("6901234567908", qty);

            PromFull2Product full = new PromFull2Product(null, new List<t_sale_detail_Model> { bread });
            full.GetPromotion();
            if (gifts == 0)
            {
                Assert.Empty(full.OKPromotionList);
                return;
            }
            PromotionInfo offer = Assert.Single(full.OKPromotionList);
            Assert.Equal(qty * 20m, offer.CalcAmount);
            Assert.Single(offer.FreeList).IsSelected = true;

            var lines = (List<t_sale_detail_Model>)new PromFull2Product(offer).GetResult();
            t_sale_detail_Model gift = Assert.Single(lines);
            Assert.Equal("G1", gift.productid);
            Assert.Equal((decimal)gifts, gift.qty);
            Assert.Equal(0m, gift.rrprice);
            Assert.Equal(1, gift.presentflag);
            Assert.Equal(2, gift.bxxpxxflag);
        }

        [Fact]
        public void FullAmountGifts_ByProduct_CountOnlyTheListedProducts()
        {
            var master = Offer("G6", 6, itemtype: 0);
            master.fulltype = 1;
            master.upmoney = 50m;
            OfferLine("G6", "P3");
            CommBusiness.promFree.Add(new t_mp_pt_free_Model { fbillid = "G6", productid = "G1", presentnum = 1, addmoney = 1m });
            var cart = new List<t_sale_detail_Model> { Line("6901234567908", 2), Line("6901234567892", 3) };   // 40 of bread, 30 of water

            PromFull2Product notReached = new PromFull2Product(null, cart);
            notReached.GetPromotion();
            Assert.Empty(notReached.OKPromotionList);

            cart[0] = Line("6901234567908", 3);
            PromFull2Product reached = new PromFull2Product(null, cart);
            reached.GetPromotion();
            PromotionInfo offer = Assert.Single(reached.OKPromotionList);
            Assert.Equal(60m, offer.CalcAmount);
            offer.FreeList[0].IsSelected = true;
            Assert.Equal(1m, Assert.Single((List<t_sale_detail_Model>)new PromFull2Product(offer).GetResult()).rrprice);   // the gift's surcharge
        }

        /// <summary>
        /// Tiered full-amount reduction (conditionflag 2): the highest rule reached, once or per step of it.
        /// </summary>
        [Theory]
        [InlineData(0, 60, 5)]
        [InlineData(0, 120, 15)]
        [InlineData(1, 220, 30)]     // two steps of 100
        [InlineData(0, 40, 0)]       // no rule reached
        public void FullAmountReduction_ByTiers(int repeat, int cartAmount, int cut)
        {
            var master = Offer("M2", 7, itemtype: 3);
            master.conditionflag = 2;
            master.fulltype = 1;
            master.repeatpresent = repeat;
            OfferLine("M2", "");
            CommBusiness.promRules.Add(new t_mp_pt_rules_Model { rbillid = "M2", fullamt = 50m, reducedamt = 5m });
            CommBusiness.promRules.Add(new t_mp_pt_rules_Model { rbillid = "M2", fullamt = 100m, reducedamt = 15m });
            t_sale_detail_Model bread = Line("6901234567908", cartAmount / 20m);

            PromFull2Money full = new PromFull2Money(null, new List<t_sale_detail_Model> { bread });
            full.GetPromotion();
            if (cut == 0)
            {
                Assert.Empty(full.OKPromotionList);
                return;
            }
            PromotionInfo offer = Assert.Single(full.OKPromotionList);
            Assert.Equal((decimal)cut, (decimal)new PromFull2Money(offer).GetResult(offer.CalcAmount));
        }

        /// <summary>
        /// Discount bills by scope: product, category (code prefix), brand, supplier, whole cart; a bill of
        /// another scope key leaves the price.
        /// </summary>
        [Theory]
        [InlineData(0, "P3", 16)]
        [InlineData(1, "01", 16)]       // category 0102 lies under 01
        [InlineData(1, "02", 20)]
        [InlineData(2, "甲牌", 16)]
        [InlineData(2, "乙牌", 20)]
        [InlineData(4, "S1", 16)]
        [InlineData(3, "", 16)]
        public void Discount_ByScope(int itemtype, string key, int price)
        {
            Exec("update t_bi_product set typeid = 'T2', brandname = '甲牌', vendorid = 'S1', promotionflag = 1 where productid = 'P3'");
            CommBusiness.productTypes.Add(new t_bi_type_Model { typeid = "T2", code = "0102", name = "面点" });
            Offer("D1", 2, itemtype: itemtype);
            var d = OfferLine("D1", itemtype == 1 || itemtype == 2 ? "" : key, discount: 80m);
            d.productcode = itemtype == 1 ? key : "";
            d.productname = itemtype == 2 ? key : "";
            t_sale_detail_Model bread = Line("6901234567908", 1);

            object[] r = new PromDiscount(null, new List<t_sale_detail_Model> { bread }).GetResult(bread);
            Assert.Equal((decimal)price, (decimal)r[1]);
        }

        /// <summary>
        /// Who a bill is for: everyone (1), members of its type or any member with type "0" (0), non-members (2).
        /// </summary>
        [Theory]
        [InlineData(1, "0", false, 16)]
        [InlineData(0, "V1", false, 20)]
        [InlineData(0, "V1", true, 16)]
        [InlineData(0, "V2", true, 20)]
        [InlineData(0, "0", true, 16)]
        [InlineData(2, "0", false, 16)]
        [InlineData(2, "0", true, 20)]
        public void Discount_ForWhomTheBillIs(int salebound, string viptypeid, bool member, int price)
        {
            Offer("D1", 2, salebound: salebound, viptypeid: viptypeid);
            OfferLine("D1", "P3", discount: 80m);
            t_sale_detail_Model bread = Line("6901234567908", 1);

            object[] r = new PromDiscount(member ? Member("V1") : null, new List<t_sale_detail_Model> { bread }).GetResult(bread);
            Assert.Equal((decimal)price, (decimal)r[1]);
        }

        [Fact]
        public void Discount_PriceBandExcludedProducts_KeepTheirPriceUnderGroupBills()
        {
            CommBusiness.systemParam.promotionitemset = 1;
            CommBusiness.promInvalidItem.Add(new t_mp_pt_item_Model { protype = 2, productid = "P3", status = 1 });
            Offer("D1", 2, itemtype: 3);
            OfferLine("D1", "", discount: 80m);
            t_sale_detail_Model bread = Line("6901234567908", 1);
            t_sale_detail_Model water = Line("6901234567892", 1);

            Assert.Equal(20m, (decimal)new PromDiscount(null, new List<t_sale_detail_Model> { bread, water }).GetResult(bread)[1]);
            Assert.Equal(8m, (decimal)new PromDiscount(null, new List<t_sale_detail_Model> { bread, water }).GetResult(water)[1]);
        }

        /// <summary>
        /// Buy X get gifts: once or per step, the highest tier the quantity reaches, nothing below the first.
        /// </summary>
        [Theory]
        [InlineData(0, 5, 1)]
        [InlineData(1, 5, 2)]      // floor(5 / 2)
        [InlineData(0, 6, 3)]      // the tier of 6 gives 3
        [InlineData(1, 1, 0)]      // 1 does not reach 2
        public void BuyXGetGift_OnceOrPerStep_ByTier(int repeat, int qty, int gifts)
        {
            var master = Offer("X1", 5);
            master.repeatpresent = repeat;
            foreach (var tier in new[] { new { begin = 2m, num = 1m }, new { begin = 6m, num = 3m } })
            {
                var d = OfferLine("X1", "P2");
                d.beginnum = tier.begin;
                d.presentspid = "G1";
                d.presentnum = tier.num;
            }
            t_sale_detail_Model water = Line("6901234567892", qty);

            PromX2X x2x = new PromX2X(null, new List<t_sale_detail_Model> { water }, water);
            x2x.GetPromotion();
            if (gifts == 0)
            {
                Assert.Empty(x2x.OKPromotionList);
                return;
            }
            Assert.Equal((decimal)gifts, Assert.Single(Assert.Single(x2x.OKPromotionList).FreeList).TotalPresentQty);
        }

        /// <summary>
        /// The promotion price a scale label carries, through the delegate the scale settings get at start:
        /// from the newest fixed-price bill when GetPromotionPriceByBill is on, else from the product's own fields.
        /// </summary>
        [Theory]
        [InlineData("1", "P2", 7)]
        [InlineData("1", "P3", 0)]      // no bill for it
        [InlineData("0", "P3", 15)]     // the product's own promotion price
        [InlineData("0", "P2", 0)]      // none set
        public void ScaleLabelPromotionPrice_ByBillOrProduct(string byBill, string productid, int price)
        {
            SetParam(Sid, "GetPromotionPriceByBill", byBill, Constants.SYS_PARAMETER);
            LoginAndLoadSettings();
            Offer("F1", 8);
            OfferLine("F1", "P2", dcprice: 7m);
            Exec("update t_bi_product set promotionprice = 15, promotionbegintime = @b, promotionendtime = @e where productid = 'P3'", P("@b", DateTime.Now.AddDays(-1)), P("@e", DateTime.Now.AddDays(1)));
            ElectronicParam elec = DBBusiness.ParamBusiness.InitsysElecParameter();

            ElecDonwPromitonPriceModel r = elec.getPromotionPrice(DBBusiness.ProductBusiness.QueryProduct(productid));
            if (price == 0)
            {
                Assert.Null(r);
                return;
            }
            Assert.Equal((decimal)price, r.promPrice);
            Assert.True(r.PromEndTime > DateTime.Now);
        }

        /// <summary>
        /// Special-price bills over a group (category, brand, supplier) give their rate off the shop
        /// price, and only to products open to promotions.
        /// </summary>
        [Theory]
        [InlineData(1, "01", 1, 15)]
        [InlineData(2, "甲牌", 1, 15)]
        [InlineData(4, "S1", 1, 15)]
        [InlineData(1, "01", 0, 20)]    // the product takes no promotions
        [InlineData(1, "02", 1, 20)]    // another category
        public void SpecialPrice_GroupBills_GiveTheirRate(int itemtype, string key, int promotionflag, int price)
        {
            Exec("update t_bi_product set typeid = 'T2', brandname = '甲牌', vendorid = 'S1', promotionflag = @f where productid = 'P3'", P("@f", promotionflag));
            CommBusiness.productTypes.Add(new t_bi_type_Model { typeid = "T2", code = "0102", name = "面点" });
            Offer("SP1", 1, itemtype: itemtype);
            var d = OfferLine("SP1", itemtype == 1 || itemtype == 2 ? "" : key, discount: 75m);
            d.productcode = itemtype == 1 ? key : "";
            d.productname = itemtype == 2 ? key : "";
            t_sale_detail_Model bread = Line("6901234567908", 1);

            object[] r = new PromSpecPrice(null, new List<t_sale_detail_Model> { bread }).GetResult(bread);
            Assert.Equal(price == 20 ? 0 : 1, (int)r[0]);
            Assert.Equal((decimal)price, (decimal)r[1]);
        }
    }
}
