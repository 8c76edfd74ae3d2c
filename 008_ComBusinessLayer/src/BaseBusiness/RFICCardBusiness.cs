using System;
using System.Runtime.InteropServices;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 射频 IC 卡读卡器（mwrf32 接口）：寻卡、装载密钥、认证扇区后读该扇区第一块
    /// </summary>
    public class RFICCardBusiness : IRFICCardBusiness
    {
        [DllImport("mwrf32.dll", EntryPoint = "rf_init", CallingConvention = CallingConvention.StdCall)]
        private static extern int rf_init(short port, int baud);

        [DllImport("mwrf32.dll", EntryPoint = "rf_exit", CallingConvention = CallingConvention.StdCall)]
        private static extern short rf_exit(int icdev);

        [DllImport("mwrf32.dll", EntryPoint = "rf_card", CallingConvention = CallingConvention.StdCall)]
        private static extern short rf_card(int icdev, byte mode, out uint snr);

        [DllImport("mwrf32.dll", EntryPoint = "rf_load_key", CallingConvention = CallingConvention.StdCall)]
        private static extern short rf_load_key(int icdev, int mode, int secnr, byte[] key);

        [DllImport("mwrf32.dll", EntryPoint = "rf_authentication", CallingConvention = CallingConvention.StdCall)]
        private static extern short rf_authentication(int icdev, int mode, int secnr);

        [DllImport("mwrf32.dll", EntryPoint = "rf_read", CallingConvention = CallingConvention.StdCall)]
        private static extern short rf_read(int icdev, int adr, byte[] data);

        /// <summary>
        /// 读卡：Data 为扇区 sec 第一块的 16 字节
        /// </summary>
        public BusunessResult Read_Card(short port, int baud, int sec, byte[] key)
        {
            int icdev = -1;
            try
            {
                icdev = rf_init(port, baud);
                if (icdev < 0)
                {
                    return new BusunessResult(false, "读卡器连接失败");
                }
                uint snr;
                if (rf_card(icdev, 1, out snr) != 0)
                {
                    return new BusunessResult(false, "未检测到卡片");
                }
                if (rf_load_key(icdev, 0, sec, key) != 0 || rf_authentication(icdev, 0, sec) != 0)
                {
                    return new BusunessResult(false, "卡片密码认证失败");
                }
                byte[] data = new byte[16];
                if (rf_read(icdev, sec * 4, data) != 0)
                {
                    return new BusunessResult(false, "读卡失败");
                }
                return new BusunessResult(true, "", data);
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("RFICCard读卡异常：" + ex.Message);
                return new BusunessResult(false, "读卡异常：" + ex.Message);
            }
            finally
            {
                try
                {
                    if (icdev >= 0)
                    {
                        rf_exit(icdev);
                    }
                }
                catch { }
            }
        }
    }
}
