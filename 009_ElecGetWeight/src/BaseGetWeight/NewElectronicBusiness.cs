/*
 * Binds the native entry points the weighing module uses to reach scales and related hardware:
 * User32 window calls, libraries that download item and price files to scales, serial weight
 * readers, print and cash-drawer calls, and task-based device SDKs. The managed part keeps a
 * static ElectronicParam that the parameterized constructor sets and every instance shares.
 * InitElecDev and DllInitElecDev copy its ElecName into cachedElecName, so that field must be set
 * first, on this instance or an earlier one. Two getters return y4Uncl99edp and weightReadOk,
 * which this code reads but never sets. ResetFPCR resets floating-point control bits through the C
 * runtime.
 */
using ElecGetWeight.IBaseGetWeight;
using Models.DeviceModels;
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Controls;

namespace ElecGetWeight.BaseGetWeight
{
	public partial class NewElectronicBusiness : INewElectronicBusiness
	{
		/// <summary>
		/// Window calls from User32. FindWindow looks up a handle by class or title, GetWindowRect
		/// fills a RECT, SetWindowPos moves or resizes a window, and SetForegroundWindow brings it
		/// to the front. Only SetForegroundWindow is public; the others stay private to this class.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]public static extern bool SetForegroundWindow(IntPtr hWnd);
		[DllImport("User32.dll", EntryPoint = "FindWindow")]private static extern IntPtr FindWindow(string className, string windowName);
		/// <summary>
		/// Matches the Win32 RECT layout field for field and in the same order, because
		/// GetWindowRect writes the rectangle straight into this struct through its out parameter.
		/// Reordering the fields would mix up the coordinates.
		/// </summary>
		private struct RECT { public int Left; public int Top; public int Right; public int Bottom; }
		[DllImport("User32.dll", EntryPoint = "GetWindowRect")]private static extern bool GetWindowRect(IntPtr hWnd, out RECT rect);
		[DllImport("User32.dll", EntryPoint = "SetWindowPos")]private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int width, int height, uint flags);
		/// <summary>
		/// These download calls take file names and return int or bool status. StringBuilder
		/// arguments are marshalled as writable character buffers, so their capacity limits how
		/// much text the native side can write back.
		/// </summary>
		[DllImport("TransferEth.dll", CharSet = CharSet.Ansi, EntryPoint = "Transfer_Ethernet", SetLastError = true, CallingConvention = CallingConvention.StdCall)]private static extern int TransferEthernet(string fileName);
		[DllImport("MTScaleAPI.dll", CharSet = CharSet.Ansi, EntryPoint = "ExecuteTaskInFile" , SetLastError = true, CallingConvention = CallingConvention.StdCall)]private static extern bool ExecuteTaskInFile(StringBuilder taskFileName, StringBuilder outputFileName, StringBuilder resultFileName, bool flag);
		/// <summary>
		/// CharSet.Auto marshals these strings as UTF-16 on Windows, while the Ansi declarations
		/// nearby send single-byte strings. The encoding has to match what each DLL expects.
		/// </summary>
		[DllImport("Pethnet.DLL", EntryPoint = "dnallprice", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)] private static extern int DnAllPrice(IntPtr hWnd, string address, string fileName);
		[DllImport("Pethnet.DLL", EntryPoint = "addprice", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)] private static extern int AddPrice(int index, string address, string fileName);
		/// <summary>
		/// The C runtime's _controlfp, bound as Cdecl because the CRT exports it that way. It sets
		/// the floating-point control word bits picked by the mask and returns the resulting word.
		/// ResetFPCR calls it.
		/// </summary>
		[DllImport("msvcr71.dll", EntryPoint = "_controlfp", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]public static extern int _controlfp(int n, int mask);
		/// <summary>
		/// Same signature as DownAllPLUFBx below but from a different DLL, so each has its own C#
		/// name. Flag is a char, which crosses as a single byte under the Ansi charset.
		/// </summary>
		[DllImport("ACS_FBd200.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "DownAllPLU", SetLastError = true, CallingConvention = CallingConvention.StdCall)] private static extern int DownAllPLU(IntPtr hWnd, int chenhao, StringBuilder addr, StringBuilder FileName, int ComStyle, char Flag, int sm, int iFB);
		/// <summary>
		/// Each of these database calls names its target file in the first argument and returns an
		/// int status.
		/// </summary>
		[DllImport("DBAPI.dll", EntryPoint = "DB_Open", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]private static extern int DBOpen(string fileName);
		[DllImport("DBAPI.dll", EntryPoint = "DB_Close", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]private static extern int DBClose(string fileName);
		[DllImport("DBAPI.dll", EntryPoint = "DB_GetError", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]private static extern int DBGetError(string fileName);
		[DllImport("DBAPI.dll", EntryPoint = "DB_Delete_Plu_Record", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]private static extern int DBDeletePluRecord(string fileName, int pluNo);
		[DllImport("DBAPI.dll", EntryPoint = "DB_Delete_Plu_Document", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]private static extern int DBDeletePluDocument(string fileName);
		[DllImport("DBAPI.dll", EntryPoint = "DB_Write_Record_FromFile", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]private static extern int DBWriteRecordFromFile(string fileName, int recordType, string sourceFileName);
		[DllImport("DBAPI.dll", EntryPoint = "DB_Write_Plu_File", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]private static extern int DBWritePluFile(string fileName, string sourceFileName);
		/// <summary>
		/// A declaration with no CallingConvention gets the marshaller's default, Winapi, which
		/// means stdcall on Windows.
		/// </summary>
		[DllImport("DB3API.dll", EntryPoint = "DB3DownloadPLUSimple")]private static extern void DB3DownloadPluSimple(string address, string fileName);
		/// <summary>
		/// Connect and disconnect each take the scale's IP address as a string. The cluster
		/// transfer passes its record by ref, so the native code gets a pointer to the caller's
		/// struct and works on it directly.
		/// </summary>
		[DllImport("pbusdrv.dll", EntryPoint = "PBusConnectEx")]private static extern int PBusConnectEx(string lfzkFileName, string cfgFileName, string ipAddress);
		[DllImport("pbusdrv.dll", EntryPoint = "PBusTransferPLUCluster")]private static extern int PBusTransferPluCluster(ref PluClusterRecord plu);
		[DllImport("pbusdrv.dll", EntryPoint = "PBusDisConnectEx")]private static extern int PBusDisconnectEx(string ipAddress);
		[DllImport("Dibalscop.dll", EntryPoint = "DataSend", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]private static extern string DataSend();
		[DllImport("FBx2.dll", CharSet = CharSet.Ansi, EntryPoint = "DownAllPLU", SetLastError = true, CallingConvention = CallingConvention.StdCall)]private static extern int DownAllPLUFBx(IntPtr hWnd, int chenhao, StringBuilder addr, StringBuilder FileName, int ComStyle, char Flag, int sm, int iFB);
		/// <summary>
		/// Arrays of PLU_RLS1000 reach native code as a pointer to their first element, so the
		/// managed record layout must match the native struct exactly. The StringBuilder passed to
		/// rtscalePLUToStr is a writable buffer bounded by its capacity.
		/// </summary>
		[DllImport("rtscaledrv.dll", CallingConvention = CallingConvention.StdCall)]public static extern int rtscalePLUToStr(PLU_RLS1000[] LPPLU, StringBuilder ptr);
		[DllImport("rtscaledrv.dll", CallingConvention = CallingConvention.StdCall)]public static extern int rtscaleConnectEx(string RefLFZKFileName, string RefCFGFileName, string IPAddr);
		[DllImport("rtscaledrv.dll", CallingConvention = CallingConvention.StdCall)]public static extern int rtscaleDisConnectEx(string IPAddr);
		[DllImport("rtscaledrv.dll", CallingConvention = CallingConvention.StdCall)]public static extern int rtscaleClearPLUData();
		[DllImport("rtscaledrv.dll", CallingConvention = CallingConvention.StdCall)]public static extern int rtscaleTransferPLUCluster(PLU_RLS1000[] plu);
		[DllImport("rtscaledrv.dll", CallingConvention = CallingConvention.StdCall)]public static extern int rtscaleTransferHotkey(int[] HotkeyTable, int TableIndex);
		/// <summary>
		/// Serial weight reader with ports picked by number. pcbox_GetWeight reports net weight,
		/// tare, stability, at-zero and at-tare through five ref ints, which native code writes
		/// through pointers. Its int return value is separate from those outputs.
		/// </summary>
		[DllImport("pcboxdllv1.dll")]public static extern int pcbox_InitAndOpenComm(int comn);
		[DllImport("pcboxdllv1.dll")]public static extern int pcbox_OpenComm(int comn, int AbaundRate);
		[DllImport("pcboxdllv1.dll")]public static extern int pcbox_CloseComm();
		[DllImport("pcboxdllv1.dll")]public static extern void pcbox_tare();
		[DllImport("pcboxdllv1.dll")]public static extern void pcbox_zero();
		[DllImport("pcboxdllv1.dll")]public static extern void pcbox_reset();
		[DllImport("pcboxdllv1.dll")]public static extern int pcbox_GetWeight(ref int NetWeight, ref int TareWeight, ref int IsStable, ref int AtZero, ref int AtTare);
		/// <summary>
		/// EntryPoint maps the DLL's export names onto C# names that carry PS1. The weight calls
		/// return strings built from native pointers, and openPS1Port takes the port as a string,
		/// not a number.
		/// </summary>
		[DllImport("PS1DLL.dll", EntryPoint = "CreateComm")]public static extern void createPS1Comm();
		[DllImport("PS1DLL.dll", EntryPoint = "closeport")]public static extern void closePS1Port();
		[DllImport("PS1DLL.dll", EntryPoint = "destoryComm")]public static extern void destoryPS1Comm();
		[DllImport("PS1DLL.dll", EntryPoint = "GetWeight")]public static extern string getPS1Weight();
		[DllImport("PS1DLL.dll")]public static extern string GetAllValue();
		[DllImport("PS1DLL.dll", EntryPoint = "openport")]public static extern bool openPS1Port(string iCom, int iBaud);
		/// <summary>
		/// This DLL exports two families of the same calls, plain names and EB_-prefixed ones, and
		/// each is bound under its own C# name. The weight calls write into a byte[] the caller
		/// allocates. No length is passed, so the array must be big enough for whatever the library
		/// writes.
		/// </summary>
		[DllImport("ZQEBSDK.dll", EntryPoint = "Connect")]public static extern bool Connect_pc(string strPort, int nBaudrate);
		[DllImport("ZQEBSDK.dll", EntryPoint = "Disconnect")]public static extern bool Disconnect_pc();
		[DllImport("ZQEBSDK.dll")]public static extern bool SetNetWeight();
		[DllImport("ZQEBSDK.dll")]public static extern bool SetZero();
		[DllImport("ZQEBSDK.dll", EntryPoint = "GetWeight")]public static extern int ZQGetWeight(bool bIsAuto, byte[] pstrWeight);
		[DllImport("ZQEBSDK.dll", EntryPoint = "EB_Connect")]public static extern bool ZhiQiConnect_pc(string strPort, int nBaudrate);
		[DllImport("ZQEBSDK.dll", EntryPoint = "EB_Disconnect")]public static extern bool ZhiQiDisconnect_pc();
		[DllImport("ZQEBSDK.dll", EntryPoint = "EB_SetNetWeight")]public static extern bool ZhiQiSetNetWeight();
		[DllImport("ZQEBSDK.dll", EntryPoint = "EB_SetZero")]public static extern bool ZhiQiSetZero();
		[DllImport("ZQEBSDK.dll", EntryPoint = "EB_GetWeight")]public static extern int ZhiQiGetWeight(bool bIsAuto, byte[] pstrWeight);
		/// <summary>
		/// Both DLLs here export read_standard, so the second set gets an LF prefix. This
		/// read_standard fills a StringBuilder, while the LF variants fill a byte[].
		/// </summary>
		[DllImport("pos_th_dll.dll")]public static extern bool OpenADCom(int port, int iBaud);
		[DllImport("pos_th_dll.dll")]public static extern bool CloseADCom();
		[DllImport("pos_th_dll.dll")]public static extern int read_standard(StringBuilder buf);
		[DllImport("lf_pos_dll.dll", EntryPoint = "send_zero", CallingConvention = CallingConvention.StdCall)]public static extern int LFsend_zero();
		[DllImport("lf_pos_dll.dll", EntryPoint = "clear_tare", CallingConvention = CallingConvention.StdCall)]public static extern int LFclear_tare(byte[] buf);
		[DllImport("lf_pos_dll.dll", EntryPoint = "read_standard", CallingConvention = CallingConvention.StdCall)]public static extern int LFread_standard(byte[] buf);
		/// <summary>
		/// With SetLastError = false the marshaller does not capture the Win32 error after these
		/// calls, so Marshal.GetLastWin32Error tells nothing about them. ReadWeight returns the
		/// weight through a ref double and a second ref int.
		/// </summary>
		[DllImport("ElectronBalance.dll", SetLastError = false)]public static extern bool OpenDevice(int APort, int ABaudRate);
		[DllImport("ElectronBalance.dll", SetLastError = false)]public static extern bool CloseDevice();
		[DllImport("ElectronBalance.dll", SetLastError = false)]public static extern int InitImplement();
		[DllImport("ElectronBalance.dll", SetLastError = false)]public static extern int ForceInitImplement();
		[DllImport("ElectronBalance.dll", SetLastError = false)]public static extern int ReadWeight(ref double Weight, ref int ALight);
		/// <summary>
		/// This DLL exports most functions twice. The _stdcall-suffixed set is bound here with
		/// StdCall, and a plain set is bound further down with Cdecl. Each declaration's convention
		/// must match its export, or the stack is left misaligned after the call.
		/// </summary>
		[DllImport("pos_ad_dll.dll", EntryPoint = "OpenADCom_stdcall", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]public static extern bool OpenACSSCom(uint port, uint baud);
		[DllImport("pos_ad_dll.dll", EntryPoint = "CloseADCom_stdcall", CallingConvention = CallingConvention.StdCall)]public static extern void CloseACSSCom();
		[DllImport("pos_ad_dll.dll", EntryPoint = "read_standard_stdcall", CallingConvention = CallingConvention.StdCall)]public static extern int ReadACSSWeight(byte[] buf);
		[DllImport("pos_ad_dll.dll", EntryPoint = "set_tare_bykey_stdcall", CallingConvention = CallingConvention.StdCall)]public static extern int DecTareACSSWeight(byte[] buf);
		[DllImport("pos_ad_dll.dll", EntryPoint = "send_zero_stdcall", CallingConvention = CallingConvention.StdCall)]public static extern int ZeroACSSWeight();
		[DllImport("pos_ad_dll.dll", EntryPoint = "PrintText_stdcall", CallingConvention = CallingConvention.StdCall)]public static extern int SendACSText(string str, int FontSize);
		[DllImport("pos_ad_dll.dll", EntryPoint = "BeginPrint_stdcall", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]public static extern int PrintACSText(int printerType);
		[DllImport("pos_ad_dll.dll", EntryPoint = "OpenCashDrawerEx_stdcall", CallingConvention = CallingConvention.StdCall)]public static extern int ACSOpenDrawer();
		/// <summary>
		/// Same _stdcall export names as the block above, but from a second DLL that adds
		/// read_baseinfo. Its zero call is bound as returning bool, while the first DLL's zero call
		/// returns int.
		/// </summary>
		[DllImport("pos_ad_dll_tld.dll", EntryPoint = "read_standard_stdcall", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]public static extern int ReadISmartEvoWeight(byte[] buf);
		[DllImport("pos_ad_dll_tld.dll", EntryPoint = "read_baseinfo_stdcall", CallingConvention = CallingConvention.StdCall)]public static extern int ReadISmartEvoBaseWeight(byte[] buf);
		[DllImport("pos_ad_dll_tld.dll", EntryPoint = "set_tare_bykey_stdcall", CallingConvention = CallingConvention.StdCall)]public static extern int DecTareISmartEvoWeight(byte[] buf);
		[DllImport("pos_ad_dll_tld.dll", EntryPoint = "send_zero_stdcall", CallingConvention = CallingConvention.StdCall)]public static extern bool ZeroISmartEvoWeight();
		[DllImport("pos_ad_dll_tld.dll", EntryPoint = "PrintText_stdcall", CallingConvention = CallingConvention.StdCall)]public static extern int SendISmartEvoText(string str, int FontSize);
		[DllImport("pos_ad_dll_tld.dll", EntryPoint = "BeginPrint_stdcall", CallingConvention = CallingConvention.StdCall)]public static extern int PrintISmartEvoText(int printerType);
		[DllImport("pos_ad_dll_tld.dll", EntryPoint = "OpenCashDrawerEx_stdcall", CallingConvention = CallingConvention.StdCall)]public static extern int ISmartEvoOpenDrawer();
		/// <summary>
		/// Cdecl bindings to the plain exports of the same DLL as the stdcall block. Unlike the
		/// stdcall reader, ReadACS373Weight passes the buffer size explicitly. SendACS373 takes the
		/// text as raw bytes, so the caller picks the encoding.
		/// </summary>
		[DllImport("pos_ad_dll.dll", EntryPoint = "OpenADCom", CallingConvention = CallingConvention.Cdecl)]public static extern bool OpenACS373Com(uint port, uint baud);
		[DllImport("pos_ad_dll.dll", EntryPoint = "CloseADCom", CallingConvention = CallingConvention.Cdecl)]public static extern void CloseACS373Com();
		[DllImport("pos_ad_dll.dll", EntryPoint = "send_zero", CallingConvention = CallingConvention.Cdecl)]public static extern int ZeroACS373();
		[DllImport("pos_ad_dll.dll", EntryPoint = "PrintText", CallingConvention = CallingConvention.Cdecl)]public static extern int SendACS373(byte[] str, int FontSize);
		[DllImport("pos_ad_dll.dll", EntryPoint = "BeginPrint", CallingConvention = CallingConvention.Cdecl)]public static extern int PrintACS373(int printerType);
		[DllImport("pos_ad_dll.dll", EntryPoint = "read_standard", CallingConvention = CallingConvention.Cdecl)]public static extern int ReadACS373Weight(byte[] buf, int size);
		/// <summary>
		/// Adjuct defaults to null, so SDK_Initialize can be called with no argument.
		/// </summary>
		[DllImport("SyncSDK.dll", EntryPoint = "SDK_Initialize")]public static extern bool SDK_Initialize(System.Reflection.Pointer Adjuct = null);
		[DllImport("SyncSDK.dll")]public static extern void SDK_Finalize();
		[DllImport("SyncSDK.dll", CharSet = CharSet.Ansi)]public static extern bool SDK_GetDevicesInfo(uint Addr, ref TASSDKDeviceInfoYiJia DeviceInfo);
		/// <summary>
		/// The three ExecTask bindings differ only in string handling. The A entry uses ANSI
		/// marshalling, the W entry sends FileName as UTF-16, and the plain name leaves the lookup
		/// to the marshaller. Each returns a task handle of the kind SDK_WaitForTask and
		/// SDK_StopTask take. The OnProgress delegate must stay referenced until the task ends,
		/// because native code holding it does not keep it from garbage collection.
		/// </summary>
		[DllImport("SyncSDK.dll")]public static extern IntPtr SDK_ExecTaskA(uint Addr, uint ProcType, uint DataType, string FileName, TASSDKOnProgressEventYiJia OnProgress, System.Reflection.Pointer lpUserData);
		[DllImport("SyncSDK.dll", EntryPoint = "SDK_ExecTaskW", CharSet = CharSet.Unicode)]public static extern IntPtr SDK_ExecTaskW(uint Addr, uint ProcType, uint DataType, string FileName, TASSDKOnProgressEventYiJia OnProgress, System.Reflection.Pointer lpUserData);
		[DllImport("SyncSDK.dll", CallingConvention = CallingConvention.StdCall)]public static extern IntPtr SDK_ExecTask(uint Addr, uint ProcType, uint DataType, string FileName, TASSDKOnProgressEventYiJia OnProgress, System.Reflection.Pointer lpUserData);
		[DllImport("SyncSDK.dll")]public static extern void SDK_WaitForTask(IntPtr TaskHandle);
		[DllImport("SyncSDK.dll")]public static extern void SDK_StopTask(IntPtr TaskHandle);
		/// <summary>
		/// This scale SDK works through int-returning calls. OPO_Open takes a connection string,
		/// and readings come back into StringBuilder buffers whose capacity limits the returned
		/// text. The callback registration has the same delegate-lifetime rule as the task SDKs.
		/// </summary>
		[DllImport("ScalesSDK.dll")]public static extern int OPO_SetModuleCallBack(OnCallBack OnOPOMoudle);
		[DllImport("ScalesSDK.dll")]public static extern int OPO_SetAutoMode();
		[DllImport("ScalesSDK.dll")]public static extern int OPO_Open(string sConnect);
		[DllImport("ScalesSDK.dll")]public static extern int OPO_Close();
		[DllImport("ScalesSDK.dll")]public static extern int OPO_GetResult(StringBuilder sWeight);
		[DllImport("ScalesSDK.dll")]public static extern int OPO_AngleGetResult(StringBuilder sWeight);
		[DllImport("ScalesSDK.dll")]public static extern int OPO_SendFre(int Value);
		[DllImport("ScalesSDK.dll")]public static extern int OPO_Zero();
		[DllImport("ScalesSDK.dll")]public static extern int OPO_Tare();
		[DllImport("ScalesSDK.dll")]public static extern int OPO_PreTare(int Value);
		[DllImport("ScalesSDK.dll")]public static extern int OPO_SetUnit(int Value);
		[DllImport("ScalesSDK.dll")]public static extern int OPO_PowOnZero();
		/// <summary>
		/// These bind the same export names as the block that follows but from a different DLL.
		/// EntryPoint maps them to C# names with a 30 suffix so the two sets do not clash. This set
		/// also adds a network-section query, a last-task-error call and StopTask, all with
		/// explicit StdCall.
		/// </summary>
		[DllImport("AclasSDK_Three.dll", EntryPoint = "AclasSDK_Initialize", CallingConvention = CallingConvention.StdCall)]public static extern bool AclasSDK30_Initialize(System.Reflection.Pointer Adjuct = null);
		[DllImport("AclasSDK_Three.dll", EntryPoint = "AclasSDK_Finalize", CallingConvention = CallingConvention.StdCall)]public static extern void AclasSDK30_Finalize();
		[DllImport("AclasSDK_Three.dll", EntryPoint = "AclasSDK_GetDevicesInfo", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]public static extern bool AclasSDK30_GetDevicesInfo(uint Addr, uint Port, uint ProtocolType, ref TASSDK30DeviceInfo DeviceInfo);
		/// <summary>
		/// Takes a raw pointer and a record count, so the caller must provide an unmanaged buffer
		/// big enough for dwCount device-info records. The int result comes back separately from
		/// the filled buffer.
		/// </summary>
		[DllImport("AclasSDK_Three.dll", EntryPoint = "AclasSDK_GetNetworkSectionDevicesInfo", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]public static extern int AclasSDK30_GetNetworkSectionDevicesInfo(uint Addr, uint Port, uint ProtocolType, IntPtr lpDeviceInfos, uint dwCount);
		[DllImport("AclasSDK_Three.dll", EntryPoint = "AclasSDK_ExecTaskA", CallingConvention = CallingConvention.StdCall)]public static extern IntPtr AclasSDK30_ExecTaskA(uint Addr, uint Port, uint ProtocolType, uint ProcType, uint DataType, string FileName, TASSDK30OnProgressEvent OnProgress, System.Reflection.Pointer lpUserData);
		[DllImport("AclasSDK_Three.dll", EntryPoint = "AclasSDK_ExecTask", CallingConvention = CallingConvention.StdCall)]public static extern IntPtr AclasSDK30_ExecTask(uint Addr, uint Port, uint ProtocolType, uint ProcType, uint DataType, string FileName, TASSDK30OnProgressEvent OnProgress, System.Reflection.Pointer lpUserData);
		[DllImport("AclasSDK_Three.dll", EntryPoint = "AclasSDK_ExecTaskW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]public static extern IntPtr AclasSDK30_ExecTaskW(uint Addr, uint Port, uint ProtocolType, uint ProcType, uint DataType, string FileName, TASSDK30OnProgressEvent OnProgress, System.Reflection.Pointer lpUserData);
		[DllImport("AclasSDK_Three.dll", EntryPoint = "AclasSDK_GetLastTaskError", CallingConvention = CallingConvention.StdCall)]public static extern int AclasSDK30_GetLastTaskError();
		[DllImport("AclasSDK_Three.dll", EntryPoint = "AclasSDK_StopTask", CallingConvention = CallingConvention.StdCall)]public static extern void AclasSDK30_StopTask(IntPtr TaskHandle);
		[DllImport("AclasSDK_Three.dll", EntryPoint = "AclasSDK_WaitForTask", CallingConvention = CallingConvention.StdCall)]public static extern void AclasSDK30_WaitForTask(IntPtr TaskHandle);
		/// <summary>
		/// A smaller binding of the same SDK names with the default calling convention. Besides
		/// setup and teardown, it offers only device info, ExecTaskA and WaitForTask.
		/// </summary>
		[DllImport("AclasSDK.dll")]public static extern bool AclasSDK_Initialize(System.Reflection.Pointer Adjuct = null);
		[DllImport("AclasSDK.dll")]public static extern void AclasSDK_Finalize();
		[DllImport("AclasSDK.dll", CharSet = CharSet.Ansi)]public static extern bool AclasSDK_GetDevicesInfo(uint Addr, uint Port, uint ProtocolType, ref TASSDKDeviceInfo DeviceInfo);
		[DllImport("AclasSDK.dll")]public static extern IntPtr AclasSDK_ExecTaskA(uint Addr, uint Port, uint ProtocolType, uint ProcType, uint DataType, string FileName, TASSDKOnProgressEvent OnProgress, System.Reflection.Pointer lpUserData);
		[DllImport("AclasSDK.dll")]public static extern void AclasSDK_WaitForTask(IntPtr TaskHandle);
		/// <summary>
		/// Starts as an empty string rather than null, so reading it before any assignment gives ""
		/// and not a null reference.
		/// </summary>
		private string pendingText = "";
		private string pendingOutput = "";
		/// <summary>
		/// A static field of the delegate type OPO_SetModuleCallBack takes. Because the reference
		/// is static, any delegate stored here stays safe from garbage collection for the life of
		/// the process.
		/// </summary>
		public static OnCallBack OnOPOModule;
		private uint statusFlags;
		/// <summary>
		/// Passes a fixed value and mask to _controlfp to rewrite the selected floating-point
		/// control bits, and ignores the word it returns. It is static, so it needs no instance or
		/// electronicParam.
		/// </summary>
		public static void ResetFPCR()
		{
			_controlfp(589855, 1048575);
		}
		/// <summary>
		/// Returns y4Uncl99edp as it stands at call time. No device is read here, so the value is
		/// whatever was last stored in that field.
		/// </summary>
		public decimal getGlobalCurrWeight()
		{
			return y4Uncl99edp;
		}
		/// <summary>
		/// Returns weightReadOk without recomputing it, so it describes the latest update to that
		/// flag and not a fresh read.
		/// </summary>
		public bool getGlobalWeightSuccess()
		{
			return weightReadOk;
		}
		/// <summary>
		/// Stores the argument in a static field, so building another instance with a parameter
		/// replaces the settings for all instances. There is no null check: a null argument is
		/// stored, and InitElecDev would then throw when it reads ElecName.
		/// </summary>
		public NewElectronicBusiness(ElectronicParam TmpElecParam)
		{
			NewElectronicBusiness.electronicParam = TmpElecParam;
		}
		/// <summary>
		/// Leaves the static electronicParam untouched, so this instance uses whatever an earlier
		/// parameterized constructor stored.
		/// </summary>
		public NewElectronicBusiness()
		{
		}

		/// <summary>
		/// Copies the configured ElecName into cachedElecName and always returns true. It opens no
		/// device, so true does not mean any hardware answered.
		/// </summary>
		public bool InitElecDev()
		{
			cachedElecName = electronicParam.ElecName;
			return true;
		}

		/// <summary>
		/// Same body as InitElecDev: caches ElecName from the shared settings and always returns
		/// true, so the same precondition on electronicParam applies.
		/// </summary>
		public bool DllInitElecDev()
		{
			cachedElecName = electronicParam.ElecName;
			return true;
		}
	}
}
