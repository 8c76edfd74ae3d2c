using System;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.AIEngines
{
    /// <summary>
    /// BYAIBusiness with AIPosType 3 (BZAIService: GBK JSON over TCP) against the BZAI stand-in; the address comes
    /// from the BZAIAddress setting.
    /// </summary>
    public class BZAITests : AIEngineTestBase
    {
        private static BZAIService Engine => BYAIBusiness.BZAIService;

        private static void InitConnected(int port)
        {
            UseEngine("3", "BZAIAddress", "127.0.0.1:" + port);
            Assert.True(BYAIBusiness.Init("0", null).Success);
            Assert.True(WaitUntil(() => Engine.mySocket != null && Engine.mySocket.Connected), "not connected");
        }

        /// <summary>Status request and reply: replies come in order, so what was sent before has been handled.</summary>
        private static BZAIStatusResult Status()
        {
            BZAIStatusResult before = BYAIBusiness.GetOnlineStatusInfo();
            BYAIBusiness.SendStatus();
            Assert.True(WaitUntil(() => !ReferenceEquals(BYAIBusiness.GetOnlineStatusInfo(), before)), "no status reply");
            return BYAIBusiness.GetOnlineStatusInfo();
        }

        private static JObject Detect()
        {
            Engine.DetectStart();
            string reply = "";
            Assert.True(WaitUntil(() => (reply = Engine.GetDetectResult()) != ""), "no detection reply");
            return JObject.Parse(reply);
        }

        [Fact]
        public void StartAIExE_LaunchesTheService_InitConnects_AndStatusIsOnline()
        {
            int port = FreePort();
            UseEngine("3", "BZAIAddress", "127.0.0.1:" + port);
            Assert.EndsWith("bzaiweigh.exe", BYAIBusiness.GetAIEXEFilePath());
            string dir = InstallExe("BZAI", BYAIBusiness.GetAIEXEFilePath());
            {
                Environment.SetEnvironmentVariable("AI_ENGINE_PORT", port.ToString());
                try
                {
                    BYAIBusiness.StartAIExE();
                    Assert.True(WaitUntil(() => Listening(port)), "bzaiweigh.exe did not start the service " + BYAIBusiness.GetAIEXEFilePath() + " " + System.IO.File.Exists(BYAIBusiness.GetAIEXEFilePath()) + " " + Environment.GetEnvironmentVariable("MONO_IOMAP"));

                    BYAIBusiness.Init("0", null);
                    Assert.True(WaitUntil(() => Engine.mySocket != null && Engine.mySocket.Connected));
                    BZAIStatusResult status = Status();

                    Assert.Equal(2, status.OnlineStatus);
                    Assert.Equal("31", status.CMD);
                    Assert.Equal("on", status.DATA1);
                }
                finally
                {
                    BYAIBusiness.Stop();
                    Environment.SetEnvironmentVariable("AI_ENGINE_PORT", null);
                }
                Assert.True(WaitUntil(() => !Listening(port)), "stopbzai.exe did not end the service");
            }
            System.IO.Directory.Delete(dir, true);
        }

        [Fact]
        public void Study_WeighedProducts_ThenDetect_AnswersTheProductStudiedNearestTheWeight()
        {
            using (var ai = new EngineStandIn("bzai"))
            {
                InitConnected(ai.Port);
                ai.Tray = 480;
                BYAIBusiness.Study(Product("P001", "A01", "苹果"));
                Status();
                ai.Tray = 1200;
                BYAIBusiness.Study(Product("P002", "B02", "西瓜"));
                Status();

                ai.Tray = 505;
                JObject found = Detect();

                Assert.Equal("21", (string)found["CMD"]);
                Assert.Equal("P001", (string)found["DATA1"]);
                Assert.Equal("苹果", (string)found["DATA2"]);
                BYAIBusiness.Stop();
            }
        }

        [Fact]
        public void Study_ProductNotWeighed_IsNotSent_AndDetectFindsNothing()
        {
            using (var ai = new EngineStandIn("bzai"))
            {
                InitConnected(ai.Port);
                ai.Tray = 480;
                BYAIBusiness.Study(Product("P003", "C03", "矿泉水", 0));   // price type 0: not sold by weight
                Status();

                JObject found = Detect();

                Assert.Equal("", (string)found["DATA1"]);
                BYAIBusiness.Stop();
            }
        }

        [Fact]
        public void Stop_ClosesTheConnection()
        {
            using (var ai = new EngineStandIn("bzai"))
            {
                InitConnected(ai.Port);

                BYAIBusiness.Stop();

                Assert.False(Engine.mySocket.Connected);
                Engine.DetectStart();
                Assert.Equal("", Engine.GetDetectResult());
            }
        }

        [Fact]
        public void ServiceNotStarted_StatusStaysOffline_AndNothingIsSent()
        {
            UseEngine("3", "BZAIAddress", "127.0.0.1:" + FreePort());
            BYAIBusiness.Init("0", null);
            Assert.False(Engine.IsRunningExe());

            BYAIBusiness.SendStatus();
            BYAIBusiness.Study(Product("P001", "A01", "苹果"));

            Assert.NotEqual(2, BYAIBusiness.GetOnlineStatusInfo().OnlineStatus);
            Assert.Equal("", Engine.GetDetectResult());
            BYAIBusiness.Stop();
        }
    }
}
