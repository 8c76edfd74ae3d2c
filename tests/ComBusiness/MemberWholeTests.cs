using System;
using System.Collections.Generic;
using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using global::SeviceLayer.DbService;
using Enterprise.Tests.CloudSync;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.ComBusiness
{
    /// <summary>
    /// IMemberBusiness through MemberBusiness, against the cloud stand-in, which keeps the members
    /// ("vips") and answers from what it holds; the member is read through GetMemberInfo as the apps read it.
    /// </summary>
    public class MemberWholeTests : CloudDb
    {
        private readonly MemberBusiness members = new MemberBusiness();
        private readonly t_payway_info_Model cash = new t_payway_info_Model { id = 1, payid = Constants.PAY_CASH, name = "现金" };

        public MemberWholeTests()
        {
            LoginAndLoadSettings();
            Load(new
            {
                vips = new object[]
                {
                    new { vipid = "V1", vipno = "8001", vipname = "孙七", mobile = "13600000001", typeid = "T1", nowmoney = 100, nowpoint = 250, password = "111", cardstatus = 1 },
                    new { vipid = "V2", vipno = "8002", vipname = "周八", mobile = "13600000002", typeid = "T1", nowmoney = 0, nowpoint = 0, password = "", cardstatus = 1 }
                }
            });
        }

        private MemberInfoModel Member(string vipid)
        {
            BusunessResult found = members.GetMemberInfo(vipid);
            Assert.True(found.Success, found.Message);
            return (MemberInfoModel)found.Data;
        }

        private JObject CloudVip(string vipid)
        {
            return (JObject)State()["vips"].Single(c => (string)c["vipid"] == vipid);
        }

        [Fact]
        public void Recharge_TakesTheRuleBonus_AndAnUnansweredOneIsRedoneOnce()
        {
            Load(new { tables = new { t_vip_recharge_scope = new[] { new { id = 7, typeid = "0", frommoney = 100, tomoney = 0, rechargetype = 1, rechargeset = 20, rechargpoint = 10, status = 1, stopflag = 1 } } } });
            BusunessResult rule = members.QueryAdd("T1", 200, "V1");
            Assert.Equal(20m, (decimal)rule.ArrayData[0]);
            Assert.Equal(0m, (decimal)members.QueryAdd("T1", 50, "V1").ArrayData[0]);

            BusunessResult added = members.MemberAddMoney(Member("V1"), cash, null, 200, 20, "", "M001", 10);
            Assert.True(added.Success, added.Message);
            Assert.Equal(320m, ((MemberInfoModel)added.Data).nowmoney);
            Assert.Equal(200m, Convert.ToDecimal(DbHelper.ExecuteScalar("select rramt from t_vip_money_detail_pc where vipid = 'V1' and itype = 1")));

            Post("/_stub/drop", JsonConvert.SerializeObject(new { path = "/vip/addmoney.do", times = 50 }));
            Assert.False(members.MemberAddMoney(Member("V2"), cash, null, 30, 0, "", "M002").Success);
            Post("/_stub/drop", JsonConvert.SerializeObject(new { path = "/vip/addmoney.do", times = 0 }));
            OnLineExceptionBusiness exceptions = new OnLineExceptionBusiness();
            t_online_exception_Model pending = Assert.Single(exceptions.GetExceptionList("MemberAddMoney"));
            Assert.Equal("充值异常：会员[8002]，金额[30]，币种[现金]", pending.remark);

            BusunessResult redo = members.MemberAddMoneyReDo(pending.url, JsonConvert.DeserializeObject<Dictionary<string, string>>(pending.parameters));
            Assert.True(redo.Success, redo.Message);
            Assert.True(members.MemberAddMoneyReDo(pending.url, JsonConvert.DeserializeObject<Dictionary<string, string>>(pending.parameters)).Success);
            Assert.Equal(30m, (decimal)CloudVip("V2")["nowmoney"]);
            Assert.Empty(exceptions.GetExceptionList("MemberAddMoney"));
        }

        [Fact]
        public void Points_AdjustWithinWhatIsHeld_AndConvertByTheTypeRule()
        {
            Exec("insert into t_vip_type (spid, sid, typeid, code, name, potoamtfalg, potoamtusepoint, potoamtgetmoney, status) values (@spid, @sid, 'T1', '01', '金卡', 1, 100, 5, 1)", P("@spid", Spid), P("@sid", Sid));
            MemberInfoModel m = Member("V1");
            Assert.Equal(Constants.NowPointLessThanUsePoint, members.MemberPoint(m, -300, "").Message);
            m = (MemberInfoModel)members.MemberPoint(m, 30, "补录积分").Data;
            Assert.Equal(280m, m.nowpoint);

            BusunessResult quote = members.QueryPoint2Amt("T1", m.nowpoint);
            Assert.Equal(10m, (decimal)quote.Data);
            Assert.Equal(200m, (decimal)quote.Data2);
            Assert.Equal(Constants.MemberPointConvertZero, members.QueryPoint2Amt("T1", 99).Message);
            BusunessResult done = members.Point2Amt(m, (decimal)quote.Data2, (decimal)quote.Data, "");
            Assert.True(done.Success, done.Message);
            Assert.Equal(80m, (decimal)CloudVip("V1")["nowpoint"]);
            Assert.Equal(110m, (decimal)CloudVip("V1")["nowmoney"]);
        }

        [Fact]
        public void ChangePassword_NeedsTheOldOne()
        {
            MemberInfoModel m = Member("V1");
            Assert.Equal(Constants.NewPasswordEqualOldPass, members.MemberChangePwd(m, "111", "111").Message);
            Assert.Equal(Constants.OldPasswordError, members.MemberChangePwd(m, "000", "222").Message);
            Assert.True(members.MemberChangePwd(m, "111", "222").Success);
            Assert.Equal("222", (string)CloudVip("V1")["password"]);
        }

        [Fact]
        public void LostCard_IsReissuedUnderANewNumber_UnlostAndVoided()
        {
            MemberInfoModel m = Member("V1");
            Assert.Equal(Constants.MemberSuppleNeedLostFirst, members.MemberReissue(m, "9001", "").Message);
            BusunessResult lost = members.MemberLost(m);
            Assert.Equal(Constants.MemberLostSuccessfully, lost.Message);
            m = (MemberInfoModel)lost.Data;
            Assert.Equal(2, m.cardstatus);
            Assert.Equal(Constants.MemberHasLosted, members.MemberAddMoney(m, cash, null, 10, 0, "", "M003").Message);
            Assert.Equal("卡号[8002]已存在", members.MemberReissue(m, "8002", "").Message);
            m = (MemberInfoModel)members.MemberReissue(m, "9001", "RF9001").Data;
            Assert.Equal("9001", m.vipno);
            Assert.Equal(1, m.cardstatus);

            m = (MemberInfoModel)members.MemberUnLost((MemberInfoModel)members.MemberLost(m).Data).Data;
            Assert.Equal(1, m.cardstatus);
            m = (MemberInfoModel)members.MemberInvalid(m).Data;
            Assert.Equal(3, (int)CloudVip("V1")["cardstatus"]);
            Assert.Equal(Constants.MemberHasVoided, members.MemberInvalid(m).Message);
        }

        [Fact]
        public void Refund_KeepsTheBonus_WaitsForCardCounts_AndStopsTheCard()
        {
            MemberInfoModel m = (MemberInfoModel)members.MemberAddMoney(Member("V2"), cash, null, 100, 20, "", "M004").Data;
            Assert.Equal(100m, (decimal)members.GetMemberRefundAmount(m).Data);
            Assert.Equal(Constants.MemberRefundAmtBiggerThanNowMoney, members.MemberRefund(m, cash, 130).Message);
            m = (MemberInfoModel)members.MemberAddNum(m, cash, null, "N1", 50, 60, "M005", new List<t_vip_cardnum_set_Model> { new t_vip_cardnum_set_Model { productid = "P1", productname = "洗车", cardnum = 5 } }, "").Data;
            Assert.Equal(Constants.MemberCardNumRefundFirst, members.MemberRefund(m, cash, 100).Message);
            m.CardNumList = null;
            Assert.Equal(Constants.MemberCardNumRefundFirst, members.MemberRefund(m, cash, 100).Message);

            m = (MemberInfoModel)members.MemberRefundNum(m, cash, null, new List<Dictionary<string, string>> { new Dictionary<string, string> { { "productid", "P1" }, { "num", "5" } } }, 50, "M006").Data;
            BusunessResult refund = members.MemberRefund(m, cash, 100);
            Assert.True(refund.Success, refund.Message);
            Assert.Equal(3, ((MemberInfoModel)refund.Data).cardstatus);
            Assert.Equal(0m, (decimal)CloudVip("V2")["nowmoney"]);
            Assert.Equal(-100m, Convert.ToDecimal(DbHelper.ExecuteScalar("select rramt from t_vip_money_detail_pc where vipid = 'V2' and itype = 3")));
        }

        [Fact]
        public void CardCounts_Bought_Delayed_AndRefundedNoMoreThanLeft()
        {
            List<t_vip_cardnum_set_Model> items = new List<t_vip_cardnum_set_Model> { new t_vip_cardnum_set_Model { productid = "P1", productname = "洗车", cardnum = 10, validflag = 1, validday = 30 } };
            BusunessResult bought = members.MemberAddNum(Member("V1"), cash, null, "N1", 90, 100, "M007", items, "");
            Assert.True(bought.Success, bought.Message);
            Assert.Equal(10m, Assert.Single(((MemberInfoModel)bought.Data).CardNumList).surplus);
            Assert.Equal(10m, Convert.ToDecimal(DbHelper.ExecuteScalar("select addnum from t_vip_cardnum_detail where vipid = 'V1' and billno = 'M007'")));

            string later = DateTime.Today.AddDays(90).ToString("yyyy-MM-dd");
            BusunessResult delayed = members.MemberCardNumDelay((MemberInfoModel)bought.Data, new List<Dictionary<string, string>> { new Dictionary<string, string> { { "productid", "P1" }, { "validdate", later } } }, "");
            Assert.Equal(later, Assert.Single(((MemberInfoModel)delayed.Data).CardNumList).validdate.Value.ToString("yyyy-MM-dd"));

            List<Dictionary<string, string>> tooMany = new List<Dictionary<string, string>> { new Dictionary<string, string> { { "productid", "P1" }, { "num", "11" } } };
            Assert.False(members.MemberRefundNum((MemberInfoModel)delayed.Data, cash, null, tooMany, 99, "M008").Success);
            tooMany[0]["num"] = "4";
            BusunessResult back = members.MemberRefundNum((MemberInfoModel)delayed.Data, cash, null, tooMany, 36, "M008");
            Assert.True(back.Success, back.Message);
            Assert.Equal(6m, Assert.Single(((MemberInfoModel)back.Data).CardNumList).surplus);
        }

        [Fact]
        public void OneCardMembers_Found_ToppedUp_AndCharged()
        {
            MemberInfoModel m = Assert.Single((List<MemberInfoModel>)members.GetOneCardMemberList("13600000002").Data);
            Assert.True(members.OneCardMemberAddMoney(m, cash, null, 50, 0, "", "M009").Success);
            BusunessResult paid = members.OneCardMemberPay("V2", "8002", Constants.PAY_MEMBERCARD, "储值卡", 20, 50, "0126010100009", 0, 1);
            Assert.True(paid.Success, paid.Message);
            Assert.Equal("会员余额不足", members.OneCardMemberPay("V2", "8002", Constants.PAY_MEMBERCARD, "储值卡", 40, 30, "0126010100010", 0, 1).Message);
            Assert.Equal(30m, (decimal)CloudVip("V2")["nowmoney"]);
        }

        [Fact]
        public void Birthdays_InARangeAcrossTheYearEnd_AndInTheMonth()
        {
            Exec("insert into t_vip_info (spid, sid, issuesid, vipid, vipno, vipname, typeid, birthday, cardstatus, status) values (@spid, @sid, @sid, 'B1', '7001', '冬生', 'T1', '1990-12-28 00:00:00', 1, 1)", P("@spid", Spid), P("@sid", Sid));
            Exec("insert into t_vip_info (spid, sid, issuesid, vipid, vipno, vipname, typeid, birthday, cardstatus, status) values (@spid, @sid, @sid, 'B2', '7002', '春生', 'T2', '1991-01-05 00:00:00', 1, 1)", P("@spid", Spid), P("@sid", Sid));
            Exec("insert into t_vip_info (spid, sid, issuesid, vipid, vipno, vipname, typeid, birthday, cardstatus, status) values (@spid, @sid, @sid, 'B3', '7003', '夏生', 'T1', '1992-07-01 00:00:00', 1, 1)", P("@spid", Spid), P("@sid", Sid));
            Assert.Equal(new[] { "B2", "B1" }, members.QueryMemberByBirth(new DateTime(2026, 12, 20), new DateTime(2027, 1, 10), "", "").Select(c => c.vipid));
            Assert.Equal("B1", Assert.Single(members.QueryMemberByBirth(new DateTime(2026, 12, 20), new DateTime(2027, 1, 10), "", "T1")).vipid);

            Assert.True(members.IsMemberBirthDay(new MemberInfoModel { birthday = new DateTime(1990, DateTime.Today.Month, 1) }));
            Assert.False(members.IsMemberBirthDay(new MemberInfoModel { birthday = new DateTime(1990, DateTime.Today.Month, 1).AddMonths(1) }));
        }

        [Fact]
        public void Lists_Types_Existence_AndPointGifts()
        {
            Assert.Equal(new[] { "男", "女" }, members.GetMemberSex().Select(c => c.data));
            Assert.Equal("1", members.GetMemberValidType()[1].data);
            Assert.Equal("1", members.GetMemberBirtyType()[1].data);
            Exec("insert into t_vip_type (spid, sid, typeid, code, name, status) values (@spid, @sid, 'T1', '01', '金卡', 1)", P("@spid", Spid), P("@sid", Sid));
            Exec("insert into t_vip_cardnum_combo (spid, sid, typeid, typecode, typename, salemoney, status) values (@spid, @sid, 'C1', '01', '洗车套餐', 90, 1), (@spid, @sid, 'C2', '02', '停售套餐', 50, 0)", P("@spid", Spid), P("@sid", Sid));
            Assert.Equal("金卡", members.QueryVipType<t_vip_type_Model>("T1").name);
            Assert.Equal("C1", Assert.Single(members.QueryVIPCardNumComboList<t_vip_cardnum_combo_Model>()).typeid);

            Assert.Equal("V1", ((MemberInfoModel)members.PubMemberExists("13600000001").Data).vipid);
            members.MemberLost(Member("V2"));
            Assert.False(members.PubMemberExists("8002").Success);
            Assert.Equal(Constants.MemberHasIssued, members.PubMemberExists("8002", true).Message);

            Load(new { vipgifts = new[] { new { productid = "G1", productcode = "L01", productname = "雨伞", decpoint = 100, status = 1 }, new { productid = "G2", productcode = "L02", productname = "水杯", decpoint = 80, status = 1 } } });
            BusunessResult gifts = members.queryPoint2product("雨伞");
            Assert.True(gifts.Success, gifts.Message);
            t_vip_gift_set_Model umbrella = Assert.Single((List<t_vip_gift_set_Model>)gifts.Data);
            umbrella.qty = 3;
            MemberInfoModel m = Member("V1");
            Assert.Equal(Constants.NowPointLessThanUsePoint, members.verifyPoint2product(m, new List<t_vip_gift_set_Model> { umbrella }).Message);
            umbrella.qty = 2;
            Assert.Equal(200m, (decimal)members.verifyPoint2product(m, new List<t_vip_gift_set_Model> { umbrella }).Data);
        }
    }
}
