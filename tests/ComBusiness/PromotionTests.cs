using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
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
    }
}
