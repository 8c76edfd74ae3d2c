using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using Models.DBModels;
using Models.DeviceModels;
using Models.PrintModels;
using NorleRio.ViewModels;

namespace NorleRio
{
    /// <summary>
    /// 生鲜传秤工具全局状态（参数、登录窗口、主界面、传秤选择）与退出/重启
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
        /// <summary>
        /// 传秤商品选择（手工下传、调价单下传时交给下传窗口）
        /// </summary>
        public static ZMmainVeiwModel zmmainVeiwModel;

        public static SystemParam systemParam;
        public static PrinterParam sysPrnParam;
        public static ElectronicParam sysElecParam;
        public static ElecPrnParam sysElecPrnParam;
        public static CashBoxParam sysCashBoxScreenParam;
        public static CustomMadeParam sysCustomMadeParam;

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

        /// <summary>
        /// 重启程序
        /// </summary>
        public static void ReStart()
        {
            Process.Start(Assembly.GetExecutingAssembly().Location);
            Exit();
        }
    }
}
