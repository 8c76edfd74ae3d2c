/*
 * Shows a WPF window modally, owned by whatever window is currently in the foreground.
 * GetTopWindow asks Windows for the foreground handle and maps it back to a WPF Window, and
 * ShowDialog assigns that as Owner before blocking.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Runtime.InteropServices;

namespace SeviceLayer.InterfaceService
{
    public class DialogHelper
    {
        #region 获取当前活动窗口的句柄
        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        /// <summary> 
        /// 转化窗口句柄为窗体对象 
        /// </summary> 
        /// <param name="hwnd">窗口句柄</param> 
        /// <returns>对应的窗体对象</returns> 
        private static Window GetWindowFromHwnd(IntPtr hwnd)
        {
            try
            {
                // FromHwnd yields null when the handle is not hosted by WPF in this process, such
                // as another application's window; the member access then throws, and the catch
                // turns that into a null result.
                return HwndSource.FromHwnd(hwnd).RootVisual as Window;
            }
            catch
            {
                //没找到窗体对象 
            }
            return null;
        }

        /// <summary> 
        /// 获取当前最顶部的窗口 
        /// </summary> 
        /// <returns>返回当前最顶部的窗口</returns> 
        public static Window GetTopWindow()
        {
            IntPtr hwnd = GetForegroundWindow();
            return GetWindowFromHwnd(hwnd);
        }
        #endregion

        /// <summary> 
        /// 显示模态对话框 
        /// </summary> 
        /// <param name="win">要显示的窗口</param> 
        /// <returns>指示用户是否接受了对话框（点击了确定）</returns> 
        public static bool? ShowDialog(Window win)
        {
            //获取当前最顶部的窗口并设置为win的拥有者 
            win.Owner = GetTopWindow();
            // Blocks until the window closes; with a null owner the dialog simply has no owner.
            return win.ShowDialog();
        } 
    }
}
