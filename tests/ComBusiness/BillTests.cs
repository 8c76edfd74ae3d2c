using System;
using System.Collections.Generic;
using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using global::Models.PrintModels;
using global::Models.ReportCTModels;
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

        private static List<string> Text(List<PrnTicketInfo> slip)
        {
            Assert.NotNull(slip);
            return slip.Select(c => c.sPrnLineStr).ToList();
        }

        [Fact]
        public void ShopApplySlip_ListsTheLinesAndTotals()
        {
            var master = new t_shop_apply_master_Model { billno = "YH0001", sendname = "总部", applyname = "测试门店", createname = "张三", createtime = new DateTime(2026, 1, 2, 9, 30, 0) };
            var lines = new List<t_shop_apply_detail_Model>
            {
                new t_shop_apply_detail_Model { productname = "矿泉水", productunit = "瓶", productcode = "6901234567892", qty = 10, price = 2m, amt = 20m },
                new t_shop_apply_detail_Model { productname = "面包", productunit = "个", productcode = "6901234567908", qty = 5, price = 3m, amt = 15m }
            };
            List<string> text = Text(new ShopBillBusiness().GetBillShopApplyPrnInfo(master, lines));
            Assert.Contains(text, l => l.Contains("要货申请单"));
            Assert.Contains("业务单号：YH0001", text);
            Assert.Contains("发货门店：总部", text);
            Assert.Contains(text, l => l.StartsWith("2") && l.Contains("面包(个)"));
            Assert.Contains("要货数量：15.00  要货金额：35.00", text);

            Assert.Null(new ShopBillBusiness().GetBillShopApplyPrnInfo(master, new List<t_shop_apply_detail_Model>()));
        }

        [Fact]
        public void ShopAllotSlip_ShowsAmountsOnlyToUsersAllowedCostPrices()
        {
            var master = new t_shop_allot_master_Model { billno = "DB0001", inname = "二店", createname = "张三", createtime = new DateTime(2026, 1, 2, 9, 30, 0) };
            var lines = new List<t_shop_allot_detail_Model>
            {
                new t_shop_allot_detail_Model { productname = "矿泉水", productunit = "瓶", productcode = "6901234567892", qty = 10, price = 1.2m, amt = 12m },
                new t_shop_allot_detail_Model { productname = "苹果", productunit = "kg", productcode = "12345", qty = 2.5m, price = 8m, amt = 20m, pricetype = 2 }
            };
            List<string> text = Text(new ShopBillBusiness().GetBillShopAllotPrnInfo(master, lines));
            Assert.Contains("业务单号：DB0001", text);
            Assert.Contains("收货门店：二店", text);
            Assert.Contains("收货数量：12.500", text);                 // a weighed line gives three decimals

            CommBusiness.systemParam.SysUserModel.newinpriceflag = 1;
            text = Text(new ShopBillBusiness().GetBillShopAllotPrnInfo(master, lines));
            Assert.Contains("收货数量：12.500  收货金额：32.00", text);

            Assert.Null(new ShopBillBusiness().GetBillShopAllotPrnInfo(master, new List<t_shop_allot_detail_Model>()));
        }

        [Fact]
        public void PreCheckSlip_TotalsStockCountedAndDifference()
        {
            var master = new t_kc_precheck_master_Model { billno = "YP0001", createname = "张三", createtime = new DateTime(2026, 1, 2, 9, 30, 0) };
            var lines = new List<t_kc_precheck_detail_Model>
            {
                new t_kc_precheck_detail_Model { productname = "矿泉水", productunit = "瓶", productcode = "6901234567892", stockqty = 24, precheckqty = 20, qty = -4 },
                new t_kc_precheck_detail_Model { productname = "面包", productunit = "个", productcode = "6901234567908", stockqty = 10, precheckqty = 11, qty = 1 }
            };
            List<string> text = Text(new ShopBillBusiness().GetBillKCPreCheckPrnInfo(master, lines));
            Assert.Contains("业务单号：YP0001", text);
            Assert.Contains("盘点门店：测试门店", text);
            Assert.Contains("总数量：34.00", text);
            Assert.Contains("盘点数：31.00  盈亏数：-3.00", text);

            Assert.Null(new ShopBillBusiness().GetBillKCPreCheckPrnInfo(master, new List<t_kc_precheck_detail_Model>()));
        }

        /// <summary>
        /// Stock adjust bills: loss, usage, adjustment, out and in; each names the store and totals its own way.
        /// </summary>
        [Theory]
        [InlineData(1, 0, "报损门店：测试门店", "报损数量：3.00")]
        [InlineData(2, 0, "领用门店：测试门店", "领用数量：3.00  领用金额：7.00")]
        [InlineData(3, 0, "调整门店：测试门店", "调整数量：3.00  调整金额：7.00")]   // the cashier may see cost prices
        [InlineData(4, 1, "出库门店：测试门店", "出库数量：3.00  出库金额：7.00")]
        [InlineData(4, 2, "入库门店：测试门店", "入库数量：3.00  入库金额：7.00")]
        public void StockAdjustSlip_ByBillType(int billtype, int outtype, string store, string total)
        {
            var master = new t_kc_modify_master_Model { billno = "TZ0001", billtype = billtype, outtype = outtype, createname = "张三", createtime = new DateTime(2026, 1, 2, 9, 30, 0) };
            var lines = new List<t_kc_modify_detail_Model>
            {
                new t_kc_modify_detail_Model { productname = "矿泉水", productunit = "瓶", productcode = "6901234567892", qty = 2, costprice = 2m, amt = 4m },
                new t_kc_modify_detail_Model { productname = "面包", productunit = "个", productcode = "6901234567908", qty = 1, costprice = 3m, amt = 3m }
            };
            List<string> text = Text(new ShopBillBusiness().GetBillKCModifyPrnInfo(master, lines));
            Assert.Contains("业务单号：TZ0001", text);
            Assert.Contains(store, text);
            Assert.Contains(total, text);

            Assert.Null(new ShopBillBusiness().GetBillKCModifyPrnInfo(master, new List<t_kc_modify_detail_Model>()));
        }

        /// <summary>
        /// A user who may not see cost prices gets no amount column nor amount total on usage, out and in slips.
        /// </summary>
        [Theory]
        [InlineData(2, 0, "领用数量：3.00")]
        [InlineData(4, 1, "出库数量：3.00")]
        [InlineData(4, 2, "入库数量：3.00")]
        public void StockAdjustSlip_HidesAmountsFromUsersNotAllowedCostPrices(int billtype, int outtype, string total)
        {
            CommBusiness.systemParam.SysUserModel.inpriceflag = 0;
            var master = new t_kc_modify_master_Model { billno = "TZ0002", billtype = billtype, outtype = outtype, createname = "张三", createtime = new DateTime(2026, 1, 2, 9, 30, 0) };
            var lines = new List<t_kc_modify_detail_Model>
            {
                new t_kc_modify_detail_Model { productname = "矿泉水", productunit = "瓶", productcode = "6901234567892", qty = 2, costprice = 2m, amt = 4m },
                new t_kc_modify_detail_Model { productname = "面包", productunit = "个", productcode = "6901234567908", qty = 1, costprice = 3m, amt = 3m }
            };
            List<string> text = Text(new ShopBillBusiness().GetBillKCModifyPrnInfo(master, lines));
            Assert.Contains(total, text);
            Assert.DoesNotContain(text, l => l.Contains("金额") || l.Contains("7.00"));
        }

        [Fact]
        public void PriceBillSlip_ListsTheNewPrices()
        {
            var master = new t_mp_master_Model { billno = "TJ0001", createname = "张三", createtime = new DateTime(2026, 1, 2, 9, 30, 0) };
            var lines = new List<t_mp_detail_Model>
            {
                new t_mp_detail_Model { productname = "矿泉水", productcode = "6901234567892", sellprice = 2m, newsellprice = 2.5m, vipprice1 = 1.8m, newvipprice1 = 2.2m },
                new t_mp_detail_Model { productname = "面包", productcode = "6901234567908", sellprice = 5.5m, newsellprice = 6m, vipprice1 = 5m, newvipprice1 = 5.5m }
            };
            List<string> text = Text(new ShopBillBusiness().GetBillMPPrnInfo(master, lines));
            Assert.Contains(text, l => l.Contains("调价单"));
            Assert.Contains("业务单号：TJ0001", text);
            Assert.Contains(text, l => l.Contains("2.50") && l.Contains("2.20"));
            Assert.Contains(text, l => l.Contains("6.00") && l.Contains("5.50"));

            Assert.Null(new ShopBillBusiness().GetBillMPPrnInfo(master, new List<t_mp_detail_Model>()));
        }

        [Fact]
        public void WholesaleSlips_SaleAndReturn_TotalTheLines()
        {
            var master = new t_pf_sell_master_Model { billno = "PF0001", custname = "甲客户", custtel = "13900000001", custadr = "一路1号", createname = "张三", createtime = new DateTime(2026, 1, 2, 9, 30, 0), currpayamt = 50m, prepayamt = 15m };
            var lines = new List<t_pf_sell_detail_Model>
            {
                new t_pf_sell_detail_Model { productname = "矿泉水", productunit = "瓶", productcode = "6901234567892", qty = 20, price = 1.5m, amt = 30m },
                new t_pf_sell_detail_Model { productname = "面包", productunit = "个", productcode = "6901234567908", qty = 7, price = 5m, amt = 35m }
            };
            ShopBillBusiness bills = new ShopBillBusiness();
            List<string> sale = Text(bills.GetBillPFSellPrnInfo(master, lines));
            Assert.Contains(sale, l => l.Contains("批发销售单"));
            Assert.Contains("客户：甲客户", sale);
            Assert.Contains("销售数量：27.00", sale);
            Assert.Contains("销售金额：65.00", sale);
            Assert.Contains("本单欠款：15.00", sale);

            List<string> ret = Text(bills.GetBillPFReturnPrnInfo(master, lines));
            Assert.Contains("退货门店：测试门店", ret);
            Assert.Contains("退货数量：27.00", ret);
            Assert.Contains("退货金额：65.00", ret);

            Assert.Null(bills.GetBillPFSellPrnInfo(master, new List<t_pf_sell_detail_Model>()));
            Assert.Null(bills.GetBillPFReturnPrnInfo(master, new List<t_pf_sell_detail_Model>()));
        }

        /// <summary>
        /// Whether a cart whose stock check found shortfalls may still be sold: by the OverStockPerSale setting;
        /// offline, or when the check itself failed, the sale goes on.
        /// </summary>
        [Theory]
        [InlineData(true, true, "3", false, true)]     // refused, the shortfalls listed
        [InlineData(true, true, "2", true, true)]      // allowed, the shortfalls listed
        [InlineData(true, true, "1", true, false)]     // allowed silently
        [InlineData(true, false, "3", true, true)]     // the check failed: allowed, its message shown
        [InlineData(false, true, "3", true, false)]    // offline: nothing to check against
        public void StockCheck_ShortfallsAllowOrRefuseTheSale(bool online, bool checkOk, string overStock, bool allowed, bool hinted)
        {
            CommBusiness.systemParam.IsOnline = online;
            CommBusiness.systemParam.OverStockPerSale = overStock;
            var hints = new List<string> { "品名:矿泉水  库存仅剩:1", "品名:面包  库存仅剩:0" };
            var shortfalls = new List<NegativeStockModel> { new NegativeStockModel { ProductName = "矿泉水" }, new NegativeStockModel { ProductName = "面包" } };
            BusunessResult check = checkOk ? new BusunessResult(true, "", new object[] { hints, shortfalls }) : new BusunessResult(false, "库存查询失败");

            BusunessResult r = new StockBusiness().CanSaleProduct(check);
            Assert.Equal(allowed, r.Success);
            Assert.Equal(hinted, r.Message != "");
            if (hinted && checkOk)
            {
                Assert.Contains("库存仅剩:1", r.Message);
                Assert.Contains("库存仅剩:0", r.Message);
            }
        }

        /// <summary>
        /// Wholesale price of a product for a customer: the customer's own price (when that setting is on), else
        /// the price level of the customer with its discount, else wholesale price 1; nothing set gives the shop price.
        /// </summary>
        [Theory]
        [InlineData("2", "C1", 7.5)]      // the customer's own price
        [InlineData("1", "C1", 9)]        // level 2 at 90 %
        [InlineData("1", "C2", 11)]       // the shop price, no discount
        [InlineData("1", "C9", 12)]       // unknown customer: wholesale price 1
        [InlineData("1", "C3", 20)]       // level 3 not set: the shop price
        public void WholesalePrice_ForTheCustomer(string priceType, string custid, double price)
        {
            CommBusiness.systemParam.CustormPFPriceType = priceType;
            Exec("insert into t_customer_info (spid, sid, custid, code, name, pricetype, discount, status) values (@spid, @sid, 'C1', '01', '甲客户', 2, 90, 1)", P("@spid", Spid), P("@sid", Sid));
            Exec("insert into t_customer_info (spid, sid, custid, code, name, pricetype, discount, status) values (@spid, @sid, 'C2', '02', '乙客户', 4, 100, 1)", P("@spid", Spid), P("@sid", Sid));
            Exec("insert into t_customer_info (spid, sid, custid, code, name, pricetype, discount, status) values (@spid, @sid, 'C3', '03', '丙客户', 3, 0, 1)", P("@spid", Spid), P("@sid", Sid));
            Exec("insert into t_customer_price (spid, sid, custid, productid, price) values (@spid, @sid, 'C1', 'P5', 7.5)", P("@spid", Spid), P("@sid", Sid));
            var product = new t_bi_product_Model { productid = "P5", sellprice = 20m, pfprice1 = 12m, pfprice2 = 10m };
            var other = new t_bi_product_Model { productid = "P6", sellprice = 11m, pfprice1 = 12m };

            Assert.Equal((decimal)price, new ShopBillBusiness().GetPFPrice(custid, custid == "C2" ? other : product));
        }

        [Fact]
        public void SortingBill_LocallySortedQuantitiesWin_ThenSignAndDelete()
        {
            SortingBusiness sorting = new SortingBusiness();
            var master = new t_sorting_bill_master_Model { id = 1, spid = Spid, sid = Sid, billid = "B1", billno = "FJ001", status = 0, createtime = DateTime.Now };
            Assert.Equal(1, sorting.LocalSaveMaster(new List<t_sorting_bill_master_Model> { master }));
            Assert.True(sorting.ReplaceDetail(new t_sorting_bill_detail_Model { id = 7, spid = Spid, sid = Sid, mbillid = "B1", productid = "P2", qty = 5, sortingqty = 3.5m, sortingflag = 1 }));

            // the server sends the bill again: the line already sorted here keeps its quantity, the new line is stored
            var fromServer = new List<t_sorting_bill_detail_Model>
            {
                new t_sorting_bill_detail_Model { id = 7, spid = Spid, sid = Sid, mbillid = "B1", productid = "P2", qty = 5, sortingqty = 5 },
                new t_sorting_bill_detail_Model { id = 8, spid = Spid, sid = Sid, mbillid = "B1", productid = "P3", qty = 2, sortingqty = 2 }
            };
            Assert.Equal(1, sorting.LocalSaveDetail(fromServer));
            Assert.Equal(3.5m, fromServer[0].sortingqty);
            Assert.Equal(3.5m, sorting.QuerySortDetailInfo(7).sortingqty);
            Assert.Equal(2m, sorting.QuerySortDetailInfo(8).qty);

            CommBusiness.SPID = Spid;
            CommBusiness.SID = Sid;
            Assert.True(sorting.LocalSignSort("B1"));
            Assert.Equal(1L, Convert.ToInt64(DbHelper.ExecuteScalar("select status from t_sorting_bill_master where billid = 'B1'")));
            Assert.True(sorting.LocalDeleteSort("B1"));
            Assert.Null(sorting.QuerySortDetailInfo(7));
            Assert.Equal(0L, Convert.ToInt64(DbHelper.ExecuteScalar("select count(1) from t_sorting_bill_master")));
        }
    }
}
