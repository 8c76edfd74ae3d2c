using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SOLTEZA
{
    /// <summary>
    /// Sys.ini 读写：[Scale] IP=ip1,ip2 给出打秤地址，[Result] Flag/Msg 记录执行结果
    /// </summary>
    public static class SysConfiger
    {
        /// <summary>
        /// 写文件的锁
        /// </summary>
        private static readonly object LockObj_Ini = new object();

        /// <summary>
        /// 读取打秤的IP地址
        /// </summary>
        /// <param name="iniPath">Sys.ini路径</param>
        /// <param name="err">错误信息，成功为空</param>
        /// <returns>IP地址数组（空项表示广播）</returns>
        public static string[] IPAddress(string iniPath, out string err)
        {
            err = "";
            try
            {
                if (!File.Exists(iniPath))
                {
                    err = string.Format("配置文件不存在:{0}", iniPath);
                    return new string[0];
                }
                string mIP = ReadValue(File.ReadAllLines(iniPath, Encoding.UTF8), "Scale", "IP");
                if (mIP == null)
                {
                    err = string.Format("配置文件{0}中没有打秤IP地址([Scale] IP=)", iniPath);
                    return new string[0];
                }
                string[] mArr = mIP.Split(',');
                for (int i = 0; i < mArr.Length; i++)
                {
                    mArr[i] = mArr[i].Trim();
                }
                return mArr;
            }
            catch (Exception e)
            {
                err = string.Format("读取配置文件出错:{0}", e.Message);
                return new string[0];
            }
        }

        /// <summary>
        /// 写入执行结果（Flag 0成功 1失败），不抛出异常
        /// </summary>
        /// <param name="iniPath">Sys.ini路径</param>
        /// <param name="msg">信息</param>
        /// <param name="flag">标志</param>
        public static void WriteIniError(string iniPath, string msg, int flag)
        {
            try
            {
                lock (LockObj_Ini)
                {
                    var mLines = new List<string>();
                    bool bInResult = false;
                    if (File.Exists(iniPath))
                    {
                        foreach (string line in File.ReadAllLines(iniPath, Encoding.UTF8))
                        {
                            string mLine = line.Trim();
                            if (mLine.StartsWith("[") && mLine.EndsWith("]"))
                            {
                                bInResult = mLine.Equals("[Result]", StringComparison.OrdinalIgnoreCase);
                            }
                            if (!bInResult)
                            {
                                mLines.Add(line);
                            }
                        }
                    }
                    mLines.Add("[Result]");
                    mLines.Add(string.Format("Flag={0}", flag));
                    mLines.Add(string.Format("Msg={0}", (msg ?? "").Replace("\r", " ").Replace("\n", " ")));
                    File.WriteAllLines(iniPath, mLines.ToArray(), new UTF8Encoding(false));
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// 取某节下某键的值，没有返回null
        /// </summary>
        private static string ReadValue(string[] lines, string section, string key)
        {
            string mSection = "";
            foreach (string line in lines)
            {
                string mLine = line.Trim();
                if (mLine.StartsWith("[") && mLine.EndsWith("]"))
                {
                    mSection = mLine.Substring(1, mLine.Length - 2).Trim();
                    continue;
                }
                int idx = mLine.IndexOf('=');
                if (idx > 0 && mSection.Equals(section, StringComparison.OrdinalIgnoreCase)
                    && mLine.Substring(0, idx).Trim().Equals(key, StringComparison.OrdinalIgnoreCase))
                {
                    return mLine.Substring(idx + 1).Trim();
                }
            }
            return null;
        }
    }
}
