using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using global::Models.SetModels;
using Enterprise.Tests.CloudSync;
using Xunit;

namespace Enterprise.Tests.ComBusiness
{
    /// <summary>
    /// IProductDBBusiness as a whole, through DBBusiness.ProductBusiness on the upgraded base database.
    /// </summary>
    public class ProductDBBusinessWholeTests : ComBusinessDb
    {
        private static ProductDBBusiness Products { get { return DBBusiness.ProductBusiness; } }

        [Fact]
        public void ProductTypes_CodeIsMadeUnderTheParent_InsertedOnce_AndListedAsChildren()
        {
            ProductTypeModels food = new ProductTypeModels { spid = Spid, name = "食品", level = 1 };
            food.code = Products.MakeProductTypeCode(null);
            Assert.Equal("01", food.code);
            Assert.True(Products.InsertProductType(food));

            ProductTypeModels drink = new ProductTypeModels { spid = Spid, name = "饮料", level = 2, typeid1 = food.typeid, code = Products.MakeProductTypeCode(food) };
            Assert.Equal("0101", drink.code);
            Assert.True(Products.InsertProductType(drink));
            Assert.Equal("0102", Products.MakeProductTypeCode(food));
            Assert.False(Products.InsertProductType(new ProductTypeModels { spid = Spid, name = "重复", level = 2, typeid1 = food.typeid, code = "0101" }));

            Assert.Equal(new[] { "饮料" }, Products.QueryTypeList(food.typeid).Select(t => t.name));
            Assert.Equal(new[] { "饮料" }, Products.QueryProductSubType("01").Select(t => t.name));
            Assert.Equal(new[] { "食品", "饮料" }, Products.QueryTypeAndAllSubType(food.typeid).Select(t => t.name));

            Assert.False(Products.IshaveProductByType("01"));
            AddProduct("P1", "1001", "6901", "可乐", 3m, 0, drink.typeid);
            Assert.True(Products.IshaveProductByType("01"));

            // shown types: none set means every type may be sold; once set, a type sells when it or a parent is shown
            Assert.True(Products.CheckIsShowType(drink.typeid));
            Assert.True(Products.DelAllShowType());
            Products.SaveAllShowTypeSet(new List<t_bi_type_Model> { food });
            Assert.True(Products.CheckIsShowType(drink.typeid));
            Assert.False(Products.CheckIsShowType("T9"));
            Assert.Equal(new[] { true, false }, Products.GetShowAllTypeSetData<t_bi_type_Model>().Select(t => t.IsSelected));
            Assert.Equal("'" + food.typeid + "'", Products.GetShowTypeList());
        }

        [Fact]
        public void ProductSearchAndLookups_ByTypeTextBarcodeAndColourSize()
        {
            Exec("insert into t_bi_type (typeid, spid, code, name, level, status) values ('T1', @spid, '01', '饮料', 1, 1)", P("@spid", Spid));
            AddProduct("P1", "1001", "6901", "可乐", 3m);
            AddProduct("P2", "1002", "6902", "雪碧", 3m);
            AddProduct("P3", "1003", "6903", "老可乐", 4m);
            Exec("update t_bi_product set sellflag = 0 where productid = 'P3'");
            Exec("insert into t_bi_product_barcode (spid, code, productid, status) values (@spid, '7788', 'P2', 1)", P("@spid", Spid));
            Exec("insert into t_bi_color (spid, code, name, status) values (@spid, 'R', '红色', 1)", P("@spid", Spid));
            Exec("insert into t_bi_size (spid, code, name, status) values (@spid, 'L', '大号', 1)", P("@spid", Spid));
            Exec("insert into t_bi_product_colorsize_list (spid, productid, colorcode, sizecode, cscode, status) values (@spid, 'P1', 'R', 'L', '1001RL', 1)", P("@spid", Spid));

            DataTable all = Products.SearchProduct(new ProductTypeModels { typeid = "T1" }, "可乐");
            Assert.Equal(new[] { "P1", "P3" }, all.Rows.Cast<DataRow>().Select(r => (string)r["productid"]));
            DataTable onSale = Products.SearchProduct(null, "可乐", "", "0");
            Assert.Equal("P1", (string)Assert.Single(onSale.Rows.Cast<DataRow>())["productid"]);

            Assert.Equal("P2", Assert.Single(Products.QueryProductByBarCodeAndCode("7788")).productid);
            Assert.Equal("P2", Products.GetProductBybarcodeOrCode("1002").productid);

            t_bi_product_Model variant = Products.QueryProductByColorCode("1001RL");
            Assert.Equal("P1", variant.productid);
            Assert.Equal("红色", variant.colorname);
            Assert.Equal("大号", variant.sizename);
            Assert.True(Products.CheckProductColorCodeExists("1001RL"));

            Assert.Equal(new[] { "P1", "P2" }, Products.QueryProductList("P1,P2").Select(x => x.productid).OrderBy(x => x));
            Assert.Equal(3d, Products.FYGetCount("t_bi_product", ""));
            Assert.Equal("P2", Assert.Single(Products.FYGetBigtypeData<t_bi_product_Model>(1, 2, "t_bi_product", "", "order by code")).productid);

            // stocked products, paged and sorted by a column of the product table; an unknown column is refused
            Exec("update t_bi_product set stockflag = 1 where productid in ('P1', 'P2')");
            BusunessResult stock = Products.GetStockProductList("", 1, 1, "name", "desc", "1");
            Assert.Equal(2, (int)stock.ArrayData[0]);
            Assert.Equal("P2", Assert.Single((List<t_bi_product_Model>)stock.ArrayData[1]).productid);
            Assert.False(Products.GetStockProductList("", 1, 10, "name; drop table t_bi_product", "asc", "1").Success);

            Assert.True(Products.getSalePrdouctQueryProByBarcode("6901").Success);
            Assert.Equal(Constants.ProductStopWarning, Products.getSalePrdouctQueryProByBarcode("6903").Message);
            Assert.Equal(Constants.ProductAddProductsearchnull, Products.getSalePrdouctQueryProByBarcode("0000").Message);
        }

        [Fact]
        public void PriceTypeLookups_TakeTheTypesTheirCommentsName()
        {
            AddProduct("P1", "1001", "6901", "可乐", 3m, 1);
            AddProduct("P2", "1002", "6902", "苹果", 10m, 2);
            Exec("insert into t_bi_product_size (spid, productid, sizename, sizecode, sellprice, ptype, psort, status) values (@spid, 'P1', '大瓶', '1001L', 5, 7, 1, 1)", P("@spid", Spid));
            Exec("insert into t_bi_product_size (spid, productid, sizename, sizecode, sellprice, ptype, psort, status) values (@spid, 'P2', '大果', '1002L', 12, 7, 1, 1)", P("@spid", Spid));

            Assert.Equal("P1", Products.GetPTProductDTBybarcode("6901").productid);      // 1 普通
            Assert.Null(Products.GetPTProductDTBybarcode("6902"));
            Assert.Equal(12m, Products.QueryElecProductBySpecCode("1002L").sellprice);   // 2 秤重
            Assert.Null(Products.QueryElecProductBySpecCode("1001L"));
            Assert.Equal(new[] { false, true, false, true }, new int?[] { 1, 2, 3, 4 }.Select(t => Products.IsAutoSplitDetailProduct(new t_bi_product_Model { pricetype = t })));
        }

        [Fact]
        public void PriceChange_IsCheckedAgainstTheFloor_WrittenWithTheOfflineMark_AndTakenFromPriceBills()
        {
            AddProduct("P1", "1001", "6901", "可乐", 3m);
            Exec("update t_bi_product set minsellprice = 2.5, inprice = 2, mprice1 = 2.8 where productid = 'P1'");

            Assert.Equal(Constants.InputPriceErr, Products.Changesellprice("P1", "2.4"));
            Assert.Equal(Constants.InputPriceFirst, Products.Changesellprice("P1", "abc"));
            Assert.Equal("", Products.Changesellprice("P1", "3.5"));
            Assert.True(Products.ChangeDBsellprice("P1", "3.5", true));
            t_bi_product_Model p = Products.QueryProduct("P1");
            Assert.Equal(3.5m, p.sellprice);
            Assert.Equal(1, p.offlinepriceflag);
            Assert.False(Products.ChangeDBsellprice("P9", "3.5"));

            Products.UpdatePriceByMP(new List<t_mp_detail_Model> { new t_mp_detail_Model { productcode = "1001", newsellprice = 4m, newvipprice1 = 3.6m, newinprice = 2.2m } }, false);
            p = Products.QueryProduct("P1");
            Assert.Equal(4m, p.sellprice);
            Assert.Equal(3.6m, p.mprice1);
            Assert.Equal(2m, p.inprice);
        }

        [Fact]
        public void HotSaleList_HoldsEachProductOnce_InItsOrder_WithTheProductData()
        {
            AddProduct("P1", "1001", "6901", "可乐", 3m);
            AddProduct("P2", "1002", "6902", "矿泉水", 2m);
            Assert.Equal(0, Products.GetHotSaleMaxSort());

            Assert.True(Products.InsertProductHotSale(new List<t_bi_product_hotsale_Model> { new t_bi_product_hotsale_Model { productid = "P2", isort = 1 }, new t_bi_product_hotsale_Model { productid = "P1", isort = 2 } }));
            Assert.True(Products.InsertProductHotSale(new List<t_bi_product_hotsale_Model> { new t_bi_product_hotsale_Model { productid = "P1", isort = 3 } }));

            List<t_bi_product_hotsale_Model> hot = Products.GetProductHotSale();
            Assert.Equal(new[] { "矿泉水", "可乐" }, hot.Select(h => h.name));
            Assert.Equal(2m, hot[0].sellprice);
            Assert.Equal(1, Products.GetHotSaleMinSort());
            Assert.Equal(2, Products.GetHotSaleMaxSort());

            hot[0].isort = 5;
            Assert.True(Products.UpdateProductHotSale(hot));
            Assert.Equal(new[] { "可乐", "矿泉水" }, Products.GetProductHotSale().Select(h => h.name));
            Assert.Equal("P2", (string)Assert.Single(Products.GetHotSaleProductData("矿泉").Rows.Cast<DataRow>())["productid"]);
        }

        [Fact]
        public void SizesAndColours_ProductWithItsSpecs_AndColourGroupsWithNames()
        {
            AddProduct("P1", "1001", "6901", "奶茶", 10m);
            Exec("insert into t_bi_product_size (spid, productid, sizename, sizecode, sellprice, ptype, psort, status) values (@spid, 'P1', '大杯', '1001L', 12, 7, 1, 1)", P("@spid", Spid));
            Exec("insert into t_bi_product_size (spid, productid, sizename, sizecode, sellprice, ptype, psort, status) values (@spid, 'P1', '停用杯', '1001X', 9, 7, 2, 0)", P("@spid", Spid));
            Exec("insert into t_bi_color (spid, code, name, status) values (@spid, 'R', '红色', 1)", P("@spid", Spid));
            Exec("insert into t_bi_colorsize_group (spid, groupid, code, name, type, status) values (@spid, 'G1', '01', '基本色', 1, 1)", P("@spid", Spid));
            Exec("insert into t_bi_colorsize_group (spid, groupid, code, name, type, status) values (@spid, 'G2', '02', '杯型', 2, 1)", P("@spid", Spid));
            Exec("insert into t_bi_color_group_config (spid, groupid, colorcode, status) values (@spid, 'G1', 'R', 1)", P("@spid", Spid));

            List<ProductSizeModel> specs = Products.GetProductSizeModelsAndSelf("P1");
            Assert.Equal(new[] { "1001", "1001L" }, specs.Select(s => s.sizecode));
            Assert.Equal(new[] { 10m, 12m }, specs.Select(s => s.sellprice));
            Assert.Equal(2, Products.GetProductSizeListTwo("P1").Count);

            Assert.Equal("基本色", Assert.Single(Products.GetColorGrouplist()).name);
            Assert.Equal("杯型", Assert.Single(Products.GetSizeGrouplist()).name);
            Assert.Equal("红色", Assert.Single(Products.GetColorGroupConfiglist("G1")).name);
            Assert.Equal("红色", Assert.Single(Products.GetColorList()).name);
        }

        [Fact]
        public void UpdateProductManage_ReplacesTheProductAndItsSizesBarcodesAndVariants()
        {
            AddProduct("P1", "1001", "6901", "奶茶", 10m);
            Exec("insert into t_bi_product_size (spid, productid, sizename, sizecode, sellprice, ptype, status) values (@spid, 'P1', '旧杯', '1001S', 8, 7, 1)", P("@spid", Spid));
            Exec("insert into t_bi_product_barcode (spid, code, productid, status) values (@spid, 'OLD', 'P1', 1)", P("@spid", Spid));

            t_bi_product_Model p = Products.QueryProduct("P1");
            p.sellprice = 11m;
            Assert.True(Products.UpdateProductManage(new List<t_bi_product_Model> { p },
                new List<t_bi_product_size_Model> { new t_bi_product_size_Model { spid = Spid, productid = "P1", sizename = "大杯", sizecode = "1001L", sellprice = 13m, ptype = 7, status = 1 } },
                new List<t_bi_product_barcode_Model> { new t_bi_product_barcode_Model { spid = Spid, productid = "P1", code = "NEW", status = 1 } },
                new List<ProductColorSizeModel> { new ProductColorSizeModel { spid = Spid, productid = "P1", colorcode = "R", sizecode = "L", cscode = "1001RL", status = 1 } }));

            Assert.Equal(1, Convert.ToInt32(global::SeviceLayer.DbService.DbHelper.ExecuteScalar("select count(1) from t_bi_product where productid = 'P1'")));
            Assert.Equal(11m, Products.QueryProduct("P1").sellprice);
            Assert.Equal("1001L", Assert.Single(Products.GetProductSizelistByProductid("P1")).sizecode);
            Assert.Equal("NEW", Assert.Single(Products.GetProductbarcodelistByProductid("P1")).code);
            Assert.Equal("1001RL", Assert.Single(Products.GetLocalProductColorSizeList("P1")).cscode);
        }
    }

    /// <summary>
    /// The members of IProductDBBusiness that ask the cloud stand-in.
    /// </summary>
    public class ProductDBBusinessCloudTests : CloudDb
    {
        private static ProductDBBusiness Products { get { return DBBusiness.ProductBusiness; } }

        [Fact]
        public void RefreshProductManage_TakesTheCloudsChangedProductsWithTheirSizes()
        {
            LoginAndLoadSettings();
            AddProduct("P1", "1001", "6901", "奶茶", 10m);
            Load(new
            {
                tables = new Dictionary<string, object>
                {
                    { "t_bi_product", new object[] {
                        new { productid = "P1", spid = Spid, code = "1001", barcode = "6901", name = "珍珠奶茶", sellprice = 12, status = 1, sellflag = 1, updatetime = "2026-01-02 10:00:00" },
                        new { productid = "P0", spid = Spid, code = "1000", barcode = "6900", name = "旧品", sellprice = 1, status = 1, sellflag = 1, updatetime = "2025-01-01 10:00:00" } } },
                    { "t_bi_product_size", new object[] { new { productid = "P1", spid = Spid, sizename = "大杯", sizecode = "1001L", sellprice = 14, ptype = 7, status = 1 } } },
                    { "t_bi_product_barcode", new object[] { new { productid = "X", code = "X" } } },
                    { "t_bi_product_colorsize_list", new object[] { new { productid = "X", cscode = "X" } } }
                }
            });

            Assert.True(Products.RefreshProductManage("2026-01-01 00:00:00"));

            Assert.Equal("珍珠奶茶", Products.QueryProduct("P1").name);
            Assert.Null(Products.QueryProduct("P0"));
            Assert.Equal(14m, Assert.Single(Products.GetProductSizeModelsByProductId("P1")).sellprice);
        }

        [Fact]
        public void FastAddProduct_IsFiledInTheCloudFirst_ThenLocally_AndADuplicateBarcodeIsRefused()
        {
            LoginAndLoadSettings();
            BusunessResult added = Products.FastAddProduct(new t_bi_product_Model { spid = Spid, barcode = "6955", name = "面包", typeid = "T1", sellprice = 5m, sellflag = 1 });
            Assert.True(added.Success, added.Message);
            string productid = ((t_bi_product_Model)added.Data).productid;
            Assert.False(string.IsNullOrEmpty(productid));
            Assert.Equal("面包", Products.QueryProduct(productid).name);

            BusunessResult again = Products.FastAddProduct(new t_bi_product_Model { spid = Spid, barcode = "6955", name = "面包2", typeid = "T1" });
            Assert.False(again.Success);
            Assert.Contains("已存在", again.Message);
            Assert.Equal(Constants.ProductAddnamenull, Products.FastAddProduct(new t_bi_product_Model { barcode = "6956", typeid = "T1" }).Message);
        }

        [Fact]
        public void SendProductPromotionExceed_PushesTheLabelsWhosePromotionHasEnded()
        {
            LoginAndLoadSettings();
            Exec("insert into t_label_queue_info (id, productid, sid, spid, ssendflagid, code, name, promotionflag, promotionprice, promotionendtime, sendstatus) values (1, 'P1', @sid, @spid, 'F1', '1001', '苹果', 1, 5, @ended, 0)",
                P("@sid", Sid), P("@spid", Spid), P("@ended", DateTime.Now.AddDays(-1)));
            Exec("insert into t_label_queue_info (id, productid, sid, spid, ssendflagid, code, name, promotionflag, promotionprice, promotionendtime, sendstatus) values (2, 'P2', @sid, @spid, 'F1', '1002', '香蕉', 1, 5, @ends, 0)",
                P("@sid", Sid), P("@spid", Spid), P("@ends", DateTime.Now.AddDays(1)));

            Products.SendProductPromotionExceed();

            Newtonsoft.Json.Linq.JToken push = Assert.Single(State()["promotionexceed"]);
            Assert.Equal("P1", (string)Assert.Single(push["products"])["productid"]);
        }

        [Fact]
        public void GetServerTopSalesProduct_CountsTheStoresUploadedSaleLinesInTheTimeRange()
        {
            LoginAndLoadSettings();
            Load(new
            {
                sales = new Dictionary<string, object>
                {
                    { "S1", new { master = new { saleid = "S1", sid = Sid, billdate = "2026-03-01 10:00:00" }, detail = new[] { new { productid = "P1", qty = 2 }, new { productid = "P2", qty = 5 } }, payway = new object[0] } },
                    { "S2", new { master = new { saleid = "S2", sid = Sid, billdate = "2026-03-02 10:00:00" }, detail = new[] { new { productid = "P1", qty = 1 }, new { productid = "P3", qty = 1 } }, payway = new object[0] } },
                    { "S3", new { master = new { saleid = "S3", sid = Sid, billdate = "2026-04-01 10:00:00" }, detail = new[] { new { productid = "P3", qty = 50 } }, payway = new object[0] } },
                    { "S4", new { master = new { saleid = "S4", sid = 999, billdate = "2026-03-01 10:00:00" }, detail = new[] { new { productid = "P3", qty = 50 } }, payway = new object[0] } }
                }
            });

            BusunessResult top = Products.GetServerTopSalesProduct("2026-03-01 00:00:00", "2026-03-31 23:59:59", 2);

            Assert.True(top.Success, top.Message);
            List<t_bi_product_hotsale_Model> list = (List<t_bi_product_hotsale_Model>)top.Data;
            Assert.Equal(new[] { "P2", "P1" }, list.Select(h => h.productid));
            Assert.Equal(new[] { 5m, 3m }, list.Select(h => h.saleqty));
        }
    }
}
