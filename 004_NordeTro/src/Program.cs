using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Models.DBModels;
using Models.DeviceModels;
using Models.PrintModels;
using NordeTro.ViewModels;

namespace NordeTro
{
    /// <summary>
    /// 自助收银程序全局状态（参数、主界面视图模型、键盘目标框）与退出/重启
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// 主界面视图模型
        /// </summary>
        public static MainWindowViewModel MainWindowViewModel;

        /// <summary>
        /// 是否有弹窗打开
        /// </summary>
        public static bool popWindowFlag = false;

        /// <summary>
        /// 绑定账号后是否已全部下载数据
        /// </summary>
        public static bool bindUpdateALL = false;

        /// <summary>
        /// 软键盘输入的目标文本框
        /// </summary>
        public static TextBox KeyBoardTagTax;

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
                //先释放单实例锁，重启的新进程才能启动
                ((App)Application.Current).ReleaseMutex();
                Application.Current.Shutdown();
            }));
        }

        /// <summary>
        /// 重启程序
        /// </summary>
        public static void ReStart()
        {
            Exit();
            Process.Start(Assembly.GetExecutingAssembly().Location);
        }
    }
}
