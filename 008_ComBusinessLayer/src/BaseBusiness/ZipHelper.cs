using System.IO;
using System.IO.Compression;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 压缩/解压（System.IO.Compression.ZipFile）；不支持密码，密码参数须为空
    /// </summary>
    public static class ZipHelper
    {
        /// <summary>
        /// 压缩一个文件或目录到 zipFile（已存在则覆盖）
        /// </summary>
        public static void ZipFile(string source, string zipFile)
        {
            if (File.Exists(zipFile))
            {
                File.Delete(zipFile);
            }
            if (Directory.Exists(source))
            {
                System.IO.Compression.ZipFile.CreateFromDirectory(source, zipFile);
                return;
            }
            using (ZipArchive archive = System.IO.Compression.ZipFile.Open(zipFile, ZipArchiveMode.Create))
            {
                archive.CreateEntryFromFile(source, Path.GetFileName(source));
            }
        }

        /// <summary>
        /// 解压到 toDir（同名文件覆盖）
        /// </summary>
        public static void UnZip(string zipFile, string toDir, string password)
        {
            if (!string.IsNullOrEmpty(password))
            {
                throw new System.NotSupportedException("不支持带密码的压缩包");
            }
            Directory.CreateDirectory(toDir);
            using (ZipArchive archive = System.IO.Compression.ZipFile.OpenRead(zipFile))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    string target = Path.GetFullPath(Path.Combine(toDir, entry.FullName));
                    if (string.IsNullOrEmpty(entry.Name))
                    {
                        Directory.CreateDirectory(target);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    entry.ExtractToFile(target, true);
                }
            }
        }
    }
}
