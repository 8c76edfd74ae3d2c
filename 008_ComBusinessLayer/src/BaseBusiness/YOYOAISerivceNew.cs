using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using AlviTra;
using Models;
using Models.DBModels;
using SeviceLayer;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 新版识别（yutooaisdk.exe，gRPC）：调用 AlviTra.CyraTroAiGrpcService
    /// </summary>
    public class YOYOAISerivceNew
    {
        private string vendorKey = "YOUR_VENDOR_KEY";
        private string vendorCode = "YOUR_VENDOR_CODE";
        private CyraTroAiGrpcService grpcService = new CyraTroAiGrpcService();
        private bool initFlag = false;
        /// <summary>
        /// 最近一次识别的识别 ID（学习、纠正时回传）
        /// </summary>
        private long lastIdentifyID = 0;

        public string GetAIEXEFilePath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "YuTooAI", "yutooaisdk.exe");
        }

        /// <summary>
        /// 启动识别服务进程并初始化
        /// </summary>
        public BusunessResult AIInit()
        {
            // RunProcess 等到通讯管道就绪才返回（最多等30s），识别程序不存在时不启动
            if (!File.Exists(GetAIEXEFilePath()))
            {
                Log4NetService.NotesToFile("识别程序不存在：" + GetAIEXEFilePath());
                return new BusunessResult(false, "识别程序不存在：" + GetAIEXEFilePath());
            }
            YOYOAIDelegateFunc delegateFunc = new YOYOAIDelegateFunc();
            grpcService.RunProcess(vendorCode, vendorKey, Path.GetDirectoryName(GetAIEXEFilePath()) + Path.DirectorySeparatorChar, delegateFunc);
            BusunessResult result = grpcService.Init();
            initFlag = result.Success;
            if (initFlag)
            {
                ReDownloadPLU();
            }
            return result;
        }

        /// <summary>
        /// 开始连续识别；识别结果经 delegateFunc.showAIProductDelegate 回调，同时记下识别 ID
        /// </summary>
        public void AiMatchStart(YOYOAIDelegateFunc delegateFunc, bool writeLog)
        {
            ShowAIProductDelegate show = delegateFunc.showAIProductDelegate;
            delegateFunc.showAIProductDelegate = ret =>
            {
                if (ret != null)
                {
                    lastIdentifyID = ret.IdentifyID;
                }
                show?.Invoke(ret);
            };
            grpcService.AIMatchStart(delegateFunc, writeLog);
        }

        /// <summary>
        /// 收银确认商品后学习：PLU 编码取商品编码，空时取条码
        /// </summary>
        public BusunessResult Study(t_bi_product_Model product, bool isMarkByAI)
        {
            string pluCode = string.IsNullOrWhiteSpace(product.code) ? product.barcode : product.code;
            int weight = (int)(CommBusiness.GlobalCurrWeight * 1000);
            int price = (int)(product.sellprice * 100);
            return grpcService.AiMark(pluCode, isMarkByAI, weight, price, product.pricetype ?? 0, price, product.barcode, BYAIBusiness.WriteLog(), lastIdentifyID);
        }

        public void Stop()
        {
            grpcService.UnInit();
            initFlag = false;
        }

        /// <summary>
        /// 与 YOYOAISerivce 相同：DATA1 为 "V"+SDK版本，DATA2 为是否已激活（"1"/"0"）
        /// </summary>
        public BZAIStatusResult GetOnlineStatusInfo()
        {
            BusunessResult version = grpcService.GetVersion();
            YOYOAISDKVersionInfo versionInfo = version.Data as YOYOAISDKVersionInfo;
            YOYOAISDKInfo sdkInfo = initFlag ? grpcService.GetDeviceInfo().Data as YOYOAISDKInfo : null;
            return new BZAIStatusResult
            {
                OnlineStatus = initFlag && version.Success ? (int)BZAIConstant.ConnectionStatusType.Success : (int)BZAIConstant.ConnectionStatusType.Fail,
                DATA1 = "V" + (versionInfo == null ? "" : versionInfo.SDKVersion),
                DATA2 = sdkInfo != null && !string.IsNullOrWhiteSpace(sdkInfo.CDKey) ? "1" : "0",
                RecvTime = DateTime.Now
            };
        }

        /// <summary>
        /// 重置：重新下发全部称重商品（清除演示数据）
        /// </summary>
        public BusunessResult Reset()
        {
            DataTable dt = DBBusiness.ProductBusiness.SearchALLElecProduct();
            if (dt == null)
            {
                return new BusunessResult(false, "读取称重商品失败");
            }
            return grpcService.PluSync(dt, true);
        }

        public void ReDownloadPLU()
        {
            DataTable dt = DBBusiness.ProductBusiness.SearchALLElecProduct();
            if (dt != null)
            {
                BusunessResult result = grpcService.PluSync(dt);
                Log4NetService.NotesToFile("YOYOAISerivceNew 下发商品 " + dt.Rows.Count + " 条：" + (result.Success ? "成功" : result.Message));
            }
        }

        public BusunessResult CorrectStudyData(List<t_bi_product_Model> list)
        {
            return grpcService.CorrectStudyData(list, lastIdentifyID);
        }

        public BusunessResult RemovePluStudyData(t_bi_product_Model product)
        {
            return grpcService.RemovePluStudyData(product);
        }

        public BusunessResult StudyModeMatching()
        {
            return grpcService.StudyModeMatching();
        }

        public BusunessResult StudyModeMark(List<long> identifyIDList, t_bi_product_Model model, int weight)
        {
            return grpcService.StudyModeMark(identifyIDList, model, weight);
        }
    }
}
