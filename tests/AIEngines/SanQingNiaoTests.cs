using System.Collections.Generic;
using System.Linq;
using System.Net;
using global::ComBusinessLayer.BaseBusiness;
using global::Models;
using global::Models.DBModels;
using global::Models.DtoModels.SanQingNiaoAIDto;
using Xunit;

namespace Enterprise.Tests.AIEngines
{
    /// <summary>
    /// BYAIBusiness with AIPosType 6 (SanQingNiaoAIService: JSON over HTTP) against the AI-box stand-in; the
    /// address comes from the SanQingNiaoAIURL setting.
    /// </summary>
    public class SanQingNiaoTests : AIEngineTestBase
    {
        private static EngineStandIn Box() => new EngineStandIn("sqn", "--activated SQN-LIC-01:S01");

        private static void Use(EngineStandIn ai)
        {
            UseEngine("6", SanQingNiaoAIService.ParamCode, "http://127.0.0.1:" + ai.Port);
        }

        [Fact]
        public void Init_ReadsTheDevice_StatusOnline()
        {
            using (var ai = Box())
            {
                Use(ai);
                Assert.True(BYAIBusiness.Init("0", null).Success);

                BZAIStatusResult status = BYAIBusiness.GetOnlineStatusInfo();

                Assert.Equal(1, status.OnlineStatus);
                Assert.Contains("SQN-STANDIN-0001", status.DATA1);
            }
        }

        [Fact]
        public void Study_SendsTheScaleWeight_AndRemovePluStudyDataDropsItOnce()
        {
            using (var ai = Box())
            {
                Use(ai);
                CommBusiness.GlobalCurrWeight = 0.75m;
                t_bi_product_Model product = Product("P001", "A01", "蛋糕");

                BYAIBusiness.Study(product);
                ai.WaitForSample("A01 750");

                Assert.True(BYAIBusiness.RemovePluStudyData(product).Success);
                BusunessResult again = BYAIBusiness.RemovePluStudyData(product);
                Assert.False(again.Success);
                Assert.Equal("无该商品学习数据", again.Message);
            }
        }

        [Fact]
        public void QuickStudy_LearnsWhatLiesOnTheTray_ThenMarksItsIdentify_ButNotAnEmptyTray()
        {
            using (var ai = Box())
            {
                Use(ai);
                t_bi_product_Model product = Product("P002", "B02", "面包");
                BusunessResult empty = BYAIBusiness.StudyModeMatching(product);

                ai.Tray = 320;
                BusunessResult learned = BYAIBusiness.StudyModeMatching(product);
                BusunessResult marked = BYAIBusiness.StudyModeMark(new List<long> { long.Parse((string)learned.Data) }, product, 0);

                Assert.False(empty.Success);
                Assert.Equal("秤盘为空", empty.Message);
                Assert.True(learned.Success);
                Assert.True(marked.Success, marked.Message);
                Assert.True(AIEngineTestBase.WaitUntil(() => { lock (ai.Samples) return ai.Samples.Count(s => s == "B02 320") == 2; }), "not studied twice");
            }
        }

        [Fact]
        public void CameraRange_SetOnOneSize_ReadBackScaledToAnother_AndFrameIsAPicture()
        {
            using (var ai = Box())
            {
                Use(ai);
                var area = new YOYOAICameraAreaInfo
                {
                    totalWidth = 1280, totalHeight = 720,
                    leftTopX = 100, leftTopY = 80, rightTopX = 1100, rightTopY = 80,
                    rightBottomX = 1100, rightBottomY = 640, leftBottomX = 100, leftBottomY = 640
                };
                Assert.True(BYAIBusiness.SetCameraDetectRange(area).Success);

                var read = (YOYOAICameraAreaInfo)BYAIBusiness.GetCameraDetectRange(640, 360).Data;

                Assert.Equal(new[] { 50, 40, 550, 40, 550, 320, 50, 320 },
                    new[] { read.leftTopX, read.leftTopY, read.rightTopX, read.rightTopY, read.rightBottomX, read.rightBottomY, read.leftBottomX, read.leftBottomY });
                Assert.Equal(640, read.totalWidth);
                byte[] frame = new WebClient().DownloadData(BYAIBusiness.GetCameraFrameURL());
                Assert.Equal((byte)'B', frame[0]);
                Assert.Equal((byte)'M', frame[1]);
            }
        }

        [Fact]
        public void AlgoModels_ListedAndChanged_NoneChosenIsRefused()
        {
            using (var ai = Box())
            {
                Use(ai);
                var models = (List<AlgoModelInfo>)BYAIBusiness.AlgoModelEnum().Data;

                Assert.Contains(models, m => m.code == 3 && m.name == "加餐模型");
                Assert.True(BYAIBusiness.AlgoModelChange(models.First(m => m.code == 3)).Success);
                Assert.Equal("请选择算法模型", BYAIBusiness.AlgoModelChange(null).Message);
            }
        }

        [Fact]
        public void BoxNotAnswering_RequestTimesOut_AndInitFails()
        {
            var silent = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            try
            {
                UseEngine("6", SanQingNiaoAIService.ParamCode, "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port);
                var watch = System.Diagnostics.Stopwatch.StartNew();

                BusunessResult init = BYAIBusiness.SanQingNiaoAIService.AIInit();

                Assert.False(init.Success);
                Assert.InRange(watch.ElapsedMilliseconds, 4000, 15000);                 // the request's 5 s time-out
            }
            finally
            {
                silent.Stop();
            }
        }

        [Fact]
        public void ServiceNotStarted_InitFails_StatusOffline()
        {
            UseEngine("6", SanQingNiaoAIService.ParamCode, "http://127.0.0.1:" + FreePort());

            Assert.False(BYAIBusiness.SanQingNiaoAIService.AIInit().Success);
            Assert.Equal(0, BYAIBusiness.GetOnlineStatusInfo().OnlineStatus);
            Assert.False(BYAIBusiness.GetCameraDetectRange(640, 360).Success);
        }
    }
}
