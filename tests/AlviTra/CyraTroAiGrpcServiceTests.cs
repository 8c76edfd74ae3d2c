using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using AlviTra;
using Models;
using Models.DBModels;
using Xunit;

namespace Enterprise.Tests.AlviTra
{
    /// <summary>
    /// CyraTroAiGrpcService (010) against the yutooaisdk.exe stand-in it starts itself (stubs/yutooaisdk).
    /// </summary>
    public class CyraTroAiGrpcServiceTests
    {
        public CyraTroAiGrpcServiceTests()
        {
            WpfForMono.Register();
        }

        private static DataTable Products(params string[][] rows)
        {
            var dt = new DataTable();
            dt.Columns.Add("barcode");
            dt.Columns.Add("code");
            dt.Columns.Add("name");
            foreach (var r in rows) dt.Rows.Add(r[0], r[1], r[2]);
            return dt;
        }

        private static readonly DataTable Fruit = Products(
            new[] { "6901", "A01", "苹果" }, new[] { "6902", "B02", "香蕉" }, new[] { "6903", "C03", "橙子" });

        private static t_bi_product_Model Product(string code, string name) =>
            new t_bi_product_Model { code = code, barcode = "69" + code, name = name, pricetype = 1, sellprice = 6.8m };

        /// <summary>Starts the stand-in, Init, syncs the products and opens the recognition stream.</summary>
        private static BlockingCollection<YOYOAIResult> StartMatching(AiStandIn ai, DataTable products)
        {
            var results = new BlockingCollection<YOYOAIResult>();
            ai.Delegates.showAIProductDelegate = r => results.Add(r);
            ai.Run();
            Assert.True(ai.Service.Init().Success);
            Assert.True(ai.Service.PluSync(products).Success);
            ai.Service.AIMatchStart(ai.Delegates, false);
            return results;
        }

        private static YOYOAIResult Match(AiStandIn ai, BlockingCollection<YOYOAIResult> results, int weight, int matchingType = 0)
        {
            ai.Service.AiMatchingRequest(weight, matchingType, 1);
            YOYOAIResult r;
            Assert.True(results.TryTake(out r, TimeSpan.FromSeconds(20)), "no recognition result for " + weight + " g");
            return r;
        }

        [Fact]
        public void RunProcess_StartsTheService_AndRestartsItWhenItDies()
        {
            using (var ai = new AiStandIn())
            {
                ai.Run();
                Assert.Equal(1, ai.Connects);
                int first = ai.Pids().Single();

                ai.KillStandIn();

                Assert.True(AiStandIn.WaitUntil(() => ai.Connects == 2), "service was not restarted");
                Assert.NotEqual(first, ai.Pids().Single());
                Assert.True(ai.Service.GetVersion().Success);
            }
        }

        [Fact]
        public void InitActivate_ThenDeviceAndVersionInfo()
        {
            using (var ai = new AiStandIn())
            {
                Environment.SetEnvironmentVariable("YUTOOAISDK_STUB_KEY", "CD-123");
                ai.Run("V001", "K001");
                Assert.True(ai.Service.Init().Success);
                Assert.False(ai.Service.Activate("CD-999", "一号店", "张三", "13800000000").Success);
                Assert.True(ai.Service.Activate("CD-123", "一号店", "张三", "13800000000").Success);

                var device = (YOYOAISDKInfo)ai.Service.GetDeviceInfo().Data;
                Assert.Equal("CD-123", device.CDKey);
                Assert.Equal("一号店", device.ShopName);
                Assert.Equal("张三", device.ShopContact);
                Assert.Equal("13800000000", device.ShopContactPhone);
                Assert.False(string.IsNullOrEmpty(device.SN));

                var version = ai.Service.GetVersion();
                Assert.True(version.Success);
                Assert.False(string.IsNullOrEmpty(((YOYOAISDKVersionInfo)version.Data).SDKVersion));
            }
        }

        [Fact]
        public void PluSync_SendsNamedRows_WithCodeOrElseBarcode()
        {
            using (var ai = new AiStandIn())
            {
                var results = StartMatching(ai, Products(
                    new[] { "6901", "A01", "苹果" }, new[] { "6902", "", "香蕉" }, new[] { "6903", "C03", " " }));

                var r = Match(ai, results, 0, 1);

                Assert.Equal(new[] { "A01", "6902" }, r.PluList.Select(p => p.PluCode).ToArray());
                Assert.Equal(new[] { "苹果", "香蕉" }, r.PluList.Select(p => p.PluName).ToArray());
            }
        }

        [Fact]
        public void AiMatchingStream_DeliversWeighedResults_AndSkipsEmptyScale()
        {
            using (var ai = new AiStandIn())
            {
                var results = StartMatching(ai, Fruit);

                ai.Service.AiMatchingRequest(0, 0, 1);
                var first = Match(ai, results, 350);
                ai.Service.AiMatchingRequest(0, 0, 0);
                var second = Match(ai, results, 360);

                Assert.Equal(3, first.PluList.Count);
                // the empty-scale request between them got an IdentifyID but was not delivered
                Assert.Equal(first.IdentifyID + 2, second.IdentifyID);
            }
        }

        [Fact]
        public void AiMark_ThenCorrectStudyData_ChangesWhatIsRecognisedFirst()
        {
            using (var ai = new AiStandIn())
            {
                var results = StartMatching(ai, Fruit);
                var sold = Match(ai, results, 500);

                Assert.True(ai.Service.AiMark("B02", true, 500, 680, 0, 340, "", false, sold.IdentifyID).Success);
                Assert.Equal("B02", Match(ai, results, 505).PluList[0].PluCode);

                Assert.True(ai.Service.CorrectStudyData(new List<t_bi_product_Model> { Product("C03", "橙子") }, sold.IdentifyID).Success);
                Assert.Equal("C03", Match(ai, results, 505).PluList[0].PluCode);
            }
        }

        [Fact]
        public void StudyMode_FramesMarkAndRemove()
        {
            using (var ai = new AiStandIn())
            {
                var results = StartMatching(ai, Fruit);
                var frames = new BlockingCollection<byte[]>();
                ai.Delegates.showAIStudyImgDelegate = b => frames.Add(b);

                ai.Service.GetCameraStreamStudy(ai.Delegates);
                byte[] frame;
                Assert.True(frames.TryTake(out frame, TimeSpan.FromSeconds(10)));
                Assert.Equal("BM", System.Text.Encoding.ASCII.GetString(frame, 0, 2));
                ai.Service.CloseCameraStream();

                var study = ai.Service.StudyModeMatching();
                Assert.True(study.Success);
                var orange = Product("C03", "橙子");
                Assert.True(ai.Service.StudyModeMark(new List<long> { (long)study.Data }, orange, 800).Success);
                Assert.Equal("C03", Match(ai, results, 790).PluList[0].PluCode);

                Assert.True(ai.Service.RemovePluStudyData(orange).Success);
                Assert.Equal("A01", Match(ai, results, 790).PluList[0].PluCode);
            }
        }

        [Fact]
        public void GetStudyData_SavesZipUnderAIStudyData_AndSetStudyDataCarriesItToAnotherScale()
        {
            string zip;
            using (var ai = new AiStandIn())
            {
                var results = StartMatching(ai, Fruit);
                var sold = Match(ai, results, 1200);
                Assert.True(ai.Service.AiMark("C03", true, 1200, 680, 0, 816, "", false, sold.IdentifyID).Success);

                zip = ai.Service.GetStudyData(new sys_store_Model { account = "acc", code = "S01" }, "02");
            }
            Assert.EndsWith("AIStudyData/acc_S01_02.zip", zip.Replace('\\', '/'));
            Assert.True(File.Exists(zip));

            using (var ai = new AiStandIn())
            {
                var results = StartMatching(ai, Fruit);
                Assert.Equal("A01", Match(ai, results, 1190).PluList[0].PluCode);

                Assert.True(ai.Service.SetStudyData(File.ReadAllBytes(zip)).Success);
                Assert.Equal("C03", Match(ai, results, 1190).PluList[0].PluCode);
            }
        }

        [Fact]
        public void CameraArea_SetThenGet_AsTheAreaWindowDoes()
        {
            using (var ai = new AiStandIn())
            {
                ai.Run();
                var area = new YOYOAICameraAreaInfo
                {
                    leftTopX = 100, leftTopY = 50, rightTopX = 1100, rightTopY = 60,
                    leftBottomX = 90, leftBottomY = 650, rightBottomX = 1120, rightBottomY = 640
                };
                Assert.True(ai.Service.SetCameraArea(area).Success);

                var got = (YOYOAICameraAreaInfo)ai.Service.GetCameraArea().Data;

                Assert.Equal(new[] { 100, 50, 1100, 60, 90, 650, 1120, 640 }, new[] { got.leftTopX, got.leftTopY,
                    got.rightTopX, got.rightTopY, got.leftBottomX, got.leftBottomY, got.rightBottomX, got.rightBottomY });
                Assert.True(got.totalWidth > 0 && got.totalHeight > 0);
            }
        }

        [Fact]
        public void NoProductSynced_ResultHasNoPluList()
        {
            using (var ai = new AiStandIn())
            {
                var results = StartMatching(ai, Products(new[] { "6901", "A01", "" }));

                var r = Match(ai, results, 300);

                Assert.Null(r.PluList);
            }
        }

        [Fact]
        public void ServiceNotStarted_CallsReportNotConnected()
        {
            var service = new CyraTroAiGrpcService();

            foreach (var r in new[] { service.Init(), service.GetVersion(), service.GetDeviceInfo(),
                service.Activate("CD", "店", "人", "1"), service.PluSync(Fruit), service.StudyModeMatching(),
                service.SetStudyData(new byte[] { 1 }) })
            {
                Assert.False(r.Success);
                Assert.Equal("通讯管道未连接", r.Message);
            }
            Assert.Equal("", service.GetStudyData(new sys_store_Model { account = "a", code = "c" }, "01"));
        }

        [Fact]
        public void ConnectGrpcChannel_NothingListening_GivesUpAfterTimeout()
        {
            var service = new CyraTroAiGrpcService();
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var watch = System.Diagnostics.Stopwatch.StartNew();
            Assert.False(service.ConnectGrpcChannel(port));
            Assert.InRange(watch.Elapsed.TotalSeconds, 29, 45);
            Assert.Equal("通讯管道未连接", service.GetVersion().Message);
        }

        [Fact]
        public void RunProcess_ServiceMissing_ReturnsAfterTimeout()
        {
            var service = new CyraTroAiGrpcService();
            string workPath = Path.Combine(Path.GetTempPath(), "yutooaisdk-" + Guid.NewGuid().ToString("N")) + "/";
            try
            {
                var run = new System.Threading.Thread(() => service.RunProcess("V001", "K001", workPath, new YOYOAIDelegateFunc())) { IsBackground = true };
                run.Start();
                Assert.True(run.Join(TimeSpan.FromSeconds(60)), "RunProcess did not return");
                Assert.Equal("通讯管道未连接", service.Init().Message);
            }
            finally
            {
                service.UnInit();
            }
        }
    }
}
