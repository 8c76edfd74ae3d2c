using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using global::Models;
using global::Models.Commands;
using global::Models.DBModels;
using global::Models.LabelModel;
using global::Models.PrintModels;
using Xunit;

namespace Enterprise.Tests.Models
{
    public class SaleDueMasterTests
    {
        [Theory]
        [InlineData((int)ExpressType.Factory, "自提")]
        [InlineData((int)ExpressType.External, "第三方物流")]
        [InlineData(0, "送货")]
        [InlineData(1, "送货")]
        public void DeliveryTypeText_FollowsDeliveryType(int deliverytype, string expected)
        {
            var bill = new t_sale_due_master_Model { deliverytype = deliverytype };
            Assert.Equal(expected, bill.deliverytypeText);
        }

        [Theory]
        [InlineData((int)OrderStatus.New, "新建")]
        [InlineData((int)OrderStatus.InService, "配送中")]
        [InlineData((int)OrderStatus.Complete, "已完成")]
        [InlineData(99, "")]
        public void StatusText_FollowsStatus(int status, string expected)
        {
            var bill = new t_sale_due_master_Model { status = status };
            Assert.Equal(expected, bill.statusText);
        }

        [Fact]
        public void SettingAmounts_NotifiesDerivedValues_AndRestIsAmtLessDue()
        {
            var bill = new t_sale_due_master_Model();
            var raised = new List<string>();
            bill.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            bill.amt = 100m;
            bill.dueamt = 30m;
            bill.status = (int)OrderStatus.InService;

            Assert.Equal(70m, bill.restamt);
            Assert.Equal(new[] { "amt", "restamt", "dueamt", "restamt", "status", "statusText" }, raised);
        }
    }

    public class ProductPriceTextTests
    {
        [Theory]
        [InlineData(2, true, "", " 斤 ", "¥6.00/斤")]
        [InlineData(6, false, "", " 公斤 ", "¥12.00/公斤")]
        [InlineData(1, true, "", "", "¥12.00")]
        [InlineData(1, false, "1", "瓶", "¥3.50/瓶")]
        public void ShowSellPrice_WeighedHalvesPerJin_ElseAddsUnit(int pricetype, bool sjPrice, string prodsrctype, string unit, string expected)
        {
            var product = new t_bi_product_Model
            {
                pricetype = pricetype,
                DisplaySJPrice = sjPrice,
                prodsrctype = prodsrctype,
                unit = unit,
                sellprice = 12m,
                billprice = 3.5m
            };
            Assert.Equal(expected, product.showsellprice);
        }

        [Theory]
        [InlineData(null, 2, true, "")]
        [InlineData("0", 2, true, "")]
        [InlineData("20", 4, true, "［斤］10.00")]
        [InlineData("20", 4, false, "［标］20.00")]
        [InlineData("20", 1, true, "［标］20.00")]
        public void ShowMPrice1_HiddenWhenEmpty_HalvedForWeighedGoods(string mprice1, int pricetype, bool sjPrice, string expected)
        {
            var product = new t_bi_product_Model
            {
                mprice1 = mprice1 == null ? (decimal?)null : decimal.Parse(mprice1),
                pricetype = pricetype,
                DisplaySJPrice = sjPrice
            };
            Assert.Equal(expected, product.showmprice1);
        }

        [Fact]
        public void GrossRate_WithoutPurchasePrice_IsZero()
        {
            var product = new t_bi_product_Model { sellprice = 12m, inprice = null };
            Assert.Equal(0m, product.grossrate);
        }
    }

    public class CCBPayParmTests
    {
        [Fact]
        public void Amount_WholeYuan_IsSentInFen()
        {
            Assert.Equal("000000001200", new global::Models.DtoModels.CCBPayParmDto { amount = "12" }.amount);
        }
    }

    public class KcModifyMasterTests
    {
        [Theory]
        [InlineData((int)DocmentStatus.YZP, "已制单")]
        [InlineData(0, "已审核")]
        public void StatusDesc_OnlyDraftReadsAsMade(int status, string expected)
        {
            var bill = new t_kc_modify_master_Model { status = status };
            Assert.Equal(expected, bill.statusdesc);
        }

        [Theory]
        [InlineData((int)ModifyBillType.KYD, 0, "库损单", "损耗数量")]
        [InlineData((int)ModifyBillType.KPD, 0, "库盘单", "原始数量")]
        [InlineData((int)ModifyBillType.KTD, 0, "库调单", "原始数量")]
        [InlineData((int)ModifyBillType.JCDJ, 0, "基初登记", "基初数量")]
        [InlineData((int)ModifyBillType.JCDJ, (int)ModifyOutType.outquit, "基初登记", "盘点数量")]
        [InlineData(0, 0, "未定义", "非法数量")]
        public void BillTypeTexts_FollowBillTypeAndOutType(int billtype, int outtype, string typeDesc, string qtyTitle)
        {
            var bill = new t_kc_modify_master_Model { billtype = billtype, outtype = outtype };
            Assert.Equal(typeDesc, bill.billtypedesc);
            Assert.Equal(qtyTitle, bill.qtyTitle);
        }
    }

    public class DeepCloneTests
    {
        // 不可序列化的订阅者：克隆时事件不随对象复制
        private class Watcher
        {
            public int Count;
            public void OnChanged(object sender, PropertyChangedEventArgs e) { Count++; }
        }

        [Fact]
        public void DeepClone_OfBill_IsIndependent_AndDropsSubscribers()
        {
            var master = new t_sale_master_Model();
            master.detailList = new List<t_sale_detail_Model>
            {
                new t_sale_detail_Model { productname = "苹果", qty = 2m, ProductInfo = new t_bi_product_Model() }
            };
            var watcher = new Watcher();
            master.detailList[0].PropertyChanged += watcher.OnChanged;

            t_sale_master_Model copy = master.DeepClone();
            copy.detailList[0].qty = 5m;
            copy.detailList.Add(new t_sale_detail_Model());

            Assert.Equal(2m, master.detailList[0].qty);
            Assert.Single(master.detailList);
            Assert.Equal("苹果", copy.detailList[0].productname);
            Assert.NotSame(master.detailList[0].ProductInfo, copy.detailList[0].ProductInfo);
            Assert.Equal(0, watcher.Count);
        }

        [Fact]
        public void DeepClone_OfList_CopiesEachElement()
        {
            var list = new List<t_sale_detail_Model> { new t_sale_detail_Model { saleno = 1, rramt = 10m } };

            List<t_sale_detail_Model> copy = ObjectCopierExtensions.DeepClone(list);
            copy[0].rramt = 3m;

            Assert.Equal(10m, list[0].rramt);
            Assert.Equal(1, copy[0].saleno);
        }
    }

    public class ModelJobsTests
    {
        [Fact]
        public void StoreModel_EverySetterThatNotifies_NamesItsProperty()
        {
            var store = new sys_store_Model();
            var raised = new List<string>();
            store.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            foreach (var p in typeof(sys_store_Model).GetProperties().Where(p => p.CanWrite))
            {
                raised.Clear();
                object value = p.PropertyType == typeof(string) ? "x" : p.PropertyType.IsValueType ? System.Activator.CreateInstance(p.PropertyType) : null;
                p.SetValue(store, value);
                Assert.True(raised.Count == 0 || raised.Contains(p.Name), p.Name + " raised " + string.Join(",", raised));
            }
        }

        [Theory]
        [InlineData(0, "未分拣")]
        [InlineData(1, "已完成")]
        public void SortingBillStatusText_ConfirmedReadsAsDone(int status, string expected)
        {
            Assert.Equal(expected, new t_sorting_bill_master_Model { status = status }.statusText);
        }

        [Fact]
        public void ParameterHelperInit_CopiesAmountHandling()
        {
            var param = new SystemParam { ProductAmountHandleType = "2" };
            ModelParameterHelper.Init(param);
            Assert.Equal("2", ModelParameterHelper.ProductAmountHandleType);
        }

        [Fact]
        public void DelegateCommand_RunsActionOnlyThroughExecute_AndAsksPredicate()
        {
            object got = null;
            var cmd = new DelegateCommand(p => got = p) { CanExecuteFunc = p => (int)p > 0 };

            Assert.False(cmd.CanExecute(0));
            Assert.True(cmd.CanExecute(1));
            cmd.Execute(7);
            Assert.Equal(7, got);
            new DelegateCommand().Execute(1);
        }

        [Fact]
        public void LabelCompare_DropsRowsWithSameId_WhenMergingProductLists()
        {
            var shown = new List<DataGridProdutList> { new DataGridProdutList { Id = "1" }, new DataGridProdutList { Id = "2" } };
            var picked = new List<DataGridProdutList> { new DataGridProdutList { Id = "2" }, new DataGridProdutList { Id = "3" } };

            var union = shown.Union(picked, new Compare<DataGridProdutList>((x, y) => x != null && y != null && x.Id == y.Id)).ToList();

            Assert.Equal(new[] { "1", "2", "3" }, union.Select(r => r.Id));
        }

        [Fact]
        public void TicketImage_WritesCroppedPng_OrRefusesEmptyTicket()
        {
            string dir = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Images", "TicketImage");
            Directory.CreateDirectory(dir);
            var info = new PrnSendDrvInfo();
            Assert.Equal(-1, info.PrintTicketImage("t014_empty"));

            for (int i = 0; i < 10; i++)
            {
                info.PrnTicketInfoList.Add(new PrnTicketInfo { sPrnLineStr = "第" + i + "行" });
            }
            Assert.Equal(1, info.PrintTicketImage("t014"));

            string png = Path.Combine(dir, "t014.png");
            using (var img = System.Drawing.Image.FromFile(png))
            {
                Assert.Equal(400, img.Width);
                Assert.Equal(300, img.Height);
            }
            Assert.False(File.Exists(Path.Combine(dir, "t014.jpg")));
            File.Delete(png);
        }
    }
}
