/*
 * Stores half-day draw records in the SQLite table t_halfdraw_flow and handles their upload flag.
 * InsertGetMoneyRec writes a row with the caller's upflag. GetUploadHalfDraw reads the current
 * sid's rows whose flag is still 0. UpdateHalfDrawUpflag then sets the flag to 1 for the ids it is
 * given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Models;
using System.Data.SQLite;
using Models.DBModels;
using ComBusinessLayer.IBaseBusiness;
using SeviceLayer.DbService;


namespace ComBusinessLayer.BaseBusiness
{
    public class TurnWorkBusiness : ITurnWorkBusiness
    {/// <summary>
        /// 生成半日交易账记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int InsertGetMoneyRec( t_halfdraw_flow_Model model)
        {
            // The insert and the rowid query run as one batch, so ExecuteScalar gets the new row's
            // id; the select yields one identical value per table row, and the first is taken.
            string sql = "insert into t_halfdraw_flow ( spid,sid,machno,operid,opername,amt,createtime,cashid,cashname,memo,upflag)"
                        + " values ( @spid,@sid,@machno,@operid,@opername,@amt,@createtime,@cashid,@cashname,@memo,@upflag);select last_insert_rowid() from t_halfdraw_flow;";
                object result = DbHelper.ExecuteScalar(sql, new { spid = model.spid, sid = model.sid, machno = model.machno, operid = model.operid, opername = model.opername, amt = model.amt,
                    createtime = model.createtime, cashid = model.cashid, cashname = model.cashname, memo = model.memo, upflag = model.upflag });
                return int.Parse(result.ToString());
        }
        
        /// <summary>
        /// 获取要上传的 半日交易账数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public List<T> GetUploadHalfDraw<T>()
        {
            // The sid is written into the SQL text, so only this sid's rows that have not been
            // uploaded are returned.
            return DbHelper.ExecuteList<T>($"select * from t_halfdraw_flow where sid = {CommBusiness.GetSID()} and upflag = 0");
        }

        /// <summary>
        /// 更新上传标识
        /// </summary>
        /// <param name="list"></param>
        public void UpdateHalfDrawUpflag(string list)
        {
            List<string> ids = new List<string>();
            // A null list is treated as empty. Items may be quoted: " '12', 7,x" yields 12 and 7,
            // and x is dropped.
            foreach (string item in (list ?? string.Empty).Split(','))
            {
                long id;
                // Only items that parse as long are kept, so the IN list holds nothing but
                // re-formatted numbers.
                if (long.TryParse(item.Trim(' ', '\''), out id))
                {
                    ids.Add(id.ToString());
                }
            }
            DbHelper.ExecuteSql($"update t_halfdraw_flow set upflag = 1 where id in ({string.Join(",", ids)}) ");
        }



    }
}
