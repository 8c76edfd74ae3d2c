/*
 * Drives a local ShiFang AI recognition service over one TCP socket that a background thread
 * opens, reconnects after a drop and marks online or offline. Each command is a JSON dictionary
 * framed by SendData, which holds Locker for a whole send and receive so replies cannot
 * interleave. The public methods build a command, call SendData and map the JSON reply into a
 * BusunessResult or a model. On every new connection the loop runs AIInit, CheckIsActive and
 * GetVersion, and the activation flag they leave behind gates Detect, feedback and the study-data
 * upload. Once per day the loop also exports local study data, zips it and uploads it by FTP, then
 * downloads the same store's packages and imports them through the SDK.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using ComBusinessLayer.BaseBusiness;
using Models.DBModels;
using DBModels = Models.DBModels;
using Newtonsoft.Json;
using SeviceLayer;
using SeviceLayer.InterfaceService;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 食方 AI 秤业务
    /// 注意：食方 AI SDK 模板中，摄像头名称固定为 "overhead_camera"
    /// 项目配置了别名 overhead_camera 映射到 Device WebCam（设备管理器-视频摄像头）
    /// 如果无 Device WebCam（台式机等），需要进入 DirectShow 设备 WebCam 修改禁用状态
    /// </summary>
    public class ShiFangAIService
    {
        /// <summary>
        /// Defaults only; when SocketConnect creates a socket it replaces the endpoint with the
        /// ShiFangAIAddress parameter, and the parsed port is written back to this field.
        /// </summary>
        private string ip = "127.0.0.1";
        private int port = 5566;
        /// <summary>
        /// Codes for the cmd field of each JSON request; every reply parsed here reports success as
        /// status 0.
        /// </summary>
        private const int CMD_DETECT = 200;// 识别商品 
        private const int CMD_FEEDBACK = 201;// 出货反馈  
        private const int CMD_ACTIVE = 202;// 激活设备 
        private const int CMD_ISACTIVE = 203;// 读取激活状态
        private const int CMD_RESET = 207;// 重置识别状态
        private const int CMD_GETVERSION = 209;// 读取版本
        private const int CMD_INIT = 210;// 初始化
        private const int CMD_CORRECT = 217;// 纠错反馈
        private const int CMD_EXPORT = 211;// 导出SDK升级包
        private const int CMD_IMPORT = 212;// 导入SDK升级包
        /// <summary>
        /// Besides being a command code, this value 100 also serves as the pause in milliseconds
        /// between rounds in SocketRun and between corrections in CorrectStudyData.
        /// </summary>
        private const int CMD_AIINIT = 100;// 初始AI引擎

        /// <summary>
        /// Shared by the background loop and every caller of SendData; it is set to null after a
        /// lost connection so that the next SocketConnect builds a new one.
        /// </summary>
        public System.Net.Sockets.Socket mySocket;
        /// <summary>
        /// Held for a whole request and reply in SendData and during the disconnect teardown in
        /// SocketConnect, so one caller never reads another command's reply.
        /// </summary>
        private object Locker = new object();
        /// <summary>
        /// Filled by GetVersion from the reply's ver field; it stays empty until a version reply
        /// with status 0 arrives.
        /// </summary>
        private string Version = "";
        /// <summary>
        /// Set by Stop and checked by SocketRun both in the loop condition and at the end of each
        /// round.
        /// </summary>
        private bool stopService = false;
        /// <summary>
        /// requestId of the current recognition, stored by the caller through RefershIdentifyID and
        /// sent back with feedback and corrections.
        /// </summary>
        private string IdentifyID = "";
        /// <summary>
        /// Set true by a successful AIInit or Init and cleared when SocketConnect finds the socket
        /// disconnected.
        /// </summary>
        private bool initFlag = false;
        /// <summary>
        /// Set when SocketConnect first creates a socket; Active reads it to decide whether to
        /// start the loop thread.
        /// </summary>
        private bool socketStartFlag = false;//是否已启动socket线程
        /// <summary>
        /// OnlineStatus is 2 while the socket is connected, and 1 when it is not or after an
        /// exception in a loop round.
        /// </summary>
        public BZAIStatusResult OnlineStatusInfo = new BZAIStatusResult();
        /// <summary>
        /// Replaced wholesale by the SDK's data on a successful activation check; its activeFlag
        /// gates Detect, feedback and UpLoadStudyData.
        /// </summary>
        public ShiFangAISDKInfo shiFangAISDKInfo = new ShiFangAISDKInfo();
        /// <summary>
        /// Loaded on first use by InitCdKeyPara and written back by SaveCdKey.
        /// </summary>
        public DBModels.t_bi_parameter_Model ShiFangCDKeyParam;
        /// <summary>
        /// Working folder for downloaded packages; DownStudyFile deletes and recreates it on every
        /// run.
        /// </summary>
        private string downAIStudyPath = AppDomain.CurrentDomain.BaseDirectory + "AIStudyDataDown\\";
        /// <summary>
        /// -1 means the camera index has not been resolved yet; GetCameraID caches the value after
        /// its first call.
        /// </summary>
        private int CameraID = -1;

        /// <summary>
        /// 学习数据 FTP 地址取参数 ShiFangFTPServer（主机:端口），未设置时为 ftp.posvendor.example:15671
        /// </summary>
        private string FtpServer
        {
            // Looked up through GetParameter on every access rather than cached in this class; the
            // value has the form host:port.
            get { return DBBusiness.ParamBusiness.GetParameter(0, "ShiFangFTPServer", "ftp.posvendor.example:15671").value; }
        }

        /// <summary>
        /// 启动食方AI线程
        /// </summary>
        public DBModels.BusunessResult Start()
        {
            // The loop runs on a background thread, so it does not keep the process alive; Start
            // reports success as soon as the thread starts, before any connection exists.
            Thread SocketThread = new Thread(SocketRun);
            SocketThread.SetApartmentState(ApartmentState.STA);
            SocketThread.IsBackground = true;
            SocketThread.Start();
            Log4NetService.NotesToFile("食方AI服务Socket线程已启动");
            return new BusunessResult(true);
        }

        public void CheckIsActive()
        {
            // Cleared first, so a failed send, an empty reply or a non-zero status leaves the
            // device treated as not activated.
            shiFangAISDKInfo.activeFlag = false;
            Dictionary<object, object> para = new Dictionary<object, object>();
            para.Add("cmd", CMD_ISACTIVE);
            try
            {
                string ret = SendData(para);
                Log4NetService.NotesToFile("ShiFang CheckIsActive => " + ret);
                if (!string.IsNullOrWhiteSpace(ret))
                {
                    ShiFangAIResult resultInfo = JsonConvert.DeserializeObject<ShiFangAIResult>(ret);
                    if (resultInfo != null && resultInfo.status == 0)
                    {
                        // The reply's data object replaces the whole info, and activeFlag is then
                        // forced true because a status-0 reply is taken as proof of activation.
                        shiFangAISDKInfo = resultInfo.data;
                        shiFangAISDKInfo.activeFlag = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("ShiFang CheckIsActive Ex:" + ex.ToString());
            }
        }

        /// <summary>
        /// 初始cdKeyPara参数
        /// </summary>
        public void InitCdKeyPara()
        {
            // Loads the parameter only once; later calls reuse the same model object, which
            // SaveCdKey changes in place.
            if (ShiFangCDKeyParam != null) return;
            ShiFangCDKeyParam = DBBusiness.ParamBusiness.GetParameter(CommBusiness.GetSID(), Constants.MACH_aibalcdkey2);
        }

        public string GetCDKey()
        {
            InitCdKeyPara();
            return ShiFangCDKeyParam.value;
        }

        public void SaveCdKey(string cdKey)
        {
            InitCdKeyPara();
            ShiFangCDKeyParam.value = cdKey;
            // The cached model is updated in place, so GetCDKey returns the new key at once,
            // without reading the table again.
            DBBusiness.ParamBusiness.UpdateParameter(ShiFangCDKeyParam);
        }

        private void SocketConnect()
        {
            // This parsed default is overwritten when a socket is created; when a socket already
            // exists the address is not used at all.
            IPAddress ipaddress = IPAddress.Parse(ip);
            if (mySocket == null)
            {
                // 服务地址取参数 ShiFangAIAddress（ip:端口），未设置时为 127.0.0.1:5566
                string[] address = DBBusiness.ParamBusiness.GetParameter(0, "ShiFangAIAddress", ip + ":" + port).value.Split(':');
                // Splitting on ':' puts the host in element 0 and the port in element 1; a value
                // without a colon makes address[1] throw, and SocketRun catches and logs it.
                ipaddress = IPAddress.Parse(address[0]);
                port = Convert.ToInt32(address[1]);
                socketStartFlag = true;
                mySocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // Receive gives up after 15 seconds and throws a SocketException, so a silent
                // service shows up as an exception in the caller instead of blocking forever.
                mySocket.ReceiveTimeout = 15000;
                // If Connect throws, the exception escapes to SocketRun. On the next round the
                // unconnected socket is torn down below, and on the round after that a new
                // connection is dialled.
                mySocket.Connect(new IPEndPoint(ipaddress, port));
                // A new connection runs the startup sequence in this order: engine init,
                // activation check, version read, each through SendData.
                if (mySocket.Connected)
                {
                    AIInit();
                    CheckIsActive();
                    GetVersion();
                }
            }

            lock (Locker)
            {
                // Connected reflects the outcome of the last send or receive, so a dropped link is
                // noticed after an operation fails. The socket is then shut down, closed and set
                // to null, so the next round recreates it.
                if (mySocket.Connected == false)
                {
                    initFlag = false;
                    //断线重连
                    Log4NetService.NotesToFile("ShiFang AI Socket ReConnecting...");
                    try
                    {
                        // Shutdown on a broken socket may throw; the finally block still closes
                        // the socket and clears the field.
                        mySocket.Shutdown(SocketShutdown.Both);
                        mySocket.Disconnect(true);
                    }
                    catch (Exception e)
                    {
                        Log4NetService.NotesToFile("ShiFang AI Socket ReConnect Ex：" + e.ToString());
                    }
                    finally
                    {
                        mySocket.Close();
                        mySocket = null;
                    }
                }
            }
            if (mySocket != null && mySocket.Connected)
            {
                OnlineStatusInfo.OnlineStatus = 2;
            }
            else
            {
                OnlineStatusInfo.OnlineStatus = 1;
            }
        }

        private void SocketRun()
        {
            // Local to this thread. Once one sync attempt finishes without an exception on a day
            // that differs from the stored date, no further upload or sync runs while this loop
            // lives, even if the attempt failed.
            bool uploadFlag = false;
            // 同步出错时本轮走不到下面的停止判断，所以在循环条件上判断
            while (!stopService)
            {
                try
                {
                    SocketConnect();
                    if (uploadFlag == false)
                    {
                        if (mySocket != null && mySocket.Connected)
                        {
                            // Only the date parts are compared, so any earlier day triggers the
                            // cycle; for example, a last sync at 23:59 yesterday and a current
                            // time of 00:01 differ.
                            DateTime syncAIDate = BYAIBusiness.GetLastAISyncDate();
                            DateTime nowDate = DateTime.Now;
                            if (syncAIDate.Date != nowDate.Date)
                            {
                                // The upload result is ignored. Today is recorded as synced only
                                // when SyncStudyData returns 0 or more: 0 means every package
                                // imported fully, and a positive number counts partly imported
                                // packages.
                                UpLoadStudyData();
                                if (SyncStudyData() >= 0)
                                {
                                    BYAIBusiness.UpdateLastAISyncDate(nowDate);
                                }
                                uploadFlag = true;
                            }
                        }

                    }

                    // Checked again here, so a Stop issued during connect or sync ends the loop
                    // without another pause.
                    if (stopService == true)
                    {
                        Log4NetService.NotesToFile("stopService停止服务 ");
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the round, including a failed connect or a receive timeout,
                    // marks the service offline; the loop then continues and tries again.
                    OnlineStatusInfo.OnlineStatus = 1;
                    Log4NetService.NotesToFile("SocketRun异常: " + ex.ToString());
                }
                // A 100 ms pause between rounds, so a lost connection is retried at most about ten
                // times a second.
                Thread.Sleep(CMD_AIINIT);
            }
        }

        public string SendData(Dictionary<object, object> para)
        {
            // Every command from any thread passes through here, and the lock keeps each request
            // paired with its own reply.
            lock (Locker)
            {
                // An empty string means not connected; callers handle it the same way as an empty
                // reply.
                if (mySocket == null || mySocket.Connected == false)
                {
                    return "";
                }

                string ret = "";
                // The frame is FEEE_ plus the JSON plus _EEEF and a newline, and another newline
                // is added during encoding. For example, {"cmd":203} goes out as
                // FEEE_{"cmd":203}_EEEF followed by two newlines.
                string sendStr = "FEEE_" + JsonConvert.SerializeObject(para) + "_EEEF\n";
                // Only one Receive call is made, so the reply is whatever arrives in that call, up
                // to 2048 bytes.
                byte[] recv = new byte[2048];
                byte[] send = Encoding.GetEncoding("utf-8").GetBytes(sendStr + "\n");
                if (mySocket.Send(send, send.Length, SocketFlags.None) > 0)
                {
                    if (BYAIBusiness.WriteLog())
                    {
                        Log4NetService.NotesToFile("食方指令 发送 => cmd " + (para.ContainsKey("cmd") ? para["cmd"] : ""));
                    }
                }
                // Blocks for up to the 15 s ReceiveTimeout; a timeout throws out of the lock to
                // the caller, whose catch block handles it.
                int length = mySocket.Receive(recv, recv.Length, SocketFlags.None);
                if (length > 0)
                {
                    ret = Encoding.GetEncoding("utf-8").GetString(recv, 0, length);
                    // Removes the first five and the last five characters; for example,
                    // FEEE_{"status":0}_EEEF (22 characters) becomes {"status":0}. A reply shorter
                    // than 10 characters is returned unchanged.
                    if (ret.Length >= 10)
                    {
                        ret = ret.Substring(5, ret.Length - 10);
                    }
                }
                if (BYAIBusiness.WriteLog())
                {
                    Log4NetService.NotesToFile("食方指令 返回 => " + ret);
                }
                return ret;
            }
        }

        private int GetCameraID()
        {
            // Later calls return the cached index without reading VideoIndex again.
            if (CameraID != -1) return CameraID;
            // A VideoIndex of 1 maps to camera 1. Every other value, including 0, negative numbers
            // and 2 or more, maps to camera 0.
            if (CommBusiness.systemParam.VideoIndex > 0)
            {
                if (CommBusiness.systemParam.VideoIndex == 1)
                {
                    CameraID = 1;
                }
                else
                {
                    CameraID = 0;
                }
            }
            else
            {
                CameraID = 0;
            }
            return CameraID;
        }

        /// <summary>
        /// 初始化食方SDK
        /// </summary>
        public DBModels.BusunessResult Init()
        {
            bool bRes = false;
            string msg = "";
            Dictionary<object, object> para = new Dictionary<object, object>();
            para.Add("cmd", CMD_INIT);
            // The SDK is told to use camera 0 or 1, as chosen by GetCameraID.
            para.Add("cameraId", GetCameraID());
            try
            {
                string ret = SendData(para);
                Log4NetService.NotesToFile("ShiFang Init => " + ret);
                if (!string.IsNullOrWhiteSpace(ret))
                {
                    ShiFangAIResult resultInfo = JsonConvert.DeserializeObject<ShiFangAIResult>(ret);
                    // On a non-zero status the SDK's message becomes the result text; an empty
                    // reply, including one from a disconnected socket, returns failure with an
                    // empty message.
                    if (resultInfo.status == 0)
                    {
                        bRes = true;
                        initFlag = true;
                    }
                    else
                    {
                        msg = resultInfo.message;
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                Log4NetService.NotesToFile("ShiFang Init Ex:" + ex.ToString());
            }
            return new BusunessResult(bRes, msg);
        }

        /// <summary>
        /// Sent first on every new connection by SocketConnect. Like Init it sets initFlag on
        /// success, but it sends an authorization string instead of a camera index.
        /// </summary>
        public DBModels.BusunessResult AIInit()
        {
            bool bRes = false;
            string msg = "";
            Dictionary<object, object> para = new Dictionary<object, object>();
            para.Add("cmd", CMD_AIINIT);
            //64位 通用授权
            para.Add("appAuth", "YOUR_SHIFANG_APP_AUTH");
            try
            {
                string ret = SendData(para);
                Log4NetService.NotesToFile("ShiFang AIInit => " + ret);
                if (!string.IsNullOrWhiteSpace(ret))
                {
                    ShiFangAIResult resultInfo = JsonConvert.DeserializeObject<ShiFangAIResult>(ret);
                    if (resultInfo.status == 0)
                    {
                        bRes = true;
                        initFlag = true;
                    }
                    else
                    {
                        msg = resultInfo.message;
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                Log4NetService.NotesToFile("ShiFang AIInit Ex:" + ex.ToString());
            }
            return new BusunessResult(bRes, msg);
        }

        /// <summary>
        /// 停止AI主线程服务
        /// </summary>
        public void Stop()
        {
            // Only the flag changes; the loop sees it within one round and exits, and this method
            // does not close the socket.
            stopService = true;
            Log4NetService.NotesToFile("退出食方AI服务");
        }

        /// <summary>
        /// 激活设备
        /// </summary>
        /// <param name="cdkey"></param>
        /// <param name="storeNo"></param>
        /// <returns></returns>
        public DBModels.BusunessResult Active(string cdkey, string storeNo)
        {
            bool bRes = false;
            string msg = "";

            // Start returns before the loop thread has connected, so right after it the socket
            // check below can still fail.
            if (!socketStartFlag)
            {
                Start();
            }

            if (mySocket == null || mySocket.Connected == false)
            {
                return new BusunessResult(false, "Socket连接失败，请检查食方AI服务是否已启动");
            }

            // Relies on the flag left by the last activation check; an already active device is
            // refused rather than activated again.
            if (shiFangAISDKInfo.activeFlag)
            {
                return new BusunessResult(false, "设备已激活");
            }

            string shopname = CommBusiness.systemParam.StoreInfo.name;
            string posno = CommBusiness.GetMachNo();
            Log4NetService.NotesToFile("激活食方AI Start，门店" + shopname);
            string linkman = CommBusiness.systemParam.StoreInfo.linkman;
            string linkmobile = CommBusiness.systemParam.StoreInfo.linkmobile;

            // customInfo is serialized to a JSON string and nested inside data, which is itself
            // serialized again. The SDK therefore receives data as a string holding JSON whose
            // customInfo field is also a string.
            Dictionary<object, object> ciInfo = new Dictionary<object, object>();
            ciInfo.Add("phone", linkmobile);
            ciInfo.Add("contactor", linkman);
            ciInfo.Add("shopname", shopname);

            Dictionary<object, object> dataInfo = new Dictionary<object, object>();
            dataInfo.Add("merchant", CommBusiness.systemParam.StoreInfo.account);//上海秤开机密码
            dataInfo.Add("shopName", shopname);//门店
            dataInfo.Add("posNo", posno);//机器编号
            dataInfo.Add("storeNo", storeNo);//门店标识：对应AI管理平台的门店编码 
            dataInfo.Add("license", cdkey);//cdkey
            dataInfo.Add("customInfo", JsonConvert.SerializeObject(ciInfo));//标识信息

            Dictionary<object, object> para = new Dictionary<object, object>();
            para.Add("cmd", CMD_ACTIVE);
            para.Add("data", JsonConvert.SerializeObject(dataInfo));
            try
            {
                string ret = SendData(para);
                if (!string.IsNullOrWhiteSpace(ret))
                {
                    ShiFangAIResult resultInfo = JsonConvert.DeserializeObject<ShiFangAIResult>(ret);
                    // On success the key is saved to the parameter table. activeFlag is not
                    // changed here; only CheckIsActive sets it.
                    if (resultInfo.status == 0)
                    {
                        bRes = true;
                        SaveCdKey(cdkey);
                    }
                    else
                    {
                        msg = resultInfo.message;
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                Log4NetService.NotesToFile("ShiFang Active Ex:" + ex.ToString());
            }
            return new BusunessResult(bRes, msg);
        }

        public string GetIdentifyID()
        {
            return IdentifyID;
        }

        /// <summary>
        /// Callers store the requestId of the latest recognition here, and feedback and
        /// CorrectStudyData read it back.
        /// </summary>
        public void RefershIdentifyID(string id)
        {
            IdentifyID = id;
        }

        /// <summary>
        /// 出货反馈
        /// </summary>
        public void feedback(DBModels.t_bi_product_Model info)
        {
            // Feedback goes out only on an activated device; otherwise the method does nothing.
            if (!shiFangAISDKInfo.activeFlag)
            {
                return;
            }
            // The product code is used when set, and the barcode is the fallback when code is
            // blank; CorrectStudyData chooses codes the same way.
            string code = string.IsNullOrWhiteSpace(info.code) ? info.barcode : info.code;
            Dictionary<object, object> param = new Dictionary<object, object>();
            param.Add("code", code);
            param.Add("name", info.name);
            Dictionary<object, object> para = new Dictionary<object, object>();
            para.Add("cmd", CMD_FEEDBACK);
            para.Add("requestId", GetIdentifyID());
            para.Add("data", param);
            try
            {
                // The reply is not examined; only exceptions are logged.
                string ret = SendData(para);
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("ShiFang feedback Ex:" + ex.ToString());
            }
        }

        public DBModels.BZAIStatusResult GetOnlineStatusInfo()
        {
            // For example, a Version of 2.1 is reported as V2.1; before any version has been read,
            // the value is just V.
            OnlineStatusInfo.DATA1 = "V" + Version;
            OnlineStatusInfo.DATA2 = shiFangAISDKInfo.activeFlag ? "1" : "0";
            // The same object is returned every time, so callers see later status changes through
            // the reference they hold.
            OnlineStatusInfo.RecvTime = DateTime.Now;
            return OnlineStatusInfo;
        }

        public DBModels.BusunessResult Reset()
        {
            bool bRes = false;
            string msg = "";
            Dictionary<object, object> para = new Dictionary<object, object>();
            para.Add("cmd", CMD_RESET);
            try
            {
                // The failure message comes from the SDK; an empty reply returns false with an
                // empty message.
                string ret = SendData(para);
                if (!string.IsNullOrWhiteSpace(ret))
                {
                    ShiFangAIResult resultInfo = JsonConvert.DeserializeObject<ShiFangAIResult>(ret);
                    if (resultInfo.status == 0)
                    {
                        bRes = true;
                    }
                    else
                    {
                        msg = resultInfo.message;
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                Log4NetService.NotesToFile("ShiFang Reset Ex:" + ex.ToString());
            }
            return new BusunessResult(bRes, msg);
        }

        /// <summary>
        /// 读取食方AI算法库版本号
        /// </summary>
        public void GetVersion()
        {
            Dictionary<object, object> para = new Dictionary<object, object>();
            para.Add("cmd", CMD_GETVERSION);
            try
            {
                string ret = SendData(para);
                Log4NetService.NotesToFile("ShiFang GetVersion => " + ret);
                if (!string.IsNullOrWhiteSpace(ret))
                {
                    ShiFangAIResult resultInfo = JsonConvert.DeserializeObject<ShiFangAIResult>(ret);
                    if (resultInfo.status == 0)
                    {
                        // When the reply fails, Version keeps its previous value, so a reconnect
                        // that cannot read the version keeps the old one.
                        Version = resultInfo.ver;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("ShiFang GetVersion Ex:" + ex.ToString());
            }
        }

        /// <summary>
        /// 识别商品 
        /// 摄像头名称固定为 "overhead_camera"
        /// 项目配置了别名 overhead_camera 映射到 Device WebCam（设备管理器-视频摄像头）
        /// 如果无 Device WebCam（台式机等），需要进入 DirectShow 设备 WebCam 修改禁用状态
        /// </summary>
        public ShiFangAIDectResult Detect()
        {
            // Returns null for an inactive device. When the socket is down, the reply is empty or
            // parsing throws, it returns an empty result object whose data stays null.
            if (!shiFangAISDKInfo.activeFlag) return null;
            ShiFangAIDectResult ret = new ShiFangAIDectResult();
            if (BYAIBusiness.WriteLog())
            {
                Log4NetService.NotesToFile("ShiFangAIService.Detect发起识别");
            }
            Dictionary<object, object> param = new Dictionary<object, object>();
            param.Add("cmd", CMD_DETECT);
            // The reply's data holds up to five candidate codes, each with a confidence.
            param.Add("topK", 5);//5项 不太影响速度 5 - 50 A
            try
            {
                string retStr = SendData(param);
                if (!string.IsNullOrWhiteSpace(retStr))
                {
                    ret = JsonConvert.DeserializeObject<ShiFangAIDectResult>(retStr);
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("ShiFang Detect识别商品 Ex:" + ex.ToString());
            }
            return ret;
        }

        public string GetAIEXEFilePath()
        {
            // Builds the path from the application folder; the file's existence is not checked
            // here.
            return AppDomain.CurrentDomain.BaseDirectory + "bycloudzm.exe";
        }

        /// <summary>
        /// 识别后 不确实是什么商品，返回为空时，执行学习
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public BusunessResult CorrectStudyData(List<DBModels.t_bi_product_Model> list)
        {
            bool bRes = false;
            string msg = "";
            string fialCodes = "";
            // Read once, so every correction in the list is sent against the same recognition
            // request.
            string identifyId = GetIdentifyID();
            try
            {
                // Sends one CMD_CORRECT per product. A blank reply or a non-zero status records
                // that code as failed, and any status-0 reply sets bRes.
                for (int i = 0; i < list.Count; i++)
                {
                    DBModels.t_bi_product_Model info = list[i];
                    string code = string.IsNullOrWhiteSpace(info.code) ? info.barcode : info.code;
                    Dictionary<object, object> param = new Dictionary<object, object>();
                    param.Add("cmd", CMD_CORRECT);
                    param.Add("code", code);
                    param.Add("requestId", identifyId);
                    string ret = SendData(param);
                    if (!string.IsNullOrWhiteSpace(ret))
                    {
                        ShiFangAIResult resultInfo = JsonConvert.DeserializeObject<ShiFangAIResult>(ret);
                        if (resultInfo != null && resultInfo.status == 0)
                        {
                            bRes = true;
                        }
                        else
                        {
                            fialCodes += code + ",";
                        }
                    }
                    else
                    {
                        fialCodes += code + ",";
                    }
                    // Pauses 100 ms between commands but not after the last one; for example,
                    // three products give two pauses.
                    if (list.Count > 1)
                    {
                        if (i < list.Count - 1)
                        {
                            Thread.Sleep(CMD_AIINIT);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop; codes not yet sent are neither corrected nor listed
                // as failed.
                Log4NetService.NotesToFile("ShiFang CorrectStudyData Ex:" + ex.ToString());
            }
            // Any failed code turns the result false even if others succeeded, and the trailing
            // comma is cut, so A,B, becomes A,B in the message. An empty list returns false with
            // no message.
            if (!string.IsNullOrWhiteSpace(fialCodes))
            {
                fialCodes = fialCodes.Substring(0, fialCodes.Length - 1);
                bRes = false;
                msg = "编码矫正失败[" + fialCodes + "]";
            }
            return new BusunessResult(bRes, msg);
        }

        /// <summary>
        /// 上传本机食方学习数据
        /// </summary>
        /// <returns></returns>
        public int UpLoadStudyData()
        {
            // Returns -1 for an inactive device or a failed export; otherwise it returns the
            // upload result, 1 or -1.
            if (!shiFangAISDKInfo.activeFlag) return -1;
            string exportpath = ExportStudyData();
            Log4NetService.NotesToFile("食方学习数据已导出 " + exportpath);
            if (!string.IsNullOrWhiteSpace(exportpath))
            {
                return UpLoadStudyFile(exportpath);
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// 导出学习数据
        /// </summary>
        /// <returns></returns>
        public string ExportStudyData()
        {
            string path = "";
            DBModels.sys_store_Model storeInfo = CommBusiness.systemParam.StoreInfo;
            string machNo = CommBusiness.GetMachNo();
            string outPutDir = AppDomain.CurrentDomain.BaseDirectory + "AIStudyData\\";
            // The export folder is emptied first so the zip holds only this run's export; a failed
            // delete is ignored and the folder is reused.
            if (Directory.Exists(outPutDir))
            {
                try
                {
                    Directory.Delete(outPutDir, true);
                }
                catch
                {
                }
            }
            Directory.CreateDirectory(outPutDir);
            Dictionary<object, object> param = new Dictionary<object, object>();
            param.Add("cmd", CMD_EXPORT);
            // The SDK writes its export into this folder and names the file it produced in the
            // reply's file field.
            param.Add("outputDir", outPutDir);
            try
            {
                string retStr = SendData(param);
                if (!string.IsNullOrWhiteSpace(retStr))
                {
                    ShiFangAIResult resultInfo = JsonConvert.DeserializeObject<ShiFangAIResult>(retStr);
                    if (resultInfo != null && resultInfo.status == 0 && File.Exists(resultInfo.file))
                    {
                        // The zip is named account_storecode_machine.zip; for example, account A1,
                        // store S2 and machine 03 give A1_S2_03.zip. DownStudyFile selects remote
                        // files by the same account_storecode_ prefix.
                        string zipFileName = outPutDir + storeInfo.account + "_" + storeInfo.code + "_" + machNo + ".zip";
                        ZipHelper.ZipFile(resultInfo.file, zipFileName);
                        path = zipFileName;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("ShiFang ExportStudyData Ex:" + ex.ToString());
            }
            // An empty string tells UpLoadStudyData that the export failed.
            return path;
        }


        /// <summary>
        /// 上传本机学习数据文件
        /// </summary>
        /// <param name="uploadFilePath"></param>
        /// <returns></returns>
        private int UpLoadStudyFile(string uploadFilePath)
        {
            FileInfo fileinfo = new FileInfo(uploadFilePath);
            // One remote folder per store account, and every machine of that account uploads into
            // it.
            string ftpPath = "YunPosDB/ZMAI_SF/" + CommBusiness.systemParam.StoreInfo.account.Trim();
            FTPService ftp = new FTPService(FtpServer, Constants.UpLoadUser, Constants.UpLoadPwd);
            try
            {
                // MakeDir errors are swallowed, so a folder that already exists does not stop the
                // upload.
                ftp.MakeDir(ftpPath);
            }
            catch
            {
            }
            // A file with the same name is deleted first, so each machine keeps only its latest
            // package on the server.
            if (ftp.FileExist(ftpPath, fileinfo.Name))
            {
                ftp.DeleteFile(ftpPath + "/" + fileinfo.Name);
            }
            Log4NetService.NotesToFile("shifang UpLoadStudyFile Upload start ");
            // The upload counts as successful only when Upload returns a positive value.
            if (ftp.Upload(uploadFilePath, ftpPath) > 0)
            {
                Log4NetService.NotesToFile("shifang UpLoadStudyFile success");
                return 1;
            }
            else
            {
                Log4NetService.NotesToFile("shifang UpLoadStudyFile fail");
                return -1;
            }
        }


        /// <summary>
        /// 同步远端学习数据
        /// </summary>
        /// <param name="storeCode">对应门店的学习数据，空时同步所有门店的学习数据</param>
        /// <param name="autoflag">自动模式 默认为 true</param>
        public int SyncStudyData(string storeCode = "", bool autoflag = true)
        {
            int res = -1;
            try
            {
                // A download error returns -1 before any import. An exception from the download is
                // only logged, and the import still runs on whatever reached the folder.
                if (DownStudyFile(storeCode, autoflag) < 0)
                {
                    return -1;
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("shifang SyncStudyData DownStudyFile fail, ex:" + ex.ToString());
            }
            try
            {
                // The import result is returned as it is: 0 when all packages imported fully, a
                // positive count of partly imported packages, or -1 otherwise; an exception leaves
                // -1.
                res = DownLoadStudyData();
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("shifang SyncStudyData DownLoadStudyData fail, ex:" + ex.ToString());
            }
            return res;
        }

        /// <summary>
        /// 同步远端学习数据表
        /// </summary>
        /// <param name="storeCode"></param>
        /// <param name="autoflag"></param>
        /// <returns></returns>
        public int DownStudyFile(string storeCode = "", bool autoflag = true)
        {
            // The download folder is wiped each time so only this run's packages are imported; a
            // failed delete is ignored.
            if (Directory.Exists(downAIStudyPath))
            {
                try
                {
                    Directory.Delete(downAIStudyPath, true);
                }
                catch
                {
                }
            }
            Directory.CreateDirectory(downAIStudyPath);
            string localLikeFileName = "";
            // With no store code, the machine's own store is used and localLikeFileName is built
            // from it. When a code is given, localLikeFileName stays empty, so no entry is skipped
            // below.
            if (string.IsNullOrWhiteSpace(storeCode))
            {
                storeCode = CommBusiness.systemParam.StoreInfo.code;
                localLikeFileName = CommBusiness.systemParam.StoreInfo.account.Trim() + "_" + storeCode + "_" + CommBusiness.GetMachNo();
            }
            // Prefix match: account_storecode_ selects every machine's package for that store; for
            // example, A1_S2_ matches A1_S2_03.zip and A1_S2_07.zip.
            string likeFileName = CommBusiness.systemParam.StoreInfo.account.Trim() + "_" + storeCode + "_";
            string ftpPath = "YunPosDB/ZMAI_SF/" + CommBusiness.systemParam.StoreInfo.account.Trim();
            FTPService ftp = new FTPService(FtpServer, Constants.UpLoadUser, Constants.UpLoadPwd);
            string[] fileArr = ftp.GetFileList(ftpPath);
            // A null listing is treated as nothing to download, and the method returns 1.
            if (fileArr != null)
            {
                foreach (string file in fileArr)
                {
                    string downFile = file.Trim();
                    if (downFile.StartsWith(likeFileName))
                    {
                        // In automatic mode, an entry whose name equals localLikeFileName exactly
                        // is skipped.
                        if (autoflag && downFile.Equals(localLikeFileName)) continue;
                        string errorMsg = "";
                        // The first download error stops the rest and returns -1; files already
                        // downloaded stay in the folder.
                        ftp.Download(downAIStudyPath, ftpPath + "/" + downFile, out errorMsg);
                        if (!string.IsNullOrWhiteSpace(errorMsg))
                        {
                            Log4NetService.NotesToFile("shifang DownStudyFile " + file + " error " + errorMsg);
                            return -1;
                        }
                    }
                }
            }
            return 1;
        }


        public int DownLoadStudyData()
        {
            int syncCode = 0;
            List<int> resList = new List<int>();
            // Each zip is unpacked into the same unZIP subfolder, which is cleared before every
            // package, and each .sfd file inside is imported through the SDK.
            DirectoryInfo root = new DirectoryInfo(downAIStudyPath);
            FileInfo[] Files = root.GetFiles("*.zip");
            if (Files == null) return syncCode;//无数据
            foreach (FileInfo file in Files)
            {
                int succCount = 0;

                //获取每个zip包进行解压
                string toDir = downAIStudyPath + "\\unZIP\\";
                if (Directory.Exists(toDir))//删除缓存
                {
                    try
                    {
                        Directory.Delete(toDir, true);
                    }
                    catch
                    {
                    }
                }
                try
                {
                    ZipHelper.UnZip(file.FullName, toDir, string.Empty);
                    DirectoryInfo unTozipdir = new DirectoryInfo(toDir);
                    FileInfo[] unFiles = unTozipdir.GetFiles("*.sfd");
                    // A package with no .sfd files returns at once with the code from the previous
                    // package, or 0 if it is the first, and the remaining packages are not
                    // processed.
                    if (unFiles == null || unFiles.Length == 0) return syncCode; //无数据
                    foreach (FileInfo utzFile in unFiles)
                    {
                        // ImportStudyData returns 1 or 0, so the sum counts the files imported
                        // successfully.
                        succCount += ImportStudyData(utzFile.FullName);
                    }
                    // For each package, all files imported gives 1, some gives 2 and none gives
                    // -1; for example, 3 of 4 files gives 2.
                    if (succCount == unFiles.Length)
                    {
                        syncCode = 1;//全部成功
                    }
                    else if (succCount > 0)
                    {
                        syncCode = 2;//部分成功
                    }
                    else
                    {
                        syncCode = -1;//全部失败
                    }
                }
                catch (Exception ex)
                {
                    syncCode = -1;
                    Log4NetService.NotesToFile("shifang DownLoadStudyData Ex：" + ex.ToString());
                }
                resList.Add(syncCode);
            }
            // If every package is at 1 the method returns 0. Otherwise it returns the number of
            // packages at 2, or -1 if none is at 2. For example, [1,2,2,-1] returns 2, [1,-1]
            // returns -1, and no packages at all returns -1.
            if (resList.Count > 0)
            {
                if (!resList.Exists(i => i == -1 || i == 2))
                {
                    return 0;
                }
            }
            if (resList.Exists(i => i == 2))
            {
                return resList.FindAll(i => i == 2).Count;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Returns 1 only for a status-0 reply, and 0 for an empty reply, a failure or an
        /// exception, so that DownLoadStudyData can add the results up.
        /// </summary>
        public int ImportStudyData(string filename)
        {
            Dictionary<object, object> param = new Dictionary<object, object>();
            param.Add("cmd", CMD_IMPORT);
            param.Add("file", filename);
            try
            {
                string ret = SendData(param);
                Log4NetService.NotesToFile("ShiFang ImportStudyData => " + ret);
                if (!string.IsNullOrWhiteSpace(ret))
                {
                    ShiFangAIResult resultInfo = JsonConvert.DeserializeObject<ShiFangAIResult>(ret);
                    if (resultInfo != null && resultInfo.status == 0)
                    {
                        Log4NetService.NotesToFile("ShiFang ImportStudyData Success => " + filename);
                        return 1;
                    }
                    else
                    {
                        Log4NetService.NotesToFile("ShiFang ImportStudyData Fail => " + filename);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("ShiFang ImportStudyData Ex:" + ex.ToString());
            }
            return 0;
        }

        /// <summary>
        /// Sends the key to the server under the aibalcdkey2 field; errors are logged and not
        /// reported to the caller.
        /// </summary>
        public void UpdateCDKey(string cdkey)
        {
            try{
                Dictionary<string, string> para = new Dictionary<string, string>();
                para.Add("aibalcdkey2", cdkey);
                ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/sys/updateMachKey", para);
            }catch(Exception ex)
            {
                Log4NetService.NotesToFile("ShiFangAISerivce UpdateCDKey Ex:"+ex.ToString());
            }
        }

        /// <summary>
        /// 安装食方SDK
        /// </summary>
        /// <returns></returns>
        public BusunessResult SetupSDK()
        {
            // Looks first for SFAISetup.exe in the tool folder, then for the first .exe whose full
            // path contains both AIScale and Server-x64.
            string setupPath = AppDomain.CurrentDomain.BaseDirectory + "\\测试工具";
            string exePath = setupPath + "\\SFAISetup.exe";
            if (!File.Exists(exePath))
            {
                DirectoryInfo theFolder = new DirectoryInfo(setupPath);
                FileInfo[] fileInfo = theFolder.GetFiles("*.exe");
                if (fileInfo != null && fileInfo.Length > 0)
                {
                    foreach (var fi in fileInfo)
                    {
                        if (fi.FullName.Contains("AIScale") && fi.FullName.Contains("Server-x64"))
                        {
                            exePath = fi.FullName;
                            break;
                        }
                    }
                }
            }
            if (!File.Exists(exePath))
            {
                return new BusunessResult(false, setupPath + "\r\n目录未找到食方SDK程序程序");
            }
            // The installer starts hidden and is not waited for, so a true result only means the
            // process was launched.
            Process p = new Process();
            p.StartInfo.FileName = exePath;
            p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            p.Start();
            Log4NetService.NotesToFile("已启动安装食方服务程序");
            return new BusunessResult(true, "");
        }


    }
}
