/*
 * Lists sys_ps_user rows for one area id within the current spid and sid, keeping stopflag 0 and
 * status 1, with the area id's quotes doubled inline.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer.DbService;
using System;
using System.Collections.ObjectModel;

namespace ComBusinessLayer.BaseBusiness
{
    public class SysPSUserBusiness : ISysPSUserBusiness
    {
		
		public ObservableCollection<sys_ps_user_Model> GetAreaPSUserList(string areaid)
		{
		    return BaseSevice.ToObservableCollection(DbHelper.ExecuteList<sys_ps_user_Model>(string.Format("select * from sys_ps_user where spid = {0} and sid = {1} and areaid = '{2}' and stopflag = 0 and status = 1 ",CommBusiness.GetSPID(), CommBusiness.GetSID(),areaid == null ? null : areaid.Replace("'", "''"))));
			
		}

    }
}
