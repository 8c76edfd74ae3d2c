/*
 * Wraps one Baidu AIP Face client so callers can detect, search, register, update, list, copy and
 * delete faces, users and groups, and compare or verify face images. The constructor builds the
 * client from the trimmed API key and secret key. The app ID is kept only for the video session
 * request. Search and UserAdd read the liveness and quality settings stored by Init, so Init must
 * run before them if the defaults of "NONE" are not wanted; the other calls either fix their own
 * options or send none. Every client call sits in a try block whose catch leaves the result null,
 * so callers must treat null as a failed request.
 */
using Baidu.Aip.Face;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace DralaLio
{
    /// <summary>
    /// One instance keeps its client and its two control strings across calls, so an Init call
    /// changes every later Search and UserAdd on that instance.
    /// </summary>
    public class FaceHelper
    {
        /// <summary>
        /// Assigned in the constructor and used by every method, so a FaceHelper can be used as
        /// soon as it is constructed.
        /// </summary>
        private Face face = null;
        /// <summary>
        /// APP ID
        /// </summary>
        private string APP_ID = "";
        /// <summary>
        /// API key
        /// </summary>
        private string API_KEY = "";
        /// <summary>
        /// Secret key
        /// </summary>
        private string SECRET_KEY = "";
        /// <summary>
        /// 控制活体动作幅度。NONE: 正常难度
        /// </summary>
        private string liveness_control = "NONE";

        /// <summary>
        /// 过滤图片模糊度低的图片。取值范围[0,1]，0最模糊。NONE: 正常难度
        /// </summary>
        private string quality_control = "NONE";
        /// <summary>
        /// The client is created from the API key and secret key only; the app ID is never passed
        /// to it and is read back only by VideoSessioncode.
        /// </summary>
        public FaceHelper(string appID, string apiKey, string sercretKey)
        {
            // A null, empty or whitespace-only argument becomes "", and any other value is
            // trimmed, so " abc " and "abc" produce the same client.
            APP_ID = !string.IsNullOrWhiteSpace(appID) ? appID.Trim() : "";
            API_KEY = !string.IsNullOrWhiteSpace(apiKey) ? apiKey.Trim() : "";
            SECRET_KEY = !string.IsNullOrWhiteSpace(sercretKey) ? sercretKey.Trim() : "";
            // 初始化一个FaceClient
            face = new Face(API_KEY, SECRET_KEY);
            // Set once here with the value 60000, so every request made through this instance uses
            // the same timeout.
            face.Timeout = 60000;
        }

        /// <summary>
        /// Stores both values exactly as given, with no trimming and no null check. Only Search and
        /// UserAdd read them, so calling Init after those calls does not affect results already
        /// returned.
        /// </summary>
        public void Init(string liveness, string quality)
        {
            liveness_control = liveness;
            quality_control = quality;
        }

        /// <summary>
        /// Asks for age, beauty, expression, face shape, gender, glasses, race and quality fields
        /// for at most one live face. It ignores the Init settings.
        /// </summary>
        public object Detect(byte[] imageData)
        {
            // This runs before the try block, so a null imageData throws an ArgumentNullException
            // to the caller instead of returning null.
            string base64Image = Convert.ToBase64String(imageData);
            string imageType = "BASE64";
            var options = new Dictionary<string, object>{
                {"face_field", "age,beauty,expression,faceshape,gender,glasses,race,qualities"},
                {"face_types", 1},
                {"face_type", "LIVE"}
            };

            object result = null;
            // Any exception from the client is swallowed, leaving result null.
            try
            {
                // 带参数调用
                result = face.Detect(base64Image, imageType, options);
            }
            catch (Exception ex) { }
            return result;
        }
        /// <summary>
        /// 人脸搜索
        /// </summary>
        /// <param name="imageData">人脸图片</param>
        /// <param name="groupIdList">人脸数据集</param>
        /// <param name="user_id">如果有值则在数据集中搜索指定用户</param>
        /// <param name="max_user_num">最大取回用户数量</param>
        /// <returns></returns>
        public object Search(byte[] imageData, string groupIdList, string user_id, int max_user_num)
        {
            // Conversion happens outside the try block, so a null image throws to the caller here
            // as well.
            string base64Image = Convert.ToBase64String(imageData);
            string imageType = "BASE64";
            // Sends the Init values for quality and liveness, together with user_id and
            // max_user_num as given. A null user_id is still placed in the dictionary rather than
            // left out.
            var options = new Dictionary<string, object>{
                                {"quality_control",quality_control},
                                {"liveness_control",liveness_control},
                                {"user_id",user_id},
                                {"max_user_num",max_user_num}
                            };
            object result = null;
            try
            {
                // 带参数调用
                result = face.Search(base64Image, imageType, groupIdList, options);
            }
            catch (Exception ex)
            {
                
            }
            return result;

        }
        /// <summary>
        /// 人脸注册
        /// </summary>
        /// <param name="imageData">人脸图片</param>
        /// <param name="groupId">用户组id（由数字、字母、下划线组成），长度限制128B 注意：groupId和uid_list至少选一个，不能都为空</param>
        /// <param name="userId">用户组内用户的唯一标识。128字节以内，从0-9，a-z，A-Z，_的字符串</param>
        /// <param name="user_info">如果组中存在该uid，且user_info不为空，则更新组内的user_info字段使用base64算法编码，最大长度256B AGgAZWxsbwBhaGVsbG8=</param>
        /// <returns></returns>
        public object UserAdd(byte[] imageData, string groupId, string userId, string user_info)
        {
            // Takes raw bytes and encodes them itself, unlike UserUpdate, which expects an already
            // encoded image string plus its type.
            string base64Image = Convert.ToBase64String(imageData);
            string imageType = "BASE64";
            // Uses the quality and liveness values from Init, so registration checks follow the
            // same settings as Search.
            var options = new Dictionary<string, object>{
                                {"user_info",user_info},
                                {"quality_control",quality_control},
                                {"liveness_control",liveness_control}
                            };
            object result = null;
            try
            {
                // 带参数调用
                result = face.UserAdd(base64Image, imageType, groupId, userId, options);
            }
            catch (Exception ex)
            {
            }
            return result;

        }
        /// <summary>
        /// 人脸更新
        /// </summary>
        /// <param name="image">符合要求的人脸原始图片字节流进行base64编码获得的字符串</param>
        /// <param name="imageType">图片类型<br>BASE64: 图片的base64值，base64编码后的图片数据，编码后的图片大小不超过2M；<br>URL: 图片的 URL地址( 可能由于网络等原因导致下载图片时间过长)；</param>
        /// <param name="groupId">用户组id（由数字、字母、下划线组成），长度限制128B 注意：groupId和uid_list至少选一个，不能都为空</param>
        /// <param name="userId">用户组内用户的唯一标识。128字节以内，从0-9，a-z，A-Z，_的字符串</param>
        /// <param name="user_info">如果组中存在该uid，且user_info不为空，则更新组内的user_info字段使用base64算法编码，最大长度256B AGgAZWxsbwBhaGVsbG8=</param>
        /// <returns></returns>
        public object UserUpdate(string image, string imageType, string groupId, string userId, string user_info)
        {
            // Sends the fixed value "LOW" for both quality and liveness regardless of Init, so an
            // update can pass checks that UserAdd, configured through Init, would apply
            // differently.
            var options = new Dictionary<string, object>{
                                {"user_info",user_info},
                                {"quality_control","LOW"},
                                {"liveness_control","LOW"}
                            };
            object result = null;
            try
            {
                // 带参数调用
                result = face.UserUpdate(image, imageType, groupId, userId, options);
            }
            catch (Exception ex)
            {
            }
            return result;

        }
        /// <summary>
        /// 人脸删除
        /// </summary>
        /// <param name="groupId">用户组ID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="faceToken">指定的人脸token</param>
        /// <returns></returns>
        public object FaceDelete(string groupId, string userId, string faceToken)
        {
            // The client receives userId first and groupId second, the reverse of this method's
            // own parameter order, with no extra options.
            object result = null;
            try
            {
                // 带参数调用
                result = face.FaceDelete(userId, groupId, faceToken, null);
            }
            catch (Exception ex)
            {
            }
            return result;
        }
        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="groupId">用户组ID</param>
        /// <param name="userId">用户ID</param>
        /// <returns></returns>
        public object UserGet(string groupId, string userId)
        {
            // 带参数调用
            object result = null;
            // As in FaceDelete, userId is passed before groupId, while the caller supplies groupId
            // first.
            try
            {
                result = face.UserGet(userId, groupId, null);
            }
            catch (Exception ex)
            {
            }
            return result;
        }
        /// <summary>
        /// 获取用户下人脸列表
        /// </summary>
        /// <param name="groupId">用户组ID</param>
        /// <param name="userId">用户ID</param>
        /// <returns></returns>
        public object FaceGetlist(string groupId, string userId)
        {
            // 带参数调用
            object result = null;
            // Same argument order as UserGet: userId, then groupId, with null options.
            try
            {
                result = face.FaceGetlist(userId, groupId, null);
            }
            catch (Exception ex)
            {
            }
            return result;
        }
        /// <summary>
        /// 获取用户组下用户人脸列表
        /// </summary>
        /// <param name="groupId">用户组ID</param>
        /// <param name="start">默认值0，起始序号</param>
        /// <param name="length">返回数量，默认值100，最多1000</param>
        /// <returns></returns>
        public object GroupGetusers(string groupId, int start = 0, int length = 100)
        {
            // start and length are sent exactly as given. For example, a call with start 200 and
            // length 100 asks the service for entries from position 200 onward, up to 100 of them.
            var options = new Dictionary<string, object>{
                {"start", start},
                {"length", length}
            };
            object result = null;
            try
            {
                // 带参数调用
                result = face.GroupGetusers(groupId, options);
            }
            catch (Exception ex)
            {
            }
            return result;
        }
        /// <summary>
        /// 复制用户
        /// </summary>
        /// <param name="userId">源用户ID</param>
        /// <param name="src_group_id">源用户组id（由数字、字母、下划线组成），长度限制128B</param>
        /// <param name="dst_group_id">目的用户组id（由数字、字母、下划线组成），长度限制128B</param>
        /// <returns></returns>
        public object UserCopy(string userId, string src_group_id = "", string dst_group_id = "")
        {
            // Both group ids go into the dictionary even when empty, but the dictionary is used
            // only in the non-blank branch below.
            var options = new Dictionary<string, object>{
                {"src_group_id", src_group_id},
                {"dst_group_id", dst_group_id}
            };
            object result = null;
            // If src_group_id is null, empty or whitespace, null options are sent and dst_group_id
            // is dropped as well. For example, UserCopy("u1", "", "g2") sends no group ids at all.
            try
            {
                // 带参数调用
                if (string.IsNullOrWhiteSpace(src_group_id))
                    result = face.UserCopy(userId, null);
                else
                    result = face.UserCopy(userId, options);
            }
            catch (Exception ex)
            {
            }
            return result;
        }
        /// <summary>
        /// 删除用户
        /// </summary>
        /// <param name="groupId">源用户组id（由数字、字母、下划线组成），长度限制128B</param>
        /// <param name="userId">源用户ID</param>
        /// <returns></returns>
        public object UserDelete(string groupId, string userId)
        {
            // 带参数调用
            object result = null;
            try
            {
                // Unlike UserGet and FaceDelete, groupId is passed first, in the same order the
                // caller gives it.
                result = face.UserDelete(groupId, userId, null);
            }
            catch (Exception ex)
            {
            }
            return result;
        }
        /// <summary>
        /// 创建用户组
        /// </summary>
        /// <param name="groupId">用户组ID（由数字、字母、下划线组成），长度限制128B</param>
        /// <returns></returns>
        public object GroupAdd(string groupId)
        {
            // 带参数调用
            object result = null;
            try
            {
                // No options are sent, so only groupId reaches the service.
                result = face.GroupAdd(groupId, null);
            }
            catch (Exception ex)
            {
            }
            return result;
        }
        /// <summary>
        /// 删除用户组
        /// </summary>
        /// <param name="groupId">用户组ID（由数字、字母、下划线组成），长度限制128B</param>
        /// <returns></returns>
        public object GroupDelete(string groupId)
        {
            // 带参数调用
            object result = null;
            try
            {
                // No options are sent, so only groupId reaches the service.
                result = face.GroupDelete(groupId, null);
            }
            catch (Exception ex)
            {
            }
            return result;
        }
        /// <summary>
        /// 组列表查询
        /// </summary>
        /// <param name="start">默认值0，起始序号</param>
        /// <param name="length">返回数量，默认值100，最多1000</param>
        /// <returns></returns>
        public object GroupGetlist(int start, int length)
        {
            // A length of zero means "no paging": null options are sent and start is ignored. For
            // example, GroupGetlist(5, 0) sends neither 5 nor 0. Any nonzero length, including a
            // negative one, takes the paged branch.
            if (length == 0)
            {
                // In this branch the method returns directly from inside the try, and the catch
                // returns null, matching the result of the other branch.
                try
                {
                    // 带参数调用
                    return face.GroupGetlist(null);
                }
                catch (Exception ex)
                {
                    return null;
                }
            }
            else
            {
                // Both paging values are sent unchanged; no upper limit is applied here.
                var options = new Dictionary<string, object>{
                                {"start", start},
                                {"length", length}
                            };
                object result = null;
                try
                {
                    // 带参数调用
                    result = face.GroupGetlist(options);
                }
                catch (Exception ex)
                {
                }
                return result;
            }
        }
        /// <summary>
        /// 根据身份证号查找身份库人员
        /// </summary>
        /// <param name="image">人脸图片</param>
        /// <param name="imageType">BASE64: 图片的base64值，base64编码后的图片数据，编码后的图片大小不超过2M；URL: 图片的 URL地址( 可能由于网络等原因导致下载图片时间过长)；</param>
        /// <param name="idCardNumber">身份证号</param>
        /// <param name="name">姓名，与身份证姓名相同</param>
        /// <returns></returns>
        public object PersonVerify(string image, string imageType, string idCardNumber, string name)
        {
            // Fixed "LOW" controls for quality and liveness, independent of Init. The image string
            // and its type are passed through untouched.
            var options = new Dictionary<string, object>{
                                {"quality_control", "LOW"},
                                {"liveness_control", "LOW"}
                            };
            object result = null;
            try
            {
                // 带参数调用
                result = face.PersonVerify(image, imageType, idCardNumber, name, options);
            }
            catch (Exception ex)
            {
            }
            return result;
        }
        /// <summary>
        /// 获取sessioncode和sessionid
        /// </summary>
        /// <returns></returns>
        public object VideoSessioncode()
        {
            // Sends the app ID stored by the constructor, which is "" if that argument was blank.
            var options = new Dictionary<string, object>{
                                {"app_id", APP_ID}
                            };
            object result = null;
            try
            {
                // 带参数调用
                result = face.VideoSessioncode(options);
            }
            catch (Exception ex)
            {
            }
            return result;
        }
        /// <summary>
        /// 比对两张图片中的人脸相似度
        /// </summary>
        /// <param name="imageFaces">人脸图片base64数组（长度【2-2】）</param>
        /// <returns></returns>
        public object Match(string[] imageFaces)
        {
            // Null or fewer than two images returns null without calling the service. There is no
            // upper bound, so an array of three or more images is sent in full.
            if (imageFaces == null || imageFaces.Length < 2)
                return null;
            else
            {
                // Builds one JSON object per image, in array order, so the service sees the images
                // in the order the caller supplied them.
                JArray items = new JArray();
                for (int i = 0; i < imageFaces.Length; i++)
                {
                    // Every entry is labelled BASE64, so each string must already be
                    // base64-encoded image data; a URL here would be sent with the wrong type.
                    items.Add(new JObject
                    {
                        { "image", imageFaces[i] },
                        { "image_type", "BASE64" },
                        { "face_type", "LIVE" },
                        { "quality_control", "LOW" },
                        { "liveness_control", "NONE" }
                    });
                }
                object result = null;
                try
                {
                    // 带参数调用
                    result = face.Match(items);
                }
                catch (Exception ex)
                {
                }
                return result;
            }
        }
        /// <summary>
        /// Applies the same guard as Match and returns null without a request for null input or
        /// fewer than two strings.
        /// </summary>
        public object Faceverify(string[] imageFaces)
        {
            // Like Match, there is no upper limit on the number of images, so every string in the
            // array is sent to the service.
            if (imageFaces == null || imageFaces.Length < 2)
                return null;
            else
            {
                JArray items = new JArray();
                for (int i = 0; i < imageFaces.Length; i++)
                {
                    // Each entry carries only the image, the type BASE64 and a face_field of
                    // "LOW"; no quality or liveness controls are sent.
                    items.Add(new JObject
                    {
                        { "image", imageFaces[i] },
                        { "image_type", "BASE64" },
                        { "face_field", "LOW" }
                    });
                }
                object result = null;
                try
                {
                    // 带参数调用
                    result = face.Faceverify(items);
                }
                catch (Exception ex)
                {
                }
                return result;
            }
        }
    }
}
