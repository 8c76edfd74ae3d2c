using System;
using System.IO;
using System.Linq;
using System.Text;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.PrintModels;
using Xunit;

namespace Enterprise.Tests.Receipts
{
    /// <summary>
    /// Job 3: the summary-only receipt (JustPrintSaleReport) goes through the Delphi print DLL (ZMPrnSaleBillDLL
    /// PrintSaleBill, stand-in stubs/zmprnsale writing each job to $ZMPRN_SPOOL) with the sale as JSON and the
    /// report template of PrnRepModelName.
    /// </summary>
    public class DllPrintTests : ReceiptDb
    {
        private readonly string workDir = Path.Combine(Path.GetTempPath(), "zmdll-" + Guid.NewGuid().ToString("N"));
        private readonly string savedDir = Environment.CurrentDirectory;

        public DllPrintTests()
        {
            Directory.CreateDirectory(Path.Combine(workDir, "LabelPrint", "LabelSign"));
            Directory.CreateDirectory(Path.Combine(workDir, "spool"));
            Environment.CurrentDirectory = workDir;
            Environment.SetEnvironmentVariable("ZMPRN_SPOOL", Path.Combine(workDir, "spool"));
        }

        public override void Dispose()
        {
            Environment.CurrentDirectory = savedDir;
            Environment.SetEnvironmentVariable("ZMPRN_SPOOL", null);
            base.Dispose();
            Directory.Delete(workDir, true);
        }

        [Theory]
        [InlineData(true, 1)]
        [InlineData(false, 0)]     // the report template is missing: nothing is printed
        public void SummaryOnlyReceipt_PrintsThroughDelphiDll(bool templateThere, int jobs)
        {
            PrintSettings("JustPrintSaleReport", "1", "PrnName", "PDF", "PrnRepModelName", "小票样式1.fr3");
            if (templateThere)
            {
                File.WriteAllText(Path.Combine(workDir, "LabelPrint", "LabelSign", "小票样式1.fr3"), "report");
            }

            PrnModelBusiness.PrnTickInfo(Master(), Details(), Pays(), null, CommBusiness.sysPrnParam, new PrnSendModel(), 1);

            string[] spooled = Directory.GetFiles(Path.Combine(workDir, "spool"));
            Assert.Equal(jobs, spooled.Length);
            if (jobs > 0)
            {
                string job = File.ReadAllText(spooled[0], Encoding.UTF8);
                Assert.StartsWith("printer=PDF\njob=salebill\n", job);
                Assert.Contains("billtype=1\n{\"delphidata\":{", job);
                Assert.Contains("\"billno\":\"0101202612130001\"", job);
                Assert.Contains("\"productname\":\"进口有机特级初榨橄榄油礼盒装\"", job);
                Assert.Contains("\"payname\":\"现金\"", job);
            }
        }

        /// <summary>The shop's goods request slip goes through the same DLL as report kind 4, with its own template setting.</summary>
        [Fact]
        public void ShopApplySlip_PrintsThroughDelphiDll()
        {
            PrintSettings("PrnName", "PDF", "StoreShopApplyRep", "要货单.fr3");
            File.WriteAllText(Path.Combine(workDir, "LabelPrint", "LabelSign", "要货单.fr3"), "report");

            PrnModelBusiness.NewDllPrintShopApplyRep(new global::Models.DBModels.t_shop_apply_master_Model { billno = "YH20261213001" },
                new System.Collections.Generic.List<global::Models.DBModels.t_shop_apply_detail_Model>
                {
                    new global::Models.DBModels.t_shop_apply_detail_Model { productid = "P1", productname = "矿泉水", qty = 24 }
                }, new PrnSendModel());

            string job = File.ReadAllText(Directory.GetFiles(Path.Combine(workDir, "spool")).Single(), Encoding.UTF8);
            Assert.StartsWith("printer=PDF\njob=salebill\n", job);
            Assert.Contains("billtype=4\n{\"delphidata\":{", job);
            Assert.Contains("\"billno\":\"YH20261213001\"", job);
            Assert.Contains("\"preprintflag\":\"0\"", job);
            Assert.Contains("\"printbyman\":\"张三\"", job);
        }

        /// <summary>Cup labels by category: a printer that serves two big categories numbers its labels on across both.</summary>
        [Fact]
        public void CupLabelsByCategory_NumberOnAcrossThePrintersCategories()
        {
            string labelDir = Path.Combine(System.Windows.Forms.Application.StartupPath, "LabelPrint");
            bool made = !Directory.Exists(labelDir);
            Directory.CreateDirectory(labelDir);
            try
            {
                SetParam(Sid, "MakeTableNoMode", "餐桌", Constants.SYS_PARAMETER);
                SetParam(Sid, "PrnLabelSignMode", "1", Constants.SYS_PARAMETER);
                SetParam(Sid, Constants.PrnDishFlag, "1", "");
                PrintSettings();
                Exec("insert into t_bi_print_info (id, sid, name, status, stopflag, printtype, printtimes, sPrnRepName, sPrinterName) values (1, @sid, '杯贴', 1, 0, 2, 1, '杯贴.fr3', 'PDF')", P("@sid", Sid));
                foreach (string type in new[] { "B1", "B2" })
                {
                    Exec("insert into t_bi_type (typeid, spid, code, name, level, status, stopflag) values (@t, @spid, @t, @t, 1, 1, 0)", P("@t", type), P("@spid", Spid));
                    Exec("insert into t_bi_print_product (sid, printerid, itype, ProductTypeID) values (@sid, 1, 2, @t)", P("@sid", Sid), P("@t", type));
                }
                var details = new System.Collections.Generic.List<global::Models.DBModels.t_sale_detail_Model>
                {
                    new global::Models.DBModels.t_sale_detail_Model { productid = "P1", productname = "奶茶", qty = 1, rrprice = 10m, rramt = 10m, labelflag = 1, bigtypeid = "B1" },
                    new global::Models.DBModels.t_sale_detail_Model { productid = "P2", productname = "果茶", qty = 1, rrprice = 12m, rramt = 12m, labelflag = 1, bigtypeid = "B1" },
                    new global::Models.DBModels.t_sale_detail_Model { productid = "P3", productname = "咖啡", qty = 1, rrprice = 15m, rramt = 15m, labelflag = 1, bigtypeid = "B2" }
                };

                PrnModelBusiness.PrnGlassInfo(Master(), details, Pays(), null, CommBusiness.sysPrnParam, new PrnSendModel());

                string[] numbers = Directory.GetFiles(Path.Combine(workDir, "spool")).OrderBy(f => f)
                    .Select(f => File.ReadAllText(f, Encoding.GetEncoding("gb2312")).Split('\n').Single(l => l.StartsWith("prnorderno=")).Trim()).ToArray();
                Assert.Equal(new[] { "prnorderno=1/3", "prnorderno=2/3", "prnorderno=3/3" }, numbers);
            }
            finally
            {
                if (made)
                {
                    Directory.Delete(labelDir, true);
                }
            }
        }
    }
}