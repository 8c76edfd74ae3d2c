using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using Xunit;

namespace Enterprise.Tests.AIEngines
{
    /// <summary>
    /// BYAIBusiness with AIPosType 5 (ShiFangAIService: framed JSON over TCP, study data over FTP) against the
    /// ShiFang stand-in; the addresses come from the ShiFangAIAddress and ShiFangFTPServer settings.
    /// </summary>
    public class ShiFangTests : AIEngineTestBase
    {
        private static ShiFangAIService Engine => BYAIBusiness.ShiFangAIService;
        private static string Today => DateTime.Now.ToString("yyyy-MM-dd");

        /// <summary>Settings, then StartAIExE (the service thread) until the device is connected and its state read.</summary>
        private static void Start(EngineStandIn ai, bool syncedToday = true)
        {
            if (syncedToday)
            {
                SetParam(Sid, Constants.LastAIAutoSyncDate, Today, "");
            }
            UseEngine("5", "ShiFangAIAddress", "127.0.0.1:" + ai.Port, "ShiFangFTPServer", "127.0.0.1:" + ai.FtpPort);
            BYAIBusiness.StartAIExE();
            Assert.True(WaitUntil(() => BYAIBusiness.GetOnlineStatusInfo().OnlineStatus == 2 && BYAIBusiness.GetOnlineStatusInfo().DATA1 != "V"), "not connected");
        }

        private static EngineStandIn Activated(string ftpDir = null) =>
            new EngineStandIn("shifang", "--activated LIC-001:S01 --ftp-port 0 --ftp-dir \"" + (ftpDir ?? Path.Combine(Path.GetTempPath(), "sf-ftp-" + Guid.NewGuid().ToString("N"))) + "\"");

        [Fact]
        public void StartAIExE_ConnectsAndInits_StatusShowsVersionAndActivation()
        {
            using (var ai = Activated())
            {
                Start(ai);
                BZAIStatusResult status = BYAIBusiness.GetOnlineStatusInfo();

                Assert.Equal(2, status.OnlineStatus);
                Assert.Equal("V2.3.1", status.DATA1);
                Assert.Equal("1", status.DATA2);
                Assert.True(Engine.Init().Success);
                BYAIBusiness.Stop();
            }
        }

        [Fact]
        public void Study_WeighedProducts_ThenDetect_AnswersTheCodeStudiedNearestTheWeight()
        {
            using (var ai = Activated())
            {
                Start(ai);
                ai.Tray = 650;
                BYAIBusiness.Study(Product("P001", "A01", "土豆"));
                ai.WaitForSample("A01 650");
                ai.Tray = 1500;
                BYAIBusiness.Study(Product("P002", "", "南瓜"));             // no code: the barcode stands for it
                ai.WaitForSample("69 1500");

                ai.Tray = 640;
                ShiFangAIDectResult found = Engine.Detect();

                Assert.Equal(0, found.status);
                Assert.Equal(new[] { "A01" }, found.data.Select(d => d.code).ToArray());
                Assert.False(string.IsNullOrEmpty(found.requestId));
                BYAIBusiness.Stop();
            }
        }

        [Fact]
        public void CorrectStudyData_LearnsTheGivenCodeForTheLastDetection_ButNotWithoutOne()
        {
            using (var ai = Activated())
            {
                Start(ai);
                var list = new List<t_bi_product_Model> { Product("P003", "C03", "红薯") };
                BusunessResult withoutDetection = BYAIBusiness.CorrectStudyData(list);

                ai.Tray = 820;
                Engine.RefershIdentifyID(Engine.Detect().requestId);
                BusunessResult corrected = BYAIBusiness.CorrectStudyData(list);

                Assert.False(withoutDetection.Success);
                Assert.Equal("编码矫正失败[C03]", withoutDetection.Message);
                Assert.True(corrected.Success, corrected.Message);
                Assert.Equal("C03", Engine.Detect().data.Single().code);
                BYAIBusiness.Stop();
            }
        }

        [Fact]
        public void DetectWhileStudyDataIsImported_EachCallGetsItsOwnReply()
        {
            using (var ai = Activated())
            {
                Start(ai);
                ai.Tray = 650;
                string missing = Path.Combine(Path.GetTempPath(), "sf-none-" + Guid.NewGuid().ToString("N") + ".sfd");
                var importing = System.Threading.Tasks.Task.Run(() => Enumerable.Range(0, 50).Select(i => Engine.ImportStudyData(missing)).ToList());
                List<ShiFangAIDectResult> found = Enumerable.Range(0, 50).Select(i => Engine.Detect()).ToList();

                Assert.True(importing.Wait(60000));
                Assert.All(found, d => Assert.StartsWith("SF", d.requestId));
                Assert.All(importing.Result, imported => Assert.Equal(0, imported));    // no such file: the import fails
                BYAIBusiness.Stop();
            }
        }

        [Fact]
        public void InactiveDevice_DetectGivesNull_AndOnlyTheRightKeyActivates()
        {
            using (var ai = new EngineStandIn("shifang", "--key GOOD-KEY"))
            {
                Start(ai);
                Assert.Equal("0", BYAIBusiness.GetOnlineStatusInfo().DATA2);
                Assert.Null(Engine.Detect());

                BusunessResult wrong = Engine.Active("BAD-KEY", "S01");
                BusunessResult right = Engine.Active("GOOD-KEY", "S01");

                Assert.False(wrong.Success);
                Assert.Equal("激活码无效", wrong.Message);
                Assert.True(right.Success, right.Message);
                Assert.Equal("GOOD-KEY", DBBusiness.ParamBusiness.GetParameter(Sid, Constants.MACH_aibalcdkey2).value);
                BYAIBusiness.Stop();
            }
        }

        [Fact]
        public void ServiceNotStarted_StatusOffline_AndActiveRefused()
        {
            SetParam(Sid, Constants.LastAIAutoSyncDate, Today, "");
            UseEngine("5", "ShiFangAIAddress", "127.0.0.1:" + FreePort());
            BYAIBusiness.StartAIExE();

            Assert.True(WaitUntil(() => BYAIBusiness.GetOnlineStatusInfo().OnlineStatus == 1));
            Assert.Equal("Socket连接失败，请检查食方AI服务是否已启动", Engine.Active("GOOD-KEY", "S01").Message);
            Assert.False(BYAIBusiness.Reset().Success);
            BYAIBusiness.Stop();
        }

        [Fact]
        public void FirstConnectOfTheDay_UploadsThisMachinesStudies_AndImportsTheOtherMachines()
        {
            string ftpDir = Path.Combine(Path.GetTempPath(), "sf-ftp-" + Guid.NewGuid().ToString("N"));
            string storeDir = Path.Combine(ftpDir, "YunPosDB", "ZMAI_SF", "A001");
            Directory.CreateDirectory(storeDir);
            string other = Path.Combine(Path.GetTempPath(), "sf-other-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(other);
            File.WriteAllText(Path.Combine(other, "study_9.sfd"), "[{\"code\": \"Z09\", \"name\": \"榴莲\", \"weight\": 2000}]");
            ZipHelper.ZipFile(Path.Combine(other, "study_9.sfd"), Path.Combine(storeDir, "A001_0001_02.zip"));
            try
            {
                using (var ai = Activated(ftpDir))
                {
                    Start(ai, false);
                    Assert.True(WaitUntil(() => DBBusiness.GetParameter(Sid, Constants.LastAIAutoSyncDate)?.value == Today), "sync date not stored");

                    ai.Tray = 2010;
                    Assert.Equal("Z09", Engine.Detect().data.First().code);
                    Assert.True(File.Exists(Path.Combine(storeDir, "A001_0001_01.zip")));
                    BYAIBusiness.Stop();
                }
            }
            finally
            {
                Directory.Delete(ftpDir, true);
                Directory.Delete(other, true);
            }
        }
    }
}
