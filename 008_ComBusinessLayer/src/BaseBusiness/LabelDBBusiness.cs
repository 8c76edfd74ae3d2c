/*
 * Builds SQL text over t_label_queue_info and t_labelchange_info and runs it through DbHelper,
 * scoped to the sid and spid in systemParam. When OnlyCtrlElecProduct is "1", every queue query is
 * narrowed to pricetype 2 or 3. The display queries filter by an operatetime date range, an
 * optional sendStatus and a text search. The send queries take rows whose sendstatus is not 1,
 * oldest operatetime first, with or without a row limit. UpdatePromotionInfo clears expired
 * promotions and sets sendstatus 2, which puts those rows back into the send queries.
 */
using static ComBusinessLayer.BaseBusiness.CommBusiness;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ComBusinessLayer.BaseBusiness
{
    public class LabelDBBusiness : ILabelDBBusiness
    {
        /// <summary>
        /// 查询待同步队列信息
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="status"></param>
        /// <param name="sSearchStr"></param>
        /// <returns></returns>
        public List<t_label_queue_info_Model> QueryAllLabelQueue(DateTime startDate, DateTime endDate, int status, string sSearchStr)
        {
            string selSql = "";
            if (systemParam.OnlyCtrlElecProduct == "1")
            {
                // Rows must have status above 0 and itemstatus 0; the range runs from 00:00:01 of
                // the start day to 23:59:59 of the end day, so a row stamped at exactly 00:00:00
                // on the start day is left out.
                selSql = string.Format(@"select * from t_label_queue_info where sid={0} and spid={1} and status > 0 and (pricetype = 2 or pricetype = 3) and itemstatus = 0 and operatetime >= '{2}' and operatetime <= '{3}'", systemParam.sid.ToString(), systemParam.spid.ToString(), startDate.ToString("yyyy-MM-dd 00:00:01"), endDate.ToString("yyyy-MM-dd 23:59:59"));
            }
            else
            {
                selSql = string.Format(@"select * from t_label_queue_info where sid={0} and spid={1} and status > 0 and itemstatus = 0 and operatetime >= '{2}' and operatetime <= '{3}'", systemParam.sid.ToString(), systemParam.spid.ToString(), startDate.ToString("yyyy-MM-dd 00:00:01"), endDate.ToString("yyyy-MM-dd 23:59:59"));
            }
            // 99 means no sendStatus filter; any other value must match exactly.
            if (status != 99)
            {
                selSql += " and sendStatus = " + status;
            }
            if (!string.IsNullOrWhiteSpace(sSearchStr))
            {
                // Doubling single quotes keeps the text inside the SQL literal; % and _ in the
                // text still act as LIKE wildcards across barcode, name and code.
                string safeSearch = sSearchStr.Replace("'", "''");
                selSql += " and ( barcode like '%" + safeSearch + "%' or name like '%" + safeSearch + "%' or code like '%" + safeSearch + "%' )";
            }
            return DbHelper.ExecuteList<t_label_queue_info_Model>(selSql);
        }


        /// <summary>
        /// 查询最新100条待同步队列信息
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="status"></param>
        /// <param name="sSearchStr"></param>
        /// <returns></returns>
        public List<t_label_queue_info_Model> QueryTop100LabelQueue(DateTime startDate, DateTime endDate, int status, string sSearchStr)
        {
            // Same filters as QueryAllLabelQueue.
            string selSql = "";
            if (systemParam.OnlyCtrlElecProduct == "1")
            {
                selSql = string.Format(@"select * from t_label_queue_info where sid={0} and spid={1} and status > 0 and (pricetype = 2 or pricetype = 3) and itemstatus = 0 and operatetime >= '{2}' and operatetime <= '{3}'", systemParam.sid.ToString(), systemParam.spid.ToString(), startDate.ToString("yyyy-MM-dd 00:00:01"), endDate.ToString("yyyy-MM-dd 23:59:59"));
            }
            else
            {
                selSql = string.Format(@"select * from t_label_queue_info where sid={0} and spid={1} and status > 0 and itemstatus = 0 and operatetime >= '{2}' and operatetime <= '{3}'", systemParam.sid.ToString(), systemParam.spid.ToString(), startDate.ToString("yyyy-MM-dd 00:00:01"), endDate.ToString("yyyy-MM-dd 23:59:59"));
            }
            if (status != 99)
            {
                selSql += " and sendStatus = " + status;
            }
            if (!string.IsNullOrWhiteSpace(sSearchStr))
            {
                string safeSearch = sSearchStr.Replace("'", "''");
                selSql += " and ( barcode like '%" + safeSearch + "%' or name like '%" + safeSearch + "%' or code like '%" + safeSearch + "%' )";
            }
            // Rows are filtered by operatetime but ordered by createtime, so this gives the 100
            // most recently created rows in the range.
            selSql += " order by createtime desc limit 100 ";
            return DbHelper.ExecuteList<t_label_queue_info_Model>(selSql);
        }

        /// <summary>
        /// 查询需要同步的队列信息，一次固定900记录(限量以防数据太大)
        /// </summary>
        /// <returns></returns>
        public List<t_label_queue_info_Model> QuerySendLabelQueue(int isumrec = 900)
        {
            // isumrec caps the batch, 900 by default; oldest operatetime comes first, so earlier
            // changes are sent before later ones.
            string selSql = "";
            if (systemParam.OnlyCtrlElecProduct == "1")
            {
                selSql = string.Format(@"select * from t_label_queue_info where sid={0} and spid={1} and (sendstatus <> 1) and (pricetype = 2 or pricetype = 3) and (status > 0) and (itemstatus = 0) order by operatetime limit {2} ", CommBusiness.systemParam.sid.ToString(), CommBusiness.systemParam.spid.ToString(), isumrec.ToString());
            }
            else
            {
                selSql = string.Format(@"select * from t_label_queue_info where sid={0} and spid={1} and (sendstatus <> 1) and (status > 0) and (itemstatus = 0) order by operatetime limit {2} ", CommBusiness.systemParam.sid.ToString(), CommBusiness.systemParam.spid.ToString(), isumrec.ToString());
            }
            return DbHelper.ExecuteList<t_label_queue_info_Model>(selSql);
        }


        /// <summary>
        /// 更新促销信息
        /// </summary>
        public void UpdatePromotionInfo()
        {

            // int.TryParse writes 0 on failure, wiping the initial 5; the clamp below restores it.
            // E.g. "abc" gives 0 then 5, "400" gives 390, "30" stays 30.
            int AutoInvalidPromotionDays = 5;
            int.TryParse(systemParam.AutoInvalidPromotionDays, out AutoInvalidPromotionDays);
            if (AutoInvalidPromotionDays < 5) { AutoInvalidPromotionDays = 5; }
            if (AutoInvalidPromotionDays > 390) { AutoInvalidPromotionDays = 390; }
            // Only rows operated within this many days before now are touched by the update.
            DateTime dtleast = System.DateTime.Now.AddDays(0 - AutoInvalidPromotionDays);

            // Matches active rows with sendstatus not 0 whose promotion has ended before now and
            // that still carry a non-default promotion time. It resets price and times to
            // defaults, writes the sell price with promotion 0 into updaterecinfo via ||
            // concatenation, and sets sendstatus 2 so they are queued again.
            string upsql = string.Format(@"update  t_label_queue_info set  updaterecinfo = '最新零售价为：' || cast(sellPrice as VARCHAR(20)) || ',最新促销价为：0', sendstatus = 2,  promotionprice = 0, promotionbegintime = '0001-01-01 00:00:00',promotionendtime = '0001-01-01 00:00:00'  where (promotionendtime < '{0}') and (sendstatus <> 0 and itemstatus = 0 and status > 0 )  and (promotionbegintime <> '0001-01-01 00:00:00' or promotionendtime <> '0001-01-01 00:00:00') and (operatetime > '{1}') ", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), dtleast.ToString("yyyy-MM-dd HH:mm:ss"));
            DbHelper.ExecuteSql(upsql);
        }


        /// <summary>
        /// 查询需要同步的队列信息全部数据
        /// </summary>
        /// <returns></returns>
        public List<t_label_queue_info_Model> QuerySendLabelQueueNoLimit()
        {
            // Same filters as QuerySendLabelQueue with no row limit, so every pending row is
            // loaded at once.
            string selSql = "";
            if (systemParam.OnlyCtrlElecProduct == "1")
            {
                selSql = string.Format(@"select * from t_label_queue_info where sid={0} and spid={1} and (sendstatus <> 1) and (pricetype = 2 or pricetype = 3) and (status > 0) and (itemstatus = 0) order by operatetime  ", CommBusiness.systemParam.sid.ToString(), CommBusiness.systemParam.spid.ToString());
            }
            else
            {
                selSql = string.Format(@"select * from t_label_queue_info where sid={0} and spid={1} and (sendstatus <> 1) and (status > 0) and (itemstatus = 0) order by operatetime  ", CommBusiness.systemParam.sid.ToString(), CommBusiness.systemParam.spid.ToString());
            }
            return DbHelper.ExecuteList<t_label_queue_info_Model>(selSql);
        }



        /// <summary>
        /// 根据唯一标识查询队列信息
        /// </summary>
        /// <param name="ssendflagid"></param>
        /// <returns></returns>
        public List<t_labelchange_info_Model> QueryAllLabelDetail(string ssendflagid)
        {
            // A null ssendflagid is treated as an empty string; single quotes are doubled before
            // it is placed in the literal.
            return DbHelper.ExecuteList<t_labelchange_info_Model>(string.Format(@"select * from t_labelchange_info where ssendflagid='{0}' ", (ssendflagid ?? "").Replace("'", "''")));
        }
    }
}
