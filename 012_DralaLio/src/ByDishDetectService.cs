/*
 * Wraps a remote image-recognition HTTP service for dishes, objects and ingredients behind static
 * methods that share credentials and a cached access token held in static fields. Callers set
 * credentials with init, get a token from refreshToken and store it with setToken, because each
 * dish and object request URL ends with whatever token is cached at that moment. Each request
 * method base64-encodes an image and posts it as form fields, or as JSON in byingredient. It then
 * logs the URL and the response and deserializes the reply into an entity. Exceptions are logged
 * and not rethrown, so a failure comes back as a default or null result.
 */
using System;
using System.Collections.Generic;
using DralaLio.Entity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using SeviceLayer.InterfaceService;
using System.IO;
namespace DralaLio
{
    public static class ByDishDetectService
    {
        /// <summary>
        /// These statics are process-wide. init and setToken change them for every later request
        /// from any caller.
        /// </summary>
        private static string appid = "";
        private static string apikey = "";
        private static string secretkey = "";
        /// <summary>
        /// Only setToken writes this field. refreshToken returns a new token but does not store it
        /// here.
        /// </summary>
        private static string token = "";
        /// <summary>
        /// Prefix for the ingredient endpoint. It stays empty until AIWeightPrintInit is called.
        /// </summary>
        private static string weightPrintUrl = "";
        public static void init(string id,string key,string skey)
        {
          
            // All three values must be non-blank, or the call changes nothing and the earlier
            // credentials stay in place. This way a partial update cannot mix old and new keys.
            if(!string.IsNullOrWhiteSpace(id)&&!string.IsNullOrWhiteSpace(key)&&!string.IsNullOrWhiteSpace(skey))
            {
                appid = id;
                apikey = key;
                secretkey = skey;
            }

        }
        public static void AIWeightPrintInit(string url)
        {
            // Stored without any check, so a blank or null url is kept as given.
            weightPrintUrl = url;
        }
        /// <summary>
        /// 菜品说明，菜图地址上传
        /// </summary>
        /// <param name="brief"></param>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public static dishAddResult dishAdd(dishBriefInfo brief, string filepath)
        {
            // Starts as an empty instance rather than null, so callers get a default object when
            // the request throws or the reply is blank.
            dishAddResult result = new dishAddResult();
            try
            {
                string atoken = getToken();
                string url = ApiForAi.DishAddApi + atoken;

              
              
                Dictionary<string, string> dict = new Dictionary<string, string>();
                // The brief object is sent as a JSON string inside one form field.
                dict.Add("brief", JsonConvert.SerializeObject(brief));            
                // If the path cannot be opened, getFileBase64 throws. The catch below logs the
                // error and the default result is returned.
                dict.Add("image", getFileBase64(filepath));
                dict.Add("appid", appid);
                Log4NetService.NotesToFile("请求链接地址" + url);
                string resData = HttpUtils.httpPost(url, dict, 30);
                Log4NetService.NotesToFile("响应结果" + resData);
                // A blank reply keeps the default instance instead of deserializing.
                if (!string.IsNullOrWhiteSpace(resData))
                {
                    result = JsonConvert.DeserializeObject<dishAddResult>(resData);
               
                }
               
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("请求异常" + ex.ToString());
            }
            return result;
        }
        /// <summary>
        ///  根据图片路径检测菜品
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public static DishDetectInfo dishSearch(string filepath)
        { 
            // Unlike dishAdd, this method returns null on any failure or blank reply, so callers
            // must check for null.
            DishDetectInfo result=null;
            try
            {
                string atoken = getToken();
                string url = ApiForAi.DishSearchApi + atoken;
                string imgdata = getFileBase64(filepath);
                Dictionary<string, string> dict = new Dictionary<string, string>();
                dict.Add("image", imgdata);
                dict.Add("appid", appid);
                Log4NetService.NotesToFile("请求链接地址" + url);
                string resData = HttpUtils.httpPost(url, dict, 30);
                Log4NetService.NotesToFile("响应结果" + resData);
                if (!string.IsNullOrWhiteSpace(resData))
                {
                    result = JsonConvert.DeserializeObject<DishDetectInfo>(resData);
                }
                
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("请求异常" + ex.ToString());
            }
            return result;
        }
        /// <summary>
        /// 根据输入流检测菜品
        /// </summary>
        /// <param name="imageData"></param>
        /// <returns></returns>
        public static DishDetectInfo dishSearch(byte[] imageData)
        {
            // Same flow as the path overload, but it encodes bytes already in memory. A null array
            // makes the encoding throw, which is logged and gives null.
            DishDetectInfo result = null;
            try
            {
                string atoken = getToken();
                string url = ApiForAi.DishSearchApi + atoken;
                string imgdata = Convert.ToBase64String(imageData);
                Dictionary<string, string> dict = new Dictionary<string, string>();
                dict.Add("image", imgdata);
                dict.Add("appid", appid);
                Log4NetService.NotesToFile("请求链接地址" + url);
                string resData = HttpUtils.httpPost(url, dict, 30);
                Log4NetService.NotesToFile("响应结果" + resData);
                if (!string.IsNullOrWhiteSpace(resData))
                {
                    result = JsonConvert.DeserializeObject<DishDetectInfo>(resData);
                }
               
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("请求异常" + ex.ToString());
            }
            return result;
        }
        private static string getToken()
        {
            // Returns the cached value without refreshing it. Before setToken is called, this is
            // the empty initial string.
            return token;

        }
        /// <summary>
        /// 设置token缓存
        /// </summary>
        /// <param name="token"></param>
        public static void setToken(string token )
        {
            ByDishDetectService.token = token;
        }
        /// <summary>
        /// 获取Token
        /// </summary>
        /// <returns></returns>
        public static string refreshToken()
        {
            // Returns an empty string when the reply is blank, carries a non-blank error field,
            // lacks a non-blank access_token, or the call throws.
            string result = "";
            try
            {
                // Both keys travel in the query string, so the form body below is empty.
                string url = ApiForAi.queryTokenApi+"client_id=" + apikey + "&client_secret=" + secretkey;

                Dictionary<string, string> paras = new Dictionary<string, string>();
                // The logged URL omits client_secret, so the secret key is never written to the
                // log.
                Log4NetService.NotesToFile("请求链接地址" + ApiForAi.queryTokenApi + "client_id=" + apikey);
                string resData = HttpUtils.httpPost(url, paras, 30);
                Log4NetService.NotesToFile("响应结果" + resData);

                if (!string.IsNullOrWhiteSpace(resData))
                {
                    // If the reply is a JSON array or a scalar, the cast throws; the catch below
                    // logs it and the empty result is returned.
                    JObject obj = (JObject)JsonConvert.DeserializeObject(resData);

                    if (obj["error"] == null || string.IsNullOrWhiteSpace(obj["error"].ToString()))
                    {
                        if (obj["access_token"] != null && !string.IsNullOrWhiteSpace(obj["access_token"].ToString()))
                        {
                            result = obj["access_token"].ToString();

                        }
                    }

                }
            }
            catch(Exception ex)
            {
                Log4NetService.NotesToFile("请求异常" + ex.ToString());
            }
            return result;
        }
        //base64编码的字符串 
        public static string getFileBase64(string fileName)
        {
            // The whole file is read into one array sized from the stream length. Its int cast
            // limits a single read to files under 2 GB.
            FileStream filestream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            byte[] arr = new byte[filestream.Length];
            filestream.Read(arr, 0, (int)filestream.Length);
            string base64 = Convert.ToBase64String(arr);
            filestream.Close();
            return base64;

        }
        /// <summary>
        /// 菜品删除
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="cont_sign"></param>
        /// <returns></returns>
        public static dishAddResult dishDelete(string filepath, string cont_sign)
        {
            dishAddResult result = new dishAddResult();
            string resData = string.Empty;
            // When neither a file nor a cont_sign is given, the default result is returned without
            // any request.
            if (string.IsNullOrWhiteSpace(filepath)&&string.IsNullOrWhiteSpace(cont_sign))
            {
                return result;
            }
            try
            {
                string atoken = getToken();
                string url = ApiForAi.DishDeleteApi +  atoken;
                string imgdata = "";
                if (!string.IsNullOrWhiteSpace(filepath))
                {
                    imgdata = getFileBase64(filepath);
                }

                Dictionary<string, string> dict = new Dictionary<string, string>();
                // The image takes precedence. cont_sign is sent only when there is no file path,
                // for example filepath "" with cont_sign "abc" sends only cont_sign.
                if (!string.IsNullOrWhiteSpace(imgdata))
                {
                    dict.Add("image", imgdata);
                }
                else
                {
                    dict.Add("cont_sign", cont_sign);
                }             
                // appid is added in both branches, so each delete request carries it.
                dict.Add("appid", appid);
                Log4NetService.NotesToFile("请求链接地址" + url);

                resData = HttpUtils.httpPost(url, dict, 30);
                Log4NetService.NotesToFile("响应结果" + resData);
                if (!string.IsNullOrWhiteSpace(resData))
                {
                    result = JsonConvert.DeserializeObject<dishAddResult>(resData);
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("请求异常" + ex.ToString());
            }
            return result;

        }
        /// <summary>
        ///  图像中对象识别
        /// </summary>
        /// <param name="imageData"></param>
        /// <returns></returns>
        public static objectDetectInfo object_detect(byte[] imageData)
        {
            objectDetectInfo result = null;
            try
            {
                string atoken = getToken();
                string url = ApiForAi.object_detect_api + atoken;
                string imgdata = Convert.ToBase64String(imageData);
                Dictionary<string, string> dict = new Dictionary<string, string>();
                // Unlike the dish calls, this request sends no appid. It adds a with_face flag set
                // to "1" instead.
                dict.Add("image", imgdata);
                dict.Add("with_face", "1");
                Log4NetService.NotesToFile("请求链接地址" + url);
                string resData = HttpUtils.httpPost(url, dict, 30);
                Log4NetService.NotesToFile("响应结果" + resData);
                if (!string.IsNullOrWhiteSpace(resData))
                {
                    result = JsonConvert.DeserializeObject<objectDetectInfo>(resData);
                }

            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("请求异常" + ex.ToString());
            }
            return result;
        }
        /// <summary>
        /// 营养成分识别
        /// </summary>
        /// <param name="imageData"></param>
        /// <returns></returns>
        public static imageDetectInfo byingredient(byte[] imageData)
        {
            imageDetectInfo result = null;
            try
            {
                string atoken = getToken();
                atoken = "";
                // The ingredient address is built from weightPrintUrl, so AIWeightPrintInit must
                // run first or the URL starts with the endpoint alone.
                string url = weightPrintUrl + ApiForAi.ByImageIngredient + atoken;
                string imgdata = Convert.ToBase64String(imageData);
                Dictionary<string, string> dict = new Dictionary<string, string>();
                dict.Add("image", imgdata);
                dict.Add("pram", "{}");
                Log4NetService.NotesToFile("请求链接地址" + url);
                // The body is a JSON object holding the image and the pram string "{}". It is sent
                // as JSON rather than as form fields.
                string resData = HttpUtils.postByJson(url, JsonConvert.SerializeObject(dict), 10);
                Log4NetService.NotesToFile("响应结果" + resData);
                if (!string.IsNullOrWhiteSpace(resData))
                {
                    result = JsonConvert.DeserializeObject<imageDetectInfo>(resData);
                }

            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("请求异常" + ex.ToString());
            }
            return result;
        }
    }


}
