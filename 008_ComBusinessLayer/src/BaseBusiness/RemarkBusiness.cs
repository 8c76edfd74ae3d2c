/*
 * Keeps reusable remark texts, grouped by EnumRemarkType, in the local SQLite table
 * t_bi_remark_info, scoped to the current spid and sid. Saving checks for an active duplicate
 * first and only then inserts a row with status 1 stamped with the current user and time. Listing
 * returns active rows, meaning status above 0, and deleting sets a row's status to 0. A deleted
 * remark can therefore be saved again.
 */
using System.Collections.Generic;
using System.Linq;
using Models.DBModels;
using System.Data.SQLite;
using System;

namespace ComBusinessLayer.BaseBusiness
{
    public class RemarkBusiness : IBaseBusiness.IRemarkBusiness
    {
        public void SaveRemark(EnumRemarkType type, String value)
        { 
            //检查重复
            if (CheckExists(type, value))
            {
                // An identical active remark of the same type already exists, so nothing is
                // inserted.
                return;
            }

            t_bi_remark_info_Model model = new t_bi_remark_info_Model();
            model.spid = CommBusiness.GetSPID();
            model.sid = CommBusiness.GetSID();
            model.type = (int)type;
            // The stored value is trimmed; a null value throws here once the duplicate check has
            // passed.
            model.value = value.Trim();
            model.status = 1;
            model.createtime = CommBusiness.GetDateTimeNow();
            // CommBusiness.systemParam.SysUserModel must be set before saving, or this line
            // throws.
            model.createid = CommBusiness.systemParam.SysUserModel.userid;
            model.createname = CommBusiness.systemParam.SysUserModel.name;
            
            InsertRemark(model);
        }

        private bool InsertRemark(t_bi_remark_info_Model model)
        {
            var sqlString = "insert into t_bi_remark_info (spid,sid ,type,value,status,createid,createname,createtime) values (@spid,@sid ,@type,@value,@status,@createid,@createname,@createtime)";
            SQLiteParameter[] parameters = {
                                new SQLiteParameter("@spid", model.spid),
                                new SQLiteParameter("@sid",model.sid),
                                new SQLiteParameter("@type",model.type),
                                new SQLiteParameter("@value",model.value),
                                new SQLiteParameter("@status",model.status),
                                new SQLiteParameter("@createtime",model.createtime),
                                new SQLiteParameter("@createid",model.createid),
                                new SQLiteParameter("@createname",model.createname)
                                };
            // Returns the DbHelper result, which SaveRemark discards.
            return SeviceLayer.DbService.DbHelper.ExecuteSql(sqlString, parameters);
        }

        private bool CheckExists(EnumRemarkType type, String value)
        {
            // Doubling single quotes keeps the value inside the SQL literal, for example it's
            // becomes it''s.
            string safeValue = value == null ? null : value.Replace("'", "''");
            string strSql = string.Format("select Count(1) from t_bi_remark_info where spid = {0} and sid = {1} and type = {2} and value='{3}' and status > 0 ", CommBusiness.systemParam.spid, CommBusiness.systemParam.sid, (int)type, safeValue);
            object obj = SeviceLayer.DbService.DbHelper.ExecuteScalar(strSql);
            // A null scalar counts as 0, so the value is treated as absent.
            if ((obj == null ? 0 : Convert.ToInt32(obj)) > 0)
            {
                return true;
            }
            return false;
        }

        public List<t_bi_remark_info_Model> GetRemarkList(EnumRemarkType type)
        {
            string strSql = string.Format("select * from t_bi_remark_info where spid = {0} and sid = {1} and type = {2} and status > 0 ", CommBusiness.systemParam.spid, CommBusiness.systemParam.sid, (int)type);
            return SeviceLayer.DbService.DbHelper.ExecuteList<t_bi_remark_info_Model>(strSql);
        }

        public void DeleteRemark(t_bi_remark_info_Model model)
        {
            // Soft delete: the row stays in the table but drops out of every status > 0 query.
            string strSql = string.Format("update t_bi_remark_info set status = 0 where id = {0} ", model.id);
            SeviceLayer.DbService.DbHelper.ExecuteList<t_online_exception_Model>(strSql);
        }
    }
}
