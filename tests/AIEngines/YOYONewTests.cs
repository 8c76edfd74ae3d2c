using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using global::AlviTra;
using global::ComBusinessLayer.BaseBusiness;
using global::Models;
using global::Models.DBModels;
using Xunit;

namespace Enterprise.Tests.AIEngines
{
    /// <summary>
    /// BYAIBusiness with AIPosType 4 (YOYOAISerivceNew over 010 CyraTroAiGrpcService) against the yutooaisdk.exe
    /// stand-in (stubs/yutooaisdk, built by its build.sh), copied to the YuTooAI folder the engine starts it from.
    /// </summary>
    public class YOYONewTests : AIEngineTestBase
    {
        private static readonly string WorkDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "YuTooAI");
        private readonly BlockingCollection<YOYOAIResult> results = new BlockingCollection<YOYOAIResult>();

        public YOYONewTests()
        {
            Fresh();
        }

        private static void Fresh()
        {
            BYAIBusiness.YOYOAISerivceNew = new YOYOAISerivceNew();
        }

        public override void Dispose()
        {
            try { StopEngine(); } catch (Exception) { }
            KillStandIn();
            try { Directory.Delete(WorkDir, true); } catch (Exception) { }
            base.Dispose();
        }

        private static void StopEngine()
        {
            BYAIBusiness.YOYOAISerivceNew.Stop();
        }

        private static void InstallStandIn()
        {
            string built = Path.Combine(StubsDir(), "yutooaisdk", "bin", "Debug");
            Directory.CreateDirectory(WorkDir);
            foreach (string f in Directory.GetFiles(built).Where(f => !f.EndsWith(".dylib") && !Path.GetFileName(f).StartsWith("grpc_csharp_ext.")))
            {
                File.Copy(f, Path.Combine(WorkDir, Path.GetFileName(f)), true);
            }
        }

        private static void KillStandIn()
        {
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                int pid;
                if (!int.TryParse(Path.GetFileName(dir), out pid)) continue;
                try
                {
                    if (!File.ReadAllText(dir + "/cmdline").Contains(WorkDir + "/yutooaisdk.exe")) continue;
                    using (var p = Process.GetProcessById(pid))
                    {
                        p.Kill();
                        p.WaitForExit(5000);
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>Weighed products, engine 4, StartAIExE (starts yutooaisdk.exe, Init, PLU sync), then Init opens the stream.</summary>
        private void StartAndInit()
        {
            SetParam(Sid, "ElecGetWeightCom", "1", Constants.SYS_sysElecParam);
            AddProduct("P001", "A01", "6901", "苹果", 9.8m, 3);
            AddProduct("P002", "B02", "6902", "西瓜", 2.5m, 3);
            UseEngine("4");
            InstallStandIn();
            Assert.True(Task.Run(() => BYAIBusiness.StartAIExE()).Wait(TimeSpan.FromSeconds(60)), "yutooaisdk.exe did not come up");
            var delegates = new YOYOAIDelegateFunc { showAIProductDelegate = r => results.Add(r) };
            Assert.True(BYAIBusiness.Init("0", delegates).Success);
        }

        /// <summary>A weight from the scale into the recognition stream (the service's AiMatchingRequest; 008 has no caller of it).</summary>
        private YOYOAIResult Detect(int grams)
        {
            var grpc = (CyraTroAiGrpcService)typeof(YOYOAISerivceNew).GetField("grpcService", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(BYAIBusiness.YOYOAISerivceNew);
            grpc.AiMatchingRequest(grams, 0, 1);
            YOYOAIResult r;
            Assert.True(results.TryTake(out r, TimeSpan.FromSeconds(20)), "no recognition result for " + grams + " g");
            return r;
        }

        [Fact]
        public void StartAIExE_StartsTheServiceAndSyncsPlus_StatusIsOnline()
        {
            StartAndInit();
            BZAIStatusResult status = BYAIBusiness.GetOnlineStatusInfo();

            Assert.Equal(1, status.OnlineStatus);
            Assert.Matches(@"^V\d+\.\d+", status.DATA1);
            Assert.Equal("0", status.DATA2);                                          // not activated
            Assert.Equal(new[] { "A01", "B02" }, Detect(500).PluList.Select(p => p.PluCode).OrderBy(c => c).ToArray());
        }

        [Fact]
        public void Study_AfterADetection_ThenDetect_PutsTheStudiedProductFirst()
        {
            StartAndInit();
            Detect(2400);
            CommBusiness.GlobalCurrWeight = 2.4m;
            BYAIBusiness.Study(Product("P002", "B02", "西瓜", 3));

            YOYOAIResult found = Detect(2380);

            Assert.Equal("B02", found.PluList[0].PluCode);
            Assert.Equal("西瓜", found.PluList[0].PluName);
        }

        [Fact]
        public void Stop_UnInitsTheService_StatusOffline()
        {
            StartAndInit();

            BYAIBusiness.Stop();

            Assert.Equal(0, BYAIBusiness.GetOnlineStatusInfo().OnlineStatus);
        }

        [Fact]
        public void ServiceProgramMissing_StartAIExEDoesNotHang_AndStatusOffline()
        {
            UseEngine("4");

            BusunessResult init = BYAIBusiness.YOYOAISerivceNew.AIInit();

            Assert.False(init.Success);
            Assert.StartsWith("识别程序不存在", init.Message);
            Assert.Equal(0, BYAIBusiness.GetOnlineStatusInfo().OnlineStatus);
        }
    }
}
