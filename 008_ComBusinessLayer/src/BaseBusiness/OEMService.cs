using System;
using System.Data;
using SeviceLayer;
using SeviceLayer.DbService;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 贴牌信息：取 t_oem 中未删除（del 不为 1）的最新一条；没有记录时 OEMID 为 0
    /// </summary>
    public static class OEMService
    {
        private static bool loaded = false;
        private static int oemID = 0;
        private static string copyRight = "";
        private static string logoPic = "";

        public static int OEMID
        {
            get { Load(); return oemID; }
        }

        /// <summary>
        /// 版权文字（content）
        /// </summary>
        public static string CopyRight
        {
            get { Load(); return copyRight; }
        }

        /// <summary>
        /// 标志图片路径（prefix）
        /// </summary>
        public static string LogoPic
        {
            get { Load(); return logoPic; }
        }

        private static void Load()
        {
            if (loaded)
            {
                return;
            }
            loaded = true;
            try
            {
                if (!DbHelper.TableExist("t_oem"))
                {
                    return;
                }
                DataTable dt = DbHelper.ExecuteDataTable("select id, prefix, content from t_oem where ifnull(del,0) <> 1 order by id desc limit 1");
                if (dt != null && dt.Rows.Count > 0)
                {
                    oemID = Convert.ToInt32(dt.Rows[0]["id"]);
                    logoPic = Convert.ToString(dt.Rows[0]["prefix"]);
                    copyRight = Convert.ToString(dt.Rows[0]["content"]);
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("读取贴牌信息失败：" + ex.Message);
            }
        }
    }
}
