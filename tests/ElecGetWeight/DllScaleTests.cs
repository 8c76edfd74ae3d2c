using global::ElecGetWeight.BaseGetWeight;
using global::SeviceLayer.InterfaceService;
using Xunit;

namespace Enterprise.Tests.ElecGetWeight
{
    /// <summary>
    /// Job 2: scales behind a vendor DLL (stand-ins in stubs/scale_dll): AutoInitElecDev opens each family,
    /// the 顶尖 SensorDll pushes readings through its callback, closeElecDev releases the driver.
    /// </summary>
    [Collection("ElecGetWeight")]
    public class DllScaleTests
    {
        private static ElecGetWeightUnit DllScale(string elecName)
        {
            var param = ScaleStandIn.Param(elecName, "COM2", "");
            param.ElecInitDLL = "dll";
            return new ElecGetWeightUnit(param);
        }

        [Fact]
        public void AutoInitElecDev_SensorDllScale_DeliversWeightThroughCallback()
        {
            using (var standIn = new ScaleStandIn())
            {
                System.Environment.SetEnvironmentVariable("ELEC_STUB_WEIGHT", "3.215");
                ElecSaveWeight.GlobalCurrWeight = 0m;
                var unit = DllScale("铙易Ⅲ");
                try
                {
                    Assert.True(unit.AutoInitElecDev());
                    Assert.True(ScaleStandIn.Wait(() => ElecSaveWeight.GlobalCurrWeight == 3.215m, 3000));
                    Assert.Contains("SensorDll __Open COM2 9600", standIn.Log);
                }
                finally
                {
                    // the driver calls back into the unit (its delegate field) until it is closed
                    DingJianOS2New.__Close();
                    System.GC.KeepAlive(unit);
                }
            }
        }

        [Theory]
        [InlineData("03A2B011", "PS1DLL openport COM2 9600 -> 1")]
        [InlineData("精准-1143", "pcboxdllv1 pcbox_OpenComm 2 9600")]
        [InlineData("圣智", "ZQEBSDK Connect COM2 9600")]
        [InlineData("鑫安达", "ZQEBSDK EB_Connect COM2 9600")]
        [InlineData("科蓝水泥简易包装棚", "ElectronBalance InitImplement")]
        [InlineData("爱思特", "pos_ad_dll OpenADCom_stdcall 2 9600")]
        [InlineData("华迅", "pos_ad_dll OpenADCom 2 9600")]
        [InlineData("电子称1号2号3号10号11号12号13号", "ScalesSDK OPO_Open COM2^128^8^0^09600")]
        [InlineData("lh-imp02材料电子秤", "sdm-ai-sdk term_init")]
        public void AutoInitElecDev_OpensEachDllFamily(string elecName, string expectedCall)
        {
            using (var standIn = new ScaleStandIn())
            {
                Assert.True(DllScale(elecName).AutoInitElecDev());
                Assert.Contains(expectedCall, standIn.Log);
            }
        }

        [Fact]
        public void AutoInitElecDev_NoPort_OpensNothing()
        {
            using (var standIn = new ScaleStandIn())
            {
                var unit = new ElecGetWeightUnit(ScaleStandIn.Param("圣智", "No_Port", ""));
                Assert.False(unit.AutoInitElecDev());
                Assert.Equal("", standIn.Log);
            }
        }

        [Fact]
        public void CloseElecDev_ReleasesTheDriverOpenedBefore()
        {
            using (var standIn = new ScaleStandIn())
            {
                var param = ScaleStandIn.Param("圣智", "COM2", "");
                param.ElecInitDLL = "dll";
                var unit = new ElecGetWeightUnit(param);
                Assert.True(unit.AutoInitElecDev());
                // the close switch knows this driver under another name and other setting values
                param.ElecName = "kunshun";
                param.PortType = "0";
                param.ElecInitDLL = "0";
                Assert.True(unit.closeElecDev());
                Assert.Contains("ZQEBSDK Disconnect", standIn.Log);
            }
        }
    }
}
