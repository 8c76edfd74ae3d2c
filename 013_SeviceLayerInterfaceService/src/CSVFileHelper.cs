using System.Data;
using System.IO;
using System.Text;

namespace SeviceLayer.InterfaceService
{
    /// <summary>
    /// CSV 文件帮助类
    /// </summary>
    public class CSVFileHelper
    {
        /// <summary>
        /// 将 DataTable 写入 CSV 文件：首行为列名，含逗号、引号或换行的值加引号
        /// </summary>
        public static void SaveCSV(DataTable dt, string fullPath)
        {
            string dir = Path.GetDirectoryName(fullPath);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            using (StreamWriter sw = new StreamWriter(fullPath, false, Encoding.UTF8))
            {
                string[] names = new string[dt.Columns.Count];
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    names[i] = Quote(dt.Columns[i].ColumnName);
                }
                sw.WriteLine(string.Join(",", names));
                foreach (DataRow row in dt.Rows)
                {
                    string[] values = new string[dt.Columns.Count];
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        values[i] = Quote(row[i].ToString());
                    }
                    sw.WriteLine(string.Join(",", values));
                }
            }
        }

        private static string Quote(string value)
        {
            if (value.Contains(",") || value.Contains("\"") || value.Contains("\r") || value.Contains("\n"))
            {
                return "\"" + value.Replace("\"", "\"\"") + "\"";
            }
            return value;
        }
    }
}
