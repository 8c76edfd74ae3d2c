/*
 * Records failed online requests in the SQLite table t_online_exception, one row per type and
 * query id within the store scope read from CommBusiness.systemParam. AddException first asks
 * CheckExists whether a matching row exists. It then copies its arguments into instance fields,
 * and GetRemark builds a readable remark from those fields before InsertException writes the row
 * and the event is logged. The other methods count, list and delete rows by type, or by type and
 * query id, and each string placed into their SQL text passes through EscapeSql first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SeviceLayer;
using System.Data.SQLite;
using Models.DBModels;
using ComBusinessLayer.IBaseBusiness;
using SeviceLayer.DbService;
using Newtonsoft.Json;

namespace ComBusinessLayer.BaseBusiness
{
    public class OnLineExceptionBusiness : IOnLineExceptionBusiness
    {
        /// <summary>
        /// GetRemark and GetMemberAddMoneyRemark read these fields. AddException sets them before
        /// building the remark, so they hold the last request that was actually recorded.
        /// </summary>
        private string _parameters { get; set; }
        private string _type { get; set; }
        
        private string queryid { get; set; }

        /// <summary>
        /// 增加异常请求记录
        /// </summary>
        public void AddException(string type, string url, string parameters, string queryid)
        {
            // A type and query id pair that already exists is dropped silently. Nothing is
            // inserted or logged, and the instance fields keep their earlier values.
            if (CheckExists(type,queryid) == true)
            {
                return;
            }

            _type = type;
            _parameters = parameters;
            t_online_exception_Model model = new t_online_exception_Model();
            model.spid = CommBusiness.GetSPID();
            model.sid = CommBusiness.GetSID();
            model.type = type;
            model.url = url;
            model.parameters = parameters;
            model.queryid = queryid;
            model.status = 1;
            model.createtime = CommBusiness.GetDateTimeNow();
            model.operid = CommBusiness.systemParam.SysUserModel.userid;
            model.opername = CommBusiness.systemParam.SysUserModel.name;
            // This must run after the field assignments above, because GetRemark reads _type and
            // _parameters rather than this method's arguments.
            model.remark = GetRemark();
            InsertException(model);
            Log4NetService.NotesToFile("增加异常请求记录, url=" + url + ", parameters=" + parameters + ", queryid=" + queryid);
        }

        /// <summary>
        /// 插入
        /// </summary>
        public bool InsertException(t_online_exception_Model model)
        {
            string sql = @"insert into t_online_exception 
                            (spid,sid ,type,url,parameters,queryid,querytime,status,operid,opername,createtime,remark)
                            values(@spid,@sid ,@type,@url,@parameters,@queryid,@querytime,@status,@operid,@opername,@createtime,@remark)";
            SQLiteParameter[] paramList = new SQLiteParameter[]{
                new SQLiteParameter("@spid",model.spid),
                new SQLiteParameter("@sid", model.sid),
                new SQLiteParameter("@type", model.type),
                new SQLiteParameter("@url", model.url),
                new SQLiteParameter("@parameters", model.parameters),
                new SQLiteParameter("@queryid", model.queryid),
                new SQLiteParameter("@querytime", model.querytime),
                new SQLiteParameter("@status", model.status),
                new SQLiteParameter("@createtime", model.createtime),
                new SQLiteParameter("@operid", model.operid),
                new SQLiteParameter("@opername", model.opername),
                new SQLiteParameter("@remark", model.remark)};
            return DbHelper.ExecuteSql(sql, paramList);
        }

        /// <summary>
        /// 检查是否已存在异常记录
        /// </summary>
        public bool CheckExists(string type,string queryid)
        {
            object obj = DbHelper.ExecuteScalar(string.Format("select Count(1) from t_online_exception where spid = {0} and sid = {1} and type = '{2}' and queryid='{3}'",
                CommBusiness.systemParam.spid, CommBusiness.systemParam.sid, EscapeSql(type), EscapeSql(queryid)));
            // A null scalar counts as zero, so any count above zero, such as 2, means at least one
            // matching row exists.
            int cmdresult = obj == null ? 0 : Convert.ToInt32(obj);
            if (cmdresult <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Counts like CheckExists, but over the type alone. It returns true when any row of that
        /// type exists in the current scope.
        /// </summary>
        public bool CheckException(string type)
        {

            object obj = DbHelper.ExecuteScalar(string.Format("select Count(1) from t_online_exception where spid = {0} and sid = {1} and type = '{2}' ",
                CommBusiness.systemParam.spid, CommBusiness.systemParam.sid, EscapeSql(type)));
            int cmdresult = obj == null ? 0 : Convert.ToInt32(obj);
            if (cmdresult <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 获取异常请求记录
        /// </summary>
        public List<t_online_exception_Model> GetExceptionList(string type)
        {
            return DbHelper.ExecuteList<t_online_exception_Model>(string.Format("select * from t_online_exception where spid = {0} and sid = {1} and type = '{2}' ",
                CommBusiness.systemParam.spid, CommBusiness.systemParam.sid, EscapeSql(type)));
        }

        /// <summary>
        /// 删除异常记录
        /// </summary>
        public void DeleteException(string type, string queryid)
        {
            // Removes every row in the current scope that matches both type and query id. The list
            // this call returns is discarded.
            DbHelper.ExecuteList<t_online_exception_Model>(string.Format("delete from t_online_exception where spid = {0} and sid = {1} and type = '{2}' and queryid='{3}' ",
                CommBusiness.systemParam.spid, CommBusiness.systemParam.sid, EscapeSql(type), EscapeSql(queryid)));
        }

        /// <summary>
        /// Only the MemberAddMoney type gets a remark. Any other type, or a null _type before any
        /// request has been recorded, gives an empty string.
        /// </summary>
        public string GetRemark()
        {
            if (_type == "MemberAddMoney")
            {
                return GetMemberAddMoneyRemark();
            }

            return "";
        }

        /// <summary>
        /// 会员充值
        /// </summary>
        private string GetMemberAddMoneyRemark()
        {
            string remark = "";
            try
            {
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                // Expects _parameters to be a flat JSON object of string values. If parsing or
                // reading throws, the catch below logs it and the method returns an empty remark.
                parameters = JsonConvert.DeserializeObject<Dictionary<string, string>>(_parameters);
                string vipno = "";
                // A missing key leaves the out value null, which string.Format renders as empty.
                // For example, {"vipno":"A1","payamt":"50"} yields member [A1], amount [50] and an
                // empty currency.
                parameters.TryGetValue("vipno", out vipno);
                string payamt = "";
                parameters.TryGetValue("payamt", out payamt);
                string payname = "";
                parameters.TryGetValue("payname", out payname);

                return string.Format("充值异常：会员[{0}]，金额[{1}]，币种[{2}]", vipno, payamt, payname);
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("OnLineExceptionBusiness.GetMemberAddMoneyRemark异常:" + ex.ToString());
            }

            return remark;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays inside its quoted SQL literal, so ab'c
            // becomes ab''c. A null value is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
