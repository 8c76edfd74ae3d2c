using System;
using System.Reflection;
using global::ComBusinessLayer.BaseBusiness;
using global::ComBusinessLayer.BaseBusiness.DevBusiness;
using Xunit;

namespace Enterprise.Tests.Receipts
{
    /// <summary>
    /// Job 5: the customer display (DisplayBusiness.DisplayHandle): the amount and its lamp, sent on the display's
    /// serial port, or through HSDisplay.dll (stand-in stubs/pos_devices/hsdisplay.c) for the Hisense VC110.
    /// </summary>
    public class CustomerDisplayTests : ReceiptDb
    {
        private static readonly FieldInfo DisplayPort = typeof(DisplayBusiness).GetField("serialPort", BindingFlags.NonPublic | BindingFlags.Static);

        public CustomerDisplayTests()
        {
            // a till that has not opened its display port yet
            DisplayPort.SetValue(null, null);
            CommBusiness.bCanInitVC110 = true;
        }

        public override void Dispose()
        {
            var port = (System.IO.Ports.SerialPort)DisplayPort.GetValue(null);
            try
            {
                if (port != null)
                {
                    port.Close();
                }
            }
            catch (System.IO.IOException)
            {
                // the display stand-in has already gone
            }
            base.Dispose();
        }

        [Theory]
        [InlineData("LED8N", "12", DisplayInfoType.Total, "[INIT]\n[LAMP 2]\n[SHOW 12.00]\n")]
        [InlineData("DIY8N", "3.5", DisplayInfoType.Change, "[SHOW 3.5]\n[LAMP 4]\n")]
        [InlineData("海信VC110", "27.50", DisplayInfoType.Payment, "[INIT]\n[INIT]\n[LAMP 3]\n[SHOW 27.50]\n")]      // VC110: init once, clear, lamp, amount
        public void Amount_IsShownWithItsLamp(string model, string amount, DisplayInfoType type, string expected)
        {
            using (var display = DeviceStandIn.Serial("COM7"))
            {
                Environment.SetEnvironmentVariable("HSDISPLAY_DIR", display.Dir);
                try
                {
                    PrintSettings();
                    CashBoxSettings("DisplayModel", model, "DisplayPort", model == "海信VC110" ? "COM7" : display.Port, "DisplayBaud", "2400",
                        "DisplayVoice", "0", "SendIntevel", "10");
                    new DisplayBusiness().DisplayHandle(amount, type);
                    Func<string> shown = () => display.Transcript.Replace("\n\n", "\n");
                    DeviceStandIn.Wait(() => shown() == expected, 3000);
                    Assert.Equal(expected, shown());
                }
                finally
                {
                    Environment.SetEnvironmentVariable("HSDISPLAY_DIR", null);
                }
            }
        }
    }
}
