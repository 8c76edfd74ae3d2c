using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using global::DralaLio;
using global::Models.DBModels;
using global::NordeTro.ViewModels;
using Enterprise.Tests.ComBusiness;
using Enterprise.Tests.DralaLio;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.NordeTro
{
    /// <summary>
    /// The kiosk's checkout as PosMainViewModel runs it (full-amount reduction, then the master rebuilt from the
    /// lines) and its member face search against a registration in the same face group (Baidu AIP stand-in).
    /// </summary>
    [Collection("DralaLio Baidu AIP")]
    public class CheckoutAndFaceSearchTests : ComBusinessDb
    {
        public CheckoutAndFaceSearchTests()
        {
            AddProduct("Q1", "400001", "6901234567939", "酸奶", 6.4m);
            AddProduct("Q2", "400002", "6901234567946", "面包", 6m);
            LoginAndLoadSettings();
        }

        [Fact]
        public void FullReduction_ReachesTheAmountCharged_AndEachLineAgreesWithItself()
        {
            // spend 10 on yoghurt, save 2
            CommBusiness.promMaster.Add(new t_mp_pt_master_Model
            {
                billid = "M1", billno = "M1", billtype = 7, itemtype = 0, salebound = 1, viptypeid = "0", upmoney = 10m, decmoney = 2m, fulltype = 1,
                startdate = DateTime.Today.AddDays(-1), enddate = DateTime.Today.AddDays(1), effecttype = 1, effectday = "1,2,3,4,5,6,7", status = 1, singflag = 1, spid = Spid
            });
            CommBusiness.promDetail.Add(new t_mp_pt_detail_Model { id = 1, mbillid = "M1", productid = "Q1", discount = 100, stopflag = 1 });
            var cart = new ObservableCollection<t_sale_detail_Model> { PromotionServiceTests.Line("6901234567939", 2, 1), PromotionServiceTests.Line("6901234567946", 1, 2) };
            MasterDBBusiness masterDB = new MasterDBBusiness();

            ObservableCollection<t_sale_detail_Model> toPay = PromotionService.GetPresent(null, cart);
            t_sale_master_Model master = masterDB.RefreshMasterAmount(masterDB.RefreshMaster(), toPay.ToList());

            Assert.Equal(18.8m, master.retailamt);
            Assert.Equal(16.8m, master.amt);
            Assert.Equal(2m, master.discountamt);
            t_sale_detail_Model yoghurt = toPay.Single(c => c.productid == "Q1");
            Assert.Equal(10.8m, yoghurt.rramt);
            Assert.All(toPay, c => Assert.Equal(c.rramt, Math.Round(c.rrprice * c.qty, 2)));
            Assert.Equal(6m, toPay.Single(c => c.productid == "Q2").rramt);
        }

        [Fact]
        public void MemberFaceSearch_FindsTheMemberRegisteredInTheStoresGroup()
        {
            WpfForMono.Register();
            Exec("insert into t_vip_info (spid, sid, vipid, vipno, vipname, mobile, status) values (@spid, @sid, 'V7', '8007', '周九', '13600000007', 1)", P("@spid", Spid), P("@sid", Sid));
            SystemParam param = CommBusiness.systemParam;
            param.SelfDishAPPID = "app-012";
            param.SelfDishAPIKey = "ak-012";
            param.SelfDishSecKey = "sk-012";
            byte[] face = StandIn.Picture(Color.Green, 12, 8, 28, 44);

            // the face window's OK button: register the photo in the request's group, as its user (token)
            JObject register = JObject.Parse(FaceService.FaceRequest(param, "V7"));
            Assert.Equal("", ByFaceService.CheckData(register.ToString()));
            var helper = new FaceHelper((string)register["appkey"], (string)register["apikey"], (string)register["secretkey"]);
            Assert.True(FaceRecognize.Register(helper, face, (string)register["licenseInfo"], (string)register["token"]));

            // the member search the kiosk sends, then the member it looks up
            JObject search = JObject.Parse(FaceService.FaceRequest(param, ""));
            Assert.Equal("", ByFaceService.CheckData(search.ToString()));
            string userId = FaceRecognize.Search(helper, face, (string)search["licenseInfo"]);
            Assert.Equal("周九", new MemberBusiness().QueryVIP<MemberInfoModel>(userId).vipname);
        }
    }
}
