/*
 * Reads the t_download_queue_info table for the current sid and spid from
 * CommBusiness.systemParam. Each method builds a SQL string and returns DbHelper's list of models.
 * QueryAllDownLoadQueue searches by date, status and text. The other two return rows whose
 * sendstatus is not 1, oldest operatetime first, and one of them stops at 100 rows.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ComBusinessLayer.BaseBusiness
{
    public class ElecDownDBBusiness : IElecDownDBBusiness
    {
        /// <summary>
        ///  获取所有下传记录
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="status"></param>
        /// <param name="sSearchStr"></param>
        /// <returns></returns>
        public List<t_download_queue_info_Model> QueryAllDownLoadQueue(DateTime startDate, DateTime endDate, int status, string sSearchStr)
        {
            // Dates are widened to whole days, running from 00:00:01 on startDate to 23:59:59 on
            // endDate. They are compared as quoted text against operatetime.
            string sqlStr = string.Format("select * from t_download_queue_info where sid={0} and spid={1} and operatetime >= '{2}' and operatetime <= '{3}'", CommBusiness.systemParam.sid.ToString(), CommBusiness.systemParam.spid.ToString(), startDate.ToString("yyyy-MM-dd 00:00:01"), endDate.ToString("yyyy-MM-dd 23:59:59"));
            // A status of 99 turns off the sendStatus filter. Any other value is matched exactly.
            if (status != 99)
            {
                sqlStr += " and sendStatus = " + status;
            }
            if (!string.IsNullOrWhiteSpace(sSearchStr))
            {
                // Single quotes are doubled so the text stays inside the SQL literal; for example,
                // a'b becomes a''b. The same text is matched anywhere within barcode, name or
                // code.
                string safeSearch = sSearchStr.Replace("'", "''");
                sqlStr += " and ( barcode like '%" + safeSearch + "%' or name like '%" + safeSearch + "%' or code like '%" + safeSearch + "%' )";
            }
            return DbHelper.ExecuteList<t_download_queue_info_Model>(sqlStr);
        }

        /// <summary>
        /// 获取下传队列
        /// </summary>
        /// <returns></returns>
        public List<t_download_queue_info_Model> QuerySendDownLoadQueueByLimit()
        {
            // This returns the same rows as QuerySendDownLoadQueue but stops at the first 100 by
            // operatetime, so a caller gets at most 100 pending rows per call.
            var sqlStr = string.Format("select * from t_download_queue_info where sid={0} and spid={1} and (sendstatus <> 1) order by operatetime limit 100 ", CommBusiness.systemParam.sid.ToString(), CommBusiness.systemParam.spid.ToString());
            return DbHelper.ExecuteList<t_download_queue_info_Model>(sqlStr);
        }
        /// <summary>
        ///  获取队列
        /// </summary>
        /// <returns></returns>
        public List<t_download_queue_info_Model> QuerySendDownLoadQueue()
        {
            // This query has no row cap, so every row not marked 1 for this sid and spid is loaded
            // at once.
            var sqlStr = string.Format("select * from t_download_queue_info where sid={0} and spid={1} and (sendstatus <> 1) order by operatetime ", CommBusiness.systemParam.sid.ToString(), CommBusiness.systemParam.spid.ToString());
            return DbHelper.ExecuteList<t_download_queue_info_Model>(sqlStr);
        }

    }
}
