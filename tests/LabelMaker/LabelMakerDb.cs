using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using global::ComBusinessLayer.BaseBusiness;
using global::FENNENIA.MakeLabels;
using global::Microsoft.AjaxJsonEx;
using global::Microsoft.WinControls.Designers.CacheDao.Label;
using global::Microsoft.WinControls.Designers.Common;
using global::Models.LabelModel;
using Enterprise.Tests.ComBusiness;
using Xunit;

namespace Enterprise.Tests.LabelMaker
{
    /// <summary>
    /// The suite's CGFS.db3 with a store, its cashier and the last login the main POS leaves, opened by the
    /// label tool's own start (Program.Start: schema upgrade, mapper, login globals, label settings).
    /// </summary>
    public abstract class LabelMakerDb : ComBusinessDb
    {
        /// <summary>
        /// LabelId of the test template (two columns of 40×30 mm labels).
        /// </summary>
        protected const long TemplateId = 99972290000901;

        protected LabelMakerDb()
        {
            CommBusiness.PrintInfo = null;
            CommBusiness.CacheLabelData = null;
            SetParam(0, Constants.LAST_LOGIN_USERID, "U1", "");
            // the mapper is set up once per process by the program's start; each test starts the program anew
            global::AutoMapper.Mapper.Reset();
            Assert.Null(Program.Start());
        }

        public override void Dispose()
        {
            CommBusiness.PrintInfo = null;
            CommBusiness.CacheLabelData = null;
            global::AutoMapper.Mapper.Reset();
            base.Dispose();
        }

        /// <summary>
        /// A template: product name and price as text, the barcode as CODE_128 and as a QR code, printed on "PDF".
        /// </summary>
        protected static PaperData CreatePaper()
        {
            var paper = new PaperData() { Width = 160, Height = 120, PageColCount = 2, PageRowCount = 1, PageColSpan = 2, Printer = "PDF" };
            paper.ElementList.Add(new DesignerElementConfig() { ElementType = DesignerElementType.Field, FieldName = "productname", Left = 4, Top = 2, Width = 152, Height = 24, Font = new Font("宋体", 14, FontStyle.Bold, GraphicsUnit.Pixel) });
            paper.ElementList.Add(new DesignerElementConfig() { ElementType = DesignerElementType.Field, FieldName = "sellprice", Left = 4, Top = 28, Width = 70, Height = 24, Font = new Font("宋体", 16, FontStyle.Regular, GraphicsUnit.Pixel) });
            paper.ElementList.Add(new DesignerElementConfig() { ElementType = DesignerElementType.Field, FieldName = "productcode", PresentType = DesignerElementPresentType.条码, DefaultBarCodeFormat = 16, ApplyBarCodeFormat = 16, Left = 4, Top = 60, Width = 100, Height = 50 });
            paper.ElementList.Add(new DesignerElementConfig() { ElementType = DesignerElementType.Field, FieldName = "productcode", PresentType = DesignerElementPresentType.二维码, Left = 110, Top = 60, Width = 46, Height = 46 });
            return paper;
        }

        protected static void AddTemplate(long labelId, string name, PaperData paper)
        {
            Exec("insert into t_label_print_label (sid, spid, LabelId, LabelName, Content, status, CreateTime, UpdateTime) values (@sid, @spid, @id, @name, @content, 1, @t, @t)",
                P("@sid", Sid), P("@spid", Spid), P("@id", labelId), P("@name", name), P("@content", JsonTool.Serialize(paper)), P("@t", DateTime.Now));
        }

        protected static List<DataGridProdutList> TwoProducts()
        {
            return new List<DataGridProdutList>()
            {
                new DataGridProdutList() { Id = "P1", productid = "P1", productcode = "6901234567892", printProductcode = "6901234567892", productname = "可口可乐500ml", sellprice = "3.50", PrintCount = 1, Checked = "1" },
                new DataGridProdutList() { Id = "P2", productid = "P2", productcode = "6920202888883", printProductcode = "6920202888883", productname = "康师傅红烧牛肉面", sellprice = "4.80", PrintCount = 1, Checked = "1" }
            };
        }

        protected static void Pump(int ms = 400)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Runs print and returns the new PDF that the CUPS queue "PDF" writes to ~/PDF (null after 30 s).
        /// </summary>
        protected static string PrintedPdf(Action print)
        {
            string pdfDir = Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? "/root", "PDF");
            Directory.CreateDirectory(pdfDir);
            var before = Directory.GetFiles(pdfDir, "*.pdf").ToList();
            print();
            string pdf = null;
            for (int i = 0; i < 150 && pdf == null; i++)
            {
                System.Threading.Thread.Sleep(200);
                pdf = Directory.GetFiles(pdfDir, "*.pdf").Except(before).FirstOrDefault(f => new FileInfo(f).Length > 0);
            }
            return pdf;
        }
    }
}
