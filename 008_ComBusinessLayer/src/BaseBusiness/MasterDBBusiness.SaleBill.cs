using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using SeviceLayer.DbService;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 销售主单：挂单/取单（status 2 = 挂单）、删单、按商品删除销售、监控、补传、后台查询
    /// </summary>
    public partial class MasterDBBusiness : IMasterDBBusiness
    {
        /// <summary>
        /// 挂单状态
        /// </summary>
        private const int RegisterStatus = 2;

        #region 挂单、取单
        /// <summary>
        /// 挂单：以调用方给的单号与日期保存主单，状态为挂单
        /// </summary>
        public t_sale_master_Model RegisterMaster(t_sale_master_Model model, string billNo, DateTime billDate)
        {
            if (model == null)
            {
                return null;
            }
            model.billno = billNo;
            model.billdate = billDate;
            model.status = RegisterStatus;
            model.upflag = 0;
            if (model.createtime == DateTime.MinValue)
            {
                model.createtime = billDate;
            }
            return InsertMaster(model) ? model : null;
        }

        public bool RegisterGD(long masterid)
        {
            return SetStatus(masterid, RegisterStatus, 0);
        }

        /// <summary>
        /// 取单：挂单回到未完成，离开挂单列表
        /// </summary>
        public bool RegisterQD(long masterid)
        {
            return SetStatus(masterid, 0, RegisterStatus);
        }

        private bool SetStatus(long masterid, int status, int fromStatus)
        {
            object count = DbHelper.ExecuteScalar("select count(1) from t_sale_master where id = @id and ifnull(status,0) = @fromStatus", new { id = masterid, fromStatus });
            if (count == null || Convert.ToInt32(count) == 0)
            {
                return false;
            }
            return DbHelper.ExecuteSql("update t_sale_master set status = @status, updatetime = @time where id = @id",
                new[] { new SQLiteParameter("@status", status), new SQLiteParameter("@time", CommBusiness.GetDateTimeNow()), new SQLiteParameter("@id", masterid) });
        }

        public int GetGDCount()
        {
            return Convert.ToInt32(DbHelper.ExecuteScalar("select count(1) from t_sale_master where status = @status and sid = @sid", new { status = RegisterStatus, sid = CommBusiness.GetSID() }));
        }

        public int GetLoginUserGDCount()
        {
            return Convert.ToInt32(DbHelper.ExecuteScalar("select count(1) from t_sale_master where status = @status and sid = @sid and cashid = @cashid",
                new { status = RegisterStatus, sid = CommBusiness.GetSID(), cashid = CommBusiness.GetLoginUserId() }));
        }

        /// <summary>
        /// 按状态查主单；sqlwhere 为调用方附加的条件（不带 and）
        /// </summary>
        public List<t_sale_master_Model> GetMasterlistByStatus(int Status, string sqlwhere = "")
        {
            string sql = "select * from t_sale_master where status = @status and sid = @sid" + (string.IsNullOrWhiteSpace(sqlwhere) ? "" : " and " + sqlwhere) + " order by billdate desc, id desc";
            return DbHelper.ExecuteList<t_sale_master_Model>(sql, new { status = Status, sid = CommBusiness.GetSID() });
        }

        public List<t_sale_master_Model> GetRegisterMasterList(string sqlwhere = "")
        {
            return GetMasterlistByStatus(RegisterStatus, sqlwhere);
        }

        public bool delMaster(long id)
        {
            return DbHelper.ExecuteSql("delete from t_sale_master where id = @id", new[] { new SQLiteParameter("@id", id) });
        }
        #endregion

        #region 查询
        public string GetUserCodeByID(string tmpuserid)
        {
            object code = DbHelper.ExecuteScalar("select code from sys_user where userid = @userid limit 1", new { userid = tmpuserid });
            return code == null || code == DBNull.Value ? "" : code.ToString();
        }

        /// <summary>
        /// 本地可退单据：已完成、未整单退、非退货单的销售
        /// </summary>
        public DataTable GetCanRetBillDT()
        {
            return QueryTable(@"select id, saleid, billno, billdate, amt, vipno, vipname, cashname from t_sale_master
                where status = 1 and sid = @sid and amt > 0 and ifnull(billflag,0) = 0 and ifnull(returnbillno,'') = '' order by billdate desc, id desc",
                new SQLiteParameter("@sid", CommBusiness.GetSID()));
        }

        /// <summary>
        /// 同一单号的单据中，建单日期与 createtime 同一天的
        /// </summary>
        public List<t_sale_master_Model> GetMasterListByBillNo(string billno, DateTime createtime)
        {
            return DbHelper.ExecuteList<t_sale_master_Model>("select * from t_sale_master where billno = @billno and createtime >= @start and createtime < @end order by id",
                new { billno, start = createtime.Date, end = createtime.Date.AddDays(1) });
        }

        /// <summary>
        /// 已完成单据查询。billtype：0 全部，1 销售，2 退货；onlynotupflag 为 "1" 时只查未上传
        /// </summary>
        public DataTable GetMasterDTByCondition(DateTime starttime, DateTime endtime, string cashid, string bill, int billtype, string vipno, string saleid, string onlynotupflag)
        {
            List<SQLiteParameter> ps = new List<SQLiteParameter>() { new SQLiteParameter("@sid", CommBusiness.GetSID()), new SQLiteParameter("@start", starttime), new SQLiteParameter("@end", endtime) };
            string sql = "select * from t_sale_master where status = 1 and sid = @sid and billdate >= @start and billdate <= @end";
            if (!string.IsNullOrWhiteSpace(cashid))
            {
                sql += " and cashid = @cashid";
                ps.Add(new SQLiteParameter("@cashid", cashid));
            }
            if (!string.IsNullOrWhiteSpace(bill))
            {
                sql += " and billno like @bill";
                ps.Add(new SQLiteParameter("@bill", "%" + bill + "%"));
            }
            if (billtype == 1 || billtype == 2)
            {
                sql += billtype == 1 ? " and amt >= 0" : " and amt < 0";
            }
            if (!string.IsNullOrWhiteSpace(vipno))
            {
                sql += " and vipno = @vipno";
                ps.Add(new SQLiteParameter("@vipno", vipno));
            }
            if (!string.IsNullOrWhiteSpace(saleid))
            {
                sql += " and saleid = @saleid";
                ps.Add(new SQLiteParameter("@saleid", saleid));
            }
            if (onlynotupflag == "1")
            {
                sql += " and ifnull(upflag,0) = 0";
            }
            return QueryTable(sql + " order by billdate desc, id desc", ps.ToArray());
        }

        /// <summary>
        /// 本终端上一笔销售单（不含退货单）
        /// </summary>
        public t_sale_master_Model GetLastedSaleBill()
        {
            return DbHelper.ExecuteObject<t_sale_master_Model>("select * from t_sale_master where status = 1 and sid = @sid and machno = @machno and amt >= 0 and ifnull(returnbillno,'') = '' order by billdate desc, id desc limit 1",
                new { sid = CommBusiness.GetSID(), machno = CommBusiness.GetMachNo() });
        }

        /// <summary>
        /// 本终端最后一张已完成单据（销售或退货）
        /// </summary>
        public t_sale_master_Model GetLastedSaleMaster()
        {
            return DbHelper.ExecuteObject<t_sale_master_Model>("select * from t_sale_master where status = 1 and sid = @sid and machno = @machno order by billdate desc, id desc limit 1",
                new { sid = CommBusiness.GetSID(), machno = CommBusiness.GetMachNo() });
        }

        /// <summary>
        /// 单号已存在于本地单据中时为 true
        /// </summary>
        public bool CheckDuplicateBillNo(string billno)
        {
            return Convert.ToInt32(DbHelper.ExecuteScalar("select count(1) from t_sale_master where billno = @billno", new { billno })) > 0;
        }

        public t_sale_master_Model GetSaleMasterByDueSaleID(string duesaleid)
        {
            return DbHelper.ExecuteObject<t_sale_master_Model>("select * from t_sale_master where duesaleid = @duesaleid order by id desc limit 1", new { duesaleid });
        }
        #endregion

        #region 按商品删除销售
        private const string DeleteByProductWhere = @" from t_sale_master m inner join t_sale_detail d on d.saleid = m.saleid
            where m.status = 1 and m.sid = @sid and m.billdate >= @start and m.billdate <= @end and d.productid = @productid";

        public int GetDeleteSaleByProductCount(DateTime starttime, DateTime endtime, string productid)
        {
            return Convert.ToInt32(DbHelper.ExecuteScalar("select count(distinct m.saleid)" + DeleteByProductWhere,
                new { sid = CommBusiness.GetSID(), start = starttime, end = endtime, productid }));
        }

        /// <summary>
        /// 每张含该商品的单据一行：单据信息与该商品的数量、金额合计
        /// </summary>
        public DataTable GetDeleteSaleByProductData(DateTime starttime, DateTime endtime, string productid)
        {
            return QueryTable("select m.id, m.saleid, m.billno, m.billdate, m.amt, m.upflag, d.productid, total(d.qty) as qty, total(d.rramt) as rramt" + DeleteByProductWhere + " group by m.saleid order by m.billdate, m.id",
                new SQLiteParameter("@sid", CommBusiness.GetSID()), new SQLiteParameter("@start", starttime), new SQLiteParameter("@end", endtime), new SQLiteParameter("@productid", productid));
        }

        /// <summary>
        /// 删除整张单据：主单、明细、支付行
        /// </summary>
        public bool DeleteSale(string saleid)
        {
            SQLiteParameter[] p = { new SQLiteParameter("@saleid", saleid) };
            return DbHelper.ExecuteSql("delete from t_sale_payway where saleid = @saleid; delete from t_sale_detail where saleid = @saleid; delete from t_sale_master where saleid = @saleid;", new List<SQLiteParameter[]>() { p });
        }

        /// <summary>
        /// 删掉商品明细后：应收、已收减去 rramt，零售额与行数取剩下的明细
        /// </summary>
        public bool UpdateMasterByDeleteSaleByProduct(string saleid, decimal rramt)
        {
            return DbHelper.ExecuteSql(@"update t_sale_master set amt = amt - @rramt, Showamt = ifnull(Showamt,0) - @rramt, payment = ifnull(payment,0) - @rramt, Showpayment = ifnull(Showpayment,0) - @rramt,
                retailamt = (select total(sellamt) from t_sale_detail where saleid = @saleid),
                discountamt = (select total(sellamt) from t_sale_detail where saleid = @saleid) - (amt - @rramt),
                deailcount = (select count(1) from t_sale_detail where saleid = @saleid), updatetime = @time where saleid = @saleid",
                new[] { new SQLiteParameter("@rramt", rramt), new SQLiteParameter("@saleid", saleid), new SQLiteParameter("@time", CommBusiness.GetDateTimeNow()) });
        }

        /// <summary>
        /// 后台同样删除时段内该商品的销售，iRetValue 为后台改动的单据数
        /// </summary>
        public BusunessResult DeleteServerSaleByProductData(DateTime starttime, DateTime endtime, string productid)
        {
            Dictionary<string, string> p = new Dictionary<string, string>();
            p.Add("starttime", starttime.ToString("yyyy-MM-dd HH:mm:ss"));
            p.Add("endtime", endtime.ToString("yyyy-MM-dd HH:mm:ss"));
            p.Add("productid", productid);
            JObject jo = ServerRequest("/sale/deleteSaleByProduct.do", p);
            if (jo == null)
            {
                return new BusunessResult(false, Constants.ServerStausWarning);
            }
            if (!ClientSynBusiness.isSuccess(jo))
            {
                return new BusunessResult(false, jo["retmsg"] == null ? "" : jo["retmsg"].ToString());
            }
            return new BusunessResult(true, "", jo["data"] == null || jo["data"].Type == JTokenType.Null ? 0 : jo["data"].Value<int>());
        }
        #endregion

        #region 监控、补传、限量
        /// <summary>
        /// 监控记录主单：单据信息、操作类型，未上传
        /// </summary>
        public t_sale_monitor_master_Model InsertMonitorMaster(t_sale_master_Model master, EnumMonitroType monitorType)
        {
            if (master == null)
            {
                return null;
            }
            t_sale_monitor_master_Model moni = new t_sale_monitor_master_Model();
            moni.id = SaleTableHelper.NextID("t_sale_monitor_master");
            moni.spid = master.spid;
            moni.sid = master.sid;
            moni.monitorid = CommBusiness.GetVarcharPrimaryID();
            moni.saleid = master.saleid ?? "";
            moni.billno = master.billno ?? "";
            moni.billdate = master.billdate == DateTime.MinValue ? CommBusiness.GetDateTimeNow() : master.billdate;
            moni.cashid = master.cashid ?? CommBusiness.GetLoginUserId();
            moni.cashname = master.cashname;
            moni.opertype = (int)monitorType;
            moni.amt = master.amt;
            moni.machno = string.IsNullOrWhiteSpace(master.machno) ? CommBusiness.GetMachNo() : master.machno;
            moni.upflag = 0;
            moni.createtime = CommBusiness.GetDateTimeNow();
            moni.updatetime = moni.createtime;
            return SaleTableHelper.Replace("t_sale_monitor_master", new[] { moni }) ? moni : null;
        }

        private const string ReUpLoadWhere = " from t_sale_master where status = 1 and sid = @sid and machno = @machno and billdate >= @start and billdate <= @end";

        public int GetReUpLoadSaleInfoCountBySelf(DateTime startTime, DateTime endTime)
        {
            return Convert.ToInt32(DbHelper.ExecuteScalar("select count(1)" + ReUpLoadWhere,
                new { sid = CommBusiness.GetSID(), machno = CommBusiness.GetMachNo(), start = startTime, end = endTime }));
        }

        /// <summary>
        /// 本终端时段内已完成单据（不论是否已上传），第 page 页（从 1 起），每张带明细、支付行、外卖流水
        /// </summary>
        public List<UploadSaleBillModel> GetReUpLoadSaleInfoBySelf(DateTime startTime, DateTime endTime, int page, int pagesize = 50)
        {
            List<t_sale_master_Model> masters = DbHelper.ExecuteList<t_sale_master_Model>("select *" + ReUpLoadWhere + " order by id limit @size offset @skip",
                new { sid = CommBusiness.GetSID(), machno = CommBusiness.GetMachNo(), start = startTime, end = endTime, size = pagesize, skip = (Math.Max(page, 1) - 1) * pagesize });
            bool hasFlow = DbHelper.TableExist("t_takeout_flow");
            return masters.Select(m => new UploadSaleBillModel(m,
                DBBusiness.DetailBusiness.GetdetaillistBysaleid<t_sale_detail_Model>(m.saleid),
                new PayBusiness().GetsalePaywaylistBysaleid<t_sale_payway_Model>(m.saleid),
                hasFlow ? DbHelper.ExecuteList<t_takeout_flow_Model>("select * from t_takeout_flow where saleid = @saleid", new { m.saleid }) : new List<t_takeout_flow_Model>())).ToList();
        }

        /// <summary>
        /// 限量促销的日限量、总限量：按 t_vip_daysum_limitsale 的已售数检查每行是否还有余量。
        /// opertype 为促销类型，2 为按会员限量（只算 vipid 的已售）。Data 为已无余量的商品 id
        /// </summary>
        public BusunessResult CheckDayLimitNums(List<t_mp_pt_detail_Model> list, int opertype, string vipid)
        {
            List<string> full = new List<string>();
            string msg = "";
            foreach (t_mp_pt_detail_Model item in list ?? new List<t_mp_pt_detail_Model>())
            {
                if (item.daylimitnum <= 0 && item.alllimitnum <= 0)
                {
                    continue;
                }
                bool byVip = opertype == 2 && !string.IsNullOrWhiteSpace(vipid);
                t_vip_daysum_limitsale_Model sold = DbHelper.ExecuteObject<t_vip_daysum_limitsale_Model>(
                    "select * from t_vip_daysum_limitsale where spid = @spid and sid = @sid and billid = @billid and productid = @productid" + (byVip ? " and vipid = @vipid" : "") + " limit 1",
                    new { spid = CommBusiness.GetSPID(), sid = CommBusiness.GetSID(), billid = item.mbillid, productid = item.productid, vipid });
                if (sold == null)
                {
                    continue;
                }
                bool dayFull = item.daylimitnum > 0 && sold.limitlastsaledate.Date >= DateTime.Now.Date && sold.daylimitednum >= item.daylimitnum;
                bool allFull = item.alllimitnum > 0 && sold.alllimitednum >= item.alllimitnum;
                if (dayFull || allFull)
                {
                    full.Add(item.productid);
                    msg += (msg == "" ? "" : "\r\n") + item.productname + (dayFull ? "今日限量已售完" : "限量已售完");
                }
            }
            return new BusunessResult(full.Count == 0, msg, full);
        }
        #endregion

        #region 后台查询
        /// <summary>
        /// 向后台获取可退单：Data 为主单列表
        /// </summary>
        public BusunessResult GetServerCanReturnBill()
        {
            BusunessResult ret = ServerSaleQuery("/sale/getCanReturnBill.do", new Dictionary<string, string>());
            return new BusunessResult(ret.Success, ret.Message, ret.ArrayData == null ? new List<t_sale_master_Model>() : ret.ArrayData[0]);
        }

        /// <summary>
        /// 后台单据（退货用）：ArrayData = [主单（无则 null）, 明细, 支付行]
        /// </summary>
        public BusunessResult GetServerSaleMasterForRefund(string billno = "")
        {
            Dictionary<string, string> p = new Dictionary<string, string>();
            p.Add("billno", billno ?? "");
            BusunessResult ret = ServerSaleQuery("/sale/getSaleMasterForRefund.do", p);
            if (ret.Success)
            {
                List<t_sale_master_Model> masters = (List<t_sale_master_Model>)ret.ArrayData[0];
                ret.ArrayData[0] = masters.FirstOrDefault();
                if (ret.ArrayData[0] == null)
                {
                    return new BusunessResult(false, Constants.SelectRefundBillFirst, ret.ArrayData);
                }
            }
            return ret;
        }

        /// <summary>
        /// ArrayData = [主单列表, 明细, 支付行]
        /// </summary>
        public BusunessResult GetRefundMasterFromServer(string billno = "", bool selfFlag = false, int SearchType = 0)
        {
            Dictionary<string, string> p = new Dictionary<string, string>();
            p.Add("searchkey", billno ?? "");
            p.Add("searchtype", SearchType.ToString());
            p.Add("selfflag", selfFlag ? "1" : "0");
            return ServerSaleQuery("/sale/getRefundMaster.do", p);
        }

        public BusunessResult GetRefundMasterFromServerNew(string billno, bool selfFlag, int searchType, DateTime searchTime, string storeid)
        {
            Dictionary<string, string> p = new Dictionary<string, string>();
            p.Add("searchkey", billno ?? "");
            p.Add("searchtype", searchType.ToString());
            p.Add("selfflag", selfFlag ? "1" : "0");
            p.Add("searchtime", searchTime.ToString("yyyy-MM-dd"));
            if (!string.IsNullOrWhiteSpace(storeid))
            {
                p.Add("sid", storeid);
            }
            return ServerSaleQuery("/sale/getRefundMasterNew.do", p);
        }

        public t_sale_master_Model GetServerSaleMasterByBillNo(string billno)
        {
            Dictionary<string, string> p = new Dictionary<string, string>();
            p.Add("billno", billno ?? "");
            BusunessResult ret = ServerSaleQuery("/sale/getSaleMasterByBillNo.do", p);
            return ret.Success ? ((List<t_sale_master_Model>)ret.ArrayData[0]).FirstOrDefault() : null;
        }

        /// <summary>
        /// 后台单据查询：data 中 t_sale_master / t_sale_detail / t_sale_payway 三个列表，ArrayData 依次为三者（缺的为空列表）
        /// </summary>
        internal static BusunessResult ServerSaleQuery(string path, Dictionary<string, string> p)
        {
            JObject jo = ServerRequest(path, p);
            if (jo == null)
            {
                return new BusunessResult(false, Constants.ServerStausWarning);
            }
            if (!ClientSynBusiness.isSuccess(jo))
            {
                return new BusunessResult(false, jo["retmsg"] == null ? "" : jo["retmsg"].ToString());
            }
            JToken data = jo["data"];
            return new BusunessResult(true, "", ServerList<t_sale_master_Model>(data, "t_sale_master"), ServerList<t_sale_detail_Model>(data, "t_sale_detail"), ServerList<t_sale_payway_Model>(data, "t_sale_payway"));
        }

        private static List<T> ServerList<T>(JToken data, string name)
        {
            if (data == null || data.Type != JTokenType.Object || data[name] == null || string.IsNullOrWhiteSpace(data[name].ToString()))
            {
                return new List<T>();
            }
            return JsonConvert.DeserializeObject<List<T>>(data[name].ToString(), ClientSynBusiness.JsonSeriSetting);
        }

        private static JObject ServerRequest(string path, Dictionary<string, string> p)
        {
            try
            {
                string ret = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + path, p);
                return string.IsNullOrWhiteSpace(ret) ? null : (JObject)JsonConvert.DeserializeObject(ret, ClientSynBusiness.JsonSeriSetting);
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("MasterDBBusiness" + path + "异常:" + ex.ToString());
                return null;
            }
        }
        #endregion

        /// <summary>
        /// 带参数的查询结果表
        /// </summary>
        private static DataTable QueryTable(string sql, params SQLiteParameter[] ps)
        {
            try
            {
                using (SQLiteCommand cmd = new SQLiteCommand(sql, DbHelper.getConnection()))
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                {
                    cmd.Parameters.AddRange(ps);
                    DataTable dt = new DataTable();
                    adapter.Fill(dt);
                    return dt;
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("执行数据库返回DataTable语句sql发生异常：" + sql + " 错误:" + ex.Message);
                return null;
            }
        }
    }
}
