using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using global::Models.PrintModels;
using Xunit;

namespace Enterprise.Tests.Receipts
{
    /// <summary>
    /// Job 1: the sale receipt (PrnModelBusiness.PrnTickInfo, as the till calls it after payment) built from the
    /// receipt settings and sent to the printer the settings name; the stand-in's transcript is what came out.
    /// </summary>
    public class SaleReceiptTests : ReceiptDb
    {
        private static string[] Lines(string transcript)
        {
            return transcript.Split('\n').Select(c => c.TrimEnd()).Where(c => c.Length > 0).ToArray();
        }

        [Fact]
        public void SaleReceipt_PrintsOnSerialPrinter()
        {
            using (var printer = DeviceStandIn.Serial("COM5"))
            {
                PrintSettings("PrnPort", printer.Port, "PrnBaud", "9600");
                PrnModelBusiness.PrnTickInfo(Master(), Details(), Pays(), null, CommBusiness.sysPrnParam, new PrnSendModel(), 0);

                string[] lines = Lines(printer.WaitFor("[CUT]"));
                Assert.Equal(new[]
                {
                    "[INIT]",
                    "            欢迎光临",
                    "            测试门店",
                    "机号:01         收银员:1001 张三",
                    "单号:0101202612130001",
                    "      数量      单价      金额",
                    "------------------------------",
                    "矿泉水",
                    "      3.00      2.50      7.50",
                    "进口有机特级初榨橄榄油礼盒装",
                    "      1.00     20.00     20.00",
                    "------------------------------",
                    "总数量:4.00",
                    "总金额:27.50",
                    "现金                       30.00",
                    "   找零:2.50",
                    "谢谢惠顾",
                    "[FEED 3]",
                    "[CUT]",
                }, lines);
            }
        }

        /// <summary>PrnNums copies; a preview prints one whatever PrnNums says.</summary>
        [Theory]
        [InlineData("2", false, 2)]
        [InlineData("3", true, 1)]
        [InlineData("0", false, 0)]
        public void Copies_FollowPrnNums_PreviewPrintsOne(string prnNums, bool preview, int copies)
        {
            using (var printer = DeviceStandIn.Serial("COM6"))
            {
                PrintSettings("PrnPort", printer.Port, "PrnNums", prnNums);
                PrnModelBusiness.PrnTickInfo(Master(), Details(), Pays(), null, CommBusiness.sysPrnParam, new PrnSendModel { TicketPrePrint = preview }, 0);
                DeviceStandIn.Wait(() => Regex.Matches(printer.Transcript, @"\[CUT\]").Count >= copies, 3000);
                Assert.Equal(copies, Regex.Matches(printer.Transcript, @"\[CUT\]").Count);
            }
        }

        [Fact]
        public void Reprint_IsMarked()
        {
            using (var printer = DeviceStandIn.Serial("COM5"))
            {
                PrintSettings("PrnPort", printer.Port);
                PrnModelBusiness.PrnTickInfo(Master(), Details(), Pays(), null, CommBusiness.sysPrnParam, new PrnSendModel { TicketRePrint = true }, 0);
                Assert.Contains("[INIT]\n----------此单为重打单----------\n", printer.WaitFor("[CUT]"));
            }
        }

        [Fact]
        public void SaleReceipt_PrintsOnParallelPort()
        {
            using (var printer = DeviceStandIn.Serial("LPT1"))
            {
                PrintSettings("PrnPort", printer.Port);
                Assert.Equal(EnumPrinterStatus.Normal, PrnModelBusiness.PrnTickInfoThread(Master(), Details(), Pays(), null, CommBusiness.sysPrnParam, new PrnSendModel(), 0));
                string text = printer.WaitFor("[CUT]");
                Assert.Contains("总金额:27.50", text);
            }
        }

        /// <summary>
        /// The driver path ("驱动打印", PrnDrvByUSB 0) draws the page through System.Drawing printing to the CUPS queue
        /// named by PrnName; CUPS-PDF writes it to ~/PDF (cupsd and the PDF queue come from .ci/run).
        /// </summary>
        [Fact]
        public void SaleReceipt_PrintsThroughDriverToPdfQueue()
        {
            string pdfDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            Directory.CreateDirectory(pdfDir);
            var before = Directory.GetFiles(pdfDir, "*.pdf").ToList();
            PrintSettings("PrnPortType", "驱动打印", "PrnDrvByUSB", "0", "PrnName", "PDF");

            Assert.Equal(EnumPrinterStatus.Normal, PrnModelBusiness.PrnTickInfoThread(Master(), Details(), Pays(), null, CommBusiness.sysPrnParam, new PrnSendModel(), 0));
            string pdf = null;
            DeviceStandIn.Wait(() => (pdf = Directory.GetFiles(pdfDir, "*.pdf").Except(before).FirstOrDefault()) != null && new FileInfo(pdf).Length > 0, 20000);
            Assert.NotNull(pdf);
            string text = PdfText(pdf);
            File.Delete(pdf);
            Assert.Contains("测试门店", text);
            Assert.Contains("总金额", text);
            Assert.Contains("27.50", text);
        }

        /// <summary>
        /// A USB printer ("驱动打印", PrnDrvByUSB 1) gets the raw ESC/POS bytes through its print queue (lp -o raw); here a
        /// raw CUPS queue made by the test forwards them to the network stand-in.
        /// </summary>
        [Fact]
        public void SaleReceipt_PrintsOnUsbPrinterQueue()
        {
            using (var printer = DeviceStandIn.Network())
            {
                string queue = "ZMUSB" + Guid.NewGuid().ToString("N").Substring(0, 8);
                Run("lpadmin", "-p " + queue + " -E -v socket://127.0.0.1:" + printer.Port);
                try
                {
                    PrintSettings("PrnPortType", "驱动打印", "PrnDrvByUSB", "1", "PrnName", queue);
                    Assert.Equal(EnumPrinterStatus.Normal, PrnModelBusiness.PrnTickInfoThread(Master(), Details(), Pays(), null, CommBusiness.sysPrnParam, new PrnSendModel(), 0));
                    string text = printer.WaitFor("[CUT]", 20000);
                    Assert.Contains("机号:01         收银员:1001 张三\n", text);
                    Assert.Contains("总金额:27.50", text);
                }
                finally
                {
                    Run("lpadmin", "-x " + queue);
                }
            }
        }

        private static void Run(string file, string args)
        {
            using (var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(file, args) { UseShellExecute = false }))
            {
                p.WaitForExit();
            }
        }

        private static string PdfText(string pdf)
        {
            string text = "";
            DeviceStandIn.Wait(() =>
            {
                var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "\"" + pdf + "\" -")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    StandardOutputEncoding = System.Text.Encoding.UTF8
                });
                text = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return text.Contains("测试门店");
            }, 5000);
            return text;
        }

        /// <summary>On a scale till ("电子秤打印") the receipt goes to the scale's printer through its POS library (pos_ad_dll stand-in).</summary>
        [Fact]
        public void SaleReceipt_PrintsOnTheScalePrinter()
        {
            string log = Path.Combine(Path.GetTempPath(), "posdll-" + Guid.NewGuid().ToString("N") + ".log");
            Environment.SetEnvironmentVariable("ELEC_STUB_LOG", log);
            try
            {
                SetParam(Sid, "ElecName", "中科英泰S系列", Constants.SYS_sysElecParam);
                PrintSettings("PrnPortType", "电子秤打印");
                Assert.Equal(EnumPrinterStatus.Normal, PrnModelBusiness.PrnTickInfoThread(Master(), Details(), Pays(), null, CommBusiness.sysPrnParam, new PrnSendModel(), 0));
                string printed = File.ReadAllText(log, System.Text.Encoding.UTF8);     // Mono hands the text to the library as UTF-8
                Assert.Contains("pos_ad_dll BeginPrint type=1\n", printed);
                Assert.Contains("机号:01         收银员:1001 张三\r\n", printed);
                Assert.Contains("总金额:27.50", printed);
                Assert.Contains(". \r\n. \r\n. \r\npos_ad_dll END PRINT", printed);     // FeedingEndLines 3
            }
            finally
            {
                Environment.SetEnvironmentVariable("ELEC_STUB_LOG", null);
                File.Delete(log);
            }
        }

        /// <summary>A printer that does not answer: nothing listens at the address, or the port cannot be opened.</summary>
        [Theory]
        [InlineData("端口打印", "COM9")]
        [InlineData("端口打印", "NONE")]
        [InlineData("驱动打印", "")]
        public void PrinterThatDoesNotAnswer_GivesErrorStatus(string portType, string port)
        {
            PrintSettings("PrnPortType", portType, "PrnPort", Path.Combine(Path.GetTempPath(), "missing-" + Guid.NewGuid().ToString("N"), port),
                "PrnDrvByUSB", "0", "PrnName", "NoSuchQueue");
            if (port == "NONE")
            {
                CommBusiness.sysPrnParam.PrnPort = "NONE";
            }
            EnumPrinterStatus status = PrnModelBusiness.PrnTickInfoThread(Master(), Details(), Pays(), null, CommBusiness.sysPrnParam, new PrnSendModel(), 0);
            Assert.Equal(port == "NONE" ? EnumPrinterStatus.SetInfoError : EnumPrinterStatus.PrnError, status);
        }
    }
}
