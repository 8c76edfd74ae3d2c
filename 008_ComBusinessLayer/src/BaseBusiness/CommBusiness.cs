using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using Models;
using Models.DBModels;
using Models.DeviceModels;
using Models.LabelModel;
using Models.PrintModels;
using SeviceLayer;
using SeviceLayer.DbService;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 全局状态与公用方法：登录后的参数对象、门店/终端号、单号计数器、各定制开关。
    /// 参数值都存放在 t_bi_parameter（code 见 Constants），取值方法读库，字段为缓存。
    /// </summary>
    public static class CommBusiness
    {
        #region 参数对象
        public static SystemParam systemParam;
        public static PrinterParam sysPrnParam;
        public static ElectronicParam sysElecParam;
        public static ElecPrnParam sysElecPrnParam;
        public static CashBoxParam sysCashBoxScreenParam;
        public static CustomMadeParam sysCustomMadeParam;
        public static t_label_setting_info_Model PrintInfo;
        public static object CacheLabelData;
        #endregion

        #region 门店、终端
        public static int SID;
        public static int SPID;
        public static string MachNo = "";
        public static string SerialNumber = "";
        public static string AssemblyVersion = GetAssemblyVersion();
        public static string IsMiniVerion = "0";
        public static EnumPaymentPlatForm PaymentPlat = EnumPaymentPlatForm.Nothing;
        #endregion

        #region 促销缓存（PromotionService.LoadPromotion 写入，PromSuper.LoadProm 读取）
        public static List<t_mp_pt_master_Model> promMaster = new List<t_mp_pt_master_Model>();
        public static List<t_mp_pt_detail_Model> promDetail = new List<t_mp_pt_detail_Model>();
        public static List<t_mp_pt_free_Model> promFree = new List<t_mp_pt_free_Model>();
        public static List<t_mp_pt_item_Model> promInvalidItem = new List<t_mp_pt_item_Model>();
        public static List<t_mp_pt_rules_Model> promRules = new List<t_mp_pt_rules_Model>();
        public static List<t_bi_type_Model> productTypes = new List<t_bi_type_Model>();
        #endregion

        #region 登录下发的定制开关
        public static string BJHSSHKJ20240731 = "0";
        public static string CDVIP20241224 = "0";
        public static string GZZZ20250317 = "0";
        public static string WXYZDZXM20250226 = "0";
        public static string yunming20241105 = "0";
        public static string rljpay20241206 = "0";
        public static string qddvip241220 = "0";
        public static string ecantong20241024 = "";
        public static string daixiao20241023 = "0";
        public static string HSMallPS20250217 = "";
        public static string JBPRINT20250228 = "";
        public static string LQ20240614 = "0";
        public static string cardnospecreadFlag = "0";
        public static string BatchFlag = "";
        public static string ColorSizeFlag = "";
        public static string ClearAllTime = "";
        public static string CloudVersionName = "";
        public static string DRANELIXOrderVerificationFlag = "0";
        public static int InviteCode = 0;
        public static bool JudgeCustomVerFlag = false;
        public static string MemberRechargeLTFPay = "";
        public static string OpenDutyFunc = "";
        public static bool ProMustLastType = false;
        public static int RabbitDelALLDataFlag = 0;
        public static int RabbitDelDataFlag = 0;
        public static string RabbitDelDateTime = "";
        public static int RabbitDelSaleDataFlag = 0;
        public static int RabbitDelVIPDataFlag = 0;
        public static bool ResetMachNotify = false;
        public static bool ServerWeightPrnSet = false;
        public static string EquipmentPrompt = "";
        public static string LastMiniVerFlag = "";
        public static List<user_oper_producttype> UserOperProducttypeList = new List<user_oper_producttype>();
        public static string sUserOperProducttypeListStr = "";
        public static string ShiXinTongStartFlag = "0";
        public static string IsNonVipPayment = "";
        public static string SelfVipNotInputNo = "";
        #endregion

        #region 设备、支付状态
        public static SerialPort LANNEDEXPosserialPort;
        public static SerialPort ZFBYSLPosserialPort;
        public static BusunessResult LANNEDEXPayRet = new BusunessResult();
        public static bool IsPay = false;
        public static bool Canceldeal = false;
        public static bool CancelPaymentStatus = false;
        public static bool IsYKSPayExcept = false;
        public static bool IsZMSelfService = false;
        public static bool IsEnablePOSCCBPay = false;
        public static bool IsTestVersion = false;
        public static bool WhechatPayCheckSignSuccess = false;
        public static bool PosIsPaying = false;
        public static bool bCanInitVC110 = true;
        public static bool AI_POS = false;
        public static bool AI_WEIGHT_PRINT = false;
        public static bool AI_KC_PreCheck = false;
        public static bool InPriceColShow = false;
        public static bool UploadMallOrder = false;
        public static bool UploadTakeOutOrder = false;
        public static bool GlobalHanShuoLabelExeFlag = false;
        public static bool GlobalTestGetMoney = false;
        public static bool IsDataExchanging = false;
        public static bool IsFreshScale = false;
        public static bool LabelPprintflowState = false;
        public static int iXinKaiPuError = 0;
        public static int iHaiPuTianPackNo = 0;
        public static int DisplayCounter = 0;
        public static int HistorySaleDetailCount = 0;
        public static double GlobaldpiX = 96;
        public static decimal GlobalCurrWeight = 0;
        public static string LeYunRetCode = "";
        public static string ZhengYuanToken = "";
        public static string ZhengYuanExpires = "";
        public static string RequestSynDataTime = "";
        public static string stoken = "";
        public static string sXuLongToken = "";
        public static string sZhiKongToken = "";
        public static string GlobalSelfMobile = "";
        public static string ScanComponent = "0";
        public static string SelfFastPay = "0";
        public static string SelfPayVisible = "1";
        public static bool shixintongPayFlag = false;
        public static string dingdingDelPhotoDays = "";
        public static string dingdingPayBillNo = "000000";
        public static bool dingdingPayFlag = false;
        public static string dingdingStartFlag = "";
        public static string dingdingappSecret = "";
        public static string dingdingequipmentId = "";
        public static string dingdingIP = "";
        public static string dingdingPort = "";
        public static string dingdinguserId = "";
        public static string dingdingname = "";
        public static string dingdingmobile = "";
        #endregion

        #region 列表、路径
        public static List<t_supplier_info_Model> CommSupperList = new List<t_supplier_info_Model>();
        public static List<t_shortcutkey_Model> CommshortCutList = new List<t_shortcutkey_Model>();
        public static MallOrderBusiness mallOrderBusuness;
        public static string sCurrDefaultPrinter = "";
        public static string sAndroidDeSignPath = "";
        public static string sAndroidDeSignRepName = "";
        public static string sPCDeSignPath = "";
        public static string sPCDeSignRepName = "";
        public static string sPCPFSellDeSignPath = "";
        public static string sPCPFSellDeSignRepName = "";
        #endregion

        private static readonly object billNoLock = new object();
        private static readonly Random random = new Random();
        private static DateTime lastOperDateTime = DateTime.Now;
        private static string externalIPAddress = "";

        #region 参数读写
        /// <summary>
        /// 读取参数值；没有记录时返回默认值（不写库）
        /// </summary>
        private static string GetParamValue(int sid, string code, string defaultValue = "")
        {
            try
            {
                t_bi_parameter_Model model = DBBusiness.GetParameter(sid, code);
                if (model == null || model.value == null)
                {
                    return defaultValue;
                }
                return model.value.ToString();
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("读取参数[" + code + "]失败：" + ex.Message);
                return defaultValue;
            }
        }

        private static void SetParamValue(int sid, string code, string value, string type = "")
        {
            DBBusiness.ParamBusiness.UpdateParameter(new t_bi_parameter_Model(sid, GetSPID(), code, value) { type = type, createtime = DateTime.Now, updatetime = DateTime.Now });
        }

        /// <summary>
        /// 缓存为空时从参数表取值
        /// </summary>
        private static string GetCachedFlag(ref string cache, string code, string defaultValue = "0")
        {
            if (string.IsNullOrWhiteSpace(cache))
            {
                cache = GetParamValue(GetSID(), code, defaultValue);
            }
            return cache;
        }
        #endregion

        #region 门店、用户、终端
        public static int GetSID()
        {
            if (systemParam != null && systemParam.sid != 0)
            {
                SID = systemParam.sid;
            }
            return SID;
        }

        public static int GetSPID()
        {
            if (systemParam != null && systemParam.spid != 0)
            {
                SPID = systemParam.spid;
            }
            return SPID;
        }

        public static string GetLoginUserId()
        {
            if (systemParam != null && systemParam.SysUserModel != null && !string.IsNullOrWhiteSpace(systemParam.SysUserModel.userid))
            {
                return systemParam.SysUserModel.userid;
            }
            return "0";
        }

        /// <summary>
        /// 终端号：登录时按门店写入（sid），未登录过门店时取公共（sid 0）设置
        /// </summary>
        public static string GetMachNo()
        {
            if (string.IsNullOrWhiteSpace(MachNo))
            {
                MachNo = GetParamValue(GetSID(), Constants.MACH_NO, "");
                if (string.IsNullOrWhiteSpace(MachNo))
                {
                    MachNo = GetParamValue(0, Constants.MACH_NO, "");
                }
            }
            return MachNo;
        }

        public static string GetLastLoginAccount() { return GetParamValue(0, Constants.LAST_LOGIN_ACCOUNT); }
        public static string GetLastLoginAccountID() { return GetParamValue(0, Constants.LAST_LOGIN_STORE_ID); }
        public static string GetLastLoginShort() { return GetParamValue(0, Constants.LAST_LOGIN_SHORT); }
        public static string GetLastLoginUserId() { return GetParamValue(0, Constants.LAST_LOGIN_USERID); }
        public static string GetLastLoginUserPwd() { return GetParamValue(0, Constants.LAST_LOGIN_USERPWD); }
        public static string GetLastLoginInputCode() { return GetParamValue(0, Constants.LAST_LOGIN_INPUTCODE); }
        public static string GetLastMiniVerFlag() { return GetParamValue(0, Constants.LAST_MINIVERFLAG); }
        public static string GetSystemStyle() { return GetParamValue(0, Constants.SYSTEM_STYLE); }

        public static void SetLastLoginInputCode(string code)
        {
            DBBusiness.ParamBusiness.UpdateParameter(new t_bi_parameter_Model(0, 0, Constants.LAST_LOGIN_INPUTCODE, code ?? "") { type = "", createtime = DateTime.Now, updatetime = DateTime.Now });
        }

        public static DateTime GetLastRequestTime()
        {
            DateTime dt;
            if (DateTime.TryParse(GetParamValue(GetSID(), Constants.LAST_REQUEST_TIME, ""), out dt))
            {
                return dt;
            }
            return DateTime.MinValue;
        }

        public static int GetCloudVersion()
        {
            string name = string.IsNullOrWhiteSpace(CloudVersionName) ? GetParamValue(0, Constants.CloudVersionName, "") : CloudVersionName;
            int version;
            if (int.TryParse(new string((name ?? "").Where(char.IsDigit).ToArray()), out version))
            {
                return version;
            }
            return 0;
        }

        public static string GetVerionText()
        {
            return IsMiniVerion == "1" ? "简易版" : "专业版";
        }

        public static string GetApplicationName()
        {
            return Process.GetCurrentProcess().ProcessName;
        }

        public static string GetSelfApplicationName()
        {
            return GetApplicationName();
        }

        private static string GetAssemblyVersion()
        {
            try
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
            catch
            {
                return "";
            }
        }

        public static bool LocalConnectionStatus()
        {
            try
            {
                return NetworkInterface.GetIsNetworkAvailable();
            }
            catch
            {
                return false;
            }
        }

        public static string GetExternalIPAddress(bool refresh)
        {
            if (refresh || string.IsNullOrWhiteSpace(externalIPAddress))
            {
                RefreshExternalIPAddress();
            }
            return string.IsNullOrWhiteSpace(externalIPAddress) ? "unknow" : externalIPAddress;
        }

        public static string RefreshExternalIPAddress()
        {
            try
            {
                var address = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(c => c.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(c));
                externalIPAddress = address == null ? "" : address.ToString();
            }
            catch
            {
                externalIPAddress = "";
            }
            return string.IsNullOrWhiteSpace(externalIPAddress) ? "unknow" : externalIPAddress;
        }

        /// <summary>
        /// 机器唯一号：取第一块有物理地址的网卡
        /// </summary>
        public static string GetHWUniqueIDNew()
        {
            try
            {
                var nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(c => c.NetworkInterfaceType != NetworkInterfaceType.Loopback && c.GetPhysicalAddress().GetAddressBytes().Length > 0);
                if (nic != null)
                {
                    return nic.GetPhysicalAddress().ToString();
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("GetHWUniqueIDNew:" + ex.Message);
            }
            return Environment.MachineName;
        }

        public static void KillExe(string name)
        {
            foreach (Process p in Process.GetProcessesByName(name))
            {
                try
                {
                    p.Kill();
                }
                catch (Exception ex)
                {
                    Log4NetService.NotesToFile("KillExe " + name + ":" + ex.Message);
                }
            }
        }

        public static bool IsDllElecMode(string elecName)
        {
            return !string.IsNullOrWhiteSpace(elecName) && elecName.ToUpper().Contains("DLL");
        }
        #endregion

        #region 时间、编号
        public static DateTime GetDateTimeNow()
        {
            return DateTime.Now;
        }

        public static DateTime GetNow()
        {
            return DateTime.Now;
        }

        public static DateTime GetLastOperDateTime()
        {
            return lastOperDateTime;
        }

        public static void RefreshLastOperDateTime()
        {
            lastOperDateTime = DateTime.Now;
        }

        /// <summary>
        /// 10位时间戳（秒）
        /// </summary>
        public static string GetTenTimestamp()
        {
            return GetSpecTenTimestamp(DateTime.Now);
        }

        public static string GetSpecTenTimestamp(DateTime dt)
        {
            return ((long)(dt.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds).ToString();
        }

        /// <summary>
        /// 13位时间戳（毫秒）
        /// </summary>
        public static string GetSpecThirteenTimestamp(DateTime dt)
        {
            return ((long)(dt.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds).ToString();
        }

        public static string GetTimeStamp()
        {
            return GetSpecThirteenTimestamp(DateTime.Now);
        }

        public static string GetVarcharPrimaryID()
        {
            return Guid.NewGuid().ToString("N");
        }

        public static string GetRandomString(int length)
        {
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            StringBuilder sb = new StringBuilder();
            lock (random)
            {
                for (int i = 0; i < length; i++)
                {
                    sb.Append(chars[random.Next(chars.Length)]);
                }
            }
            return sb.ToString();
        }

        public static string GetRandomCode(int length)
        {
            StringBuilder sb = new StringBuilder();
            lock (random)
            {
                for (int i = 0; i < length; i++)
                {
                    sb.Append(random.Next(10));
                }
            }
            return sb.ToString();
        }

        public static string GetFormatString(string str)
        {
            return string.IsNullOrWhiteSpace(str) ? "" : str.Trim();
        }

        /// <summary>
        /// 终端单号计数器（t_bi_parameter.BillNoCounter）
        /// </summary>
        public static int GetBillNoCounter()
        {
            int counter;
            int.TryParse(GetParamValue(GetSID(), Constants.BillNoCounter, "0"), out counter);
            return counter;
        }

        /// <summary>
        /// 单号 = 终端号 + yyMMdd + 6位计数器；MasterDBBusiness.GetMaxMasterBillNoCounter 按同一格式取回计数器
        /// </summary>
        public static string FormatBillNo(int counter)
        {
            return GetMachNo() + DateTime.Now.ToString("yyMMdd") + counter.ToString("D6");
        }

        /// <summary>
        /// 下一张单据号（计数器加一并保存）
        /// </summary>
        public static string GetBillNo()
        {
            lock (billNoLock)
            {
                int counter = GetBillNoCounter() + 1;
                SetParamValue(GetSID(), Constants.BillNoCounter, counter.ToString(), "0");
                return FormatBillNo(counter);
            }
        }

        /// <summary>
        /// 当前（尚未使用的下一张）单据号，不改计数器
        /// </summary>
        public static string GetCurrentBillNo()
        {
            return FormatBillNo(GetBillNoCounter() + 1);
        }

        public static string GetLabelBillNo()
        {
            lock (billNoLock)
            {
                int counter;
                int.TryParse(GetParamValue(GetSID(), Constants.LabelSerialNoCounter, "0"), out counter);
                counter++;
                SetParamValue(GetSID(), Constants.LabelSerialNoCounter, counter.ToString(), "0");
                return counter.ToString();
            }
        }

        public static int GetConsumeOrderNo()
        {
            lock (billNoLock)
            {
                int counter;
                int.TryParse(GetParamValue(GetSID(), Constants.ConsumeOrderNo, "0"), out counter);
                return counter;
            }
        }
        #endregion

        #region 定制开关
        public static string GetColorSizeFlag() { return GetCachedFlag(ref ColorSizeFlag, Constants.ColorSizeFlag); }
        public static string GetBatchFlag() { return GetCachedFlag(ref BatchFlag, Constants.BatchFlag); }
        public static string GetJBPRINTFlag() { return GetCachedFlag(ref JBPRINT20250228, Constants.JBPRINT20250228); }
        public static string GetHSMallPSFag() { return GetCachedFlag(ref HSMallPS20250217, Constants.HSMallPS20250217); }
        public static string GetEcantong20241024() { return GetCachedFlag(ref ecantong20241024, Constants.ecantong20241024); }
        public static string GetYunMingFlag() { return GetCachedFlag(ref yunming20241105, Constants.yunming20241105); }
        public static string GetChangDaFlag() { return GetCachedFlag(ref CDVIP20241224, Constants.CDVIP20241224); }
        public static string GetVELVELINFlag() { return GetCachedFlag(ref BJHSSHKJ20240731, Constants.BJHSSHKJ20240731); }
        public static string GetMemberRechargeLTFPayFlag() { return GetCachedFlag(ref MemberRechargeLTFPay, Constants.MemberRechargeLTFPay); }

        public static string GetClearAllTime(int sid) { return GetParamValue(sid, Constants.ClearAllTime, ""); }
        public static string GetUpdateServerTimeFlag(int sid) { return GetParamValue(sid, Constants.UpdateServerTimeFlag, "0"); }

        public static string GetOpenDutyFunc(int sid)
        {
            if (string.IsNullOrWhiteSpace(OpenDutyFunc))
            {
                OpenDutyFunc = GetParamValue(sid, Constants.OpenDutyFunc, "0");
            }
            return OpenDutyFunc;
        }

        /// <summary>
        /// 当班后需输入备用金的标记
        /// </summary>
        public static void SetInputDutyAmountFlag(int flag)
        {
            SetParamValue(GetSID(), "InputDutyAmountFlag", flag.ToString());
        }

        public static int GetInviteCode()
        {
            if (InviteCode == 0)
            {
                int.TryParse(GetParamValue(GetSID(), Constants.InviteCode, "0"), out InviteCode);
            }
            return InviteCode;
        }

        public static string GetMallOrderAutoFlag() { return GetParamValue(GetSID(), Constants.MallOrderAutoGetFlag, "0"); }
        public static string GetMallOrderAutoPrintFlag() { return GetParamValue(GetSID(), Constants.MallOrderAutoPrintFlag, "0"); }
        public static string GetMallOrderMallSpecPrintFlag() { return GetParamValue(GetSID(), "MallOrderMallSpecPrintFlag", "0"); }
        public static string GetPrnDishFlag() { return GetParamValue(GetSID(), Constants.PrnDishFlag, "0"); }
        public static string GetUseHookExByRegFlag() { return GetParamValue(0, "UseHookExByRegFlag", "0"); }
        public static string GetMachStopFlag() { return GetParamValue(GetSID(), Constants.MACH_STOP_FLAG, "0"); }
        public static string GetPreventComGetDataFlag() { return GetParamValue(GetSID(), "PreventComGetDataFlag", "0"); }
        public static string GetPayPluginSetup() { return GetParamValue(GetSID(), "PayPluginSetup", "0"); }
        public static string GetMemberReadZBWICCardFlag() { return GetParamValue(GetSID(), Constants.MemberReadZBWICCard, "0"); }
        public static string GetRenraBexCardNumRemarkFlag() { return GetParamValue(GetSID(), Constants.RenraBexCardNumRemark, "0"); }
        public static string GetMachTerminalKeyLeshua() { return GetParamValue(GetSID(), Constants.MACH_TERMINAL_KEY_LESHUA, ""); }
        public static string GetMachTerminalSNLeshua() { return GetParamValue(GetSID(), Constants.MACH_TERMINAL_SN_LESHUA, ""); }
        public static string GetMachVipMoney() { return GetParamValue(GetSID(), Constants.MACH_VIP_Money, "0"); }
        public static string GetAndroidAppLabelPrn() { return GetParamValue(GetSID(), Constants.MACH_GET_ANDROID_LABEL, "0"); }
        public static string GetLQHXParmFlag() { return GetCachedFlag(ref LQ20240614, Constants.LQ20240614); }
        public static string GetOutPackComPort() { return GetParamValue(GetSID(), "OutPackComPort", "NONE"); }
        public static string GetSelfDelProductAuthorFlag() { return GetParamValue(GetSID(), Constants.SelfDelProductAuthor, "0"); }
        public static string GetSelfProductAutoModel() { return GetParamValue(GetSID(), Constants.SelfProductAutoModel, "0"); }
        public static string GetPaperWidth() { return GetParamValue(GetSID(), "PrnPageWidthType", "80"); }
        public static string GetPrinterName() { return GetParamValue(GetSID(), "PrnName", ""); }
        public static string GetPrnByUSB() { return GetParamValue(GetSID(), "PrnDrvByUSB", "0"); }

        public static string GetIsVipPayment()
        {
            IsNonVipPayment = GetParamValue(GetSID(), "IsNonVipPayment", "0");
            return IsNonVipPayment;
        }

        public static string GetSelfVipNotInputNo()
        {
            SelfVipNotInputNo = GetParamValue(GetSID(), Constants.SelfVipNotInputNo, "0");
            return SelfVipNotInputNo;
        }

        /// <summary>
        /// 按门店支付类型设置线上支付平台
        /// </summary>
        public static void SetPaymentPlat()
        {
            int paytype = 0;
            if (systemParam != null && systemParam.StoreInfo != null)
            {
                int.TryParse(Convert.ToString(systemParam.StoreInfo.paytype), out paytype);
            }
            PaymentPlat = Enum.IsDefined(typeof(EnumPaymentPlatForm), paytype) ? (EnumPaymentPlatForm)paytype : EnumPaymentPlatForm.Nothing;
        }
        #endregion

        #region 开机自动运行、版本、客显
        private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

        /// <summary>
        /// 当前程序登记为开机自动运行（当前用户 Run 项）；成功 1，失败 -2
        /// </summary>
        public static int AutoInitStartLabelSendExe()
        {
            try
            {
                string exe = System.Reflection.Assembly.GetEntryAssembly() != null ? System.Reflection.Assembly.GetEntryAssembly().Location : Process.GetCurrentProcess().MainModule.FileName;
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RunKey))
                {
                    key.SetValue(GetApplicationName(), "\"" + exe + "\"");
                }
                return 1;
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("登记开机自动运行失败：" + ex.Message);
                return -2;
            }
        }

        /// <summary>
        /// 撤销开机自动运行；成功 1，失败 -2
        /// </summary>
        public static int CancelAutoInitStartLabelSendExe()
        {
            try
            {
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RunKey))
                {
                    key.DeleteValue(GetApplicationName(), false);
                }
                return 1;
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("撤销开机自动运行失败：" + ex.Message);
                return -2;
            }
        }

        /// <summary>
        /// 云端正式版比当前版本（去掉点的版本号）新时返回该版本，否则 null
        /// </summary>
        public static versioninfo CheckUpdate(string currentVersion)
        {
            try
            {
                BusunessResult result = ClientSynBusiness.getLastestVersion("10000");
                if (!result.Success || result.ArrayData == null || result.ArrayData.Length == 0 || result.ArrayData[0] == null)
                {
                    return null;
                }
                versioninfo latest = Newtonsoft.Json.JsonConvert.DeserializeObject<versioninfo>(Newtonsoft.Json.JsonConvert.SerializeObject(result.ArrayData[0]));
                long current;
                long.TryParse(currentVersion, out current);
                return latest != null && latest.vcode > current ? latest : null;
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("检查更新失败：" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 收银过程记录（VDM 指引）：写入日志，title 为空时只记内容；
        /// 设了 VDM 客显地址（CashBoxParam 的 VDMDevIP、VDMDevPort）时，该行以 GB2312 文本经 TCP 发到客显（同网口打印机）
        /// </summary>
        public static void VDMUtilSendInfo(string title, string info)
        {
            string line = (string.IsNullOrWhiteSpace(title) ? "" : title + "：") + info;
            Log4NetService.NotesToFile("[VDM]" + line);
            int port;
            if (sysCashBoxScreenParam == null || string.IsNullOrWhiteSpace(sysCashBoxScreenParam.VDMDevIP)
                || !int.TryParse(sysCashBoxScreenParam.VDMDevPort, out port))
            {
                return;
            }
            PrnModelBusiness.WriteToNet(sysCashBoxScreenParam.VDMDevIP.Trim(), port, Encoding.GetEncoding("gb2312").GetBytes(line + "\r\n"));
        }
        #endregion

        #region 电子秤条码
        public static ObservableCollection<string> GetNewBarCodeElecList()
        {
            return new ObservableCollection<string>(new[] { "13位条码", "18位条码" });
        }

        public static ObservableCollection<string> GetOldBarCodeElecList()
        {
            return new ObservableCollection<string>(new[] { "13位条码" });
        }
        #endregion
    }
}
