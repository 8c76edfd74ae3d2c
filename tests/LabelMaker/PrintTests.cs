using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using global::ComBusinessLayer.BaseBusiness;
using global::FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppProxy;
using global::Microsoft.WinControls.Designers.CacheDao.Label;
using global::Models.LabelModel;
using global::SeviceLayer.InterfaceService;
using global::ValroFen.WinModules.LabelBuilder.Index;
using Xunit;

namespace Enterprise.Tests.LabelMaker
{
    /// <summary>
    /// The print window (Index.FrmMain): template, paper and layout from the label, preview, printing to the CUPS "PDF" queue.
    /// </summary>
    public class PrintTests : LabelMakerDb
    {
        private FrmMain OpenPrintWindow()
        {
            AddTemplate(TemplateId, "价签40x30", CreatePaper());
            CommBusiness.CacheLabelData = DtoMapper.Convert<t_label_print_label_Model, LabelData>(new global::ComBusinessLayer.BaseBusiness.LabelPrintManageBusiness.PrintLabelBusiness().SelectById(TemplateId));
            var frm = new FrmMain() { PrintList = TwoProducts(), LabelProxy = new LabelProxy() };
            frm.Show();
            Pump(600);
            return frm;
        }

        [Fact]
        public void PrintWindow_TakesTheTemplateLayout_AndPreviewsOnePage()
        {
            using (FrmMain frm = OpenPrintWindow())
            {
                // two 40 mm labels side by side with a 2 mm gap
                Assert.Equal(82m, frm.setup.GetData().PaperSetupData.Width);
                Assert.Equal(30m, frm.setup.GetData().PaperSetupData.Height);
                Assert.Equal(2, frm.setup.GetData().LabelSetupData.ColCount);
                Assert.Equal("PDF", frm.setup.PrintPrinter);

                frm.setup.Preview();
                Assert.NotNull(frm.browser.Document);
                Assert.Equal(2, frm.browser.Document.Data.Count);
                Assert.Equal("", frm.browser.Document.ValidateData(frm.browser.Document.Config));
                frm.Close();
            }
        }

        [Fact]
        public void Print_WritesOneSheetWithBothProductsToThePdfQueue()
        {
            if (!System.Drawing.Printing.PrinterSettings.InstalledPrinters.Cast<string>().Contains("PDF"))
            {
                throw new InvalidOperationException("CUPS queue \"PDF\" is missing (.ci/run sets it up)");
            }
            string pdf = PrintedPdf(() =>
            {
                using (FrmMain frm = OpenPrintWindow())
                {
                    frm.setup.Preview();
                    frm.setup.Print();
                    frm.Close();
                }
            });
            Assert.NotNull(pdf);
            System.Threading.Thread.Sleep(500);
            string info = Run("pdfinfo", "\"" + pdf + "\"");
            Assert.Matches(@"Pages:\s+1\n", info);
            // 82 × 30 mm = 232 × 85 pt
            Assert.Matches(@"Page size:\s+23[12](\.\d+)? x 8[45]", info);
        }

        private static T Control<T>(PrintSetup setup, string name) where T : System.Windows.Forms.Control
        {
            return (T)setup.Controls.Find(name, true).Single();
        }

        [Fact]
        public void PickingAnotherTemplate_TakesItsLayout()
        {
            var other = CreatePaper();
            other.PageColCount = 3;
            other.Printer = "PDF";
            AddTemplate(TemplateId + 1, "三列价签", other);
            using (FrmMain frm = OpenPrintWindow())
            {
                Dialogs.Answer<global::WinModules.LabelBuilder.LabelManage.FrmList_SelectDialog>(d =>
                {
                    var list = d.Controls.OfType<ListBox>().Single();
                    list.SelectedItem = list.Items.Cast<LabelData>().Single(l => l.LabelName == "三列价签");
                    d.AcceptButton.PerformClick();
                });
                var button = Control<Button>(frm.setup, "btnSetCurrentLabel");
                typeof(PrintSetup).GetMethod("buttons_click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(frm.setup, new object[] { button, EventArgs.Empty });
                Assert.Equal("三列价签", Control<TextBox>(frm.setup, "txtCurrentLabel").Text);
                Assert.Equal(3, frm.setup.GetData().LabelSetupData.ColCount);
                Assert.Equal(TemplateId + 1, frm.setup.GetData().LabelSetupData.LabelId);
                frm.Close();
            }
        }

        [Fact]
        public void CachedLabelNoLongerInTheDatabase_LeavesThePrintWindowShown()
        {
            using (FrmMain frm = OpenPrintWindow())
            {
                var select = typeof(FrmMain).GetMethod("SelectData_Label", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                Assert.Null(select.Invoke(frm, new object[] { TemplateId + 99 }));
                Assert.True(frm.Visible);
                frm.Close();
            }
        }

        [Fact]
        public void ClosingThePrintWindow_KeepsTheEditedMarginsInTheTemplate()
        {
            using (FrmMain frm = OpenPrintWindow())
            {
                Control<NumericUpDown>(frm.setup, "txtPaperMarginLeft").Value = 3;
                Control<NumericUpDown>(frm.setup, "txtLabelOffsetY").Value = 2;
                frm.Close();
            }
            var saved = DtoMapper.Convert<t_label_print_label_Model, LabelData>(new global::ComBusinessLayer.BaseBusiness.LabelPrintManageBusiness.PrintLabelBusiness().SelectById(TemplateId));
            Assert.Equal(3, saved.PaperData.PageMarginLeft);
            Assert.Equal(2, saved.PaperData.OffsetY);
            Assert.Equal(2, saved.PaperData.PageColCount);
        }

        [Fact]
        public void OnANewStore_ThePrintWindowOpensWithTheShippedDefaultLabel_AndClosingSavesIt()
        {
            // the label tool's own App.config (FENNENIA.MakeLabels.exe.config), as the program reads it
            var shipped = System.Configuration.ConfigurationManager.OpenExeConfiguration(typeof(global::FENNENIA.MakeLabels.Program).Assembly.Location).AppSettings.Settings["DefaultLabel"];
            Assert.NotNull(shipped);
            // put it into this process's settings, where PrintSetup.ShowData reads it (Mono's configuration system)
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance;
            object system = typeof(System.Configuration.ConfigurationManager).GetProperty("ConfigurationSystem", flags).GetValue(null);
            var settings = ((System.Configuration.Configuration)system.GetType().GetProperty("Configuration", flags).GetValue(system)).AppSettings.Settings;
            settings.Add("DefaultLabel", shipped.Value);
            try
            {
                global::FENNENIA.MakeLabels.Program.CreateMainWindow().Dispose();
                using (var frm = new FrmMain() { PrintList = TwoProducts(), LabelProxy = new LabelProxy() })
                {
                    frm.Show();
                    Pump(600);
                    Assert.Equal("预设标签1", Control<TextBox>(frm.setup, "txtCurrentLabel").Text);
                    frm.Close();
                }
                Assert.Equal(long.Parse(shipped.Value), ((LabelData)CommBusiness.CacheLabelData).LabelId);
            }
            finally
            {
                settings.Remove("DefaultLabel");
            }
        }

        private static string Run(string file, string args)
        {
            var psi = new ProcessStartInfo(file, args) { RedirectStandardOutput = true, UseShellExecute = false };
            using (var p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }
    }
}
