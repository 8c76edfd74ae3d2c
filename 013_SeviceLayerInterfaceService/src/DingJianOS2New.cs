/*
 * Declares the entry points of a serial-port scale driver library, plus two callback delegate
 * shapes it can report through. No call after __Open takes a handle, so the connection is held
 * inside the native library: __Open comes first and __Close ends the session.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace SeviceLayer.InterfaceService
{
    public class DingJianOS2New
    {
        // 状态信息回调函数
        // 第一个参数是电子称的状态，包括“min”, “tare”, “err_msg”；
        // 当状态类型是"err_msg"(即异常信息)时，第二个参数包含重量异常的详细状态；
        // 当状态类型是"min", "tare"(即电子称处于取整模式下)时，第二个参数是电子称显示取整的详细状态；
        // 第三个参数说明电子称是否处于戗精模式
        // 第四个参数是重量，第五个参数是重量单位，最后一个参数是标志位，保留
        public delegate void IS1Info(string status, string sign, string Weight, string fUnit, int flag);

        [DllImport("SensorDll.dll", SetLastError = false, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool __Open(string CommName, int BaudRate);

        [DllImport("SensorDll.dll", SetLastError = false)]
        public static extern bool __Close();

        /// <summary>
        /// The native side writes into the StringBuilder's buffer, so the caller must create it
        /// with enough capacity beforehand.
        /// </summary>
        [DllImport("SensorDll.dll", SetLastError = false, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public extern static bool __GetWeightEx(StringBuilder ret);

        [DllImport("SensorDll.dll", SetLastError = false, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public extern static bool __ReadTare(string Id, StringBuilder ret);

        [DllImport("SensorDll.dll", SetLastError = false)]
        public extern static bool __Zero(string Id);

        [DllImport("SensorDll.dll", SetLastError = false)]
        public extern static bool __Tare(string Id);

        /// <summary>
        /// The native library keeps only a function pointer, so the caller must hold a reference to
        /// the delegate for as long as callbacks may arrive. Otherwise the garbage collector can
        /// reclaim it and a later callback fails.
        /// </summary>
        [DllImport("SensorDll.dll", SetLastError = false)]
        public extern static void __SetCallBackFunc(string funcId, Delegate funcInfo);

        /// <summary>
        /// 客户端通过指定参数为1/2/3来设置与电子称通讯的工作模式：1表示手动模式，每次用户操作，电子秤发送一次重量信息；2表示客户端发送下一个读重量命令并等到接收到重量信息后，再发送下一个读重量命令；3表示有电子称客户端发送读取重量命令，同时启动串口数据采集线程。
        /// </summary>
        [DllImport("SensorDll.dll", SetLastError = false)]
        public extern static bool __SetCommMode(UInt16 iMode);

        /// <summary>
        /// Returns an unmanaged pointer instead of a string, so the caller converts it and the
        /// marshaller frees nothing.
        /// </summary>
        [DllImport("SensorDll.dll", SetLastError = false)]
        public extern static IntPtr GetWeight();

        /// <summary>
        /// value:3：公斤 4：克 6：磅 7：两
        /// </summary>
        [DllImport("SensorDll.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall)]
        public extern static bool __SetUnitValue(UInt16 value ,string id ="1234");


        /// <summary>
        /// All eleven parameters are by-value numbers, so a native callback of this shape must pass
        /// three doubles followed by eight ints, in exactly this order.
        /// </summary>
        public delegate void SensorInfo(double NetWeight, double Tare, double Grossweight, int Mode, int DecimalDigit, int UnitChar, int OldAd, int FilterAd, int ZeroAd, int WeightAd, int flag);
    }
}
