using System;
using System.IO;
using System.Linq;
using System.Reflection;
using global::BraneLin.BY.MakeLabels.AppBuilder;
using global::ComBusinessLayer.BaseBusiness;
using global::FENNENIA.MakeLabels;
using global::SeviceLayer.DbService;
using Xunit;

namespace Enterprise.Tests.LabelMaker
{
    /// <summary>
    /// Label requests from the phone app (t_label_print_flow), printed by the main window's worker through the phone template.
    /// </summary>
    public class PhoneLabelTests : LabelMakerDb
    {
        [Fact]
        public void PendingRequests_ArePrintedOnThePhoneTemplate_AndMarkedPrinted()
        {
            const int phoneTemplate = 901;
            AddTemplate(phoneTemplate, "手机价签", CreatePaper());
            AddProduct("P1", "001", "6901234567892", "可口可乐500ml", 3.5m);
            AddProduct("P2", "002", "6920202888883", "康师傅红烧牛肉面", 4.8m);
            Exec("update t_label_setting_info set DefaultPhonePackageId=@id, DefaultPhonePrinter='PDF'", P("@id", phoneTemplate));
            Program.LoadPrintInfo();
            foreach (var p in new[] { new object[] { "P1", 2 }, new object[] { "P2", 1 } })
            {
                Exec("insert into t_label_print_flow (spid, sid, productid, qty, printflag, createtime) values (@spid, @sid, @pid, @qty, 0, @t)",
                    P("@spid", Spid), P("@sid", Sid), P("@pid", p[0]), P("@qty", p[1]), P("@t", DateTime.Now));
            }

            // the machine takes up the phone-app labels: the window starts timer2 (a pass every 3 s) and the flow
            SetParam(Sid, Constants.MACH_GET_ANDROID_LABEL, "1", "");
            string pdf = PrintedPdf(() =>
            {
                LabelManage win = Program.CreateMainWindow();
                try
                {
                    win.Show();
                    for (int i = 0; i < 300 && PendingFlows() > 0; i++)
                    {
                        Pump(100);
                    }
                    Assert.True(CommBusiness.LabelPprintflowState);
                }
                finally
                {
                    CommBusiness.LabelPprintflowState = false;
                    win.Dispose();
                }
            });

            Assert.Equal(0L, PendingFlows());
            Assert.NotNull(pdf);
        }

        [Fact]
        public void OnANewStoresSettings_RequestsPrintOnItsDefaultPrinter()
        {
            PhoneTemplateAndP1();
            // the settings row a new store gets names the machine's default printer ("PDF"), not a phone printer
            Assert.True(string.IsNullOrEmpty(CommBusiness.PrintInfo.DefaultPhonePrinter));
            Assert.NotEmpty(PrintPass());
        }

        [Fact]
        public void Requests_PrintTheStorePrice_AsTheProductPickerTakesIt()
        {
            PhoneTemplateAndP1();
            byte[] basePrice = PrintPass();
            // the store sells it at 8.50 over a base price of 7.80: the label is the same
            Exec("update t_bi_product set sellprice=7.8 where productid='P1'");
            Exec("insert into t_bi_product_store (id, sid, spid, productid, sellprice, status) values (1, @sid, @spid, 'P1', 8.5, 1)", P("@sid", Sid), P("@spid", Spid));
            Assert.Equal(basePrice, PrintPass());
        }

        private static void PhoneTemplateAndP1()
        {
            var paper = CreatePaper();
            paper.Printer = "";
            AddTemplate(901, "手机价签", paper);
            AddProduct("P1", "001", "6901234567892", "薯片", 8.5m);
            Exec("update t_label_setting_info set DefaultPhonePackageId=901");
            Program.LoadPrintInfo();
        }

        /// <summary>
        /// One request for P1 taken up by the worker's pass; returns the printed page as pixels.
        /// </summary>
        private static byte[] PrintPass()
        {
            Exec("insert into t_label_print_flow (spid, sid, productid, qty, printflag, createtime) values (@spid, @sid, 'P1', 1, 0, @t)", P("@spid", Spid), P("@sid", Sid), P("@t", DateTime.Now));
            string pdf = PrintedPdf(() =>
            {
                CommBusiness.LabelPprintflowState = true;
                try
                {
                    using (LabelManage win = Program.CreateMainWindow())
                        typeof(LabelManage).GetMethod("PrnAppLabelBWorker_DoWork", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(win, new object[] { null, null });
                }
                finally
                {
                    CommBusiness.LabelPprintflowState = false;
                }
            });
            Assert.NotNull(pdf);
            System.Threading.Thread.Sleep(500);
            var psi = new System.Diagnostics.ProcessStartInfo("pdftoppm", "-r 100 -gray -singlefile \"" + pdf + "\"") { RedirectStandardOutput = true, UseShellExecute = false };
            using (var p = System.Diagnostics.Process.Start(psi))
            using (var pixels = new MemoryStream())
            {
                p.StandardOutput.BaseStream.CopyTo(pixels);
                p.WaitForExit();
                return pixels.ToArray();
            }
        }

        private static long PendingFlows()
        {
            return Convert.ToInt64(DbHelper.ExecuteScalar("select count(1) from t_label_print_flow where ifnull(localprintflag,0) = 0"));
        }
    }
}
