/*
 * Declares, on one class, the native entry points the program uses to reach a range of external
 * device libraries and a few Win32 window functions. Each DllImport binds a C# signature to an
 * export by library file name and entry point. The runtime loads a library only on the first call
 * into it, so a missing DLL or export shows up as DllNotFoundException or
 * EntryPointNotFoundException at that call and not at startup. A few managed wrappers adapt native
 * shapes: one converts a native rectangle into a WPF Rect, and others narrow long arguments to the
 * int an export takes and widen its int results back to long.
 */
using Newtonsoft.Json;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;

namespace ElecGetWeight.BaseGetWeight
{
    public partial class ElecGetWeightUnit : ElecGetWeight.IBaseGetWeight.IElecGetWeightUnit
    {
        private SeviceLayer.InterfaceService.DingJianOS2New.SensorInfo sensorInfo;

        private SeviceLayer.InterfaceService.DingJianOS2New.IS1Info callbackInfo;

        /// <summary>
        /// Holds a delegate of the type OPO_SetModuleCallBack accepts. A delegate handed to native
        /// code must stay reachable for as long as the library may call it, or the garbage
        /// collector can reclaim it and leave the library holding a dangling function pointer. A
        /// static field like this one can keep it alive.
        /// </summary>
        public static ElecGetWeightUnit.OnCallBack OnOPOModule;

        /// <summary>
        /// Null until assigned. Arrays handed to the byte[] exports below are pinned and written in
        /// place, and most of those exports receive no length, so an array must already be large
        /// enough for whatever the library writes.
        /// </summary>
        private byte[] readBuffer;

        private byte[] writeBuffer;

        private uint commPort;

        /// <summary>
        /// Win32 top-level window lookup by class name and title, returning IntPtr.Zero when
        /// nothing matches. With the default ANSI CharSet and no ExactSpelling, the runtime also
        /// tries the A-suffixed export, which is the one User32 actually provides.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        private static extern IntPtr FindWindow(string p0, string p1);

        /// <summary>
        /// Win32 can refuse the request under its foreground-lock rules, in which case this returns
        /// false and focus does not move.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// C# structs default to sequential layout, so these four 32-bit fields line up with the
        /// native RECT in left, top, right, bottom order. Reordering or retyping them would
        /// scramble the values GetWindowRect writes.
        /// </summary>
        private struct NativeRect
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [DllImport("User32.dll", EntryPoint = "GetWindowRect")]
        private static extern bool GetWindowRectNative(IntPtr p0, out NativeRect p1);

        /// <summary>
        /// Turns edge coordinates into origin plus size. For example, Left 100, Top 50, Right 400,
        /// Bottom 250 gives Rect(100, 50, 300, 200). When the native call fails, the out value is
        /// Rect.Empty, so callers must check the returned bool before using it as a real size.
        /// </summary>
        private static bool GetWindowRect(IntPtr p0, out System.Windows.Rect p1)
        {
            NativeRect r;
            bool ok = GetWindowRectNative(p0, out r);
            p1 = ok ? new System.Windows.Rect(r.Left, r.Top, r.Right - r.Left, r.Bottom - r.Top) : System.Windows.Rect.Empty;
            return ok;
        }

        /// <summary>
        /// The Win32 function takes the window, an insert-after handle, x, y, width, height, and
        /// then SWP_ flag bits, in that order.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SetWindowPos")]
        private static extern bool SetWindowPos(IntPtr p0, IntPtr p1, int p2, int p3, int p4, int p5, uint p6);

        [DllImport("User32.dll", EntryPoint = "SwitchToThisWindow")]
        private static extern bool SwitchToThisWindow(IntPtr p0, bool p1);

        /// <summary>
        /// SetLastError = true makes the marshaller capture the native error code, which
        /// Marshal.GetLastWin32Error returns. It must be read right after this call, because any
        /// later interop call with SetLastError overwrites it.
        /// </summary>
        [DllImport("TransferEth.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "Transfer_Ethernet", SetLastError = true)]
        private static extern int TransferEthernet(string p0);

        /// <summary>
        /// Each StringBuilder is passed as a writable native buffer sized by its Capacity, so the
        /// caller has to set that capacity before the call. The bool parameter and result are
        /// marshalled as 4-byte Win32 BOOL values by default.
        /// </summary>
        [DllImport("MTScaleAPI.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint = "ExecuteTaskInFile", CallingConvention = CallingConvention.StdCall)]
        private static extern bool ExecuteTaskInFile(StringBuilder p0, StringBuilder p1, StringBuilder p2, bool p3);

        /// <summary>
        /// CharSet.Auto marshals strings as UTF-16 on Windows, so this export receives
        /// wide-character strings, unlike the Ansi declarations around it.
        /// </summary>
        [DllImport("Pethnet.DLL", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = "dnallprice", SetLastError = true)]
        private static extern int DnAllPrice(IntPtr p0, string p1, string p2);

        [DllImport("Pethnet.DLL", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = "addprice", SetLastError = true)]
        private static extern int AddPrice(int p0, string p1, string p2);

        /// <summary>
        /// This is the CRT routine that sets the bits of the calling thread's floating-point
        /// control word selected by mask to those in n, and returns the resulting word. It uses
        /// cdecl, matching the CRT export.
        /// </summary>
        [DllImport("msvcr71.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int _controlfp(int n, int mask);

        /// <summary>
        /// With CharSet.Ansi, the char argument is marshalled as a single byte. A non-ANSI
        /// character passed there would be converted lossily.
        /// </summary>
        [DllImport("ACS_FBd200.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "DownAllPLU", SetLastError = true)]
        private static extern int DownAllPLU(IntPtr hWnd, int chenhao, StringBuilder addr, StringBuilder FileName, int ComStyle, char Flag, int sm, int iFB);

        [DllImport("ACS_FBd200.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "DownDateTime", SetLastError = true)]
        private static extern int DownDateTime(IntPtr p0, int p1, StringBuilder p2, int p3, int p4);

        /// <summary>
        /// The same export name can be bound from several libraries because EntryPoint lets each C#
        /// method carry its own name. The library file chosen here decides which implementation
        /// runs.
        /// </summary>
        [DllImport("FBx.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "DownAllPLU", SetLastError = true)]
        private static extern int FbxDownAllPlu(IntPtr p0, int p1, StringBuilder p2, StringBuilder p3, int p4, char p5, int p6, int p7);

        [DllImport("FBx.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "DownAddPLU", SetLastError = true)]
        private static extern int FbxDownAddPlu(IntPtr p0, int p1, StringBuilder p2, StringBuilder p3, int p4, char p5, int p6, int p7);

        /// <summary>
        /// No CallingConvention is set, so the platform default (Winapi, which is stdcall on 32-bit
        /// Windows) applies to this and the other TransferScale imports.
        /// </summary>
        [DllImport("TransferScale.dll", CharSet = CharSet.Ansi, EntryPoint = "TestCallFun")]
        public static extern int TestCallFun(int a, int b, string c);

        [DllImport("TransferScale.dll", CharSet = CharSet.Ansi, EntryPoint = "TestShowForm")]
        public static extern int TestShowForm();

        [DllImport("TransferScale.dll", CharSet = CharSet.Ansi, EntryPoint = "RecvDataFromScale")]
        public static extern int RecvDataFromScale(int ScaleNo, int DataType, int FromNo, int ToNo, string DestFileName);

        [DllImport("TransferScale.dll", CharSet = CharSet.Ansi, EntryPoint = "SendDataToScale")]
        public static extern int SendDataToScale(string ScaleNoList, int DataType, string DataFileName, int DataFormat);

        [DllImport("TransferScale.dll", CharSet = CharSet.Ansi, EntryPoint = "DeleteDataFromScale")]
        public static extern int DeleteDataFromScale(string ScaleNoList, int DataType, int FromNo, int ToNo);

        /// <summary>
        /// The DB imports all use CharSet.Auto, so every path or name string reaches the library as
        /// UTF-16.
        /// </summary>
        [DllImport("DBAPI.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = "DB_Open", SetLastError = true)]
        private static extern int DbOpen(string p0);

        [DllImport("DBAPI.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = "DB_Close", SetLastError = true)]
        private static extern int DbClose(string p0);

        [DllImport("DBAPI.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = "DB_GetError", SetLastError = true)]
        private static extern int DbGetError(string p0);

        [DllImport("DBAPI.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = "DB_Delete_Plu_Record", SetLastError = true)]
        private static extern int DbDeletePluRecord(string p0, int p1);

        [DllImport("DBAPI.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = "DB_Delete_Plu_Document", SetLastError = true)]
        private static extern int DbDeletePluDocument(string p0);

        [DllImport("DBAPI.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = "DB_Write_Record_FromFile", SetLastError = true)]
        private static extern int DbWriteRecordFromFile(string p0, int p1, string p2);

        [DllImport("DBAPI.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = "DB_Write_Plu_File", SetLastError = true)]
        private static extern int DbWritePluFile(string p0, string p1);

        /// <summary>
        /// This export returns void, so the caller gets no status value back from the download.
        /// </summary>
        [DllImport("DB3API.dll", CharSet = CharSet.Ansi, EntryPoint = "DB3DownloadPLUSimple")]
        private static extern void Db3DownloadPluSimple(string p0, string p1);

        [DllImport("pbusdrv.dll", CharSet = CharSet.Ansi, EntryPoint = "PBusConnectEx")]
        private static extern int PBusConnectEx(string p0, string p1, string p2);

        /// <summary>
        /// Passing the struct by ref hands the library a pointer to the caller's PluClusterData.
        /// The struct's managed layout must match the native one field for field, and any changes
        /// the library makes are copied back after the call.
        /// </summary>
        [DllImport("pbusdrv.dll", CharSet = CharSet.Ansi, EntryPoint = "PBusTransferPLUCluster")]
        private static extern int PBusTransferPluCluster(ref ElecGetWeightUnit.PluClusterData p0);

        [DllImport("pbusdrv.dll", CharSet = CharSet.Ansi, EntryPoint = "PBusDisConnectEx")]
        private static extern int PBusDisConnectEx(string p0);

        /// <summary>
        /// Because the return type is string, the marshaller copies the native text and then frees
        /// the original pointer with CoTaskMemFree. The native side must therefore allocate that
        /// memory with the COM task allocator.
        /// </summary>
        [DllImport("Dibalscop.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = "DataSend", SetLastError = true)]
        private static extern string DataSend();

        [DllImport("FBx2.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "DownAllPLU", SetLastError = true)]
        private static extern int Fbx2DownAllPlu(IntPtr p0, int p1, StringBuilder p2, StringBuilder p3, int p4, char p5, int p6, int p7);

        /// <summary>
        /// The array is passed as a pointer to its first element and no element count goes with it.
        /// The library cannot tell how long it is, so the caller must supply at least as many
        /// elements as the library reads.
        /// </summary>
        [DllImport("rtscaledrv.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int rtscalePLUToStr(ElecGetWeightUnit.PLU_RLS1000[] LPPLU, StringBuilder ptr);

        [DllImport("rtscaledrv.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int rtscaleConnectEx(string RefLFZKFileName, string RefCFGFileName, string IPAddr);

        [DllImport("rtscaledrv.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int rtscaleDisConnectEx(string IPAddr);

        [DllImport("rtscaledrv.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int rtscaleClearPLUData();

        [DllImport("rtscaledrv.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int rtscaleTransferPLUCluster(ElecGetWeightUnit.PLU_RLS1000[] plu);

        /// <summary>
        /// An int[] is blittable, so it is pinned and passed in place, and any writes the library
        /// makes show up directly in the caller's array.
        /// </summary>
        [DllImport("rtscaledrv.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int rtscaleTransferHotkey(int[] HotkeyTable, int TableIndex);

        [DllImport("pcboxdllv1.dll")]
        public static extern int pcbox_InitAndOpenComm(int comn);

        [DllImport("pcboxdllv1.dll")]
        public static extern int pcbox_OpenComm(int comn, int AbaundRate);

        [DllImport("pcboxdllv1.dll")]
        public static extern int pcbox_CloseComm();

        [DllImport("pcboxdllv1.dll")]
        public static extern void pcbox_tare();

        [DllImport("pcboxdllv1.dll")]
        public static extern void pcbox_zero();

        [DllImport("pcboxdllv1.dll")]
        public static extern void pcbox_reset();

        /// <summary>
        /// Each ref int is passed as a pointer the library can write through, so all five values
        /// come back in the caller's variables. C# requires those variables to be initialized
        /// before the call.
        /// </summary>
        [DllImport("pcboxdllv1.dll")]
        public static extern int pcbox_GetWeight(ref int NetWeight, ref int TareWeight, ref int IsStable, ref int AtZero, ref int AtTare);

        [DllImport("PS1DLL.dll", EntryPoint = "CreateComm")]
        public static extern void createPS1Comm();

        [DllImport("PS1DLL.dll", EntryPoint = "closeport")]
        public static extern void closePS1Port();

        [DllImport("PS1DLL.dll", EntryPoint = "destoryComm")]
        public static extern void destoryPS1Comm();

        /// <summary>
        /// The string return is converted and its native memory freed with CoTaskMemFree. The same
        /// applies to GetAllValue below.
        /// </summary>
        [DllImport("PS1DLL.dll", EntryPoint = "GetWeight")]
        public static extern string getPS1Weight();

        [DllImport("PS1DLL.dll")]
        public static extern string GetAllValue();

        [DllImport("PS1DLL.dll", EntryPoint = "openport")]
        public static extern bool openPS1Port(string iCom, int iBaud);

        [DllImport("PS1XCDLL.dll", EntryPoint = "CreateComm")]
        public static extern void createPS1XCComm();

        [DllImport("PS1XCDLL.dll", EntryPoint = "closeport")]
        public static extern void closePS1XCPort();

        [DllImport("PS1XCDLL.dll", EntryPoint = "destoryComm")]
        public static extern void destoryPS1XCComm();

        [DllImport("PS1XCDLL.dll", EntryPoint = "GetWeight")]
        public static extern string getPS1XCWeight();

        /// <summary>
        /// Unlike the string-returning exports, this returns a raw IntPtr, so the marshaller
        /// neither converts nor frees the text. A caller must read it, for example with
        /// Marshal.PtrToStringAnsi, and handle the memory itself.
        /// </summary>
        [DllImport("PS1XCDLL.dll", EntryPoint = "GetAllValue")]
        public static extern IntPtr GetAllXCValue();

        [DllImport("PS1XCDLL.dll", EntryPoint = "openport")]
        public static extern bool openPS1XCPort(string iCom, int iBaud);

        /// <summary>
        /// EntryPoint lets Connect and Disconnect be exposed under other names, so they sit beside
        /// the EB_ exports from the same library without clashing.
        /// </summary>
        [DllImport("ZQEBSDK.dll", EntryPoint = "Connect")]
        public static extern bool Connect_pc(string strPort, int nBaudrate);

        [DllImport("ZQEBSDK.dll", EntryPoint = "Disconnect")]
        public static extern bool Disconnect_pc();

        [DllImport("ZQEBSDK.dll")]
        public static extern bool SetNetWeight();

        [DllImport("ZQEBSDK.dll")]
        public static extern bool SetZero();

        /// <summary>
        /// bIsAuto goes across as a 4-byte BOOL, and the library writes its text result into
        /// pstrWeight, which must be preallocated.
        /// </summary>
        [DllImport("ZQEBSDK.dll", EntryPoint = "GetWeight")]
        public static extern int ZQGetWeight(bool bIsAuto, byte[] pstrWeight);

        [DllImport("ZQEBSDK.dll")]
        public static extern bool EB_Connect(string strPort, int nBaudrate);

        [DllImport("ZQEBSDK.dll")]
        public static extern bool EB_Disconnect();

        [DllImport("ZQEBSDK.dll", EntryPoint = "EB_SetNetWeight")]
        public static extern bool ZhiQiSetNetWeight();

        [DllImport("ZQEBSDK.dll", EntryPoint = "EB_SetZero")]
        public static extern bool ZhiQiSetZero();

        [DllImport("ZQEBSDK.dll")]
        public static extern int EB_GetWeight(bool bIsAuto, byte[] pstrWeight);

        [DllImport("ZQEBSDK.dll", EntryPoint = "EB_GetWeight")]
        public static extern int ZhiQiGetWeightOne(byte[] pstrWeight, byte[] pstrTare);

        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool OpenADCom(int port, int iBaud);

        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool CloseADCom();

        /// <summary>
        /// Unlike most pos_ad_dll imports here, this one uses cdecl. On 32-bit Windows the declared
        /// convention must match how the export cleans the stack, or the stack is left unbalanced
        /// after the call.
        /// </summary>
        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int read_standard(ref string buf);

        [DllImport("lf_pos_dll.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "send_zero")]
        public static extern int LFsend_zero();

        [DllImport("lf_pos_dll.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "clear_tare")]
        public static extern int LFclear_tare(byte[] buf);

        [DllImport("lf_pos_dll.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "read_standard")]
        public static extern int LFread_standard(byte[] buf);

        /// <summary>
        /// The error StringBuilder receives any message text the library writes, up to its
        /// Capacity, so the caller should size it before calling.
        /// </summary>
        [DllImport("sdm-ai-sdk.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "term_init", SetLastError = true)]
        public static extern int term_init(StringBuilder error);

        [DllImport("sdm-ai-sdk.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "zero_set_command", SetLastError = true)]
        public static extern int zero_set_command(StringBuilder responseData, StringBuilder error);

        [DllImport("sdm-ai-sdk.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "get_term_weight_ad_call_back_data", SetLastError = true)]
        public static extern int get_term_weight_ad_call_back_data(StringBuilder responseData, StringBuilder error);

        [DllImport("sdm-ai-sdk.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "shelling_command", SetLastError = true)]
        public static extern int shelling_command(StringBuilder responseData, StringBuilder error);

        [DllImport("sdm-ai-sdk.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "close_term_init", SetLastError = true)]
        public static extern int close_term_init(StringBuilder error);

        /// <summary>
        /// The parameter and return types here, including int and ref double, must match the
        /// export's widths exactly. A mismatch shifts every argument that follows.
        /// </summary>
        [DllImport("ElectronBalance.dll", EntryPoint = "OpenDevice")]
        private static extern bool OpenDeviceNative(int APort, int ABaudRate);

        /// <summary>
        /// The long arguments are narrowed with an unchecked cast, which keeps only the low 32
        /// bits. For example, 4294967297 arrives as 1, while ordinary port and baud values pass
        /// through unchanged.
        /// </summary>
        public static bool OpenDevice(long APort, long ABaudRate)
        {
            return OpenDeviceNative((int)APort, (int)ABaudRate);
        }

        [DllImport("ElectronBalance.dll")]
        public static extern bool CloseDevice();

        [DllImport("ElectronBalance.dll", EntryPoint = "InitImplement")]
        private static extern int InitImplementNative();

        /// <summary>
        /// The int result widens to long with its sign kept, so -1 stays -1.
        /// </summary>
        public static long InitImplement()
        {
            return InitImplementNative();
        }

        [DllImport("ElectronBalance.dll", EntryPoint = "ForceInitImplement")]
        private static extern int ForceInitImplementNative();

        public static long ForceInitImplement()
        {
            return ForceInitImplementNative();
        }

        [DllImport("ElectronBalance.dll", EntryPoint = "ReadWeight")]
        private static extern int ReadWeightNative(ref double Weight, ref int ALight);

        /// <summary>
        /// ALight is copied into an int, passed by reference, and then copied back, so the caller's
        /// long reflects what the library wrote. For example, a light of 0 going in and 1 set
        /// natively returns ALight == 1. Weight is a double on both sides and goes by reference
        /// directly.
        /// </summary>
        public static long ReadWeight(ref double Weight, ref long ALight)
        {
            int light = (int)ALight;
            int result = ReadWeightNative(ref Weight, ref light);
            ALight = light;
            return result;
        }

        /// <summary>
        /// These bind to the _stdcall-suffixed exports and are declared StdCall, while the ACS373
        /// group further down binds to the unsuffixed exports of the same library as Cdecl. Each
        /// declaration's convention has to match the export it names.
        /// </summary>
        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "OpenADCom_stdcall")]
        public static extern bool OpenACSSCom(uint port, uint baud);

        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CloseADCom_stdcall")]
        public static extern void CloseACSSCom();

        /// <summary>
        /// No buffer size is passed, so buf must be large enough for whatever the library writes.
        /// ReadACS373Weight, by contrast, passes an explicit size.
        /// </summary>
        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "read_standard_stdcall")]
        public static extern int ReadACSSWeight(byte[] buf);

        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "set_tare_bykey_stdcall")]
        public static extern int DecTareACSSWeight(byte[] buf);

        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "send_zero_stdcall")]
        public static extern int ZeroACSSWeight();

        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "send_tare_stdcall")]
        public static extern int ZeroACSSTare();

        /// <summary>
        /// The string is converted with the default ANSI marshalling, so characters outside the
        /// system code page are altered before they reach the library.
        /// </summary>
        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "PrintText_stdcall")]
        public static extern int SendACSText(string str, int FontSize);

        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "BeginPrint_stdcall")]
        public static extern int PrintACSText(int printerType);

        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "OpenCashDrawerEx_stdcall")]
        public static extern int ACSOpenDrawer();

        /// <summary>
        /// These use the same export names as the pos_ad_dll group but load a different library
        /// file. Which file is called depends only on the DllImport library name.
        /// </summary>
        [DllImport("pos_ad_dll_tld.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "read_standard_stdcall")]
        public static extern int ReadISmartEvoWeight(byte[] buf);

        [DllImport("pos_ad_dll_tld.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "read_baseinfo_stdcall")]
        public static extern int ReadISmartEvoBaseWeight(byte[] buf);

        [DllImport("pos_ad_dll_tld.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "set_tare_bykey_stdcall")]
        public static extern int DecTareISmartEvoWeight(byte[] buf);

        [DllImport("pos_ad_dll_tld.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "send_zero_stdcall")]
        public static extern bool ZeroISmartEvoWeight();

        [DllImport("pos_ad_dll_tld.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "PrintText_stdcall")]
        public static extern int SendISmartEvoText(string str, int FontSize);

        [DllImport("pos_ad_dll_tld.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "BeginPrint_stdcall")]
        public static extern int PrintISmartEvoText(int printerType);

        [DllImport("pos_ad_dll_tld.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "OpenCashDrawerEx_stdcall")]
        public static extern int ISmartEvoOpenDrawer();

        /// <summary>
        /// This is another library exposing the same export names. Its functions are separated from
        /// the two groups above only by the file name in DllImport.
        /// </summary>
        [DllImport("pos_ad_dll_uan.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "read_standard_stdcall")]
        public static extern int ReadYouAnWeight(byte[] buf);

        [DllImport("pos_ad_dll_uan.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "read_baseinfo_stdcall")]
        public static extern int ReadYouAnBaseWeight(byte[] buf);

        [DllImport("pos_ad_dll_uan.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "set_tare_bykey_stdcall")]
        public static extern int DecTareYouAnWeight(byte[] buf);

        [DllImport("pos_ad_dll_uan.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "send_zero_stdcall")]
        public static extern bool ZeroYouAnWeight();

        [DllImport("pos_ad_dll_uan.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "PrintText_stdcall")]
        public static extern int SendYouAnText(string str, int FontSize);

        [DllImport("pos_ad_dll_uan.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "BeginPrint_stdcall")]
        public static extern int PrintYouAnText(int printerType);

        [DllImport("pos_ad_dll_uan.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "OpenCashDrawerEx_stdcall")]
        public static extern int YouAnOpenDrawer();

        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "OpenADCom")]
        public static extern bool OpenACS373Com(uint port, uint baud);

        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CloseADCom")]
        public static extern void CloseACS373Com();

        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "send_zero")]
        public static extern int ZeroACS373();

        /// <summary>
        /// The text is passed as raw bytes, so the caller picks the encoding and any terminator
        /// itself, unlike SendACSText, which relies on string marshalling.
        /// </summary>
        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PrintText")]
        public static extern int SendACS373(byte[] str, int FontSize);

        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "BeginPrint")]
        public static extern int PrintACS373(int printerType);

        /// <summary>
        /// The size argument tells the library how many bytes buf can hold, and it should not
        /// exceed buf.Length.
        /// </summary>
        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "read_standard")]
        public static extern int ReadACS373Weight(byte[] buf, int size);

        /// <summary>
        /// The optional parameter defaults to null, which is passed as a null argument, so callers
        /// can invoke it with no arguments.
        /// </summary>
        [DllImport("SyncSDK.dll")]
        public static extern bool SDK_Initialize(Pointer Adjuct = null);

        [DllImport("SyncSDK.dll")]
        public static extern void SDK_Finalize();

        /// <summary>
        /// CharSet.Ansi here also governs how any string fields inside the struct are marshalled,
        /// and the struct's layout must match the native definition.
        /// </summary>
        [DllImport("SyncSDK.dll", CharSet = CharSet.Ansi)]
        public static extern bool SDK_GetDevicesInfo(uint Addr, ref ElecGetWeightUnit.TASSDKDeviceInfoYiJia DeviceInfo);

        /// <summary>
        /// The OnProgress delegate must stay reachable until the task is finished, because the
        /// library can call it after this method returns. The returned IntPtr is the value the
        /// WaitForTask and StopTask declarations accept.
        /// </summary>
        [DllImport("SyncSDK.dll")]
        public static extern IntPtr SDK_ExecTaskA(uint Addr, uint ProcType, uint DataType, string FileName, ElecGetWeightUnit.TASSDKOnProgressEventYiJia OnProgress, Pointer lpUserData);

        [DllImport("SyncSDK.dll")]
        public static extern IntPtr SDK_ExecTaskW(uint Addr, uint ProcType, uint DataType, string FileName, ElecGetWeightUnit.TASSDKOnProgressEventYiJia OnProgress, Pointer lpUserData);

        [DllImport("SyncSDK.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SDK_ExecTask(uint Addr, uint ProcType, uint DataType, string FileName, ElecGetWeightUnit.TASSDKOnProgressEventYiJia OnProgress, Pointer lpUserData);

        [DllImport("SyncSDK.dll")]
        public static extern void SDK_WaitForTask(IntPtr TaskHandle);

        [DllImport("SyncSDK.dll")]
        public static extern void SDK_StopTask(IntPtr TaskHandle);

        /// <summary>
        /// The delegate passed here must outlive the registration. Storing it in a field such as
        /// OnOPOModule keeps the garbage collector from reclaiming it.
        /// </summary>
        [DllImport("ScalesSDK.dll")]
        public static extern int OPO_SetModuleCallBack(ElecGetWeightUnit.OnCallBack OnOPOMoudle);

        [DllImport("ScalesSDK.dll")]
        public static extern int OPO_SetAutoMode();

        [DllImport("ScalesSDK.dll")]
        public static extern int OPO_Open(string sConnect);

        [DllImport("ScalesSDK.dll")]
        public static extern int OPO_Close();

        /// <summary>
        /// sWeight is filled by the library up to its Capacity, so an empty StringBuilder with too
        /// small a capacity can truncate or overrun the result.
        /// </summary>
        [DllImport("ScalesSDK.dll")]
        public static extern int OPO_GetResult(StringBuilder sWeight);

        [DllImport("ScalesSDK.dll")]
        public static extern int OPO_AngleGetResult(StringBuilder sWeight);

        [DllImport("ScalesSDK.dll")]
        public static extern int OPO_SendFre(int Value);

        [DllImport("ScalesSDK.dll")]
        public static extern int OPO_Zero();

        [DllImport("ScalesSDK.dll")]
        public static extern int OPO_Tare();

        [DllImport("ScalesSDK.dll")]
        public static extern int OPO_PreTare(int Value);

        [DllImport("ScalesSDK.dll")]
        public static extern int OPO_SetUnit(int Value);

        [DllImport("ScalesSDK.dll")]
        public static extern int OPO_PowOnZero();

        /// <summary>
        /// The EntryPoint values map the library's AclasSDK_-prefixed exports onto
        /// AclasSDK30_-prefixed C# names, so they do not clash with the same-named imports from
        /// AclasSDK.dll further down.
        /// </summary>
        [DllImport("AclasSDK_Three.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "AclasSDK_Initialize")]
        public static extern bool AclasSDK30_Initialize(Pointer Adjuct = null);

        [DllImport("AclasSDK_Three.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "AclasSDK_Finalize")]
        public static extern void AclasSDK30_Finalize();

        [DllImport("AclasSDK_Three.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "AclasSDK_GetDevicesInfo")]
        public static extern bool AclasSDK30_GetDevicesInfo(uint Addr, uint Port, uint ProtocolType, ref ElecGetWeightUnit.TASSDK30DeviceInfo DeviceInfo);

        /// <summary>
        /// lpDeviceInfos is raw memory the caller must allocate for dwCount device-info entries,
        /// read back with Marshal.PtrToStructure, and free afterward. The int result is returned
        /// undecoded.
        /// </summary>
        [DllImport("AclasSDK_Three.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "AclasSDK_GetNetworkSectionDevicesInfo")]
        public static extern int AclasSDK30_GetNetworkSectionDevicesInfo(uint Addr, uint Port, uint ProtocolType, IntPtr lpDeviceInfos, uint dwCount);

        [DllImport("AclasSDK_Three.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "AclasSDK_ExecTaskA")]
        public static extern IntPtr AclasSDK30_ExecTaskA(uint Addr, uint Port, uint ProtocolType, uint ProcType, uint DataType, string FileName, ElecGetWeightUnit.TASSDK30OnProgressEvent OnProgress, Pointer lpUserData);

        [DllImport("AclasSDK_Three.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "AclasSDK_ExecTask")]
        public static extern IntPtr AclasSDK30_ExecTask(uint Addr, uint Port, uint ProtocolType, uint ProcType, uint DataType, string FileName, ElecGetWeightUnit.TASSDK30OnProgressEvent OnProgress, Pointer lpUserData);

        [DllImport("AclasSDK_Three.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "AclasSDK_ExecTaskW")]
        public static extern IntPtr AclasSDK30_ExecTaskW(uint Addr, uint Port, uint ProtocolType, uint ProcType, uint DataType, string FileName, ElecGetWeightUnit.TASSDK30OnProgressEvent OnProgress, Pointer lpUserData);

        /// <summary>
        /// This error comes from the library's own API, not from the Win32 last-error slot, since
        /// SetLastError is not set here.
        /// </summary>
        [DllImport("AclasSDK_Three.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "AclasSDK_GetLastTaskError")]
        public static extern int AclasSDK30_GetLastTaskError();

        [DllImport("AclasSDK_Three.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "AclasSDK_StopTask")]
        public static extern void AclasSDK30_StopTask(IntPtr TaskHandle);

        [DllImport("AclasSDK_Three.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "AclasSDK_WaitForTask")]
        public static extern void AclasSDK30_WaitForTask(IntPtr TaskHandle);

        /// <summary>
        /// cdecl, with both strings marshalled with the default ANSI conversion.
        /// </summary>
        [DllImport("elsdk.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "elsdk_write")]
        private static extern int ElsdkWrite(string p0, int p1, string p2);

        [DllImport("DhScalePluNet.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int dhSendPluDefault();

        /// <summary>
        /// No CallingConvention is specified, so these AclasSDK imports use the platform default
        /// rather than the explicit StdCall of the AclasSDK30 group.
        /// </summary>
        [DllImport("AclasSDK.dll")]
        public static extern bool AclasSDK_Initialize(Pointer Adjuct = null);

        [DllImport("AclasSDK.dll")]
        public static extern void AclasSDK_Finalize();

        [DllImport("AclasSDK.dll", CharSet = CharSet.Ansi)]
        public static extern bool AclasSDK_GetDevicesInfo(uint Addr, uint Port, uint ProtocolType, ref ElecGetWeightUnit.TASSDKDeviceInfo DeviceInfo);

        [DllImport("AclasSDK.dll")]
        public static extern IntPtr AclasSDK_ExecTaskA(uint Addr, uint Port, uint ProtocolType, uint ProcType, uint DataType, string FileName, ElecGetWeightUnit.TASSDKOnProgressEvent OnProgress, Pointer lpUserData);

        [DllImport("AclasSDK.dll")]
        public static extern void AclasSDK_WaitForTask(IntPtr TaskHandle);

        /// <summary>
        /// The callback is stored by the library, so the delegate instance passed here must be kept
        /// referenced for as long as events can arrive.
        /// </summary>
        [DllImport("FileTrans.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SetRecvEvent(ElecGetWeightUnit.deleRecvEvent callbackRecvEvent);

        [DllImport("FileTrans.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SetStateEvent(ElecGetWeightUnit.deleStateEvent callbackStateEvent);

        [DllImport("FileTrans.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ConnectionEx(string strIP, int nPort, int nScaleID, int nModel, string strVersion);

        [DllImport("FileTrans.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Open(string strIP, int nPort, int nScaleID, int nModel, string strVersion);

        /// <summary>
        /// strData is marshalled as an ANSI string on each call. The int result is passed straight
        /// back to the caller.
        /// </summary>
        [DllImport("FileTrans.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddScaleData(int nDataType, string strData);

        [DllImport("FileTrans.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ClearAddData();

        [DllImport("FileTrans.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int StartSendData(int nDataType);
    }
}
