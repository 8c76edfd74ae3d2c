/*
 * Loads a native API library at run time and forwards platform calls to functions it exports,
 * found by name. InitAPIDylib must run first: it changes into a dependency folder chosen by
 * process bitness, loads each .dll there, loads the API library whose handle goes into mDylibAPI,
 * then restores the working directory. Each public call then checks that handle, looks up its
 * export with GetProcAddress, wraps the pointer in a matching Cdecl delegate and invokes it with
 * the caller's callbacks. When the main export cannot be reached (no library, missing export, or a
 * SystemException while calling), the failure is reported through the caller's finish callback, or
 * through the string callback for ZimIdInitTest.
 */
using System;
using System.Runtime.InteropServices;

namespace ComBusinessLayer.BaseBusiness.ALiAbcpBusiness
{
    public class AbcpNative
    {
        /// <summary>
        /// With the default CharSet the runtime binds LoadLibrary to LoadLibraryA, so library paths
        /// and export names are all passed as ANSI strings.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string lpLibFileName);     //加载动态库
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)] string lpProcName);      //调用函数
        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr hModule);     //释放动态库

        /// <summary>
        /// Handle of the API library. IntPtr.Zero means not loaded, and every public call checks it
        /// before resolving an export. Only InitAPIDylib writes it.
        /// </summary>
        private IntPtr mDylibAPI = IntPtr.Zero;         // 加载的动态库地址
        /// <summary>
        /// Path last passed to InitAPIDylib, used only in error messages. It is stored even when
        /// loading fails.
        /// </summary>
        private string mDylibFile = "";                     // 加载的动态库路径

        /// <summary>
        /// Chooses the folder from the pointer size of the running process, not of the OS, so a
        /// 32-bit process on 64-bit Windows still gets the x86 folder.
        /// </summary>
        private string PathFolderSysDepends()              // 确认硬件支持
        {
            string result = "";
            // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one. Any other size leaves
            // the empty string, which Directory.Exists rejects, so dependency loading is skipped.
            if(IntPtr.Size == 4)
            {                // 32系统
                result = "C:/opt/sysOSLibs/x86/";
            } else if(IntPtr.Size == 8)
            {                      // 64系统
                result = "C:/opt/sysOSLibs/x64/";
            }
            return result;
        }

        /// <summary>
        /// Loads the dependencies, then the API library, and must run before any BP call; without
        /// it every call fails with E69001. A repeat call replaces mDylibFile at once but replaces
        /// mDylibAPI only if the new file exists.
        /// </summary>
        public void InitAPIDylib(string dylib)
        {                 // 加载API动态库
            mDylibFile = dylib;
            // 加载系统依赖库s
            string pathFolderSysDepends = PathFolderSysDepends();
            // The working directory is process-wide, so it is saved here and restored at the end.
            // Other threads see the changed directory in between.
            string pathFolder_ori = System.IO.Directory.GetCurrentDirectory();      // 保存调用进程原始路径
            if (System.IO.Directory.Exists(pathFolderSysDepends))
            {                              // 加载系统依赖库dll文件
                // Switching into the folder lets LoadLibrary, whose default search includes the
                // current directory, find sibling libraries that the loaded files depend on.
                System.IO.Directory.SetCurrentDirectory(pathFolderSysDepends);
                foreach (string file in System.IO.Directory.EnumerateFiles(pathFolderSysDepends))
                {
                    // Only files whose extension is exactly ".dll" are loaded. The comparison is
                    // ordinal, so ".DLL" is logged as not a library. A failed load is logged and
                    // the loop moves on to the next file.
                    if ((System.IO.Path.GetExtension(file) != ".dll"))
                    {                         // 限定文件后缀
                        Console.WriteLine("### NOT dylib file! [{0}]", file);
                    } else if (LoadLibrary(file) == IntPtr.Zero)
                    {                                  // 加载失败，打印以作后续定位
                        Console.WriteLine("### LoadLibrary failed! [{0}]", file);
                    }
                }
            }
            // 加载API动态库
            if (System.IO.File.Exists(dylib))
            {
                // This load runs while the working directory may still be the dependency folder,
                // so the library's own imports can be found there. LoadLibrary returns IntPtr.Zero
                // on failure, which later calls treat as not loaded.
                mDylibAPI = LoadLibrary(dylib);
            } else
            {
                // A missing file only logs. mDylibAPI keeps its earlier value, which is
                // IntPtr.Zero on a first call.
                Console.WriteLine("### ERROR: NO API lib file to load! [{0}]", dylib);
            }
            // Runs whether or not the dependency folder existed; when none was entered, the
            // directory is simply set back to itself.
            System.IO.Directory.SetCurrentDirectory(pathFolder_ori);                              // 恢复调用进程原始路径
        }

        #region 平台方法的函数指针

        /// <summary>
        /// Result callback for every call except ZimIdInitTest. Local failures pass back the
        /// caller's seendId with code 3, subCode "E69001", the message in subMsg and an empty
        /// result.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void CallbackAbcpResponse(Int32 seedId, Int32 code, [MarshalAs(UnmanagedType.LPStr)] string subCode, [MarshalAs(UnmanagedType.LPStr)] string subMsg, [MarshalAs(UnmanagedType.LPStr)] string result);        // 请求响应回调结构体

        /// <summary>
        /// Single-string callback for ZimIdInitTest, which reports each local failure as "{}".
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void CallbackAbcpString(Int32 seedId, [MarshalAs(UnmanagedType.LPStr)] string result);        // 请求响应回调结构体

        /// <summary>
        /// Generic dispatcher export whose method-name argument selects the operation; this is how
        /// both subscription calls share one native entry.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void type_abcp_call(Int32 seendId, [MarshalAs(UnmanagedType.LPStr)] string appId, [MarshalAs(UnmanagedType.LPStr)] string callMethod, [MarshalAs(UnmanagedType.LPStr)] string json, CallbackAbcpResponse process, CallbackAbcpResponse finish);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void type_abcp_get_meta_info(Int32 seendId, [MarshalAs(UnmanagedType.LPStr)] string appId, [MarshalAs(UnmanagedType.LPStr)] string json, CallbackAbcpResponse process, CallbackAbcpResponse finish);
        // 阿里原始外部API（小程序调用）
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void type_abcp_init(Int32 seendId, [MarshalAs(UnmanagedType.LPStr)] string appId, [MarshalAs(UnmanagedType.LPStr)] string appVersion, [MarshalAs(UnmanagedType.LPStr)] string json, CallbackAbcpResponse process, CallbackAbcpResponse finish);          // 初始化
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void type_abcp_start_service(Int32 seendId, [MarshalAs(UnmanagedType.LPStr)] string appId, [MarshalAs(UnmanagedType.LPStr)] string serviceCode, [MarshalAs(UnmanagedType.LPStr)] string json, CallbackAbcpResponse process, CallbackAbcpResponse finish);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void type_abcp_stop_service(Int32 seendId, [MarshalAs(UnmanagedType.LPStr)] string appId, [MarshalAs(UnmanagedType.LPStr)] string serviceCode, [MarshalAs(UnmanagedType.LPStr)] string json, CallbackAbcpResponse process, CallbackAbcpResponse finish);
        /// <summary>
        /// Unlike the other exports, this one takes a single string callback and no finish
        /// callback.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void type_abcp_zimid_init_for_test(Int32 seendId, [MarshalAs(UnmanagedType.LPStr)] string zimmetainfo, [MarshalAs(UnmanagedType.LPStr)] string smileType, [MarshalAs(UnmanagedType.LPStr)] string smileFlag, CallbackAbcpString callback);          // 初始化

        // 支付宝“智能终端提供方基础 API”
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void type_bp_api_set_isv_lan(Int32 type);        // 设置语言

        #endregion

        #region 基础支付

        /// <summary>
        /// Order: check the handle, try to set the language, then resolve and call abcp_init. The
        /// language step can never stop initialisation.
        /// </summary>
        public void BPCallInit(Int32 seendId, string appId, string appVersion, string json, CallbackAbcpResponse process, CallbackAbcpResponse finish)
        {
            // Example: if InitAPIDylib found no file at its path, a call with seendId 7 ends here
            // as finish(7, 3, "E69001", "[api] load failed! libFile=<that path>", "") and no
            // native code runs.
            if (mDylibAPI == IntPtr.Zero)
            {
                string msg = "[api] load failed! libFile=" + mDylibFile;
                finish(seendId, 3, "E69001", msg, "");
                return;
            }
            try                 // 语言设置
            {
                // Optional export. When it is absent the step is skipped, and any SystemException
                // it raises is discarded so initialisation still proceeds.
                IntPtr ptrBPSetLang = GetProcAddress(mDylibAPI, "bp_api_set_isv_lan");
                if (ptrBPSetLang != IntPtr.Zero)
                {
                    type_bp_api_set_isv_lan bp_api_set_isv_lan = (type_bp_api_set_isv_lan)Marshal.GetDelegateForFunctionPointer(ptrBPSetLang, typeof(type_bp_api_set_isv_lan));
                    // The argument 1 is passed unchanged, and the step runs again on each
                    // BPCallInit.
                    bp_api_set_isv_lan(1);
                }
            }
            catch (SystemException ) { }
            // Exports are looked up on every call and not cached, so each request pays for a
            // GetProcAddress.
            IntPtr ptrGetValue = GetProcAddress(mDylibAPI, "abcp_init");               // 通过目标的私有形式调用
            if (ptrGetValue == IntPtr.Zero)
            {
                string msg = "[api] abcp_init NOT exist! libFile=" + mDylibFile;
                finish(seendId, 3, "E69001", msg, "");
                return;
            }
            try                 // 用try ... catch因为有可能报错，需要返回
            {
                // The delegate type must match the native signature exactly, including Cdecl.
                // GetDelegateForFunctionPointer cannot check this, and a mismatch corrupts the
                // call.
                type_abcp_init abcp_init = (type_abcp_init)Marshal.GetDelegateForFunctionPointer(ptrGetValue, typeof(type_abcp_init));
                // The callbacks are marshaled to function pointers that stay valid only while the
                // delegates are alive. This class keeps no reference to them, so if the library
                // calls them after returning, the caller must hold them.
                abcp_init(seendId, appId, appVersion, json, process, finish);
            }
            catch (SystemException e)
            {
                // Only SystemException is caught. The error goes to the console and to finish with
                // the same E69001 code as a load failure, with the exception text in subMsg.
                string msg = "[api] abcp_init run exception!" + e.ToString();
                Console.Out.WriteLine("[{0}:{1}] ", "func", msg);
                finish(seendId, 3, "E69001", msg, "");
            }
        }

        /// <summary>
        /// Same pattern as BPCallInit without the language step: handle check, lookup of
        /// abcp_get_meta_info, then a call with the caller's callbacks.
        /// </summary>
        public void BPGetMetaInfo(Int32 seendId, string appId, string json, CallbackAbcpResponse process, CallbackAbcpResponse finish)
        {
            if (mDylibAPI == IntPtr.Zero)
            {
                string msg = "[api] load failed! libFile=" + mDylibFile;
                finish(seendId, 3, "E69001", msg, "");
                return;
            }
            IntPtr ptrGetValue = GetProcAddress(mDylibAPI, "abcp_get_meta_info");               // 通过目标的私有形式调用
            if (ptrGetValue == IntPtr.Zero)
            {
                string msg = "[api] abcp_get_meta_info NOT exist! libFile=" + mDylibFile;
                finish(seendId, 3, "E69001", msg, "");
                return;
            }
            try                 // 用try ... catch因为有可能报错，需要返回
            {
                type_abcp_get_meta_info abcp_get_meta_info = (type_abcp_get_meta_info)Marshal.GetDelegateForFunctionPointer(ptrGetValue, typeof(type_abcp_get_meta_info));
                abcp_get_meta_info(seendId, appId, json, process, finish);
            }
            catch (SystemException e)
            {
                string msg = "[api] abcp_get_meta_info run exception!" + e.ToString();
                Console.Out.WriteLine("[{0}:{1}] ", "func", msg);
                finish(seendId, 3, "E69001", msg, "");
            }
        }

        /// <summary>
        /// Passes serviceCode and json to abcp_start_service. Failures use the same E69001
        /// reporting as the other calls.
        /// </summary>
        public void BPStartService(Int32 seendId, string appId, string serviceCode, string json, CallbackAbcpResponse process, CallbackAbcpResponse finish)
        {
            if (mDylibAPI == IntPtr.Zero)
            {
                string msg = "[api] load failed! libFile=" + mDylibFile;
                finish(seendId, 3, "E69001", msg, "");
                return;
            }
            IntPtr ptrGetValue = GetProcAddress(mDylibAPI, "abcp_start_service");               // 通过目标的私有形式调用
            if (ptrGetValue == IntPtr.Zero)
            {
                string msg = "[api] abcp_start_service NOT exist! libFile=" + mDylibFile;
                finish(seendId, 3, "E69001", msg, "");
                return;
            }
            try                 // 用try ... catch因为有可能报错，需要返回
            {
                type_abcp_start_service abcp_start_service = (type_abcp_start_service)Marshal.GetDelegateForFunctionPointer(ptrGetValue, typeof(type_abcp_start_service));
                abcp_start_service(seendId, appId, serviceCode, json, process, finish);
            }
            catch (SystemException e)
            {
                string msg = "[api] abcp_start_service run exception!" + e.ToString();
                Console.Out.WriteLine("[{0}:{1}] ", "func", msg);
                finish(seendId, 3, "E69001", msg, "");
            }
        }

        /// <summary>
        /// Mirror of BPStartService against abcp_stop_service, with identical arguments and failure
        /// reporting.
        /// </summary>
        public void BPStopService(Int32 seendId, string appId, string serviceCode, string json, CallbackAbcpResponse process, CallbackAbcpResponse finish)
        {
            if (mDylibAPI == IntPtr.Zero)
            {
                string msg = "[api] load failed! libFile=" + mDylibFile;
                finish(seendId, 3, "E69001", msg, "");
                return;
            }
            IntPtr ptrGetValue = GetProcAddress(mDylibAPI, "abcp_stop_service");               // 通过目标的私有形式调用
            if (ptrGetValue == IntPtr.Zero)
            {
                string msg = "[api] abcp_stop_service NOT exist! libFile=" + mDylibFile;
                finish(seendId, 3, "E69001", msg, "");
                return;
            }
            try                 // 用try ... catch因为有可能报错，需要返回
            {
                type_abcp_stop_service abcp_stop_service = (type_abcp_stop_service)Marshal.GetDelegateForFunctionPointer(ptrGetValue, typeof(type_abcp_stop_service));
                abcp_stop_service(seendId, appId, serviceCode, json, process, finish);
            }
            catch (SystemException e)
            {
                string msg = "[api] abcp_stop_service run exception!" + e.ToString();
                Console.Out.WriteLine("[{0}:{1}] ", "func", msg);
                finish(seendId, 3, "E69001", msg, "");
            }
        }

        /// <summary>
        /// Every failure reaches the caller as the string "{}" through the single callback, so a
        /// missing library cannot be told apart from a missing export. Only the exception case is
        /// also logged.
        /// </summary>
        public void ZimIdInitTest(Int32 seendId, string zimmetainfo, string smileType, string smileFlag, CallbackAbcpString callback)
        {                       // 人脸识别初始化
            if (mDylibAPI == IntPtr.Zero)
            {
                callback(seendId, "{}");
                return;
            }
            IntPtr ptrGetValue = GetProcAddress(mDylibAPI, "abcp_zimid_init_for_test");
            if (ptrGetValue == IntPtr.Zero)
            {
                callback(seendId, "{}");
                return;
            }
            try                 // 用try ... catch因为有可能报错，需要返回
            {
                type_abcp_zimid_init_for_test abcp_zimid_init_for_test = (type_abcp_zimid_init_for_test)Marshal.GetDelegateForFunctionPointer(ptrGetValue, typeof(type_abcp_zimid_init_for_test));
                abcp_zimid_init_for_test(seendId, zimmetainfo, smileType, smileFlag, callback);
            }
            catch (SystemException e)
            {
                string msg = "[api] abcp_zimid_init_for_test run exception!" + e.ToString();
                Console.Out.WriteLine("[{0}:{1}] ", "func", msg);
                callback(seendId, "{}");
            }
        }

        /// <summary>
        /// Calls the generic abcp_call export with the fixed method name "SubscribeEvent". The
        /// exception message names BPSubscribeEvent so the two subscription paths can be told apart
        /// in logs.
        /// </summary>
        public void BPSubscribeEvent(Int32 seendId, string appId, string json, CallbackAbcpResponse process, CallbackAbcpResponse finish)
        {               // 消息订阅接口，用于终端应用订阅自己感兴趣的事件，收到消息后会将扩展输入信息以程序内部消息方式通知给宿主环境。“aliPayService.bp_call"标准方法
            if (mDylibAPI == System.IntPtr.Zero)
            {
                string msg = "[api] load failed! libFile=" + mDylibFile;
                finish(seendId, 3, "E69001", msg, "");
                return;
            }
            IntPtr ptrGetValue = GetProcAddress(mDylibAPI, "abcp_call");               // 通过目标的私有形式调用
            if (ptrGetValue == IntPtr.Zero)
            {
                string msg = "[api] abcp_call NOT exist! libFile=" + mDylibFile;
                finish(seendId, 3, "E69001", msg, "");
                return;
            }
            try                 // 用try ... catch因为有可能报错，需要返回
            {
                type_abcp_call abcp_call = (type_abcp_call)Marshal.GetDelegateForFunctionPointer(ptrGetValue, typeof(type_abcp_call));
                abcp_call(seendId, appId, "SubscribeEvent", json, process, finish);
            }
            catch (SystemException e)
            {
                string msg = "[api] abcp_call(BPSubscribeEvent) run exception!" + e.ToString();
                Console.Out.WriteLine("[{0}:{1}] ", "func", msg);
                finish(seendId, 3, "E69001", msg, "");
            }
        }
        /// <summary>
        /// Identical to BPSubscribeEvent except that the method name passed to abcp_call is
        /// "UnsubscribeEvent".
        /// </summary>
        public void BPUnsubscribeEvent(Int32 seendId, string appId, string json, CallbackAbcpResponse process, CallbackAbcpResponse finish)
        {               // 取消消息订阅接口“aliPayService.bp_call"标准方法
            if (mDylibAPI == System.IntPtr.Zero)
            {
                string msg = "[api] load failed! libFile=" + mDylibFile;
                finish(seendId, 3, "E69001", msg, "");
                return;
            }
            IntPtr ptrGetValue = GetProcAddress(mDylibAPI, "abcp_call");               // 通过目标的私有形式调用
            if (ptrGetValue == IntPtr.Zero)
            {
                string msg = "[api] abcp_call NOT exist! libFile=" + mDylibFile;
                finish(seendId, 3, "E69001", msg, "");
                return;
            }
            try                 // 用try ... catch因为有可能报错，需要返回
            {
                type_abcp_call abcp_call = (type_abcp_call)Marshal.GetDelegateForFunctionPointer(ptrGetValue, typeof(type_abcp_call));
                abcp_call(seendId, appId, "UnsubscribeEvent", json, process, finish);
            }
            catch (SystemException e)
            {
                string msg = "[api] abcp_call(BPUnsubscribeEvent) run exception!" + e.ToString();
                Console.Out.WriteLine("[{0}:{1}] ", "func", msg);
                finish(seendId, 3, "E69001", msg, "");
            }
        }

        #endregion
    }
}
