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
    public class OrderTests : CloudDb
    {
        private static object MallOrder(string billid, string billno, int status)
        {
            return new
            {
                billid, billno, orderstatus = status, payoption = 1, deliveryfee = 3, createtime = DateTime.Now.AddMinutes(-5),
                detailList = new[] { new { productid = "P1", productname = "蛋糕", qty = 2, price = 20, sellprice = 20 } },
                payList = new[] { new { payid = "wxpay", payname = "微信", payamt = 43, billno, leshua_order_id = "W" + billno } }
            };
        }

        [Fact]
        public void MallOrders_Sync_Accept_SaveSaleAndReturnBills()
        {
            LoginAndLoadSettings();
            Load(new { mall = new[] { MallOrder("M1", "2601010001", 1), MallOrder("M2", "2601010002", 3) } });
            MallOrderBusiness mall = new MallOrderBusiness();

            mall.Syn();
            t_mall_order_master_Model order = mall.GetOrderList().Single();
            Assert.Equal("M1", order.billid);

            Assert.Equal(1, mall.AutoGenOrder(order));
            Assert.Equal((int)MallOrderStatus.WaitSure, (int)State()["mall"].First(o => (string)o["billid"] == "M1")["orderstatus"]);
            Assert.Equal(1, mall.getLocalBillCount("2601010001"));
            Assert.Equal(43m, Convert.ToDecimal(DbHelper.ExecuteScalar("select sum(rramt) from t_sale_detail where saleid = (select saleid from t_sale_master where mallbill = '2601010001')")));
            Assert.Equal(-2, mall.AutoGenOrder(order));

            Assert.Equal(1, mall.SaveReturnBill(order));
            Assert.Equal(1, mall.getReturnBillCount("2601010001"));
            JObject sales = (JObject)State()["sales"];
            Assert.Equal(2, sales.Count);
            Assert.Contains(sales.Properties(), s => (int)s.Value["master"]["billflag"] == 1 && (decimal)s.Value["master"]["amt"] == -43m);
        }

        [Fact]
        public void MallOrder_StatusChangedElsewhere_IsRefused()
        {
            LoginAndLoadSettings();
            Load(new { mall = new[] { MallOrder("M1", "2601010001", 1) } });
            MallOrderBusiness mall = new MallOrderBusiness();
            mall.Syn();
            t_mall_order_master_Model order = mall.GetOrderList().Single();
            order.orderstatus = 2;

            BusunessResult result = mall.UpdateStatus(order, (int)MallOrderStatus.PaySure);
            Assert.False(result.Success);
            Assert.Equal("订单[2601010001]状态已变更，请刷新", result.Message);
        }

        [Fact]
        public void MallOrder_AcceptedButDadaDispatchFailed_Retcode999_StillAccepted()
        {
            SetParam(Sid, "WXMALL_IsOtherPS", "1", Constants.SYS_PARAMETER);
            SetParam(Sid, "WXMALL_IsDaDaPS", "1", Constants.SYS_PARAMETER);
            SetParam(Sid, "WXMALL_IsDaDaPSDefault", "1", Constants.SYS_PARAMETER);
            LoginAndLoadSettings();
            Load(new { mall = new[] { MallOrder("M1", "2601010001", 1) } });
            MallOrderBusiness mall = new MallOrderBusiness();
            mall.Syn();

            BusunessResult result = mall.UpdateStatus(mall.GetOrderList().Single(), (int)MallOrderStatus.WaitSure);
            Assert.True(result.Success, result.Message);
            Assert.Equal("达达下单失败：未设置城市编码", result.Data2);
            Assert.Equal((int)MallOrderStatus.WaitSure, ((t_mall_order_master_Model)result.Data).orderstatus);
            Assert.Equal("DADA", (string)State()["requests"].Last()["form"]["deliverycode"]);
        }

        private TakeOutBusiness TakeOutAccount(string pwd)
        {
            LoginAndLoadSettings();
            SetParam(Sid, Constants.TakeOutID, "1001", Constants.SYS_PARAMETER);
            SetParam(Sid, Constants.TakeOutPWD, pwd, Constants.SYS_PARAMETER);
            Load(new
            {
                takeoutaccounts = new[] { new { account = "A001", id = "1001", pwd = "p1", elmtoken = "E1", meituantoken = "", jdtoken = "",
                    stores = new Dictionary<string, string> { { "1", "休息中" }, { "2", "休息中" }, { "3", "休息中" }, { "5", "休息中" } } } },
                takeout = new[] { new { orderid = "O1", orderview = "T26010001", takeout = 1, orderstatus = 0, paytype = 0, deliverfee = 5, sid = "1001",
                    detail = new[] { new { code = "P1", name = "宫保鸡丁", qty = 2, price = 28 } } } }
            });
            TakeOutBusiness takeout = new TakeOutBusiness();
            Assert.True(takeout.QueryAccount("A001", Sid).Success);
            return takeout;
        }

        [Fact]
        public void TakeOut_OpenStore_Sync_Accept_SaveSaleAndReturnBills()
        {
            TakeOutBusiness takeout = TakeOutAccount("p1");
            Assert.Equal(0, takeout.GetTakeOutStatus().iRetValue);
            Assert.True(takeout.OpenStore().Success);
            Assert.Equal(1, takeout.GetTakeOutStatus().iRetValue);

            takeout.Syn();
            t_takeout_order_master_Model order = takeout.GetOrderList().Single();
            Assert.Equal(1, takeout.AutoGenOrder(order));
            Assert.Equal(12, (int)State()["takeout"].Single()["orderstatus"]);
            Assert.Equal(1, takeout.getLocalBillCount("T26010001"));
            Assert.Equal(61m, Convert.ToDecimal(DbHelper.ExecuteScalar("select sum(payamt) from t_sale_payway where saleid = (select saleid from t_sale_master where mallbill = 'T26010001')")));
            Assert.Equal(-2, takeout.AutoGenOrder(order));

            Assert.True(takeout.CancelOrder(order, "顾客取消").Success);
            Assert.Equal(1, takeout.SaveReturnBill(order));
            Assert.Equal(1, takeout.getReturnBillCount("T26010001"));
        }

        [Fact]
        public void TakeOut_ConfirmFailsAfterLocalBillSaved_ReportsFailure_RetryDoesNotSaveTwice()
        {
            TakeOutBusiness takeout = TakeOutAccount("p1");
            takeout.Syn();
            t_takeout_order_master_Model order = takeout.GetOrderList().Single();
            Post("/_stub/drop", "{\"path\": \"/orderConfirm.do\", \"times\": 1}");

            Assert.Equal(-1, takeout.AutoGenOrder(order));
            Assert.Equal(0, (int)State()["takeout"].Single()["orderstatus"]);
            Assert.Equal(1, takeout.getLocalBillCount("T26010001"));
            Assert.Equal(-2, takeout.AutoGenOrder(order));
            Assert.Equal(1, takeout.getLocalBillCount("T26010001"));
        }

        [Fact]
        public void TakeOut_WrongPassword_IsRefused()
        {
            BusunessResult status = TakeOutAccount("bad").GetTakeOutStatus();
            Assert.False(status.Success);
            Assert.Equal("外卖账号或密码错误", status.Message);
        }
    }
}
