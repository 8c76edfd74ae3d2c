using Newtonsoft.Json.Linq;

namespace DralaLio
{
    /// <summary>
    /// 人脸窗口（MainWindow）拍照后的注册、认证：结果按百度人脸接口的返回判断
    /// </summary>
    public static class FaceRecognize
    {
        /// <summary>
        /// 认证通过的最低相似度（百度建议 80 分）
        /// </summary>
        public const double PassScore = 80;

        /// <summary>
        /// 人脸注册：把照片注册到组内用户，成功返回 true
        /// </summary>
        public static bool Register(FaceHelper helper, byte[] imageData, string groupId, string userId)
        {
            JObject result = helper.UserAdd(imageData, groupId, userId, "") as JObject;
            return result != null && result["error_code"] != null && (int)result["error_code"] == 0;
        }

        /// <summary>
        /// 人脸认证：在组内搜索最相似的用户，相似度达到 PassScore 返回用户ID，否则返回空
        /// </summary>
        public static string Search(FaceHelper helper, byte[] imageData, string groupId)
        {
            JObject result = helper.Search(imageData, groupId, "", 1) as JObject;
            if (result == null || result["error_code"] == null || (int)result["error_code"] != 0)
            {
                return "";
            }
            JToken user = result["result"]?["user_list"]?.First;
            if (user == null || (double)user["score"] < PassScore)
            {
                return "";
            }
            return user["user_id"].ToString();
        }
    }
}
