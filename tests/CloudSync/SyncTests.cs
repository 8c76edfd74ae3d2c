using System;
using System.Collections.Generic;
using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using global::SeviceLayer.DbService;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.CloudSync
{
    public class SyncTests : CloudDb
    {
        [Fact]
        public void OnlineLogin_StoresTheCloudReply()
        {
            string ret = ClientSynBusiness.LoginSystem("A001", "13800000001", "123");
            JObject jo = JObject.Parse(ret);
            Assert.True(ClientSynBusiness.isSuccess(jo), ret);

            BusunessResult result = new LoginBusiness().OnLineLoginData(jo, false);

            Assert.True(result.Success, result.Message);
            Assert.Equal("云端门店", DbHelper.ExecuteScalar("select name from sys_store where id = 101"));
            Assert.Equal("U1", DBBusiness.ParamBusiness.GetParameter(0, Constants.LAST_LOGIN_USERID).value);
            Assert.Equal("07", DBBusiness.ParamBusiness.GetParameter(Sid, Constants.MACH_NO).value);
            Assert.Equal("1", DBBusiness.ParamBusiness.GetParameter(Sid, Constants.MemoFlag).value);
        }

        [Theory]
        [InlineData("A001", "1001", "999", "用户名或密码错误")]
        [InlineData("B002", "1001", "123", "商户号[B002]不存在")]
        public void OnlineLogin_Refused_CarriesTheCloudMessage(string account, string code, string pwd, string message)
        {
            JObject jo = JObject.Parse(ClientSynBusiness.LoginSystem(account, code, pwd));
            Assert.False(ClientSynBusiness.isSuccess(jo));
            Assert.Equal(message, (string)jo["retmsg"]);
        }

        [Fact]
        public void Heartbeat_OnlineWhileTheCloudAnswers_OfflineOnceItStops()
        {
            UpdateDataBusiness update = new UpdateDataBusiness();
            Assert.True(update.IsHttpOnline());
            BusunessResult beat = update.CheckHttpOnline();
            Assert.True(beat.Success);
            Assert.True(DateTime.Parse(beat.Message) > DateTime.Now.AddMinutes(-1));

            Cloud.Dispose();
            Assert.False(update.IsHttpOnline());
            Assert.False(update.CheckHttpOnline().Success);
        }

        [Fact]
        public void Request_NoAnswerInTime_GivesUpEmpty()
        {
            Delay("/sys/heartbeat", 3);
            Assert.Equal("", ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/sys/heartbeat", new Dictionary<string, string>(), 1));
        }

        [Fact]
        public void UpdateData_FullDownload_ReplacesTheTable_IncrementAddsOnlyNewRows()
        {
            Load(new { tables = new { t_bi_type = new[]
            {
                new { id = 1, typeid = "T1", spid = Spid, code = "01", name = "水果", status = 1, updatetime = "2026-01-01 08:00:00" },
                new { id = 2, typeid = "T2", spid = Spid, code = "02", name = "蔬菜", status = 1, updatetime = "2026-01-01 08:00:00" }
            } } });
            Exec("insert into t_bi_type (typeid, spid, code, name, status) values ('T9', @spid, '09', '已删除', 1)", P("@spid", Spid));

            new UpdateDataBusiness().UpdateData<t_bi_type_Model>("t_bi_type", false);
            Assert.Equal("T1,T2", string.Join(",", DbHelper.ExecuteList<t_bi_type_Model>("select * from t_bi_type order by typeid").Select(c => c.typeid)));

            Load(new { tables = new { t_bi_type = new[]
            {
                new { id = 1, typeid = "T1", spid = Spid, code = "01", name = "水果", status = 1, updatetime = "2026-01-01 08:00:00" },
                new { id = 2, typeid = "T2", spid = Spid, code = "02", name = "鲜蔬", status = 1, updatetime = "2099-01-01 08:00:00" }
            } } });
            new UpdateDataBusiness().UpdateData<t_bi_type_Model>("t_bi_type", true);
            Assert.Equal("鲜蔬", DbHelper.ExecuteScalar("select name from t_bi_type where typeid = 'T2'"));
            JArray downloads = new JArray(State()["requests"].Where(r => (string)r["path"] == "/YzmSvr/data/download.do"));
            Assert.Equal("1", (string)downloads.Last["form"]["increment"]);
        }

        [Fact]
        public void UploadSaleBill_SendsUnsentBills_AndMarksThemSent()
        {
            Exec("insert into t_sale_master (id, sid, spid, saleid, billno, status, upflag) values (1, @sid, @spid, 'S1', '0126010100001', 1, 0)", P("@sid", Sid), P("@spid", Spid));
            Exec("insert into t_sale_master (id, sid, spid, saleid, billno, status, upflag) values (2, @sid, @spid, 'S2', '0126010100002', 0, 0)", P("@sid", Sid), P("@spid", Spid));
            Exec("insert into t_sale_detail (saleid, sid, spid, productid, productname, qty, sellprice, rramt) values ('S1', @sid, @spid, 'P1', '苹果', 2, 5, 10)", P("@sid", Sid), P("@spid", Spid));

            new PayBusiness().UploadSaleBill(true);

            JObject sales = (JObject)State()["sales"];
            Assert.Equal(new[] { "S1" }, sales.Properties().Select(c => c.Name));
            Assert.Equal("苹果", (string)sales["S1"]["detail"][0]["productname"]);
            Assert.Equal(1L, Convert.ToInt64(DbHelper.ExecuteScalar("select upflag from t_sale_master where saleid = 'S1'")));
            Assert.Equal(0L, Convert.ToInt64(DbHelper.ExecuteScalar("select upflag from t_sale_master where saleid = 'S2'")));
        }

        [Fact]
        public void SysLog_ReachesTheCloud()
        {
            ClientSynBusiness.SynSysLog("NordeTro", "交班完成");
            JToken log = State()["logs"].Single();
            Assert.Equal("交班完成", (string)log["msg"]);
            Assert.Equal("NordeTro", (string)log["app"]);
        }

        [Fact]
        public void Versions_ListsNewerOnes_AndTheLatest()
        {
            Load(new { versions = new
            {
                formal = new[] { new { vcode = "209", vurl = "a" }, new { vcode = "210", vurl = "b" } },
                test = new[] { new { vcode = "300", vurl = "c" } }
            } });
            BusunessResult all = ClientSynBusiness.getAllVersion("209", "10000");
            Assert.True(all.Success, all.Message);
            Assert.Equal("210", ((List<sys_version_Model>)all.ArrayData[0]).Single().vcode);
            Assert.Equal("300", ((List<sys_version_Model>)all.ArrayData[1]).Single().vcode);
            BusunessResult latest = ClientSynBusiness.getLastestVersion("10000");
            Assert.Equal("b", ((sys_version_Model)latest.ArrayData[0]).vurl);
            Assert.Equal(210, CommBusiness.CheckUpdate("209").vcode);
        }

        [Fact]
        public void Settings_BackUp_List_Restore_Delete()
        {
            LoginAndLoadSettings();
            ParamBusiness param = DBBusiness.ParamBusiness;
            SetParam(Sid, "ScanBeep", "1", "0");
            Exec("update t_bi_parameter set baktype = 'param' where sid = @sid and code = 'ScanBeep'", P("@sid", Sid));
            List<t_bi_parameter_Model> backed = param.GetBackUpParameter();
            BusunessResult up = param.BackUp("日常", 0, "B1", new Dictionary<string, string> { { "param", JsonConvert.SerializeObject(backed) } }, false, false);
            Assert.True(up.Success, up.Message);
            int bakid = ((backupParaModel)up.Data).id;

            List<sys_store_Model> stores = (List<sys_store_Model>)param.GetBackUpList("A001").Data;
            Assert.Equal("日常", stores.Single().backUpParaList.Single().name);

            Exec("update t_bi_parameter set value = '0' where sid = @sid and code = 'ScanBeep'", P("@sid", Sid));
            Dictionary<string, string> data = (Dictionary<string, string>)param.GetRestoreData(bakid, "param", Sid, "A001").Data;
            Assert.True(param.Restore("param", JsonConvert.DeserializeObject<List<t_bi_parameter_Model>>(data["param"])).Success);
            Assert.Equal("1", param.GetParameter(Sid, "ScanBeep").value);

            Assert.True(param.BackUpDelete(bakid).Success);
            BusunessResult gone = param.GetRestoreData(bakid, "param", Sid, "A001");
            Assert.False(gone.Success);
            Assert.Equal("备份不存在", gone.Message);
        }

        [Fact]
        public void OnlineExceptionLog_OneRowPerRequest_UntilDeleted()
        {
            LoginAndLoadSettings();
            OnLineExceptionBusiness log = new OnLineExceptionBusiness();
            string form = "{\"vipno\":\"V001\",\"payamt\":\"20\",\"payname\":\"现金\"}";
            log.AddException("MemberAddMoney", Constants.SERVER_URL + "/vip/overmoney.do", form, "Q1");
            log.AddException("MemberAddMoney", Constants.SERVER_URL + "/vip/overmoney.do", form, "Q1");
            Assert.True(log.CheckException("MemberAddMoney"));
            Assert.Equal("充值异常：会员[V001]，金额[20]，币种[现金]", log.GetExceptionList("MemberAddMoney").Single().remark);
            log.DeleteException("MemberAddMoney", "Q1");
            Assert.False(log.CheckException("MemberAddMoney"));
        }

        [Fact]
        public void RemoteQuery_OpenStockTakePlansOfTheStore()
        {
            LoginAndLoadSettings();
            Load(new { tables = new Dictionary<string, object>
            {
                { "t_kc_check_plan", new[]
                {
                    new { billid = "K1", spid = Spid, bsid = Sid, status = 0, planname = "月底盘点" },
                    new { billid = "K2", spid = Spid, bsid = Sid, status = 1, planname = "已结束" },
                    new { billid = "K3", spid = Spid, bsid = 102, status = 0, planname = "别的门店" }
                } }
            } });

            BusunessResult plans = new ShopBillBusiness().GetKCCheckPlanList();
            Assert.True(plans.Success, plans.Message);
            Assert.Equal("K1", ((List<t_kc_check_plan_Model>)plans.Data).Single().billid);

            JObject refused = JObject.Parse(ClientSynBusiness.Query("delete from t_kc_check_plan"));
            Assert.False(ClientSynBusiness.isSuccess(refused));
        }
    }
}
