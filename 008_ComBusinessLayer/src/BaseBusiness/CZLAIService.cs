/*
 * Wraps a local product-recognition service reached over HTTP, and manages the executable that
 * provides it. The base address is re-read from a parameter on every call, and each endpoint is
 * exposed as a GET or POST helper call whose failures are logged rather than thrown. sdkInfo is
 * shared state: GetRegister and Active replace it, GetStatus sets its version, and
 * GetOnlineStatusInfo reports from it. AIInit must call GetRegister before GetStatus, because
 * GetRegister swaps in a new object that would discard a version set earlier. A key is also cached
 * in a database parameter record and uploaded to a server.
 */
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using Models;

namespace ComBusinessLayer.BaseBusiness
{
    public class CZLAIService
    {
        /// <summary>
        /// 服务地址取参数 CZLAIURL，未设置时为 http://127.0.0.1:17339
        /// </summary>
        private string URL
        {
            get { return DBBusiness.ParamBusiness.GetParameter(0, "CZLAIURL", "http://127.0.0.1:17339").value.TrimEnd('/'); }
        }
        /// <summary>
        /// Sent as the User-Agent header by both httpGet and httpPost.
        /// </summary>
        private string UserAgentWXFacePay = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2;.NET CLR 1.0.3705;";

        /// <summary>
        /// ExitAIExE checks that this file exists but kills by the process name "CraftCata", so the
        /// name and this path must stay in step.
        /// </summary>
        private string AI_EXE_FilePath = AppDomain.CurrentDomain.BaseDirectory + @"CZLAI\CraftCata.exe";
        private string HTML_FilePath = AppDomain.CurrentDomain.BaseDirectory + @"CZLAI\CameraCrop\Camera_crop.html";

        /// <summary>
        /// Lazily loaded by InitCdKeyPara and then reused; SaveCdKey mutates and persists this same
        /// record.
        /// </summary>
        public Models.DBModels.t_bi_parameter_Model CZLCDKeyParam;
        /// <summary>
        /// Starts as an empty instance so GetOnlineStatusInfo can read it before AIInit runs.
        /// </summary>
        public CZLAISDKInfo sdkInfo = new CZLAISDKInfo();

        /// <summary>
        /// 发送get请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        public string httpGet(string url, string body)
        {
            // Stays empty on any failure, because every exception is caught and logged; callers
            // treat a blank string as no answer.
            string returnStr = string.Empty;
            try
            {
                // body is concatenated directly onto the base address, so callers pass a path such
                // as "/predictions", not a query string.
                url = url + body;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

                request.Method = "GET";
                request.ContentType = "application/json";
                request.UserAgent = UserAgentWXFacePay;
                

                // GetResponse throws a WebException for error status codes, so those also end in
                // the catch and yield an empty string.
                using (Stream stream = ((HttpWebResponse)request.GetResponse()).GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        returnStr = reader.ReadToEnd();
                    }
                }
            }
            catch (Exception e)
            {
                Log4NetService.NotesToFile("CZLAIService.httpGet请求异常：" + e.Message);
            }
            return returnStr;
        }

        /// <summary>
        /// 发送post请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public string httpPost(string url, string data)
        {
            // Unlike httpGet, this method catches nothing; every caller wraps it in its own
            // try/catch.
            string result = "";
            Encoding encoding = Encoding.GetEncoding("utf-8");
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.Method = "POST";
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.UserAgent = UserAgentWXFacePay;
            httpWebRequest.ProtocolVersion = HttpVersion.Version11;
            // Disabling Expect: 100-continue sends the body together with the headers instead of
            // waiting for an interim reply.
            httpWebRequest.ServicePoint.Expect100Continue = false;

            Stream stm = httpWebRequest.GetRequestStream();

            // convert
            byte[] byteArray = Encoding.UTF8.GetBytes(data);
            stm.Write(byteArray, 0, byteArray.Length);
            stm.Flush();
            stm.Close();
            stm.Dispose();

            HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse();
            if (response != null)
            {
                Stream ios = response.GetResponseStream();
                string txt = new StreamReader(ios).ReadToEnd();
                // The text is encoded to UTF-8 bytes here and decoded again at the end, so result
                // is the text as read.
                byte[] bt = encoding.GetBytes(txt);
                ios.Close();
                ios.Dispose();
                response.Close();
                response = null;
                if (httpWebRequest != null)
                {
                    httpWebRequest.Abort();
                    httpWebRequest = null;
                }
                result = Encoding.UTF8.GetString(bt);
            }

            return result;
        }

        /// <summary>
        /// 识别商品
        /// </summary>
        /// <returns></returns>
        public CZLAIResult predict()
        {
            // Stays null when the service answers blank or the call throws; callers must
            // null-check.
            CZLAIResult ret = null;
            try
            {
                if (BYAIBusiness.WriteLog())
                {
                    Log4NetService.NotesToFile("CZLAIService.predict识别商品 请求");
                }

                string result = httpGet(URL, "/predictions");

                if (BYAIBusiness.WriteLog())
                {
                    Log4NetService.NotesToFile("CZLAIService.predict识别商品 返回：" + result);
                }

                if (!string.IsNullOrWhiteSpace(result))
                {
                    ret = new CZLAIResult();
                    ret.hasPrediction = true;
                    // The body is expected to be a bare JSON array of names. For example,
                    // ["cola","tea"] gives products [cola, tea], and [] gives an empty list with
                    // hasPrediction still true.
                    ret.products = JsonConvert.DeserializeObject<List<string>>(result);
                }
            }
            catch (Exception e)
            {
                Log4NetService.NotesToFile("CZLAIService.predict请求异常：" + e.ToString());
            }
            return ret;
        }
        /// <summary>
        /// 根据品名查询是否存在商品
        /// </summary>
        /// <returns></returns>
        public CZLAIResult predictByName()
        {
            // Returns null on a blank answer or an exception, as predict does.
            CZLAIResult ret = null;
            try
            {
                if (BYAIBusiness.WriteLog())
                {
                    Log4NetService.NotesToFile("CZLAIService.predictbyname识别商品 请求");
                }

                string result = httpGet(URL, "/predict-product-names");

                if (BYAIBusiness.WriteLog())
                {
                    Log4NetService.NotesToFile("CZLAIService.predictbyname识别商品 返回：" + result);
                }


                if (!string.IsNullOrWhiteSpace(result))
                {
                    // Unlike predict, the whole object comes from the service, e.g.
                    // {"hasPrediction":false,"products":[]}, so the service decides hasPrediction.
                    ret = JsonConvert.DeserializeObject<CZLAIResult>(result);
                }
            }
            catch (Exception e)
            {
                Log4NetService.NotesToFile("CZLAIService.predictbyname请求异常：" + e.ToString());
            }
            return ret;
        }

        /// <summary>
        /// 商品迁移学习
        /// </summary>
        /// <param name="info"></param>
        public void feedback(t_bi_product_Model info)
        {
            try
            {
                // The candidate list holds only the confirmed name, so the feedback value and the
                // single displayed candidate are always the same.
                string[] array0 = new string[] { info.name};
                Dictionary<string, object> map = new Dictionary<string, object>();

                map.Add("feedback", info.name);//反馈结果
                map.Add("displays", array0);//展示给客户的结果候选项 string[]

                string URL1 = this.URL + "/prediction-feedback";

                if (BYAIBusiness.WriteLog())
                {
                    Log4NetService.NotesToFile("CZLAIService.feedback学习 开始，品名 =" + info.name);
                }
                // The response body is ignored; the outcome is visible only through the log.
                httpPost(URL1, JsonConvert.SerializeObject(map));

                if (BYAIBusiness.WriteLog())
                {
                    Log4NetService.NotesToFile("CZLAIService.feedback学习 结束，品名 =" + info.name);
                }
            }
            catch (Exception e)
            {
                Log4NetService.NotesToFile("CZLAIService.feedback学习 异常，" + e.ToString());
            }
        }

        /// <summary>
        /// 重置
        /// </summary>
        /// <returns></returns>
        public Models.DBModels.BusunessResult Reset()
        {
            try
            {
                //重置动态学习（仅重置动态学习，标定学习不重置）
                string url1 = this.URL + "/reset-dynamic-mapping";

                // Success below means only that the POST did not throw; the response text is
                // logged but not checked.
                string ret1 = httpPost(url1, "");

                Log4NetService.NotesToFile("CZLAIService.Reset重置动态学习，ret =" + ret1);
            }
            catch (Exception e)
            {
                Log4NetService.NotesToFile("CZLAIService.Reset重置动态学习 异常，" + e.ToString());

                return new Models.DBModels.BusunessResult(false, "清除异常");
            }
            return new Models.DBModels.BusunessResult(true, "清除成功");
        }

        /// <summary>
        /// 查看识别状态
        /// </summary>
        public void GetStatus()
        {
            // This default survives when the service is unreachable, answers blank, or lacks
            // system.releaseVersion.
            string ver = "1.0.1";

            try
            {
                string status = httpGet(URL, "/status");

                Log4NetService.NotesToFile("CZLAIService.GetStatus查看识别状态：" + status);

                if (!string.IsNullOrWhiteSpace(status))
                {
                    JObject json = (JObject)JsonConvert.DeserializeObject(status);
                    if (json != null)
                    {
                        // If "system" is absent, json["system"] is null and indexing it throws a
                        // NullReferenceException. That lands in the catch, so the default version
                        // is kept.
                        JToken token = json["system"]["releaseVersion"];
                        if (token != null)
                        {
                            ver = token.ToString();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log4NetService.NotesToFile("CZLAIService.GetStatus查看识别状态异常：" + e.ToString());
            }

            // Assigned after the try block so the field is written even on failure. It overwrites
            // any version that GetRegister deserialized.
            sdkInfo.releaseVersion = ver;
        }

        /// <summary>
        /// 获取SDK信息
        /// </summary>
        public void AIInit()
        {
            // GetRegister replaces the whole sdkInfo object, so it has to run first or the version
            // set by GetStatus would be lost.
            GetRegister();
            GetStatus();
        }


        /// <summary>
        /// AI EXE文件路径
        /// </summary>
        /// <returns></returns>
        public string GetAIEXEFilePath()
        {
            return AI_EXE_FilePath;
        }

        /// <summary>
        /// 退出AI程序
        /// </summary>
        public void ExitAIExE()
        {
            // Nothing is killed when the executable is missing from the expected path, even if a
            // process with that name runs.
            if (File.Exists(AI_EXE_FilePath))
            {
                CommBusiness.KillExe("CraftCata");
            }
        }

        /// <summary>
        /// 启动EXE
        /// </summary>
        public void StartAIExE()
        {
            string appFileName = GetAIEXEFilePath();
            if (File.Exists(appFileName))
            {
                // The Process object is not kept, so stopping later relies on the kill by process
                // name in ExitAIExE.
                Process app = new Process
                {
                    StartInfo =
                    {
                        FileName = appFileName,   //要启动的软件
                        WindowStyle = ProcessWindowStyle.Hidden //指定不显示软件窗口 Hidden
                    }
                };
                // Start only when the file exists; otherwise the method returns silently without a
                // log entry.
                app.Start();//启动服务程序

                Log4NetService.NotesToFile("已启动创智链AI服务程序");
            }
        }

        /// <summary>
        /// 停止调用AI程序
        /// </summary>
        public void Stop()
        {
            ExitAIExE();
            Log4NetService.NotesToFile("停止AI服务");
        }
        
        public BZAIStatusResult GetOnlineStatusInfo()
        {
            // OnlineStatus is always 2 here, whatever sdkInfo holds. The other values reflect the
            // last GetRegister, Active or GetStatus call.
            return new BZAIStatusResult()
            {
                OnlineStatus = 2, //在线(1 未启动（未激活or激活失败),2 已启动（已激活）)
                DATA1 = sdkInfo.releaseVersion,
                DATA2 = sdkInfo.remoteValidation ? "1" : "0",
                RecvTime = DateTime.Now,
            };
        }

        /// <summary>
        /// 查看注册状态
        /// </summary>
        public void GetRegister()
        {
            try
            {
                // A GET to /register reads the registration state, while Active POSTs to the same
                // path to register.
                string result = httpGet(URL, "/register");

                Log4NetService.NotesToFile("CZLAIService.GetRegister查看注册激活状态：" + result);

                if (!string.IsNullOrWhiteSpace(result))
                {
                    // The whole object is replaced, so fields missing from the response,
                    // releaseVersion included, fall back to their defaults.
                    sdkInfo = JsonConvert.DeserializeObject<CZLAISDKInfo>(result);
                }
            }
            catch (Exception e)
            {
                Log4NetService.NotesToFile("CZLAIService.GetRegister Ex：" + e.ToString());
            }

            // A JSON body of "null" deserializes to null; this keeps sdkInfo non-null for
            // GetOnlineStatusInfo.
            if (sdkInfo == null)
            {
                sdkInfo = new CZLAISDKInfo();
            }
        }


        /// <summary>
        /// 激活
        /// </summary>
        /// <param name="cdkey"></param>
        public Models.DBModels.BusunessResult Active(string cdkey)
        {
            try
            {
                string url = this.URL + "/register";

                Dictionary<string, object> map = new Dictionary<string, object>();
                // The body sent is {"passphrase": cdkey}.
                map.Add("passphrase", cdkey);

                Log4NetService.NotesToFile("CZLAIService.Active start，url =" + url);
                string ret = httpPost(url, JsonConvert.SerializeObject(map));
                Log4NetService.NotesToFile("CZLAIService.Active end，ret =" + ret);

                if (!string.IsNullOrWhiteSpace(ret))
                {
                    // The registration response replaces sdkInfo in the same way GetRegister does.
                    sdkInfo = JsonConvert.DeserializeObject<CZLAISDKInfo>(ret);
                }
            }
            catch (Exception e)
            {
                Log4NetService.NotesToFile("CZLAIService.Active激活 异常，" + e.ToString());

                return new Models.DBModels.BusunessResult(false, "激活失败，" + e.Message);
            }
            // Success is reported whenever no exception occurred; the content of the response body
            // is not inspected.
            return new Models.DBModels.BusunessResult(true, "激活成功");
        }

        /// <summary>
        /// 下载配置
        /// </summary>
        /// <returns></returns>
        public void UpdateConfig()
        {
            try
            {
                string url = this.URL + "/update-config";

                // The empty POST triggers the config download; the result is only logged and
                // failures are swallowed.
                string ret = httpPost(url, "");

                Log4NetService.NotesToFile("CZLAIService.UpdateConfig下载配置，ret =" + ret);
            }
            catch (Exception e)
            {
                Log4NetService.NotesToFile("CZLAIService.UpdateConfig下载配置 异常，" + e.ToString());
            }
        }

        /// <summary>
        /// 下载模型
        /// </summary>
        /// <returns></returns>
        public void UpdateClassifier()
        {
            try
            {
                string url = this.URL + "/update-classifier";

                // Same pattern as UpdateConfig: the outcome appears only in the log.
                string ret = httpPost(url, "");

                Log4NetService.NotesToFile("CZLAIService.UpdateClassifier下载模型，ret =" + ret);
            }
            catch (Exception e)
            {
                Log4NetService.NotesToFile("CZLAIService.UpdateClassifier下载模型 异常，" + e.ToString());
            }
        }

        /// <summary>
        /// 配置识别区域
        /// </summary>
        /// <returns></returns>
        public Models.DBModels.BusunessResult SetCameraArea()
        {
            try
            {
                string url = this.URL + "/config/image-crop-window";

                // The body is empty, so the request itself carries no crop coordinates.
                string ret = httpPost(url, "");

                Log4NetService.NotesToFile("CZLAIService.SetCameraArea配置识别区域，ret =" + ret);
            }
            catch (Exception e)
            {
                Log4NetService.NotesToFile("CZLAIService.SetCameraArea配置识别区域 异常，" + e.ToString());

                // The failure message carries the exception text so the caller can show it.
                return new Models.DBModels.BusunessResult(false, "配置识别区域异常，" + e.Message);
            }

            // Returns success when the request does not throw.
            return new Models.DBModels.BusunessResult(true, "");
        }



        /// <summary>
        /// 将CDKEY上传到服务端
        /// </summary>
        /// <param name="cdkey"></param>
        public void UpdateCDKey(string cdkey)
        {
            // Saved before and outside the try, so a database failure propagates to the caller and
            // skips the upload. An upload failure, by contrast, is only logged and the local save
            // remains.
            SaveCdKey(cdkey);
            try
            {
                Dictionary<string, string> map = new Dictionary<string, string>();
                // The key is sent as a form field named "aibalcdkey3" to the server's update
                // endpoint.
                map.Add("aibalcdkey3", cdkey);

                ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/sys/updateMachKey", map, 0);
            }
            catch (Exception e)
            {
                Log4NetService.NotesToFile("CZLAIService UpdateCDKey Ex:" + e.ToString());
            }
        }

        /// <summary>
        /// 初始化CDKEY参数
        /// </summary>
        public void InitCdKeyPara()
        {
            // Loaded once per instance, so later changes made to the stored parameter by other
            // code are not seen through this cache.
            if (CZLCDKeyParam == null)
            {
                CZLCDKeyParam = DBBusiness.ParamBusiness.GetParameter(CommBusiness.GetSID(), Constants.MACH_aibalcdkey3, "");
            }
        }
        /// <summary>
        /// 获取CDKEY
        /// </summary>
        /// <returns></returns>
        public string GetCDKey()
        {
            InitCdKeyPara();
            // Returns the value held by the cached record, which reflects any earlier SaveCdKey on
            // this instance.
            return CZLCDKeyParam.value;
        }
        public void SaveCdKey(string cdKey)
        {
            InitCdKeyPara();
            // The cached record is updated in memory before it is persisted, so GetCDKey returns
            // the new key immediately.
            CZLCDKeyParam.value = cdKey;
            DBBusiness.ParamBusiness.UpdateParameter(CZLCDKeyParam);
        }
    }

    /// <summary>
    /// SDK信息
    /// </summary>
    public class CZLAISDKInfo
    {
        /// <summary>
        /// 版本
        /// </summary>
        public string releaseVersion;
        /// <summary>
        /// 服务端是否连通
        /// </summary>
        public bool remoteValidation { get; set; }
        /// <summary>
        /// CK有效期
        /// </summary>
        public string license { get; set; }
        /// <summary>
        /// 设备号
        /// </summary>
        public string deviceSerial { get; set; }
        /// <summary>
        /// 设备号
        /// </summary>
        public string deviceId { get; set; }
        /// <summary>
        ///是否注册
        /// </summary>
        public bool remoteAccessed { get; set; }
    }

    /// <summary>
    /// 返回结果
    /// </summary>
    public class CZLAIResult
    {
        /// <summary>
        /// 是否有识别
        /// </summary>
        public bool hasPrediction { get; set; }
        /// <summary>
        /// 识别品名列表
        /// </summary>
        public List<string> products { get; set; }
    }
}
