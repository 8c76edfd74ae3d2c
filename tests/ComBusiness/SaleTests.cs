using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using global::SeviceLayer.DbService;
using Xunit;

namespace Enterprise.Tests.ComBusiness
{
    public class SaleTests : ComBusinessDb
    {
        public SaleTests()
        {
            Exec("insert into t_bi_payway (spid, code, name, payid, rate, status, stopflag, isort, changeflag, pointflag) values (@spid, '01', '现金', '01', 1, 1, 0, 1, 1, 1)", P("@spid", Spid));
            Exec("insert into t_bi_payway (spid, code, name, payid, rate, status, stopflag, isort, changeflag, pointflag) values (@spid, '03', '微信', '03', 1, 1, 0, 2, 0, 1)", P("@spid", Spid));
            AddProduct("P2", "200001", "6901234567892", "矿泉水", 2m);
            AddProduct("P3", "200002", "6901234567908", "面包", 5.5m);
            SetParam(Sid, "AmountHandle", "4", Constants.SYS_PARAMETER);    // 抹角
            SetParam(Sid, "PrnWordWidth", "32", Constants.SYS_PRNPARAM);
            LoginAndLoadSettings();
        }

        /// <summary>
        /// Scan two products, total with rounding, pay cash with change, save: the way the till runs a sale.
        /// </summary>
        private static t_sale_master_Model MakeSale(out ObservableCollection<t_sale_detail_Model> lines, out ObservableCollection<t_sale_payway_Model> pays)
        {
            MasterDBBusiness masterDB = new MasterDBBusiness();
            DetailBusiness detailBusiness = new DetailBusiness();
            PayBusiness payBusiness = new PayBusiness();
            t_sale_master_Model master = masterDB.RefreshMaster();
            lines = new ObservableCollection<t_sale_detail_Model>();
            foreach (string barcode in new[] { "6901234567892", "6901234567908" })
            {
                t_sale_detail_Model line = detailBusiness.ProductModelChangeDetail(new BarCodeBusiness().GetProductModel(barcode));
                line.saleid = master.saleid;
                lines.Add(line);
            }
            lines[0].qty = 3;
            lines[0] = detailBusiness.DetailCalc(lines[0]);
            Assert.True(detailBusiness.InsertDetail(lines));

            master = masterDB.RefreshMasterAmount(master, lines.ToList());
            pays = new ObservableCollection<t_sale_payway_Model>();
            BusunessResult calc = payBusiness.MasterCalc(master, pays);
            master = (t_sale_master_Model)calc.ArrayData[0];
            pays = (ObservableCollection<t_sale_payway_Model>)calc.ArrayData[1];

            ObservableCollection<PaywayinfoModel> payways = payBusiness.GetPaywayinfolist();
            payways.First(c => c.payid == Constants.PAY_CASH).IsSelected = true;
            object[] paid = payBusiness.PayCalculation(master, payways, "20");
            master = (t_sale_master_Model)paid[0];
            PaywayinfoModel cash = payways.First(c => c.IsSelected);
            pays = payBusiness.InsertSalePaywayList(pays, cash, master.saleid, master.change, cash.payamt);
            Assert.Equal(0m, master.Dueinamt);
            Assert.True(payBusiness.SavePayInfo(master, lines, pays));
            return master;
        }

        [Fact]
        public void Sale_TwoLines_CashWithChange_IsSavedWithTotalsAndPayways()
        {
            ObservableCollection<t_sale_detail_Model> lines;
            ObservableCollection<t_sale_payway_Model> pays;
            t_sale_master_Model master = MakeSale(out lines, out pays);

            t_sale_master_Model saved = new MasterDBBusiness().GetSaleMasterByBillNo(master.billno);
            Assert.NotNull(saved);
            Assert.Equal(1, saved.status);
            Assert.Equal(11.5m, saved.amt);          // 3 × 2 + 5.5
            Assert.Equal(0.5m, saved.RemoveZero);    // 抹角 leaves 11
            Assert.Equal(9m, saved.change);          // 20 paid for the 11 due
            Assert.StartsWith("01" + DateTime.Now.ToString("yyMMdd"), saved.billno);

            List<t_sale_detail_Model> savedLines = new DetailBusiness().GetdetaillistBysaleid<t_sale_detail_Model>(saved.saleid);
            Assert.Equal(new[] { 6m, 5.5m }, savedLines.Select(c => c.rramt).ToArray());
            List<t_sale_payway_Model> savedPays = new PayBusiness().GetsalePaywaylistBysaleid<t_sale_payway_Model>(saved.saleid);
            Assert.Equal(new[] { Constants.PAY_REMOVEZERO, Constants.PAY_CASH }, savedPays.Select(c => c.payid).ToArray());
            Assert.Equal(11.5m, savedPays.Sum(c => c.rramt));
            Assert.Null(new MasterDBBusiness().CheckMaster());                    // nothing left open
            Assert.Equal(1, new MasterDBBusiness().GetNeedUpLoadCount());
        }

        [Fact]
        public void ReturnBill_NegatesTheSale_AndKeepsTheLinkToIt()
        {
            ObservableCollection<t_sale_detail_Model> lines;
            ObservableCollection<t_sale_payway_Model> pays;
            t_sale_master_Model sale = MakeSale(out lines, out pays);
            t_sale_master_Model saved = new MasterDBBusiness().GetSaleMasterByBillNo(sale.billno);
            ObservableCollection<t_sale_detail_Model> returnLines = new ObservableCollection<t_sale_detail_Model>(new DetailBusiness().GetdetaillistBysaleid<t_sale_detail_Model>(saved.saleid));
            ObservableCollection<t_sale_payway_Model> returnPays = new ObservableCollection<t_sale_payway_Model>(new PayBusiness().GetsalePaywaylistBysaleid<t_sale_payway_Model>(saved.saleid));

            object[] result = new ReturnBusiness().Returninfo(saved, returnLines, returnPays, "");
            Assert.True((bool)result[0], (string)result[4]);

            t_sale_master_Model ret = new MasterDBBusiness().GetSaleMasterBySaleID(saved.saleid);
            Assert.NotEqual(sale.saleid, ret.saleid);
            Assert.Equal(sale.billno, ret.returnbillno);
            Assert.Equal(-11.5m, ret.amt);
            Assert.Equal(1, ret.billflag);                      // every line returned
            List<t_sale_detail_Model> retLines = new DetailBusiness().GetdetaillistBysaleid<t_sale_detail_Model>(ret.saleid);
            Assert.Equal(new[] { -3m, -1m }, retLines.Select(c => c.qty).ToArray());
            Assert.All(retLines, c => Assert.Equal(2, c.presentflag));
            List<t_sale_payway_Model> retPays = new PayBusiness().GetsalePaywaylistBysaleid<t_sale_payway_Model>(ret.saleid);
            Assert.Equal(-11.5m, retPays.Sum(c => c.rramt));
            Assert.Equal(2, Convert.ToInt32(DbHelper.ExecuteScalar("select count(1) from t_sale_master")));
        }

        [Fact]
        public void EmptyBill_HasNothingToPay_AndIsNotSaved()
        {
            t_sale_master_Model master = new MasterDBBusiness().RefreshMaster();
            master = new MasterDBBusiness().RefreshMasterAmount(master, new List<t_sale_detail_Model>());
            Assert.Equal(0m, master.amt);
            Assert.Equal(0m, new PayBusiness().GetDueinamt(master, Constants.PAY_CASH));
            Assert.Null(new MasterDBBusiness().CheckMaster());
            Assert.False(new PayBusiness().SavePayInfo(null, null, null));
        }

        [Fact]
        public void HandOver_SumsTheShiftByPayway_SavesIt_AndGivesPrintLines()
        {
            Assert.Equal(1, new LoginBusiness().CheckAfterHandOverFirstLoginTime(CommBusiness.systemParam.StoreInfo, CommBusiness.systemParam.SysUserModel));
            ObservableCollection<t_sale_detail_Model> lines;
            ObservableCollection<t_sale_payway_Model> pays;
            MakeSale(out lines, out pays);
            MakeSale(out lines, out pays);

            t_sale_jkd_Model info = HandOverBusiness.InitJKD();
            var flows = new ObservableCollection<t_sale_jkd_detail_Model>();
            HandOverBusiness.SetJKDData(info, flows);
            Assert.Equal(2, info.salecnt);
            t_sale_jkd_detail_Model cash = Assert.Single(flows);
            Assert.Equal(Constants.PAY_CASH, cash.paywayid);
            Assert.Equal(22m, cash.saleamt);                  // 11 cash on each bill, the cut-off halves are not money taken
            Assert.Equal(22m, info.saleamt);
            Assert.StartsWith("CC0001" + "01", info.flowno);

            List<string> print = HandOverBusiness.GetPrintInfo(info, flows.ToList());
            Assert.Contains(print, l => l.Contains("现金") && l.Contains("22"));

            Assert.True(HandOverBusiness.SaveJKDInfo(info, flows).Success);
            Assert.Single(HandOverBusiness.QueryJKDListByUser("U1"));
            Assert.Single(HandOverBusiness.QueryJKDDetailList(info.flowid));
            Assert.Null(HandOverBusiness.GetSaleLogin());      // the shift is closed
        }

        [Fact]
        public void HandOverSlip_SumsTheShiftByCategoryAndByProduct()
        {
            ObservableCollection<t_sale_detail_Model> lines;
            ObservableCollection<t_sale_payway_Model> pays;
            MakeSale(out lines, out pays);
            MakeSale(out lines, out pays);
            t_sale_jkd_Model info = HandOverBusiness.InitJKD();
            HandOverBusiness.SetJKDData(info, new ObservableCollection<t_sale_jkd_detail_Model>());

            List<t_sale_detail_Model> types = HandOverBusiness.GetJKDTypeData(info);
            Assert.Equal(8m, Assert.Single(types).qty);
            List<string> byType = HandOverBusiness.GetTypePrintInfo(types, false);
            string total = byType.Last();                     // 数量 8, 金额 23.00, 原价合计 23.00
            Assert.Contains(" 8 ", total);
            Assert.Equal(2, total.Split(new[] { "23.00" }, StringSplitOptions.None).Length - 1);

            List<string> byProduct = HandOverBusiness.GetJKDSalesSummaryPrintData(info);
            Assert.Contains(byProduct, l => l.Contains("矿泉水"));
            Assert.Contains(byProduct, l => l.Contains("6") && l.Contains("2.00") && l.Contains("12.00"));    // 6 waters at 2
            Assert.Contains(byProduct, l => l.StartsWith("合计：") && l.Contains("23.00"));
        }

        [Fact]
        public void HandOverSlip_TakesAWholeReturnOffTheOriginalPriceTotal()
        {
            ObservableCollection<t_sale_detail_Model> lines;
            ObservableCollection<t_sale_payway_Model> pays;
            MakeSale(out lines, out pays);
            t_sale_master_Model sale = new MasterDBBusiness().GetSaleMasterByBillNo(MakeSale(out lines, out pays).billno);
            var returnLines = new ObservableCollection<t_sale_detail_Model>(new DetailBusiness().GetdetaillistBysaleid<t_sale_detail_Model>(sale.saleid));
            var returnPays = new ObservableCollection<t_sale_payway_Model>(new PayBusiness().GetsalePaywaylistBysaleid<t_sale_payway_Model>(sale.saleid));
            Assert.True((bool)new ReturnBusiness().Returninfo(sale, returnLines, returnPays, "")[0]);

            t_sale_detail_Model type = Assert.Single(HandOverBusiness.GetJKDTypeData(HandOverBusiness.InitJKD()));
            Assert.Equal(4m, type.qty);
            Assert.Equal(11.5m, type.saleductamt);
            Assert.Equal(11.5m, type.rptsellamt);            // 原价合计 as the amount: 23.00 sold less 11.50 returned
        }

        [Fact]
        public void ClearingTodaysSales_RemovesTheBills_AndRestartsTheBillNumbers()
        {
            ObservableCollection<t_sale_detail_Model> lines;
            ObservableCollection<t_sale_payway_Model> pays;
            MakeSale(out lines, out pays);
            MakeSale(out lines, out pays);
            Assert.Equal(2, CommBusiness.GetBillNoCounter());

            CommBusiness.RabbitDelDateTime = DateTime.Now.AddSeconds(1).ToString("yyyy-MM-dd HH:mm:ss");
            DBBusiness.DeleteSalesData();
            foreach (string table in new[] { "t_sale_master", "t_sale_detail", "t_sale_payway" })
            {
                Assert.Equal(0L, Convert.ToInt64(DbHelper.ExecuteScalar("select count(1) from " + table)));
            }
            Assert.Equal(0, CommBusiness.GetBillNoCounter());
            Assert.EndsWith("000001", new MasterDBBusiness().RefreshMaster().billno);
        }

        [Fact]
        public void ClearingSales_KeepsTheLinesAndPaymentsOfAnotherStore()
        {
            ObservableCollection<t_sale_detail_Model> lines;
            ObservableCollection<t_sale_payway_Model> pays;
            MakeSale(out lines, out pays);
            Exec("insert into t_sale_master (spid, sid, saleid, createtime) values (@spid, 102, 'S102', @t); insert into t_sale_detail (spid, sid, saleid) values (@spid, 102, 'S102'); insert into t_sale_payway (saleid) values ('S102');",
                P("@spid", Spid), P("@t", DateTime.Now.AddMinutes(-5).ToString("yyyy-MM-dd HH:mm:ss")));

            CommBusiness.RabbitDelDateTime = DateTime.Now.AddSeconds(1).ToString("yyyy-MM-dd HH:mm:ss");
            DBBusiness.DeleteSalesData();
            foreach (string table in new[] { "t_sale_master", "t_sale_detail", "t_sale_payway" })
            {
                Assert.Equal("S102", DbHelper.ExecuteScalar("select group_concat(saleid) from " + table));    // only this store's sale is cleared
            }
        }

        [Fact]
        public void ScannedButUnpaidLines_AreResumedAsTheOpenBill()
        {
            MasterDBBusiness masterDB = new MasterDBBusiness();
            DetailBusiness detailBusiness = new DetailBusiness();
            t_sale_master_Model master = masterDB.RefreshMaster();
            t_sale_detail_Model line = detailBusiness.ProductModelChangeDetail(new BarCodeBusiness().GetProductModel("6901234567892"));
            line.saleid = master.saleid;
            Assert.True(detailBusiness.InsertDetail(line));

            t_sale_master_Model resumed = masterDB.CheckMaster();
            Assert.Equal(master.saleid, resumed.saleid);
            Assert.NotEqual(master.billno, resumed.billno);     // the resumed bill takes the next number
            Assert.Single(detailBusiness.GetdetaillistBysaleid<t_sale_detail_Model>(resumed.saleid));
        }
    }
}
