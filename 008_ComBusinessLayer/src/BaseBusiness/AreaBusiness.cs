/*
 * Loads the active areas, those with status 1, for the current SPID from sys_area.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer.DbService;
using System.Collections.Generic;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 地区业务
    /// </summary>
    public class AreaBusiness : IAreaBusiness
    {
        /// <summary>
        /// 获取地区列表
        /// </summary>
        /// <returns></returns>
        public List<T> QueryAreaList<T>()
        {
            List<T> list = new List<T>();
            List<T> localList = DbHelper.ExecuteList<T>(string.Format("SELECT * FROM sys_area WHERE status = 1 and spid = {0}", CommBusiness.GetSPID()));
            // A null or empty query result leaves the fresh empty list in place, so callers always
            // get a non-null list.
            if (localList != null && localList.Count > 0)
            {
                list = localList;
            }
            return list;
        }
    }
}
