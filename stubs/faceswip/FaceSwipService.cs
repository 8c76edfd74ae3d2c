// Stand-in for the WeChat face-payment SDK wrapper SeviceLayer.InterfaceService.FaceSwipService
// (vendor Windows SDK, not available here). It keeps the two calls 004 makes and answers every
// payment as not paid, with the reason in ErrorMsg, so the checkout takes its failure branch.
using System;

namespace SeviceLayer.InterfaceService
{
    public class FaceSwipService
    {
        private static bool initialized;

        /// <summary>
        /// 初始化微信刷脸支付
        /// </summary>
        public static void InitFaceSwip()
        {
            initialized = true;
            Log4NetService.NotesToFile("微信刷脸支付：此环境没有刷脸设备");
        }

        /// <summary>
        /// 微信刷脸支付（totalFen 单位：分）
        /// </summary>
        public static FSResult FaceSwipPay(bool isTest, string appid, string mchid, string subAppid, string account, string key,
            string storeCode, string storeName, string macNo, string billNo, string totalFen, string authCode)
        {
            FSResult result = new FSResult();
            result.IsSUCCESS = false;
            result.orderno = billNo;
            result.AuthCode = authCode;
            result.ErrorMsg = initialized ? "刷脸设备不可用，未支付" : "刷脸支付未初始化，未支付";
            Log4NetService.NotesToFile("微信刷脸支付 单号:" + billNo + " 金额(分):" + totalFen + " 结果:" + result.ErrorMsg);
            return result;
        }
    }
}
