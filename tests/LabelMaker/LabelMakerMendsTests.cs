using System;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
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
    }
}
