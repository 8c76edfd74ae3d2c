/*
 * Queries and updates user rows in the local sys_user table, and also reads one payment-way list
 * from t_bi_payway. Most lookups are scoped to the current store through
 * CommBusiness.systemParam.sid or GetSID and require status 1. They differ mainly in which role
 * flag or stopflag test they add, and string inputs pass through SqlSafe before being spliced into
 * the SQL. ChangePassWord and UpdateRFID first post the change to the server through
 * ClientSynBusiness. They write the local row only when the reply reports success, and return a
 * BusunessResult carrying the outcome and any message.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using System;
using SeviceLayer.DbService;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows;
using Newtonsoft.Json;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace ComBusinessLayer.BaseBusiness
{
    public class SysUserBusiness : ISysUserBusiness
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlSafe(string value)
        {
            // Each ' becomes '' so the value stays a single literal; null passes through and ends
            // up as an empty literal once concatenated.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 销售员业务
        /// <summary>
        /// 查询销售员列表
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<sys_user_Model> GetSalesClerklist()
        {

           // Admits users whose sid is 0 as well as the current store's, and uses stopflag <> 1
           // rather than = 0, so any stopflag value other than 1 still counts as active.
           return   BaseSevice.ToObservableCollection(DbHelper.ExecuteList<sys_user_Model>("select * from sys_user where status = 1 and saleflag = '1' and stopflag <> 1 and (sid = 0 or sid="+CommBusiness.systemParam.sid+")"));
        }
        /// <summary>
        /// 查询收银员列表
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<sys_user_Model> GetCashierlistlist()
        {

            // Unlike the sales clerk list, only the current store's sid is accepted, so users with
            // sid 0 are left out.
            return BaseSevice.ToObservableCollection(DbHelper.ExecuteList<sys_user_Model>("select * from sys_user where status = 1 and cashflag = '1' and stopflag <> 1 and sid="+CommBusiness.systemParam.sid));

        }

        /// <summary>
        ///查询支付方式列表
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<t_payway_info_Model> GetPspayidlist()
        {

            // Filtered by spid rather than sid and sorted by isort, so the display order follows
            // that column.
            return BaseSevice.ToObservableCollection(DbHelper.ExecuteList<t_payway_info_Model>("select * from t_bi_payway where status =1 and spid="+CommBusiness.systemParam.spid+" order by isort"));

        }
         /// <summary>
        /// 根据查询条件查询sys_user表的model
        /// </summary>
        /// <param name="Condition"></param>
        /// <returns></returns>
        public sys_user_Model GetSysusermodelByCondition(string Condition)
        {
            // One escaped value is tested against code, name and mobile together, so a match on
            // any of the three columns returns the user, limited to the current store and status
            // 1.
            return DbHelper.ExecuteObject<sys_user_Model>("select * from sys_user where (code ='" + SqlSafe(Condition) + "' or name='" + SqlSafe(Condition) + "' or mobile='" + SqlSafe(Condition) + "') and status = 1 and sid="+CommBusiness.systemParam.sid);
        }
        #endregion

       
        /// <summary>
        /// 根据员工CODE查询sys_user表的model
        /// </summary>
        public sys_user_Model GetSysUserModelByCode(string Code)
        {
            return DbHelper.ExecuteObject<sys_user_Model>("select * from sys_user where code ='" + SqlSafe(Code) + "' and status = 1 and sid="+CommBusiness.systemParam.sid);
        }

        /// <summary>
        /// 根据手机号查询sys_user表的model
        /// </summary>
        public sys_user_Model GetSysUserByMobile(string mobile, int sid)
        {
            // The store comes from the caller instead of systemParam, so users of any sid can be
            // looked up.
            return DbHelper.ExecuteObject<sys_user_Model>("select * from sys_user where mobile ='" + SqlSafe(mobile) + "' and status = 1 and sid = " + sid);
        }

        /// <summary>
        /// 根据员工CODE和门店查询sys_user表的model
        /// </summary>
        public sys_user_Model GetSysUserByCode(string code, int sid)
        {
            return DbHelper.ExecuteObject<sys_user_Model>("select * from sys_user where code ='" + SqlSafe(code) + "' and status = 1 and sid = " + sid);
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        public BusunessResult ChangePassWord( string oldpwd, string newpwd)
        {
            // Both start as failure values, so an empty or whitespace reply leaves isSucc false
            // with an empty message.
            bool isSucc = false;
            string msg = string.Empty;
            try
            {
                //请求参数
                Dictionary<string, string> pairs = new Dictionary<string, string>();
                pairs.Add("oldpwd", oldpwd);
                pairs.Add("newpwd", newpwd);
                // The server is asked first; the local row is only touched after the reply has
                // been parsed and reported as successful.
                string retStr = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/sys/changepwd.do", pairs, 0);
                if (!string.IsNullOrWhiteSpace(retStr))
                {
                    // The reply must be a JSON object; any other JSON shape makes the cast throw,
                    // and the catch below turns that into the message.
                    JObject retJsonObj = (JObject)JsonConvert.DeserializeObject(retStr, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(retJsonObj))
                    {
                        isSucc = true;
                        // Stores the new password for the logged-in user from
                        // systemParam.SysUserModel, keeping the local table in step with the
                        // server's accepted change.
                        UpdatePwdByUserID(CommBusiness.systemParam.SysUserModel.userid, newpwd);
                    }
                    else
                    {
                        // The server's retmsg becomes the message; if that field is absent, the
                        // indexer yields null, ToString throws, and the catch below supplies the
                        // exception text instead.
                        msg = retJsonObj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Network, parsing and local update errors all land here: msg takes the exception
                // text while isSucc keeps whatever value it had already reached.
                msg = ex.Message;
            }
            return new BusunessResult(isSucc, msg);
        }

        /// <summary>
        /// 查询业务员列表
        /// </summary>
        public ObservableCollection<sys_user_Model> GetSalesManList(bool withempty = false)
        {
            string sql = "select * from sys_user where stopflag = 0 and status = 1 and (sid = 0 or sid = " + CommBusiness.systemParam.sid + ")";
            // Without withempty the query result is returned directly; with it, a blank
            // sys_user_Model is appended as the last item, so the count is one more than the
            // matching rows.
            if (!withempty) return BaseSevice.ToObservableCollection(DbHelper.ExecuteList<sys_user_Model>(sql));
            else {
                ObservableCollection<sys_user_Model> results = BaseSevice.ToObservableCollection(DbHelper.ExecuteList<sys_user_Model>(sql));
                results.Add(new sys_user_Model());
                return results;
            }
            
        }

        /// <summary>
        /// 根据员工CODE查询sys_user表的model
        /// </summary>
        public sys_user_Model GetSysUserModelByCodeRFID(string Code)
        {
            // {0} appears twice, so the same escaped input is compared with both code and rfid;
            // unlike GetSysUserModelByCode, stopflag must be 0 here.
            return DbHelper.ExecuteObject<sys_user_Model>(string.Format("select * from sys_user where (code ='{0}' or rfid = '{0}') and stopflag = 0 and status = 1 and sid={1}", SqlSafe(Code),CommBusiness.GetSID()));
        }
        /// <summary>
        /// 更新登陆密码
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="pwd"></param>
        public void UpdatePwdByUserID(string userid, string pwd)
        {
            // Writes pwd exactly as given after quote doubling; there is no sid filter, so every
            // row with that userid is updated.
            DbHelper.ExecuteSql(string.Format("update sys_user set pwd= '{0}' where userid = '{1}'", SqlSafe(pwd), SqlSafe(userid)));
        }

        /// <summary>
        /// 根据手机号查询收银员
        /// </summary>
        public sys_user_Model GetSysCashUserByMobile(string mobile, int sid)
        {
            // Same as GetSysUserByMobile plus cashflag = 1, so only users flagged as cashiers
            // match.
            return DbHelper.ExecuteObject<sys_user_Model>("select * from sys_user where mobile ='" + SqlSafe(mobile) + "' and status = 1 and cashflag = 1 and sid = " + sid);
        }
        /// <summary>
        /// 根据员工CODE查询收银员
        /// </summary>
        public sys_user_Model GetSysCashUserByCode(string code, int sid)
        {
            return DbHelper.ExecuteObject<sys_user_Model>("select * from sys_user where code ='" + SqlSafe(code) + "' and status = 1 and cashflag = 1 and sid = " + sid);
        }

        
        public ObservableCollection<sys_user_Model> GetUserList()
        {
            // All active users of the current store, with the same stopflag <> 1 test as the other
            // list queries.
            return BaseSevice.ToObservableCollection(DbHelper.ExecuteList<sys_user_Model>("select * from sys_user where status = 1 and stopflag <> 1 and sid="+CommBusiness.systemParam.sid));
        }
        /// <summary>
        /// 查询员工带全部
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<sys_user_Model> GetUserListWithAll()
        {
            ObservableCollection<sys_user_Model> userList = new ObservableCollection<sys_user_Model>();
            userList = BaseSevice.ToObservableCollection(DbHelper.ExecuteList<sys_user_Model>("select * from sys_user where status = 1 and stopflag <> 1 and sid="+CommBusiness.systemParam.sid));
            if (userList != null)
            {
                // The entry with userid "0" and name 全部 is appended after the real users, so it
                // always appears last; it is skipped only when the conversion returns null.
                userList.Add(new sys_user_Model() { userid = "0", name = "全部" });
            }
            return userList;
        }

         /// <summary>
        /// 根据员工ID查询sys_user表的model
        /// </summary>
        public sys_user_Model GetSysUserModelByID(string userid)
        {
            // No sid filter: the userid alone selects the user in any store, provided stopflag is
            // 0 and status is 1.
            return DbHelper.ExecuteObject<sys_user_Model>(string.Format("select * from sys_user where userid = '{0}' and stopflag = 0 and status = 1 ", SqlSafe(userid)));
        }
        
         /// <summary>
        /// 根据员工RFID查询sys_user表的model
        /// </summary>
        public sys_user_Model GetSysUserModelByRFID(string Code)
        {
            return DbHelper.ExecuteObject<sys_user_Model>(string.Format("select * from sys_user where sid={0} and stopflag = 0 and rfid = '{1}' and status = 1 ",CommBusiness.GetSID(), SqlSafe(Code)));
        }
        
        /// <summary>
        /// 查询本门店的rfid 统计
        /// </summary>
        public int RFIDUserCount()
        {
            // rfid <> '' also excludes rows whose rfid is NULL, because a comparison with NULL is
            // never true; a null scalar maps to 0, and any other value goes through
            // Convert.ToInt32.
            object obj = DbHelper.ExecuteScalar(string.Format("select count(1) from sys_user where sid={0} and stopflag = 0 and rfid <> '' and status = 1 ", CommBusiness.GetSID()));
            if (obj != null)
            {
                return Convert.ToInt32(obj);
            }
            else
            {
                return 0;
            }
            
        }
        
        /// <summary>
        /// Local-only write that UpdateRFID calls after the server accepts the change; like
        /// UpdatePwdByUserID it has no sid filter.
        /// </summary>
        public void UpdateRFIDByUserID(string userid, string rfid)
        {
            DbHelper.ExecuteSql(string.Format("update sys_user set rfid= '{0}' where userid = '{1}'", SqlSafe(rfid), SqlSafe(userid)));
        }

        /// <summary>
        /// Follows the same sequence as ChangePassWord: it posts userid and rfid to the server, and
        /// runs UpdateRFIDByUserID only on a successful reply, with the same message and exception
        /// handling.
        /// </summary>
        public BusunessResult UpdateRFID(string userid, string rfid)
        {
            bool isSucc = false;
            string msg = string.Empty;
            try
            {
                //请求参数
                Dictionary<string, string> pairs = new Dictionary<string, string>();
                pairs.Add("userid", userid);
                pairs.Add("rfid", rfid);
                string retStr = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/sys/updateRfid.do", pairs, 0);
                if (!string.IsNullOrWhiteSpace(retStr))
                {
                    JObject retJsonObj = (JObject)JsonConvert.DeserializeObject(retStr, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(retJsonObj))
                    {
                        isSucc = true;
                        UpdateRFIDByUserID(userid, rfid);
                    }
                    else
                    {
                        msg = retJsonObj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            return new BusunessResult(isSucc, msg);
        }

        /// <summary>
        /// 根据员工ID查询销售员
        /// </summary>
        public sys_user_Model GetSalesUserModelByID(string userid)
        {
            // Requires saleflag '1', as GetSalesClerklist does, but has no sid filter and no
            // status 1 store scope beyond the userid itself.
            return DbHelper.ExecuteObject<sys_user_Model>(string.Format("select * from sys_user where userid = '{0}' and stopflag <> 1 and saleflag = '1' and status = 1 ", SqlSafe(userid)));
        }
    }
}
