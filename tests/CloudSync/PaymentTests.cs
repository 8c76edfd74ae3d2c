using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using Enterprise.Tests.DralaLio;
using Xunit;

namespace Enterprise.Tests.CloudSync
{
    /// <summary>
    /// Payments through PaymentBusiness against stubs/pay_gateways/pay.py; the store's paytype picks the platform
    /// and the parameter "&lt;platform&gt;PayURL" points its client at the stand-in (ShouQianBa: ShouQianBaPayURL).
    /// A pay code ending in 9 is refused, in 8 stays paying for two queries, any other is paid.
    /// </summary>
    public class PaymentTests : CloudDb
    {
        private const string Key = "K7Q2";
        // the member app's QR and the ChangDa gateway share the AES key and IV that ChangDaVipPayBusiness holds
        private const string AesKey = "YOUR_AES_KEY_16B", AesIv = "YOUR_AES_IV_16BY";
        private readonly StandIn gateway = new StandIn("pay_gateways/pay.py", "--key " + Key + " --aes-key " + AesKey + " --aes-iv " + AesIv);

        public override void Dispose()
        {
            CommBusiness.IsZMSelfService = false;
            gateway.Dispose();
            base.Dispose();
        }

        private PaymentBusiness UsePlatform(EnumPaymentPlatForm plat, string name)
        {
            Exec("update sys_store set paytype = @t where id = @id", P("@t", (int)plat), P("@id", Sid));
            SetParam(0, name + "PayURL", gateway.Url + "/" + name, "");
            SetParam(Sid, Constants.MACH_TERMINAL_SN_LESHUA, "T0001", "");
            SetParam(Sid, Constants.MACH_TERMINAL_KEY_LESHUA, Key, "");
            SetParam(Sid, Constants.WOSAI_TERMINAL_SN, "T0001", "");
            SetParam(Sid, Constants.WOSAI_TERMINAL_KEY, Key, "");
            LoginAndLoadSettings();
            CommBusiness.SetPaymentPlat();
            Assert.Equal(plat, new PaymentBusiness().GetEnumPaymentPlatForm());
            return new PaymentBusiness();
        }

        [Theory]
        [InlineData("134567890123456789", "03")]
        [InlineData("281234567890123456", "04")]
        [InlineData("6212345678901234567", "unionpay")]
        [InlineData("991234", "")]
        public void PayCode_TellsTheWallet(string code, string expected)
        {
            Assert.Equal(expected == "unionpay" ? Constants.PAY_UNIONPAY : expected, new PaymentBusiness().CheckPayWay(code));
        }

        [Fact]
        public void ReturnPayWay_PlatformCodeOneIsAlipay_ThreeIsWeChat()
        {
            Assert.Equal(Constants.PAY_ALIPAY, new PaymentBusiness().GetReturnPayWay("1"));
            Assert.Equal(Constants.PAY_WECHAT, new PaymentBusiness().GetReturnPayWay("3"));
        }

        [Theory]
        [InlineData(EnumPaymentPlatForm.MLYPay, "MLY")]
        [InlineData(EnumPaymentPlatForm.LTFPay, "LTF")]
        [InlineData(EnumPaymentPlatForm.ShouQianBa, "ShouQianBa")]
        public void Pay_Query_Refund_PerPlatform(EnumPaymentPlatForm plat, string name)
        {
            PaymentBusiness pay = UsePlatform(plat, name);
            string clientSn = pay.GetClientSNNew();
            Assert.False(string.IsNullOrEmpty(clientSn));

            PaymentResult paid = pay.PayBarcode(clientSn, 1250, "134567890123456781", "测试门店", "03", new ObservableCollection<t_sale_detail_Model>());
            Assert.True(paid.Success, paid.Message);
            Assert.Equal((int)EnumLeShuaQStatus.PayOK, paid.LeShuaOrderStatus);

            PaymentResult query = pay.Query(paid.PaymentNo, clientSn);
            Assert.True(query.Success, query.Message);
            Assert.Equal((int)EnumLeShuaQStatus.PayOK, query.LeShuaOrderStatus);

            Assert.True(pay.Refund(paid.PaymentNo, clientSn, "1000", "03", "1250").Success);
            PaymentResult over = pay.Refund(paid.PaymentNo, clientSn, "1000", "03", "1250");
            Assert.False(over.Success);
            Assert.Equal("退款金额超出可退金额", over.Message);
        }

        [Theory]
        [InlineData(EnumPaymentPlatForm.MLYPay, "MLY")]
        [InlineData(EnumPaymentPlatForm.ShouQianBa, "ShouQianBa")]
        public void Pay_Refused(EnumPaymentPlatForm plat, string name)
        {
            PaymentBusiness pay = UsePlatform(plat, name);
            PaymentResult refused = pay.PayBarcode(pay.GetClientSNNew(), 800, "134567890123456789", "测试门店", "03");
            Assert.False(refused.Success);
            Assert.Equal("余额不足", refused.Message);
        }

        [Fact]
        public void Pay_Pending_PaidAfterQueries_CloudPayPendingCanBeCancelled()
        {
            PaymentBusiness pay = UsePlatform(EnumPaymentPlatForm.MLYPay, "MLY");
            string clientSn = pay.GetClientSNNew();
            PaymentResult pending = pay.PayBarcode(clientSn, 990, "134567890123456788", "测试门店", "03");
            Assert.True(pending.Success, pending.Message);
            Assert.Equal((int)EnumLeShuaQStatus.Paying, pending.LeShuaOrderStatus);
            Assert.Equal((int)EnumLeShuaQStatus.Paying, pay.Query(pending.PaymentNo, clientSn).LeShuaOrderStatus);
            Assert.Equal((int)EnumLeShuaQStatus.PayOK, pay.Query(pending.PaymentNo, clientSn).LeShuaOrderStatus);

            SetParam(0, "CloudQuickPayURL", gateway.Url + "/CloudQuick", "");
            PaymentResult waiting = pay.VHKPay(1, "C1", "500", "134567890123456788", "", "03");
            Assert.Equal((int)EnumLeShuaQStatus.Paying, waiting.LeShuaOrderStatus);
            Assert.True(pay.VHKCancel(1, waiting.PaymentNo, "C1").Success);
            Assert.Equal(8, pay.VHKQuery(1, waiting.PaymentNo, "C1").LeShuaOrderStatus);
        }

        [Fact]
        public void Gateway_Unreachable_IsAConnectFailure()
        {
            PaymentBusiness pay = UsePlatform(EnumPaymentPlatForm.LTFPay, "LTF");
            gateway.Dispose();
            PaymentResult result = pay.PayBarcode(pay.GetClientSNNew(), 100, "134567890123456781", "测试门店", "03");
            Assert.False(result.Success);
            Assert.True(result.IsConnectServerFail);
        }

        [Fact]
        public void ReturnMoney_RefundsTheWalletAndGivesBackTheCoupon()
        {
            PaymentBusiness pay = UsePlatform(EnumPaymentPlatForm.MLYPay, "MLY");
            Exec("insert into t_bi_payway (payid, spid, code, name, status) values ('wxpay', @spid, '03', '微信', 1)", P("@spid", Spid));
            Exec("insert into t_bi_payway (payid, spid, code, name, status) values (@fav, @spid, '05', '优惠券', 1)", P("@fav", Constants.PAY_FAVOURABLE), P("@spid", Spid));
            Load(new { coupons = new[] { new { fno = "F001", useflag = 1, billno = "0126010100001" } } });
            string clientSn = pay.GetClientSNNew();
            PaymentResult paid = pay.PayBarcode(clientSn, 2500, "134567890123456781", "测试门店", "03");

            ObservableCollection<t_sale_payway_Model> pays = new ObservableCollection<t_sale_payway_Model>
            {
                new t_sale_payway_Model { sid = Sid, spid = Spid, saleid = "S1", payid = "wxpay", paycode = "03", payname = "微信", payamt = 25, rramt = 25, wxtrade = paid.PaymentNo, wxclientid = clientSn },
                new t_sale_payway_Model { sid = Sid, spid = Spid, saleid = "S1", payid = Constants.PAY_FAVOURABLE, payname = "优惠券", payamt = 5, rramt = 5, voucher = "F001", vipid = "" }
            };
            object[] result = new ReturnBusiness().ReturnMoney(pays, "0126010100001");

            Assert.True((bool)result[0], (string)result[1]);
            Assert.Equal(2500, (int)gatewayOrder(clientSn)["refunded"]);
            Assert.Equal(0, (int)State()["coupons"].Single()["useflag"]);
        }

        [Theory]
        [InlineData(EnumPaymentPlatForm.BYPay)]
        [InlineData(EnumPaymentPlatForm.LeShua)]
        public void LeShuaGateway_Pay_Query_Refund_SignedReplies(EnumPaymentPlatForm plat)
        {
            PaymentBusiness pay = UsePlatform(plat, "BYPay");
            CommBusiness.IsZMSelfService = true;

            PaymentResult paid = pay.PayBarcode("0126010100001", 1250, "134567890123456781", "测试门店", "WXZF", new ObservableCollection<t_sale_detail_Model>());
            Assert.True(paid.Success, paid.Message);
            Assert.Equal((int)EnumLeShuaQStatus.PayOK, paid.LeShuaOrderStatus);
            Assert.True(CommBusiness.WhechatPayCheckSignSuccess);
            Assert.Equal(paid.ClientSN, pay.GetClientSNNew());

            PaymentResult query = pay.Query(paid.OrderNo, paid.ClientSN);
            Assert.True(query.Success, query.Message);
            Assert.Equal("1250", query.Amount);
            Assert.Equal(1, pay.YunQuery(paid.ClientSN));

            Assert.True(pay.Refund(paid.OrderNo, paid.ClientSN, "1250", "03", "1250").Success);
            PaymentResult twice = pay.Refund(paid.OrderNo, paid.ClientSN, "1", "03", "1250");
            Assert.False(twice.Success);
            Assert.Contains("退款金额超出可退金额", twice.Message);
        }

        [Fact]
        public void LeShuaGateway_RefusedAndPending_PendingOrderClosed()
        {
            PaymentBusiness pay = UsePlatform(EnumPaymentPlatForm.BYPay, "BYPay");
            CommBusiness.IsZMSelfService = true;
            PaymentResult refused = pay.PayBarcode("0126010100002", 300, "134567890123456789", "测试门店", "WXZF");
            Assert.False(refused.Success);
            Assert.Contains("余额不足", refused.Message);

            PaymentResult pending = pay.PayBarcode("0126010100003", 300, "134567890123456788", "测试门店", "WXZF");
            Assert.True(pending.Success, pending.Message);
            Assert.Equal((int)EnumLeShuaQStatus.Paying, pending.LeShuaOrderStatus);
            PaymentResult closed = pay.Cancel(pending.OrderNo, pending.ClientSN);
            Assert.True(closed.Success, closed.Message);
            Assert.Equal(8, closed.LeShuaOrderStatus);
        }

        [Fact]
        public void IcbcTerminal_Pay_Refund_Refused()
        {
            string journal = System.IO.Path.GetTempFileName();
            Environment.SetEnvironmentVariable("ICBC_TRANS_JOURNAL", journal);
            try
            {
                PaymentBusiness pay = UsePlatform(EnumPaymentPlatForm.ICBCJJXF, "ICBC");
                PaymentResult paid = pay.PayBarcode("01260101000000011", 1250, "281234567890123451", "测试门店", "04");
                Assert.True(paid.Success, paid.Message);
                Assert.Equal(Constants.PAY_ALIPAY, paid.PayWay);

                Assert.True(pay.Refund(paid.OrderNo, paid.ClientSN, "1250", "04", "1250").Success);
                Assert.False(pay.Refund(paid.OrderNo, paid.ClientSN, "1", "04", "1250").Success);
                PaymentResult refused = pay.PayBarcode("0126010100002", 100, "134567890123456789", "测试门店", "03");
                Assert.False(refused.Success);
                Assert.Equal("insufficient balance", refused.Message);
            }
            finally
            {
                Environment.SetEnvironmentVariable("ICBC_TRANS_JOURNAL", null);
                System.IO.File.Delete(journal);
            }
        }

        [Fact]
        public void CcbTerminal_SignInAtLogin_Pay_RefundThroughReturnMoney()
        {
            using (StandIn terminal = new StandIn("ccb_terminal/ccb_ws.py"))
            {
                try
                {
                    SetParam(0, "CCBPayURL", "ws://127.0.0.1:" + terminal.Port, "");
                    Load(new { stores = new object[] { new { id = Sid, spid = Spid, account = "A001", code = "0001", name = "云端门店", status = 1, validtime = DateTime.Now.AddYears(1),
                        verlist = new[] { new { procode = "MIS20231028", status = 1 } } } } });
                    Assert.True(new LoginBusiness().OnLineLoginData(Newtonsoft.Json.Linq.JObject.Parse(ClientSynBusiness.LoginSystem("A001", "1001", "123")), false).Success);
                    Assert.True(CommBusiness.IsEnablePOSCCBPay);
                    LoginAndLoadSettings();

                    CCBWebSocketBusiness ccb = new CCBWebSocketBusiness();
                    PaymentResult paid = null;
                    for (DateTime until = DateTime.Now.AddSeconds(10); DateTime.Now < until; System.Threading.Thread.Sleep(100))
                    {
                        paid = ccb.Pay(new global::Models.DtoModels.CCBPayParmDto { trantp = "00", amount = "12.50", lqrpay = "6212345678901234561", platid = "01", merord = "M1" });
                        if (paid.Message != "终端未签到") break;
                    }
                    Assert.True(paid.Success, paid.Message);
                    Assert.False(string.IsNullOrEmpty(paid.PaymentNo));
                    PaymentResult refused = ccb.Pay(new global::Models.DtoModels.CCBPayParmDto { trantp = "00", amount = "3.00", lqrpay = "6212345678901234569", platid = "01", merord = "M2" });
                    Assert.False(refused.Success);
                    Assert.Equal("余额不足", refused.Message);

                    Exec("insert into t_bi_payway (payid, spid, code, name, status) values ('unionpay', @spid, '03', '银联', 1)", P("@spid", Spid));
                    ObservableCollection<t_sale_payway_Model> pays = new ObservableCollection<t_sale_payway_Model>
                    {
                        new t_sale_payway_Model { sid = Sid, spid = Spid, saleid = "S1", payid = "unionpay", payname = "银联", payamt = 12.5m, rramt = 12.5m, wxtrade = "M1" }
                    };
                    object[] back = new ReturnBusiness().ReturnMoney(pays, "0126010100001");
                    Assert.True((bool)back[0], (string)back[1]);
                    object[] again = new ReturnBusiness().ReturnMoney(pays, "0126010100001");
                    Assert.False((bool)again[0]);
                    Assert.Equal("退货金额超限", (string)again[1]);
                }
                finally
                {
                    CommBusiness.IsEnablePOSCCBPay = false;
                }
            }
        }

        [Fact]
        public void DingDingCanteen_CheckCard_ThenConsume()
        {
            SetParam(Sid, "dingdingIP", "127.0.0.1", Constants.SYS_PARAMETER);
            SetParam(Sid, "dingdingPort", gateway.Port.ToString(), Constants.SYS_PARAMETER);
            SetParam(Sid, "dingdingappSecret", Key, Constants.SYS_PARAMETER);
            LoginAndLoadSettings();
            CommBusiness.dingdingIP = CommBusiness.systemParam.dingdingIP;
            CommBusiness.dingdingPort = CommBusiness.systemParam.dingdingPort;
            CommBusiness.dingdingappSecret = CommBusiness.systemParam.dingdingappSecret;

            Assert.True(global::ComBusinessLayer.BaseBusiness.WechatPayBusiness.DingDingPayBusiness.UserCheck(gateway.Url + "/user?card=30001234").Success);
            Assert.Equal("U30001234", CommBusiness.dingdinguserId);
            BusunessResult bought = global::ComBusinessLayer.BaseBusiness.WechatPayBusiness.DingDingPayBusiness.UserBuy("0126010100001", "15.00");
            Assert.True(bought.Success, bought.Message);
            BusunessResult twice = global::ComBusinessLayer.BaseBusiness.WechatPayBusiness.DingDingPayBusiness.UserBuy("0126010100001", "15.00");
            Assert.False(twice.Success);
            Assert.Equal("重复消费", twice.Message);
        }

        [Fact]
        public void ECanteen_ConfigDownloadedStoredAndSavedBack_SMPartsBlocked()
        {
            LoginAndLoadSettings();
            Load(new { ecantong = new Dictionary<string, object> { { "01", new { ectcdkey = "CD-7788", ectmerchantId = "M3001", ectterminalId = "", ectsignkey = "", machno = "01" } } } });
            CMBPayBusiness.DownConfig();
            Assert.Equal("CD-7788", CMBPayBusiness.GetCDKey());
            Assert.Equal("M3001", DBBusiness.ParamBusiness.GetParameter(Sid, Constants.ECTmerchantId).value);
            Assert.False(CMBPayBusiness.CheckActive());

            Assert.True(CMBPayBusiness.SaveConfig().Success);
            Assert.Equal("CD-7788", (string)State()["ecantong"]["01"]["ectcdkey"]);
        }

        [Fact]
        public void YunMingMemberCode_DetectedAndPaid_NoBalanceRefused()
        {
            PaymentBusiness pay = UsePlatform(EnumPaymentPlatForm.MLYPay, "YM");
            SetParam(Sid, Constants.yunming20241105, "1", "");
            CommBusiness.yunming20241105 = "";
            CommBusiness.IsZMSelfService = true;
            try
            {
                ObservableCollection<t_sale_detail_Model> lines = new ObservableCollection<t_sale_detail_Model> { new t_sale_detail_Model { productname = "蛋糕", qty = 1 } };
                string code = "{\"phone\":\"13800000001\",\"nonce\":\"N0001\",\"timestamp\":\"" + DateTime.Now.ToString("yyyy-MM-dd") + "\",\"balance\":100}";
                Assert.Equal(Constants.yunming, pay.CheckPayWay(code));
                PaymentResult paid = pay.PayBarcode(pay.GetClientSNNew(), 1250, code, "测试门店", Constants.yunming, lines, 12.5m);
                Assert.True(paid.Success, paid.Message);
                Assert.Equal("N0001", paid.PaymentNo);

                PaymentResult refused = pay.PayBarcode(pay.GetClientSNNew(), 1250, code.Replace("13800000001", "13800000009"), "测试门店", Constants.yunming, lines, 12.5m);
                Assert.False(refused.Success);
                Assert.Equal("余额不足", refused.Message);
            }
            finally
            {
                CommBusiness.yunming20241105 = "0";
            }
        }

        private static string ChangDaCode(string member)
        {
            long expires = (long)(DateTime.UtcNow.AddMinutes(1) - new DateTime(1970, 1, 1)).TotalMilliseconds;
            return global::ComBusinessLayer.BaseBusiness.WechatPayBusiness.ChangDaVipPayBusiness.Encrypt("{\"code\":\"" + member + "\",\"timestamp\":" + expires + "}", AesKey, AesIv);
        }

        [Fact]
        public void ChangDaMemberCode_Paid_Pending_Refused_Refund_Cancel()
        {
            PaymentBusiness pay = UsePlatform(EnumPaymentPlatForm.MLYPay, "CDVIP");
            SetParam(Sid, Constants.CDVIP20241224, "1", "");
            CommBusiness.CDVIP20241224 = "";
            try
            {
                ObservableCollection<t_sale_detail_Model> lines = new ObservableCollection<t_sale_detail_Model> { new t_sale_detail_Model { productname = "蛋糕", qty = 2 } };
                PaymentResult paid = pay.PayBarcode("C0001", 2000, ChangDaCode("M1001"), "测试门店", Constants.cdvip, lines, 20m);
                Assert.True(paid.Success, paid.Message);
                Assert.Equal((int)EnumLeShuaQStatus.PayOK, pay.CDVIPQueryPayStatus("C0001").LeShuaOrderStatus);
                Assert.True(pay.CDVIPRefund("C0001", 5m).Success);
                Assert.False(pay.CDVIPCancelPay("C0001").Success);

                Assert.True(pay.PayBarcode("C0002", 800, ChangDaCode("M1008"), "测试门店", Constants.cdvip, lines, 8m).Success);
                Assert.Equal((int)EnumLeShuaQStatus.Paying, pay.CDVIPQueryPayStatus("C0002").LeShuaOrderStatus);
                Assert.True(pay.CDVIPCancelPay("C0002").Success);
                Assert.Equal(8, pay.CDVIPQueryPayStatus("C0002").LeShuaOrderStatus);

                PaymentResult refused = pay.PayBarcode("C0003", 800, ChangDaCode("M1009"), "测试门店", Constants.cdvip, lines, 8m);
                Assert.False(refused.Success);
                Assert.Equal(8, refused.LeShuaOrderStatus);
                Assert.Equal("会员余额不足", refused.Message);
            }
            finally
            {
                CommBusiness.CDVIP20241224 = "0";
            }
        }

        [Fact]
        public void LeTianOneCard_Consume_Query_ReversedByReturnMoney()
        {
            SetParam(Sid, "LeTianPayURL", gateway.Url + "/letian", Constants.SYS_CustomMadeParam);
            SetParam(Sid, "LeTianWaitTime", "10", Constants.SYS_CustomMadeParam);
            LoginAndLoadSettings();
            PaymentResult paid = global::ComBusinessLayer.BaseBusiness.WechatPayBusiness.LeTianPayBusiness.Pay(null, "0126010100001", "1850", "LT88001");
            Assert.True(paid.Success, paid.Message);
            Assert.True(global::ComBusinessLayer.BaseBusiness.WechatPayBusiness.LeTianPayBusiness.PayQuery(paid.ClientSNCheck).Success);
            PaymentResult refused = global::ComBusinessLayer.BaseBusiness.WechatPayBusiness.LeTianPayBusiness.Pay(null, "0126010100002", "100", "LT88009");
            Assert.False(refused.Success);
            Assert.Equal("卡余额不足", refused.Message);

            Exec("insert into t_bi_payway (payid, spid, code, name, status) values (@id, @spid, '21', '乐天卡', 1)", P("@id", Constants.PAY_LETIAN), P("@spid", Spid));
            ObservableCollection<t_sale_payway_Model> pays = new ObservableCollection<t_sale_payway_Model>
            {
                new t_sale_payway_Model { sid = Sid, spid = Spid, saleid = "S1", payid = Constants.PAY_LETIAN, payname = "乐天卡", payamt = 18.5m, rramt = 18.5m, wxclientid = paid.ClientSNCheck }
            };
            object[] back = new ReturnBusiness().ReturnMoney(pays, "0126010100001");
            Assert.True((bool)back[0], (string)back[1]);
            Assert.False(global::ComBusinessLayer.BaseBusiness.WechatPayBusiness.LeTianPayBusiness.PayQuery(paid.ClientSNCheck).Success);
        }

        [Fact]
        public void ZhengYuanCampusCard_StaleTokenRefetched_Pay_Refused_CorrectedByReturnMoney()
        {
            foreach (var setting in new Dictionary<string, string> { { "ZhengYuanPayURL", gateway.Url + "/zy" }, { "ZhengYuanAppID", "ZYAPP" },
                { "ZhengYuanAppSecret", Key }, { "ZhengYuanDealerNum", "D1" }, { "ZhengYuanDeviceNum", "DV1" } })
            {
                SetParam(Sid, setting.Key, setting.Value, Constants.SYS_CustomMadeParam);
            }
            LoginAndLoadSettings();
            CommBusiness.ZhengYuanToken = "stale";
            PaymentResult busy = global::ComBusinessLayer.BaseBusiness.WechatPayBusiness.ZhengYuanPayBusiness.Pay("0126010100001", "1250", "ZY1001", 0);
            Assert.False(busy.Success);
            Assert.Equal("网络繁忙，请等1秒后再操作", busy.Message);
            Assert.NotEqual("stale", CommBusiness.ZhengYuanToken);

            PaymentResult paid = global::ComBusinessLayer.BaseBusiness.WechatPayBusiness.ZhengYuanPayBusiness.Pay("0126010100001", "1250", "ZY1001", 0);
            Assert.True(paid.Success, paid.Message);
            PaymentResult refused = global::ComBusinessLayer.BaseBusiness.WechatPayBusiness.ZhengYuanPayBusiness.Pay("0126010100002", "100", "ZY1009", 0);
            Assert.False(refused.Success);
            Assert.Contains("账户余额不足", refused.Message);

            Exec("insert into t_bi_payway (payid, spid, code, name, status) values (@id, @spid, '22', '校园卡', 1)", P("@id", Constants.PAY_ZHENGYUANPAY), P("@spid", Spid));
            ObservableCollection<t_sale_payway_Model> pays = new ObservableCollection<t_sale_payway_Model>
            {
                new t_sale_payway_Model { sid = Sid, spid = Spid, saleid = "S1", payid = Constants.PAY_ZHENGYUANPAY, payname = "校园卡", payamt = 12.5m, rramt = 12.5m, wxtrade = paid.transRecId }
            };
            object[] back = new ReturnBusiness().ReturnMoney(pays, "0126010100001");
            Assert.True((bool)back[0], (string)back[1]);
            Assert.False((bool)new ReturnBusiness().ReturnMoney(pays, "0126010100001")[0]);
        }

        [Fact]
        public void ZhengYuanCampusCard_ReadThroughReader_PaysAccount_FrozenRefused_NoCard()
        {
            UseZhengYuanReader();
            try
            {
                Environment.SetEnvironmentVariable("ZYTK_STUB_CARD", "305419896");
                object[] card = (object[])global::ComBusinessLayer.BaseBusiness.WechatPayBusiness.ZhengYuanPayBusiness.ZhengYuanReadInfo().ArrayData;
                Assert.Equal(1, card[0]);
                Assert.Equal("305419896", card[1]);
                PaymentResult paid = global::ComBusinessLayer.BaseBusiness.WechatPayBusiness.ZhengYuanPayBusiness.Pay("0126010100003", "800", (string)card[1], (int)card[0]);
                Assert.True(paid.Success, paid.Message);
                Assert.Equal("305419896", (string)gatewayOrder(paid.transRecId, "/zhengyuan")["account"]);
                Assert.Equal("paid", (string)gatewayOrder(paid.transRecId, "/zhengyuan")["status"]);

                Environment.SetEnvironmentVariable("ZYTK_STUB_CARD", "305419898");
                card = (object[])global::ComBusinessLayer.BaseBusiness.WechatPayBusiness.ZhengYuanPayBusiness.ZhengYuanReadInfo().ArrayData;
                PaymentResult frozen = global::ComBusinessLayer.BaseBusiness.WechatPayBusiness.ZhengYuanPayBusiness.Pay("0126010100004", "800", (string)card[1], (int)card[0]);
                Assert.False(frozen.Success);
                Assert.Equal("卡户状态异常，不允许交易！", frozen.Message);

                Environment.SetEnvironmentVariable("ZYTK_STUB_CARD", null);
                Assert.False(global::ComBusinessLayer.BaseBusiness.WechatPayBusiness.ZhengYuanPayBusiness.ZhengYuanReadInfo().Success);
            }
            finally
            {
                Environment.SetEnvironmentVariable("ZYTK_STUB_CARD", null);
                global::ComBusinessLayer.BaseBusiness.WechatPayBusiness.ZhengYuanPayBusiness.ZhengYuanUnInit();
            }
        }

        [Fact]
        public void ZhengYuanCampusCard_ScannedQrDecodedToAccount_Pays_UnknownQrRefused()
        {
            UseZhengYuanReader();
            try
            {
                Environment.SetEnvironmentVariable("ZYTK_STUB_CARD", "305419896");
                Environment.SetEnvironmentVariable("ZYTK_STUB_QR", "ZYQR20240017.1765600000");
                object[] qr = (object[])global::ComBusinessLayer.BaseBusiness.WechatPayBusiness.ZhengYuanPayBusiness.ZhengYuanReadInfo().ArrayData;
                Assert.Equal(2, qr[0]);
                PaymentResult paid = global::ComBusinessLayer.BaseBusiness.WechatPayBusiness.ZhengYuanPayBusiness.Pay("0126010100005", "650", (string)qr[1], (int)qr[0]);
                Assert.True(paid.Success, paid.Message);
                Assert.Equal("20240017", (string)gatewayOrder(paid.transRecId, "/zhengyuan")["account"]);

                PaymentResult unknown = global::ComBusinessLayer.BaseBusiness.WechatPayBusiness.ZhengYuanPayBusiness.Pay("0126010100006", "650", "XQ20240017", 2);
                Assert.False(unknown.Success);
                Assert.Contains("二维码无效", unknown.Message);
            }
            finally
            {
                Environment.SetEnvironmentVariable("ZYTK_STUB_CARD", null);
                Environment.SetEnvironmentVariable("ZYTK_STUB_QR", null);
                global::ComBusinessLayer.BaseBusiness.WechatPayBusiness.ZhengYuanPayBusiness.ZhengYuanUnInit();
            }
        }

        [Fact]
        public void ZhengYuanCampusCard_ThirdPartySceneQr_PaysThroughQrTransaction_NoBalanceRefused()
        {
            UseZhengYuanReader();
            try
            {
                Environment.SetEnvironmentVariable("ZYTK_STUB_CARD", "305419896");
                Environment.SetEnvironmentVariable("ZYTK_STUB_QR", "ZYTP20240021.1765600000");
                object[] qr = (object[])global::ComBusinessLayer.BaseBusiness.WechatPayBusiness.ZhengYuanPayBusiness.ZhengYuanReadInfo().ArrayData;
                PaymentResult paid = global::ComBusinessLayer.BaseBusiness.WechatPayBusiness.ZhengYuanPayBusiness.Pay("0126010100007", "450", (string)qr[1], (int)qr[0]);
                Assert.True(paid.Success, paid.Message);
                Assert.Equal("第三方二维码交易成功", paid.Message);
                Assert.Equal("450", (string)gatewayOrder(paid.transRecId, "/zhengyuan")["amount"]);
                Assert.Equal(paid.ClientSNCheck, (string)gatewayOrder(paid.transRecId, "/zhengyuan")["other"]);

                PaymentResult refused = global::ComBusinessLayer.BaseBusiness.WechatPayBusiness.ZhengYuanPayBusiness.Pay("0126010100008", "450", "ZYTP20240029.1765600000", 2);
                Assert.False(refused.Success);
                Assert.Contains("账户余额不足", refused.Message);
            }
            finally
            {
                Environment.SetEnvironmentVariable("ZYTK_STUB_CARD", null);
                Environment.SetEnvironmentVariable("ZYTK_STUB_QR", null);
                global::ComBusinessLayer.BaseBusiness.WechatPayBusiness.ZhengYuanPayBusiness.ZhengYuanUnInit();
            }
        }

        private void UseZhengYuanReader()
        {
            foreach (var setting in new Dictionary<string, string> { { "ZhengYuanPayURL", gateway.Url + "/zy" }, { "ZhengYuanAppID", "ZYAPP" },
                { "ZhengYuanAppSecret", Key }, { "ZhengYuanDealerNum", "D1" }, { "ZhengYuanDeviceNum", "DV1" } })
            {
                SetParam(Sid, setting.Key, setting.Value, Constants.SYS_CustomMadeParam);
            }
            LoginAndLoadSettings();
            Assert.True(global::ComBusinessLayer.BaseBusiness.WechatPayBusiness.ZhengYuanPayBusiness.GetToken().Success);
            Assert.Equal(0, global::ComBusinessLayer.BaseBusiness.WechatPayBusiness.ZhengYuanPayBusiness.ZhengYuanInit());
        }

        [Fact]
        public void ShiXinTongCard_PaidGivesThePlatformBillNo_NoBalanceRefused()
        {
            UsePlatform(EnumPaymentPlatForm.Nothing, "ShiXinTong");
            BusunessResult paid = ShiXinTongPayBusiness.Pay("SX30001", "0126010100001", "12.50");
            Assert.True(paid.Success, paid.Message);
            Assert.Equal("1250", (string)gatewayOrder("0126010100001", "/ShiXinTong")["amount"]);
            Assert.Equal(gatewayOrder("0126010100001", "/ShiXinTong")["sn"].ToString(), paid.Data);
            BusunessResult refused = ShiXinTongPayBusiness.Pay("SX30009", "0126010100002", "3.00");
            Assert.False(refused.Success);
            Assert.Equal("余额不足", refused.Message);
        }

        private Newtonsoft.Json.Linq.JToken gatewayOrder(string clientSn, string prefix = "/MLY")
        {
            using (System.Net.WebClient client = new System.Net.WebClient())
            {
                return Newtonsoft.Json.Linq.JObject.Parse(client.DownloadString(gateway.Url + "/_stub/orders"))[prefix][clientSn];
            }
        }
    }
}
