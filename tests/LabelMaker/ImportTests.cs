using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using global::Assistor.ModelData;
using global::ComBusinessLayer.BaseBusiness;
using global::FENNENIA.MakeLabels;
using global::FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppModel;
using global::FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppProxy;
using global::Microsoft.WinControls.Composite.BaseBlock;
using global::Microsoft.WinControls.Composite.Common;
using global::Models.LabelModel;
using global::NPOI.HSSF.UserModel;
using global::NPOI.SS.UserModel;
using global::ValroFen.WinModules.LabelBuilder.AppFace.Face;
using global::ValroFen.WinModules.LabelBuilder.Index;
using global::WinModules.LabelBuilder.AppFace.Child.ImportSource;
using Xunit;

namespace Enterprise.Tests.LabelMaker
{
    /// <summary>
    /// Importing into the print list: the FENNENIA product archive, documents the main POS hands over
    /// (stand-in stubs/mainpos), and an Excel sheet.
    /// </summary>
    public partial class ImportTests : LabelMakerDb
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "labelmaker-" + Guid.NewGuid().ToString("N"));
        private readonly string ini = Application.StartupPath + "/Label_UserInfo.ini";
        private Process mainPos;

        public ImportTests()
        {
            Directory.CreateDirectory(dir);
            // the tool reads Label_UserInfo.ini next to the running program (here the test runner)
            File.WriteAllText(ini, "[UserInfo]\nDbUrl=" + dir + "/FENNENIA.db3\nTxtPath=" + dir + "/txt\n");
            Program.EnsureLocalDatabase();
            Local("insert into Brands (Id, TenantId, Code, Name) values (1, @t, 'B01', '可口可乐'), (2, @t, 'B02', '康师傅')");
            Local("insert into Items (Id, TenantId, BrandId, Name, Code, SalePrice, VipPrice, UnitName, Status) values " +
                  "(11, @t, 1, '可口可乐500ml', '6901234567892', 3.5, 3.2, '瓶', 1), (12, @t, 1, '雪碧500ml', '6901234567893', 3.5, 3.2, '瓶', 1), (13, @t, 2, '红烧牛肉面', '6920202888883', 4.8, 4.5, '袋', 1)");
        }

        public override void Dispose()
        {
            if (mainPos != null && !mainPos.HasExited)
            {
                mainPos.Kill();
                mainPos.WaitForExit();
            }
            Environment.SetEnvironmentVariable("MAKELABELS_MAINPOS", null);
            File.Delete(ini);
            Directory.Delete(dir, true);
            base.Dispose();
        }

        private void Local(string sql)
        {
            using (var conn = new SQLiteConnection("Data Source=" + dir + "/FENNENIA.db3"))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@t", Spid);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        private static ImportSourceData Source(string key)
        {
            return new ImportProxy().SelectImportSources().Data.Cast<ImportSourceData>().Single(s => s.Key == key);
        }

        /// <summary>
        /// Starts the main POS stand-in with the given documents; the label tool finds it through MAKELABELS_MAINPOS.
        /// </summary>
        private void StartMainPos(string ordersJson)
        {
            string orders = Path.Combine(dir, "orders.json");
            File.WriteAllText(orders, ordersJson);
            string script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../stubs/mainpos/mainpos.py"));
            var psi = new ProcessStartInfo("python3", "\"" + script + "\" --txt-path \"" + dir + "/txt\" --orders \"" + orders + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            mainPos = Process.Start(psi);
            string line = mainPos.StandardOutput.ReadLine();
            Assert.StartsWith("PORT ", line);
            Environment.SetEnvironmentVariable("MAKELABELS_MAINPOS", "127.0.0.1:" + line.Substring(5));
        }

        [Fact]
        public void ProductArchive_ByBrand_GivesThatBrandsItems_AsPrintRows()
        {
            var query = new ImportSourceQuery()
            {
                SoruceData = Source("import-default-archive"),
                FilterList = new List<object>() { new FilterItemData() { Config = new BlockConfig() { Code = "brand" }, Data = new List<BrandData>() { new BrandData() { BrandId = 1 } } } }
            };
            var page = new ImportProxy().SelectPage(query, 0, 20, true);
            Assert.True(string.IsNullOrEmpty(page.ErrMessage), page.ErrMessage);
            Assert.Equal(2, page.RecNum);
            List<DataGridProdutList> rows = page.Data.Select(PrintLaberList.ConvertToPrintItem).ToList();
            Assert.Equal(new[] { "6901234567892", "6901234567893" }, rows.Select(r => r.productcode).OrderBy(c => c));
            Assert.All(rows, r => Assert.Equal("3.50", decimal.Parse(r.sellprice).ToString("0.00")));
        }

        [Fact]
        public void PurchaseReceipt_FromTheMainPos_ListsTheReceipt_AndImportsItsLines()
        {
            StartMainPos("{\"Purchase\": [{\"Id\": \"PO-7\", \"SheetNo\": \"CG20261213001\", \"BranchName\": \"一店\", \"OperDate\": \"2026-12-13 09:00:00\", \"Details\": [" +
                         "{\"ItemId\": 11, \"ItemCode\": \"6901234567892\", \"ItemName\": \"可口可乐500ml\", \"SalePrice\": 3.5, \"PrintCount\": 6}," +
                         "{\"ItemId\": 13, \"ItemCode\": \"6920202888883\", \"ItemName\": \"红烧牛肉面\", \"SalePrice\": 4.8, \"PrintCount\": 2}]}]," +
                         "\"AdjustPrice\": [], \"Promotion\": [], \"Gather\": []}");
            var source = Source("import-order-purchase");
            var page = new ImportProxy().SelectPage(new ImportSourceQuery() { SoruceData = source, FilterList = new List<object>() }, 0, 20, true);
            var order = Assert.IsType<PurchaseOrderData>(Assert.Single(page.Data));
            Assert.Equal("CG20261213001", order.SheetNo);
            Assert.Equal(1, page.RecNum);

            var lines = new ImportProxy().SelectReturnResult(new ImportSourceQuery() { SoruceData = source, Tag = order, FilterList = new List<object>() });
            List<DataGridProdutList> rows = lines.Data.Select(PrintLaberList.ConvertToPrintItem).ToList();
            Assert.Equal(new[] { "可口可乐500ml", "红烧牛肉面" }, rows.Select(r => r.productname));
            Assert.Equal(new[] { 6, 2 }, rows.Select(r => r.PrintCount));
        }

        [Fact]
        public void WithoutTheMainPos_TheOrderSourcesAreEmpty()
        {
            var page = new ImportProxy().SelectPage(new ImportSourceQuery() { SoruceData = Source("import-order-promotion"), FilterList = new List<object>() }, 0, 20, true);
            Assert.Empty(page.Data);
            Assert.Equal(0, page.RecNum);
        }

        [Fact]
        public void ExcelSheet_KnownBarcodesBecomeRows_OthersAreReported()
        {
            AddProduct("P1", "001", "6901234567892", "可口可乐500ml", 3.5m);
            string xls = Path.Combine(dir, "labels.xls");
            var book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            string[][] cells = { new[] { "商品条形码", "商品名称", "打印数量" }, new[] { "6901234567892", "可口可乐500ml", "3" }, new[] { "1111111111111", "不存在", "1" }, new[] { "6901234567892", "可口可乐500ml", "三" } };
            for (int r = 0; r < cells.Length; r++)
            {
                IRow row = sheet.CreateRow(r);
                for (int c = 0; c < cells[r].Length; c++)
                {
                    row.CreateCell(c).SetCellValue(cells[r][c]);
                }
            }
            using (var fs = File.Create(xls))
            {
                book.Write(fs);
            }
            var list = new PrintLaberList(new LabelManageForm());
            List<ImportProductError> errors;
            List<DataGridProdutList> rows = list.ReadExcel(xls, out errors);

            var row1 = Assert.Single(rows);
            Assert.Equal("可口可乐500ml", row1.productname);
            Assert.Equal(3, row1.PrintCount);
            Assert.Equal(new[] { 3, 4 }, errors.Select(e => e.Row));
            Assert.Equal("商品不存在", errors[0].ErrorMsg);
            Assert.Equal("打印数量不正确", errors[1].ErrorMsg);
            Assert.Equal("三", errors[1].PrintCount);
        }

        [Fact]
        public void GatherOrders_KeepARowPerBarcode_AndTheSameProductFromTwoOrdersAddsToItsCopies()
        {
            AddProduct("P1", "001", "6901234567892", "可口可乐500ml", 3.5m);
            AddProduct("P2", "002", "6920202888883", "红烧牛肉面", 4.8m);
            StartMainPos("{\"Purchase\": [], \"AdjustPrice\": [], \"Promotion\": [], \"Gather\": [" +
                         "{\"Id\": 7, \"SheetNo\": \"CJ1\", \"OperDate\": \"2026-12-13 09:00:00\", \"Details\": [{\"ItemCode\": \"6901234567892\", \"SalePrice\": 0, \"PrintCount\": 2}," +
                         "{\"ItemCode\": \"6920202888883\", \"SalePrice\": 9.9, \"PrintCount\": 1}, {\"ItemCode\": \"1111111111111\", \"SalePrice\": 5, \"PrintCount\": 1}]}," +
                         "{\"Id\": 8, \"SheetNo\": \"CJ2\", \"OperDate\": \"2026-12-13 10:00:00\", \"Details\": [{\"ItemId\": 11, \"ItemCode\": \"6901234567892\", \"PrintCount\": 3}]}]}");
            CommBusiness.PrintInfo.DefaultBarCodeTipSettings = 1;
            var form = new LabelManageForm();
            form.Config.ImportSourceProxy = new ImportProxy();
            var list = new PrintLaberList(form);
            using (var host = new Form() { ShowInTaskbar = false })
            {
                host.Controls.Add(list);
                host.Show();
                Dialogs.Answer<FrmImportSource>(d =>
                {
                    d.cmbSource.SelectedItem = d.cmbSource.Items.Cast<ImportSourceData>().Single(s => s.Key == "import-order-gather");
                    d.Query();
                    d.grid.SelectAll();
                    d.Import();
                });
                list.ImportFromSource();
                Assert.Equal(new[] { "6901234567892 可口可乐500ml 3.50 ×5", "6920202888883 红烧牛肉面 9.9 ×1", "1111111111111  5 ×1" },
                    list.GetPrintList().Select(r => r.productcode + " " + r.productname + " " + r.sellprice + " ×" + r.PrintCount));
            }
        }
    }
}
