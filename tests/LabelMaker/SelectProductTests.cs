using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using global::ComBusinessLayer.BaseBusiness;
using global::FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppProxy;
using global::Microsoft.WinControls.Default.DataGrid;
using global::Models.LabelModel;
using global::ValroFen.WinModules.LabelBuilder.AppFace.Face;
using global::ValroFen.WinModules.LabelBuilder.Index;
using Xunit;

namespace Enterprise.Tests.LabelMaker
{
    /// <summary>
    /// Choosing products (SelectProductForm) for the print list: search, paging, adding with the duplicate rules, confirming.
    /// </summary>
    public class SelectProductTests : LabelMakerDb
    {
        private readonly Form host;
        private readonly PrintLaberList list;

        public SelectProductTests()
        {
            Exec("insert into t_bi_type (typeid, spid, code, name, level, typeid1, status) values ('T1', @spid, '01', '饮料', 1, 'T1', 1)", P("@spid", Spid));
            Exec("insert into t_bi_type (typeid, spid, code, name, level, typeid1, status) values ('T2', @spid, '02', '方便食品', 1, 'T2', 1)", P("@spid", Spid));
            AddProduct("P1", "001", "6901234567892", "可口可乐500ml", 3.5m, 0, "T1");
            AddProduct("P2", "002", "6902083881085", "百事可乐500ml", 3.0m, 0, "T1");
            AddProduct("P3", "003", "6920202888883", "康师傅红烧牛肉面", 4.8m, 0, "T2");
            var form = new LabelManageForm();
            form.Config.PrintItemProxy = new PrintItemProxy();
            list = new PrintLaberList(form) { Dock = DockStyle.Fill };
            host = new Form() { ShowInTaskbar = false };
            host.Controls.Add(list);
            host.Show();
            Pump(100);
        }

        public override void Dispose()
        {
            host.Close();
            host.Dispose();
            base.Dispose();
        }

        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        private static void Call(object target, string name, params object[] args)
        {
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        private SelectProductForm Open()
        {
            var frm = new SelectProductForm(list, new PrintItemProxy().GetPresent().Data);
            frm.Show();
            Pump(100);
            return frm;
        }

        private static void Search(SelectProductForm frm, string text)
        {
            frm.wsSearch.TextBox.Text = text;
            Call(frm, "selectBtn_Click", null, EventArgs.Empty);
        }

        private static void AddRow(SelectProductForm frm, int row)
        {
            var grid = Field<DataGridViewEx>(frm, "documentsListDgv");
            grid.CurrentCell = grid.Rows[row].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            Call(frm, "documentsListDgv_MouseDoubleClick", grid, null);
        }

        [Fact]
        public void Search_AddTwice_Confirm_PutsTheProductsIntoThePrintList()
        {
            CommBusiness.PrintInfo.DefaultBarCodeTipSettings = 1;
            using (SelectProductForm frm = Open())
            {
                Search(frm, "可乐");
                var found = Field<DataGridViewEx>(frm, "documentsListDgv").DataSource as List<DataGridProdutList>;
                Assert.Equal(new[] { "百事可乐500ml", "可口可乐500ml" }.OrderBy(n => n, StringComparer.Ordinal), found.Select(i => i.productname).OrderBy(n => n, StringComparer.Ordinal));

                int cola = found.FindIndex(i => i.productcode == "6901234567892");
                AddRow(frm, cola);
                AddRow(frm, cola);
                Call(frm, "saveBtn_Click", null, EventArgs.Empty);
            }
            var printList = list.GetPrintList();
            var row = Assert.Single(printList);
            Assert.Equal("可口可乐500ml", row.productname);
            Assert.Equal(2, row.PrintCount);
            Assert.Equal("1", row.Checked);
        }

        [Theory]
        [InlineData(1, 1, 2)]
        [InlineData(2, 1, 1)]
        [InlineData(3, 2, 1)]
        public void AddingTheSameBarcodeAgain_FollowsTheDuplicateSetting(int setting, int rows, int countOfFirst)
        {
            CommBusiness.PrintInfo.DefaultBarCodeTipSettings = setting;
            CommBusiness.PrintInfo.DefaultCopies = 0;
            using (SelectProductForm frm = Open())
            {
                Search(frm, "6920202888883");
                AddRow(frm, 0);
                AddRow(frm, 0);
                var chosen = Field<DataGridViewEx>(frm, "selectedProductDgv").DataSource as List<DataGridProdutList>;
                Assert.Equal(rows, chosen.Count);
                Assert.Equal(countOfFirst, chosen[0].PrintCount);
            }
        }

        [Fact]
        public void CategoryTree_AndPaging_ReachEveryProductOfTheCategory()
        {
            using (SelectProductForm frm = Open())
            {
                // paged search (the "增量查询" box off) without writing the choice into the runner's config file
                FieldInfo ready = typeof(SelectProductForm).GetField("_isInitAccomplish", BindingFlags.Instance | BindingFlags.NonPublic);
                ready.SetValue(frm, false);
                Field<CheckBox>(frm, "IncrementalQueryCbx").Checked = false;
                ready.SetValue(frm, true);
                Assert.True(frm.IsPagingShow);
                frm.PageSize = 1;
                var tree = Field<TreeView>(frm, "productTypeTv");
                TreeNode drinks = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "饮料");
                drinks.Checked = true;
                Call(frm, "selectBtn_Click", null, EventArgs.Empty);
                Assert.Equal(2, frm.TotalCount);
                var grid = Field<DataGridViewEx>(frm, "documentsListDgv");
                string first = (grid.DataSource as List<DataGridProdutList>).Single().productname;
                Call(frm, "pageDownBtn_Click", null, EventArgs.Empty);
                string second = (grid.DataSource as List<DataGridProdutList>).Single().productname;
                Assert.Equal(new[] { "百事可乐500ml", "可口可乐500ml" }.OrderBy(n => n, StringComparer.Ordinal), new[] { first, second }.OrderBy(n => n, StringComparer.Ordinal));
            }
        }
    }
}
