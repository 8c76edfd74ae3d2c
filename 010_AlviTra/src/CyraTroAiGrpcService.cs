/*
 * Runs a local AI service executable as a child process and wraps its gRPC interface. RunProcess
 * starts a supervisor task that kills any running copy, launches the executable on a free random
 * port, connects a channel and then blocks until the child exits, restarting it in a loop while
 * isStopAIMatch is false. The shared gRPCClient field is set only once the channel is Ready and
 * cleared after each exit; the unary wrappers check it first and report not connected when it is
 * null. Recognition requests go through a blocking queue to a bidirectional stream task, which
 * starts only after a successful Init. UnInit stops that task and asks the service to shut down.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Threading;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using SeviceLayer;
using System.IO;
using System.Diagnostics;
using EvdaRen.FenneBex;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using Models;
using Models.DBModels;
using System.Data;
using System.Threading;
using Grpc.Core;

namespace AlviTra
{
    /// <summary>
    /// Its fields are read and written from the caller's thread, the supervisor task and the stream
    /// tasks. Only channelState is marked volatile.
    /// </summary>
    public class CyraTroAiGrpcService
    {
        #region gRPC
        /// <summary>
        /// Starts true so that the first RunProcess call goes ahead. RunProcess and AIMatchStart
        /// set it to false, and UnInit sets it back to true. The supervisor loop and the stderr
        /// handler read it.
        /// </summary>
        private bool isStopAIMatch = true;
        public Channel Channel;
        /// <summary>
        /// ConnectGrpcChannel assigns it after the channel reaches Ready. ReSetGrpcClient clears it
        /// when the child exits and again in UnInit. Readers check it for null, or take a local
        /// copy, before making a call.
        /// </summary>
        public EvdaRenAiPublic.EvdaRenAiPublicClient gRPCClient;

        /// <summary>
        /// StartAiProcess appends the executable name straight onto this value with no separator,
        /// so it must end with a path separator. RunProcess replaces the default before any process
        /// is started.
        /// </summary>
        private string workDir = ".";
        private WinShowCameraArea showCameraArea;
        /// <summary>
        /// Polled by both camera stream loops and set by CloseCameraStream. A loop sees the change
        /// only when its next frame arrives, and it then ends its stream.
        /// </summary>
        private bool isCameraStreamCancel = false;
        /// <summary>
        /// Holds the last state seen by ConnectGrpcChannel. Nothing resets it when the child exits.
        /// </summary>
        volatile ChannelState channelState;
        /// <summary>
        /// Set by AIMatchStart. When true, every stream reply is written to the log before it is
        /// filtered.
        /// </summary>
        bool WriteLog;
        /// <summary>
        /// Stored by RunProcess. Only GrpcConnectedEvent is used, and it fires after every
        /// successful connect, including reconnects after a restart.
        /// </summary>
        private YOYOAIDelegateFunc processEvent { get; set; }

        // AI 服务进程文件名
        private const string aiProcessName = "yutooaisdk.exe";

        // 是否已初始化
        private bool initFlag;

        // 无法连接gRPC服务
        private static readonly BusunessResult notConnectErr = new BusunessResult { Success = false, Message = "通讯管道未连接" };

        // 参数为空
        private static readonly PublicReply paramEmptyErr = new PublicReply { Code = ReplyCodeType.ParamEmpty, Msg = "参数不能为空" };

        /// <summary>
        /// Does no work. RunProcess must be called before any wrapper can reach the service.
        /// </summary>
        public CyraTroAiGrpcService()
        {

        }


        /// <summary>
        /// Starts supervision only when isStopAIMatch is true; a second call while it is running
        /// just logs. The caller is blocked until the channel is Ready or the wait runs out.
        /// </summary>
        public void RunProcess(string vendorCode, string vendorKey, string workPath, YOYOAIDelegateFunc delegateFunc)
        {
            // Exceptions are logged and not rethrown, so the caller cannot tell a failed start
            // from a slow one except by gRPCClient staying null.
            try
            {
                if (isStopAIMatch)
                {
                    // Both values are stored before the supervisor task starts, so the first
                    // StartAiProcess and ConnectGrpcChannel already use them.
                    workDir = workPath;
                    processEvent = delegateFunc;

                    // 启动进程守护
                    isStopAIMatch = false;
                    // Returns at once; the supervisor itself runs on a pool task.
                    ListenAiProcess(vendorCode, vendorKey);

                    // Waits until the supervisor thread sees the channel reach Ready, at most 30 s
                    // as ConnectGrpcChannel does. If the service does not connect in that time, this
                    // call returns and the client stays null, so calls report not connected.
                    // channelState is volatile so that writes from the supervisor thread are seen
                    // here.
                    for (int i = 0; i < 30 * 1000 && channelState != ChannelState.Ready; i += 50)
                    {
                        // With 50 ms steps up to 30 000 ms, this makes at most 600 sleeps.
                        Thread.Sleep(50);
                        continue;
                    }
                }
                else
                {
                    // Also reached after AIMatchStart has set isStopAIMatch to false, since both
                    // methods share the flag.
                    Log4NetService.NotesToFile("禁止服务重复启动");
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("evdaren new Run Ex:" + ex.Message);
            }
        }

        // 开启进程守护子线程
        // 进程守护子线程：
        // 1. 启动AI服务进程
        // 2. 建立通讯管道
        // 3. 监听进程（用于进程意外退出后的重启）
        private void ListenAiProcess(string vendorCode, string vendorKey)
        {
            // A long-lived pool task. The stop flag is checked only between restarts, because
            // StartAiProcess blocks in WaitForExit for as long as the child runs.
            Task.Run(() =>
            {
                // Only chooses which message to log.
                bool isFirst = true;
                while (!isStopAIMatch)
                {
                    try
                    {
                        if (isFirst)
                        {
                            Log4NetService.NotesToFile("yutooaisdk process start···");
                            isFirst = false;
                        }
                        else
                        {
                            Log4NetService.NotesToFile("yutooaisdk process restart···");
                        }

                        // 先关闭已打开的进程
                        KillAiProcess();

                        // 再打开新进程
                        int port = GetRandomPort();
                        // Blocks until the child exits. If the connection fails, it returns early
                        // after closing its handle, and the leftover child is then killed by name
                        // on the next pass.
                        StartAiProcess(port, vendorCode, vendorKey);

                        // 线程等待AI进程后台运行···
                        ReSetGrpcClient();
                        // The client is cleared first, so calls made during the restart gap report
                        // not connected. The 100 ms pause keeps the loop from spinning when
                        // start-up fails immediately.
                        Thread.Sleep(100);
                    }
                    catch (Exception ex)
                    {
                        // Any exception is logged, and the loop goes round again to restart the
                        // child.
                        Log4NetService.NotesToFile($"AI进程守护线程 exception:{ex.Message}");
                    }
                }
            });
        }

        // 关闭正在运行的 AI 服务进程
        private void KillAiProcess()
        {
            try
            {
                // GetProcessesByName expects a name without its extension. A trailing ".exe" is
                // removed; the extPos > 0 test leaves a name that starts with ".exe" untouched.
                string processName = aiProcessName;
                int extPos = processName.LastIndexOf(".exe");
                if (extPos > 0)
                {
                    processName = processName.Remove(extPos);
                }

                // Matches every process with that name on the machine, not only children started
                // by this instance.
                var pros = Process.GetProcessesByName(processName);
                foreach (var pro in pros)
                {
                    try
                    {
                        // Waiting for the exit before the restart means the old process is gone
                        // before a new one starts. A failure on one process is logged, and the
                        // others are still tried.
                        pro.Kill();
                        pro.WaitForExit();
                        pro.Dispose();
                    }
                    catch (Exception ex)
                    {
                        Log4NetService.NotesToFile($"KillAiProcess exception{ex.Message}");
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile($"KillAiProcess exception{ex.Message}");
            }
        }

        // 获取随机端口【10000，45000】
        public int GetRandomPort()
        {
            // Next has an exclusive upper bound, so ports fall between 10000 and 44999.
            Random random = new Random();
            int randomPort = random.Next(10000, 45000);

            // Draws again while any active TCP listener already holds the port. Only listening
            // sockets are checked.
            while (IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(p => p.Port == randomPort))
            {
                randomPort = random.Next(10000, 45000);
            }
            return randomPort;
        }

        // 启动 AI 服务进程
        private void StartAiProcess(int port, string vendorCode, string vendorKey)
        {
            try
            {
                #region 检查服务是否已关闭
                // Stops a restart that is already under way from launching a new child after
                // UnInit has set the flag.
                if (isStopAIMatch)
                {
                    return;
                }
                #endregion

                // 参数
                string arguments = $"-p {port} -c {vendorCode} -k {vendorKey}";
                // Only the port and vendor code are logged; the key passed with -k is left out of
                // the log.
                Log4NetService.NotesToFile($"yutooaisdk process start arguments【-p {port} -c {vendorCode}】···");

                // Redirecting stderr requires UseShellExecute to be false. WorkingDirectory is not
                // set, so the next log shows it empty and the child starts in this process's
                // current directory.
                ProcessStartInfo processStartInfo = new ProcessStartInfo
                {
                    FileName = workDir + aiProcessName,
                    Arguments = arguments,

                    UseShellExecute = false,                    // 禁用Shell外壳程序运行进程
                    CreateNoWindow = true,                      // 是否在新窗口中启动该进程的值
                    RedirectStandardError = true,              // （必须）重定向错误输出

                    StandardErrorEncoding = Encoding.UTF8
                };
                // Logs the full executable path, which helps when workDir lacks its trailing
                // separator.
                Log4NetService.NotesToFile("yutooaisdk process start FileName=" + processStartInfo.FileName
                                                       + ", WorkingDirectory=" + processStartInfo.WorkingDirectory);

                Process process = new Process();
                process.StartInfo = processStartInfo;

                // A false return is logged and the method ends, so the supervisor restarts after
                // its 100 ms pause.
                if (!process.Start())
                {
                    Log4NetService.NotesToFile("yutooaisdk process start failed, process.Start() == false");
                    return;
                }

                // 添加异步错误输出流接收事件
                process.ErrorDataReceived += new DataReceivedEventHandler((s, e) =>
                {
                    // stderr lines are logged only while supervision is active. At end of stream,
                    // e.Data arrives as null and is logged with an empty suffix.
                    if (isStopAIMatch == false)
                    {
                        Log4NetService.NotesToFile("yutooaisdk process standard error message: " + e.Data);
                    }
                });

                // 监听进程退出
                process.Exited += new EventHandler((s, e) =>
                {
                    if (isStopAIMatch == false)
                    {
                        string errorMessage = process.StandardError.ReadToEnd();
                        if (!string.IsNullOrEmpty(errorMessage))
                        {
                            Console.WriteLine("yutooaisdk process Exited error message：" + errorMessage);
                        }
                    }
                });

                // 启动标准错误输出接收
                process.BeginErrorReadLine();

                // 建立连接
                if (!ConnectGrpcChannel(port))
                {
                    // Close only releases the handle and leaves the child running. The next
                    // supervisor pass kills it by name before trying a new port.
                    process.Close();
                    return;
                }

                Log4NetService.NotesToFile("yutooaisdk process running···");

                // Holds the supervisor thread for the child's whole lifetime. When it returns, the
                // loop clears the client and starts a new child.
                process.WaitForExit();
                // ExitCode can be read here because WaitForExit has returned.
                Log4NetService.NotesToFile($"yutooaisdk process exited, exit code: {process.ExitCode}");
            }
            catch (Exception ex)
            {
                // Covers start failures such as a missing executable; the supervisor loop then
                // tries again.
                Log4NetService.NotesToFile($"yutooaisdk process exited, exception message: {ex}");
            }
        }

        // 和grpc服务建立通讯管道（结果表示是否连接成功）
        public bool ConnectGrpcChannel(int port)
        {
            // Called from the supervisor with the port just given to the child. On any failure it
            // returns false and leaves gRPCClient untouched.
            try
            {
                // Each limit is 1024 × 1024 × 100 = 104 857 600 bytes. This room allows for large
                // payloads such as camera frames and study data archives.
                List<ChannelOption> options = new List<ChannelOption>
                {
                    { new ChannelOption("grpc.max_receive_message_length", 1024 * 1024 * 100) },
                    { new ChannelOption("grpc.max_send_message_length", 1024 * 1024 * 100) },
                };

                // Connects to the loopback address only, in plain text with no credentials.
                Channel channel = new Channel($"127.0.0.1:{port}", ChannelCredentials.Insecure, options);
                // The returned task is not awaited; the loop below reads State directly instead.
                channel.ConnectAsync();

                // 等待连接上gRPC channel，最多等30s
                for (int i = 0; i < 30 * 1000; i += 500)
                {
                    // Thread.Sleep(500)，保证 channelState 有足够时间被赋值
                    channelState = channel.State;
                    if (channelState == ChannelState.Ready)
                    {
                        break;
                    }
                    // i advances by 500 each pass, so State is checked at most 60 times over about
                    // 30 s.
                    Thread.Sleep(500);
                    continue;
                }

                // On timeout the method returns false without creating a client, so gRPCClient
                // keeps whatever value it had, which the supervisor has already cleared.
                if (channelState != ChannelState.Ready)
                {
                    Log4NetService.NotesToFile($"gRPC channel connect failed, channel state [{channel.State}]");
                    return false;
                }
                // Wraps the new channel; from now on the wrappers and the stream task can reach
                // the service.
                gRPCClient = new EvdaRenAiPublic.EvdaRenAiPublicClient(channel);
                // Runs on the supervisor thread, so handlers that touch UI must marshal the call
                // themselves.
                processEvent?.GrpcConnectedEvent?.Invoke();
                return true;
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile($"gRPC channel connect failed, exception message [{ex}]");
                return false;
            }
        }

        #endregion

        #region gRPC 调用
        
        // 重制 grpcClient 通讯
        public void ReSetGrpcClient()
        {
            // Only drops the reference. Code that already holds the old client, such as the stream
            // task's local copy, keeps using it until its calls fail.
            gRPCClient = null;
        }


        /// <summary>
        /// 初始化称实例
        /// </summary>
        public BusunessResult Init()
        {

            // A Success reply sets initFlag, which AiMatchingStream waits on before opening any
            // stream. On failure, the result carries the reply's code and message; on success the
            // code is 0.
            bool success = false;
            string message = "";
            int code = 0;
            Log4NetService.NotesToFile("grpc Init start");
            if (gRPCClient == null)
            {
                return notConnectErr;
            }

            PublicReply stateResult = gRPCClient.Init(new EmptyRequest());
            if (null != stateResult && stateResult.Code == ReplyCodeType.Success)
            {
                success = true;
                initFlag = true;
            }
            else
            {
                // Casts the reply's enum code to int for BusunessResult.
                code = (int)stateResult.Code;
                message = stateResult.Msg;
            }
            Log4NetService.NotesToFile("grpc Init end " + stateResult?.ToString());
            return new BusunessResult(success, message, code);
        }


        /// <summary>
        /// 关闭服务
        /// </summary>
        public BusunessResult UnInit()
        {

            // Unlike the other wrappers, this one goes ahead without a client, first stopping the
            // local work and then telling the service to shut down.
            bool success = false;
            string message = "";

            // 终止流
            isStopAIMatch = true;
            // Cancels the stream thread and waits for it, so no stream write overlaps the UnInit
            // call. Setting the flag also stops the supervisor from restarting the child after it
            // exits.
            aiMatchingStreamThreadCancel?.Cancel();
            // Blocks the caller until the stream loop sees the cancellation, which includes any
            // current Take or receive unwinding.
            aiMatchingStreamThread?.Wait();

            Log4NetService.NotesToFile("grpc UnInit start");
            if (gRPCClient != null)
            {
                PublicReply stateResult = gRPCClient.UnInit(new EmptyRequest());
                if (null != stateResult && stateResult.Code == ReplyCodeType.Success)
                {
                    success = true;
                }
                else
                {
                    message = stateResult.Msg;
                }
                Log4NetService.NotesToFile("grpc UnInit end " + stateResult?.ToString());
                // The client is dropped after the UnInit call whether or not the reply was
                // Success.
                ReSetGrpcClient();
            }

            return new BusunessResult(success, message);
        }


        /// <summary>
        /// 读取设备信息
        /// </summary>
        public BusunessResult GetDeviceInfo()
        {

            // On Success, the fields are copied into a YOYOAISDKInfo that is returned as the
            // result data. On failure, data stays null and the message comes from the reply's
            // Status.
            bool success = false;
            string message = "";
            YOYOAISDKInfo data = null;
            if (gRPCClient == null)
            {
                return notConnectErr;
            }

            GetDeviceInfoReply stateResult = gRPCClient.GetDeviceInfo(new EmptyRequest());
            if (null != stateResult)
            {
                // This reply nests its result code inside Status, unlike the PublicReply calls.
                if (stateResult.Status.Code == ReplyCodeType.Success)
                {
                    success = true;
                    data = new YOYOAISDKInfo();
                    data.Code = (int)stateResult.Status.Code;
                    data.ErrorMessage = stateResult.Status.Msg;
                    data.SN = stateResult.DeviceSn;
                    // The CD key and shop details are read from the nested ActivateInfo and
                    // ShopInfo messages.
                    data.CDKey = stateResult.ActivateInfo.CdKey;
                    data.ShopCode = stateResult.ShopCode;
                    data.ShopName = stateResult.ActivateInfo.ShopInfo.Name;
                    data.ShopContact = stateResult.ActivateInfo.ShopInfo.Contact;
                    data.ShopContactPhone = stateResult.ActivateInfo.ShopInfo.Phone;
                }
                else
                {
                    message = stateResult.Status.Msg;
                }
            }
            Log4NetService.NotesToFile("grpc GetDeviceInfo end " + stateResult?.ToString());
            return new BusunessResult(success, message, data);
        }

        /// <summary>
        /// 读取版本信息
        /// </summary>
        public BusunessResult GetVersion()
        {

            // Works the same way as GetDeviceInfo, returning a YOYOAISDKVersionInfo with the five
            // version strings on Success.
            bool success = false;
            string message = "";
            YOYOAISDKVersionInfo data = null;
            if (gRPCClient == null)
            {
                return notConnectErr;
            }

            GetVersionReply stateResult = gRPCClient.GetVersion(new EmptyRequest());
            if (null != stateResult)
            {
                if (stateResult.Status.Code == ReplyCodeType.Success)
                {
                    success = true;
                    data = new YOYOAISDKVersionInfo();
                    data.Code = (int)stateResult.Status.Code;
                    data.ErrorMessage = stateResult.Status.Msg;
                    data.SDKVersion = stateResult.SdkVersion;
                    data.CameraVersion = stateResult.CameraVersion;
                    data.MachineVersion = stateResult.MachineVersion;
                    data.MatchingVersion = stateResult.MatchingVersion;
                    data.IdentifyVersion = stateResult.IdentifyVersion;
                }
                else
                {
                    message = stateResult.Status.Msg;
                }
            }
            Log4NetService.NotesToFile("grpc GetVersion end " + stateResult?.ToString());
            return new BusunessResult(success, message, data);
        }


        /// <summary>
        /// 给SDK同步商品数据
        /// </summary>
        /// <param name="dt">商品DataTable，商品数据表必须有这些列：barcode code name</param>
        /// <param name="resetDemo">是否重置演示机总量，10000</param>
        public BusunessResult PluSync(DataTable dt, bool resetDemo = false)
        {

            // The whole DataTable is turned into one PluSyncRequest before the client is checked,
            // so the rows are walked even when not connected.
            bool success = false;
            string message = "";

            PluSyncRequest request = new PluSyncRequest();

            // The table must have barcode, code and name columns. ToString turns a DBNull cell
            // into an empty string.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string barcode = dt.Rows[i]["barcode"].ToString();
                string code = dt.Rows[i]["code"].ToString();
                string name = dt.Rows[i]["name"].ToString();
                // The code column wins over barcode: code "A12" with barcode "6901" sends "A12",
                // while a blank code sends "6901".
                string plu = string.IsNullOrWhiteSpace(code) ? barcode : code;

                // Rows with a blank name are skipped and never reach the service.
                if (string.IsNullOrWhiteSpace(name?.Trim())) continue;

                PluStatusInfo pluInfo = new PluStatusInfo();
                pluInfo.Plu = new PluInfo { Code = plu, Name = name };
                // Every product is sent unlocked and on sale; this method never sets those flags
                // from the table.
                pluInfo.IsLock = false;
                pluInfo.IsSale = true;


                request.PluList.Add(pluInfo);
            }

            Log4NetService.NotesToFile("grpc PluSync start");

            // Passes resetDemo through unchanged as the request's IsDemo flag.
            request.IsDemo = resetDemo;
            if (gRPCClient == null)
            {
                return notConnectErr;
            }

            // All products go in a single call, which is limited by the channel's 100 MB send
            // limit.
            PublicReply stateResult = gRPCClient.PluSync(request);
            if (null != stateResult && stateResult.Code == ReplyCodeType.Success)
            {
                success = true;
            }
            else
            {
                message = stateResult.Msg;
            }
            Log4NetService.NotesToFile("grpc PluSync end " + stateResult?.ToString());
            return new BusunessResult(success, message);
        }


        /// <summary>
        /// 激活SDK
        /// </summary>
        /// <param name="cdKey">令牌</param>
        /// <param name="shopName">门店名</param>
        /// <param name="shopContact">门店联系人</param>
        /// <param name="contactPhone">联系人电话</param>
        public BusunessResult Activate(string cdKey, string shopName, string shopContact, string contactPhone)
        {

            bool success = false;
            string message = "";

            if (gRPCClient == null)
            {
                return notConnectErr;
            }

            // The four arguments are placed into nested ActivateInfo and ShopBaseInfo messages
            // without any checks.
            PublicReply stateResult = gRPCClient.Activate(new ActivateRequest
            {
                ActivateInfo = new ActivateInfo
                {
                    CdKey = cdKey,
                    ShopInfo = new ShopBaseInfo
                    {
                        Name = shopName,
                        Contact = shopContact,
                        Phone = contactPhone
                    }
                }
            });

            if (null != stateResult && stateResult.Code == ReplyCodeType.Success)
            {
                success = true;
            }
            else
            {
                message = stateResult.Msg;
            }
            Log4NetService.NotesToFile("grpc Activate end " + stateResult?.ToString());
            return new BusunessResult(success, message);
        }

        /// <summary>
        /// 设置商品AI称重结果（AI打⻩码）
        /// 参数⽅式(markType)⼊参--2商品匹配结果中选择：
        /// 仅传识别ID(identifyID)
        /// 参数⽅式(markType)⼊参--4指定商品码标记
        /// 商品码(pluCode)
        /// 重量(weight)
        /// 单价(price)
        /// 按数(byNumberType)
        /// 金额(amount)
        /// 标签码(barcode)
        /// </summary>
        /// <param name="pluCode">商品编码</param>
        /// <param name="weight">重量（g）</param>
        /// <param name="price">单价 单位（分/斤 （如果是按数金额就是分/个））</param>
        /// <param name="byNumberType">按数类型：0-按斤，1-按数</param>
        /// <param name="amount">总金额（单位分）</param>
        /// <param name="barcode">标签码 （可空）</param>
        public BusunessResult AiMark(string pluCode, bool isMarkByAI, int weight, int price, int byNumberType, int amount, string barcode, bool writeLog, long identifyID)
        {

            // Sends the result of one weighing, tied to identifyID, which comes from an earlier
            // matching reply or StudyModeMatching.
            bool success = false;
            string message = "";

            if (gRPCClient == null)
            {
                return notConnectErr;
            }

            // isMarkByAI true sends AiMark, and false sends RegexSearchMark. The log text below
            // shows these as modes 2 and 4.
            PublicReply stateResult = gRPCClient.AiMark(new AiMarkRequest
            {
                MarkType = isMarkByAI ? MarkType.AiMark : MarkType.RegexSearchMark,
                PluSaleInfo = new PluSaleInfo
                {
                    Sales = weight,// 如果用户需要称商品A, 那么就传商品A称的的重量；如果用户需要称商品A,B,C 那么就传商品A,B,C重新的的和；如果传0，标记为无有效重量
                    PriceUnit = byNumberType == 1 ? PriceUnitType.PricePerPiece : PriceUnitType.PricePerKg,
                    SalePrice = price,
                    Price = price,
                    Amount = amount,
                    BarCode = barcode
                },
                Plu = new PluInfo { Code = pluCode },
                IdentifyID = identifyID
            });

            if (null != stateResult && stateResult.Code == ReplyCodeType.Success)
            {
                success = true;
            }
            else
            {
                message = stateResult.Msg;
            }
            // Logged only when writeLog is set, so high-volume marking can run without logging.
            if (writeLog) Log4NetService.NotesToFile("grpc AiMark end pluCode=" + pluCode + ", 标记⽅式=" + (isMarkByAI ? "2结果中选择" : "4搜索标记") + stateResult?.ToString());
            return new BusunessResult(success, message);
        }


        /// <summary>
        /// 加入AI识别请求
        /// </summary>
        /// <param name="weight">重量（g）</param>
        /// <param name="matchingType">识别类型</param>
        /// <param name="stable">重量是否稳定：1-稳定</param>
        public void AiMatchingRequest(int weight, int matchingType, int stable)
        {
            // Only queues the request; the stream thread sends it later. Any exception from the
            // queue is logged and swallowed.
            try
            {
                // The queue is null until AIMatchStart runs, so earlier requests are dropped
                // without notice. MaxNum is fixed at 5. stable 1 maps to Stable and anything else
                // to Unstable; matchingType 1 maps to Force and anything else to Normal.
                aiMatchingReqQueue?.Add(new AiMatchingRequest
                {
                    MaxNum = 5,
                    Weight = weight,
                    Stable = stable == 1 ? WeightStatusType.Stable : WeightStatusType.Unstable,
                    MatchType = matchingType == 1 ? MatchingType.Force : MatchingType.Normal
                });
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("ai AiMatchingRequest Exception:" + ex.Message);
            }
        }


        /// <summary>
        /// 开启AI识别
        /// </summary>
        public void AIMatchStart(YOYOAIDelegateFunc delegateFunc, bool writeLog)
        {
            // Sets the same flag RunProcess uses, so supervision is also marked active.
            isStopAIMatch = false;
            WriteLog = writeLog;
            // A new queue each time. Requests left in the previous queue are not carried over,
            // because the restarted stream thread reads only the new one.
            aiMatchingReqQueue = new BlockingCollection<AiMatchingRequest>();
            // The callback always returns true, so a reply never closes the stream from this side.
            // Replies are dropped when Status is missing or not Success, when the echoed request
            // is missing, or when a Normal request had a weight of 0 or less.
            AiMatchingStream(aiMatchingReqQueue, reply =>
            {
                try
                {
                    if (WriteLog) Log4NetService.NotesToFile("ai matching resp " + reply?.ToString());

                    if (reply == null || reply.Status == null)
                    {
                        return true;
                    }
                    if (reply.Status.Code != ReplyCodeType.Success)
                    {
                        return true;
                    }
                    if (reply.AiMatchingRequest == null)
                    {
                        return true;
                    }
                    if (reply.AiMatchingRequest.MatchType == MatchingType.Normal && reply.AiMatchingRequest.Weight <= 0)
                    {
                        return true;
                    }

                    // PluList stays null when the reply has no products, so the delegate must
                    // handle a null list.
                    YOYOAIResult result = new YOYOAIResult { IdentifyID = reply.IdentifyID };
                    if (reply.PluList != null)
                    {
                        foreach (var plu in reply.PluList)
                        {
                            if (result.PluList == null)
                            {
                                result.PluList = new List<YOYOAIItem>();
                            }
                            result.PluList.Add(new YOYOAIItem { PluCode = plu.Code, PluName = plu.Name });
                        }
                    }

                    // Runs on the stream's receive task, not on the caller's thread.
                    delegateFunc?.showAIProductDelegate?.Invoke(result);
                }
                catch (Exception ex)
                {
                    Log4NetService.NotesToFile(ex.Message);
                }
                return true;
            });
        }


        /// <summary>
        /// 开启AI识别（流式）线程
        /// </summary>
        public PublicReply AiMatchingStream(BlockingCollection<AiMatchingRequest> requestQueue, AiMatchingReplyFunc replyFunc)
        {
            // Returns Success at once when both arguments are given. The stream actually starts
            // later, on a pool task, once Init has succeeded.
            if (requestQueue == null || replyFunc == null)
            {
                return paramEmptyErr;
            }

            Task.Run(() =>
            {
                // 等待初始化完成
                while (!initFlag)
                {
                    // Polls every 100 ms with no time limit, so nothing starts until a successful
                    // Init sets initFlag.
                    Thread.Sleep(100);
                }

                // Serialises the replacement of the stream thread, so two quick starts cannot both
                // create one. WaitOne and ReleaseMutex run on the same thread, as a Mutex
                // requires.
                aiMatchingStreamThreadMutex.WaitOne();
                try
                {
                    // 先结束已开启的识别线程
                    aiMatchingStreamThreadCancel?.Cancel();
                    // Waits for the old loop to finish before starting the new one, so at most one
                    // stream loop reads the queues at a time.
                    aiMatchingStreamThread?.Wait();
                    aiMatchingStreamThread = AiMatchingStreamThread(requestQueue, replyFunc);
                }
                catch (Exception ex)
                {
                    Log4NetService.NotesToFile(ex.Message);
                }
                finally
                {
                    aiMatchingStreamThreadMutex.ReleaseMutex();
                }
            });

            return new PublicReply { Code = ReplyCodeType.Success, Msg = "启动AI识别（流式）线程成功" };
        }


        // AI识别（流式）线程
        // 从请求消息队列获取请求，以流式通信发送服务端、接收回复，调用 replyFunc，重新创建流式通讯管道
        Task AiMatchingStreamThread(BlockingCollection<AiMatchingRequest> requestQueue, AiMatchingReplyFunc replyFunc)
        {
            // The token source is replaced before the new task starts, so a Cancel issued just
            // after start-up reaches the new thread.
            aiMatchingStreamThreadCancel = new CancellationTokenSource();
            // The outer loop opens a new duplex stream each time the previous one ends, until the
            // thread's token is cancelled.
            return Task.Run(() =>
            {
                // Reads the field on every pass, so it always uses the source that
                // AiMatchingStreamThread stored for this run.
                while (!aiMatchingStreamThreadCancel.IsCancellationRequested)
                {
                    try
                    {
                        // A local copy, so a concurrent ReSetGrpcClient cannot null the client
                        // partway through setting up the stream.
                        var client = gRPCClient;
                        if (client == null)
                        {
                            Log4NetService.NotesToFile(notConnectErr.Message);
                            // While not connected, the loop retries every 1.5 s and logs each
                            // attempt.
                            Thread.Sleep(1500);
                            continue;
                        }

                        // Cancelling the outer token ends this stream as well. Either half can
                        // cancel the linked token alone, which ends only the current stream and
                        // makes the outer loop reopen it.
                        var internalCancel = CancellationTokenSource.CreateLinkedTokenSource(aiMatchingStreamThreadCancel.Token);
                        // Opens the stream with no headers or deadline, using the linked token.
                        var stream = client.AiMatchingStream(null, null, internalCancel.Token);

                        // 回传线程，stream 被外部强制关闭会产生异常，用于处理这个异常
                        Task.Run(async () =>
                        {
                            try
                            {
                                // Ends when the server completes the stream or the token is
                                // cancelled. A false return from replyFunc cancels the whole
                                // thread, not just this stream.
                                while (await stream.ResponseStream.MoveNext(internalCancel.Token) && replyFunc != null)
                                {
                                    if (!replyFunc(stream.ResponseStream.Current))
                                    {
                                        aiMatchingStreamThreadCancel?.Cancel();
                                        break;
                                    }
                                }
                            }
                            catch (RpcException ex)
                            {
                                // A Cancelled status is the normal result of this side cancelling
                                // the token, so it is not logged.
                                if (!ex.StatusCode.Equals(StatusCode.Cancelled))
                                {
                                    Log4NetService.NotesToFile(ex.Status.Detail);
                                }
                            }
                            catch (Exception ex)
                            {
                                Log4NetService.NotesToFile(ex.Message);
                            }
                            finally
                            {
                                // Ending the receive side for any reason cancels the linked token.
                                // This wakes the send loop's Take, so the stream is torn down and
                                // reopened.
                                internalCancel?.Cancel();
                            }

                        });

                        // 发送线程，requestQueue 被置 CompleteAdding ，产生异常，用于处理这个异常
                        try
                        {
                            while (!internalCancel.IsCancellationRequested)
                            {
                                // Blocks until a request is queued or the linked token is
                                // cancelled. Cancellation throws OperationCanceledException, which
                                // is caught below as the expected way out.
                                AiMatchingRequest request = requestQueue.Take(internalCancel.Token);
                                // Each write is waited on before the next Take, because a gRPC
                                // stream accepts only one pending write at a time.
                                stream.RequestStream.WriteAsync(request).Wait();
                            }
                        }
                        catch (OperationCanceledException) { }    // 预期结果
                        catch (Exception ex)
                        {
                            Log4NetService.NotesToFile(ex.Message);
                        }
                        finally
                        {
                            // Ending the send side cancels the receive side too, so the two halves
                            // always stop together.
                            internalCancel?.Cancel();
                        }

                        // Requests still waiting in the queue are not lost; the next stream opened
                        // by the outer loop sends them.
                        stream.Dispose();

                        // Logs a reopen only when the stream ended without the thread being
                        // cancelled.
                        if (!aiMatchingStreamThreadCancel.IsCancellationRequested)
                        {
                            Log4NetService.NotesToFile("AI识别流重新打开");
                        }
                    }
                    catch (Exception ex)
                    {
                        Log4NetService.NotesToFile(ex.Message);

                        if (!aiMatchingStreamThreadCancel.IsCancellationRequested)
                        {
                            Log4NetService.NotesToFile("AI识别（流式）线程重新启动");
                        }
                    }
                }

                Log4NetService.NotesToFile("AI识别（流式）线程结束");
            });
        }


        // AiMatchingStream 开启流式通讯回调委托
        public delegate bool AiMatchingReplyFunc(AiMatchingReply reply);

        #region AiMatchingStreamThread 所需变量
        /// <summary>
        /// Static, so it is shared by every instance of this class in the process.
        /// </summary>
        private static readonly System.Threading.Mutex aiMatchingStreamThreadMutex = new System.Threading.Mutex();

        AsyncDuplexStreamingCall<AiMatchingRequest, AiMatchingReply> aiMatchingCall;
        /// <summary>
        /// Replaced each time AiMatchingStreamThread starts. AiMatchingStream and UnInit cancel it
        /// through this field.
        /// </summary>
        CancellationTokenSource aiMatchingStreamThreadCancel;
        /// <summary>
        /// The running stream loop; UnInit and AiMatchingStream wait on it before going on.
        /// </summary>
        Task aiMatchingStreamThread;

        // AI请求（流式） 请求队列
        BlockingCollection<AiMatchingRequest> aiMatchingReqQueue;

        #endregion

        #region AiMatchingStream 相关

        /// <summary>
        /// Sends corrected products for an earlier identifyID. Each product is sent by its code, or
        /// by its barcode when the code is blank. The list is walked before the client is checked.
        /// </summary>
        public BusunessResult CorrectStudyData(List<t_bi_product_Model> list, long identifyID)
        {

            bool success = false;
            string message = "";

            CorrectStudyDataRequest request = new CorrectStudyDataRequest();
            foreach (var p in list)
            {
                request.PluList.Add(new PluInfo { Code = String.IsNullOrWhiteSpace(p.code) ? p.barcode : p.code });
            }

            request.IdentifyID = identifyID;	// 识别ID

            if (gRPCClient == null)
            {
                return notConnectErr;
            }

            PublicReply stateResult = gRPCClient.CorrectStudyData(request);
            if (null != stateResult && stateResult.Code == ReplyCodeType.Success)
            {
                success = true;
            }
            else
            {
                message = stateResult.Msg;
            }
            Log4NetService.NotesToFile("grpc CorrectStudyData end " + stateResult?.ToString());
            return new BusunessResult(success, message);
        }

        #endregion


        #region GetCameraStream 视频流 已废弃
        /// <summary>
        /// Opens the frame stream first and then shows the window modally. ShowDialog blocks the
        /// caller until the window is closed.
        /// </summary>
        public void GetCameraStream(uint fps = 10)
        {
            // This async void method returns at its first await, so the stream is already open by
            // the time the window is created.
            GetCameraStream2(fps);
            if (showCameraArea != null)
            {
                showCameraArea = null;
            }
            // The window receives this instance, and frames are delivered to it through
            // RefreshArea.
            showCameraArea = new WinShowCameraArea(this);
            showCameraArea.ShowDialog();
            Log4NetService.NotesToFile($"evdaren grpc showCameraArea.Show");
        }

        // android、node c++推荐使用
        // GetCameraStream相机流回调
        public async void GetCameraStream2(uint fps)
        {
            isCameraStreamCancel = false;
            var request = new GetCameraStreamRequest { Fps = fps };
            CancellationTokenSource ctx = new CancellationTokenSource();
            CancellationToken cancellationToken = ctx.Token;
            // Without a client, it returns quietly and opens no stream.
            if (gRPCClient != null)
            {
                AsyncServerStreamingCall<GetCameraStreamReply> call = gRPCClient.GetCameraStream(request, null, null, cancellationToken);
                try
                {
                    // MoveNext is given no token, so the stop flag is checked only after each
                    // frame arrives.
                    while (await call.ResponseStream.MoveNext())   // 接收消息
                    {
                        if (true == isCameraStreamCancel)
                        {
                            // Cancelling the token and disposing the call ends the server stream.
                            ctx.Cancel();
                            call.Dispose();
                            call = null;
                            break;
                        }

                        var replay = call.ResponseStream.Current;
                        var code = replay.Status.Code;
                        var img = replay.ImgData;
                        // Frames with a failure code or empty image data are skipped.
                        if (code == ReplyCodeType.Success && img.Length > 0)
                        {
                            showCameraArea?.RefreshArea(img.ToByteArray());
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log4NetService.NotesToFile($"grpc GetCameraStream ex:{ex}");
                }
            }
        }
        /// <summary>
        /// Stops both GetCameraStream2 and GetCameraStreamStudy, but only once each receives its
        /// next frame.
        /// </summary>
        public void CloseCameraStream()
        {
            isCameraStreamCancel = true;
        }

        #endregion


        #region GetCameraArea 已废弃
        /// <summary>
        /// On Success, returns the four corner coordinates and the total width and height as a
        /// YOYOAICameraAreaInfo.
        /// </summary>
        public BusunessResult GetCameraArea()
        {

            bool success = false;
            string message = "";
            YOYOAICameraAreaInfo data = null;
            if (gRPCClient == null)
            {
                return notConnectErr;
            }
            GetCameraAreaReply stateResult = gRPCClient.GetCameraArea(new EmptyRequest());
            if (null != stateResult && stateResult.Status.Code == ReplyCodeType.Success)
            {
                success = true;
                data = new YOYOAICameraAreaInfo
                {
                    leftTopX = stateResult.CameraAreaInfo.LeftTopX,
                    leftTopY = stateResult.CameraAreaInfo.LeftTopY,
                    rightTopX = stateResult.CameraAreaInfo.RightTopX,
                    rightTopY = stateResult.CameraAreaInfo.RightTopY,
                    leftBottomX = stateResult.CameraAreaInfo.LeftBottomX,
                    leftBottomY = stateResult.CameraAreaInfo.LeftBottomY,
                    rightBottomX = stateResult.CameraAreaInfo.RightBottomX,
                    rightBottomY = stateResult.CameraAreaInfo.RightBottomY,
                    totalHeight = stateResult.TotalHeight,
                    totalWidth = stateResult.TotalWidth,
                };
            }
            else
            {
                message = stateResult.Status.Msg;
            }
            Log4NetService.NotesToFile($"evdaren grpc GetCameraArea {stateResult?.ToString()}");
            return new BusunessResult(success, message, data);
        }

        public BusunessResult SetCameraArea(YOYOAICameraAreaInfo info)
        {

            bool success = false;
            string message = "";

            // Only the eight corner values are sent; the total width and height are not part of
            // the request.
            SetCameraAreaRequest request = new SetCameraAreaRequest
            {
                CameraAreaInfo = new CameraAreaInfo
                {
                    LeftTopX = info.leftTopX,
                    LeftTopY = info.leftTopY,
                    RightTopX = info.rightTopX,
                    RightTopY = info.rightTopY,
                    LeftBottomX = info.leftBottomX,
                    LeftBottomY = info.leftBottomY,
                    RightBottomX = info.rightBottomX,
                    RightBottomY = info.rightBottomY
                }
            };
            // The request is logged before the client check, so it shows up even when not
            // connected.
            Log4NetService.NotesToFile($"evdaren grpc SetCameraArea request{request?.ToString()}");
            if (gRPCClient == null)
            {
                return notConnectErr;
            }
            PublicReply stateResult = gRPCClient.SetCameraArea(request);
            if (null != stateResult && stateResult.Code == ReplyCodeType.Success)
            {
                success = true;
            }
            else
            {
                message = stateResult.Msg;
            }
            Log4NetService.NotesToFile($"evdaren grpc SetCameraArea {stateResult?.ToString()}");
            return new BusunessResult(success, message);
        }

        #endregion

        #region GetCameraStreamStudy 视频流【学习模式】

        /// <summary>
        /// 学习模式/本地推理生成识别码
        /// </summary>
        public BusunessResult StudyModeMatching()
        {

            // The returned identifyID is the handle that StudyModeMark, AiMark and
            // CorrectStudyData use to refer to this capture; it is 0 on failure.
            bool success = false;
            string message = "";

            long identifyID = 0;
            Log4NetService.NotesToFile($"grpc StudyModeMatching start");
            if (gRPCClient == null)
            {
                return notConnectErr;
            }

            StudyModeMatchingReply stateResult = gRPCClient.StudyModeMatching(new EmptyRequest());
            if (null != stateResult && stateResult.Status.Code == ReplyCodeType.Success)
            {
                success = true;
                identifyID = stateResult.IdentifyID;
            }
            else
            {
                message = stateResult.Status.Msg;
            }
            Log4NetService.NotesToFile($"grpc StudyModeMatching end {identifyID}");
            return new BusunessResult(success, message, identifyID);
        }

        /// <summary>
        /// Streams frames at a fixed 10 fps to showAIStudyImgDelegate until CloseCameraStream is
        /// called or the stream fails.
        /// </summary>
        public async void GetCameraStreamStudy(YOYOAIDelegateFunc delegateFunc)
        {
            isCameraStreamCancel = false;
            uint fps = 10;
            var request = new GetCameraStreamRequest { Fps = fps };
            CancellationTokenSource ctx = new CancellationTokenSource();
            CancellationToken cancellationToken = ctx.Token;
            if (gRPCClient == null)
            {
                Log4NetService.NotesToFile($"通信管道未建立");
                return;
            }
            AsyncServerStreamingCall<GetCameraStreamReply> call = gRPCClient.GetCameraStream(request, null, null, cancellationToken);
            try
            {
                while (await call.ResponseStream.MoveNext())   // 接收消息
                {
                    if (true == isCameraStreamCancel)
                    {
                        ctx.Cancel();
                        call.Dispose();
                        break;
                    }

                    var replay = call.ResponseStream.Current;
                    var code = replay.Status.Code;
                    var img = replay.ImgData;
                    // Frames are skipped when the code is not Success, the image is empty, or no
                    // study image delegate is set.
                    if (code == ReplyCodeType.Success && img.Length > 0 && null != delegateFunc && null != delegateFunc.showAIStudyImgDelegate)
                    {
                        try
                        {
                            // Exceptions from the delegate are swallowed, so one bad frame does
                            // not end the stream.
                            delegateFunc.showAIStudyImgDelegate(img.ToByteArray());
                        }
                        catch { }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile($"grpc StudyGetCameraStream ex:{ex}");
            }
        }

        #endregion

        #region RemovePluStudyData 取消商品学习数据
        /// <summary>
        /// 取消商品学习数据
        /// </summary>
        /// <param name="model">商品</param>
        public BusunessResult RemovePluStudyData(t_bi_product_Model model)
        {

            // Removes learned data for one product, sent by code or by barcode when code is blank.
            // The result data is always 0.
            bool success = false;
            string message = "";

            long identifyID = 0;
            Log4NetService.NotesToFile($"grpc RemovePluStudyData start【{model?.barcode}】");

            var request = new RemovePluStudyDataRequest();
            request.PluList.Add(new PluInfo { Code = String.IsNullOrWhiteSpace(model.code) ? model.barcode : model.code, Name = model.name });

            if (gRPCClient == null)
            {
                return notConnectErr;
            }

            PublicReply stateResult = gRPCClient.RemovePluStudyData(request);
            if (null != stateResult && stateResult.Code == ReplyCodeType.Success)
            {
                success = true;
            }
            else
            {
                message = stateResult.Msg;
            }
            Log4NetService.NotesToFile($"grpc RemovePluStudyData end {stateResult?.ToString()}");
            return new BusunessResult(success, message, identifyID);
        }

        #endregion

        #region StudyModeMark 学习模式商品标记
        /// <summary>
        /// 学习模式商品标记
        /// </summary>
        /// <param name="identifyIDList"> 识别ID</param>
        /// <param name="model">商品</param>
        public BusunessResult StudyModeMark(List<long> identifyIDList, t_bi_product_Model model, int weight)
        {

            // Labels one or more captured identify IDs as this product, together with the weight
            // and the computed sale values.
            bool success = false;
            string message = "";

            var request = new StudyModeMarkRequest();
            request.IdentifyIDList.AddRange(identifyIDList);
            request.Plu = new PluInfo { Code = String.IsNullOrWhiteSpace(model.code) ? model.barcode : model.code, Name = model.name };
            request.PluSaleInfo = new PluSaleInfo
            {
                Sales = weight,
                PriceUnit = model.pricetype == 3 ? PriceUnitType.PricePerPiece : PriceUnitType.PricePerKg,
                Price = (int)(model.sellprice * 100),
                SalePrice = (int)(model.sellprice * 100),
                Amount = (int)(Math.Round(weight / 1000m * model.sellprice, 2) * 100),
                BarCode = model.barcode,
            };
            Log4NetService.NotesToFile($"grpc StudyModeMark start【{request?.ToString()}】");

            if (gRPCClient == null)
            {
                return notConnectErr;
            }

            PublicReply stateResult = gRPCClient.StudyModeMark(request);
            if (null != stateResult && stateResult.Code == ReplyCodeType.Success)
            {
                success = true;
            }
            else
            {
                message = stateResult.Msg;
            }
            Log4NetService.NotesToFile($"grpc StudyModeMark end {stateResult?.ToString()}");
            return new BusunessResult(success, message);
        }
        #endregion

        #region GetStudyData 获取学习模型
        /// <summary>
        /// 获取学习模型
        /// </summary>
        public string GetStudyData(sys_store_Model storeInfo, string machno)
        {
            // Returns the path of the saved archive. It returns an empty string when not
            // connected, when the reply is null, or when the reply is not a Success with data.
            string path = "";
            string msg = "";

            Log4NetService.NotesToFile($"grpc GetStudyData start");
            if (gRPCClient == null)
            {
                Log4NetService.NotesToFile($"grpc GetStudyData 失败，通信管道未建立");
                return "";
            }
            GetStudyDataReply stateResult = gRPCClient.GetStudyData(new EmptyRequest());
            if (null == stateResult)
            {
                return "";
            }
            if (stateResult.Status.Code == ReplyCodeType.Success && stateResult.StudyData != null)
            {
                // 保存到文件夹
                byte[] data = stateResult.StudyData.ToByteArray();

                // 确保 AIStudyData 存在
                string saveDir = AppDomain.CurrentDomain.BaseDirectory + $"AIStudyData\\";
                // The whole AIStudyData folder is deleted before writing, so only the newest
                // archive is kept. Delete errors are ignored.
                if (Directory.Exists(saveDir))
                {
                    try
                    {
                        Directory.Delete(saveDir, true);
                    }
                    catch { }
                }
                Directory.CreateDirectory(saveDir);

                // The file name is built from the store account, store code and machno, for
                // example "acc_01_M1.zip".
                string fileName = $"{saveDir}{storeInfo.account}_{storeInfo.code}_{machno}.zip";
                FileStream fs = new FileStream(fileName, FileMode.OpenOrCreate);
                BinaryWriter bw = new BinaryWriter(fs);
                // Writes all the reply bytes in one call; the writer and stream are closed right
                // after.
                bw.Write(data, 0, data.Length);
                bw.Close();
                fs.Close();
                path = fileName;
            }
            // The service message is logged even when nothing was saved.
            msg = stateResult.Status.Msg;
            Log4NetService.NotesToFile($"grpc GetStudyData end {msg}");
            return path;
        }

        /// <summary>
        /// 上传学习模型
        /// </summary>
        public BusunessResult SetStudyData(byte[] bytes)
        {

            bool success = false;
            string message = "";

            Log4NetService.NotesToFile($"grpc SetStudyData start");
            // Always uses Insert mode. ByteString.CopyFrom copies the array, so the caller may
            // reuse bytes afterwards.
            var request = new SetStudyDataRequest
            {
                Mode = SetStudyModeType.Insert,
                StudyData = Google.Protobuf.ByteString.CopyFrom(bytes)
            };

            if (gRPCClient == null)
            {
                return notConnectErr;
            }
            // The payload is limited by the channel's 100 MB send limit.
            PublicReply stateResult = gRPCClient.SetStudyData(request);
            if (null != stateResult && stateResult.Code == ReplyCodeType.Success)
            {
                success = true;
            }
            else
            {
                message = stateResult.Msg;
            }
            Log4NetService.NotesToFile($"grpc SetStudyData end {stateResult?.ToString()}");
            return new BusunessResult(success, message);
        }

        #endregion

        #endregion
    }





}
