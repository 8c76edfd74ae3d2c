using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.CloudSync
{
    public class CouponTests : CloudDb
    {
        public CouponTests()
        {
            Load(new { coupons = new object[]
            {
                new { fno = "F001", fid = "K1", name = "满20减5", memberid = "V1", faceamt = 5, minamt = 20, useflag = 0, usescope = "0,0,0,0,0,0", validstart = DateTime.Today.AddDays(-1), validend = DateTime.Today.AddDays(30) },
                new { fno = "F002", fid = "K2", name = "满50减10", memberid = "V1", faceamt = 10, minamt = 50, useflag = 0, usescope = "0,0,0,0,0,0", validstart = DateTime.Today.AddDays(-1), validend = DateTime.Today.AddDays(30) },
                new { fno = "F003", fid = "K3", name = "明日券", memberid = "V2", faceamt = 3, minamt = 0, useflag = 0, usescope = "0,0,0,0,0,0", validstart = DateTime.Today.AddDays(1), validend = DateTime.Today.AddDays(30) },
                new { fno = "F004", fid = "K4", name = "过期券", memberid = "V2", faceamt = 3, minamt = 0, useflag = 0, usescope = "0,0,0,0,0,0", validstart = DateTime.Today.AddDays(-9), validend = DateTime.Today.AddDays(-1) }
            } });
        }

        private static JToken Coupon(JObject state, string fno)
        {
            return state["coupons"].Single(c => (string)c["fno"] == fno);
        }

        [Fact]
        public void Query_Verify_UnVerify_OneCoupon()
        {
            FavourableBusiness fav = new FavourableBusiness();
            BusunessResult query = fav.Query("F001");
            Assert.True(query.Success, query.Message);
            Assert.Equal(5m, ((t_favourable_flow_Model)query.Data).faceamt);

            Assert.True(fav.Verify("F001", 5, "0126010100001", 30, "V1").Success);
            Assert.Equal("0126010100001", (string)Coupon(State(), "F001")["billno"]);
            BusunessResult again = fav.Query("F001");
            Assert.False(again.Success);
            Assert.Equal("优惠券[F001]已使用", again.Message);

            BusunessResult wrongBill = fav.UnVerify("F001", "0126010100009", "V1");
            Assert.False(wrongBill.Success);
            Assert.True(fav.UnVerify("F001", "0126010100001", "V1").Success);
            Assert.Equal(0, (int)Coupon(State(), "F001")["useflag"]);
        }

        [Fact]
        public void Batch_VerifyAndUnVerify_AllOrNone()
        {
            FavourableBusiness fav = new FavourableBusiness();
            List<Dictionary<string, string>> both = new[] { "F001", "F002" }.Select(f => new Dictionary<string, string>
                { { "fno", f }, { "amt", "5" }, { "billno", "B7" }, { "billamt", "80" }, { "vipid", "V1" } }).ToList();
            Assert.True(fav.VerifyBatch(both).Success);
            Assert.False(fav.VerifyBatch(both).Success);
            Assert.True(fav.UnVerifyBatch(both).Success);

            BusunessResult bad = fav.VerifyBatch(new List<Dictionary<string, string>> { both[0], new Dictionary<string, string> { { "fno", "F999" }, { "billno", "B7" } } });
            Assert.False(bad.Success);
            Assert.Equal("优惠券[F999]不存在", bad.Message);
            Assert.Equal(0, (int)Coupon(State(), "F001")["useflag"]);
        }

        [Fact]
        public void MemberCoupons_FilteredToTheUsableOnesForTheBill()
        {
            LoginAndLoadSettings();
            FavourableBusiness fav = new FavourableBusiness();
            Assert.Equal("F001,F002", string.Join(",", ((List<t_favourable_flow_Model>)fav.GetFavourableList("V1", 0).Data).Select(c => c.fno)));
            List<t_favourable_flow_Model> list = ((List<t_favourable_flow_Model>)fav.GetFavourableList("V1", 0).Data)
                .Concat((List<t_favourable_flow_Model>)fav.GetFavourableList("V2", 0).Data).ToList();

            ObservableCollection<t_sale_detail_Model> bill = new ObservableCollection<t_sale_detail_Model>
            {
                new t_sale_detail_Model { productid = "P1", productname = "苹果", qty = 3, sellprice = 10, rrprice = 10, rramt = 30, discount = 100, typeid = "T1" }
            };
            List<t_favourable_flow_Model> usable = fav.FilterAvaiableFavList(list, bill, new ObservableCollection<t_sale_payway_Model>(), new List<PaywayinfoModel>());

            Assert.Equal(new[] { "F001" }, usable.Select(c => c.fno));
        }

        [Fact]
        public void CouponForDiscountedGoods_CountsTheDiscountedLine_NotTheRebateLine()
        {
            t_favourable_flow_Model coupon = new t_favourable_flow_Model { fno = "F005", fid = "K5", name = "折后可用", faceamt = 5, usescope = "0,1,0,0,0,0", validstart = DateTime.Today.AddDays(-1) };
            ObservableCollection<t_sale_detail_Model> bill = new ObservableCollection<t_sale_detail_Model>
            {
                new t_sale_detail_Model { productid = "P1", productname = "苹果", qty = 2, sellprice = 10, rramt = 18, discount = 90, typeid = "T1" },
                new t_sale_detail_Model { productid = "P2", productname = "香蕉", qty = 1, sellprice = 5, rramt = 5, discount = 100, bxxpxxflag = 1, typeid = "T1" }
            };
            BusunessResult check = new FavourableBusiness().CheckAvaiableFavourable(coupon, bill, new ObservableCollection<t_sale_payway_Model>(), new List<PaywayinfoModel>(), new List<t_favourable_flow_Model>());
            Assert.True(check.Success, check.Message);
            Assert.Equal(18m, (decimal)check.Data);
        }

        [Fact]
        public void Query_Expired_CarriesTheCloudMessage()
        {
            BusunessResult result = new FavourableBusiness().Query("F004");
            Assert.False(result.Success);
            Assert.Equal("优惠券[F004]已过期", result.Message);
        }
    }
}
