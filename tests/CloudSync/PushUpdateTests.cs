using System;
using System.Threading;
using global::ComBusinessLayer.BaseBusiness;
using global::NorleRio.ViewModels;
using global::SeviceLayer.DbService;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.CloudSync
{
    /// <summary>
    /// The apps' push listener (CommViewModel.RabbitUpdate → RabbitMQBusiness) against the RabbitMQ server on
    /// 127.0.0.1 that .ci/run starts; the cloud stand-in publishes the pushes (/_stub/push).
    /// </summary>
    public class PushUpdateTests : CloudDb
    {
        private readonly UpdateDataBusiness update = new UpdateDataBusiness();

        public override void Dispose()
        {
            CommViewModel.RabbitUpdate(false);
            base.Dispose();
        }

        /// <summary>The cloud publishes; retried while the server starts or the listener's queue is not bound yet.</summary>
        private void Push(int sid, string flag)
        {
            DateTime end = DateTime.Now.AddSeconds(90);
            string ret;
            while (!ClientSynBusiness.isSuccess(JObject.Parse(ret = Post("/_stub/push", "sid=" + sid + "&flag=" + flag))))
            {
                Assert.True(DateTime.Now < end, ret);
                Thread.Sleep(500);
            }
        }

        private static void WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "push not received");
                Thread.Sleep(200);
            }
        }

        [Fact]
        public void Push_ForTheStore_SetsTheFlagsThePollReads_AndThePollStepsClearThem()
        {
            Load(new { rabbitmq = "127.0.0.1" });
            Assert.True(new LoginBusiness().OnLineLoginData(JObject.Parse(ClientSynBusiness.LoginSystem("A001", "13800000001", "123")), false).Success);
            LoginAndLoadSettings();
            CommViewModel.RabbitUpdate(true);
            string before = update.GetRabbitReceiveDate();

            Push(Sid, "RabbitUpdateFlag");
            Push(Sid, Constants.RabbitDelDataFlag);
            Push(Sid, Constants.RabbitPromotionFlag);
            WaitFor(() => update.GetRabbitPromotionFlag() == "1");

            Assert.NotEqual(before, update.GetRabbitReceiveDate());
            Assert.Equal("1", update.GetRabbitServerStatusFlag());
            Assert.Equal("1", update.GetRabbitUpdateFlag());
            Assert.Equal("1", update.GetRabbitDelDataUpdateFlag());
            // the poll's steps: parameters reloaded, promotion flag reset
            update.ChangeUpdateFlag();
            Assert.Equal(Sid, new ParamBusiness().InitParameter(CommBusiness.systemParam.StoreInfo, CommBusiness.systemParam.SysUserModel).sid);
            update.ResetRabbitPromotionFlag();
            Assert.Equal("0", update.GetRabbitUpdateFlag());
            Assert.Equal("0", update.GetRabbitPromotionFlag());
        }

        [Fact]
        public void DeletePushes_ThePollExits_UntilTheNextOnlineLoginsClearUpToTheNotifiedTimes()
        {
            SetParam(0, Constants.RabbitMQServerIP, "127.0.0.1", "");
            LoginAndLoadSettings();
            CommViewModel.RabbitUpdate(true);
            Push(Sid, Constants.RabbitDelSaleDataFlag);
            Push(Sid, Constants.RabbitDelVIPDataFlag);
            WaitFor(() => update.GetRabbitDelVIPDataUpdateFlag() == "1");
            Assert.Equal("1", update.GetRabbitDelSaleDataUpdateFlag());
            foreach (string t in new[] { "2024-03-01 09:00:00", "2024-03-02 09:00:00", "2024-03-03 09:00:00" })
            {
                Exec("insert into t_sale_master (spid, sid, saleid, createtime) values (@spid, @sid, @t, @t); insert into t_sale_detail (spid, sid, saleid) values (@spid, @sid, @t); insert into t_sale_payway (saleid) values (@t);"
                    + " insert into t_sale_jkd (spid, sid, flowid, createtime) values (@spid, @sid, @t, @t); insert into t_sale_jkd_detail (spid, sid, flowid) values (@spid, @sid, @t); insert into t_halfdraw_flow (spid, sid, createtime) values (@spid, @sid, @t);"
                    + " insert into t_vip_money_detail_pc (spid, sid, createtime) values (@spid, @sid, @t); insert into t_vip_cardnum_detail (spid, sid, vipid, vipno, vipname, productid, productname, createtime) values (@spid, @sid, 'V1', 'V1', '会员', 'P1', '次卡', @t)",
                    P("@spid", Spid), P("@sid", Sid), P("@t", t));
            }
            Func<string, long> count = table => Convert.ToInt64(DbHelper.ExecuteScalar("select count(1) from " + table));
            CommViewModel.RabbitUpdate(false);

            // the restarted app logs in online: the cloud's notice asks for sales up to 1 March noon, then for members up to 2 March noon
            foreach (string[] n in new[] { new[] { "2024-03-01 12:00:00", "1", "0" }, new[] { "2024-03-02 12:00:00", "0", "1" } })
            {
                Load(JObject.Parse("{'machines': [{'sid': " + Sid + ", 'code': '07', 'stopflag': 0, 'notify': {'retmsg': '2', 'data': {'date': '" + n[0]
                    + "', 'group': {'101': '" + n[1] + "', '105': '" + n[2] + "', '202': '0', '204': '0'}}}}]}"));
                CommBusiness.systemParam = null;
                CommBusiness.SID = CommBusiness.SPID = 0;
                Assert.True(new LoginBusiness().OnLineLoginData(JObject.Parse(ClientSynBusiness.LoginSystem("A001", "13800000001", "123")), false).Success);
            }

            foreach (string table in new[] { "t_sale_master", "t_sale_detail", "t_sale_payway", "t_sale_jkd", "t_sale_jkd_detail", "t_halfdraw_flow" })
            {
                Assert.Equal(2L, count(table));
            }
            Assert.Equal(1L, count("t_vip_money_detail_pc"));
            Assert.Equal(1L, count("t_vip_cardnum_detail"));
            Assert.Equal("0", update.GetRabbitDelDataUpdateFlag());
            Assert.Equal("0", update.GetRabbitDelALLDataUpdateFlag());
            Assert.Equal("0", update.GetRabbitDelSaleDataUpdateFlag());
            Assert.Equal("0", update.GetRabbitDelVIPDataUpdateFlag());
        }

        [Fact]
        public void Push_ForAnotherStore_IsIgnored()
        {
            SetParam(0, Constants.RabbitMQServerIP, "127.0.0.1", "");
            LoginAndLoadSettings();
            CommViewModel.RabbitUpdate(true);

            Push(Sid + 1, Constants.RabbitDelALLDataFlag);
            Push(Sid, Constants.RabbitPromotionFlag);
            WaitFor(() => update.GetRabbitPromotionFlag() == "1");

            Assert.Equal("0", update.GetRabbitDelALLDataUpdateFlag());
        }
    }
}
