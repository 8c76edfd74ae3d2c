/*
 * Wraps a native library that runs ABCP calls asynchronously and reports back through callbacks.
 * It also downloads, checks and installs that library's deployer, and builds the JSON used to
 * start its cashier service. Each async call takes the next seed id from a shared counter and,
 * while holding msLockObj, stores the caller's delegates under that id in a static map. It then
 * passes the id and the fixed static handlers to msAbcpNative. When the native side reports back,
 * OnAbcpString, OnAbcpProcess or OnAbcpFinish looks up the id and forwards the values; the string
 * and finish handlers also remove the entry, so each id gets one final result. SetupDeployer runs
 * the installer only when the file that DownloadingDeployer saves has the MD5 in INSTALL_FILE_MD5.
 */
using Models.DtoModels.ALiModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace ComBusinessLayer.BaseBusiness.ALiAbcpBusiness
{
    public class AbcpInvoke
    {
        /// <summary>
        /// Alibaba Best Connect Platform(ABCP 极简安装-v5.6.12.12.13
        /// </summary>
        public static readonly string BPAAS_SIGN = "YOUR_BPAAS_SIGN";
        /// <summary>
        /// Passed to the installer as its second argument in SetupDeployer, and sent as
        /// saasInfo.appID by GetAbcpInstructionParameter.
        /// </summary>
        public static readonly string APPID = "YOUR_APP_ID";
        public static readonly string ABCP_APP_VERSION = "1.0.0.0";
        
        /// <summary>
        /// 安装路径
        /// </summary>
        public static readonly string ABCP_FILE_PATH = @"C:\opt\ant-abcp\";
        /// <summary>
        /// 安装路径
        /// </summary>
        public static readonly string IOT_FILE_PATH = @"C:\opt\pos\";
        /// <summary>
        /// 安装程序Md5
        /// </summary>
        public static readonly string INSTALL_FILE_MD5 = "a4e7024449ce06a776c08debd5e9921b";
        /// <summary>
        /// 部署地址
        /// </summary>
        public static readonly string DEPLOYER_DOWNLOADING_URL = "https://mdn.alipayobjects.com/biometric_face/afts/file/A*S3JwToC1lxsAAAAAAAAAAAAAAbowAQ/abcp-6.4.105.1.exe";
        /// <summary>
        /// 部署文件保存路径
        /// </summary>
        public static readonly string DEPLOYER_DOWNLOADING_PATH = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"adcp_release.exe");

        public static readonly string ABCPBPaaSCashier = "BPaaSCashier";

        /// <summary>
        /// Leaves null properties out when serializing, so optional fields that
        /// GetAbcpInstructionParameter does not set, such as goods and cashierType, do not appear
        /// in the JSON at all.
        /// </summary>
        private static readonly JsonSerializerSettings jsonSerializerSettings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
        };


        // ZIM 初始化回调
        public delegate void CallbackString(string result);
        // 动态库调用 (process finish)回调
        public delegate void CallbackResponse(int code, string subCode, string subMsg, string result);

        /// <summary>
        /// Next seed id, starting at 256; it is read and incremented only inside msLockObj, so
        /// concurrent calls get distinct ids to key the two callback maps.
        /// </summary>
        private static int msSeedId = 0x0100;
        /// <summary>
        /// Guards the seed counter and both callback maps; every read or write of them in this
        /// class takes this lock.
        /// </summary>
        private static object msLockObj = new object();

        /// <summary>
        /// Pending ZimIdInitTest callbacks by seed id; OnAbcpString removes an entry when it
        /// delivers the result.
        /// </summary>
        private static Dictionary<int, CallbackString> msMapAbcpString = new Dictionary<int, CallbackString>();
        /// <summary>
        /// Pending process/finish pairs by seed id; an entry stays through any number of process
        /// reports and is removed on finish.
        /// </summary>
        private static Dictionary<int, ABCPCallback> msMapAbcpCallback = new Dictionary<int, ABCPCallback>();

        private static AbcpNative msAbcpNative = new AbcpNative();
        /// <summary>
        /// The same delegate instances go to the native wrapper on every call, and these static
        /// fields keep them referenced for the life of the class instead of creating a new delegate
        /// per call.
        /// </summary>
        private static AbcpNative.CallbackAbcpResponse msOnNativeProcess = OnAbcpProcess;
        private static AbcpNative.CallbackAbcpResponse msOnNativeFinish = OnAbcpFinish;
        private static AbcpNative.CallbackAbcpString msOnNativeAbcpstring = OnAbcpString;

        // 初始化 回调
        public static void OnAbcpString(int seedId, string result)
        {
            CallbackString cb = null;
            // Lookup and removal happen together under the lock, so a second report for the same
            // id finds nothing and is dropped.
            lock (msLockObj)
            {
                if (msMapAbcpString.ContainsKey(seedId))
                {
                    cb = msMapAbcpString[seedId];
                    msMapAbcpString.Remove(seedId);
                }
            }
            // The callback runs after the lock is released, so caller code never runs while other
            // threads are waiting on msLockObj.
            if (cb != null)
            {
                cb(result);
            }
        }
        // 执行业务能力结果
        public static void AbcpZimIdInitTest(string metainfo, string smileType, string smileFlag, CallbackString callback)
        {
            int seedId = 0;
            // The callback is registered before the native call, so a result that arrives at once,
            // even on another thread, already finds its entry.
            lock (msLockObj)
            {
                seedId = msSeedId++;
                msMapAbcpString[seedId] = callback;
            }
            msAbcpNative.ZimIdInitTest(seedId, metainfo, smileType, smileFlag, msOnNativeAbcpstring);
        }

        // 回调
        public static void OnAbcpProcess(int seedId, 
            int code, [MarshalAs(UnmanagedType.LPStr)] string subCode, [MarshalAs(UnmanagedType.LPStr)] string subMsg, [MarshalAs(UnmanagedType.LPStr)] string result)
        {
            // A default struct has both delegates null, so an unknown seed id leads to no call.
            ABCPCallback cb = new ABCPCallback();
            cb.process = null;
            lock (msLockObj)
            {
                // The entry is not removed here because progress can be reported many times before
                // finish.
                if (msMapAbcpCallback.ContainsKey(seedId))
                {
                    cb = msMapAbcpCallback[seedId];
                }
            }
            if (cb.process != null)
            {
                cb.process(code, subCode, subMsg, result);
            }
        }
        public static void OnAbcpFinish(int seedId, 
            int code, [MarshalAs(UnmanagedType.LPStr)] string subCode, [MarshalAs(UnmanagedType.LPStr)] string subMsg, [MarshalAs(UnmanagedType.LPStr)] string result)
        {
            ABCPCallback cb = new ABCPCallback();
            cb.finish = null;
            lock (msLockObj)
            {
                if (msMapAbcpCallback.ContainsKey(seedId))
                {
                    // Finish ends the request, so the entry is removed here; any later report for
                    // this id is ignored.
                    cb = msMapAbcpCallback[seedId];
                    msMapAbcpCallback.Remove(seedId);
                }
            }
            if (cb.finish != null)
            {
                cb.finish(code, subCode, subMsg, result);
            }
        }
       
        // 执行业务能力结果
        public static void SetAPIPathFile(string file)
        {
            msAbcpNative.InitAPIDylib(file);
        }
        public static void AbcpInit(string appId, string appVersion, string json,
            CallbackResponse process,
            CallbackResponse finish)
        {
            int seedId = 0;
            // Both delegates are stored together and either may be null; the matching handler then
            // just skips that delegate.
            ABCPCallback cb = new ABCPCallback { process = process, finish = finish };
            lock (msLockObj)
            {
                seedId = msSeedId++;
                msMapAbcpCallback[seedId] = cb;
            }
            msAbcpNative.BPCallInit(seedId, appId, appVersion, json, msOnNativeProcess, msOnNativeFinish);
        }
        // 获取表单元数据
        public static void AbcpGetMetaInfo(string appId, string json,
            CallbackResponse process,
            CallbackResponse finish)
        {
            int seedId = 0;
            ABCPCallback cb = new ABCPCallback { process = process, finish = finish };
            lock (msLockObj)
            {
                seedId = msSeedId++;
                msMapAbcpCallback[seedId] = cb;
            }
            // Same register-then-call order as AbcpInit, so a quick reply from metadata retrieval
            // still finds its callbacks.
            msAbcpNative.BPGetMetaInfo(seedId, appId, json, msOnNativeProcess, msOnNativeFinish);
        }
        public static void AbcpStartService(string appId, string serviceCode, string json,
            CallbackResponse process,
            CallbackResponse finish)
        {
            int seedId = 0;
            ABCPCallback cb = new ABCPCallback { process = process, finish = finish };
            lock (msLockObj)
            {
                seedId = msSeedId++;
                msMapAbcpCallback[seedId] = cb;
            }
            // Process and finish reports for this service are routed by the seed id taken just
            // above.
            msAbcpNative.BPStartService(seedId, appId, serviceCode, json,
                msOnNativeProcess, msOnNativeFinish);
        }
        public static void AbcpStopService(string appId, string serviceCode, string json,
            CallbackResponse process,
            CallbackResponse finish)
        {
            int seedId = 0;
            ABCPCallback cb = new ABCPCallback { process = process, finish = finish };
            lock (msLockObj)
            {
                seedId = msSeedId++;
                msMapAbcpCallback[seedId] = cb;
            }
            msAbcpNative.BPStopService(seedId, appId, serviceCode, json, msOnNativeProcess, msOnNativeFinish);
        }

        // 方法用来监听事件
        public static void AbcpSubscribeEvent(string appId, string json,
           CallbackResponse process,
           CallbackResponse finish)
        {
            int seedId = 0;
            ABCPCallback cb = new ABCPCallback { process = process, finish = finish };
            lock (msLockObj)
            {
                seedId = msSeedId++;
                msMapAbcpCallback[seedId] = cb;
            }
            // Subscription uses the same seed-id routing; its entry lives until the native side
            // reports finish for this id.
            msAbcpNative.BPSubscribeEvent(seedId, appId, json, msOnNativeProcess, msOnNativeFinish);
        }

        // 方法开取消监听事件   
        public static void AbcpUnsubscribeEvent(string appId, string json,
           CallbackResponse process,
           CallbackResponse finish)
        {
            int seedId = 0;
            ABCPCallback cb = new ABCPCallback { process = process, finish = finish };
            lock (msLockObj)
            {
                seedId = msSeedId++;
                msMapAbcpCallback[seedId] = cb;
            }
            msAbcpNative.BPUnsubscribeEvent(seedId, appId, json, msOnNativeProcess, msOnNativeFinish);
        }

        #region 安装包部署
        /// <summary>
        /// 获取部署是否完成
        /// </summary>
        public static bool GetDeploySuccess()
        {
            // Checks only that both install directories exist, not what they contain.
            return Directory.Exists(ABCP_FILE_PATH) && Directory.Exists(IOT_FILE_PATH);
        }

        /// <summary>
        /// 部署包下载方法
        /// </summary>
        public static bool DownloadingDeployer()
        {
            var downloadingSuccess = false;

            // A file left by an earlier run that has the expected hash is reused, and nothing is
            // downloaded.
            if (CheckFileFull(DEPLOYER_DOWNLOADING_PATH, INSTALL_FILE_MD5))
            {
                downloadingSuccess = true;
                return downloadingSuccess;
            }

            using (WebClient client = new WebClient())
            {
                try
                {
                    // Writes to the fixed path, replacing any file already there, including one
                    // whose hash did not match.
                    client.DownloadFile(DEPLOYER_DOWNLOADING_URL, DEPLOYER_DOWNLOADING_PATH);
                    SeviceLayer.Log4NetService.NotesToFile($"abcp 部署器下载成功");
                    // True means only that the download did not throw; SetupDeployer checks the
                    // hash again before running the file.
                    downloadingSuccess = true;
                }
                catch (Exception ex)
                {
                    // Failures are logged and reported as false; no exception leaves this method.
                    SeviceLayer.Log4NetService.NotesToFile($"下载 abcp 部署器失败，错误信息:{ex.Message}");
                }
            }

            return downloadingSuccess;
        }

        /// <summary>
        /// 开始安装安装包
        /// </summary>
        public static bool SetupDeployer()
        {
            var success = false;

            if (CheckFileFull(DEPLOYER_DOWNLOADING_PATH, INSTALL_FILE_MD5))
            {
                // Runs just the file name, followed by ABCP_FILE_PATH and APPID separated by
                // spaces. The bare name resolves because RunCMDCommand sets the working directory
                // to the application base directory, where the deployer is saved.
                var cmdResult = RunCMDCommand(string.Format(Path.GetFileName(DEPLOYER_DOWNLOADING_PATH) + @" {0} {1}", ABCP_FILE_PATH, APPID));
                // Success depends on the installer's standard output containing the lowercase word
                // "success"; the "error" string that RunCMDCommand returns after an exception
                // never matches.
                success = !string.IsNullOrWhiteSpace(cmdResult) && cmdResult.Contains("success");
            }

            return success;
        }

        ///检测安装包的完整性
        /// <summary>
        /// 校验文件是否完整，可以用校验文件的MD5方法
        /// </summary>
        /// <param name="path"></param>
        /// <param name="md5Str"></param>
        /// <returns></returns>
        public static bool CheckFileFull(string path, string md5Str)
        {
            bool bl = false;
            try
            {
                // A blank path or hash, or a missing file, gives false without any hashing.
                if (!string.IsNullOrWhiteSpace(path) && !string.IsNullOrWhiteSpace(md5Str) && File.Exists(path))
                {
                    using (MD5 crypto = MD5.Create())
                    {
                        using (FileStream fs = File.OpenRead(path))
                        {
                            // The hash bytes become uppercase hex with dashes, e.g. 0A-1B, then
                            // 0a1b. The comparison is case-sensitive, so md5Str must be lowercase
                            // hex to match.
                            bl = BitConverter.ToString(crypto.ComputeHash(fs)).Replace("-", "").ToLower().Equals(md5Str);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors such as a locked or unreadable file give false and are logged instead of
                // thrown.
                bl = false;
                SeviceLayer.Log4NetService.NotesToFile("检验文件完整出现异常，异常信息:" + ex.Message);
            }
            return bl;
        }

        /// <summary>
        /// 运行CMD命令行
        /// </summary>
        /// <param name="cmdCommand">要执行的命令</param>
        private static string RunCMDCommand(string cmdCommand)
        {
            var resultMsg = string.Empty;

            // A blank command returns an empty string without starting a process.
            if (!string.IsNullOrWhiteSpace(cmdCommand))
            {
                try
                {
                    var p = new System.Diagnostics.Process
                    {
                        StartInfo =
                        {
                            FileName = "cmd.exe",
                            Arguments = "/c " + cmdCommand,
                            UseShellExecute = false,
                            RedirectStandardOutput = true,
                            CreateNoWindow = true,
                            WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
                        }
                    };

                    p.Start();
                    // Reading all output before WaitForExit stops the child from blocking on a
                    // full output pipe while this thread waits for it to exit.
                    var result = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    resultMsg = result;
                    SeviceLayer.Log4NetService.NotesToFile($"运行 CMD 命令 {cmdCommand}\r\n输出内容：{result}");
                }
                catch (Exception ex)
                {
                    // A fixed marker for a failed launch, which the caller's "success" check never
                    // accepts.
                    resultMsg = "error";
                    SeviceLayer.Log4NetService.NotesToFile($"运行CMD命令失败，异常信息:{ex.Message}运行命令：{cmdCommand}");
                }
            }

            return resultMsg;
        }
        #endregion



        /// <summary>
        /// 拼接 abcp start parameter
        /// </summary>
        public static string GetAbcpInstructionParameter(int isShow, decimal amount, string orderID, List<AbcpGoodsDto> goodsDtos, int tradeStatus = 3, int cashierType = 0)
        {
            // "pop" is the default and stays for any isShow outside 1 and 2, with amount left at
            // "0.00".
            var parameterDto = new AbcpStartServiceDto()
            {
                operateType = "pop",
            };
            // saasMerchantID and saasVersion come from shared CommBusiness state; saasVersion is
            // its version text followed by "v" and the assembly version.
            var paramsDetail = new AbcpDetailDto
            {
                amount = "0.00",
                saasInfo = new AbcpSaaSInfoDto
                {
                    appID = APPID,
                    orderID = orderID,
                    saasTradeStatus = tradeStatus,
                    saasMerchantID = CommBusiness.systemParam.StoreInfo.account,
                    saasVersion = CommBusiness.GetVerionText() + $"v{CommBusiness.AssemblyVersion}"
                }
            };

            // 0.自由收银 1.等待收银 3.完成收银模式  ;  show 统一收银台 update 更新
            if (isShow > 0 && isShow < 3)
            {
                parameterDto.operateType = isShow == 1 ? "show" : "update";
                // Fixed two decimals in invariant culture, so 12.5 becomes "12.50" whatever the
                // machine's locale.
                paramsDetail.amount = amount.ToString("F2", System.Globalization.CultureInfo.InvariantCulture);
                // goods stays null, and so is left out, when the list is null or empty.
                if (goodsDtos != null && goodsDtos.Count > 0) paramsDetail.goods = goodsDtos;
            }

            if (cashierType == 1)
            {
                // Any other cashierType leaves the field null, so it is left out.
                paramsDetail.cashierType = "customer";
            }

            // The detail is serialized first and stored as a string, so the final JSON carries it
            // as an escaped string inside the outer object, not as a nested object.
            parameterDto.ParamsJson = JsonConvert.SerializeObject(paramsDetail, jsonSerializerSettings);

            return JsonConvert.SerializeObject(parameterDto, jsonSerializerSettings);
        }

        /// <summary>
        /// A struct, so reading it from the dictionary copies the pair, and the handlers use that
        /// copy after the lock is released.
        /// </summary>
        private struct ABCPCallback
        {
            public CallbackResponse process;
            public CallbackResponse finish;
        }
    }
}
