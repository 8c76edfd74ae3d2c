using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using global::SeviceLayer.DbService;
using Enterprise.Tests.CloudSync;
using Enterprise.Tests.DralaLio;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.ComBusiness
{
    /// <summary>
    /// The sale bill, line and payway members of IMasterDBBusiness / IDetailBusiness / IPayBusiness as a till uses them.
    /// </summary>
    public class SaleBillWholeTests : ComBusinessDb
    {
        private readonly MasterDBBusiness masterDB = new MasterDBBusiness();
        private readonly DetailBusiness detailBusiness = new DetailBusiness();
        private readonly PayBusiness payBusiness = new PayBusiness();

        public SaleBillWholeTests()
        {
            SaleBillData.Seed();
        }

        [Fact]
        public void HangBill_TakeItBackIntoTheCart_ThenPay()
        {
            t_sale_master_Model hung = masterDB.RefreshMaster();
            List<t_sale_detail_Model> lines = SaleBillData.Cart(hung.saleid, "6901234567892", 3, "6901234567908", 1);
            hung = masterDB.RefreshMasterAmount(hung, lines);
            Assert.NotNull(masterDB.RegisterMaster(hung, hung.billno, DateTime.Now));
            Assert.Equal(1, masterDB.GetGDCount());
            Assert.Equal(1, masterDB.GetLoginUserGDCount());
            t_sale_master_Model listed = masterDB.GetRegisterMasterList().Single();
            Assert.Equal(11.5m, listed.amt);
            Assert.Null(masterDB.CheckMaster());    // the hung lines are not an unfinished cart

            t_sale_master_Model cart = masterDB.RefreshMaster();
            Assert.True(masterDB.RegisterQD(listed.id));
            Assert.Equal(0, masterDB.GetGDCount());
            Assert.True(detailBusiness.DetailTurnRegister(cart.saleid, listed.saleid));
            Assert.True(masterDB.delMaster(listed.id));
            Assert.False(masterDB.RegisterQD(listed.id));
            Assert.Equal(cart.saleid, masterDB.CheckMaster().saleid);

            List<t_sale_detail_Model> taken = detailBusiness.GetdetaillistBysaleid<t_sale_detail_Model>(cart.saleid);
            Assert.Equal(new[] { 6m, 5.5m }, taken.Select(c => c.rramt).ToArray());
            cart = masterDB.RefreshMasterAmount(cart, taken);
            ObservableCollection<t_sale_payway_Model> pays = payBusiness.InsertSalePaywayList(null, SaleBillData.Payway(Constants.PAY_CASH), cart.saleid, 0, cart.amt);
            Assert.True(payBusiness.SavePayInfo(cart, new ObservableCollection<t_sale_detail_Model>(taken), pays));
            Assert.Equal(cart.saleid, masterDB.GetLastedSaleBill().saleid);
            Assert.True(masterDB.CheckDuplicateBillNo(cart.billno));
            Assert.Single(masterDB.GetCanRetBillDT().Rows);
        }

        [Fact]
        public void DeleteSalesOfAProduct_MastersAndPaywaysFollow()
        {
            t_sale_master_Model mixed = SaleBillData.Sale("6901234567892", 3, "6901234567908", 1);        // 6 + 5.5
            t_sale_master_Model only = SaleBillData.Sale("6901234567892", 2);                              // 4
            DateTime start = DateTime.Now.AddHours(-1), end = DateTime.Now.AddHours(1);

            Assert.Equal(2, masterDB.GetDeleteSaleByProductCount(start, end, "P2"));
            DataTable rows = masterDB.GetDeleteSaleByProductData(start, end, "P2");
            Assert.Equal(2, rows.Rows.Count);
            foreach (DataRow row in rows.Rows)
            {
                string saleid = row["saleid"].ToString();
                decimal rramt = Convert.ToDecimal(row["rramt"]);
                detailBusiness.DeleteDetailsByProduct(saleid, "P2");
                if (detailBusiness.GetdetaillistBysaleid<t_sale_detail_Model>(saleid).Count == 0)
                {
                    Assert.True(masterDB.DeleteSale(saleid));
                    continue;
                }
                Assert.True(masterDB.UpdateMasterByDeleteSaleByProduct(saleid, rramt));
                t_sale_payway_Model pay = payBusiness.GetsalePaywaylistBysaleid<t_sale_payway_Model>(saleid).First();
                Assert.True(payBusiness.UpdatePaywayByDeleteSaleByProduct(pay.id, rramt));
            }

            Assert.Equal(0, masterDB.GetDeleteSaleByProductCount(start, end, "P2"));
            t_sale_master_Model left = masterDB.GetSaleMasterBySaleID(mixed.saleid);
            Assert.Equal(new[] { 5.5m, 5.5m, 5.5m, 1 }, new[] { left.amt, left.retailamt, left.payment, left.deailcount });
            Assert.Equal(5.5m, payBusiness.GetsalePaywaylistBysaleid<t_sale_payway_Model>(mixed.saleid).Single().rramt);
            Assert.Null(masterDB.GetSaleMasterBySaleID(only.saleid));
            Assert.Empty(payBusiness.GetsalePaywaylistBysaleid<t_sale_payway_Model>(only.saleid));
        }

        [Fact]
        public void SaleMonitor_KeepsTheActionWithItsLines()
        {
            t_sale_master_Model master = SaleBillData.Sale("6901234567892", 3, "6901234567908", 1);
            List<t_sale_detail_Model> lines = detailBusiness.GetdetaillistBysaleid<t_sale_detail_Model>(master.saleid);

            payBusiness.SaveMonitor(EnumMonitroType.ProdDelete, master, lines[0]);
            payBusiness.SaveMonitor(EnumMonitroType.BillDelete, master, lines);

            List<t_sale_monitor_master_Model> monitors = DbHelper.ExecuteList<t_sale_monitor_master_Model>("select * from t_sale_monitor_master order by id", null);
            Assert.Equal(new[] { 2, 5 }, monitors.Select(c => c.opertype).ToArray());
            Assert.All(monitors, c => Assert.Equal(master.billno, c.billno));
            List<t_sale_monitor_detail_Model> sent = detailBusiness.GetUploadMonitorDetail(string.Join(",", monitors.Select(c => c.monitorid)));
            Assert.Equal(new[] { "P2", "P2", "P3" }, sent.Select(c => c.productid).ToArray());
            Assert.Equal(3m, sent[0].qty);
        }

        [Fact]
        public void Payways_ReturnList_RefundCalculation_RemoveAndReplace()
        {
            Assert.Equal(new[] { Constants.PAY_CASH, Constants.PAY_BANKCARD }, payBusiness.GetReturnPayWayList().Select(c => c.payid).ToArray());

            t_sale_master_Model ret = masterDB.RefreshMaster();
            ret.amt = -11.5m;
            ret.Dueinamt = -11.5m;
            ObservableCollection<PaywayinfoModel> payways = new ObservableCollection<PaywayinfoModel>(payBusiness.GetReturnPayWayList());
            payBusiness.RetPayCalculation(ret, payways, "20");    // no more than is owed back
            Assert.Equal(new[] { -11.5m, -11.5m, 0m }, new[] { payways[0].rramt, ret.payment, ret.Dueinamt });

            t_sale_master_Model sale = SaleBillData.Sale("6901234567892", 3);
            ObservableCollection<t_sale_payway_Model> pays = payBusiness.InsertSalePaywayList(null, SaleBillData.Payway(Constants.PAY_CASH), sale.saleid, 0, 2);
            pays = payBusiness.InsertSalePaywayList(pays, SaleBillData.Payway(Constants.PAY_WECHAT), sale.saleid, 0, 4);
            sale.payment = 6;
            pays = payBusiness.RemoveSalePayway(sale, pays, SaleBillData.Payway(Constants.PAY_WECHAT));
            Assert.Equal(new[] { 2m, 4m }, new[] { sale.payment, sale.Dueinamt });

            pays = payBusiness.InsertSalePaywayList(pays, SaleBillData.Payway(Constants.PAY_CASH), sale.saleid, 0, 4);
            Assert.True(payBusiness.Replacepaywaylist(pays));
            Assert.Equal(new[] { 2m, 4m }, payBusiness.GetsalePaywaylistBysaleid<t_sale_payway_Model>(sale.saleid).Select(c => c.rramt).ToArray());
            t_sale_payway_Model merged = payBusiness.GetPrnPreviewSalePaywaylist<t_sale_payway_Model>(sale.saleid).Single();
            Assert.Equal(6m, merged.rramt);
        }

        [Fact]
        public void DayLimit_SoldOutForTheMemberOnly()
        {
            Exec("insert into t_vip_daysum_limitsale (spid, sid, bsid, billid, vipid, productid, daylimitnum, alllimitnum, daylimitednum, alllimitednum, limitlastsaledate, operid, opername) values (@spid, @sid, 1, 'MB1', 'V1', 'P2', 5, 0, 5, 5, @today, 'U1', '张三')",
                P("@spid", Spid), P("@sid", Sid), P("@today", DateTime.Now));
            List<t_mp_pt_detail_Model> prom = new List<t_mp_pt_detail_Model> { new t_mp_pt_detail_Model { mbillid = "MB1", productid = "P2", productname = "矿泉水", daylimitnum = 5 } };

            BusunessResult full = masterDB.CheckDayLimitNums(prom, 2, "V1");
            Assert.False(full.Success);
            Assert.Equal("矿泉水今日限量已售完", full.Message);
            Assert.True(masterDB.CheckDayLimitNums(prom, 2, "V2").Success);
        }

        [Fact]
        public void PayQRCode_ScansBackToItsText()
        {
            payBusiness.CreateQRCode("https://pay.example/q/0126121300001");
            using (Bitmap image = new Bitmap(PayBusiness.QRCodeFile))
            {
                ZXing.Result read = new ZXing.BarcodeReader().Decode(image);
                Assert.Equal("https://pay.example/q/0126121300001", read.Text);
            }
        }
    }

    /// <summary>
    /// Sales uploaded to the cloud stand-in, then looked up, refunded from and cut by product there.
    /// </summary>
    public class SaleBillServerTests : CloudDb
    {
        [Fact]
        public void ServerBills_LookedUp_ForRefund_AndCutByProduct()
        {
            SaleBillData.Seed();
            t_sale_master_Model sale = SaleBillData.Sale("6901234567892", 3, "6901234567908", 1);
            new PayBusiness().UploadSaleBill(false);
            MasterDBBusiness masterDB = new MasterDBBusiness();

            Assert.Equal(sale.saleid, masterDB.GetServerSaleMasterByBillNo(sale.billno).saleid);
            BusunessResult refund = masterDB.GetServerSaleMasterForRefund(sale.billno);
            Assert.True(refund.Success, refund.Message);
            Assert.Equal(11.5m, ((t_sale_master_Model)refund.ArrayData[0]).amt);
            Assert.Equal(2, ((List<t_sale_detail_Model>)refund.ArrayData[1]).Count);
            Assert.Single((List<t_sale_master_Model>)masterDB.GetRefundMasterFromServer(sale.billno, true, 0).ArrayData[0]);
            Assert.Single((List<t_sale_master_Model>)masterDB.GetServerCanReturnBill().Data);
            Assert.Single((List<t_sale_payway_Model>)new PayBusiness().GetServerSalePayWayBySaleID(sale.saleid).Data);
            Assert.False(masterDB.GetServerSaleMasterForRefund("nosuchbill").Success);

            BusunessResult cut = masterDB.DeleteServerSaleByProductData(DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1), "P2");
            Assert.True(cut.Success, cut.Message);
            Assert.Equal(1, cut.iRetValue);
            Assert.Equal(5.5m, (decimal)State()["sales"][sale.saleid]["master"]["amt"]);
            Assert.Single((List<t_sale_detail_Model>)new DetailBusiness().GetServerDetailBySaleID(sale.saleid).Data);
        }
    }

    /// <summary>
    /// WeChat face-code and VHK cloud pay through stubs/pay_gateways, the CCB terminal through stubs/ccb_terminal.
    /// </summary>
    public class SaleBillPlatformPayTests : ComBusinessDb
    {
        [Fact]
        public void FaceCode_Vhk_AndCcbTerminal_GiveOnePaidLine()
        {
            SaleBillData.Seed();
            PayBusiness payBusiness = new PayBusiness();
            t_sale_master_Model master = new MasterDBBusiness().RefreshMaster();
            master.amt = master.Dueinamt = 12.5m;
            using (StandIn gateway = new StandIn("pay_gateways/pay.py"))
            using (StandIn terminal = new StandIn("ccb_terminal/ccb_ws.py"))
            {
                SetParam(0, "WXPayURL", gateway.Url + "/WX", "");
                SetParam(0, "CloudQuickPayURL", gateway.Url + "/CloudQuick", "");
                SetParam(0, "CCBPayURL", "ws://127.0.0.1:" + terminal.Port, "");

                object[] face = payBusiness.WXDerectOnlinePay(Constants.PAY_WECHAT, "134567890123456781", master);
                Assert.True(((PaymentResult)face[0]).Success, ((PaymentResult)face[0]).Message);
                t_sale_payway_Model line = ((ObservableCollection<t_sale_payway_Model>)face[1]).Single();
                Assert.Equal(new object[] { Constants.PAY_WECHAT, 12.5m, 1 }, new object[] { line.payid, line.rramt, line.onlinepayokflag });
                Assert.False(string.IsNullOrEmpty(line.wxtrade));
                Assert.Equal(new[] { 12.5m, 0m }, new[] { master.payment, master.Dueinamt });
                t_sale_master_Model other = new MasterDBBusiness().RefreshMaster();
                other.Dueinamt = 3m;
                Assert.Empty((ObservableCollection<t_sale_payway_Model>)payBusiness.WXDerectOnlinePay(Constants.PAY_WECHAT, "134567890123456789", other)[1]);

                master = new MasterDBBusiness().RefreshMaster();
                master.amt = master.Dueinamt = 12.5m;
                Assert.Single((ObservableCollection<t_sale_payway_Model>)payBusiness.VHKOnlinePay(1, Constants.PAY_WECHAT, "134567890123456782", master)[1]);
                master = new MasterDBBusiness().RefreshMaster();
                master.amt = master.Dueinamt = 12.5m;

                new CCBWebSocketBusiness().Sign();    // answered later: the payment waits for it
                object[] ccb = null;
                for (DateTime until = DateTime.Now.AddSeconds(10); DateTime.Now < until; System.Threading.Thread.Sleep(100))
                {
                    ccb = payBusiness.CCBPay(null, Constants.PAY_BANKCARD, "6212345678901234561", master);
                    if (((PaymentResult)ccb[0]).Message != "终端未签到") break;
                }
                Assert.True(((PaymentResult)ccb[0]).Success, ((PaymentResult)ccb[0]).Message);
                Assert.Equal(12.5m, ((ObservableCollection<t_sale_payway_Model>)ccb[1]).Single().rramt);
            }
        }

        /// <summary>004's barcodeSaveBill saves what DingDingPay (PaidResult) and the card terminal return: one row, paid.</summary>
        [Fact]
        public void DingDing_AndCardTerminal_SaveTheBillWithOnePaymentRow()
        {
            SaleBillData.Seed();
            PayBusiness payBusiness = new PayBusiness();
            CommBusiness.LANNEDEXPosserialPort = null;
            var driver = new global::ComBusinessLayer.BaseBusiness.DevBusiness.LANNEDEXPosBusiness();
            using (Receipts.DeviceStandIn terminal = Receipts.DeviceStandIn.Serial("COM3", " lannedex 5000"))
            {
                Assert.True(driver.OpenLANNEDEXPosDev(terminal.Port, "9600"));
                foreach (Func<t_sale_master_Model, object[]> pay in new Func<t_sale_master_Model, object[]>[] {
                    m => payBusiness.DingDingPay(Constants.PAY_DINGDINGPAY, "D001", m, m.Dueinamt),
                    m => payBusiness.LANNEDEXConsumerMachinePay(driver, Constants.PAY_CONSUMEMACHINE, m) })
                {
                    t_sale_master_Model master = new MasterDBBusiness().RefreshMaster();
                    master.amt = 10.7m;
                    System.Threading.Tasks.Task<object[]> paying = System.Threading.Tasks.Task.Run(() => pay(master));
                    Assert.True(paying.Wait(5000), terminal.Transcript);
                    t_sale_master_Model paid = (t_sale_master_Model)paying.Result[2];
                    Assert.Equal(0m, paid.Dueinamt);    // so Overpay adds no second row
                    Assert.True(payBusiness.SavePayInfo(paid, null, (ObservableCollection<t_sale_payway_Model>)paying.Result[1]));
                    Assert.Equal(10.7m, Assert.Single(payBusiness.GetsalePaywaylistBysaleid<t_sale_payway_Model>(master.saleid)).payamt);
                    Assert.Equal(10.7m, Convert.ToDecimal(DbHelper.ExecuteScalar("select payment from t_sale_master where saleid = @saleid", new { master.saleid })));
                }
                driver.CloseLANNEDEXPosDev();
                CommBusiness.LANNEDEXPosserialPort = null;
            }
        }
    }

    /// <summary>
    /// Payways, products and the cashier's login shared by the sale bill tests.
    /// </summary>
    internal static class SaleBillData
    {
        private static readonly Action<string, object[]> exec = (sql, ps) => DbHelper.ExecuteSql(sql, ps.Select((v, i) => new System.Data.SQLite.SQLiteParameter("@p" + i, v)).ToArray());

        public static void Seed()
        {
            foreach (string[] p in new[] { new[] { "01", "现金", "1" }, new[] { "03", "微信", "0" }, new[] { "06", "银联卡", "0" } })
            {
                exec("insert into t_bi_payway (spid, code, name, payid, rate, status, stopflag, isort, changeflag) values (100, @p0, @p1, @p0, 1, 1, 0, @p0, @p2)", p);
            }
            exec("insert into t_bi_product (productid, spid, code, barcode, name, typeid, unit, sellprice, status, sellflag) values ('P2', 100, '200001', '6901234567892', '矿泉水', 'T1', '瓶', 2, 1, 1)", new object[0]);
            exec("insert into t_bi_product (productid, spid, code, barcode, name, typeid, unit, sellprice, status, sellflag) values ('P3', 100, '200002', '6901234567908', '面包', 'T1', '个', 5.5, 1, 1)", new object[0]);
            BusunessResult login = new LoginBusiness().OffLineLoginData("A001", "1001", "123");
            DBBusiness.ParamBusiness.InitParameter((sys_store_Model)login.ArrayData[0], (sys_user_Model)login.ArrayData[1]);
        }

        public static PaywayinfoModel Payway(string payid)
        {
            return new PayBusiness().GetPaywayinfolistByPayID<PaywayinfoModel>(payid);
        }

        /// <summary>
        /// Lines for the cart saleid: (barcode, qty) pairs, as scanned.
        /// </summary>
        public static List<t_sale_detail_Model> Cart(string saleid, params object[] scans)
        {
            DetailBusiness detailBusiness = new DetailBusiness();
            List<t_sale_detail_Model> lines = new List<t_sale_detail_Model>();
            for (int i = 0; i < scans.Length; i += 2)
            {
                t_sale_detail_Model line = detailBusiness.ProductModelChangeDetail(new BarCodeBusiness().GetProductModel((string)scans[i]));
                line.saleid = saleid;
                line.qty = Convert.ToDecimal(scans[i + 1]);
                lines.Add(detailBusiness.DetailCalc(line));
            }
            Assert.True(detailBusiness.InsertDetail(new ObservableCollection<t_sale_detail_Model>(lines)));
            return lines;
        }

        /// <summary>
        /// A sale of the scanned lines paid in cash and saved.
        /// </summary>
        public static t_sale_master_Model Sale(params object[] scans)
        {
            MasterDBBusiness masterDB = new MasterDBBusiness();
            PayBusiness payBusiness = new PayBusiness();
            t_sale_master_Model master = masterDB.RefreshMaster();
            List<t_sale_detail_Model> lines = Cart(master.saleid, scans);
            master = masterDB.RefreshMasterAmount(master, lines);
            ObservableCollection<t_sale_payway_Model> pays = payBusiness.InsertSalePaywayList(null, Payway(Constants.PAY_CASH), master.saleid, 0, master.amt);
            master.payment = master.amt;
            Assert.True(payBusiness.SavePayInfo(master, new ObservableCollection<t_sale_detail_Model>(lines), pays));
            return master;
        }
    }
}
