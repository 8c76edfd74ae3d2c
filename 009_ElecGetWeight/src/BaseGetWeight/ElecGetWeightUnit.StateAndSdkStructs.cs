using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using ElecGetWeight.IBaseGetWeight;
using Models.DBModels;
using Models.DeviceModels;
using SeviceLayer;
using SeviceLayer.InterfaceService;

namespace ElecGetWeight.BaseGetWeight
{
    /// <summary>
    /// 电子秤具体实现unit：参数、状态字段、构造函数与各 SDK 结构体
    /// </summary>
    public partial class ElecGetWeightUnit : IElecGetWeightUnit
    {
        #region 参数与状态
        /// <summary>
        /// 电子秤参数（所有实例共用）；ScaleConfig、scaleSetting 是它的另外两个名字
        /// </summary>
        private static ElectronicParam U3Inax7q6T9;

        private static ElectronicParam ScaleConfig
        {
            get { return U3Inax7q6T9; }
        }

        private static ElectronicParam scaleSetting
        {
            get { return U3Inax7q6T9; }
        }

        /// <summary>
        /// 串口协议：文本协议（GetBalWeight）与十六进制协议（GetPackBalWeight）都按参数 ElecBusinessGetWeightCom 选择
        /// </summary>
        private string elecCom
        {
            get { return U3Inax7q6T9.ElecBusinessGetWeightCom; }
        }

        private string CurrentElecComType
        {
            get { return U3Inax7q6T9.ElecBusinessGetWeightCom; }
        }

        //初始化时记下的电子秤名称
        private string WEgna2no6Dw;

        //文本协议接收缓存
        private string receiveBuffer = "";

        //十六进制协议接收缓存
        private string ReceiveHexBuffer = "";

        private ElecSerialPort serialPort;

        private bool deviceConnected;

        //关闭结果
        private bool WxWnaruNtdw;

        private bool lastWeightSuccess;

        private bool ExportBlocked;

        private decimal lastWeight;

        private WeightData weightData = new WeightData();

        private string sAclasSDK_Info = "";

        private string sIpAddr = "";

        /// <summary>
        /// 下传电子秤的商品（ElecDownLoadProc 设置）
        /// </summary>
        public ObservableCollection<t_bi_product_Model> DownProductsList { get; set; }

        public ElecGetWeightUnit()
        {
        }

        public ElecGetWeightUnit(ElectronicParam TmpElecParam)
        {
            U3Inax7q6T9 = TmpElecParam;
        }
        #endregion

        #region 结构体与回调
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        public struct PLU_RLS1000
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 60)]
            public string Name;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public string Code;
            public int LFcode;
            public int BarCode;
            public int UnitPrice;
            public int WeightUnit;
            public int Deptment;
            public int Tare;
            public int ShlefTime;
            public int PackageType;
            public int PackageWeight;
            public int Tolerance;
            public byte Rebate;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        public struct PLU
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 60)]
            public string Name;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public string Code;
            public int LFCode;
            public int UnitPrice;
            public int WeightUnit;
            public int Deptment;
        }

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void OnCallBack(int nType, string sData);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void TASSDK30OnProgressEvent(uint nErrorCode, uint Index, uint Total, IntPtr lpUserData);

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

        [StructLayout(LayoutKind.Sequential)]
        public struct TASSDK30DeviceInfo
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

        [StructLayout(LayoutKind.Sequential)]
        public struct TASSDKDeviceInfoYiJia
        {
            public uint ProtocolType;
            public uint Addr;
            public uint Port;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] Name;
            public uint ID;
            public uint Version;
        }
        #endregion

        #region 辅助方法
        /// <summary>
        /// 顶尖 S1 回调：按回调给出的重量字符串更新当前重量
        /// </summary>
        private void ReadDJWeight(string status, string sign, string weight, string unit, int flag)
        {
            decimal num;
            if (decimal.TryParse(weight, out num))
            {
                weightData.ProductsWeight = num;
                // 状态为异常信息时重量不稳定
                weightData.WeightSuccess = status != "err_msg";
                lastWeightSuccess = weightData.WeightSuccess;
                ElecSaveWeight.GlobalCurrWeight = num;
            }
            Log4NetService.NotesToFile3("顶尖回调:" + status + "," + sign + "," + weight + "," + unit, U3Inax7q6T9.ElecComLog);
        }

        /// <summary>
        /// 点分IP转成 AclasSDK 使用的32位地址（内存中依次为IP的四个字节）
        /// </summary>
        public uint MakeHostToDWord(string sHost)
        {
            byte[] ipBytes = IPAddress.Parse(sHost).GetAddressBytes();
            return BitConverter.ToUInt32(ipBytes, 0);
        }

        /// <summary>
        /// 启动下发程序，有窗口时切到前台
        /// </summary>
        private void StartAndArrangeWindows(string exePath, string args)
        {
            Process process = Process.Start(exePath, args);
            if (process != null && process.MainWindowHandle != IntPtr.Zero)
            {
                SwitchToThisWindow(process.MainWindowHandle, true);
            }
        }

        public static void ResetFPCR()
        {
            _controlfp(589855, 1048575);
        }

        /// <summary>
        /// 厉衡帧校验：各字节异或
        /// </summary>
        private byte ComputeBcc(byte[] data)
        {
            byte bcc = 0;
            foreach (byte b in data)
            {
                bcc ^= b;
            }
            return bcc;
        }

        /// <summary>
        /// 托利多网口下发 ElectronicScale.txt，失败抛出异常
        /// </summary>
        private void j11naquy0aG(string path)
        {
            int ret = TransferEthernet(path);
            Log4NetService.NotesToFile("托利多下发返回:" + ret.ToString());
            if (ret < 0)
            {
                throw new Exception("托利多下发失败:" + ret.ToString());
            }
        }

        private void RunProcess(string path, string verb, string url, string args)
        {
            Log4NetService.NotesToFile("启动:" + path + " " + verb + " " + url);
            ProcessHelper.StartProcess(path, args);
        }

        private void KillExe(string processName)
        {
            ProcessHelper.KillProcess(processName);
        }

        private void CreateFile(string path, string text)
        {
            File.WriteAllText(path, text, Encoding.Default);
        }
        #endregion
    }
}
