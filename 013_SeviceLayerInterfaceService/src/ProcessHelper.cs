/*
 * Finds, starts and ends local processes. isExistsProcess and KillProcess accept a name with or
 * without an extension, cut it at the last dot, and match it with Process.GetProcessesByName.
 * StartProcess launches a file directly, without a shell or a window. Exceptions raised inside the
 * try blocks are logged through Log4NetService and turned into false or no action rather than
 * passed on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace SeviceLayer.InterfaceService
{
    public class ProcessHelper
    {
        /// <summary>
        /// 判断某个进程是否存在（进程不需要带扩展名）
        /// </summary>
        /// <param name="processName"></param>
        /// <returns></returns>
        public static bool isExistsProcess(string processName)
        {
            try
            {
                string strFront = processName;
                // "notepad.exe" becomes "notepad" and "my.app.exe" becomes "my.app"; the index
                // must be above 0, so ".hidden" is kept whole, and a null name throws into the
                // catch and gives false.
                int intIdx = strFront.LastIndexOf(".");
                if (intIdx > 0)
                {
                    strFront = strFront.Remove(intIdx);
                }

                int nCount = Process.GetProcessesByName(strFront).Count();
                if (nCount > 0)
                    return true;
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("==" + ex.Message);
            }
           
            return false;

        }

        /// <summary>
        /// 开始新的进程
        /// </summary>
        /// <param name="processFilePath"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static bool StartProcess(string processFilePath, string args = "")
        {
            bool bResult = false;
            // UseShellExecute must be false for RedirectStandardError to be allowed, and the error
            // stream is decoded as UTF-8.
            ProcessStartInfo processStartInfo = new System.Diagnostics.ProcessStartInfo
            {
                FileName = processFilePath,
                Arguments = args,
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardError = true,
                StandardErrorEncoding = Encoding.UTF8
            };

            Process process = new System.Diagnostics.Process
            {
                StartInfo = processStartInfo
            };

            try
            {
                bResult = process.Start();
                if (bResult)
                {
                    // Reading the redirected error stream asynchronously keeps the child from
                    // blocking on a full pipe.
                    process.BeginErrorReadLine();
                    Log4NetService.NotesToFile("进程启动成功 :" + processFilePath + " 进程所在目录 :" + processStartInfo.WorkingDirectory);
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("==" + ex.Message);
            }

            // Also false when Start threw, for example because the file does not exist.
            return bResult;
        }

        /// <summary>
        /// 结束进程（进程不需要带扩展名）
        /// </summary>
        /// <param name="processName"></param>
        public static void KillProcess(string processName)
        {
            try
            {
                string strFront = processName;
                int intIdx = strFront.LastIndexOf(".");
                if (intIdx > 0)
                {
                    strFront = strFront.Remove(intIdx);
                }

                Process[] proArray = Process.GetProcessesByName(strFront);
                // GetProcessesByName returns an empty array when nothing matches, so the loop then
                // does nothing.
                if (proArray != null)
                {
                    foreach (Process item in proArray)
                    {
                        // Each process has its own try, so one that has already exited or cannot
                        // be killed does not stop the rest.
                        try
                        {
                            item.Kill();
                            // Waits with no timeout until the process has exited, then releases
                            // its handle.
                            item.WaitForExit();
                            item.Dispose();

                        }
                        catch (Exception ex)
                        {
                            Log4NetService.NotesToFile("==" + ex.Message);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("==" + ex.Message);
            }

        }


    }
}
