using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SOLTEZA
{
    /// <summary>
    /// 文件夹读取
    /// </summary>
    public static class IOHelper
    {
        /// <summary>
        /// 文件夹是否存在
        /// </summary>
        public static bool Exists(string dir)
        {
            return Directory.Exists(dir);
        }

        /// <summary>
        /// 按文件名顺序读取文件夹下所有txt的每一行
        /// </summary>
        public static IList<string> ReadAllLine(string dir)
        {
            var mList = new List<string>();
            string[] files = Directory.GetFiles(dir, "*.txt");
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                mList.AddRange(File.ReadAllLines(file, Encoding.UTF8));
            }
            return mList;
        }
    }
}
