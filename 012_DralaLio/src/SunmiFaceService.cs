/*
 * Registers, replaces and deletes member face images in a remote face-recognition service over
 * HTTP POST, sending a secret in every request; the secret is read from the database parameter
 * store when the object is built. AddFace turns a group name into a group id through GetGroupId,
 * which lists the existing groups and creates one when the name is absent, and then uploads the
 * image under that id. UpdateSunmiMemberFace looks up the stored face, deletes it through
 * DeleteFace and then calls AddFace. GetGroupId, AddFace and DeleteFace log exceptions and return
 * an empty string, a failed result or false; UpdateSunmiMemberFace has no handler of its own.
 */
using ComBusinessLayer.BaseBusiness;
using Models.DBModels;
using Models.SunmiModels;
using Newtonsoft.Json;
using SeviceLayer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DralaLio
{
    public class SunmiFaceService
    {
        public SunmiFaceService()
        {
            // The secret is read once per instance; a missing parameter leaves it empty, and only
            // UpdateSunmiMemberFace checks for that before sending requests.
            var secret = DBBusiness.GetParameter(CommBusiness.GetSID(), "aiFaceSecret");
            secret_id = secret != null ? secret.value : "";
        }
        /// <summary>
        /// 签名
        /// </summary>
        private string secret_id { get; set; }

        /// <summary>
        /// 获取分组编码
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        public string GetGroupId(string groupName)
        {
            try
            {
                #region
                Dictionary<string, string> param = new Dictionary<string, string>();
                param.Add("secret_id", secret_id);
                string responData = SunmiFaceHttpRequestService.PostRequest("/ai/face/group/list", param, "");
                if (string.IsNullOrWhiteSpace(responData)) return "";
                GroupListResult result = JsonConvert.DeserializeObject<GroupListResult>(responData);
                // Group names are matched exactly, and the first match wins when the list holds
                // duplicates.
                var group_list = result.data.group_list.FirstOrDefault(p => p.group_name == groupName);
                if (group_list == null)
                {
                    Dictionary<string, string> param1 = new Dictionary<string, string>();
                    param1.Add("secret_id", secret_id);
                    param1.Add("group_name", groupName);
                    // The same literal id value is sent for every new group, so the id this method
                    // returns comes from the service's reply, not from this value.
                    param1.Add("group_id", "shop_");
                    param1.Add("group_type", "face");
                    string responData1 = SunmiFaceHttpRequestService.PostRequest("/ai/face/group/", param1, "");
                    AddGroupReuslt model1 = JsonConvert.DeserializeObject<AddGroupReuslt>(responData1);
                    // A reply with no data falls through to the empty string at the end, which
                    // callers treat as failure.
                    if (model1.data!=null)
                    {
                        return model1.data.group_id;
                    }
                }
                else
                {
                    return group_list.group_id;
                }
                #endregion
            }
            catch (Exception ex)
            {
                Log4NetService.ErrorLog("获取商米群编码："+ex.Message);
            }
            return "";
        }

        /// <summary>
        /// 添加人脸
        /// </summary>
        /// <param name="groupName"></param>
        /// <param name="memberName"></param>
        /// <param name="imgUrl"></param>
        /// <returns></returns>
        public BusunessResult AddFace(string groupName, string memberName, string imgUrl)
        {
            try
            {
                #region
                string groupId = GetGroupId(groupName);
                if (string.IsNullOrWhiteSpace(groupId)) return new BusunessResult(false, "获取商米群编码失败");
                Dictionary<string, string> param = new Dictionary<string, string>();
                param.Add("secret_id", secret_id);
                param.Add("group_id", groupId);
                param.Add("name", memberName);
                // The image URL goes in as the third argument of PostRequest, not as a form field,
                // and the reply is read dynamically by its msg and code fields.
                var reuslt = JsonConvert.DeserializeObject<dynamic>(SunmiFaceHttpRequestService.PostRequest("/ai/face/", param, imgUrl));
                if (reuslt.msg == "OK") return new BusunessResult(true, "", reuslt.data.face_id);
                // When the code matches this specific message, the call repeats with an underscore
                // appended to the group name, so a group named "store" is retried as "store_",
                // which GetGroupId then finds or creates.
                if (reuslt.code == "未找到与该 检测ID 关联的信息")
                    return AddFace(groupName + "_", memberName, imgUrl);
                return new BusunessResult(false, "添加人脸出错");
                #endregion
            }
            catch (Exception ex)
            {
                Log4NetService.ErrorLog("添加商米人脸："+ex.Message);
                return new BusunessResult(false, "添加人脸出错，请稍后重试");
            }
        }

        /// <summary>
        /// 修改会员人脸
        /// </summary>
        /// <param name="faceId"></param>
        /// <param name="groupName"></param>
        /// <param name="memberName"></param>
        /// <param name="imgUrl"></param>
        /// <returns></returns>
        public BusunessResult UpdateSunmiMemberFace(string faceId, string groupName, string memberName, string imgUrl)
        {
            if (string.IsNullOrWhiteSpace(secret_id)) return new BusunessResult(false, "获取商米要求未找到");
            // With no previous face id there is nothing to delete, so the request becomes a plain
            // add.
            if (string.IsNullOrWhiteSpace(faceId)) return AddFace(groupName, memberName, imgUrl);
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("secret_id", secret_id);
            param.Add("face_id", faceId);
            var responData = SunmiFaceHttpRequestService.PostRequest("/ai/face/info", param, "");
            MemberFaceInfoReuslt model = JsonConvert.DeserializeObject<MemberFaceInfoReuslt>(responData);
            if (model == null) return new BusunessResult(false, "获取之前人脸出错");
            // A reply without data means the service holds no record for this face id, so a new
            // face is added without deleting anything.
            if (model.data == null) return AddFace(groupName, memberName, imgUrl);
            // Deletion uses the group id reported by the service rather than the one for
            // groupName, so an old face is removed even if it sits in another group. The new face
            // is added only after the delete succeeds.
            if (DeleteFace(model.data.face_id, model.data.group_id))
            {
                return AddFace(groupName, memberName, imgUrl);
            }
            else
            {
                return new BusunessResult(false, "删除之前人脸出错");
            }
        }

        /// <summary>
        /// 删除人脸
        /// </summary>
        /// <param name="faceId"></param>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public bool DeleteFace(string faceId, string groupId)
        {
            try
            {
                #region
                Dictionary<string, string> param = new Dictionary<string, string>();
                param.Add("secret_id", secret_id);
                // The ids are sent as a JSON array string, so one id "f1" is sent as ["f1"].
                param.Add("face_ids", JsonConvert.SerializeObject(new string[] { faceId }));
                param.Add("group_id", groupId);
                var result = JsonConvert.DeserializeObject<dynamic>(SunmiFaceHttpRequestService.PostRequest("/ai/face/delete", param, ""));
                if (result.msg == "OK") return true;
                return false;
                #endregion
            }
            catch (Exception ex)
            {
                Log4NetService.ErrorLog("删除商米人脸：" + ex.Message);
                return false;
            }
        }
    }
}
