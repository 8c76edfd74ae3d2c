using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SeviceLayer.InterfaceService
{
    /// <summary>
    /// INI 配置文件写入（托管实现，格式同 WritePrivateProfileString：[节] / 键=值，GB2312 编码）
    /// </summary>
    public class INIFileService
    {
        private readonly string path;
        private static readonly Encoding encoding = Encoding.GetEncoding("GB2312");

        public INIFileService(string iniPath)
        {
            path = iniPath;
        }

        /// <summary>
        /// 写入键值：节或键不存在时新增，存在时改写
        /// </summary>
        public void IniWriteValue(string section, string key, string value)
        {
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, encoding)) : new List<string>();
            int sectionLine = -1;
            int insertAt = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    if (sectionLine >= 0)
                    {
                        break;
                    }
                    if (string.Compare(line.Substring(1, line.Length - 2).Trim(), section, true) == 0)
                    {
                        sectionLine = i;
                        insertAt = i + 1;
                    }
                    continue;
                }
                if (sectionLine < 0)
                {
                    continue;
                }
                int eq = line.IndexOf('=');
                if (eq > 0 && string.Compare(line.Substring(0, eq).Trim(), key, true) == 0)
                {
                    lines[i] = key + "=" + value;
                    File.WriteAllLines(path, lines, encoding);
                    return;
                }
                if (line.Length > 0)
                {
                    insertAt = i + 1;
                }
            }
            if (sectionLine < 0)
            {
                lines.Add("[" + section + "]");
                insertAt = lines.Count;
            }
            lines.Insert(insertAt, key + "=" + value);
            File.WriteAllLines(path, lines, encoding);
        }
    }
}
