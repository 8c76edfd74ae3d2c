using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using global::ComBusinessLayer.BaseBusiness;
using global::FENNENIA.MakeLabels;
using global::FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppModel;
using global::FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppProxy;
using global::Microsoft.WinControls.Designers.CacheDao.Label;
using global::Models.LabelModel;
using global::SeviceLayer.InterfaceService;
using global::ValroFen.WinModules.LabelBuilder.AppFace.Face;
using global::ValroFen.WinModules.LabelBuilder.Index;
using global::WinModules.LabelBuilder.AppFace.Child.ImportSource;
using Xunit;

namespace Enterprise.Tests.LabelMaker
{
    /// <summary>
    /// The label maker prints on the machine's default printer when no printer is chosen, and its design view
    /// shows the label name and the drop-down of saved labels inside the window.
    /// </summary>
    public class DefaultPrinterAndDesignViewTests : LabelMakerDb
    {
        [Fact]
        public void FirstStart_PrintsOnTheMachinesDefaultPrinter_WhenNoPrinterIsChosen()
        {
            Exec("delete from t_label_setting_info where sid=@sid", P("@sid", Sid));
            Program.LoadPrintInfo();
            Assert.Equal(new PrinterSettings().PrinterName, CommBusiness.PrintInfo.DefaultPrinter);

            var paper = CreatePaper();
            paper.Printer = "";
            AddTemplate(TemplateId, "价签40x30", paper);
            CommBusiness.CacheLabelData = DtoMapper.Convert<t_label_print_label_Model, LabelData>(new global::ComBusinessLayer.BaseBusiness.LabelPrintManageBusiness.PrintLabelBusiness().SelectById(TemplateId));
            Assert.NotNull(PrintedPdf(() =>
            {
                using (var frm = new FrmMain() { PrintList = TwoProducts(), LabelProxy = new LabelProxy() })
                {
                    frm.Show();
                    Pump(600);
                    frm.setup.Preview();
                    frm.setup.Print();
                    frm.Close();
                }
            }));
        }

        [Fact]
        public void DesignView_ShowsTheLabelNameAndItsDropDownInTheWindow_ListingSavedLabelsByName()
        {
            var win = Program.CreateMainWindow();
            win.Show();
            Pump();
            StartTests.Raise(win, "labelSetpanel_Click", StartTests.Find<Panel>(win, "labelDesignpanel"));
            Pump();
            var design = StartTests.Find<Panel>(win, "centerpanel");
            foreach (string name in new[] { "lblName", "btnSelect" })
            {
                Control c = StartTests.Find<Control>(design, name);
                Rectangle r = design.RectangleToClient(c.RectangleToScreen(c.ClientRectangle));
                Assert.True(c.Width > 0 && r.Right <= design.ClientSize.Width, name + " at " + r + " outside " + design.ClientSize);
            }
            win.Dispose();

            using (var list = new global::WinModules.LabelBuilder.LabelManage.FrmList_DropDown())
            {
                list.ReloadData(null);
                ListBox box = list.Controls.OfType<ListBox>().Single();
                Assert.Contains("杯贴标签（40*30）", box.Items.Cast<object>().Select(box.GetItemText));
            }
        }
    }

    public partial class ImportTests
    {
        [Fact]
        public void GatherOrder_FoundByTypedNumber_ComesInWithCodeNameUnitAndPrice_AndAgainAddsToItsCopies()
        {
            AddProduct("P1", "001", "6901234567892", "可口可乐500ml", 3.5m);
            StartMainPos("{\"Purchase\": [], \"AdjustPrice\": [], \"Promotion\": [], \"Gather\": [" +
                         "{\"Id\": 7, \"SheetNo\": \"CJ20261213001\", \"OperDate\": \"2026-12-13 09:00:00\", \"Details\": [{\"ItemId\": 11, \"ItemCode\": \"6901234567892\", \"SalePrice\": 0, \"PrintCount\": 2}]}," +
                         "{\"Id\": 8, \"SheetNo\": \"CJ20261213002\", \"OperDate\": \"2026-12-13 10:00:00\", \"Details\": []}]}");
            CommBusiness.PrintInfo.DefaultBarCodeTipSettings = 1;
            var form = new LabelManageForm();
            form.Config.ImportSourceProxy = new ImportProxy();
            var list = new PrintLaberList(form) { Dock = DockStyle.Fill };
            using (var host = new Form() { ShowInTaskbar = false })
            {
                host.Controls.Add(list);
                host.Show();
                var found = new List<string>();
                for (int i = 0; i < 2; i++)
                {
                    Dialogs.Answer<FrmImportSource>(d =>
                    {
                        d.cmbSource.SelectedItem = d.cmbSource.Items.Cast<ImportSourceData>().Single(s => s.Key == "import-order-gather");
                        d.txtOrderNo.Text = "001";
                        d.Query();
                        found.AddRange(d.grid.Rows.Cast<DataGridViewRow>().Select(r => ((GatherOrderModel)r.DataBoundItem).SheetNo));
                        d.grid.ClearSelection();
                        d.grid.Rows[0].Selected = true;
                        d.Import();
                    });
                    list.ImportFromSource();
                }
                Assert.Equal(new[] { "CJ20261213001", "CJ20261213001" }, found);
                DataGridProdutList row = Assert.Single(list.GetPrintList());
                Assert.Equal(new[] { "001", "可口可乐500ml", "个" }, new[] { row.code, row.productname, row.productunit });
                Assert.Equal(3.5m, decimal.Parse(row.sellprice));
                Assert.Equal(4, row.PrintCount);
            }
        }

        [Fact]
        public void PrintSets_RenameAndDelete_TouchOnlyTheSetGiven()
        {
            var proxy = new global::FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeSet.AppProxy.PrintSetProxy();
            var first = (PrintSetData)proxy.Create("一号单").Data;
            var second = (PrintSetData)proxy.Create("二号单").Data;
            first.SetName = "促销单";
            Assert.Null(proxy.Update(first, null).ErrMessage);
            Assert.Null(proxy.Delete(second).ErrMessage);
            PrintSetData left = Assert.Single(proxy.Select().Data.Cast<PrintSetData>());
            Assert.Equal(first.SetId, left.SetId);
            Assert.Equal("促销单", left.SetName);
        }

        [Fact]
        public void PrintSetLine_EditedPriceAndName_AreWritten_AndItsCopiesKept()
        {
            var proxy = new PrintItemProxy();
            var line = new PrintSetDetailData() { SetId = 1, ItemId = 11, ItemCode = "6901234567892", ItemName = "可口可乐500ml", SalePrice = 3.5m, PrintCount = 2 };
            Assert.True(string.IsNullOrEmpty(proxy.Insert(new List<PrintSetDetailData> { line }, null, null).ErrMessage));
            PrintSetDetailData stored = Assert.Single(proxy.Select(1));
            stored.SalePrice = 3.9m;
            stored.ItemName = "可口可乐500ml促销装";
            Assert.True(string.IsNullOrEmpty(proxy.Update(new List<PrintSetDetailData> { stored }).ErrMessage));
            using (var conn = new System.Data.SQLite.SQLiteConnection("Data Source=" + dir + "/FENNENIA.db3"))
            using (var cmd = new System.Data.SQLite.SQLiteCommand("select SalePrice || ' ' || ItemName || ' ' || PrintCount from PrintSetDetails", conn))
            {
                conn.Open();
                Assert.Equal("3.9 可口可乐500ml促销装 2", cmd.ExecuteScalar());
            }
        }
    }
}
