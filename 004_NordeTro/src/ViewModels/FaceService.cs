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
    /// 会员刷脸识别：摄像头取像，百度人脸库搜索得到会员ID（人脸库以 vipid 为用户ID），再查会员档案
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
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("appkey", Program.systemParam.SelfDishAPPID);
            param.Add("apikey", Program.systemParam.SelfDishAPIKey);
            param.Add("secretkey", Program.systemParam.SelfDishSecKey);
            param.Add("token", Program.systemParam.SelfDishLastToken);
            param.Add("licenseInfo", "");
            JObject result = JObject.Parse(ByFaceService.FaceSearch(JsonConvert.SerializeObject(param)));
            if (result["userId"] == null || string.IsNullOrWhiteSpace(result["userId"].ToString()))
            {
                Log4NetService.NotesToFile("刷脸未识别到会员：" + result["errorMess"]);
                return null;
            }
            IMemberBusiness memberBusiness = new MemberBusiness();
            return memberBusiness.QueryVIP<MemberInfoModel>(result["userId"].ToString());
        }
    }
}
