using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 云端同步客户端：以表单 POST 调用 Constants.SERVER_URL 下的接口，
    /// 返回 {"retcode":"200","retmsg":"","data":...} 格式的 JSON 文本。
    /// </summary>
    public static class ClientSynBusiness
    {
        public static JsonSerializerSettings JsonSeriSetting = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
            MissingMemberHandling = MissingMemberHandling.Ignore,
            DateFormatString = "yyyy-MM-dd HH:mm:ss"
        };

        /// <summary>
        /// 最后一次请求云端的时间
        /// </summary>
        public static DateTime LastZMHttpRequestTime = DateTime.Now;

        /// <summary>
        /// 默认超时（秒）
        /// </summary>
        private const int DefaultTimeout = 30;

        /// <summary>
        /// 云端每页下传的行数
        /// </summary>
        public const int PageSize = 5000;

        #region 返回判断
        public static bool isSuccess(JObject jo)
        {
            return jo != null && jo["retcode"] != null && jo["retcode"].ToString() == "200";
        }

        /// <summary>
        /// 外卖中转（WmSvr）返回：retcode 为 "1" 表示成功
        /// </summary>
        public static bool isSuccessOne(JObject jo)
        {
            return jo != null && jo["retcode"] != null && jo["retcode"].ToString() == "1";
        }
        #endregion

        #region HTTP
        /// <summary>
        /// 表单 POST，返回应答文本；网络异常时返回空串
        /// </summary>
        public static string ZMHttpRequest(string url, Dictionary<string, string> p, SynCmdType cmdType)
        {
            return ZMHttpRequest(url, p, DefaultTimeout);
        }

        /// <summary>
        /// callingApi 为 0 时是调用云端接口，带上门店、终端与令牌；非 0 时按原样提交。
        /// 带 queryresultid 的请求没有得到应答（超时、断开）时，以同一 queryresultid 再查结果，最多 queryresulttims 次：
        /// 云端按该 id 回已办请求的结果，不重复办理
        /// </summary>
        public static string ZMHttpRequest(string url, Dictionary<string, string> p, int timeout = DefaultTimeout, int callingApi = 0)
        {
            string ret = Post(url, p, timeout, callingApi);
            int times;
            if (ret == "" && p != null && p.ContainsKey("queryresultid") && p.ContainsKey("queryresulttims") && int.TryParse(p["queryresulttims"], out times))
            {
                for (int i = 1; i <= times && ret == ""; i++)
                {
                    Thread.Sleep(500);
                    Log4NetService.NotesToFile("请求[" + url + "]未得到应答，第" + i + "次查询结果：" + p["queryresultid"]);
                    ret = Post(url, p, timeout, callingApi);
                }
            }
            return ret;
        }

        private static string Post(string url, Dictionary<string, string> p, int timeout, int callingApi)
        {
            try
            {
                Dictionary<string, string> form = callingApi == 0 ? AddCommonParams(p) : (p ?? new Dictionary<string, string>());
                string body = string.Join("&", form.Select(c => Uri.EscapeDataString(c.Key) + "=" + Uri.EscapeDataString(c.Value ?? "")));
                byte[] data = Encoding.UTF8.GetBytes(body);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                request.Timeout = (timeout <= 0 ? DefaultTimeout : timeout) * 1000;
                request.ReadWriteTimeout = request.Timeout;
                request.ContentLength = data.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    LastZMHttpRequestTime = DateTime.Now;
                    return reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("请求[" + url + "]失败：" + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// 带等待提示的请求：应答 0.5 秒内未到时显示等待框（BusLoadingWait，同 BYPayBusiness.HttpRequestLoading），
        /// 关闭等待框返回空串；自助机（IsZMSelfService）直接请求
        /// </summary>
        public static string ZMHttpRequestLoading(string url, Dictionary<string, string> p)
        {
            return ZMHttpRequestLoading(url, p, "", DefaultTimeout);
        }

        public static string ZMHttpRequestLoading(string url, Dictionary<string, string> p, string text)
        {
            return ZMHttpRequestLoading(url, p, text, DefaultTimeout);
        }

        public static string ZMHttpRequestLoading(string url, Dictionary<string, string> p, string text, int timeout)
        {
            return Loading(text, () => ZMHttpRequest(url, p, timeout));
        }

        public static string ZMHttpRequestLoading(string url, Dictionary<string, string> p, string text, SynCmdType cmdType)
        {
            return ZMHttpRequestLoading(url, p, text, DefaultTimeout);
        }

        private static string Loading(string text, Func<string> request)
        {
            Log4NetService.NotesToFile(text);
            bool started = false;
            if (!CommBusiness.IsZMSelfService)
            {
                try
                {
                    return LoadingWait(string.IsNullOrWhiteSpace(text) ? "操作中，请耐心等待......" : text, request, ref started);
                }
                catch (Exception ex) when (!started)
                {
                    //没有窗口环境（或非 STA 线程）时等待框建不起来，请求尚未发出：直接请求
                    Log4NetService.NotesToFile("等待框不可用：" + ex.Message);
                }
            }
            return request();
        }

        private static string LoadingWait(string text, Func<string> request, ref bool started)
        {
            string ret = null;
            BusLoadingWait wait = new BusLoadingWait(text);
            wait.BWAsyn.DoWork += (s, e) =>
            {
                ret = request();
            };
            started = true;
            wait.RunBWAsyn();
            TimeOutService timeService = new TimeOutService(500);
            while (!timeService.isTimeOutByMilliseconds())
            {
                if (ret != null) break;
            }
            if (ret == null)
            {
                bool? flag = wait.ShowDialog();
                if (flag == false)
                {
                    return "";
                }
            }
            return ret ?? "";
        }

        /// <summary>
        /// 上传文件（multipart/form-data），表单字段与文件一起提交
        /// </summary>
        public static string ZMUploadFileLoading(string url, string file, Dictionary<string, string> dict, string text)
        {
            return Loading(text, () => UploadFile(url, file, dict));
        }

        private static string UploadFile(string url, string file, Dictionary<string, string> dict)
        {
            try
            {
                string boundary = "----" + DateTime.Now.Ticks.ToString("x");
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "multipart/form-data; boundary=" + boundary;
                request.Timeout = DefaultTimeout * 1000;
                using (MemoryStream ms = new MemoryStream())
                {
                    foreach (var item in AddCommonParams(dict))
                    {
                        byte[] field = Encoding.UTF8.GetBytes("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + item.Key + "\"\r\n\r\n" + item.Value + "\r\n");
                        ms.Write(field, 0, field.Length);
                    }
                    byte[] head = Encoding.UTF8.GetBytes("--" + boundary + "\r\nContent-Disposition: form-data; name=\"file\"; filename=\"" + Path.GetFileName(file) + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
                    ms.Write(head, 0, head.Length);
                    byte[] content = File.ReadAllBytes(file);
                    ms.Write(content, 0, content.Length);
                    byte[] tail = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
                    ms.Write(tail, 0, tail.Length);
                    request.ContentLength = ms.Length;
                    using (Stream stream = request.GetRequestStream())
                    {
                        ms.WriteTo(stream);
                    }
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    LastZMHttpRequestTime = DateTime.Now;
                    return reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("上传[" + url + "]失败：" + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// 每个请求都带上门店、终端与令牌
        /// </summary>
        private static Dictionary<string, string> AddCommonParams(Dictionary<string, string> p)
        {
            Dictionary<string, string> form = p == null ? new Dictionary<string, string>() : new Dictionary<string, string>(p);
            if (!form.ContainsKey("sid")) form.Add("sid", CommBusiness.GetSID().ToString());
            if (!form.ContainsKey("spid")) form.Add("spid", CommBusiness.GetSPID().ToString());
            if (!form.ContainsKey("machno")) form.Add("machno", CommBusiness.MachNo ?? "");
            if (!form.ContainsKey("token")) form.Add("token", CommBusiness.stoken ?? "");
            return form;
        }

        /// <summary>
        /// 云地址切换：参数 LastDomainName（sid 0）有值时，云端各地址的域名换成它，否则用 Constants.DefaultDomainName
        /// </summary>
        public static void SwitchDomainName()
        {
            try
            {
                object obj = SeviceLayer.DbService.DbHelper.ExecuteScalar("select value from t_bi_parameter where sid = 0 and code = @code",
                    new { code = Constants.LastDomainName });
                string domain = obj == null || string.IsNullOrWhiteSpace(obj.ToString()) ? Constants.DefaultDomainName : obj.ToString().Trim().TrimEnd('/');
                if (domain == currentDomainName)
                {
                    return;
                }
                Constants.SERVER_URL = SwitchDomain(Constants.SERVER_URL, domain);
                Constants.SERVER_DOMAIN_NAME = SwitchDomain(Constants.SERVER_DOMAIN_NAME, domain);
                Constants.PosZMURI = SwitchDomain(Constants.PosZMURI, domain);
                Constants.PrintSourceURI = SwitchDomain(Constants.PrintSourceURI, domain);
                Constants.TakeOutURI = SwitchDomain(Constants.TakeOutURI, domain);
                currentDomainName = domain;
                Log4NetService.NotesToFile("云地址切换为：" + domain);
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("云地址切换失败：" + ex.Message);
            }
        }

        private static string currentDomainName = Constants.DefaultDomainName;

        private static string SwitchDomain(string url, string domain)
        {
            return url.StartsWith(currentDomainName) ? domain + url.Substring(currentDomainName.Length) : url;
        }

        public static string GetSynQueryResultID()
        {
            return CommBusiness.GetVarcharPrimaryID();
        }
        #endregion

        #region 登录
        public static string LoginSystem(string account, string code, string pwd)
        {
            Dictionary<string, string> p = new Dictionary<string, string>();
            p.Add("account", account);
            p.Add("code", code);
            p.Add("pwd", pwd);
            p.Add("machcode", CommBusiness.GetHWUniqueIDNew());
            return ZMHttpRequest(Constants.SERVER_URL + "/sys/login.do", p);
        }

        /// <summary>
        /// 扫码登录
        /// </summary>
        public static string LoginSystem(string code)
        {
            Dictionary<string, string> p = new Dictionary<string, string>();
            p.Add("logincode", code);
            p.Add("machcode", CommBusiness.GetHWUniqueIDNew());
            return ZMHttpRequest(Constants.SERVER_URL + "/sys/qrlogin.do", p);
        }

        /// <summary>
        /// 扫码登录状态，Data 为返回的 data JSON（含 status）
        /// </summary>
        public static BusunessResult QueryLoginState(string code)
        {
            Dictionary<string, string> p = new Dictionary<string, string>();
            p.Add("logincode", code);
            return ToResult(ZMHttpRequest(Constants.SERVER_URL + "/sys/queryLoginState.do", p), false);
        }

        /// <summary>
        /// 商户号查询，Data 为 sys_store_Model
        /// </summary>
        public static BusunessResult AccountQuery(string account)
        {
            Dictionary<string, string> p = new Dictionary<string, string>();
            p.Add("account", account);
            BusunessResult result = ToResult(ZMHttpRequest(Constants.SERVER_URL + "/sys/accountQuery.do", p), false);
            if (result.Success && result.Data != null)
            {
                result.Data = JsonConvert.DeserializeObject<sys_store_Model>(result.Data.ToString(), JsonSeriSetting);
                if (result.Data == null)
                {
                    result.Success = false;
                    result.Message = "商户号[" + account + "]不存在";
                }
            }
            return result;
        }

        private static BusunessResult ToResult(string ret, bool loading)
        {
            if (string.IsNullOrWhiteSpace(ret))
            {
                return new BusunessResult(false, "网络连接失败");
            }
            JObject jo = (JObject)JsonConvert.DeserializeObject(ret, JsonSeriSetting);
            if (!isSuccess(jo))
            {
                return new BusunessResult(false, jo["retmsg"] == null ? "" : jo["retmsg"].ToString());
            }
            return new BusunessResult(true, "", jo["data"] == null ? null : jo["data"].ToString());
        }
        #endregion

        #region 日志、版本、参数
        public static void SynSysLog(string app, string msg)
        {
            Dictionary<string, string> p = new Dictionary<string, string>();
            p.Add("app", app);
            p.Add("msg", msg);
            p.Add("createtime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            ZMHttpRequest(Constants.SERVER_URL + "/sys/sysLog.do", p, 10);
        }

        /// <summary>
        /// 版本列表，ArrayData = [正式版列表, 测试版列表]
        /// </summary>
        public static BusunessResult getAllVersion(string currentVersion, string type)
        {
            Dictionary<string, string> p = new Dictionary<string, string>();
            p.Add("version", currentVersion);
            p.Add("type", type);
            return ToVersionResult<List<sys_version_Model>>(ZMHttpRequest(Constants.SERVER_URL + "/sys/getAllVersion.do", p));
        }

        /// <summary>
        /// 最新版本，ArrayData = [正式版, 测试版]
        /// </summary>
        public static BusunessResult getLastestVersion(string type)
        {
            Dictionary<string, string> p = new Dictionary<string, string>();
            p.Add("type", type);
            return ToVersionResult<sys_version_Model>(ZMHttpRequest(Constants.SERVER_URL + "/sys/getLastestVersion.do", p));
        }

        private static BusunessResult ToVersionResult<T>(string ret)
        {
            BusunessResult result = ToResult(ret, false);
            if (result.Success && result.Data != null)
            {
                JObject data = (JObject)JsonConvert.DeserializeObject(result.Data.ToString(), JsonSeriSetting);
                result.ArrayData = new object[] { data["formal"] == null ? null : (object)JsonConvert.DeserializeObject<T>(data["formal"].ToString(), JsonSeriSetting), data["test"] == null ? null : (object)JsonConvert.DeserializeObject<T>(data["test"].ToString(), JsonSeriSetting) };
            }
            return result;
        }

        /// <summary>
        /// 上传本地参数到云端
        /// </summary>
        public static void UpdateServerParam(List<t_bi_parameter_Model> list)
        {
            if (list == null || list.Count == 0)
            {
                return;
            }
            Dictionary<string, string> p = new Dictionary<string, string>();
            p.Add("data", JsonConvert.SerializeObject(list, JsonSeriSetting));
            string ret = ZMHttpRequest(Constants.SERVER_URL + "/sys/updateParam.do", p);
            if (string.IsNullOrWhiteSpace(ret) || !isSuccess((JObject)JsonConvert.DeserializeObject(ret, JsonSeriSetting)))
            {
                Log4NetService.NotesToFile("上传参数失败：" + ret);
            }
        }
        #endregion

        #region 数据下传、查询
        /// <summary>
        /// 下传一页表数据（每页最多 5000 行）；失败返回 null
        /// </summary>
        public static List<T> CheckTableDown<T>(bool incrementUpdate, string table, int page, string where, string type)
        {
            Dictionary<string, string> p = new Dictionary<string, string>();
            p.Add("table", table);
            p.Add("increment", incrementUpdate ? "1" : "0");
            p.Add("page", page.ToString());
            p.Add("rows", PageSize.ToString());
            p.Add("where", where ?? "");
            p.Add("type", type ?? "");
            string ret = ZMHttpRequest(Constants.SERVER_URL + "/data/download.do", p, 120);
            if (string.IsNullOrWhiteSpace(ret))
            {
                return null;
            }
            JObject jo = (JObject)JsonConvert.DeserializeObject(ret, JsonSeriSetting);
            if (!isSuccess(jo))
            {
                Log4NetService.NotesToFile("下传[" + table + "]失败：" + jo["retmsg"]);
                return null;
            }
            if (jo["data"] == null || string.IsNullOrWhiteSpace(jo["data"].ToString()))
            {
                return new List<T>();
            }
            return JsonConvert.DeserializeObject<List<T>>(jo["data"].ToString(), JsonSeriSetting);
        }

        public static List<t_bi_product_Model> CheckProduct(bool incrementUpdate, int page)
        {
            return CheckTableDown<t_bi_product_Model>(incrementUpdate, "t_bi_product", page, "", "1");
        }

        public static List<t_label_queue_info_Model> CheckLabelInfo(bool incrementUpdate, int page)
        {
            return CheckTableDown<t_label_queue_info_Model>(incrementUpdate, "t_label_queue_info", page, "", "1");
        }

        public static List<t_label_queue_info_Model> ElecCheckLabelInfo(bool incrementUpdate, int page)
        {
            return CheckTableDown<t_label_queue_info_Model>(incrementUpdate, "t_label_queue_info", page, "", "2");
        }

        /// <summary>
        /// 云端执行查询语句，返回应答 JSON 文本（行数据在 data 中）
        /// </summary>
        public static string Query(string sql)
        {
            return Query(sql, 0, 0);
        }

        public static string Query(string sql, int page, int rows)
        {
            Dictionary<string, string> p = new Dictionary<string, string>();
            p.Add("sql", sql);
            p.Add("page", page.ToString());
            p.Add("rows", rows.ToString());
            return ZMHttpRequest(Constants.SERVER_URL + "/data/query.do", p, 60);
        }

        /// <summary>
        /// 标记安卓标签打印请求已打印
        /// </summary>
        public static void UpdateLabelPrnFlag(string id)
        {
            Dictionary<string, string> p = new Dictionary<string, string>();
            p.Add("id", id);
            ZMHttpRequest(Constants.SERVER_URL + "/label/updatePrnFlag.do", p);
        }
        #endregion

        #region 电子价签
        /// <summary>
        /// 向电子价签平台 POST JSON（url + "/" + path）；certPass 不为空时带上程序目录下 hanshuo.pfx 客户端证书
        /// </summary>
        public static string SendLabelHttpRequest(string url, string path, object labelInfo, string certPass)
        {
            return PostJson(url.TrimEnd('/') + "/" + path, JsonConvert.SerializeObject(labelInfo, JsonSeriSetting), certPass);
        }

        public static string SendLabelHttpRequestSmart(string url, string path, object labelInfo)
        {
            return PostJson(url.TrimEnd('/') + "/" + path, JsonConvert.SerializeObject(labelInfo, JsonSeriSetting), "");
        }

        /// <summary>
        /// 思飞价签：签名 = MD5(账号 + 门店 + 时间戳 + appKey)
        /// </summary>
        public static string SendSiFeiLabelHttpRequest(string url, int account, int storeCode, string appKey, SiFeiLabelInfo info, List<SiFeiLabelDetailInfo> items)
        {
            string timestamp = CommBusiness.GetTenTimestamp();
            JObject body = new JObject
            {
                ["account"] = account,
                ["storeCode"] = storeCode,
                ["timestamp"] = timestamp,
                ["sign"] = SeviceLayer.InterfaceService.EncryptionUtils.Md5(account.ToString() + storeCode + timestamp + appKey),
                ["info"] = info == null ? null : JObject.FromObject(info),
                ["items"] = JArray.FromObject(items ?? new List<SiFeiLabelDetailInfo>())
            };
            return PostJson(url, body.ToString(Formatting.None), "");
        }

        private static string PostJson(string url, string json, string certPass)
        {
            try
            {
                byte[] data = Encoding.UTF8.GetBytes(json);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/json;charset=utf-8";
                request.Timeout = DefaultTimeout * 1000;
                string certFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hanshuo.pfx");
                if (!string.IsNullOrEmpty(certPass) && File.Exists(certFile))
                {
                    request.ClientCertificates.Add(new System.Security.Cryptography.X509Certificates.X509Certificate2(certFile, certPass));
                }
                request.ContentLength = data.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("价签请求[" + url + "]失败：" + ex.Message);
                return "";
            }
        }
        #endregion
    }

    /// <summary>
    /// 云端请求方式
    /// </summary>
    public enum SynCmdType
    {
        OnLine = 0,
        OffLine = 1
    }
}
