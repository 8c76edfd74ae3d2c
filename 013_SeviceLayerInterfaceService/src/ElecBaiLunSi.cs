/*
 * Declares the interop records and entry points of a network label-scale driver. PMbsConnectEx
 * returns a handle that the other calls, PMbsDisConnectEx included, take as SocketHandle. PLU
 * records, hotkey tables and message tables are sent as arrays, the records and messages using the
 * fixed-layout structs defined here.
 */
using System;
using System.Runtime.InteropServices;

namespace SeviceLayer.InterfaceService
{
    public class ElecBaiLunSi
    {
        /// <summary>
        /// With Pack 1 and sequential layout the record is exactly 128 bytes: 60 for Name, 10 for
        /// Code, eleven ints, six single bytes and two trailing ints. Any field change shifts the
        /// offsets the driver reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        public struct TPlu
        {
            /// <summary>
            /// A ByValArray must hold exactly SizeConst elements when marshalled, so Name must be a
            /// 60-byte array and Code a 10-byte one, padded by the caller; a shorter array makes
            /// marshalling throw.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 60)]
            public byte[] Name;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] Code;
            public int LFCode;
            public int BarCode; //Bar Type 0 TYPE1 1 TYPE2 2       TYPE3 ...
            public int UnitPrice; // 单价(unit price) 9位整数
            public int WeightUnit; //单位(weight unit) kg 或是 lb。
            public int Deptment; // PLU group code 0..100,andGrp no 0..999
            public int Tare; // package weight
            public int ShlefTime; // 24 bit integer (保质期) day
            public int PackageType; // 11 bit number
            public int PackageWeight; // 5 bit, 0...31
            public int Overprice; // 3 bit number(0..5, 0=no, 1=smallest currency...5)
            public int Tolerance; // 3 bit number (0..5, 0=no, 1=smallest currency...5)
            public byte Message1; // 8 bit integer (0..255)
            public byte Reserved;
            public byte Reserved1;
            public byte Message2; // 8 bit integer (0..255)
            public byte Reserved2;
            public byte MultiLabel; // 4 bit integer (0..15)
            public int Rebate; //3 bit integer (0..5)  
            public int Account; //2 bit integer (0..3)
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]// Pack指定对齐方式为1字节
        public struct TPRMessage
        {
            /// <summary>
            /// Each entry is 60 bytes of already encoded text, so the caller converts the message
            /// and pads it to exactly 60 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 60)]
            public byte[] PRMessage;
        }


        [DllImport("MBLSDRV.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr PMbsConnectEx(byte[] IPAddr);

        [DllImport("MBLSDRV.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int PMbsDisConnectEx(IntPtr SocketHandle);

        /// <summary>
        /// Because TPlu holds arrays it is not blittable, so the array is copied to native memory
        /// one way only, and changes the driver makes are not copied back.
        /// </summary>
        [DllImport("MBLSDRV.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int PMbsTransferPLUCluster(IntPtr SocketHandle, TPlu[] PPC);

        [DllImport("MBLSDRV.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int PMbsTransferHotkey(IntPtr SocketHandle, int[] HotkeyTable);

        [DllImport("MBLSDRV.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int PMbsClearPLUData(IntPtr SocketHandle);

        /// <summary>
        /// //第1个参数ScaleSocket：与称的连接句柄
        /// //第2个参数LFCode               ：终端号LFCODE
        /// //第3个参数表示消息字符串数据，请参见第 5.5.8 章节消息说明表，长度限制为：30个汉字,60个字母或数字。
        /// </summary>
        [DllImport("MBLSDRV.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int PMbsTransferSMessage(
            IntPtr SocketHandle, int LFCode, 
            TPRMessage[] PSMessage);


        [DllImport("MBLSDRV.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int PMbsTransferRMessage(
            IntPtr SocketHandle, 
            int LFCode,
            TPRMessage[] PRMessage);
    }
}
