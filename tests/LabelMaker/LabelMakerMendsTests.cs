using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using global::ComBusinessLayer.BaseBusiness;
using global::FENNENIA.MakeLabels;
using global::FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppProxy;
using global::Microsoft.WinControls.Designers.CacheDao.Label;
using global::Models.LabelModel;
using global::SeviceLayer.InterfaceService;
using global::ValroFen.WinModules.LabelBuilder.Index;
using Xunit;

namespace Enterprise.Tests.LabelMaker
{
    /// <summary>
    /// Label maker mends found by use (issue 19).
    /// </summary>
    public class LabelMakerMendsTests : LabelMakerDb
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
            string pdfDir = Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? "/root", "PDF");
            Directory.CreateDirectory(pdfDir);
            var before = Directory.GetFiles(pdfDir, "*.pdf").ToList();
            using (var frm = new FrmMain() { PrintList = TwoProducts(), LabelProxy = new LabelProxy() })
            {
                frm.Show();
                Pump(600);
                frm.setup.Preview();
                frm.setup.Print();
                frm.Close();
            }
            string pdf = null;
            for (int i = 0; i < 150 && pdf == null; i++)
            {
                System.Threading.Thread.Sleep(200);
                pdf = Directory.GetFiles(pdfDir, "*.pdf").Except(before).FirstOrDefault(f => new FileInfo(f).Length > 0);
            }
            Assert.NotNull(pdf);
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
}
