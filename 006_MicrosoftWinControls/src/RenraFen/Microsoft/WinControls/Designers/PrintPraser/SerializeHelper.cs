/*
 * Caches print content in one binary file in the working directory. SerializeToTextFile writes it,
 * DeserializeFromTextFile reads it back as a product list, and DeleteFile removes it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.WinControls.Designers.PrintPraser;
using static Models.LabelModel;

namespace RenraFen.Microsoft.WinControls.Designers.PrintPraser
{
    public static class SerializeHelper
    {
        /// <summary>
        /// The path is resolved once, when the type is first used, so a later change of the current
        /// directory does not move the file.
        /// </summary>
        private static string filePath = Environment.CurrentDirectory + "\\CachePrintContent.txt";

        /// <summary>
        /// FileMode.Create overwrites any earlier cache, so only the most recent object is kept.
        /// </summary>
        public static void SerializeToTextFile(object obj)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            using (FileStream stream = new FileStream(filePath, FileMode.Create))
            {
                formatter.Serialize(stream, obj);
            }
        }

        /// <summary>
        /// Returns null when no cache file exists, so callers must check for null before using the
        /// result.
        /// </summary>
        public static List<DataGridProdutList> DeserializeFromTextFile()
        {
            if (File.Exists(filePath) == true)
            {
                BinaryFormatter formatter = new BinaryFormatter();
                using (FileStream stream = new FileStream(filePath, FileMode.Open))
                {
                    // The stored root must be a List<object> whose elements are all
                    // DataGridProdutList. Any other root type, or another element type, makes the
                    // cast throw.
                    return (((System.Collections.Generic.List<object>)formatter.Deserialize(stream)).Cast<DataGridProdutList>()).ToList();
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Logs whether the file was removed or absent. Any error is logged and swallowed, so
        /// callers cannot detect a failed delete.
        /// </summary>
        public static void DeleteFile()
        {
            try
            {
                // 检查文件是否存在
                if (File.Exists(filePath))
                {
                    // 删除文件
                    File.Delete(filePath);
                    Log4NetService.NotesToFile("文件 " + filePath + " 删除成功。");
                }
                else
                {
                    Log4NetService.NotesToFile("文件 " + filePath + " 不存在。");
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("删除文件 " + filePath + " 时出错：" + ex.Message);
            }
        }
    }
}
