using System;
using System.Collections.Generic;
using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using global::SeviceLayer.DbService;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.CloudSync
{
    /// <summary>
    /// What the member search, the member-payment reversal, the scan-code login and the back-office bill saves get
    /// from the cloud, and the member row the cloud's member reply leaves in the local mirror.
    /// </summary>
    public class CloudRepliesTests : CloudDb
    {
        public CloudRepliesTests()
        {
            LoginAndLoadSettings();
            Load(new
            {
                vips = new object[]
                {
                    new { id = 1, vipid = "V1", vipno = "8001", vipname = "孙七", mobile = "13600000001", rfcardid = "A1B2C3D4E5", nowmoney = 100, status = 1 },
                    new { id = 2, vipid = "V2", vipno = "8002", vipname = "周八", mobile = "13600000002", nowmoney = 0, status = 1 }
                }
            });
        }

        private static int VipRows(string vipid)
        {
            return Convert.ToInt32(DbHelper.ExecuteScalar("select count(1) from t_vip_info where vipid = @vipid", new { vipid }));
        }

        [Fact]
        public void MemberSearch_FindsByMobileOrCard_NotByPartOfTheNumberWhenExact()
        {
            MemberBusiness members = new MemberBusiness();
            BusunessResult byMobile = members.GetMemberList("13600000001", "1", "20", true, false, "");
            Assert.True(byMobile.Success, byMobile.Message);
            Assert.Equal("V1", Assert.Single((List<MemberInfoModel>)byMobile.Data).vipid);
            Assert.Equal(1, VipRows("V1"));                                            // the one found is mirrored

            Assert.Equal("V1", Assert.Single((List<MemberInfoModel>)members.GetMemberInfoAccurately("A1B2C3D4E5", 1).Data).vipid);  // card swipe
            Assert.Empty((List<MemberInfoModel>)members.GetMemberInfoAccurately("1360000000", 1).Data);
            Assert.Equal(2, ((List<MemberInfoModel>)members.GetMemberInfoAccurately("1360000000", 0).Data).Count);
        }

        [Fact]
        public void MemberReply_UpdatesTheMembersRow_AndLeavesTheOtherMember()
        {
            Exec("insert into t_vip_info (id, spid, sid, vipid, vipno, vipname, mobile, nowmoney, status) values (1, @spid, @sid, 'V2', '8002', '周八', '13600000002', 0, 1)", P("@spid", Spid), P("@sid", Sid));
            Exec("insert into t_vip_info (id, spid, sid, vipid, vipno, vipname, mobile, nowmoney, status) values (2, @spid, @sid, 'V1', '8001', '孙七', '13600000001', 100, 1)", P("@spid", Spid), P("@sid", Sid));

            BusunessResult paid = new MemberBusiness().GARLETORMemberPay("V1", "8001", Constants.PAY_MEMBERCARD, "储值卡", 30, 100, "0126010100001");
            Assert.True(paid.Success, paid.Message);
            Assert.Equal(1, VipRows("V1"));
            Assert.Equal(70m, Convert.ToDecimal(DbHelper.ExecuteScalar("select nowmoney from t_vip_info where vipid = 'V1'")));
            Assert.Equal(1, VipRows("V2"));                                            // the cloud's id 1 is not the local row 1
        }

        [Fact]
        public void MemberPay_Reversed_ThenNothingLeftToReverse()
        {
            MemberBusiness members = new MemberBusiness();
            Assert.True(members.GARLETORMemberPay("V1", "8001", Constants.PAY_MEMBERCARD, "储值卡", 30, 100, "0126010100002").Success);
            BusunessResult back = members.MemberUnPay("V1", "8001", Constants.PAY_MEMBERCARD, "储值卡", 30, 70, "0126010100002");
            Assert.True(back.Success, back.Message);
            Assert.Equal(100m, (decimal)State()["vips"].First(v => (string)v["vipid"] == "V1")["nowmoney"]);
            Assert.Equal(100m, Convert.ToDecimal(DbHelper.ExecuteScalar("select nowmoney from t_vip_info where vipid = 'V1'")));
            Assert.False(members.OneCardMemberUnPay("V1", "8001", Constants.PAY_ONECARD, "一卡通", -30, 0, "R0126010100002").Success);
        }

        [Fact]
        public void ScanCodeLogin_WaitsForThePhone_ThenLogsInOnce()
        {
            string code = "CCGJ" + CommBusiness.GetSpecTenTimestamp(DateTime.Now) + "0001";
            BusunessResult state = ClientSynBusiness.QueryLoginState(code);
            Assert.True(state.Success, state.Message);
            Assert.Equal("0", (string)JObject.Parse((string)state.Data)["status"]);

            Load(new { qrlogins = new Dictionary<string, object> { { code, new { account = "A001", code = "1001" } } } });   // the boss scans and confirms
            Assert.Equal("1", (string)JObject.Parse((string)ClientSynBusiness.QueryLoginState(code).Data)["status"]);
            JObject login = JObject.Parse(ClientSynBusiness.LoginSystem(code));       // as 002/003 LoginAfter reads it
            Assert.True(ClientSynBusiness.isSuccess(login), (string)login["retmsg"]);
            Assert.Equal("U1", (string)login["data"]["user"]["userid"]);
            BusunessResult online = new LoginBusiness().OnLineLoginData(login);
            Assert.True(online.Success, online.Message);

            Assert.Equal("2", (string)JObject.Parse((string)ClientSynBusiness.QueryLoginState(code).Data)["status"]);
            Assert.False(ClientSynBusiness.isSuccess(JObject.Parse(ClientSynBusiness.LoginSystem(code))));
        }

        [Fact]
        public void StockIn_SavedAndEdited_AsOneBill_PriceBillGivesItsMaster()
        {
            ShopBillBusiness bills = new ShopBillBusiness();
            t_cg_stockin_master_Model master = new t_cg_stockin_master_Model { sid = Sid, spid = Spid, supid = "S1", supname = "供应商甲", remark = "首批" };
            List<t_cg_stockin_detail_Model> lines = new List<t_cg_stockin_detail_Model> { new t_cg_stockin_detail_Model { productid = "P1", qty = 10 } };
            BusunessResult saved = bills.SaveStockIn(master, lines, null);
            Assert.True(saved.Success, saved.Message);
            t_cg_stockin_master_Model kept = (t_cg_stockin_master_Model)saved.Data;
            Assert.False(string.IsNullOrEmpty(kept.billid));
            Assert.StartsWith("JH", kept.billno);

            kept.remark = "改数量";
            lines[0].qty = 12;
            Assert.True(bills.SaveStockIn(kept, lines, null).Success);
            JToken bill = Assert.Single(State()["bills"]["stockin"]);
            Assert.Equal("改数量", (string)bill["master"]["remark"]);
            Assert.Equal(12m, (decimal)bill["detail"][0]["qty"]);
            Assert.False(bills.SaveStockIn(kept, new List<t_cg_stockin_detail_Model>(), null).Success);

            BusunessResult mp = bills.SaveMP(new t_mp_master_Model(), new List<t_mp_detail_Model> { new t_mp_detail_Model() });
            Assert.True(mp.Success, mp.Message);
            Assert.StartsWith("MP", ((t_mp_master_Model)mp.Data).billno);
        }
    }
}
