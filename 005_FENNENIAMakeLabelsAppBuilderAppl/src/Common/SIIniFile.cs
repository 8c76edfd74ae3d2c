/*
 * Reads and writes INI-style key=value settings in managed code, under the names of the Win32
 * profile functions. Both paths load the whole file as UTF-8 and use GetSectionName to spot
 * "[section]" headers. Writes also use FindKey to locate a key within a section's line range, and
 * section and key names match case-insensitively. The public SetLocalSysParam and GetLocalSysParam
 * wrap the private pair, and the getter caps results at 254 characters.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections.Generic;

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
        private static long WritePrivateProfileString(string strSection, string strKey, string strVal, string strFilePath)
        {
            // 托管实现：与 Win32 相同，键值为 null 删除该键，键名为 null 删除整节，文件不存在则新建
            if (strSection == null)
                return 0;
            // A missing file is treated as empty and is created by the final write.
            List<string> lines = File.Exists(strFilePath) ? new List<string>(File.ReadAllLines(strFilePath, Encoding.UTF8)) : new List<string>();
            // end defaults to the line count, so the last section runs to the end of the file.
            int start = -1, end = lines.Count;
            for (int i = 0; i < lines.Count; i++)
            {
                string name = GetSectionName(lines[i]);
                if (name == null)
                    continue;
                // Once the section is found, the next header marks its end; only the first
                // matching header is used.
                if (start >= 0)
                {
                    end = i;
                    break;
                }
                if (string.Equals(name, strSection, StringComparison.OrdinalIgnoreCase))
                    start = i;
            }
            if (strKey == null)
            {
                // Removes the header and every line up to the next header, including blank lines.
                if (start >= 0)
                    lines.RemoveRange(start, end - start);
            }
            else
            {
                if (start < 0)
                {
                    // Deleting a key from an absent section leaves the file untouched.
                    if (strVal == null)
                        return 1;
                    lines.Add("[" + strSection + "]");
                    start = lines.Count - 1;
                    end = lines.Count;
                }
                int keyLine = FindKey(lines, start + 1, end, strKey);
                if (strVal == null)
                {
                    if (keyLine >= 0)
                        lines.RemoveAt(keyLine);
                }
                else if (keyLine >= 0)
                {
                    // The whole line is replaced, so the original spacing around '=' is lost and
                    // the key takes strKey's casing.
                    lines[keyLine] = strKey + "=" + strVal;
                }
                else
                {
                    // 插在本节最后一个非空行之后
                    int at = end;
                    // Backs up over trailing blank lines so the key joins the section's last
                    // entry. Example: header at 0, "a=1" at 1, blank at 2, next header at 3. end
                    // is 3, at stops at 2, and the key goes in at index 2, keeping the blank line
                    // before the next section.
                    while (at > start + 1 && string.IsNullOrWhiteSpace(lines[at - 1]))
                        at--;
                    lines.Insert(at, strKey + "=" + strVal);
                }
            }
            // Written as UTF-8 without a byte order mark.
            File.WriteAllLines(strFilePath, lines.ToArray(), new UTF8Encoding(false));
            return 1;
        }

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
        private static int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath)
        {
            // 托管实现：按 [节] 键=值 读取，找不到时取默认值；结果最多 intSize-1 个字符
            string value = strDef ?? string.Empty;
            if (File.Exists(strfilePath))
            {
                string[] lines = File.ReadAllLines(strfilePath, Encoding.UTF8);
                bool inSection = false;
                foreach (string line in lines)
                {
                    string name = GetSectionName(line);
                    if (name != null)
                    {
                        // Every header resets inSection, so keys before the first header or in
                        // other sections are ignored.
                        inSection = string.Equals(name, strSection, StringComparison.OrdinalIgnoreCase);
                        continue;
                    }
                    int eq = line.IndexOf('=');
                    // eq > 0 skips lines without '=' and lines that begin with it; the first match
                    // wins.
                    if (inSection && eq > 0 && string.Equals(line.Substring(0, eq).Trim(), strKey, StringComparison.OrdinalIgnoreCase))
                    {
                        value = line.Substring(eq + 1).Trim();
                        // One matching pair of surrounding quotes is stripped: "abc" or 'abc'
                        // becomes abc, while "abc' is kept as is.
                        if (value.Length >= 2 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0])
                            value = value.Substring(1, value.Length - 2);
                        break;
                    }
                }
            }
            // With intSize 255, at most 254 characters are returned. Math.Max keeps a size of 0 or
            // less from giving a negative length and yields an empty string.
            if (value.Length > intSize - 1)
                value = value.Substring(0, Math.Max(0, intSize - 1));
            retVal.Clear();
            retVal.Append(value);
            return value.Length;
        }

        private static string GetSectionName(string line)
        {
            string text = line.Trim();
            // Spaces outside and inside the brackets are ignored: " [ UserInfo ] " gives
            // "UserInfo".
            if (text.Length >= 2 && text[0] == '[' && text[text.Length - 1] == ']')
                return text.Substring(1, text.Length - 2).Trim();
            return null;
        }

        private static int FindKey(List<string> lines, int from, int to, string key)
        {
            for (int i = from; i < to; i++)
            {
                int eq = lines[i].IndexOf('=');
                if (eq > 0 && string.Equals(lines[i].Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// 将string类型的值输入到INI文件里面
        /// </summary>
        /// <param name="strSection">接点名称</param>
        /// <param name="strKey">键名</param>
        /// <param name="strValue"> 值</param>
        public static long SetLocalSysParam(string section, string key, string value, string filePath)
        {
            // A nonzero value means the write succeeded, and the file is created if it does not
            // exist.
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
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(section, key, def, temp, 255, filePath);
            return temp.ToString();
        }


        /// <summary>
        /// Computed once, from the working directory at type initialization.
        /// </summary>
        public static readonly string iniPath = System.IO.Path.Combine(Environment.CurrentDirectory, "Label_UserInfo.ini");
    }

}
