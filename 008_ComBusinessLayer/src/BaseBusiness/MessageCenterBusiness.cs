/*
 * Serves the message center. It pulls store notifications and stock warnings from the server,
 * reports a notification as viewed, and keeps incoming-call records and member addresses in the
 * local SQLite tables. Notifications fetched by GetStoreMessageList are kept in StoreMessageList,
 * and GetStatusNums counts only that kept list, so counts reflect the last fetch and are 0 before
 * any fetch. Exceptions raised inside the try blocks of the server methods are swallowed or
 * logged, and the methods return an empty list, null or nothing instead.
 */
using ComBusinessLayer.IBaseBusiness;
using ElecGetWeight;
using Models.DBModels;
using Models.DtoModels.APIResult;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace ComBusinessLayer.BaseBusiness
{
    public class MessageCenterBusiness : IMessageCenterBusiness
    {
        private object Locker = new object();

        private List<t_callshow_record_Model> CallShowList = new List<t_callshow_record_Model>();
        /// <summary>
        /// 通知列表数据
        /// </summary>
        private List<t_storemessage_Model> StoreMessageList = new List<t_storemessage_Model>();
        /// <summary>
        /// 通知中心列表
        /// </summary>
        /// <returns></returns>
        public List<t_storemessage_Model> GetStoreMessageList(string sstart, string send, string smsgtype, string smsgcontent)
        {
            // Only non-blank filters are sent, and a message type containing 全部类型 is treated as no
            // type filter.
            Dictionary<string, string> param = new Dictionary<string, string>();

            string url = Constants.SERVER_URL + "/sys/msg/getSysUserNotifcation";
            if (!string.IsNullOrWhiteSpace(sstart))
            {
                param.Add("starttime", sstart);
            }
            if (!string.IsNullOrWhiteSpace(send))
            {
                param.Add("endtime", send);
            }
            if (!string.IsNullOrWhiteSpace(smsgtype) && !smsgtype.Contains("全部类型"))
            {
                param.Add("msgtype", smsgtype);
            }
            if (!string.IsNullOrWhiteSpace(smsgcontent))
            {
                param.Add("content", smsgcontent);
            }

            // The kept list is replaced before the request, so a failed, empty or throwing call
            // leaves it empty and GetStatusNums then returns 0.
            StoreMessageList = new List<t_storemessage_Model>();

            string json = string.Empty;

            // Any exception, including a reply that is not a JSON object, is swallowed and the
            // empty list is returned.
            try
            {
                string result = ClientSynBusiness.ZMHttpRequest(url, param, Constants.UpdateDataTimeOut);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject resultInfo = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(resultInfo) && resultInfo["data"] != null && !string.IsNullOrWhiteSpace(resultInfo["data"].ToString()))
                    {
                        // data is turned back into text and parsed a second time, and the
                        // notifications are read from its list member; a data object without list
                        // gives an empty list.
                        JObject jdata = (JObject)JsonConvert.DeserializeObject(resultInfo["data"].ToString(), ClientSynBusiness.JsonSeriSetting);
                        if (jdata["list"] != null && !string.IsNullOrWhiteSpace(jdata["list"].ToString()))
                        {
                            json = jdata["list"].ToString();
                            StoreMessageList = JsonConvert.DeserializeObject<List<t_storemessage_Model>>(json).ToList();
                        }
                    }
                }
            }
            catch
            {
            }
            return StoreMessageList;
        }
        /// <summary>
        /// 获取消息类型
        /// </summary>
        /// <returns></returns>
        public List<t_bi_otherdata_nocode_Model> GetMessageType()
        {
            // Local lookup of message types: the active rows of type 10 for the current spid.
            return DbHelper.ExecuteList<t_bi_otherdata_nocode_Model>(string.Format(@"select * from t_bi_otherdata_nocode where spid={0} and type = 10 and status > 0 ", CommBusiness.systemParam.spid.ToString()));
        }
        /// <summary>
        /// 获取通知数
        /// </summary>
        /// <returns></returns>
        public int GetStatusNums(int status)
        {
            // Counts notifications from the last GetStoreMessageList call whose issuestatus equals
            // status.
            return StoreMessageList.Where(c => c.issuestatus == status).Count();
        }
        #region 来电tips
        /// <summary>
        /// 保存来电弹屏 
        /// </summary>
        /// <param name="model">来电记录</param>
        public void SaveCallShow(t_callshow_record_Model model)
        {
            try
            {
                // REPLACE INTO inserts the row; if the row collides with a unique key of
                // t_callshow_record, SQLite deletes the old row and inserts this one. Every value
                // is bound as a parameter.
                string sql = "replace into t_callshow_record (spid,sid,calltel,calluser,callvipno,callcustomtype,calladdress,calltime,callstatus,remark)" +
                    "  values (@spid,@sid,@calltel,@calluser,@callvipno,@callcustomtype,@calladdress,@calltime,@callstatus,@remark)";
                SQLiteParameter[] parms = { 
                                          new SQLiteParameter("@spid", model.spid),
                                          new SQLiteParameter("@sid", model.sid),
                                          new SQLiteParameter("@calltel", model.calltel),
                                          new SQLiteParameter("@calluser", model.calluser),
                                          new SQLiteParameter("@callvipno", model.callvipno),
                                          new SQLiteParameter("@callcustomtype", model.callcustomtype),
                                          new SQLiteParameter("@calladdress", model.calladdress),
                                          new SQLiteParameter("@calltime", model.calltime), 
                                          new SQLiteParameter("@callstatus", model.callstatus),
                                          new SQLiteParameter("@remark", model.remark)};
                DbHelper.ExecuteSql(sql, parms);
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the caller cannot tell whether the record was
                // saved.
                Log4NetService.NotesToFile("SaveCallShowList异常:" + ex.Message);
            }
        }
        /// <summary>
        /// 获取tips记录
        /// </summary>
        /// <param name="sexesqlstr"></param>
        public List<t_callshow_record_Model> GetCallShowList(string sexesqlstr)
        {
            // Runs the caller's SQL text unchanged, so the caller chooses the columns, filters and
            // order.
            return DbHelper.ExecuteList<t_callshow_record_Model>(sexesqlstr);
        }
        /// <summary>
        /// 更新通知状态
        /// </summary>
        /// <returns></returns>
        public bool UpdateCallStatus(int callid)
        {
            // Sets callstatus to 1 for one record id, formatting the int into the SQL, and returns
            // the bool from ExecuteSql as is.
            return DbHelper.ExecuteSql(string.Format(@"update t_callshow_record set callstatus = 1 where id = {0} ", callid));
        }
        /// <summary>
        /// 更新会员地址
        /// </summary>
        /// <returns></returns>
        public bool UpdateVipAddress(string address, string cardnostr)
        {
            SQLiteParameter[] parms = {
                                      new SQLiteParameter("@address", address),
                                      new SQLiteParameter("@vipno", cardnostr)};
            // The match is on vipno alone, with no spid or sid condition, so every local
            // t_vip_info row with that card number gets the new address.
            return DbHelper.ExecuteSql(@"update t_vip_info set address = @address where vipno = @vipno ", parms);
        }
        #endregion
        #region 远程消息
        /// <summary>
        /// 同步消息查看状态
        /// </summary>
        /// <param name="messageid"></param>
        /// <param name="messagetitle"></param>
        public void SynMessageStatus(string messageid, string messagetitle)
        {
            // Tells the server that a notification was viewed, sending its id and title. The
            // isSuccess result is unused and any exception is swallowed, so the caller learns no
            // outcome.
            Dictionary<string, string> param = new Dictionary<string, string>();

            string url = Constants.SERVER_URL + "/sys/msg/showSysUserNotifcation";
            param.Add("id", messageid);
            param.Add("title", messagetitle);
            try
            {
                string result = ClientSynBusiness.ZMHttpRequest(url, param, Constants.UpdateDataTimeOut);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject resultInfo = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    ClientSynBusiness.isSuccess(resultInfo);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 从服务器端获取库存预警信息
        /// </summary>
        /// <param name="warningdays">保质期预警天数</param>
        /// <returns></returns>
        public List<Models.DtoModels.APIResult.WarningCommodityDetails> GetStoreInventoryWarningInfo(string warningdays)
        {
            // 更新数据参数
            Dictionary<string, string> param = new Dictionary<string, string>();

            // Requests the first page of 10 warning items with qtyflag "0". The list is returned
            // only when retcode is "0" and both data and data.list are present; otherwise the
            // method returns null.
            string url = Constants.SERVER_URL + "/saleproduct/getProWarnList";

            // This ToString runs before the try, so a null warningdays throws straight to the
            // caller.
            param.Add("datediffs", warningdays.ToString());
            param.Add("qtyflag", "0");
            param.Add("page", "1");
            param.Add("pagesize", "10");

            try
            {
                string result = ClientSynBusiness.ZMHttpRequest(url, param, Constants.UpdateDataTimeOut);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    WarningProductResultData resultInfo = JsonConvert.DeserializeObject<WarningProductResultData>(result, ClientSynBusiness.JsonSeriSetting);
                    if ("0".Equals(resultInfo.retcode.ToString()) && resultInfo.data != null)
                    {
                        if (resultInfo.data.list != null)
                        {
                            return resultInfo.data.list;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("GetStoreInventoryWarningInfo 异常" + ex.Message);
            }
            return null;
        }
        /// <summary>
        /// 从服务器端获取库存预警信息
        /// </summary>
        /// <param name="warningdays">保质期预警天数</param>
        /// <returns></returns>
        public WarningProductResultData GetStoreInventoryWarningInfo(string warningdays, int qtyflag, string typeid, string cond, int page, int pagesize)
        {
            // 更新数据参数
            Dictionary<string, string> param = new Dictionary<string, string>();

            // Passes each filter straight through and returns the whole deserialized reply without
            // checking retcode, so the caller must check retcode and data itself. Null comes back
            // only for a blank reply or a logged exception.
            string url = Constants.SERVER_URL + "/saleproduct/getProWarnList";

            param.Add("datediffs", warningdays);
            param.Add("qtyflag", qtyflag.ToString());
            param.Add("typeid", typeid);
            param.Add("cond", cond);
            param.Add("page", page.ToString());
            param.Add("pagesize", pagesize.ToString());

            try
            {
                string result = ClientSynBusiness.ZMHttpRequest(url, param, Constants.UpdateDataTimeOut);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    WarningProductResultData resultInfo = JsonConvert.DeserializeObject<WarningProductResultData>(result, ClientSynBusiness.JsonSeriSetting);
                    return resultInfo;
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("GetStoreInventoryWarningInfo 异常" + ex.Message);
            }
            return null;
        }
        #endregion
    }
}
