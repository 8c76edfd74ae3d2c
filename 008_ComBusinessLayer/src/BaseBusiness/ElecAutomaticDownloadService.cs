/*
 * Writes rows to and reads rows from the t_bi_elec_download table through DbHelper.
 * AddElecDownload inserts one row per model. GetElecDownloadList returns the rows whose timescale
 * falls within a date range, optionally narrowed to a single state.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 新增下传记录
    /// </summary>
    public class ElecAutomaticDownloadService : IElecAutomaticDownloadService
    {
        /// <summary>
        /// 新增下传记录
        /// </summary>
        /// <param name="t_Bi_Elec_Download_Models"></param>
        /// <returns></returns>
        public bool AddElecDownload(List<t_bi_elec_download_Model> t_Bi_Elec_Download_Models)
        {
            // Rows are inserted one at a time with no transaction. An exception partway through
            // leaves the earlier rows stored while the method returns false. An empty list returns
            // true without touching the database.
            try
            {
                foreach (var t_Bi_Elec_Download_Model in t_Bi_Elec_Download_Models)
                {
                    string SQL = "insert into t_bi_elec_download (shopname,sid,spid,timescale,state,remark) values(@shopname,@sid,@spid,@timescale,@state,@remark)";
                    object obj = new
                    {
                        shopname = t_Bi_Elec_Download_Model.shopname,
                        sid = t_Bi_Elec_Download_Model.sid,
                        spid = t_Bi_Elec_Download_Model.spid,
                        timescale = t_Bi_Elec_Download_Model.timescale,
                        state = t_Bi_Elec_Download_Model.state,
                        remark = t_Bi_Elec_Download_Model.remark
                    };
                    // The result is not used; an insert gives no row, so ExecuteScalar returns null.
                    string InsertKey = Convert.ToString(DbHelper.ExecuteScalar(SQL, obj));
                }
                return true;
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("添加下传记录出错" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 查询下传记录
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public List<t_bi_elec_download_Model> GetElecDownloadList(DateTime startDate,DateTime endDate, int state)
        {
            // Both bounds are inclusive and are formatted to the second as yyyy-MM-dd HH:mm:ss, so
            // the time of day in startDate and endDate counts.
            string SQL = string.Format("select *from t_bi_elec_download where timescale>=datetime('"+ startDate.ToString("yyyy-MM-dd HH:mm:ss") + "') and timescale<=datetime('" + endDate.ToString("yyyy-MM-dd HH:mm:ss") + "')");
            // A state of -1 means no state filter. Any other value is appended as an equality test
            // on state.
            if (state != -1)
            {
                 SQL += " and  state="+state;
            }
            return DbHelper.ExecuteList<t_bi_elec_download_Model>(SQL);
        }


       
    }
}
