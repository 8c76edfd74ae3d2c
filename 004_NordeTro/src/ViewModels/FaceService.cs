using System;
using System.Collections.Generic;
using AForge.Video.DirectShow;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.IBaseBusiness;
using DralaLio;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NordeTro.CommControls.CMessageBox;
using SeviceLayer;

namespace NordeTro.ViewModels
{
    /// <summary>
    /// 会员刷脸识别：摄像头取像，百度人脸库（门店总部的组）搜索得到会员ID（人脸库以 vipid 为用户ID），再查会员档案
    /// </summary>
    public static class FaceService
    {
        /// <summary>
        /// 摄像头个数
        /// </summary>
        private static int videoDeviceCount = -1;

        /// <summary>
        /// 检查摄像头
        /// </summary>
        public static void Init()
        {
            try
            {
                videoDeviceCount = new FilterInfoCollection(FilterCategory.VideoInputDevice).Count;
            }
            catch (Exception ex)
            {
                videoDeviceCount = 0;
                Log4NetService.NotesToFile("摄像头异常：" + ex.Message);
            }
            Log4NetService.NotesToFile("刷脸摄像头数量：" + videoDeviceCount);
        }

        /// <summary>
        /// 刷脸识别会员，未识别到返回 null
        /// </summary>
        public static MemberInfoModel MemberFaceDetect(object obj)
        {
            if (videoDeviceCount < 0)
            {
                Init();
            }
            if (videoDeviceCount <= 0)
            {
                CMessageBox.Show(Constants.VideoDevicesNullWarning, 0);
                return null;
            }
            JObject result = JObject.Parse(ByFaceService.FaceSearch(FaceRequest(Program.systemParam, "")));
            if (result["userId"] == null || string.IsNullOrWhiteSpace(result["userId"].ToString()))
            {
                Log4NetService.NotesToFile("刷脸未识别到会员：" + result["errorMess"]);
                return null;
            }
            IMemberBusiness memberBusiness = new MemberBusiness();
            return memberBusiness.QueryVIP<MemberInfoModel>(result["userId"].ToString());
        }

        /// <summary>
        /// 会员人脸库请求（012 ByFaceService.FaceRegister / FaceSearch）：组（licenseInfo）为门店所属总部 spid，
        /// 注册时 token 为会员 vipid（012 的人脸窗口以 token 为用户ID）；搜索不用 token，带组名
        /// </summary>
        public static string FaceRequest(SystemParam systemParam, string vipid)
        {
            string group = systemParam.StoreInfo.spid.ToString();
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("appkey", systemParam.SelfDishAPPID);
            param.Add("apikey", systemParam.SelfDishAPIKey);
            param.Add("secretkey", systemParam.SelfDishSecKey);
            param.Add("token", string.IsNullOrWhiteSpace(vipid) ? group : vipid);
            param.Add("licenseInfo", group);
            return JsonConvert.SerializeObject(param);
        }
    }
}
