using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using global::NordeTro.ViewModels;
using Enterprise.Tests.ComBusiness;
using Xunit;

namespace Enterprise.Tests.NordeTro
{
    /// <summary>
    /// The kiosk's own promotion steps (004 PromotionService): loading this store's bills from the
    /// local database, the full-amount reduction spread over the cart at checkout, and the gifts of a
    /// buy-X-get-Y bill for the line just scanned.
    /// </summary>
    public class PromotionServiceTests : ComBusinessDb
    {
        public PromotionServiceTests()
        {
            AddProduct("P2", "200001", "6901234567892", "矿泉水", 10m);
            AddProduct("P3", "200002", "6901234567908", "面包", 20m);
            AddProduct("G1", "300001", "6901234567915", "赠品杯", 3m);
            LoginAndLoadSettings();
        }

        private static void Bill(string billid, int billtype, int status = 1, int sid = Sid, string start = null)
        {
            Exec("insert into t_mp_pt_master (spid, sid, billid, billno, billtype, startdate, enddate, effectday, salebound, itemtype, singflag, status) values (@spid, @sid, @b, @b, @t, @start, @end, '1,2,3,4,5,6,7', 1, 0, 1, @status)",
                P("@spid", Spid), P("@sid", sid), P("@b", billid), P("@t", billtype), P("@status", status),
                P("@start", start ?? DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd")), P("@end", DateTime.Today.AddDays(1).ToString("yyyy-MM-dd")));
            Exec("insert into t_mp_store (sid, sbillid, setflag, billflag) values (@sid, @b, 1, 'CX')", P("@sid", sid), P("@b", billid));
        }

        internal static t_sale_detail_Model Line(string barcode, decimal qty, int saleno)
        {
            DetailBusiness detailBusiness = new DetailBusiness();
            t_sale_detail_Model line = detailBusiness.ProductModelChangeDetail(new BarCodeBusiness().GetProductModel(barcode));
            line.qty = qty;
            line.saleid = "S1";
            line.saleno = saleno;
            return detailBusiness.DetailCalc(line);
        }

        [Fact]
        public void LoadPromotion_KeepsTheActiveBillsOfThisStore_AndTheirRunningLines()
        {
            Bill("B1", 1);
            Bill("B2", 1, status: 0);
            Bill("B3", 1, sid: 102);
            Bill("B4", 1, start: DateTime.Today.AddDays(2).ToString("yyyy-MM-dd"));
            Exec("insert into t_mp_pt_detail (spid, sid, mbillid, productid, dcprice, stopflag) values (@spid, @sid, 'B1', 'P2', 8, 1)", P("@spid", Spid), P("@sid", Sid));
            Exec("insert into t_mp_pt_detail (spid, sid, mbillid, productid, dcprice, stopflag) values (@spid, @sid, 'B1', 'P3', 15, 0)", P("@spid", Spid), P("@sid", Sid));

            PromotionService.LoadPromotion();

            Assert.Equal("B1", Assert.Single(CommBusiness.promMaster).billid);
            Assert.Equal("P2", Assert.Single(CommBusiness.promDetail).productid);
            Assert.Same(PromotionService.promMaster, CommBusiness.promMaster);
        }

        private static void Offer(string billid, int billtype, string productid, decimal dcprice = 0, decimal discount = 100)
        {
            CommBusiness.promMaster.Add(new t_mp_pt_master_Model
            {
                billid = billid, billno = billid, billtype = billtype, salebound = 1, viptypeid = "0",
                startdate = DateTime.Today.AddDays(-1), enddate = DateTime.Today.AddDays(1), effecttype = 1, effectday = "1,2,3,4,5,6,7", status = 1, singflag = 1, spid = Spid
            });
            CommBusiness.promDetail.Add(new t_mp_pt_detail_Model { id = CommBusiness.promDetail.Count + 1, mbillid = billid, productid = productid, dcprice = dcprice, discount = discount, stopflag = 1 });
        }

        [Theory]
        [InlineData(90, 8, 1, "SP1")]   // special price 8 below 10 × 90 %
        [InlineData(70, 7, 4, "D1")]    // 10 × 70 % below the special price
        public void GetPrice_TakesTheLowestOfSpecialPriceAndDiscount(int discount, int price, int flag, string bill)
        {
            Offer("SP1", 1, "P2", dcprice: 8m);
            Offer("D1", 2, "P2", discount: discount);
            t_sale_detail_Model water = Line("6901234567892", 1, 1);
            var cart = new ObservableCollection<t_sale_detail_Model> { water };

            var shown = new List<t_sale_detail_Model>();
            PromotionService.GetPrice(ref water, null, cart, false, shown.Add);

            Assert.Equal(price, water.rrprice);
            Assert.Equal(flag, water.specpriceflag);
            Assert.Equal(bill, water.mpbillid);
        }

        [Fact]
        public void GetPrice_SplitsTheLineBeyondTheTierQuota_TheNewLineCarryingItsOwnAmount()
        {
            Offer("T3", 3, "P2", dcprice: 8m);
            CommBusiness.promDetail.Last().beginnum = 3;
            CommBusiness.promDetail.Last().upqtytype = 3;      // only the 2 beyond the threshold of 3 get the price
            t_sale_detail_Model water = Line("6901234567892", 5, 1);
            water.promotionflag = 1;
            var cart = new ObservableCollection<t_sale_detail_Model> { water };

            var shown = new List<t_sale_detail_Model>();
            PromotionService.GetPrice(ref water, null, cart, false, shown.Add);

            Assert.Equal(2m, water.qty);
            Assert.Equal(8m, water.rrprice);
            t_sale_detail_Model rest = Assert.Single(shown, c => c != water);
            Assert.Equal(3m, rest.qty);
            Assert.Equal(30m, rest.rramt);                      // 3 × 10, not the 50 of the whole line
        }

        [Fact]
        public void GetPresent_SpreadsTheReductionOverTheCart_TheLastLineTakingTheRest()
        {
            CommBusiness.promMaster.Add(new t_mp_pt_master_Model
            {
                billid = "M1", billno = "M1", billtype = 7, itemtype = 3, salebound = 1, viptypeid = "0", upmoney = 50m, decmoney = 10m, fulltype = 1,
                startdate = DateTime.Today.AddDays(-1), enddate = DateTime.Today.AddDays(1), effecttype = 1, effectday = "1,2,3,4,5,6,7", status = 1, singflag = 1, spid = Spid
            });
            CommBusiness.promDetail.Add(new t_mp_pt_detail_Model { id = 1, mbillid = "M1", productid = "", discount = 100, stopflag = 1 });
            var cart = new ObservableCollection<t_sale_detail_Model> { Line("6901234567892", 3, 1), Line("6901234567908", 2, 2) };

            ObservableCollection<t_sale_detail_Model> priced = PromotionService.GetPresent(null, cart);

            Assert.NotSame(cart, priced);
            Assert.Equal(10m, cart[0].rrprice);                                   // the cart itself keeps its prices
            Assert.Equal(25.71m, Math.Round(priced[0].rrprice * priced[0].qty, 2)); // 30 × (60 / 70)
            Assert.Equal(60m, Math.Round(priced.Sum(c => c.rrprice * c.qty), 2));   // 70 − 10
            Assert.All(priced, c => Assert.Equal(3, c.bxxpxxflag));
        }

        [Fact]
        public void GetPresent_WithoutAReachedBill_ReturnsTheCartAsItIs()
        {
            var cart = new ObservableCollection<t_sale_detail_Model> { Line("6901234567892", 1, 1) };
            Assert.Same(cart, PromotionService.GetPresent(null, cart));
        }

        [Fact]
        public void GetXToX_GivesTheGiftLines_NumberedAfterTheCart_UntilAllAreGiven()
        {
            CommBusiness.promMaster.Add(new t_mp_pt_master_Model
            {
                billid = "X1", billno = "X1", billtype = 5, salebound = 1, viptypeid = "0", repeatpresent = 1,
                startdate = DateTime.Today.AddDays(-1), enddate = DateTime.Today.AddDays(1), effecttype = 1, effectday = "1,2,3,4,5,6,7", status = 1, singflag = 1, spid = Spid
            });
            CommBusiness.promDetail.Add(new t_mp_pt_detail_Model { id = 1, mbillid = "X1", productid = "P2", discount = 100, stopflag = 1, beginnum = 2, presentspid = "G1", presentspname = "赠品杯", presentnum = 1 });
            t_sale_detail_Model water = Line("6901234567892", 5, 4);
            water.salesid = "U1";
            var cart = new ObservableCollection<t_sale_detail_Model> { Line("6901234567908", 1, 7), water };

            object[] result = PromotionService.GetXToX(null, cart, water);

            Assert.Equal(3, (int)result[0]);
            t_sale_detail_Model gift = Assert.Single((List<t_sale_detail_Model>)result[1]);
            Assert.Equal("G1", gift.productid);
            Assert.Equal(2m, gift.qty);                                           // floor(5 / 2) × 1
            Assert.Equal(8, gift.saleno);
            Assert.Equal("U1", gift.salesid);

            gift.presentflag = 1;
            gift.promproductid = "P2";
            gift.mpbillid = "X1";
            cart.Add(gift);
            Assert.Equal(1, (int)PromotionService.GetXToX(null, cart, water)[0]);
        }
    }
}
