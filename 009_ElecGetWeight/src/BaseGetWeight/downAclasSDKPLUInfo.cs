/*
 * Pushes a file to an Aclas-protocol scale over the network through the native AclasSDK.dll and
 * reports the result through downStatus and downMessage. DownToDingJian_AclasSDK_DO turns the
 * inherited ipaddress into a 32-bit address, initializes the SDK and queries the device. When the
 * device answers with a nonzero protocol type, it starts an SDK task whose progress reports arrive
 * in AclasSDK_OnProgressEvent. Callers read downStatus afterwards: -1 for an empty IP, an
 * unreachable device, a zero protocol type or an unknown callback code; 2 while the task runs; 1
 * on completion; 3 when the callback reports code 2.
 */
namespace ElecGetWeight.BaseGetWeight
{
    using Models.DeviceModels;
    using SeviceLayer;
    using System;
    using System.Runtime.InteropServices;

    using System.Reflection;

    public class downAclasSDKPLUInfo : ElecDevItem
    {
        [DllImport("AclasSDK.dll")]
        public static extern bool AclasSDK_Initialize(Pointer Adjuct = null);
        [DllImport("AclasSDK.dll")]
        public static extern void AclasSDK_Finalize();

        [DllImport("AclasSDK.dll", CharSet = CharSet.Ansi)]
        public static extern bool AclasSDK_GetDevicesInfo(uint Addr, uint Port, uint ProtocolType, ref TASSDKDeviceInfo DeviceInfo);

        [DllImport("AclasSDK.dll")]
        public static extern IntPtr AclasSDK_ExecTaskA(uint Addr, uint Port, uint ProtocolType, uint ProcType, uint DataType, string FileName, TASSDKOnProgressEvent OnProgress, Pointer lpUserData);

        [DllImport("AclasSDK.dll")]
        public static extern void AclasSDK_WaitForTask(IntPtr TaskHandle);

        /// <summary>
        /// The native call fills this struct by reference, so the field order and the fixed array
        /// sizes (16 bytes for Name, 177 for Adjunct) set its memory layout and must not be
        /// reordered or resized.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]

        public struct TASSDKDeviceInfo
        {
            public uint ProtocolType; 
            public uint Addr; 
            public uint Port; 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] Name; 
            public uint ID;
            public uint Version; 
            public byte Country; 
            public byte DepartmentID; 
            public byte KeyType;
            public ulong PrinterDot; 
            public Int64 PrnStartDate; 
            public uint LabelPage; 
            public uint PrinterNo;
            public UInt16 PLUStorage; 
            public UInt16 HotKeyCount; 
            public UInt16 NutritionStorage; 
            public UInt16 DiscountStorage;
            public UInt16 Note1Storage; 
            public UInt16 Note2Storage;
            public UInt16 Note3Storage; 
            public UInt16 Note4Storage;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 177)]
            public byte[] Adjunct; 
        }

        /// <summary>
        /// Instances are passed to AclasSDK_ExecTaskA, and the native side calls them with the
        /// StdCall convention.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void TASSDKOnProgressEvent(uint nErrorCode, uint Index, uint Total, IntPtr lpUserData);

        [DllImport("User32")]
        public static extern int PostMessage(IntPtr wnd, int msg, IntPtr wP, IntPtr lP);

        /// <summary>
        /// Keeps the delegate handed to native code referenced by this object, so the garbage
        /// collector does not reclaim it while the SDK may still call it.
        /// </summary>
        private TASSDKOnProgressEvent progressCallback;

        /*************************************************************************
                电子秤返回信息代码
        *************************************************************************/
        public int downStatus { get; set; }//3-2-1-0-error


        public string downMessage { get; set; }
        public IntPtr winHandle { get; set; }//窗体句柄


        public downAclasSDKPLUInfo()
        {
        }

        /// <summary>
        /// 通过AclasSDKDLL,进行下载文件到秤
        /// </summary>
        /// <param name="exportFileName"></param>
        public void DownToDingJian_AclasSDK_DO(string exportFileName)
        {
            // An empty or whitespace address ends the call with status -1 before the SDK is
            // touched.
            if (string.IsNullOrWhiteSpace(this.ipaddress))
            {
                this.downMessage = this.ipaddress + "IP为空,跳过上传";
                this.downStatus = -1;
                Log4NetService.NotesToFile(this.downMessage); return;
            }
            Log4NetService.NotesToFile(this.ipaddress + "start AclasSDK_");
            TASSDKDeviceInfo DeviceInformation = new TASSDKDeviceInfo();

            ElecGetWeightUnit public_unit = new ElecGetWeightUnit();
            
            //将IP转成32位地址
            uint Addr = public_unit.MakeHostToDWord(this.ipaddress);

            //初始化SDK，必须
            downAclasSDKPLUInfo.AclasSDK_Initialize(null);


            // Port 0 and protocol type 0 are passed here. The address, port and protocol used for
            // the transfer are the ones the device reports back in DeviceInformation.
            bool isConnect = AclasSDK_GetDevicesInfo(Addr, 0, 0, ref DeviceInformation);

            //返回与设备连接状态，通过SDK
            if (isConnect)
            {

                //往电子秤设备下载PLU文件方法
                //自制协议类型     0
                if (DeviceInformation.ProtocolType == 0)
                {
                    // A reported protocol type of 0 means the device is treated as non-Aclas, and
                    // nothing is sent.
                    this.downMessage = this.ipaddress + ":电子秤类型错误，不是Aclas类型";
                    this.downStatus = -1;
                    Log4NetService.NotesToFile(this.downMessage);
                    return;
                }

                TASSDKOnProgressEvent OnProgress = new TASSDKOnProgressEvent(AclasSDK_OnProgressEvent);
                this.progressCallback = OnProgress;
                // ExecTaskA is not waited on, so the call returns before the transfer ends.
                // downStatus is set to 2 before the task starts, so the progress callback's final
                // status is not overwritten even when it runs before ExecTaskA returns.
                this.downStatus = 2;
                // ProcType and DataType are both 0, and the returned task handle is not kept, so
                // nothing in this class can wait on the task or inspect it later.
                downAclasSDKPLUInfo.AclasSDK_ExecTaskA(DeviceInformation.Addr, DeviceInformation.Port, DeviceInformation.ProtocolType, 0, 0, exportFileName, OnProgress, null);
                Log4NetService.NotesToFile(this.ipaddress + "上传数据中");
            }

            else
            {
                // Reached when AclasSDK_GetDevicesInfo returns false, meaning no device answered
                // at this address.
                this.downMessage = this.ipaddress + "设备搜索不到";
                this.downStatus = -1;
                Log4NetService.NotesToFile(this.downMessage);
                return;
            }
        }

        /// <summary>
        /// 秤下载PLU包，返回值
        /// </summary>
        /// <param name="nErrorCode"></param>
        /// <param name="Index"></param>
        /// <param name="Total"></param>
        /// <param name="lpUserData"></param>
        public void AclasSDK_OnProgressEvent(uint nErrorCode, uint Index, uint Total, IntPtr lpUserData)
        {
            Log4NetService.NotesToFile(this.ipaddress + "回调返回:" + string.Format(",nErrorCode = {0}", nErrorCode) + string.Format(",Index = {0}", Index) + string.Format(",Total = {0}", Total));
            // Maps the SDK code onto downStatus: 0 becomes 1, 2 becomes 3, 1 leaves it unchanged,
            // and any other code becomes -1. For example, nErrorCode 0 with Total 120 sets
            // downStatus to 1 and a message naming 120 elements.
            switch (nErrorCode)
            {
                case 0:
                    this.downMessage = string.Format("{0}:下载已完成,{1}个元素，", this.ipaddress, Total);
                    Log4NetService.NotesToFile(this.ipaddress + "下载已完成");
                    this.downStatus = 1;
                    break;
                case 2:
                    this.downMessage = string.Format("{0}:传输出错:", this.ipaddress) + "传输失败原因:" + nErrorCode.ToString();
                    Log4NetService.NotesToFile(this.ipaddress + "传输失败原因:" + nErrorCode.ToString());
                    this.downStatus = 3;
                    break;
                // Code 1 changes neither status nor message, so downStatus keeps its 2; only the
                // log line above records the report.
                case 1:
                    break;
                default:
                    this.downMessage = string.Format("{0}:传输出错,原因:", this.ipaddress) + "回传状态:" + nErrorCode.ToString();
                    Log4NetService.NotesToFile(this.ipaddress + "回传状态:" + nErrorCode.ToString());
                    this.downStatus = -1;
                    break;
            }
        }
    }
}
