/*
 * Face registration and face search entry points that take a JSON string, check that the
 * credential fields are present, then open a MainWindow dialog built from them. They report the
 * outcome as JSON with errorCode and errorMess. The public methods deserialize the text for a null
 * check, and CheckData deserializes it again and returns the first missing-field error or an empty
 * string. FaceRegister counts a true dialog result as success. FaceSearch instead succeeds when
 * the window exposes a non-blank ResultUserID after it closes.
 */
using DralaLio.Entity;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DralaLio
{
    public class ByFaceService
    {
        /// <summary>
        /// 人脸注册
        /// </summary>
        /// <param name="jsonData"></param>
        /// <returns></returns>
        public static string FaceRegister(string jsonData)
        {
            // The JSON literal null yields a null dictionary and code 82. Malformed JSON throws
            // here, because this method has no catch.
            Dictionary<string, object> jsonObj = JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonData);
            if (jsonObj==null)
            {
                return BuildResult("82", "参数异常");
            }

            string tip = CheckData(jsonData);
            if (!string.IsNullOrWhiteSpace(tip))
            {
                return tip;
            }


            // licenseInfo is checked after CheckData, so a request missing both a credential and
            // the license reports the credential error.
            if (!jsonObj.ContainsKey("licenseInfo") || jsonObj["licenseInfo"] == null || string.IsNullOrWhiteSpace(jsonObj["licenseInfo"].ToString()))
            {
                return BuildResult("85", "缺少有效的licenseInfo");
            }
            string license = jsonObj["licenseInfo"].ToString();
            string appid = jsonObj["appkey"].ToString();
            string apikey = jsonObj["apikey"].ToString();
            string secretkey = jsonObj["secretkey"].ToString();
            string token = jsonObj["token"].ToString();
            // The final true selects registration mode; FaceSearch passes false.
            MainWindow m = new MainWindow(appid, apikey, secretkey, token, license, true);
          
            // ShowDialog returns a nullable bool, so a null or false result both fall through to
            // code 83.
            if (true == m.ShowDialog())
            {
                return BuildResult("0", "SUCCESS");
            }
            return BuildResult("83", "调用失败");

        }
        /// <summary>
        ///  人脸认证
        /// </summary>
        /// <param name="jsonData"></param>
        /// <returns></returns>
        public static string FaceSearch(string jsonData)
        {
            Dictionary<string, object> jsonObj = JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonData);
            if (jsonObj == null)
            {
                return BuildResult("84", "参数异常");
            }
            string tip = CheckData(jsonData);
            if (!string.IsNullOrWhiteSpace(tip))
            {
                return tip;
            }
            string appid = jsonObj["appkey"].ToString();
            string apikey = jsonObj["apikey"].ToString();
            string secretkey = jsonObj["secretkey"].ToString();
            string token = jsonObj["token"].ToString();
            string license = jsonObj["licenseInfo"].ToString();
            MainWindow m = new MainWindow(appid, apikey, secretkey, token, license, false);
            m.ShowDialog();
            if (!string.IsNullOrWhiteSpace(m.ResultUserID))
            {
                // On success errorCode is the integer 1 rather than a string, and userId carries
                // the matched id.
                return JsonConvert.SerializeObject(new Dictionary<string, object>() { { "errorCode", 1 },{"errorMess","成功"} ,{ "userId", m.ResultUserID } });
            }
            return BuildResult("86", "调用失败");
        }

        /// <summary>
        /// Checks the fields in the order appkey, apikey, secretkey, token and stops at the first
        /// one that is missing or blank. For example, {"appkey":"a"} returns code 85 for apikey. An
        /// empty return means all four are present.
        /// </summary>
        public static string CheckData(string jsonData)
        {
            Dictionary<string, object> jsonObj = JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonData);

            if (!jsonObj.ContainsKey("appkey") || jsonObj["appkey"]==null||string.IsNullOrWhiteSpace(jsonObj["appkey"].ToString()))
            {
                return BuildResult("80", "缺少有效的appkey");
            }
            if (!jsonObj.ContainsKey("apikey") || jsonObj["apikey"] == null || string.IsNullOrWhiteSpace(jsonObj["apikey"].ToString()))
            {
                return BuildResult("85", "缺少有效的apikey");
            }
            if (!jsonObj.ContainsKey("secretkey") || jsonObj["secretkey"] == null || string.IsNullOrWhiteSpace(jsonObj["secretkey"].ToString()))
            {
                return BuildResult("81", "缺少有效的secretkey");
            }
            if (!jsonObj.ContainsKey("token") || jsonObj["token"] == null || string.IsNullOrWhiteSpace(jsonObj["token"].ToString()))
            {
                return BuildResult("82", "缺少有效的token");
            }
            return "";
        }

        private static string BuildResult(string errorCode, string errorMess)
        {
            // errorCode is serialized as a string, for example {"errorCode":"80","errorMess":...}.
            return JsonConvert.SerializeObject(new Dictionary<string, object>() { { "errorCode", errorCode }, { "errorMess", errorMess } });
        }
    }
}
