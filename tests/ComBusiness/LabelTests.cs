using System.Collections.Generic;
using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using global::ComBusinessLayer.BaseBusiness.LabelPrintManageBusiness;
using global::ComBusinessLayer.IBaseBusiness.LabelPrintManageBusiness;
using global::Models.DBModels;
using global::Models.LabelModel;
using global::SeviceLayer.DbService;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.ComBusiness
{
    public class LabelTests : ComBusinessDb
    {
        public LabelTests()
        {
            AddProduct("P2", "200001", "6901234567892", "矿泉水", 2m, 0, "T1");
            AddProduct("P3", "200002", "6901234567908", "面包", 5.5m, 0, "T2");
            AddProduct("P4", "200003", "6901234567915", "矿泉水大瓶", 4m, 0, "T1");
            LoginAndLoadSettings();
            // the label tool makes and loads its print settings at start (005 Program)
            LabelSettingInfoBusiness settings = new LabelSettingInfoBusiness();
            Assert.Null(settings.GetLabelSettingInfo(Sid, Spid));
            Assert.True(settings.UpdateLabelSettingInfo(new t_label_setting_info_Model { sid = Sid, spid = Spid, DefaultCopies = 1 }));
            CommBusiness.PrintInfo = settings.GetLabelSettingInfo(Sid, Spid);
            Assert.Equal(1, CommBusiness.PrintInfo.DefaultCopies);
        }

        public override void Dispose()
        {
            CommBusiness.PrintInfo = null;
            base.Dispose();
        }

        [Fact]
        public void PresetTemplates_AreInsertedOnce_AsDesignerLayouts()
        {
            PrintLabelBusiness labels = new PrintLabelBusiness();
            Assert.True(labels.InitLabelTemplate());
            Assert.True(labels.InitLabelTemplate());

            List<t_label_print_label_Model> list = labels.Select();
            Assert.Equal(new[] { "预设标签1", "预设标签2", "预设标签3", "称重标签（40*30）", "杯贴标签（40*30）", "杯贴标签（32*19）" },
                list.OrderBy(c => c.LabelId).Select(c => c.LabelName).ToArray());
            foreach (t_label_print_label_Model label in list)
            {
                JObject paper = JObject.Parse(label.Content);
                Assert.True((int)paper["Width"] > 0);
                Assert.NotEmpty((JArray)paper["ElementList"]);
                Assert.Contains(paper["ElementList"], e => (string)e["FieldName"] == "productname");
            }
        }

        [Fact]
        public void ProductList_FiltersByTypeAndSearch_AndPages()
        {
            LabelPrintBusiness business = new LabelPrintBusiness();
            Assert.Equal(2, business.GetLabelProductListCount(new[] { "T1" }, new string[0], new string[0], "", Sid, 1));
            List<DataGridProdutList> water = business.GetLabelProductList(new string[0], new string[0], new string[0], "矿泉水", Sid, 1);
            Assert.Equal(new[] { "P2", "P4" }, water.Select(c => c.productid).OrderBy(c => c).ToArray());
            List<DataGridProdutList> page = business.GetLabelProductPagingList(new string[0], new string[0], new string[0], "", Sid, 1, "productcode", "asc", 1, 2);
            Assert.Equal(2, page.Count);
            Assert.Null(business.GetLabelProductByBarCode("0000000000000", Sid));
        }

        [Fact]
        public void ExtraCodeLookup_TakesThePromotionPriceOnlyWithinItsDates()
        {
            Exec("insert into t_bi_product_barcode (sid, spid, code, productid, status) values (@sid, @spid, 'EX0001', 'P2', 1)", P("@sid", Sid), P("@spid", Spid));
            Exec("update t_bi_product set promotionprice = 1.5, promotionbegintime = @b, promotionendtime = @e where productid = 'P2'",
                P("@b", System.DateTime.Now.AddDays(-10)), P("@e", System.DateTime.Now.AddDays(-1)));   // the promotion has ended
            LabelPrintBusiness business = new LabelPrintBusiness();
            DataGridProdutList ended = business.GetLabelProductByMoreCode("EX0001");
            Assert.Equal("P2", ended.productid);
            Assert.Equal(0m, decimal.Parse(ended.promotionprice));
            Assert.Equal("0", ended.discountrate);

            Exec("update t_bi_product set promotionendtime = @e where productid = 'P2'", P("@e", System.DateTime.Now.AddDays(1)));
            DataGridProdutList running = business.GetLabelProductByMoreCode("EX0001");
            Assert.Equal(1.5m, decimal.Parse(running.promotionprice));
            Assert.Equal("25", running.discountrate);
        }

        [Fact]
        public void ProductGroup_KeepsItsProducts_AndListsThem()
        {
            LabelProductGroupBusiness groups = new LabelProductGroupBusiness();
            t_label_product_group_Model group = groups.NewGroup();
            group.groupname = "饮料";
            Assert.True(groups.Insert(group));
            Assert.Equal(1, groups.GetGroupCountByName("饮料"));

            List<DataGridProdutList> picked = new LabelPrintBusiness().GetLabelProductList(new[] { "T1" }, new string[0], new string[0], "", Sid, 1);
            Assert.True(groups.InsertDetail(group, picked));
            List<DataGridProdutList> inGroup = groups.QueryProductListByGroup(group, 1);
            Assert.Equal(new[] { "P2", "P4" }, inGroup.Select(c => c.productid).OrderBy(c => c).ToArray());
            Assert.Equal("饮料", Assert.Single(groups.GetProductGroupList()).groupname);

            Assert.True(groups.DeleteDetail(group));
            Assert.Empty(groups.QueryProductListByGroup(group, 1));
        }

        [Fact]
        public void LabelFields_CustomOnesAreKept_AndWholesalePricesOfferedOnlyToWholesaleStores()
        {
            LabelItemBusiness items = new LabelItemBusiness();
            Assert.True(items.AddLabelItem(new t_label_item_Model { sid = Sid, spid = Spid, ProjectName = "产地", DisplayName = "产地", FieldName = "origin", DesignerType = DesignerElementType.FieldValue, CreateTime = System.DateTime.Now, UpdateTime = System.DateTime.Now }));
            Assert.True(items.AddLabelItem(new t_label_item_Model { sid = Sid, spid = Spid, ProjectName = "等级", DisplayName = "等级", FieldName = "grade", DesignerType = DesignerElementType.FieldValue, CreateTime = System.DateTime.Now, UpdateTime = System.DateTime.Now }));
            int last = items.GetMaxId();
            Assert.True(items.UpdateLabelItem(last, "品级", "grade", "品级"));
            Assert.True(items.DeleteLabelItemById(last - 1));
            Assert.Equal("品级", Assert.Single(items.GetLabelItem()).DisplayName);

            Assert.Contains(items.GetList(), c => c.FieldName == "productcode");
            Assert.DoesNotContain(items.GetList(), c => c.FieldName == "pfprice1");
            Exec("update sys_store set wholesaleflag = 1 where id = @id", P("@id", Sid));
            Assert.Contains(items.GetList(), c => c.FieldName == "pfprice1");
        }

        [Fact]
        public void LabelColumns_TheSavedListReplacesTheLastOne()
        {
            LabelcolumnBusiness columns = new LabelcolumnBusiness();
            Assert.True(columns.AddLabelColum(new List<t_label_column_Model>
            {
                new t_label_column_Model { sid = Sid, spid = Spid, Column = "productname", IsDisplay = 1 },
                new t_label_column_Model { sid = Sid, spid = Spid, Column = "sellprice", IsDisplay = 0 }
            }));
            Assert.Equal(2, columns.GetLabelColumn().Count);
            Assert.True(columns.AddLabelColum(new List<t_label_column_Model> { new t_label_column_Model { sid = Sid, spid = Spid, Column = "barcode", IsDisplay = 1 } }));
            Assert.Equal("barcode", Assert.Single(columns.GetLabelColumn()).Column);
        }
    }
}
