using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using global::ComBusinessLayer.BaseBusiness;
using global::ComBusinessLayer.BaseBusiness.DevBusiness;
using global::Models.DBModels;
using Xunit;

namespace Enterprise.Tests.Receipts
{
    /// <summary>
    /// Job 4: the cash drawer, opened after payment by the payway's opendrawer flag (OpenDrawerCmdByPayway) and by the
    /// drawer key (CashBoxBusiness.PushCashBoxHandle), on its serial or parallel port, through the receipt printer's
    /// queue, or through the scale's POS library.
    /// </summary>
    public class CashDrawerTests : ReceiptDb
    {
        public CashDrawerTests()
        {
            // a till that has not opened its drawer port yet
            typeof(CashBoxBusiness).GetField("serialPort", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        [Theory]
        [InlineData("COM4", 1, "[DRAWER 0]")]
        [InlineData("LPT1", 1, "[DRAWER 0]")]
        [InlineData("COM4", 0, "")]          // this payway does not open the drawer
        public void Payway_OpensDrawerOnItsPort(string port, int opendrawer, string expected)
        {
            using (var drawer = DeviceStandIn.Serial(port))
            {
                PrintSettings();
                CashBoxSettings("OpenCashierBoxPort", drawer.Port, "OpenCashierBoxCmd", "27,112,0,60,255");
                PrnModelBusiness.OpenDrawerCmdByPayway(new List<t_payway_info_Model>
                {
                    new t_payway_info_Model { payid = "01", opendrawer = 0 },
                    new t_payway_info_Model { payid = "02", opendrawer = opendrawer }
                });
                string text = drawer.WaitFor("[DRAWER", expected == "" ? 300 : 5000);
                Assert.Equal(expected, text.Trim());
            }
        }

        [Fact]
        public void DrawerKey_OpensDrawerOnSerialPort()
        {
            using (var drawer = DeviceStandIn.Serial("COM4"))
            {
                PrintSettings();
                CashBoxSettings("OpenCashierBoxPort", drawer.Port, "OpenCashierBoxCmd", "27,112,0,60,255");
                new CashBoxBusiness().PushCashBoxHandle();
                Assert.Equal("[DRAWER 0]", drawer.WaitFor("[DRAWER").Trim());
            }
        }

        [Fact]
        public void DrawerKey_OpensDrawerThroughScalePosLibrary()
        {
            string log = Path.Combine(Path.GetTempPath(), "posdll-" + Guid.NewGuid().ToString("N") + ".log");
            Environment.SetEnvironmentVariable("ELEC_STUB_LOG", log);
            try
            {
                SetParam(Sid, "ElecName", "托利多iSmart-Evo", Constants.SYS_sysElecParam);
                PrintSettings("PrnPortType", "电子秤打印");
                CashBoxSettings("OpenCashierBoxPort", "电子秤", "OpenCashierBoxCmd", "27,112,0,60,255");
                new CashBoxBusiness().PushCashBoxHandle();
                Assert.Contains("pos_ad_dll_tld OpenCashDrawerEx_stdcall DRAWER PULSE", File.ReadAllText(log));
            }
            finally
            {
                Environment.SetEnvironmentVariable("ELEC_STUB_LOG", null);
                File.Delete(log);
            }
        }
    }
}
