using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using global::Models.PrintModels;
using Enterprise.Tests.ComBusiness;

namespace Enterprise.Tests.Receipts
{
    /// <summary>
    /// The store database of the ComBusiness tests with a full set of receipt settings rows (every PrinterParam and
    /// CashBoxParam item the way the settings screen stores them), plus a sale to print.
    /// </summary>
    public abstract class ReceiptDb : ComBusinessDb
    {
        private static readonly FieldInfo DefaultEncodingField = typeof(Encoding).GetField("defaultEncoding", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly Encoding savedDefault;

        /// <summary>
        /// Widths on the receipt are counted in bytes of the system code page (Encoding.Default), GBK on the
        /// Chinese Windows the till runs on (under Mono: LANG=zh_CN.GBK); the tests set it for their run.
        /// </summary>
        protected ReceiptDb()
        {
            savedDefault = (Encoding)DefaultEncodingField.GetValue(null);
            DefaultEncodingField.SetValue(null, Encoding.GetEncoding("gb2312"));
            SetParam(Sid, "bStartThreadDev", "0", Constants.SYS_PARAMETER);
            SetParam(Sid, "storename", "测试门店", Constants.SYS_PARAMETER);
        }

        public override void Dispose()
        {
            base.Dispose();
            DefaultEncodingField.SetValue(null, savedDefault);
        }

        /// <summary>
        /// Stores the receipt settings: every item off ("0") except the usual ones, then the overrides; loads them.
        /// </summary>
        protected static void PrintSettings(params string[] codeValues)
        {
            var values = new Dictionary<string, string>();
            foreach (PropertyInfo p in typeof(PrinterParam).GetProperties())
            {
                if (p.PropertyType == typeof(string) && p.CanWrite && p.Name != "PrnPageType")
                {
                    values[p.Name] = p.Name.EndsWith("FontNo") ? "8" : p.Name.EndsWith("Width") ? "0" : "0";
                }
            }
            string[] on = { "PMHBillNo", "PMHCashierNo", "PMHMachineNo", "PMHHeadLine", "PMMProductName", "PMMProductNums",
                "PMMProductPrice", "PMMProductAmount", "PMEEndLine", "PMETotalNums", "PMETotalAmount", "PMEPayTypeInfo", "PMERetPay" };
            foreach (string code in on)
            {
                values[code] = "1";
            }
            values["PrnWordWidth"] = "32";
            values["TicketLanguage"] = "中文小票";
            values["ProductNameLine"] = "1";
            values["ProductNameSortNo"] = "1";
            values["ProductNumsWidth"] = "10";
            values["ProductNumsSortNo"] = "2";
            values["ProductPriceWidth"] = "10";
            values["ProductPriceSortNo"] = "3";
            values["ProductAmountWidth"] = "10";
            values["ProductAmountSortNo"] = "4";
            values["TicketTotalFontNo"] = "8";
            values["PrnNums"] = "1";
            values["FeedingEndLines"] = "3";
            values["TicketTitleFontNo"] = "12";
            values["PMHTicketTitle"] = "欢迎光临";
            values["PMHStoreName"] = "";
            values["PMHTicketHeadNote1"] = "";
            values["PMHTicketHeadNote2"] = "";
            values["PMHTicketHeadNote3"] = "";
            values["PMETicketEndNote1"] = "谢谢惠顾";
            values["PMETicketEndNote2"] = "";
            values["PMETicketEndNote3"] = "";
            values["PMHTabHeadTitle"] = "      数量      单价      金额";
            values["PrnTabModelName"] = "标准模板";
            values["PrnRepModelName"] = "标准模板";
            values["JudgeCutPage"] = "1";
            values["PrnPortType"] = "端口打印";
            values["PrnPort"] = "NONE";
            values["PrnName"] = "";
            for (int i = 0; i + 1 < codeValues.Length; i += 2)
            {
                values[codeValues[i]] = codeValues[i + 1];
            }
            foreach (var kv in values)
            {
                SetParam(Sid, kv.Key, kv.Value, Constants.SYS_PRNPARAM);
            }
            LoginAndLoadSettings();
        }

        protected static void CashBoxSettings(params string[] codeValues)
        {
            for (int i = 0; i + 1 < codeValues.Length; i += 2)
            {
                SetParam(Sid, codeValues[i], codeValues[i + 1], Constants.SYS_sysCashBoxParam);
            }
            CommBusiness.sysCashBoxScreenParam = DBBusiness.ParamBusiness.InitsysCashBoxScreenParameter();
        }

        protected static t_sale_master_Model Master()
        {
            return new t_sale_master_Model
            {
                billno = "0101202612130001",
                machno = "01",
                cashcode = "1001",
                cashname = "张三",
                amt = 27.5m,
                billdate = new DateTime(2026, 12, 13, 10, 30, 0),
                change = 2.5m
            };
        }

        protected static List<t_sale_detail_Model> Details()
        {
            return new List<t_sale_detail_Model>
            {
                new t_sale_detail_Model { productid = "P1", productcode = "200001", productname = "矿泉水", unit = "瓶", qty = 3, sellprice = 2.5m, rrprice = 2.5m, sellamt = 7.5m, rramt = 7.5m },
                new t_sale_detail_Model { productid = "P2", productcode = "200002", productname = "进口有机特级初榨橄榄油礼盒装", unit = "盒", qty = 1, sellprice = 25m, rrprice = 20m, sellamt = 25m, rramt = 20m },
            };
        }

        protected static List<t_sale_payway_Model> Pays()
        {
            return new List<t_sale_payway_Model>
            {
                new t_sale_payway_Model { payid = "01", payname = "现金", payamt = 30m, rramt = 27.5m, changeamt = 2.5m }
            };
        }
    }

    /// <summary>
    /// A posdev stand-in (stubs/pos_devices): a network printer on 127.0.0.1 or a device on a pseudo-terminal,
    /// writing what it receives to a transcript.
    /// </summary>
    internal sealed class DeviceStandIn : IDisposable
    {
        public static readonly string BinDir = AppDomain.CurrentDomain.BaseDirectory;
        public readonly string Dir;
        public readonly string TranscriptFile;
        public string Port;
        private readonly Process process;

        private DeviceStandIn(string mode, string linkName, string extra)
        {
            Dir = Path.Combine(Path.GetTempPath(), "posdev-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            TranscriptFile = Path.Combine(Dir, "received.txt");
            string target = mode == "net" ? Path.Combine(Dir, "port") : Path.Combine(Dir, linkName);
            process = Process.Start(new ProcessStartInfo(Path.Combine(BinDir, "posdev"), mode + " \"" + target + "\" \"" + TranscriptFile + "\"" + extra)
            {
                UseShellExecute = false
            });
            if (!Wait(() => File.Exists(target), 5000))
            {
                throw new InvalidOperationException("posdev did not start");
            }
            Port = mode == "net" ? File.ReadAllText(target).Trim() : target;
        }

        public static DeviceStandIn Network()
        {
            return new DeviceStandIn("net", null, "");
        }

        /// <summary>A device on a pty linked at &lt;dir&gt;/&lt;name&gt; (COM5, LPT1 …).</summary>
        public static DeviceStandIn Serial(string name, string extra = "")
        {
            MapTtyShim();
            return new DeviceStandIn("tty", name, extra);
        }

        public string Transcript
        {
            get { return File.Exists(TranscriptFile) ? File.ReadAllText(TranscriptFile) : ""; }
        }

        public string WaitFor(string text, int timeoutMs = 5000)
        {
            Wait(() => Transcript.Contains(text), timeoutMs);
            return Transcript;
        }

        public static bool Wait(Func<bool> done, int timeoutMs)
        {
            var sw = Stopwatch.StartNew();
            while (!done())
            {
                if (sw.ElapsedMilliseconds > timeoutMs)
                {
                    return false;
                }
                Thread.Sleep(20);
            }
            return true;
        }

        [DllImport("__Internal")]
        private static extern void mono_dllmap_insert(IntPtr assembly, string dll, string func, string tdll, string tfunc);

        private static bool ttyShimMapped;

        /// <summary>Lets Mono's SerialPort open a pty (stubs/serial_scale libttyshim.so).</summary>
        private static void MapTtyShim()
        {
            if (ttyShimMapped)
            {
                return;
            }
            string shim = Path.Combine(BinDir, "libttyshim.so");
            mono_dllmap_insert(IntPtr.Zero, "MonoPosixHelper", "set_signal", shim, "set_signal");
            mono_dllmap_insert(IntPtr.Zero, "MonoPosixHelper", "get_signals", shim, "get_signals");
            ttyShimMapped = true;
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                process.Kill();
                process.WaitForExit(2000);
            }
            try
            {
                Directory.Delete(Dir, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
