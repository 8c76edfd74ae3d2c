using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using ElecGetWeight.IBaseGetWeight;
using Models.DBModels;
using Models.DeviceModels;
using SeviceLayer;
using SeviceLayer.InterfaceService;

namespace ElecGetWeight.BaseGetWeight
{
    /// <summary>
    /// 各型号电子秤下发（按各厂商驱动库的导入写成）
    /// </summary>
    public partial class ElecGetWeightUnit : IElecGetWeightUnit
    {
        #region 荣大（pbusdrv）
        /// <summary>
        /// 下载到电子秤--荣大：每次传4个PLU
        /// </summary>
        public ElecDownloadRet DownToRongDa(ObservableCollection<ElecDevItem> DownElecList)
        {
            ElecDownloadRet retResult = new ElecDownloadRet();
            string FailedStr = "";
            string excLogPath = AppDomain.CurrentDomain.BaseDirectory + "ArmLog\\RDLFZK.EXC";
            string cfgPath = AppDomain.CurrentDomain.BaseDirectory + "ArmLog\\RDLFZK.DB";
            foreach (var item in DownElecList)
            {
                if (string.IsNullOrEmpty(item.ipaddress))
                {
                    continue;
                }
                if (PBusConnectEx(excLogPath, cfgPath, item.ipaddress) < 0)
                {
                    FailedStr += item.ipaddress + ",";
                    continue;
                }
                PLU[] plu = new PLU[4];
                int l = 0;
                int ret = 0;
                foreach (var tempproduct in DownProductsList)
                {
                    int lfcode;
                    if (!int.TryParse(tempproduct.code, out lfcode))
                    {
                        FailedStr += "产品编号为" + tempproduct.code + "不存在；";
                        continue;
                    }
                    plu[l].Name = tempproduct.name;
                    plu[l].Code = tempproduct.code;
                    plu[l].LFCode = lfcode;
                    plu[l].UnitPrice = (int)(Math.Round(tempproduct.sellprice, 2) * 100);
                    plu[l].WeightUnit = (tempproduct.pricetype == 0) ? (U3Inax7q6T9.DigitalScaleUnit.Contains("公斤") ? 4 : 7) : 9;
                    int.TryParse(U3Inax7q6T9.DigitalScaleBarCodeId, out plu[l].Deptment);
                    l++;
                    if (l == 4)
                    {
                        ret = TransferRongDaCluster(plu);
                        plu = new PLU[4];
                        l = 0;
                    }
                    if (ret < 0)
                    {
                        break;
                    }
                }
                if (ret >= 0 && l > 0)
                {
                    ret = TransferRongDaCluster(plu);
                }
                PBusDisConnectEx(item.ipaddress);
                if (ret < 0)
                {
                    FailedStr += item.ipaddress + ",";
                }
            }
            retResult.DownloadSuccess = string.IsNullOrEmpty(FailedStr);
            retResult.DownloadRetStr = retResult.DownloadSuccess ? "下载成功！" : "下载失败：" + FailedStr;
            return retResult;
        }

        private int TransferRongDaCluster(PLU[] plu)
        {
            PluClusterData cluster = new PluClusterData();
            cluster.FirstItem = plu[0];
            cluster.SecondItem = plu[1];
            cluster.ThirdItem = plu[2];
            cluster.FourthItem = plu[3];
            return PBusTransferPluCluster(ref cluster);
        }
        #endregion

        #region 百伦斯（MBLSDRV）
        public ElecDownloadRet DownToBaiLunSiLB150(ObservableCollection<ElecDevItem> DownElecList)
        {
            return DownToBaiLunSi(DownElecList, false);
        }

        public ElecDownloadRet DownToBaiLunSiLNA1500(ObservableCollection<ElecDevItem> DownElecList)
        {
            return DownToBaiLunSi(DownElecList, false);
        }

        public ElecDownloadRet DownToBaiLunSiLFA1500(ObservableCollection<ElecDevItem> DownElecList)
        {
            return DownToBaiLunSi(DownElecList, false);
        }

        public ElecDownloadRet DownToBaiLunSiLFAkg(ObservableCollection<ElecDevItem> DownElecList)
        {
            return DownToBaiLunSi(DownElecList, true);
        }

        public ElecDownloadRet DownToMBLS(ObservableCollection<ElecDevItem> DownElecList)
        {
            return DownToBaiLunSi(DownElecList, false);
        }

        /// <summary>
        /// 百伦斯：连接秤，每次传4个PLU，同步快捷键时再传热键表
        /// </summary>
        private ElecDownloadRet DownToBaiLunSi(ObservableCollection<ElecDevItem> DownElecList, bool isKg)
        {
            ElecDownloadRet retResult = new ElecDownloadRet();
            string FailedStr = "";
            foreach (var item in DownElecList)
            {
                if (string.IsNullOrEmpty(item.ipaddress))
                {
                    continue;
                }
                IntPtr scaleSocket = ElecBaiLunSi.PMbsConnectEx(Encoding.Default.GetBytes(item.ipaddress + "\0"));
                if (scaleSocket == IntPtr.Zero)
                {
                    FailedStr += item.ipaddress + ",";
                    continue;
                }
                int ret = 0;
                int[] hotKey = new int[84];
                int count = 0;
                ElecBaiLunSi.TPlu[] plu = NewBaiLunSiCluster();
                int l = 0;
                foreach (var tempproduct in DownProductsList)
                {
                    int lfcode;
                    if (!int.TryParse(tempproduct.code, out lfcode))
                    {
                        continue;
                    }
                    Encoding.GetEncoding("GB2312").GetBytes(tempproduct.name ?? "", 0, Math.Min((tempproduct.name ?? "").Length, 30), plu[l].Name, 0);
                    Encoding.Default.GetBytes(tempproduct.code, 0, Math.Min(tempproduct.code.Length, 10), plu[l].Code, 0);
                    plu[l].LFCode = lfcode;
                    plu[l].UnitPrice = (int)(Math.Round(tempproduct.sellprice, 2) * 100);
                    plu[l].WeightUnit = (tempproduct.pricetype == 0) ? (isKg ? 4 : 7) : 9;
                    if (count < hotKey.Length)
                    {
                        hotKey[count] = lfcode;
                    }
                    count++;
                    l++;
                    if (l == 4)
                    {
                        ret = ElecBaiLunSi.PMbsTransferPLUCluster(scaleSocket, plu);
                        plu = NewBaiLunSiCluster();
                        l = 0;
                        if (ret < 0)
                        {
                            break;
                        }
                    }
                }
                if (ret >= 0 && l > 0)
                {
                    ret = ElecBaiLunSi.PMbsTransferPLUCluster(scaleSocket, plu);
                }
                if (ret >= 0 && item.downhotkey)
                {
                    ret = ElecBaiLunSi.PMbsTransferHotkey(scaleSocket, hotKey);
                }
                ElecBaiLunSi.PMbsDisConnectEx(scaleSocket);
                if (ret < 0)
                {
                    FailedStr += item.ipaddress + ",";
                }
            }
            retResult.DownloadSuccess = string.IsNullOrEmpty(FailedStr);
            retResult.DownloadRetStr = retResult.DownloadSuccess ? "下载成功！" : "下载失败：" + FailedStr;
            return retResult;
        }

        private ElecBaiLunSi.TPlu[] NewBaiLunSiCluster()
        {
            ElecBaiLunSi.TPlu[] plu = new ElecBaiLunSi.TPlu[4];
            for (int i = 0; i < plu.Length; i++)
            {
                plu[i].Name = new byte[60];
                plu[i].Code = new byte[10];
            }
            return plu;
        }
        #endregion

        #region 泰衡 FBD（ACS_FBd200）
        /// <summary>
        /// 下载全部PLU后再校准秤的日期时间
        /// </summary>
        public ElecDownloadRet DownToTaiHang_FBD(ObservableCollection<ElecDevItem> DownElecList)
        {
            ElecDownloadRet downRes = new ElecDownloadRet();
            IntPtr hWnd = new IntPtr(100);
            string file = DownElecList[0].logpath;
            int rightBackNum = 0;
            string falseMsg = "";
            foreach (var stem in DownElecList)
            {
                if (!string.IsNullOrEmpty(stem.ipaddress))
                {
                    int chenhao = int.Parse(stem.weigher_no);
                    StringBuilder addr = new StringBuilder(stem.ipaddress.Trim());
                    int ret = DownAllPLU(hWnd, chenhao, addr, new StringBuilder(file), stem.subtype, ',', 1, 1);
                    if (ret > 0)
                    {
                        DownDateTime(hWnd, chenhao, addr, stem.subtype, 1);
                        rightBackNum++;
                    }
                    else
                    {
                        falseMsg = falseMsg + stem.ipaddress + "：下载失败，返回值" + ret.ToString() + "；";
                    }
                }
            }
            downRes.DownloadSuccess = rightBackNum > 0 && rightBackNum == DownElecList.Count(x => !string.IsNullOrEmpty(x.ipaddress));
            downRes.DownloadRetStr = downRes.DownloadSuccess ? "下载成功！" : falseMsg;
            return downRes;
        }
        #endregion

        #region 上海寺冈 SM110/SM120（TransferScale）
        public ElecDownloadRet DownToSGSM110(ObservableCollection<ElecDevItem> DownElecList)
        {
            return DownToSGSM(DownElecList, 0);
        }

        public ElecDownloadRet DownToSGSM120(ObservableCollection<ElecDevItem> DownElecList)
        {
            return DownToSGSM(DownElecList, 1);
        }

        /// <summary>
        /// 秤号列表（逗号分隔）一次发送导出的PLU文件
        /// </summary>
        private ElecDownloadRet DownToSGSM(ObservableCollection<ElecDevItem> DownElecList, int dataFormat)
        {
            ElecDownloadRet downRes = new ElecDownloadRet();
            string scaleNoList = "";
            foreach (var stem in DownElecList)
            {
                if (!string.IsNullOrEmpty(stem.ipaddress))
                {
                    scaleNoList += (scaleNoList == "" ? "" : ",") + stem.weigher_no;
                }
            }
            if (scaleNoList == "")
            {
                downRes.DownloadRetStr = "电子秤IP地址未配置！";
                downRes.DownloadSuccess = false;
                return downRes;
            }
            int ret = SendDataToScale(scaleNoList, 0, DownElecList[0].logpath, dataFormat);
            downRes.DownloadSuccess = ret >= 0;
            downRes.DownloadRetStr = downRes.DownloadSuccess ? "下载成功！" : "下载失败，返回值" + ret.ToString();
            return downRes;
        }
        #endregion

        #region 易捷（SyncSDK）
        public ElecDownloadRet DownToYiJiaElec(ObservableCollection<ElecDevItem> DownElecList)
        {
            var aElecDownloadRet = new ElecDownloadRet();
            string fileName = DownElecList[0].logpath;
            int configSuccessElecCount = 0;
            sAclasSDK_Info = "";
            SDK_Initialize();
            foreach (var item in DownElecList)
            {
                sIpAddr = item.ipaddress;
                if (string.IsNullOrEmpty(sIpAddr))
                {
                    continue;
                }
                TASSDKDeviceInfoYiJia pDevInfo = new TASSDKDeviceInfoYiJia();
                if (SDK_GetDevicesInfo(MakeHostToDWord(sIpAddr), ref pDevInfo))
                {
                    TASSDKOnProgressEventYiJia OnProgressEvent = new TASSDKOnProgressEventYiJia(AclasSDK_OnProgressEvent);
                    SDK_WaitForTask(SDK_ExecTaskA(pDevInfo.Addr, 0, 0, fileName, OnProgressEvent, null));
                    GC.KeepAlive(OnProgressEvent);
                    configSuccessElecCount++;
                }
                else
                {
                    sAclasSDK_Info = sAclasSDK_Info + sIpAddr + "下发计量标签信息失败！\r\n";
                }
            }
            SDK_Finalize();
            aElecDownloadRet.DownloadRetStr = sAclasSDK_Info;
            aElecDownloadRet.DownloadSuccess = configSuccessElecCount > 0 && DownElecList.Count(x => !string.IsNullOrEmpty(x.ipaddress)) == configSuccessElecCount;
            return aElecDownloadRet;
        }
        #endregion

        #region 凯士（FileTrans）
        /// <summary>
        /// 连接每台秤，逐行加入导出文件的PLU数据后发送
        /// </summary>
        public ElecDownloadRet DownKaiShi(ObservableCollection<ElecDevItem> DownElecList)
        {
            ElecDownloadRet downRes = new ElecDownloadRet();
            string falseMsg = "";
            string[] lines = File.ReadAllLines(DownElecList[0].logpath, Encoding.GetEncoding("GB2312"));
            foreach (var stem in DownElecList)
            {
                if (string.IsNullOrEmpty(stem.ipaddress))
                {
                    continue;
                }
                int port;
                int.TryParse(stem.port, out port);
                int scaleId;
                int.TryParse(stem.weigher_no, out scaleId);
                if (ConnectionEx(stem.ipaddress, port, scaleId, CCommon.DF_SCALE_CL5000, "") != CReturn.SUCCESS)
                {
                    falseMsg += stem.ipaddress + "：连接失败；";
                    continue;
                }
                ClearAddData();
                foreach (string line in lines)
                {
                    if (!string.IsNullOrWhiteSpace(line))
                    {
                        AddScaleData(CCommon.DF_DATA_PLU_V02, line);
                    }
                }
                if (StartSendData(CCommon.DF_DATA_PLU_V02) != CReturn.SUCCESS)
                {
                    falseMsg += stem.ipaddress + "：发送失败；";
                }
            }
            downRes.DownloadSuccess = string.IsNullOrEmpty(falseMsg);
            downRes.DownloadRetStr = downRes.DownloadSuccess ? "下载成功！" : falseMsg;
            return downRes;
        }
        #endregion

        #region 没有驱动说明的型号
        // 大华（DhScalePluNet.dll 只有无参数的 dhSendPluDefault）、迪宝（Dibalscop.dll 只有无参数的 DataSend）、
        // 索特萨（011 程序）及其余型号，代码里看不出如何把文件送到秤，下发返回失败
        public ElecDownloadRet DownToDaHuaBZD(ObservableCollection<ElecDevItem> DownElecList, string mode, string logpath)
        {
            return NoDownloadRoutine("DownToDaHuaBZD");
        }

        public ElecDownloadRet DownToDaHuaTM(ObservableCollection<ElecDevItem> DownElecList, string mode, string logpath)
        {
            return NoDownloadRoutine("DownToDaHuaTM");
        }

        public ElecDownloadRet DownToDaHuaTMWIFI(ObservableCollection<ElecDevItem> DownElecList, string mode, string logpath)
        {
            return NoDownloadRoutine("DownToDaHuaTMWIFI");
        }

        public ElecDownloadRet DownToDiBao(ObservableCollection<ElecDevItem> DownElecList)
        {
            return NoDownloadRoutine("DownToDiBao");
        }

        public ElecDownloadRet DownToSOLTEZA(ObservableCollection<ElecDevItem> DownElecList)
        {
            return NoDownloadRoutine("DownToSOLTEZA");
        }

        public ElecDownloadRet DownToSOLTEZA2019(ObservableCollection<ElecDevItem> DownElecList)
        {
            return NoDownloadRoutine("DownToSOLTEZA2019");
        }

        public ElecDownloadRet DownToYOYOAI(ObservableCollection<ElecDevItem> DownElecList)
        {
            return NoDownloadRoutine("DownToYOYOAI");
        }

        public ElecDownloadRet DownToNaiKeSiADSP(ObservableCollection<ElecDevItem> DownElecList)
        {
            return NoDownloadRoutine("DownToNaiKeSiADSP");
        }

        public ElecDownloadRet DownToShuHeng_1(ObservableCollection<ElecDevItem> DownElecList)
        {
            return NoDownloadRoutine("DownToShuHeng_1");
        }

        public ElecDownloadRet DownToShuHeng_2(ObservableCollection<ElecDevItem> DownElecList)
        {
            return NoDownloadRoutine("DownToShuHeng_2");
        }

        public ElecDownloadRet DownToBLSDingJianTwo(ObservableCollection<ElecDevItem> DownElecList)
        {
            return NoDownloadRoutine("DownToBLSDingJianTwo");
        }

        public ElecDownloadRet DownToShiTian(ObservableCollection<ElecDevItem> DownElecList)
        {
            return NoDownloadRoutine("DownToShiTian");
        }

        public ElecDownloadRet CS8na3fSd4l(ObservableCollection<ElecDevItem> DownElecList)
        {
            return NoDownloadRoutine("CS8na3fSd4l");
        }

        private ElecDownloadRet NoDownloadRoutine(string routineName)
        {
            Log4NetService.NotesToFile(routineName + "：没有该型号的下发程序");
            ElecDownloadRet downRes = new ElecDownloadRet();
            downRes.DownloadRetStr = "没有该型号的下发程序";
            downRes.DownloadSuccess = false;
            return downRes;
        }
        #endregion
    }
}
