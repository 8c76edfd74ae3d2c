// Stand-in for the vendor AI camera program "yutooaisdk.exe": the gRPC service itself.
// Products: PluSync replaces the synced PLU list. Matching: each request gets a new IdentifyID and
// the sale-able, unlocked synced PLUs, those with study samples nearest to the request weight first,
// at most MaxNum. Study samples (identifyID, PLU code, weight in g) come from AiMark, StudyModeMark and
// CorrectStudyData, are dropped by RemovePluStudyData, and travel as a zip (study.txt) through
// GetStudyData / SetStudyData. Camera frames are small generated BMP images.
// Activation accepts only the key in $YUTOOAISDK_STUB_KEY (none when it is unset).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using EvdaRen.FenneBex;
using Google.Protobuf;
using Grpc.Core;

namespace YuTooAiSdkStandIn
{
    internal class AiPublicService : YoYoAiPublic.YoYoAiPublicBase
    {
        private const int FrameWidth = 160;
        private const int FrameHeight = 120;

        private readonly object sync = new object();
        private readonly string dataDir;
        private readonly string vendorCode;
        private readonly List<PluStatusInfo> plus = new List<PluStatusInfo>();
        private readonly List<StudySample> samples = new List<StudySample>();
        // 本次运行发出的识别ID → 识别时的重量
        private readonly Dictionary<long, int> identifies = new Dictionary<long, int>();
        private ActivateInfo activateInfo;
        private CameraAreaInfo cameraArea;
        private bool initialized;
        private long lastIdentifyID;
        private int frameNo;

        private class StudySample
        {
            public long IdentifyID;
            public string PluCode;
            public int Weight;
        }

        public AiPublicService(string dataDir, string vendorCode)
        {
            this.dataDir = dataDir;
            this.vendorCode = vendorCode;
            Directory.CreateDirectory(dataDir);
            PluSyncRequest saved = Load("plu.dat", PluSyncRequest.Parser);
            if (saved != null) plus.AddRange(saved.PluList);
            activateInfo = Load("activate.dat", ActivateInfo.Parser);
            cameraArea = Load("area.dat", CameraAreaInfo.Parser) ?? new CameraAreaInfo
            {
                LeftTopX = 0, LeftTopY = 0, RightTopX = 1280, RightTopY = 0,
                LeftBottomX = 0, LeftBottomY = 720, RightBottomX = 1280, RightBottomY = 720
            };
            string studyFile = Path.Combine(dataDir, "study.txt");
            if (File.Exists(studyFile)) samples.AddRange(ParseSamples(File.ReadAllText(studyFile)));
            lastIdentifyID = Math.Max(DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond,
                samples.Select(s => s.IdentifyID).DefaultIfEmpty(0).Max());
        }

        private static PublicReply Ok() => new PublicReply { Code = ReplyCodeType.Success, Msg = "成功" };

        private static PublicReply Fail(ReplyCodeType code, string msg) => new PublicReply { Code = code, Msg = msg };

        #region 初始化 / 激活 / 信息

        public override Task<PublicReply> Init(EmptyRequest request, ServerCallContext context)
        {
            lock (sync) initialized = true;
            return Task.FromResult(Ok());
        }

        public override Task<PublicReply> UnInit(EmptyRequest request, ServerCallContext context)
        {
            lock (sync) initialized = false;
            return Task.FromResult(Ok());
        }

        public override Task<PublicReply> Activate(ActivateRequest request, ServerCallContext context)
        {
            if (request.ActivateInfo == null || string.IsNullOrWhiteSpace(request.ActivateInfo.CdKey))
            {
                return Task.FromResult(Fail(ReplyCodeType.ParamEmpty, "激活码不能为空"));
            }
            if (request.ActivateInfo.CdKey != Environment.GetEnvironmentVariable("YUTOOAISDK_STUB_KEY"))
            {
                return Task.FromResult(Fail(ReplyCodeType.NotActivated, "激活码无效"));
            }
            lock (sync)
            {
                activateInfo = request.ActivateInfo.Clone();
                if (activateInfo.ShopInfo == null) activateInfo.ShopInfo = new ShopBaseInfo();
                Save("activate.dat", activateInfo);
            }
            return Task.FromResult(Ok());
        }

        public override Task<GetDeviceInfoReply> GetDeviceInfo(EmptyRequest request, ServerCallContext context)
        {
            lock (sync)
            {
                return Task.FromResult(new GetDeviceInfoReply
                {
                    Status = Ok(),
                    DeviceSn = DeviceSn(),
                    ShopCode = vendorCode,
                    ActivateInfo = activateInfo?.Clone() ?? new ActivateInfo { ShopInfo = new ShopBaseInfo() }
                });
            }
        }

        public override Task<GetVersionReply> GetVersion(EmptyRequest request, ServerCallContext context)
        {
            string version = typeof(AiPublicService).Assembly.GetName().Version.ToString();
            return Task.FromResult(new GetVersionReply
            {
                Status = Ok(),
                SdkVersion = version,
                IdentifyVersion = version,
                MatchingVersion = version,
                CameraVersion = FrameWidth + "x" + FrameHeight + " bmp",
                MachineVersion = Environment.OSVersion.VersionString
            });
        }

        private static string DeviceSn()
        {
            using (var md5 = MD5.Create())
            {
                byte[] h = md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName));
                return "YT" + BitConverter.ToString(h, 0, 6).Replace("-", "");
            }
        }

        #endregion

        #region 商品

        public override Task<PublicReply> PluSync(PluSyncRequest request, ServerCallContext context)
        {
            lock (sync)
            {
                plus.Clear();
                plus.AddRange(request.PluList.Where(p => p.Plu != null && !string.IsNullOrEmpty(p.Plu.Code)));
                var saved = new PluSyncRequest { IsDemo = request.IsDemo };
                saved.PluList.AddRange(plus);
                Save("plu.dat", saved);
            }
            return Task.FromResult(Ok());
        }

        #endregion

        #region 识别

        public override async Task AiMatchingStream(IAsyncStreamReader<AiMatchingRequest> requestStream, IServerStreamWriter<AiMatchingReply> responseStream, ServerCallContext context)
        {
            while (await requestStream.MoveNext(context.CancellationToken))
            {
                await responseStream.WriteAsync(Match(requestStream.Current));
            }
        }

        private AiMatchingReply Match(AiMatchingRequest request)
        {
            var reply = new AiMatchingReply { AiMatchingRequest = request.Clone() };
            lock (sync)
            {
                if (!initialized)
                {
                    reply.Status = Fail(ReplyCodeType.NotInit, "未初始化");
                    return reply;
                }
                reply.Status = Ok();
                reply.IdentifyID = NewIdentifyID(request.Weight);
                int maxNum = request.MaxNum > 0 ? request.MaxNum : 5;
                var ranked = plus.Where(p => p.IsSale && !p.IsLock)
                    .Select((p, index) => new { p.Plu, index, distance = Distance(p.Plu.Code, request.Weight) })
                    .OrderBy(x => x.distance).ThenBy(x => x.index)
                    .Take(maxNum);
                foreach (var x in ranked)
                {
                    reply.PluList.Add(x.Plu.Clone());
                }
            }
            return reply;
        }

        // 与该商品学习样本重量最近的差值（g）；没有样本的商品排在后面
        private long Distance(string pluCode, int weight)
        {
            var own = samples.Where(s => s.PluCode == pluCode && s.Weight > 0).ToList();
            if (own.Count == 0) return long.MaxValue;
            return own.Min(s => Math.Abs((long)s.Weight - weight));
        }

        private long NewIdentifyID(int weight)
        {
            lastIdentifyID++;
            identifies[lastIdentifyID] = weight;
            return lastIdentifyID;
        }

        #endregion

        #region 标记 / 学习数据

        public override Task<PublicReply> AiMark(AiMarkRequest request, ServerCallContext context)
        {
            if (request.Plu == null || string.IsNullOrWhiteSpace(request.Plu.Code))
            {
                return Task.FromResult(Fail(ReplyCodeType.ParamEmpty, "商品编码不能为空"));
            }
            lock (sync)
            {
                if (!plus.Any(p => p.Plu.Code == request.Plu.Code))
                {
                    return Task.FromResult(Fail(ReplyCodeType.Failed, "商品未同步: " + request.Plu.Code));
                }
                int weight = request.PluSaleInfo != null && request.PluSaleInfo.Sales > 0 ? request.PluSaleInfo.Sales : 0;
                if (weight == 0) identifies.TryGetValue(request.IdentifyID, out weight);
                AddSample(request.IdentifyID, request.Plu.Code, weight);
                SaveSamples();
            }
            return Task.FromResult(Ok());
        }

        public override Task<PublicReply> CorrectStudyData(CorrectStudyDataRequest request, ServerCallContext context)
        {
            if (request.PluList.Count == 0)
            {
                return Task.FromResult(Fail(ReplyCodeType.ParamEmpty, "商品不能为空"));
            }
            lock (sync)
            {
                var old = samples.Where(s => s.IdentifyID == request.IdentifyID).ToList();
                int weight;
                if (!identifies.TryGetValue(request.IdentifyID, out weight))
                {
                    if (old.Count == 0)
                    {
                        return Task.FromResult(Fail(ReplyCodeType.Failed, "识别ID不存在: " + request.IdentifyID));
                    }
                    weight = old[0].Weight;
                }
                if (old.Count > 0) weight = old[0].Weight;
                samples.RemoveAll(s => s.IdentifyID == request.IdentifyID);
                foreach (var p in request.PluList)
                {
                    AddSample(request.IdentifyID, p.Code, weight);
                }
                SaveSamples();
            }
            return Task.FromResult(Ok());
        }

        public override Task<StudyModeMatchingReply> StudyModeMatching(EmptyRequest request, ServerCallContext context)
        {
            lock (sync)
            {
                return Task.FromResult(new StudyModeMatchingReply
                {
                    Status = Ok(),
                    IdentifyID = NewIdentifyID(0),
                    ImgData = ByteString.CopyFrom(NextFrame())
                });
            }
        }

        public override Task<PublicReply> StudyModeMark(StudyModeMarkRequest request, ServerCallContext context)
        {
            if (request.IdentifyIDList.Count == 0 || request.Plu == null || string.IsNullOrWhiteSpace(request.Plu.Code))
            {
                return Task.FromResult(Fail(ReplyCodeType.ParamEmpty, "识别ID和商品不能为空"));
            }
            lock (sync)
            {
                int weight = request.PluSaleInfo?.Sales ?? 0;
                foreach (long id in request.IdentifyIDList)
                {
                    AddSample(id, request.Plu.Code, weight);
                }
                SaveSamples();
            }
            return Task.FromResult(Ok());
        }

        public override Task<PublicReply> RemovePluStudyData(RemovePluStudyDataRequest request, ServerCallContext context)
        {
            lock (sync)
            {
                var codes = new HashSet<string>(request.PluList.Select(p => p.Code));
                samples.RemoveAll(s => codes.Contains(s.PluCode));
                SaveSamples();
            }
            return Task.FromResult(Ok());
        }

        public override Task<GetStudyDataReply> GetStudyData(EmptyRequest request, ServerCallContext context)
        {
            lock (sync)
            {
                using (var ms = new MemoryStream())
                {
                    using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                    using (var w = new StreamWriter(zip.CreateEntry("study.txt").Open(), new UTF8Encoding(false)))
                    {
                        w.Write(FormatSamples());
                    }
                    return Task.FromResult(new GetStudyDataReply { Status = Ok(), StudyData = ByteString.CopyFrom(ms.ToArray()) });
                }
            }
        }

        public override Task<PublicReply> SetStudyData(SetStudyDataRequest request, ServerCallContext context)
        {
            if (request.StudyData.IsEmpty)
            {
                return Task.FromResult(Fail(ReplyCodeType.ParamEmpty, "学习数据不能为空"));
            }
            List<StudySample> incoming;
            try
            {
                using (var zip = new ZipArchive(new MemoryStream(request.StudyData.ToByteArray()), ZipArchiveMode.Read))
                {
                    var entry = zip.GetEntry("study.txt");
                    if (entry == null)
                    {
                        return Task.FromResult(Fail(ReplyCodeType.Failed, "学习数据缺少 study.txt"));
                    }
                    using (var r = new StreamReader(entry.Open(), Encoding.UTF8))
                    {
                        incoming = ParseSamples(r.ReadToEnd());
                    }
                }
            }
            catch (InvalidDataException ex)
            {
                return Task.FromResult(Fail(ReplyCodeType.Failed, "学习数据格式错误: " + ex.Message));
            }
            lock (sync)
            {
                if (request.Mode == SetStudyModeType.Replace) samples.Clear();
                foreach (var s in incoming) AddSample(s.IdentifyID, s.PluCode, s.Weight);
                lastIdentifyID = Math.Max(lastIdentifyID, samples.Select(s => s.IdentifyID).DefaultIfEmpty(0).Max());
                SaveSamples();
            }
            return Task.FromResult(Ok());
        }

        private void AddSample(long identifyID, string pluCode, int weight)
        {
            if (samples.Any(s => s.IdentifyID == identifyID && s.PluCode == pluCode)) return;
            samples.Add(new StudySample { IdentifyID = identifyID, PluCode = pluCode, Weight = weight });
        }

        private string FormatSamples()
        {
            var sb = new StringBuilder();
            foreach (var s in samples)
            {
                sb.Append(s.IdentifyID.ToString(CultureInfo.InvariantCulture)).Append('\t')
                  .Append(s.PluCode).Append('\t')
                  .Append(s.Weight.ToString(CultureInfo.InvariantCulture)).Append('\n');
            }
            return sb.ToString();
        }

        private static List<StudySample> ParseSamples(string text)
        {
            var list = new List<StudySample>();
            foreach (string line in text.Split('\n'))
            {
                string[] f = line.TrimEnd('\r').Split('\t');
                long id;
                int weight;
                if (f.Length == 3 && long.TryParse(f[0], out id) && int.TryParse(f[2], out weight) && f[1].Length > 0)
                {
                    list.Add(new StudySample { IdentifyID = id, PluCode = f[1], Weight = weight });
                }
            }
            return list;
        }

        private void SaveSamples()
        {
            File.WriteAllText(Path.Combine(dataDir, "study.txt"), FormatSamples());
        }

        #endregion

        #region 相机

        public override Task<GetCameraAreaReply> GetCameraArea(EmptyRequest request, ServerCallContext context)
        {
            lock (sync)
            {
                return Task.FromResult(new GetCameraAreaReply
                {
                    Status = Ok(),
                    CameraAreaInfo = cameraArea.Clone(),
                    TotalWidth = 1280,
                    TotalHeight = 720
                });
            }
        }

        public override Task<PublicReply> SetCameraArea(SetCameraAreaRequest request, ServerCallContext context)
        {
            if (request.CameraAreaInfo == null)
            {
                return Task.FromResult(Fail(ReplyCodeType.ParamEmpty, "区域不能为空"));
            }
            lock (sync)
            {
                cameraArea = request.CameraAreaInfo.Clone();
                Save("area.dat", cameraArea);
            }
            return Task.FromResult(Ok());
        }

        public override async Task GetCameraStream(GetCameraStreamRequest request, IServerStreamWriter<GetCameraStreamReply> responseStream, ServerCallContext context)
        {
            int delay = 1000 / (int)(request.Fps > 0 && request.Fps <= 60 ? request.Fps : 10);
            try
            {
                while (!context.CancellationToken.IsCancellationRequested)
                {
                    byte[] frame;
                    lock (sync) frame = NextFrame();
                    await responseStream.WriteAsync(new GetCameraStreamReply { Status = Ok(), ImgData = ByteString.CopyFrom(frame) });
                    await Task.Delay(delay, context.CancellationToken);
                }
            }
            catch (TaskCanceledException) { }
            catch (InvalidOperationException) { }   // 客户端已取消，写入失败
        }

        // 24 位 BMP：灰色背景上一条随帧号移动的竖条
        private byte[] NextFrame()
        {
            int n = frameNo++;
            int stride = (FrameWidth * 3 + 3) & ~3;
            int imageSize = stride * FrameHeight;
            byte[] bmp = new byte[54 + imageSize];
            bmp[0] = (byte)'B'; bmp[1] = (byte)'M';
            BitConverter.GetBytes(bmp.Length).CopyTo(bmp, 2);
            BitConverter.GetBytes(54).CopyTo(bmp, 10);
            BitConverter.GetBytes(40).CopyTo(bmp, 14);
            BitConverter.GetBytes(FrameWidth).CopyTo(bmp, 18);
            BitConverter.GetBytes(FrameHeight).CopyTo(bmp, 22);
            BitConverter.GetBytes((short)1).CopyTo(bmp, 26);
            BitConverter.GetBytes((short)24).CopyTo(bmp, 28);
            BitConverter.GetBytes(imageSize).CopyTo(bmp, 34);
            int bar = (n * 4) % FrameWidth;
            for (int y = 0; y < FrameHeight; y++)
            {
                for (int x = 0; x < FrameWidth; x++)
                {
                    int o = 54 + y * stride + x * 3;
                    bool onBar = x >= bar && x < bar + 8;
                    bmp[o] = (byte)(onBar ? 40 : 128);
                    bmp[o + 1] = (byte)(onBar ? 200 : 128);
                    bmp[o + 2] = (byte)(onBar ? 40 : 128);
                }
            }
            return bmp;
        }

        #endregion

        private T Load<T>(string name, MessageParser<T> parser) where T : IMessage<T>
        {
            string file = Path.Combine(dataDir, name);
            return File.Exists(file) ? parser.ParseFrom(File.ReadAllBytes(file)) : default(T);
        }

        private void Save(string name, IMessage message)
        {
            File.WriteAllBytes(Path.Combine(dataDir, name), message.ToByteArray());
        }
    }
}
