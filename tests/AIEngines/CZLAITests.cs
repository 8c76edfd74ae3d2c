using System;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using Xunit;

namespace Enterprise.Tests.AIEngines
{
    /// <summary>
    /// BYAIBusiness with AIPosType 2 (CZLAIService: HTTP) against the CZLAI stand-in; the address comes from the
    /// CZLAIURL setting.
    /// </summary>
    public class CZLAITests : AIEngineTestBase
    {
        private static CZLAIService Engine => BYAIBusiness.CZLAIService;

        [Fact]
        public void StartAIExE_LaunchesCraftCata_InitReadsRegisterAndVersion_AndStopEndsIt()
        {
            int port = FreePort();
            UseEngine("2", "CZLAIURL", "http://127.0.0.1:" + port);
            Assert.EndsWith("CraftCata.exe", BYAIBusiness.GetAIEXEFilePath());
            string dir = InstallExe("CZLAI", BYAIBusiness.GetAIEXEFilePath());
            Environment.SetEnvironmentVariable("AI_ENGINE_PORT", port.ToString());
            try
            {
                BYAIBusiness.StartAIExE();
                Assert.True(WaitUntil(() => Listening(port)), "CraftCata.exe did not start the service");

                BYAIBusiness.Init("0", null);
                BZAIStatusResult status = BYAIBusiness.GetOnlineStatusInfo();

                Assert.Equal("1.4.2", status.DATA1);
                Assert.Equal("1", status.DATA2);
                Assert.Equal("CZL-STANDIN-0001", Engine.sdkInfo.deviceSerial);
            }
            finally
            {
                BYAIBusiness.Stop();
                Environment.SetEnvironmentVariable("AI_ENGINE_PORT", null);
            }
            Assert.True(WaitUntil(() => !Listening(port)), "Stop did not end CraftCata");
            System.IO.Directory.Delete(dir, true);
        }

        [Fact]
        public void Study_WeighedProducts_ThenPredict_AnswersTheNameStudiedNearestTheWeight()
        {
            using (var ai = new EngineStandIn("czlai"))
            {
                UseEngine("2", "CZLAIURL", "http://127.0.0.1:" + ai.Port);
                BYAIBusiness.Init("0", null);
                ai.Tray = 300;
                BYAIBusiness.Study(Product("P001", "A01", "香蕉"));
                ai.Tray = 900;
                BYAIBusiness.Study(Product("P002", "B02", "菠萝"));

                ai.Tray = 320;
                CZLAIResult predicted = Engine.predict();
                CZLAIResult byName = Engine.predictByName();

                Assert.True(predicted.hasPrediction);
                Assert.Equal(new[] { "香蕉" }, predicted.products);
                Assert.True(byName.hasPrediction);
                Assert.Equal(new[] { "香蕉" }, byName.products);
            }
        }

        [Fact]
        public void Reset_ClearsTheStudies_SoNothingIsPredicted()
        {
            using (var ai = new EngineStandIn("czlai"))
            {
                UseEngine("2", "CZLAIURL", "http://127.0.0.1:" + ai.Port);
                ai.Tray = 300;
                BYAIBusiness.Study(Product("P001", "A01", "香蕉"));

                Assert.True(BYAIBusiness.Reset().Success);

                Assert.Empty(Engine.predict().products);
                Assert.False(Engine.predictByName().hasPrediction);
            }
        }

        [Fact]
        public void ServiceNotStarted_PredictGivesNull_AndVersionFallsBack()
        {
            UseEngine("2", "CZLAIURL", "http://127.0.0.1:" + FreePort());

            BYAIBusiness.Init("0", null);

            Assert.Null(Engine.predict());
            Assert.Null(Engine.predictByName());
            Assert.Equal("1.0.1", BYAIBusiness.GetOnlineStatusInfo().DATA1);
            Assert.False(Engine.Reset().Success);
        }
    }
}
