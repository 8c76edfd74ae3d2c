/*
 * Enforces single-instance startup before any UI is created. The constructor takes a named mutex
 * built from the entry assembly name and shuts down if another instance already created it. It
 * also shuts down if a named foreground process is found, and then initializes the mapper
 * configuration. ReleaseMutex later frees that mutex so that a new instance can acquire it.
 */
using ComBusinessLayer.BaseBusiness;
using SeviceLayer;
using System;
using System.Reflection;
using System.Linq;
using System.Windows;
using System.Threading;
using System.Diagnostics;
namespace NordeTro
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {

        private Mutex mut;
        public App()
        {
            bool ret = true;
            bool createdNew;
            string mutName = System.IO.Path.GetFileName(Assembly.GetEntryAssembly().GetName().Name);
            // With initiallyOwned true, this thread owns the mutex only when createdNew comes back
            // true; an existing mutex yields false and the check below ends startup.
            mut = new Mutex(ret, mutName, out createdNew);
            if (!(ret & createdNew))
            {
                MessageBox.Show("已有一个程序在运行!");
                System.Windows.Application.Current.Shutdown();
                return;
            }

            string strname = "TelriVo";
            // Startup is refused while a process named TelriVo is running.
            Process[] pre = Process.GetProcessesByName(strname);
            if (pre != null)
            {
                if ((pre.Count() > 0))
                {
                    MessageBox.Show("前台程序正在运行，请退出前台程序后，再登录自助收银程序!");
                    System.Windows.Application.Current.Shutdown();
                }
            }
            SeviceLayer.InterfaceService.MapperProfile.InitMapperConfig();
        }

        /// <summary>
        /// 释放单实例锁（退出、重启前调用，须在界面线程）
        /// </summary>
        public void ReleaseMutex()
        {
            if (mut != null)
            {
                mut.ReleaseMutex();
                mut.Close();
                // Nulling the field turns any second call into a no-op.
                mut = null;
            }
        }
    }
}
