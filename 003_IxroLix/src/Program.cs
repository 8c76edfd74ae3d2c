using System;
using System.Windows;
using Models.DBModels;
using Models.DeviceModels;
using Models.PrintModels;

namespace IxroLix
{
    /// <summary>
    /// 电子标签终端全局状态（参数、登录窗口、主界面）与退出
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// 登录窗口
        /// </summary>
        public static Window MainWindow;
        /// <summary>
        /// 主界面
        /// </summary>
        public static Window main;
        /// <summary>
        /// 当前皮肤编号
        /// </summary>
        public static string SystemStyle = "";

        public static SystemParam systemParam;
        public static PrinterParam sysPrnParam;
        public static ElectronicParam sysElecParam;
        public static ElecPrnParam sysElecPrnParam;
        public static CashBoxParam sysCashBoxScreenParam;

        /// <summary>
        /// 退出程序
        /// </summary>
        public static void Exit()
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                Application.Current.Shutdown();
            }));
        }
    }
}
