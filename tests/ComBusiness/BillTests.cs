using System;
using System.Collections.Generic;
using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using global::Models.PrintModels;
using global::SeviceLayer.DbService;
using Xunit;

namespace Enterprise.Tests.ComBusiness
{
    public class BillTests : ComBusinessDb
    {
        public BillTests()
        {
            SetParam(Sid, "PrnWordWidth", "32", Constants.SYS_PRNPARAM);
            LoginAndLoadSettings();
        }

        [Fact]
        public void StockInSlip_ListsEachLineWithItsAmounts()
        {
            var master = new t_cg_stockin_master_Model { billno = "RK0001", supid = "S1", supname = "甲供应商", createname = "张三", createtime = new DateTime(2026, 1, 2, 9, 30, 0) };
            var lines = new List<t_cg_stockin_detail_Model>
            {
                new t_cg_stockin_detail_Model { productname = "矿泉水", productunit = "瓶", productcode = "6901234567892", qty = 24, price = 1.2m, amt = 28.8m, sellprice = 2m },
                new t_cg_stockin_detail_Model { productname = "面包", productunit = "个", productcode = "6901234567908", qty = 10, price = 3m, amt = 30m, sellprice = 5.5m }
            };
            List<PrnTicketInfo> slip = new ShopBillBusiness().GetBillStockInPrnInfo(master, lines);
            List<string> text = slip.Select(c => c.sPrnLineStr).ToList();
            Assert.Contains(text, l => l.Contains("入库单"));
            Assert.Contains("业务单号：RK0001", text);
            Assert.Contains("供应商：甲供应商", text);
            Assert.Contains(text, l => l.StartsWith("1") && l.Contains("矿泉水(瓶)"));
            Assert.Contains(text, l => l.StartsWith("2") && l.Contains("面包(个)"));
            Assert.Contains(text, l => l.Contains("10.00") && l.Contains("5.50") && l.Contains("55.00"));   // 10 at the shop price 5.50
            Assert.Contains("入库数量：34.00", text);
            Assert.Contains("零售金额：103.00", text);

            Assert.Null(new ShopBillBusiness().GetBillStockInPrnInfo(master, new List<t_cg_stockin_detail_Model>()));
        }

        [Fact]
        public void SortingBills_AreKeptLocally_AndReplacedByBillId()
        {
            SortingBusiness sorting = new SortingBusiness();
            var bills = new List<t_sorting_bill_master_Model>
            {
                new t_sorting_bill_master_Model { id = 1, spid = Spid, sid = Sid, billid = "B1", billno = "FJ001", status = 0, createtime = DateTime.Now },
                new t_sorting_bill_master_Model { id = 2, spid = Spid, sid = Sid, billid = "B2", billno = "FJ002", status = 0, createtime = DateTime.Now }
            };
            Assert.Equal(1, sorting.LocalSaveMaster(bills));
            bills[0].status = 1;
            Assert.True(sorting.ReplaceMaster(bills[0]));
            Assert.Equal(2L, Convert.ToInt64(DbHelper.ExecuteScalar("select count(1) from t_sorting_bill_master")));
            Assert.Equal(1L, Convert.ToInt64(DbHelper.ExecuteScalar("select status from t_sorting_bill_master where billid = 'B1'")));

            var detail = new t_sorting_bill_detail_Model { id = 7, spid = Spid, sid = Sid, mbillid = "B1", productid = "P2", productname = "矿泉水", qty = 5, sortingqty = 4 };
            Assert.True(sorting.ReplaceDetail(detail));
            Assert.Equal(4m, sorting.QuerySortDetailInfo(7).sortingqty);
            Assert.Null(sorting.QuerySortDetailInfo(8));
        }
    }
}
