using System;
using global::ElecGetWeight.BaseGetWeight;
using Xunit;

namespace Enterprise.Tests.ElecGetWeight
{
    /// <summary>
    /// Job 6: printing text and opening the cash drawer through the scale POS libraries (pos_ad_dll*,
    /// stand-in stubs/scale_dll/pos_ad_dll.c), called the way 008 PrnModelBusiness/CashBoxBusiness call them.
    /// </summary>
    [Collection("ElecGetWeight")]
    public class PosDllTests
    {
        [Theory]
        [InlineData("pos_ad_dll")]
        [InlineData("pos_ad_dll_tld")]
        [InlineData("pos_ad_dll_uan")]
        public void QueuedTextIsPrinted_AndTheDrawerOpens(string library)
        {
            Func<string, int, int> send = library == "pos_ad_dll" ? (Func<string, int, int>)ElecGetWeightUnit.SendACSText
                : library == "pos_ad_dll_tld" ? ElecGetWeightUnit.SendISmartEvoText : ElecGetWeightUnit.SendYouAnText;
            Func<int, int> print = library == "pos_ad_dll" ? (Func<int, int>)ElecGetWeightUnit.PrintACSText
                : library == "pos_ad_dll_tld" ? ElecGetWeightUnit.PrintISmartEvoText : ElecGetWeightUnit.PrintYouAnText;
            Func<int> drawer = library == "pos_ad_dll" ? (Func<int>)ElecGetWeightUnit.ACSOpenDrawer
                : library == "pos_ad_dll_tld" ? ElecGetWeightUnit.ISmartEvoOpenDrawer : ElecGetWeightUnit.YouAnOpenDrawer;
            using (var standIn = new ScaleStandIn())
            {
                send("苹果 1.250kg 15.63\r\n", 10);
                send(". \r\n", 10);
                Assert.DoesNotContain("苹果", standIn.Log);      // queued, not printed yet
                print(1);
                Assert.Contains(library + " BeginPrint type=1\n苹果 1.250kg 15.63\r\n. \r\n" + library + " END PRINT", standIn.Log);
                drawer();
                Assert.Contains(library + " OpenCashDrawerEx_stdcall DRAWER PULSE", standIn.Log);
            }
        }
    }
}
