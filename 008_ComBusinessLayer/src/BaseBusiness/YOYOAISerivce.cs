/*
 * Wraps a native recognition SDK loaded from an x86 DLL through P/Invoke. It turns .NET strings
 * into NUL-terminated UTF-8 buffers and unmarshals the structures the SDK returns into model
 * objects. AIInit is the entry point: it initialises the SDK and starts the SDK web server. It
 * then reads activation and shop info and, only when a CD key is present, starts a background
 * thread that pushes the product (PLU) list whenever products changed since a stored timestamp
 * parameter. initFlag gates Detect and Study, while versionInfo drives feature checks through
 * GetVersionNumber. Stop sets the flag the sync loop polls and calls UnInit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Models.DBModels;
using Models;
using SeviceLayer;
using Newtonsoft.Json;
 

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// Holds per-session SDK state that AIInit writes and that the status, detection and
    /// feature-check methods read. Methods return either raw SDK codes or a BusunessResult whose
    /// message is built with GetErrorMessage.
    /// </summary>
    public class YOYOAISerivce
    {
        /// <summary>
        /// Runs AutoDownPLU; it is created only in AIInit, after the activation check passes.
        /// </summary>
        private Thread threadDownPLU;
        /// <summary>
        /// AutoDownPLU checks this once per pass, before its work and after the previous 5-second
        /// sleep, so the loop ends at the next check after Stop sets it.
        /// </summary>
        private bool stopService = false;
        /// <summary>
        /// Parameter row holding the time of the last successful PLU push. getLastSendPluTime
        /// reloads it on every pass, and it is rewritten and saved after a successful sync, by
        /// ReDownloadPLU and by Reset.
        /// </summary>
        private t_bi_parameter_Model paraSendPluTime;
        private YOYOAISDKVersionInfo versionInfo;
        private YOYOAISDKInfo SDKInfo;
        /// <summary>
        /// Set to true only when AIInit's Init call returns 1. Stop does not clear it, and AIActive
        /// does not set it.
        /// </summary>
        private bool initFlag = false;
        /// <summary>
        /// Full path to the SDK DLL in the application folder, exposed through GetAIFilePath. The
        /// DllImport attributes below name the same file.
        /// </summary>
        private string AI_FilePath = AppDomain.CurrentDomain.BaseDirectory + "evdaren_sdk_x86.dll";
        private string vendorKey = "YOUR_VENDOR_KEY";
        private string vendorCode = "YOUR_VENDOR_CODE";

        /// <summary>
        /// The externs bind Cdecl exports of the SDK DLL. Most text arguments are IntPtr buffers
        /// from Utf8ToPtr, so the SDK receives UTF-8. Parameters declared as string are instead
        /// marshalled under CharSet.Ansi, in the system ANSI code page.
        /// </summary>
        [DllImport("evdaren_sdk_x86.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [HandleProcessCorruptedStateExceptions]
        static extern int Init(int devActiveType, IntPtr vendorKey, IntPtr vendorCode);

        [DllImport("evdaren_sdk_x86.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [HandleProcessCorruptedStateExceptions]
        static extern int Active(int branch, IntPtr cdKey, IntPtr shopName, IntPtr shopContact, IntPtr shopContactPhone);

        [DllImport("evdaren_sdk_x86.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [HandleProcessCorruptedStateExceptions]
        static extern int SyncPluByData(string data);

        [DllImport("evdaren_sdk_x86.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [HandleProcessCorruptedStateExceptions]
        static extern int SyncPluByPath(IntPtr filePath);

        /// <summary>
        /// Returns a pointer to an AIMatchingOutput structure that Detect reads with
        /// Marshal.PtrToStructure.
        /// </summary>
        [DllImport("evdaren_sdk_x86.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [HandleProcessCorruptedStateExceptions]
        static extern IntPtr AIMatching(int maxNum, int weight, int forcibly, int stable);

        [DllImport("evdaren_sdk_x86.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [HandleProcessCorruptedStateExceptions]
        static extern int AIMark(string pluCode, int markType, int weight, int price, IntPtr deviceNo, IntPtr barCode, IntPtr operatorName);

        [DllImport("evdaren_sdk_x86.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [HandleProcessCorruptedStateExceptions]
        static extern int EditShop(string shopName, string shopContact, string shopContactPhone);

        [DllImport("evdaren_sdk_x86.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [HandleProcessCorruptedStateExceptions]
        static extern IntPtr GetInfo();

        [DllImport("evdaren_sdk_x86.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [HandleProcessCorruptedStateExceptions]
        static extern IntPtr GetSdkVersion();

        [DllImport("evdaren_sdk_x86.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [HandleProcessCorruptedStateExceptions]
        static extern int InitWebServer();

        [DllImport("evdaren_sdk_x86.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [HandleProcessCorruptedStateExceptions]
        static extern void UnInit();

        [DllImport("evdaren_sdk_x86.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [HandleProcessCorruptedStateExceptions]
        static extern int ResetDemo();

        /// <summary>
        /// The string array is marshalled as an array of ANSI string pointers, and size gives how
        /// many entries the SDK should read.
        /// </summary>
        [DllImport("evdaren_sdk_x86.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [HandleProcessCorruptedStateExceptions]
        static extern int CorrectStudyData(int size, string[] pluCodeList);

        /// <summary>
        /// Second binding of the same "Active" export, with the result read as a pointer to an
        /// OrdinaryResult structure instead of an int. AIActive picks this binding or the int one
        /// by SDK version.
        /// </summary>
        [DllImport("evdaren_sdk_x86.dll", EntryPoint = "Active", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [HandleProcessCorruptedStateExceptions]
        static extern IntPtr DeviceActive(int branch, IntPtr cdKey, IntPtr shopName, IntPtr shopContact, IntPtr shopContactPhone);

        public string GetAIFilePath()
        {
            return AI_FilePath;
        }
        /// <summary>
        /// Order matters: Init, web server, shop info, activation check, sync thread, then version.
        /// A failure at Init or at the activation check returns early, and the later steps do not
        /// run.
        /// </summary>
        public BusunessResult AIInit()
        {
            string msg = "";
            // Success is tested against the literal 1 here, while the other methods compare with
            // InitResultType.Success.
            int result = Init((int)YOYOAIConstant.InitDevActiveType.Interface, Utf8ToPtr(vendorKey), Utf8ToPtr(vendorCode));
            if (result == 1)
            {
                initFlag = true;
                Log4NetService.NotesToFile("由图AI初始化成功");
            }
            else
            {
                msg = "由图AI初始化失败 返回值：" + result.ToString() + "（" + GetErrorMessage(result) + "）";
                Log4NetService.NotesToFile(msg);
                return new BusunessResult(false, msg);
            }
            // The web server's return value is ignored. SetSDKInfo must run before the check below
            // because it is what fills SDKInfo.
            InitWebServer();
            SetSDKInfo();
            // An empty CD key means the device is not activated. Returning here skips the sync
            // thread and SetVersion, so versionInfo stays null, but initFlag is already true.
            if (SDKInfo == null || string.IsNullOrWhiteSpace(SDKInfo.CDKey))
            {
                msg = "由图AI未激活";
                Log4NetService.NotesToFile(msg);
                return new BusunessResult(false, "由图AI未激活");
            }
            // The thread is marked background so it does not keep the process alive when the
            // application exits.
            threadDownPLU = new Thread(AutoDownPLU);
            threadDownPLU.SetApartmentState(ApartmentState.STA);
            threadDownPLU.IsBackground = true;
            threadDownPLU.Start();
            SetVersion();
            return new BusunessResult(true, "");
        }
        /// <summary>
        /// Unmarshals the SdkVersionOutput returned by GetSdkVersion and converts each string
        /// pointer with PtrToUtf8. Code 1 counts as success. Any exception is swallowed, so
        /// versionInfo keeps its previous value or is left partly filled.
        /// </summary>
        private void SetVersion()
        {
            try
            {
                SdkVersionOutput outputResult = (SdkVersionOutput)Marshal.PtrToStructure(GetSdkVersion(), typeof(SdkVersionOutput));
                versionInfo = new YOYOAISDKVersionInfo();
                versionInfo.Code = outputResult.code;
                versionInfo.ErrorMessage = PtrToUtf8(outputResult.err_msg);
                versionInfo.SDKVersion = PtrToUtf8(outputResult.sdk_version);
                versionInfo.CameraVersion = PtrToUtf8(outputResult.camera_version);
                versionInfo.MachineVersion = PtrToUtf8(outputResult.machine_version);
                versionInfo.MatchingVersion = PtrToUtf8(outputResult.matching_version);
                versionInfo.IdentifyVersion = PtrToUtf8(outputResult.identify_version);
                if (versionInfo.Code != 1)
                {
                    Log4NetService.NotesToFile("YOYOAIService获取版本信息 失败：" + versionInfo.ErrorMessage);
                }
                else
                {
                    Log4NetService.NotesToFile("YOYOAIService获取版本信息 ：" + JsonConvert.SerializeObject(versionInfo));
                }
            }
            catch
            {

            }
        }
        public YOYOAISDKVersionInfo GetVersion()
        {
            return versionInfo;
        }
        /// <summary>
        /// Unmarshals the SdkInfoOutput returned by GetInfo into SDKInfo and logs it, treating code
        /// 1 as success. An exception is logged, and SDKInfo stays as it was or partly filled,
        /// which AIInit then judges by its CD key.
        /// </summary>
        private void SetSDKInfo()
        {
            try
            {
                SdkInfoOutput info = (SdkInfoOutput)Marshal.PtrToStructure(GetInfo(), typeof(SdkInfoOutput));
                SDKInfo = new YOYOAISDKInfo();
                SDKInfo.Code = info.code;
                SDKInfo.ErrorMessage = PtrToUtf8(info.err_msg);
                SDKInfo.SN = PtrToUtf8(info.sn);
                SDKInfo.CDKey = PtrToUtf8(info.cd_key);
                SDKInfo.ShopCode = PtrToUtf8(info.shop_code);
                SDKInfo.ShopName = PtrToUtf8(info.shop_name);
                SDKInfo.ShopContact = PtrToUtf8(info.shop_contact);
                SDKInfo.ShopContactPhone = PtrToUtf8(info.shop_contact_phone);
                if (SDKInfo.Code != 1)
                {
                    Log4NetService.NotesToFile("YOYOAIService获取激活及门店信息 失败：" + SDKInfo.ErrorMessage);
                }
                else
                {
                    // This anonymous copy exists only for logging. It replaces a non-empty CD key
                    // with "***" so the key is never written to the log.
                    var logInfo = new
                    {
                        SDKInfo.Code,
                        SDKInfo.ErrorMessage,
                        SDKInfo.SN,
                        CDKey = string.IsNullOrEmpty(SDKInfo.CDKey) ? "" : "***",
                        SDKInfo.ShopCode,
                        SDKInfo.ShopName,
                        SDKInfo.ShopContact,
                        SDKInfo.ShopContactPhone
                    };
                    Log4NetService.NotesToFile("YOYOAIService获取门店信息 ：" + JsonConvert.SerializeObject(logInfo));
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("YOYOAIService获取门店异常 ：" + ex.ToString());
            }
        }
        public YOYOAISDKInfo GetSDKInfo()
        {
            return SDKInfo;
        }
        /// <summary>
        /// Activates the SDK with a CD key. The shop name is the store name joined to the machine
        /// number, for example store "Main" and machine "03" give "Main_03". Contact name and phone
        /// are required and are checked before any SDK call.
        /// </summary>
        public BusunessResult AIActive(string cdkey)
        {
            bool isSuccess = false;
            string message = "";
            try
            {
                string shopName = CommBusiness.systemParam.StoreInfo.name + "_" + CommBusiness.GetMachNo();
                string shopContact = CommBusiness.systemParam.StoreInfo.linkman;
                if (string.IsNullOrWhiteSpace(shopContact))
                {
                    return new BusunessResult(false, "⻔店联系⼈不能为空");
                }
                string shopContactPhone = CommBusiness.systemParam.StoreInfo.linkmobile;
                if (string.IsNullOrWhiteSpace(shopContactPhone))
                {
                    return new BusunessResult(false, "⻔店联系⼈⼿机号码不能为空");
                }
                // Init runs again here; both Success and Already go on to activation, and any
                // other code returns the init error text.
                int result = Init((int)YOYOAIConstant.InitDevActiveType.Interface, Utf8ToPtr(vendorKey), Utf8ToPtr(vendorCode));
                switch (result)
                {
                    case ((int)YOYOAIConstant.InitResultType.Success):
                    case ((int)YOYOAIConstant.InitResultType.Already):
                        //激活
                        if (GetVersionNumber() >= (int)YOYOAIVersion.SimplifyActice)
                        {
                            OrdinaryResult ordinaryResult = (OrdinaryResult)Marshal.PtrToStructure(DeviceActive((int)YOYOAIConstant.ActiveDevActiveType.Interface, Utf8ToPtr(cdkey),
                                Utf8ToPtr(shopName), Utf8ToPtr(shopContact), Utf8ToPtr(shopContactPhone)), typeof(OrdinaryResult));
                            if (ordinaryResult.code == (int)YOYOAIConstant.InitResultType.Success)
                            {
                                isSuccess = true;
                            }
                            else
                            {
                                message = "激活失败，错误编码【" + ordinaryResult.code.ToString() + "】\r\n" + GetErrorMessage(ordinaryResult.code);
                            }
                        }
                        else
                        {
                            int resultActive = Active((int)YOYOAIConstant.ActiveDevActiveType.Interface, Utf8ToPtr(cdkey),
                                Utf8ToPtr(shopName), Utf8ToPtr(shopContact), Utf8ToPtr(shopContactPhone));

                            if (resultActive == (int)YOYOAIConstant.InitResultType.Success)
                            {
                                isSuccess = true;
                            }
                            else
                            {
                                message = "激活失败，错误编码【" + resultActive.ToString() + "】\r\n" + GetErrorMessage(resultActive);
                            }
                        }
                        break;
                    default:
                        return new BusunessResult(false, "AI初始化接口失败【" + result.ToString() + "】\r\n" + GetErrorMessage(result));
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown during marshalling, becomes a failure
                // message with isSuccess still false.
                message = "激活失败 " + ex.Message;
            }
            return new BusunessResult(isSuccess, message);
        }
        /// <summary>
        /// Resets the stored last-send time to the fixed default. The next AutoDownPLU pass then
        /// sees every product updated since that time and pushes the list. The parameter is loaded
        /// first if it has not been cached yet.
        /// </summary>
        public void ReDownloadPLU()
        {
            if (paraSendPluTime == null)
            {
                paraSendPluTime = DBBusiness.ParamBusiness.GetParameter(CommBusiness.GetSID(), Constants.EVDARENLastSendPLUTime, "2010-01-01 00:00:01");
            }
            if (paraSendPluTime != null)
            {
                paraSendPluTime.value = "2010-01-01 00:00:01";
                DBBusiness.ParamBusiness.UpdateParameter(paraSendPluTime);
            }
        }
        /// <summary>
        /// Reloads the parameter on every call, replacing the cached object, so changes saved
        /// elsewhere are seen. The text is parsed with Convert.ToDateTime and written back in
        /// "yyyy-MM-dd HH:mm:ss" form.
        /// </summary>
        private DateTime getLastSendPluTime()
        {
            paraSendPluTime = DBBusiness.ParamBusiness.GetParameter(CommBusiness.GetSID(), Constants.EVDARENLastSendPLUTime, "2010-01-01 00:00:01");
            return Convert.ToDateTime(paraSendPluTime.value);
        }
        /// <summary>
        /// Polls for product changes every 5 seconds and pushes the PLU list when any are found.
        /// </summary>
        private void AutoDownPLU()
        {
            DateTime dtStart;
            DateTime dtEnd;
            while (true)
            {
                if (stopService)
                {
                    break;
                }
                dtStart = getLastSendPluTime();
                // The end time is taken before the sync, so products changed while the sync runs
                // fall after the saved mark and are caught on the next pass.
                dtEnd = CommBusiness.GetDateTimeNow();
                // The count only decides whether to push; SyncPLUInfo then sends every qualifying
                // product, not just the changed ones.
                if (DBBusiness.ProductBusiness.GetUpdatedElecProductCount(dtStart) > 0)
                {
                    // The timestamp advances only when the push succeeds, so a failed push is
                    // retried on every later pass.
                    if (SyncPLUInfo() == (int)YOYOAIConstant.InitResultType.Success)
                    {
                        paraSendPluTime.value = dtEnd.ToString("yyyy-MM-dd HH:mm:ss");
                        DBBusiness.ParamBusiness.UpdateParameter(paraSendPluTime);
                    }
                }
                Thread.Sleep(5000);
            }
        }
        public void Stop()
        {
            stopService = true;
            UnInit();
            Log4NetService.NotesToFile("停止由图AI服务");
        }
        /// <summary>
        /// Builds a status snapshot. DATA1 is "V" followed by the SDK version, or just "V" when the
        /// version is unknown or its read failed, and DATA2 is "1" when a CD key is present,
        /// otherwise "0".
        /// </summary>
        public BZAIStatusResult GetOnlineStatusInfo()
        {
            string sdkVersion = versionInfo != null && versionInfo.Code == (int)YOYOAIConstant.ReturnResultType.Success ? versionInfo.SDKVersion : "";
            return new BZAIStatusResult()
            {
                OnlineStatus = initFlag ? (int)BZAIConstant.ConnectionStatusType.Success : (int)BZAIConstant.ConnectionStatusType.Fail,
                DATA1 = "V" + sdkVersion,
                DATA2 = SDKInfo != null && !string.IsNullOrWhiteSpace(SDKInfo.CDKey)?"1":"0",
                RecvTime = DateTime.Now
            };
        }
        /// <summary>
        /// Writes qualifying products to a text file and hands its path to the SDK. Each line is
        /// name, PLU code, 0 and 1, separated by commas and ending in "\n". The PLU code is the
        /// product code, or the barcode when the code is blank.
        /// </summary>
        public int SyncPLUInfo()
        {
            DataTable dtPLU = DBBusiness.ProductBusiness.SearchALLElecProduct();
            // A null table, or no qualifying rows, is reported as success without calling the SDK,
            // so AutoDownPLU still advances its timestamp.
            if (dtPLU == null)
            {
                return (int)YOYOAIConstant.InitResultType.Success;
            }
            string txtPLU = string.Empty;
            for (int i = 0; i < dtPLU.Rows.Count; i++)
            {
                string barcode = dtPLU.Rows[i]["barcode"].ToString();
                string code = dtPLU.Rows[i]["code"].ToString();
                string pluName = dtPLU.Rows[i]["name"].ToString();
                string pluCode = string.IsNullOrWhiteSpace(code) ? barcode : code;
                // Only codes shorter than PLUCode.MinLength are kept. For example, name "Apple"
                // with barcode "1234" and no code gives "Apple,1234,0,1" when 4 is below that
                // limit.
                if (pluCode.Length < (int)YOYOAIConstant.PLUCode.MinLength)
                {
                    txtPLU += pluName + "," + pluCode + ",0,1" + "\n";
                }
            }
            if (string.IsNullOrWhiteSpace(txtPLU))
            {
                return (int)YOYOAIConstant.InitResultType.Success;
            }
            // The file in the application base folder is overwritten on every sync.
            // Encoding.UTF8.GetBytes adds no byte-order mark.
            string strDirAIFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "sendplu.txt";
            byte[] bytes = Encoding.UTF8.GetBytes(txtPLU);
            FileStream fs = new FileStream(strDirAIFile, FileMode.Create);
            fs.Write(bytes, 0, bytes.Length);
            fs.Close();
            fs.Dispose();
            // The SDK reads the file by its path. Its raw return code is logged with its text and
            // passed back to the caller.
            int result = SyncPluByPath(Utf8ToPtr(strDirAIFile));
            Log4NetService.NotesToFile("由由PLU已同步,返回值：" + result.ToString() + GetErrorMessage(result) + "， 文件：" + strDirAIFile);
            return result;
        }
        /// <summary>
        /// Asks the SDK for up to 5 candidates. It returns null when AIInit's Init did not succeed.
        /// Otherwise it always returns an object, which after an exception holds only the fields
        /// set before the exception.
        /// </summary>
        public YOYOAIResult Detect(int weight, int forcibly, int stable)
        {
            if (!initFlag)
            {
                return null;
            }
            YOYOAIResult aiResult = new YOYOAIResult();
            if (BYAIBusiness.WriteLog())
            {
                Log4NetService.NotesToFile("YOYOAIService.Detect发起识别 weight=" + weight.ToString() + ",forcibly=" + forcibly.ToString() + ",stable=" + stable.ToString());
            }
            try
            {
                AIMatchingOutput outputResult = (AIMatchingOutput)Marshal.PtrToStructure(AIMatching(5, weight, forcibly, stable), typeof(AIMatchingOutput));
                aiResult.Code = outputResult.code;
                aiResult.ErrorMessage = PtrToUtf8(outputResult.err_msg);
                aiResult.PluTotal = outputResult.plu_total;
                aiResult.PluList = new List<YOYOAIItem>();
                if (aiResult.PluTotal > 0)//有识别出来的商品
                {
                    // plu_list points to a contiguous array of PluItem, so element i lies at i
                    // times the structure size. With an 8-byte structure, the third item would
                    // start at offset 16.
                    int itemSize = Marshal.SizeOf(typeof(PluItem));
                    for (int i = 0; i < aiResult.PluTotal; i++)
                    {
                        PluItem item = (PluItem)Marshal.PtrToStructure(outputResult.plu_list + i * itemSize, typeof(PluItem));
                        YOYOAIItem aiItem = new YOYOAIItem();
                        aiItem.PluCode = PtrToUtf8(item.plu_code);
                        aiItem.PluName = PtrToUtf8(item.plu_name);
                        aiResult.PluList.Add(aiItem);
                    }
                }
                if (BYAIBusiness.WriteLog())
                {
                    Log4NetService.NotesToFile("YOYOAIService.Detect识别商品 返回：" + JsonConvert.SerializeObject(aiResult));
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("YOYOAIService.Detect识别商品 异常：" + ex.ToString());
            }
            return aiResult;
        }
        /// <summary>
        /// Records which product was chosen for the current scan, as an AI pick or a search pick.
        /// It returns 0 when not initialised and the raw SDK code otherwise.
        /// </summary>
        public int Study(t_bi_product_Model info, bool isMarkByAI)
        {
            if (!initFlag)
            {
                return 0;
            }
            string pluCode = string.IsNullOrWhiteSpace(info.code) ? info.barcode : info.code;
            // Both values are truncated to int. A weight of 1.25 gives 1250, and a sell price of
            // 12.5 gives 1250.
            int weight = (int)(CommBusiness.GlobalCurrWeight * 1000);
            int price = (int)(info.sellprice * 100);
            int markType = isMarkByAI ? (int)YOYOAIConstant.MarkType.AI : (int)YOYOAIConstant.MarkType.Search;
            int result = AIMark(pluCode, markType, weight, price, Utf8ToPtr(CommBusiness.GetMachNo()), Utf8ToPtr(info.barcode), Utf8ToPtr(CommBusiness.systemParam.SysUserModel.name));
            if (BYAIBusiness.WriteLog())
            {
                Log4NetService.NotesToFile("YOYOAIService.Mark 结束，品名=" + info.name + ", 标记⽅式=" + (markType == (int)YOYOAIConstant.MarkType.AI ? "2结果中选择" : "4搜索标记") + ", 返回值：" + result.ToString() + GetErrorMessage(result));
            }
            return result;
        }
        /// <summary>
        /// Copies bytes until the first zero byte and decodes them as UTF-8; the bytes 0x41 0x42
        /// 0x00 give "AB". A zero pointer yields an empty string.
        /// </summary>
        public string PtrToUtf8(IntPtr p)
        {
            if (p == IntPtr.Zero)
                return string.Empty;

            List<byte> buff = new List<byte>();
            int offset = 0;
            while (true)
            {
                byte b = Marshal.ReadByte(p, offset);
                if (b == 0)
                    break;

                buff.Add(b);
                offset++;
            }
            return Encoding.UTF8.GetString(buff.ToArray());
        }
        /// <summary>
        /// Allocates the encoded length plus one byte on the unmanaged heap, copies the bytes and
        /// writes a terminating zero. "héllo" encodes to 6 bytes, so 7 bytes are allocated. A null
        /// text makes GetBytes throw ArgumentNullException.
        /// </summary>
        public IntPtr Utf8ToPtr(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            int size = sizeof(byte) * bytes.Length + sizeof(byte);
            IntPtr buffer = Marshal.AllocHGlobal(size);
            Marshal.Copy(bytes, 0, buffer, bytes.Length);
            Marshal.WriteByte(buffer, (size - 1), 0);
            return buffer;
        }

        /// <summary>
        /// Asks the SDK to return to demo mode. On success it resets the stored push time, but only
        /// if the parameter is already cached. The error text is included only on failure.
        /// </summary>
        public BusunessResult Reset()
        {
            int resultReset = ResetDemo();
            if (resultReset == (int)YOYOAIConstant.InitResultType.Success)
            {
                if (paraSendPluTime != null)
                {
                    paraSendPluTime.value = "2010-01-01 00:00:01";
                    DBBusiness.ParamBusiness.UpdateParameter(paraSendPluTime);
                }
                Log4NetService.NotesToFile("YOYOAIService恢复演⽰模式 成功");
                return new BusunessResult(true, "清除成功");
            }
            Log4NetService.NotesToFile("YOYOAIService恢复演⽰模式 失败：" + resultReset.ToString());
            return new BusunessResult(false, "清除失败【" + resultReset.ToString() + "】\r\n" + GetErrorMessage(resultReset));
        }

        /// <summary>
        /// Sends the products' PLU codes (code, or barcode when the code is blank) to the SDK to
        /// correct learned data. A null or empty list returns failure with an empty message,
        /// without calling the SDK.
        /// </summary>
        public BusunessResult CorrectStudyData(List<t_bi_product_Model> list)
        {
            bool isSuccess = false;
            string message = "";
            if (list != null && list.Count() > 0)
            {
                List<string> plus = new List<string>();
                foreach (t_bi_product_Model m in list)
                {
                    plus.Add(string.IsNullOrWhiteSpace(m.code) ? m.barcode : m.code);
                }
                if (plus.Count > 0)
                {
                    try
                    {
                        int result = CorrectStudyData(plus.Count, plus.ToArray());
                        if (result == (int)YOYOAIConstant.InitResultType.Success)
                        {
                            isSuccess = true;
                        }
                        else
                        {
                            message = "保存矫正失败，错误编码【" + result.ToString() + "】\r\n" + GetErrorMessage(result);
                        }
                    }
                    catch (Exception ex)
                    {
                        message = ex.Message;
                        Log4NetService.NotesToFile("YOYOAIService.CorrectStudyData矫正学习数据 异常：" + ex.ToString());
                    }
                }
            }
            return new BusunessResult(isSuccess, message);
        }

        /// <summary>
        /// Maps SDK codes 1000 to 1028 to user-facing text. Every other code, success included,
        /// gives an empty string, so callers can always append the result.
        /// </summary>
        public string GetErrorMessage(int errcode)
        {
            switch (errcode)
            {
                case 1000:
                    return "未知错误";
                case 1001:
                    return "参数错误";
                case 1002:
                    return "⽆操作";
                case 1003:
                    return "操作太频繁，请稍后再试";
                case 1004:
                    return "设备SN替换失败";
                case 1005:
                    return "识别未激活，请输⼊激活码进⾏激活";
                case 1006:
                    return "激活异常，请检查激活信息\r\n【请联系厂家回收激活码】";
                case 1007:
                    return "初始化配置失败";
                case 1008:
                    return "加载SO，识别模块加载失败，请重启应⽤或联系运营商\r\n【请检查摄像头是否掉线】";
                case 1009:
                    return "摄像头异常，请检查摄像头是否掉线";
                case 1010:
                    return "图像处理失败，摄像头异常，请检查摄像头是否掉线";
                case 1011:
                    return "SO内部处理，识别模块加载失败\r\n【请安装VC库及替换DLL文件，安装后需要重启电脑】";
                case 1012:
                    return "⽆法获取设备信息，请联系运营商";
                case 1013:
                    return "版本信息相关操作失败";
                case 1014:
                    return "修改配置失败";
                case 1015:
                    return "重置数据失败，请重试";
                case 1016:
                    return "初始化商品数据失败";
                case 1017:
                    return "Icon⾃动化匹配失败，请重试";
                case 1018:
                    return "普通⽂件操作失败";
                case 1019:
                    return "初始化SO，识别模块加载失败\r\n【1、请重启软件】\r\n【2、请检查摄像头是否掉线】\r\n【3、请联系厂家回收激活码】";
                case 1020:
                    return "初始化ICON服务失败";
                case 1021:
                    return "普通⽂件夹操作失败";
                case 1022:
                    return "⽇志引擎初始化失败";
                case 1023:
                    return "SDK未初始化，识别模块加载失败，请重启应⽤或联系运营商";
                case 1024:
                    return "⽹络错误，请检查是否联⽹";
                case 1025:
                    return "SO库未加载";
                case 1026:
                    return "不⽀持";
                case 1027:
                    return "禁⽌重复配置";
                case 1028:
                    return "回调函数未注册";
                default:
                    return "";
            }
        }

        /// <summary>
        /// The flag is true when the SDK version number reaches SimplifyCorrectStudyData. The tips
        /// text comes back in every case: the no-version notice when versionInfo is null, otherwise
        /// the upgrade prompt.
        /// </summary>
        public BusunessResult GetCorrectStudyDataFlag()
        {
            bool flagResult = false;
            string tips = "请升级AI程序为3.2.1及之后的版本";
            if (versionInfo == null)
            {
                tips = "未获取到版本，请检查AI初始化是否成功";
            }
            else
            {
                if (GetVersionNumber() >= (int)YOYOAIVersion.SimplifyCorrectStudyData)
                {
                    flagResult = true;
                }
            }
            return new BusunessResult(flagResult, tips);
        }

        /// <summary>
        /// Passes the index of the last '.' to SubStringByCharLeft, strips any remaining dots from
        /// the result and parses what is left. Missing version info, a blank version or a failed
        /// parse all give 0.
        /// </summary>
        private int GetVersionNumber()
        {
            int versionNumber = 0;
            if (versionInfo != null)
            {
                string version = versionInfo.SDKVersion;
                if (!string.IsNullOrWhiteSpace(version))
                {
                    version = version.SubStringByCharLeft(version.LastIndexOf('.'), " ");
                    version = version.Replace(".", "");
                    int.TryParse(version, out versionNumber);
                }
            }
            return versionNumber;
        }


    }
}
