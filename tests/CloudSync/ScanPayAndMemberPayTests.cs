using System;
using System.Collections.ObjectModel;
using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using global::SeviceLayer.DbService;
using Enterprise.Tests.DralaLio;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.CloudSync
{
    /// <summary>
    /// A scan-to-pay sale as 004's BarcodePay saves it (PayBusiness.OnlinePay, then barcodeSaveBill's reading of
    /// the results) against the payment stand-in, and a member payment whose cloud reply comes late.
    /// </summary>
    public class ScanPayAndMemberPayTests : CloudDb
    {
        private readonly StandIn gateway = new StandIn("pay_gateways/pay.py", "--key K7Q2");

        public override void Dispose()
        {
            gateway.Dispose();
            base.Dispose();
        }

        [Fact]
        public void ScanPay_SavesTheBillWithOnePaymentRow_AndPaysASignUpWithNoBill()
        {
            Exec("update sys_store set paytype = @t where id = @id", P("@t", (int)EnumPaymentPlatForm.ShouQianBa), P("@id", Sid));
            SetParam(0, "ShouQianBaPayURL", gateway.Url + "/ShouQianBa", "");
            SetParam(Sid, Constants.WOSAI_TERMINAL_SN, "T0001", "");
            SetParam(Sid, Constants.WOSAI_TERMINAL_KEY, "K7Q2", "");
            AddProduct("P1", "500001", "6901234567953", "牛奶", 12.5m);
            LoginAndLoadSettings();
            CommBusiness.SetPaymentPlat();
            DetailBusiness detailBusiness = new DetailBusiness();
            MasterDBBusiness masterDB = new MasterDBBusiness();
            PayBusiness pay = new PayBusiness();
            t_sale_master_Model master = masterDB.RefreshMaster();
            t_sale_detail_Model milk = detailBusiness.ProductModelChangeDetail(new BarCodeBusiness().GetProductModel("6901234567953"));
            milk.saleid = master.saleid;
            milk.saleno = 1;
            var lines = new ObservableCollection<t_sale_detail_Model> { milk };
            master = masterDB.RefreshMasterAmount(master, lines.ToList());

            object[] results = pay.OnlinePay(Constants.PAY_WECHAT, "134567890123456781", master, 0, "", lines);

            Assert.True(((PaymentResult)results[0]).Success, ((PaymentResult)results[0]).Message);
            var rows = (ObservableCollection<t_sale_payway_Model>)results[1];
            var paid = (t_sale_master_Model)results[2];
            Assert.Equal(0m, paid.Dueinamt);       // so Overpay adds no second row
            Assert.True(pay.SavePayInfo(paid, lines, rows));
            Assert.Equal(12.5m, Assert.Single(pay.GetsalePaywaylistBysaleid<t_sale_payway_Model>(master.saleid)).payamt);
            Assert.Equal(12.5m, Convert.ToDecimal(DbHelper.ExecuteScalar("select payment from t_sale_master where saleid = '" + master.saleid + "'")));

            // the paid member sign-up: an amount and a bill number, no master
            object[] signUp = pay.OnlinePay(Constants.PAY_WECHAT, "134567890123456782", null, 20m, "M0001", null);
            var signUpBill = (t_sale_master_Model)signUp[2];
            Assert.Equal("M0001", signUpBill.billno);
            Assert.Equal(20m, signUpBill.payment);
            Assert.Equal(0m, signUpBill.Dueinamt);
            Assert.Equal(signUpBill.saleid, ((ObservableCollection<t_sale_payway_Model>)signUp[1]).Single().saleid);
        }

        [Fact]
        public void MemberPay_LateReply_IsQueriedAgain_AndChargedOnce()
        {
            LoginAndLoadSettings();
            Load(new { vips = new[] { new { vipid = "V1", vipno = "8001", name = "孙七", mobile = "13600000001", nowmoney = 100 } } });
            Post("/_stub/late", "{\"path\": \"/vip/pay.do\", \"times\": 1}");

            BusunessResult paid = new MemberBusiness().MemberPay("V1", "8001", Constants.PAY_MEMBERCARD, "储值卡", 30, 100, "0126010100001");

            Assert.True(paid.Success, paid.Message);
            JObject state = State();
            Assert.Equal(70m, (decimal)state["vips"].Single()["nowmoney"]);
            var asks = state["requests"].Where(r => (string)r["path"] == "/YzmSvr/vip/pay.do").ToList();
            Assert.Equal(2, asks.Count);
            Assert.Equal((string)asks[0]["form"]["queryresultid"], (string)asks[1]["form"]["queryresultid"]);
        }
    }
}
