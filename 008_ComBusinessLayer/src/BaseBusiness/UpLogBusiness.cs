using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using SeviceLayer.DbService;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 日志、数据库与图片上传；数据库备份；旧日志、旧安装包、电子秤下发记录的清理
    /// </summary>
    public class UpLogBusiness : IUpLogBusiness
    {
        private static readonly string BaseDir = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// 日志目录（Log4NetService：Log、Log\Elec、Log\Error，文件名为日期）、数据库、备份目录与更新包目录（UpdateLoading）
        /// </summary>
        public static string LogPath = Path.Combine(BaseDir, "Log");
        public static string DataBaseFile = BaseDir + "Data/CGFS.db3"; //同 DbHelper 的连接
        public static string BackupPath = Path.Combine(Path.GetDirectoryName(DataBaseFile), "Backup");
        public static string PackagePath = Path.Combine(BaseDir, "Update");
        private const int UpLogDays = 3;       //上传最近 3 天的日志
        private const int KeepLogDays = 30;    //日志、电子秤下发记录保留 30 天
        private const int KeepBackupCount = 7; //数据库备份保留 7 份

        /// <summary>
        /// 上传数据库与日志，返回上传成功的文件数
        /// </summary>
        public int UpLoadDBLogALL()
        {
            return UpLoadDataBase() + UpLoadLogFile();
        }

        /// <summary>
        /// 备份数据库后上传备份，成功返回 1
        /// </summary>
        public int UpLoadDataBase()
        {
            string file = Backup();
            return file != "" && UpFile("/sys/uploadDataBase.do", file, "db", "上传数据库") ? 1 : 0;
        }

        /// <summary>
        /// 上传最近几天的日志文件，返回上传成功的文件数
        /// </summary>
        public int UpLoadLogFile()
        {
            int count = 0;
            foreach (FileInfo file in LogFiles().Where(a => a.Length > 0 && a.LastWriteTime >= DateTime.Today.AddDays(1 - UpLogDays)).ToList())
            {
                if (UpFile("/sys/uploadLogFile.do", file.FullName, Path.GetFileName(file.DirectoryName), "上传日志"))
                {
                    count++;
                }
            }
            return count;
        }

        public void AutoDeleteLogFile()
        {
            foreach (FileInfo file in LogFiles().Where(a => a.LastWriteTime < DateTime.Today.AddDays(-KeepLogDays)))
            {
                DeleteFile(file.FullName);
            }
        }

        public void BackupDB()
        {
            Backup();
        }

        /// <summary>
        /// 更新包目录只留最新的一个
        /// </summary>
        public void AutoDeleteHistoryPackage()
        {
            if (!Directory.Exists(PackagePath))
            {
                return;
            }
            foreach (FileInfo file in new DirectoryInfo(PackagePath).GetFiles().OrderByDescending(a => a.LastWriteTime).Skip(1))
            {
                DeleteFile(file.FullName);
            }
        }

        /// <summary>
        /// 删除保留天数以前的电子秤下发记录（t_bi_elec_download）
        /// </summary>
        public void AutoDeleteElecDownLog()
        {
            DbHelper.ExecuteSql("delete from t_bi_elec_download where timescale < @time", new[] { new SQLiteParameter("@time", DateTime.Today.AddDays(-KeepLogDays)) });
        }

        /// <summary>
        /// 复制数据库到备份目录（CGFS_时间.db3），只留最近几份；返回备份文件，失败返回空串
        /// </summary>
        private string Backup()
        {
            try
            {
                Directory.CreateDirectory(BackupPath);
                string file = Path.Combine(BackupPath, "CGFS_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".db3");
                File.Copy(DataBaseFile, file, true);
                foreach (FileInfo old in new DirectoryInfo(BackupPath).GetFiles("CGFS_*.db3").OrderByDescending(a => a.Name).Skip(KeepBackupCount))
                {
                    DeleteFile(old.FullName);
                }
                return file;
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("备份数据库失败：" + ex.Message);
                return "";
            }
        }

        private static List<FileInfo> LogFiles()
        {
            List<FileInfo> files = new List<FileInfo>();
            foreach (string dir in new[] { LogPath, Path.Combine(LogPath, "Elec"), Path.Combine(LogPath, "Error") })
            {
                if (Directory.Exists(dir))
                {
                    files.AddRange(new DirectoryInfo(dir).GetFiles("*.log"));
                }
            }
            return files;
        }

        private static bool UpFile(string path, string file, string type, string text)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add("filetype", type);
            data.Add("filename", Path.GetFileName(file));
            string ret = ClientSynBusiness.ZMUploadFileLoading(Constants.SERVER_URL + path, file, data, text + " " + Path.GetFileName(file));
            if (string.IsNullOrWhiteSpace(ret) || !ClientSynBusiness.isSuccess((JObject)JsonConvert.DeserializeObject(ret, ClientSynBusiness.JsonSeriSetting)))
            {
                Log4NetService.NotesToFile(text + "失败：" + ret);
                return false;
            }
            return true;
        }

        private static void DeleteFile(string file)
        {
            try
            {
                File.Delete(file);
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("删除文件[" + file + "]失败：" + ex.Message);
            }
        }

        /// <summary>
        /// 上传微信电子小票图片，返回云端图片地址；失败返回空串
        /// </summary>
        public string UpWechatTicketImage(string fileName, t_sale_payway_Model wechatPay)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add("saleid", wechatPay == null ? "" : wechatPay.saleid);
            data.Add("wxtrade", wechatPay == null ? "" : wechatPay.wxtrade);
            data.Add("wxclientid", wechatPay == null ? "" : wechatPay.wxclientid);
            string ret = ClientSynBusiness.ZMUploadFileLoading(Constants.SERVER_URL + "/sale/upWechatTicketImage.do", fileName, data, "上传电子小票");
            if (string.IsNullOrWhiteSpace(ret))
            {
                return "";
            }
            JObject jo = (JObject)JsonConvert.DeserializeObject(ret, ClientSynBusiness.JsonSeriSetting);
            if (!ClientSynBusiness.isSuccess(jo) || jo["data"] == null)
            {
                Log4NetService.NotesToFile("上传电子小票失败：" + ret);
                return "";
            }
            return jo["data"].ToString();
        }
    }
}
