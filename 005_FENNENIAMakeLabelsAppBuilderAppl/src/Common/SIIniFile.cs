using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.Common
{
    /// <summary>
    /// Write and Read INI Files
    /// </summary>
    public static class SIIniFile
    {
        /// <summary>
        /// 写入INI文件 
        /// </summary>
        /// <param name="strSection" >Section节点名称</param>
        /// <param name="strKey" >键名</param>
        /// <param name="strVal" >值</param>
        /// <param name="strFilePath" >文件路径</param>
        /// <returns>1写入成功</returns>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string strSection, string strKey, string strVal, string strFilePath);

        /// <summary>
        /// 读出INI文件 
        /// </summary>
        /// <param name="strSection" >Section节点名称</param>
        /// <param name="strKey" >键名</param>
        /// <param name="strDef" >默认值</param>
        /// <param name="strRetVal" >读取值</param>
        /// <param name="strSize" >大小255</param>
        /// <param name="strFilePath" >文件路径</param>
        /// <returns>0读取失败</returns>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);

        /// <summary>
        /// 将string类型的值输入到INI文件里面
        /// </summary>
        /// <param name="strSection">接点名称</param>
        /// <param name="strKey">键名</param>
        /// <param name="strValue"> 值</param>
        public static long SetLocalSysParam(string section, string key, string value, string filePath)
        {
            // Returns the Win32 result unchanged; a nonzero value means the write succeeded, and
            // the file is created if it does not exist.
            return WritePrivateProfileString(section, key, value, filePath);
        }

        /// <summary>
        ///  将INI文件中的数据输入到string类型
        /// </summary>
        /// <param name="strSection">Section节点名称</param>
        /// <param name="strKey">键名</param>
        /// <param name="strDef">默认值</param>
        /// <returns></returns>
        public static string GetLocalSysParam(string section, string key, string def, string filePath)
        {
            // The buffer holds at most 254 characters plus the terminator, so longer values come
            // back cut short without any error.
            StringBuilder temp = new StringBuilder(255);
            // The return count is ignored; a missing section or key yields def, so callers cannot
            // tell a missing key from a stored value equal to def.
            GetPrivateProfileString(section, key, def, temp, 255, filePath);
            return temp.ToString();
        }


        /// <summary>
        /// Built from the current directory, which can differ from the startup folder that
        /// SystemConnection reads the same file name from.
        /// </summary>
        public static readonly string iniPath = System.IO.Path.Combine(Environment.CurrentDirectory, "Label_UserInfo.ini");
    }

}
