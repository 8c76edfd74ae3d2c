using System.IO;
using System.Text;

namespace Microsoft.Common
{
    /// <summary>
    /// 文件读写
    /// </summary>
    public static class IO
    {
        /// <summary>
        /// 读取文本文件（UTF-8，带BOM时按BOM），文件不存在返回空串
        /// </summary>
        public static string ReadStrFromFile(string _fileName)
        {
            if (!File.Exists(_fileName))
            {
                return string.Empty;
            }
            return File.ReadAllText(_fileName, Encoding.UTF8);
        }

        /// <summary>
        /// 以UTF-8写入文本文件
        /// </summary>
        /// <param name="_fileName">文件名</param>
        /// <param name="_content">内容</param>
        /// <param name="_isAppend">是否追加</param>
        /// <param name="_isCreateDirectory">目录不存在时是否创建</param>
        public static void WriteStrToFileForUTF8(string _fileName, string _content, bool _isAppend, bool _isCreateDirectory)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(_fileName));
            if (_isCreateDirectory && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            using (StreamWriter writer = new StreamWriter(_fileName, _isAppend, new UTF8Encoding(false)))
            {
                writer.Write(_content);
            }
        }
    }
}
