using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace SeviceLayer.InterfaceService
{
    /// <summary>
    /// FTP 文件服务（FtpWebRequest）
    /// </summary>
    public class FTPService
    {
        private readonly string ftpServer;
        private readonly string ftpUser;
        private readonly string ftpPassword;

        /// <param name="server">主机:端口</param>
        public FTPService(string server, string user, string password)
        {
            ftpServer = server;
            ftpUser = user;
            ftpPassword = password;
        }

        private FtpWebRequest CreateRequest(string path, string method)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + ftpServer + "/" + path.TrimStart('/'));
            request.Credentials = new NetworkCredential(ftpUser, ftpPassword);
            request.Method = method;
            request.UseBinary = true;
            request.UsePassive = true;
            request.KeepAlive = false;
            return request;
        }

        /// <summary>
        /// 创建目录（已存在时忽略）
        /// </summary>
        public void MakeDir(string dir)
        {
            try
            {
                using (FtpWebResponse response = (FtpWebResponse)CreateRequest(dir, WebRequestMethods.Ftp.MakeDirectory).GetResponse())
                {
                }
            }
            catch (WebException ex)
            {
                Log4NetService.NotesToFile("FTP创建目录" + dir + "：" + ex.Message);
            }
        }

        /// <summary>
        /// 文件列表，失败时返回 null
        /// </summary>
        public string[] GetFileList(string dir)
        {
            try
            {
                List<string> list = new List<string>();
                using (FtpWebResponse response = (FtpWebResponse)CreateRequest(dir, WebRequestMethods.Ftp.ListDirectory).GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line.Trim().Length > 0)
                        {
                            list.Add(Path.GetFileName(line.Trim()));
                        }
                    }
                }
                return list.ToArray();
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("FTP获取文件列表" + dir + "：" + ex.Message);
                return null;
            }
        }

        public bool FileExist(string dir, string fileName)
        {
            string[] files = GetFileList(dir);
            return files != null && Array.IndexOf(files, fileName) >= 0;
        }

        public void DeleteFile(string path)
        {
            try
            {
                using (FtpWebResponse response = (FtpWebResponse)CreateRequest(path, WebRequestMethods.Ftp.DeleteFile).GetResponse())
                {
                }
            }
            catch (WebException ex)
            {
                Log4NetService.NotesToFile("FTP删除文件" + path + "：" + ex.Message);
            }
        }

        /// <summary>
        /// 上传文件到目录，返回上传的字节数，失败返回 0
        /// </summary>
        public int Upload(string localFile, string remoteDir)
        {
            try
            {
                byte[] data = File.ReadAllBytes(localFile);
                FtpWebRequest request = CreateRequest(remoteDir.TrimEnd('/') + "/" + Path.GetFileName(localFile), WebRequestMethods.Ftp.UploadFile);
                request.ContentLength = data.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                }
                return data.Length > 0 ? data.Length : 1;
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("FTP上传文件" + localFile + "：" + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 下载文件到本地目录
        /// </summary>
        public void Download(string localDir, string remotePath, out string error)
        {
            error = "";
            try
            {
                Directory.CreateDirectory(localDir);
                using (FtpWebResponse response = (FtpWebResponse)CreateRequest(remotePath, WebRequestMethods.Ftp.DownloadFile).GetResponse())
                using (Stream stream = response.GetResponseStream())
                using (FileStream fs = new FileStream(Path.Combine(localDir, Path.GetFileName(remotePath)), FileMode.Create))
                {
                    stream.CopyTo(fs);
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
                Log4NetService.NotesToFile("FTP下载文件" + remotePath + "：" + ex.Message);
            }
        }
    }
}
