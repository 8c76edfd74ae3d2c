/*
 * Routes AI product-recognition calls to one of six backend service objects and includes a socket
 * client for the BZAI backend. SetAIPlatForm must run first: it maps the AIPosType system
 * parameter to enumAIType, and every dispatch method switches on that value, falling back to a
 * no-op, an empty value or a failure result while it is still None. BZAIService runs a background
 * thread that keeps a TCP connection to the recognition process open. It puts detection replies
 * (CMD "21") into a locked queue that GetDetectResult drains, and it rebuilds OnlineStatusInfo
 * from status replies (CMD "31"). The static class also speaks recognised product names, reports
 * activation status to the server, and stores the last AI sync date as a parameter.
 */
using Models;
using Models.DBModels;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Speech.Synthesis;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Timer = System.Timers.Timer;
namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 百智AI接口业务
    /// </summary>
    public static class BYAIBusiness
    {
        /// <summary>
        /// Selected backend, shared by every dispatch method below. It stays None until
        /// SetAIPlatForm sees a recognised AIPosType.
        /// </summary>
        private static EnumAIType enumAIType = EnumAIType.None;

        /// <summary>
        /// One instance of each backend service is created when the class initialises, whichever
        /// backend is selected later.
        /// </summary>
        public static BZAIService BZAIService = new BZAIService();

        public static CZLAIService CZLAIService = new CZLAIService();
        public static YOYOAISerivce YOYOAISerivce = new YOYOAISerivce();

        public static YOYOAISerivceNew YOYOAISerivceNew = new YOYOAISerivceNew();

        public static ShiFangAIService ShiFangAIService = new ShiFangAIService();

        public static SanQingNiaoAIService SanQingNiaoAIService = new SanQingNiaoAIService();


        /// <summary>
        /// Read by Study, which passes it to the YouTu, YouTuNew and SanQingNiao study calls and
        /// uses it to decide whether to announce the product name by voice.
        /// </summary>
        public static bool ProductByAIClick = false;

        public static bool IsMatching = false;

        public static object Locker = new object();

        /// <summary>
        /// Set to true by Init when the init result succeeds; nothing in this class sets it back to
        /// false.
        /// </summary>
        public static bool InitFlag = false;

        /// <summary>
        /// 是否写日志
        /// </summary>
        static bool writeLog = false;


        /// <summary>
        /// Created lazily by Speak on its first call and then reused for every later announcement.
        /// </summary>
        static SpeechSynthesizer speech = null;

        /// <summary>
        /// Maps AIPosType "1" to "6" onto a backend, for example "3" selects BZAI. Any other value
        /// leaves enumAIType as it was instead of resetting it to None.
        /// </summary>
        public static void SetAIPlatForm()
        {
            var ai = CommBusiness.systemParam.AIPosType;
            switch (ai)
            {
                case "1":
                    enumAIType = EnumAIType.YouTu;
                    break;
                case "2":
                    enumAIType = EnumAIType.CZLAI;
                    break;
                case "3":
                    enumAIType = EnumAIType.BZAI;
                    break;
                case "4":
                    enumAIType = EnumAIType.YouTuNew;
                    break;
                case "5":
                    enumAIType = EnumAIType.ShiFang;
                    break;
                case "6":
                    enumAIType = EnumAIType.SanQingNiao;
                    break;
                default:
                    break;
            }
        }

        public static EnumAIType GetAIPlatForm()
        {
            return enumAIType;
        }

        /// <summary>
        /// 获取AI服务目录
        /// </summary>
        /// <returns></returns>
        public static string GetAIEXEFilePath()
        {
            // YouTu uses its own GetAIFilePath; with no backend selected the path is an empty
            // string.
            switch (enumAIType)
            {
                case EnumAIType.BZAI:
                    return BZAIService.GetAIEXEFilePath(); ;
                case EnumAIType.CZLAI:
                    return CZLAIService.GetAIEXEFilePath();
                case EnumAIType.YouTu:
                    return YOYOAISerivce.GetAIFilePath();
                case EnumAIType.YouTuNew:
                    return YOYOAISerivceNew.GetAIEXEFilePath();
                case EnumAIType.ShiFang:
                    return ShiFangAIService.GetAIEXEFilePath();
                case EnumAIType.SanQingNiao:
                    return SanQingNiaoAIService.GetAIEXEFilePath();
                default:
                    return "";
            }
        }

        /// <summary>
        /// 启动AI服务exe
        /// </summary>
        public static void StartAIExE()
        {
            // Each backend starts differently. YouTu does nothing, YouTuNew runs its AIInit here,
            // and the BZAI branch blocks until the launched exe exits, because
            // BZAIService.StartAIExE waits on the process.
            switch (enumAIType)
            {
                case EnumAIType.BZAI:
                    BZAIService.StartAIExE(); ;
                    break;
                case EnumAIType.CZLAI:
                    CZLAIService.StartAIExE();
                    break;
                case EnumAIType.YouTu:
                    break;
                case EnumAIType.YouTuNew:
                    YOYOAISerivceNew.AIInit();
                    break;
                case EnumAIType.ShiFang:
                    ShiFangAIService.Start();
                    break;
                case EnumAIType.SanQingNiao:
                    SanQingNiaoAIService.StartAIExE();
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// 退出AI服务exe
        /// </summary>
        public static void ExitAIExE()
        {
            // Only BZAI and CZLAI take an action; the other backends fall through and nothing is
            // run.
            switch (enumAIType)
            {
                case EnumAIType.BZAI:
                    BZAIService.ExitAIExE();
                    break;
                case EnumAIType.CZLAI:
                    CZLAIService.ExitAIExE();
                    break;
                case EnumAIType.YouTu:
                    break;
                case EnumAIType.YouTuNew:
                    break;
                case EnumAIType.ShiFang:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 清除AI
        /// </summary>
        public static void ClearAI()
        {
            // Only BZAI has state to clear here: its queue of pending detection replies is
            // emptied.
            switch (enumAIType)
            {
                case EnumAIType.BZAI:
                    BZAIService.DetectResultInit();
                    break;
                case EnumAIType.CZLAI:

                    break;
                case EnumAIType.YouTu:

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 初始化AI
        /// </summary>
        /// <returns>返回提示消息</returns>
        public static BusunessResult Init(string logFlag,YOYOAIDelegateFunc delegateFunc)
        {
            // A null or blank flag keeps the current writeLog value; "1" turns logging on and any
            // other text turns it off.
            if (!string.IsNullOrWhiteSpace(logFlag))
            {
                writeLog = logFlag.Equals("1") ? true : false;
            }

            

            // When AIHighPriorityClass is "1", the whole process is raised to high priority. A
            // failure is only logged, and initialisation carries on.
            if (CommBusiness.systemParam.AIHighPriorityClass == "1")
            {
                //优先级更改为高
                try
                {
                    System.Diagnostics.Process.GetCurrentProcess().PriorityClass = System.Diagnostics.ProcessPriorityClass.High;
                }
                catch (Exception ex)
                {
                    Log4NetService.NotesToFile("ProcessPriorityClass.High异常：" + ex.Message);
                }
            }
            // Only the YouTu branch produces a result object. Every other backend, and None, gets
            // the success result created below, so InitFlag is set unless YouTu reports failure.
            BusunessResult entry = null;
            switch (enumAIType)
            {
                case EnumAIType.BZAI:
                    // For BZAI this reads the address parameter and starts the socket thread; an
                    // exception from it propagates to the caller of Init.
                    BZAIService.Start();
                    break;
                case EnumAIType.YouTu:
                    entry = YOYOAISerivce.AIInit();
                    break;
                case EnumAIType.CZLAI:
                    CZLAIService.AIInit();
                    break;
                case EnumAIType.YouTuNew:
                    // YouTuNew receives the callback and the log flag that was just resolved.
                    YOYOAISerivceNew.AiMatchStart(delegateFunc, writeLog);
                    break;
                case EnumAIType.SanQingNiao:
                    SanQingNiaoAIService.AIInit();
                    break;
                default:
                    break;
            }
            if (entry == null)
                entry = new BusunessResult(true, "");
            if (entry.Success == true)
                InitFlag = true;
            return entry;
        }

        /// <summary>
        /// 记录AI (学习)
        /// 记录条码对应图片
        /// </summary>
        /// <param name="product"></param>
        public static void Study(t_bi_product_Model product)
        {
            // Every backend uses the same gate. Pricetype 4 or 6 always qualifies, and 2 or 3
            // qualifies only when ElecGetWeightCom is "1"; for example, pricetype 2 with
            // ElecGetWeightCom "0" is not sent. ShiFang and SanQingNiao run on a thread-pool task
            // so Study returns without waiting; the other backends are called inline.
            switch (enumAIType)
            {
                case EnumAIType.BZAI:
                    if (product.pricetype == 4 || product.pricetype == 6 || (CommBusiness.sysElecParam.ElecGetWeightCom=="1" && (product.pricetype == 2 || product.pricetype == 3)))
                    {
                        // 称重过的数据才收集
                        BZAIService.Register(product.productid, product.name);
                    }
                    break;
                case EnumAIType.CZLAI:
                    if (product.pricetype == 4 || product.pricetype == 6 || (CommBusiness.sysElecParam.ElecGetWeightCom == "1" && (product.pricetype == 2 || product.pricetype == 3)))
                    {
                        // 称重过的数据才收集
                        CZLAIService.feedback(product);
                    }
                    break;
                case EnumAIType.YouTu:
                    if (product.pricetype == 4 || product.pricetype == 6 || (CommBusiness.sysElecParam.ElecGetWeightCom == "1" && (product.pricetype == 2 || product.pricetype == 3)))
                    {
                        // 称重过的数据才收集
                        YOYOAISerivce.Study(product, ProductByAIClick);
                    }
                    break;
                case EnumAIType.YouTuNew:
                    if (product.pricetype == 4 || product.pricetype == 6 || (CommBusiness.sysElecParam.ElecGetWeightCom == "1" && (product.pricetype == 2 || product.pricetype == 3)))
                    {
                        // 称重过的数据才收集
                        YOYOAISerivceNew.Study(product,ProductByAIClick);
                    }
                    break;
                case EnumAIType.ShiFang:
                    if (product.pricetype == 4 || product.pricetype == 6 || (CommBusiness.sysElecParam.ElecGetWeightCom == "1" && (product.pricetype == 2 || product.pricetype == 3)))
                    {
                        // 称重过的数据才收集
                        Task.Factory.StartNew(() => {
                            ShiFangAIService.feedback(product);
                        });
                    }
                    break;
                case EnumAIType.SanQingNiao:
                    {
                        if (product.pricetype == 4 || product.pricetype == 6 || (CommBusiness.sysElecParam.ElecGetWeightCom == "1" && (product.pricetype == 2 || product.pricetype == 3)))
                        {
                            // 称重过的数据才收集
                            Task.Factory.StartNew(() => {
                                SanQingNiaoAIService.Study(product, ProductByAIClick);
                            });
                        }
                        break;
                    }
                default:
                    break;
            }

            //AI语音播报标记
            if (ProductByAIClick && CommBusiness.systemParam.AIPlayVoiceFlag == "1")
            {
                // The voice announcement does not depend on the weighing gate or on the backend;
                // it only needs the AI-click flag and AIPlayVoiceFlag "1".
                Speak(product.name);

            }

        }

        public static void Detect()
        {

        }

        /// <summary>
        /// 断开连接
        /// </summary>
        /// 
        public static void Stop()
        {
            // Only the five listed backends are stopped; any other value does nothing.
            switch (enumAIType)
            {
                case EnumAIType.BZAI:
                    BZAIService.Stop();
                    break;
                case EnumAIType.CZLAI:
                    CZLAIService.Stop();
                    break;
                case EnumAIType.YouTu:
                    YOYOAISerivce.Stop();
                    break;
                case EnumAIType.YouTuNew:
                    YOYOAISerivceNew.Stop();
                    break;
                case EnumAIType.ShiFang:
                    ShiFangAIService.Stop();
                    break;
                default:
                    break;
            }
            
        }
        /// <summary>
        /// 获取连接信息
        /// </summary>
        /// <returns></returns>
        public static BZAIStatusResult GetOnlineStatusInfo()
        {
            // Returns null when no backend is selected, so callers have to handle a missing status
            // object.
            switch (enumAIType)
            {
                case EnumAIType.BZAI:
                    return BZAIService.GetOnlineStatusInfo();
                case EnumAIType.CZLAI:
                    return CZLAIService.GetOnlineStatusInfo();
                case EnumAIType.YouTu:
                    return YOYOAISerivce.GetOnlineStatusInfo();
                case EnumAIType.YouTuNew:
                    return YOYOAISerivceNew.GetOnlineStatusInfo();
                case EnumAIType.ShiFang:
                    return ShiFangAIService.GetOnlineStatusInfo();
                case EnumAIType.SanQingNiao:
                    return SanQingNiaoAIService.GetOnlineStatusInfo();
                default:
                    return null;
            }
          
        }

        public static void SendStatus()
        {
            switch (enumAIType)
            {
                case EnumAIType.BZAI:
                    {
                        // The request is sent only over an existing, connected BZAI socket. The
                        // reply is handled later on the socket thread, which replaces
                        // OnlineStatusInfo.
                        if (BZAIService.mySocket != null && BZAIService.mySocket.Connected)
                            BZAIService.SendStatusCMD();
                    }
                    break;
                case EnumAIType.CZLAI:
                    break;
                case EnumAIType.YouTu:
                    break;
                case EnumAIType.YouTuNew:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 获取学习模式  0:不清除   1：检测区域不在盘上清除    2：每次清除   3：区分学习和打印两种模型 
        /// </summary>
        /// <returns></returns>
        public static int GetAIMatchModel()
        {
            // BZAI and None keep the default mode 1; the numbers follow the modes listed in the
            // summary above.
            int matchModel = 1;
            switch (enumAIType)
            {
                case EnumAIType.YouTu:
                    matchModel = 2;
                    break;
                case EnumAIType.YouTuNew:
                    matchModel = 2;
                    break;
                case EnumAIType.ShiFang:
                    matchModel = 3;
                    break;
                case EnumAIType.CZLAI:
                    matchModel = 3;
                    break;
                case EnumAIType.SanQingNiao:
                    matchModel = 3;
                    break;
                default:
                    break;
            }
            return matchModel;
        }

        /// <summary>
        /// 获取AI 独立线程检测睡眠时间
        /// </summary>
        /// <returns></returns>
        public static int GetAIMatchSleepTime()
        {
            // Value in milliseconds. BZAI and None keep 100 ms, ShiFang and CZLAI poll faster at
            // 50 ms, and the YouTu variants and SanQingNiao use 80 ms.
            int result = 100;
            switch (enumAIType)
            {
                case EnumAIType.YouTu:
                    result = 80;
                    break;
                case EnumAIType.YouTuNew:
                    result = 80;
                    break;
                case EnumAIType.ShiFang:
                    result = 50;
                    break;
                case EnumAIType.CZLAI:
                    result = 50;
                    break;
                case EnumAIType.SanQingNiao:
                    result = 80;
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// 重置AI
        /// 会关掉AI软件 清空已学习的数据，重新启动AI
        /// </summary>
        public static BusunessResult Reset()
        {
            // BZAI, SanQingNiao and None get a failure result carrying the "not available" message
            // rather than a reset.
            switch (enumAIType)
            {
                case EnumAIType.YouTu:
                    return YOYOAISerivce.Reset();
                case EnumAIType.CZLAI:
                    return CZLAIService.Reset();
                case EnumAIType.YouTuNew:
                    return YOYOAISerivceNew.Reset(); 
                case EnumAIType.ShiFang:
                    return ShiFangAIService.Reset();
                default:
                    return new BusunessResult(false, "未开放此功能");
            }
        }

        /// <summary>
        /// 是否写日志
        /// </summary>
        /// <returns></returns>
        public static bool WriteLog()
        {
            return writeLog;
        }

        public static void ReDownLoadPLU()
        {
            // Only the two YouTu backends support re-downloading PLU data; other values do
            // nothing.
            switch (enumAIType)
            {
                case EnumAIType.YouTu:
                    YOYOAISerivce.ReDownloadPLU();
                    break;
                case EnumAIType.YouTuNew:
                    YOYOAISerivceNew.ReDownloadPLU();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 纠偏学习数据
        /// </summary>
        /// <returns></returns>
        public static BusunessResult CorrectStudyData(List<t_bi_product_Model> list)
        {
            // Backends without a case leave the switch and return the "not available" failure
            // after it.
            switch (enumAIType)
            {
                case EnumAIType.YouTu:
                    return YOYOAISerivce.CorrectStudyData(list);
                case EnumAIType.YouTuNew:
                    return YOYOAISerivceNew.CorrectStudyData(list);
                case EnumAIType.ShiFang:
                    return ShiFangAIService.CorrectStudyData(list);
                default:
                    break;
            }
            return new BusunessResult(false, "未开放此功能");
        }

        /// <summary>
        /// 校验纠偏数据是否结束
        /// </summary>
        /// <returns></returns>
        public static BusunessResult GetCorrectStudyDataFlag()
        {
            // Only YouTu actually queries whether correction has finished. YouTuNew and ShiFang
            // report it as finished straight away.
            switch (enumAIType)
            {
                case EnumAIType.YouTu:
                    return YOYOAISerivce.GetCorrectStudyDataFlag();
                case EnumAIType.YouTuNew:
                    return new BusunessResult(true, "");
                case EnumAIType.ShiFang:
                    return new BusunessResult(true, "");
                default:
                    break;
            }
            return new BusunessResult(false, "未开放此功能");
        }

        public static void Speak(string productName)
        {
            // Synthesis runs on a thread-pool task, so the caller is not blocked while the name is
            // spoken. Inside the task, Speak blocks until speech ends. A rate of -1 is one step
            // slower than the default 0, and a volume of 100 is the maximum.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    if (speech == null)
                    {
                        speech = new SpeechSynthesizer();
                        speech.SelectVoiceByHints(VoiceGender.NotSet);
                        speech.Rate = -1;
                        speech.Volume = 100;
                    }
                    speech.Speak(productName);
                }
                catch (Exception ex)
                {


                    // Any synthesis failure is logged and goes no further than the task.
                    Log4NetService.NotesToFile("AI语音播报异常:" + ex.ToString());

                }

            });
        }

        /// <summary>
        /// 更新激活码状态
        /// </summary>
        /// <param name="code"></param>
        /// <param name="enumType"></param>
        public static void UpdateActiStatus(string code, EnumAIType enumType)
        {
            // Nothing is reported while the system is offline.
            if (!CommBusiness.systemParam.IsOnline)
            {
               return;
            }

            string aicomm = "";
            // The aicomm code sent to the server: ShiFang "2", both YouTu variants "1",
            // SanQingNiao "3". Any other backend returns without making a request.
            switch (enumType)
            {
                case EnumAIType.ShiFang:
                    aicomm = "2";
                    break;
                case EnumAIType.YouTu:
                    aicomm = "1";
                    break;
                case EnumAIType.YouTuNew:
                    aicomm = "1";
                    break;
                case EnumAIType.SanQingNiao:
                    aicomm = "3";
                    break;
                default:
                    return;
            }

            Dictionary<string, string> para = new Dictionary<string, string>();
            para.Add("code", code);
            para.Add("aicomm", aicomm);

            string reqUrl = Constants.SERVER_DOMAIN_NAME + "/microservice/regist/activecode/updateActiStatus";

            // The request runs on a background task, so the method returns before the server
            // answers. An empty response ends the task with no retry.
            Task.Factory.StartNew(() => {
                try
                {
                    var returnResponse = ClientSynBusiness.ZMHttpRequest(reqUrl, para, 0);
                    if (!string.IsNullOrWhiteSpace(returnResponse))
                    {
                        // The cast throws if the body is not a JSON object; the catch below logs
                        // that.
                        JObject json = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(returnResponse, ClientSynBusiness.JsonSeriSetting);

                        // A missing retcode or any value other than "200" triggers exactly one
                        // more identical request, whose response is ignored.
                        if (json["retcode"] == null || !json["retcode"].ToString().Equals("200"))
                        {
                            Dictionary<string, string> para2 = new Dictionary<string, string>();
                            para2.Add("code", code);
                            para2.Add("aicomm", aicomm);
                            ClientSynBusiness.ZMHttpRequest(reqUrl, para2, 0);
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Network or parse failures are logged only; the caller never learns the
                    // outcome.
                    Log4NetService.NotesToFile("UpdateActiStatus异常:" + ex.ToString());
                }
                

            });
        }

        /// <summary>
        /// 获取摄像头视频流URL
        /// </summary>
        /// <returns></returns>
        public static string GetCameraFrameURL()
        {
            string url = "";
            // Only SanQingNiao exposes a camera stream; every other backend yields an empty
            // string.
            switch (enumAIType)
            {
                
                case EnumAIType.SanQingNiao:
                    url = SanQingNiaoAIService.GetCameraFrameURL();
                    break;
             
            }
            return url;
        }

        /// <summary>
        /// 获取检测范围
        /// </summary>
        /// <param name="renderWidth"></param>
        /// <param name="renderHeight"></param>
        /// <returns></returns>
        public static BusunessResult GetCameraDetectRange(int renderWidth, int renderHeight)
        {
            // The render width and height are passed through unchanged so the backend can scale
            // the range to the display size.
            switch (enumAIType)
            {
                
                case EnumAIType.SanQingNiao:
                    return SanQingNiaoAIService.GetCameraDetectRange(renderWidth, renderHeight);
                    
            }
            return new BusunessResult(false, "未开放此功能");
        }

        /// <summary>
        /// 设置相机检测范围
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public static BusunessResult SetCameraDetectRange(YOYOAICameraAreaInfo info)
        {
            switch (enumAIType)
            {

                case EnumAIType.SanQingNiao:
                    return SanQingNiaoAIService.SetCameraDetectRange(info);
                    
            }
            return new BusunessResult(false, "未开放此功能");
        }

        /// <summary>
        /// 清除品类学习数据
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        public static BusunessResult RemovePluStudyData(t_bi_product_Model product)
        {
            // Only YouTuNew and SanQingNiao can remove per-product study data; other backends
            // return the failure result.
            switch (enumAIType)
            {
                
                case EnumAIType.YouTuNew:
                    return YOYOAISerivceNew.RemovePluStudyData(product);
                case EnumAIType.SanQingNiao:
                    return SanQingNiaoAIService.RemovePluStudyData(product);

            }
            return new BusunessResult(false, "未开放此功能");
        }

        /// <summary>
        /// 快速学习
        /// </summary>
        /// <returns></returns>
        public static BusunessResult StudyModeMatching(t_bi_product_Model product)
        {
            // YouTuNew starts quick learning without the product; SanQingNiao receives it.
            switch (enumAIType)
            {
                
                case EnumAIType.YouTuNew:
                    return YOYOAISerivceNew.StudyModeMatching();
                case EnumAIType.SanQingNiao:
                    return SanQingNiaoAIService.AiFastLearning(product);
            }
            return new BusunessResult(false, "未开放此功能");
        }

        /// <summary>
        /// 快速学习 标识
        /// </summary>
        /// <param name="identifyIDList"></param>
        /// <param name="model"></param>
        /// <param name="weight"></param>
        /// <returns></returns>
        public static BusunessResult StudyModeMark(List<long> identifyIDList, t_bi_product_Model model, int weight)
        {
            // The identify IDs, product and weight go unchanged to whichever of the two supporting
            // backends is selected.
            switch (enumAIType)
            {
                
                case EnumAIType.YouTuNew:
                    return YOYOAISerivceNew.StudyModeMark(identifyIDList, model, weight);
                case EnumAIType.SanQingNiao:
                    return SanQingNiaoAIService.StudyModeMark(identifyIDList, model, weight);
            }
            return new BusunessResult(false, "未开放此功能");
        }

        /// <summary>
        /// 获取AI支持的模型
        /// </summary>
        /// <returns></returns>
        public static BusunessResult AlgoModelEnum()
        {
            // Model listing and switching, here and in AlgoModelChange, are supported only by
            // SanQingNiao.
            switch (enumAIType)
            {

                case EnumAIType.SanQingNiao:
                    return SanQingNiaoAIService.AlgoModelEnum();
            }
            return new BusunessResult(false, "未开放此功能");
        }

        /// <summary>
        /// 切换模型
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static BusunessResult AlgoModelChange(object obj)
        {
            switch (enumAIType)
            {

                case EnumAIType.SanQingNiao:
                    return SanQingNiaoAIService.AlgoModelChange(obj);
            }
            return new BusunessResult(false, "未开放此功能");
        }


        /// <summary>
        /// Falls back to midnight of the previous day when the parameter is missing or blank, or
        /// when reading or parsing it throws. For example, any time on day D gives D-1 at 00:00.
        /// </summary>
        public static DateTime GetLastAISyncDate()
        {
            t_bi_parameter_Model paramInfo;
            DateTime dt = DateTime.Now;
            try
            {
                paramInfo = DBBusiness.GetParameter(CommBusiness.GetSID(), Constants.LastAIAutoSyncDate);

                if (paramInfo != null && !string.IsNullOrWhiteSpace(paramInfo.value))
                {
                    // Parsed with the current culture's date rules; the stored value is written as
                    // yyyy-MM-dd by UpdateLastAISyncDate.
                    dt = Convert.ToDateTime(paramInfo.value);
                }
                else
                {
                    dt = DateTime.Now.Date.AddDays(-1);
                }
            }
            catch
            {
                dt = DateTime.Now.Date.AddDays(-1);
            }

            return dt;
        }

        /// <summary>
        /// 更新自动同步AI数据时间
        /// </summary>
        /// <returns></returns>
        public static void UpdateLastAISyncDate(DateTime dtAutoSync)
        {
            int spid = CommBusiness.GetSPID();
            int sid = CommBusiness.GetSID();
            string key = Constants.LastAIAutoSyncDate;
            // The stored value is the current date as yyyy-MM-dd with no time, so
            // GetLastAISyncDate reads it back as midnight of that day.
            t_bi_parameter_Model paramInfo = new t_bi_parameter_Model(sid, spid, key, DateTime.Now.Date.ToString("yyyy-MM-dd"), "");
            DBBusiness.ParamBusiness.UpdateParameter(paramInfo);
        }
    }

    /// <summary>
    /// BZAI服务
    /// </summary>
    public class BZAIService
    {
        /// <summary>
        /// These codes go in the CMD field of outgoing JSON and are matched against the CMD field
        /// of replies: "21" is detection, "12" is study (register), "31" is status.
        /// </summary>
        const string CMD_DETECT = "21";
        const string CMD_STUDY = "12";
        const string CMD_STATUS = "31";

        /// <summary>
        /// Sent as the PID field of every command.
        /// </summary>
        string PID = "BZAICLIEND";
    
        /// <summary>
        /// Default endpoint; Start replaces both ip and port from the BZAIAddress parameter before
        /// the socket thread starts.
        /// </summary>
        string ip= "127.0.0.1";
        int port = 9999;
        /// <summary>
        /// Path to the recognition exe, resolved under the application base directory.
        /// </summary>
        string AI_EXE_FilePath = AppDomain.CurrentDomain.BaseDirectory + "BZAI\\bzaiweigh.exe";

        /// <summary>
        /// Public because BYAIBusiness.SendStatus checks it. SocketRun replaces this object on
        /// every reconnect.
        /// </summary>
        public Socket mySocket;
        /// <summary>
        /// Set only by Stop and never cleared here, so a later Start would launch a thread whose
        /// loop ends at once.
        /// </summary>
        private bool stopService;

        /// <summary>
        /// （21）回传图片识别消息
        /// </summary>
        queueInfo recv21Info = new queueInfo();

        /// <summary>
        /// OnlineStatus 1 means disconnected and 2 means connected. The whole object is replaced
        /// when a status reply arrives, so references taken earlier go stale.
        /// </summary>
        public BZAIStatusResult OnlineStatusInfo = new BZAIStatusResult();

        /// <summary>
        /// True only when at least one of the three AI feature flags is on and a socket object
        /// exists; it does not check whether that socket is connected.
        /// </summary>
        public bool isOpenAIService()
        {
            if (!CommBusiness.AI_POS && !CommBusiness.AI_WEIGHT_PRINT && !CommBusiness.AI_KC_PreCheck)
            {
                return false;
            }

            if (mySocket == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 启动AI服务
        /// </summary>
        public void Start()
        {
            // 服务地址取参数 BZAIAddress（ip:端口），未设置时为 127.0.0.1:9999
            string[] address = DBBusiness.ParamBusiness.GetParameter(0, "BZAIAddress", ip + ":" + port).value.Split(':');
            // Throws if the parameter has no colon (address[1] is missing) or if the port is not
            // numeric; in that case the thread is never started.
            ip = address[0];
            port = Convert.ToInt32(address[1]);

            // A background thread does not keep the process alive on exit. All connecting and
            // receiving happens on this thread.
            var clientThread = new Thread(SocketRun);
            clientThread.SetApartmentState(ApartmentState.STA);
            clientThread.IsBackground = true;
            clientThread.Start();
            Log4NetService.NotesToFile("AI服务Socket线程已启动");
        }

        /// <summary>
        /// SocketRun分配连接实例进入会话
        /// </summary>
        private void SocketRun()
        {
            // 未连上时重连分支直接 continue，所以在循环条件上判断停止
            while (!stopService)
            {
                // If the first Connect throws, mySocket stays non-null but unconnected. The outer
                // catch logs the error, and the next iteration then takes the reconnect branch
                // below.
                try
                {
                    if (mySocket == null)
                    {
                        mySocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                        Log4NetService.NotesToFile("初始化BZAI Socket");
                        mySocket.ReceiveTimeout = 15000;

                        IPAddress serverIP = IPAddress.Parse(this.ip);
                        mySocket.Connect(new IPEndPoint(serverIP, this.port));

                    }

                    if (!mySocket.Connected)
                    {
                        try
                        {
                            mySocket.Close();
                            Log4NetService.NotesToFile("BZAI Socket连接中");
                            mySocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                            // Status is set to 1 before reconnecting, so after a successful
                            // connect the check below sends a status request, and its "31" reply
                            // sets the status to 2.
                            OnlineStatusInfo.OnlineStatus = 1; //连接断开
                            mySocket.ReceiveTimeout = 15000;

                            //重连 
                            IPAddress serverIP = IPAddress.Parse(this.ip);
                            mySocket.Connect(new IPEndPoint(serverIP, this.port));
                        }
                        catch (Exception)
                        {

                            // A failed reconnect waits 100 ms and retries at the top of the loop,
                            // which also rechecks stopService.
                            System.Threading.Thread.Sleep(100);
                            continue;
                        }
                        
                    }
                    // A status request is sent on each pass while the status is still 1, not just
                    // once after connecting.
                    if (OnlineStatusInfo.OnlineStatus == 1)
                    {
                        //获取服务版本号
                        SendStatusCMD();
                    }


                    // Checked again here because connecting can take a long time after Stop has
                    // been called.
                    if (stopService)
                    {
                        Log4NetService.NotesToFile("stopService停止服务 ");
                        break;
                    }

                    // A timeout of -1 means the wait never expires. The thread blocks here until
                    // data arrives or the socket is closed; ReceiveTimeout applies only to
                    // Receive.
                    if (mySocket.Poll(-1, SelectMode.SelectRead))
                    {
                        // Each Receive is treated as one complete message. A reply over 2048
                        // bytes, or two replies read together, will not parse as a single JSON
                        // object; the exception reaches the outer catch, which marks the
                        // connection as down.
                        byte[] receiveBuffer = new byte[2048];

                        int len = mySocket.Receive(receiveBuffer, receiveBuffer.Length, SocketFlags.None);

                        if (len > 0)
                        {
                            string info = System.Text.Encoding.GetEncoding("GBK").GetString(receiveBuffer, 0, len);

                            // Replies of two characters or fewer are ignored. Longer ones lose
                            // their final character (the trailing terminator) before parsing; for
                            // example, 50 bytes received leaves 49 characters of JSON.
                            if (info.Length > 2)
                            {
                                //去掉尾部空白
                                info = info.Substring(0, info.Length - 1);
                                JObject json = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(info);

                                // A missing or blank CMD becomes "", which matches no case, so the
                                // message is only logged.
                                string cmd = json["CMD"] == null || string.IsNullOrWhiteSpace(json["CMD"].ToString()) ? "" : json["CMD"].ToString();

                                switch (cmd)
                                {
                                    case CMD_DETECT: //识别结果
                                        
                                        // The whole reply text is queued under the same lock that
                                        // GetDetectResult and DetectResultInit take. The queue
                                        // grows until it is drained or cleared.
                                        lock (recv21Info.Locker)
                                        {
                                            recv21Info.Queue.Enqueue(info);
                                        }
                                        break;
                                    case CMD_STATUS://获取版本
                                        // The new object is stamped with the receive time and
                                        // marked connected.
                                        OnlineStatusInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<BZAIStatusResult>(info);
                                        if (OnlineStatusInfo != null)
                                        {
                                            OnlineStatusInfo.RecvTime = DateTime.Now;
                                            OnlineStatusInfo.OnlineStatus = 2;//连接成功
                                        }

                                        break;
                                }
                                Log4NetService.NotesToFile("接收 指令 => " + info);
                            }
                        }
                        else
                        {
                            // Zero bytes means the peer closed the connection. After closing, the
                            // next pass sees Connected false and reconnects.
                            OnlineStatusInfo.OnlineStatus = 1; //连接断开
                            mySocket.Close();
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Any exception in the pass marks the connection down. The socket is left as
                    // it is, and the next pass decides whether to reconnect.
                    OnlineStatusInfo.OnlineStatus = 1; //连接断开
                    Log4NetService.NotesToFile("SocketRun异常: " + ex.ToString());
                }
                // The 100 ms pause on every pass limits reconnect attempts to roughly ten per
                // second.
                System.Threading.Thread.Sleep(100);
            }
        }


        public void SendData(string sendText)
        {
            // Commands are GBK-encoded with "\n" appended as the message terminator.
            byte[] bytes = System.Text.Encoding.GetEncoding("GBK").GetBytes(sendText + "\n");
            try
            {
                // If mySocket is null or closed, the exception is logged below and the connection
                // status is not changed.
                int sendCount = mySocket.Send(bytes, bytes.Length, SocketFlags.None);

                if (sendCount > 0)
                {
                    Log4NetService.NotesToFile("发送 指令 => " + sendText + " 长度=" + sendCount);
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("发送 指令 => " + sendText + "异常:" + ex.ToString()); ;
            }
        }


        /// <summary>
        /// 注册
        /// </summary>
        /// <param name="productid"></param>
        /// <param name="productname"></param>
        public void Register(string productid, string productname)
        {
            // Study data is sent only when the service is enabled and a socket exists.
            if (!isOpenAIService())
            {
                return;
            }
            // Clearing the detection queue before and after the send discards results that were
            // queued earlier. The second clear runs right after the send, so it only removes
            // replies that arrived by then; the study command's reply is not awaited.
            DetectResultInit();
            Dictionary<string, string> para = new Dictionary<string, string>();
            para.Add("PID", PID);
            para.Add("CMD", CMD_STUDY);
            para.Add("DATA1", productid);
            para.Add("DATA2", productname);
            SendData(Newtonsoft.Json.JsonConvert.SerializeObject(para));

            DetectResultInit();
        }


        /// <summary>
        /// This does not check isOpenAIService; SendData logs any failure to send.
        /// </summary>
        public void SendStatusCMD()
        {
            Dictionary<string, string> para = new Dictionary<string, string>();
            para.Add("PID", PID);
            para.Add("CMD", CMD_STATUS);
            SendData(Newtonsoft.Json.JsonConvert.SerializeObject(para));
        }


        /// <summary>
        /// 检测
        /// </summary>
        public void DetectStart()
        {
            // This only sends the request. The "21" reply arrives later through SocketRun, and
            // callers poll GetDetectResult for it.
            if (!isOpenAIService())
            {
                return;
            }

            string sendData = Newtonsoft.Json.JsonConvert.SerializeObject(new Dictionary<string, string>() { { "PID", PID }, { "CMD", CMD_DETECT } });

            SendData(sendData);
        }

        /// <summary>
        /// 获取检测结果
        /// </summary>
        /// <returns></returns>
        public string GetDetectResult()
        {

           
            // Returns the oldest queued reply, or "" when nothing is queued; each call takes at
            // most one reply.
            string jsonStr = "";
            lock (recv21Info.Locker)
            {
                try
                {
                    if (recv21Info.Queue.Count > 0)
                    {
                        jsonStr = recv21Info.Queue.Dequeue();
                    }
                }
                catch
                { }
            }
            return jsonStr;
        }

        /// <summary>
        /// Stop 关闭服务
        /// </summary>
        public void Stop()
        {
            // The flag is set before closing the socket so that the loop does not reconnect after
            // the close.
            stopService = true;
            try
            {
                if (mySocket != null)
                    mySocket.Close();
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("停止AI服务异常:" + ex.ToString());
            }
            // Also runs the stop helper exe, when it exists, to end the recognition process.
            ExitAIExE();
            Log4NetService.NotesToFile("停止AI服务");
        }

        /// <summary>
        /// 退出AI EXE
        /// </summary>
        public void ExitAIExE()
        {
            // The helper is started with a hidden window and is not waited on.
            string filePath = AppDomain.CurrentDomain.BaseDirectory + "BZAI\\stopbzai.exe";
            if (File.Exists(filePath))
            {
                System.Diagnostics.Process proc = new System.Diagnostics.Process();

                proc.StartInfo.FileName = filePath;

                proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                proc.Start();
            }
        }

        /// <summary>
        /// StartAIExE 启动并等待其退出
        /// </summary>
        public void StartAIExE()
        {

            // WaitForExit blocks the calling thread until the launched exe ends; nothing happens
            // if the file is missing.
            string AIServiceFilePath = GetAIEXEFilePath();
            if (File.Exists(AIServiceFilePath))
            {
                Process proc = new Process();

                proc.StartInfo.FileName = AIServiceFilePath;
                proc.Start();
                proc.WaitForExit();
                Log4NetService.NotesToFile("已发送启动AI服务程序");
            }
        }

        /// <summary>
        /// 检测结果数据初始化
        /// </summary>
        public void DetectResultInit() {
            // Uses the same lock as the socket thread's enqueue, so a clear cannot interleave with
            // an add.
            lock (recv21Info.Locker)
            {
                recv21Info.Queue.Clear();
            }
        }

        /// <summary>
        /// 是否在运行服务
        /// </summary>
        /// <returns></returns>
        public bool IsRunningExe()
        {
            // This uses its own short-lived connection, separate from mySocket, so it works
            // whether or not the socket thread is connected. It returns true only when the reply's
            // CMD is "31".
            Dictionary<string, string> para = new Dictionary<string, string>();
            para.Add("PID", PID);
            para.Add("CMD", CMD_STATUS);
            var resultStr = UserSendSocketCmd(Newtonsoft.Json.JsonConvert.SerializeObject(para) + "\n");
            if (!string.IsNullOrWhiteSpace(resultStr))
            {
                var statusInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<BZAIStatusResult>(resultStr);
                if (statusInfo.CMD == CMD_STATUS)
                {
                    return true;
                }
            }


            return false;
        }

        /// <summary>
        /// Connects, sends one command, and reads one reply of up to 2048 bytes. A connect or send
        /// failure is logged and gives "". No receive timeout is set, so a server that never
        /// answers blocks this call.
        /// </summary>
        private string UserSendSocketCmd(string sendContentText)
        {
            string resultStr = "";
            try
            {

                // The request is encoded as ASCII, while the reply is decoded as GBK below.
                byte[] bytesSent = System.Text.Encoding.ASCII.GetBytes(sendContentText);
                byte[] bytesReceived = new byte[2048];

                IPAddress serverIP = IPAddress.Parse(this.ip);

                Socket sender = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                try
                {
                    sender.Connect(new IPEndPoint(serverIP, this.port));

                    sender.Send(bytesSent, bytesSent.Length, SocketFlags.None);

                    int bytes = sender.Receive(bytesReceived, bytesReceived.Length, SocketFlags.None);
                    if (bytes > 0)
                    {
                        resultStr = System.Text.Encoding.GetEncoding("GBK").GetString(bytesReceived, 0, bytes);

                        if (resultStr.Length > 2)
                        {
                            //去掉尾部空白
                            resultStr = resultStr.Substring(0, resultStr.Length - 1);
                        }
                    }
                }
                catch (Exception e)
                {
                    Log4NetService.NotesToFile("发送指令异常" + e.ToString());
                }
                finally
                {
                    if (sender != null)
                    {
                        // The per-call socket is closed whether the exchange succeeded or failed.
                        sender.Close();
                    }
                }
            }
            catch (Exception)
            {

            }

            return resultStr;
        }

        /// <summary>
        /// 获取AI服务exe路径
        /// </summary>
        public string GetAIEXEFilePath()
        {
            return AI_EXE_FilePath;
        }

        public BZAIStatusResult GetOnlineStatusInfo()
        {
            return OnlineStatusInfo;
        }

    }

    /// <summary>
    /// Pairs a queue of raw reply strings with the object that guards it; every access to Queue in
    /// this class takes Locker first.
    /// </summary>
    public class queueInfo
    {
        public object Locker = new object();
        /// <summary>
        /// （21）回传图片识队列
        /// </summary>
        public Queue<string> Queue = new Queue<string>();

        
    }
}
