/*
 * Builds report queries for sales, payment totals and member balance history, plus a call to the
 * remote service for member count-card details. The sales and balance-history reports assemble SQL
 * text with quoted literals escaped by SqlText and run it through ClientSynBusiness.Query. The two
 * payment summaries instead run SQLite-style SQL locally through DbHelper.ExecuteDataTable. Across
 * the report filters, "-1" (or -1) and blank inputs mean "no filter", and optional clauses are
 * appended after the fixed WHERE clause and before any GROUP BY or ORDER BY. The methods share no
 * instance state; store and company scope come from CommBusiness.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Models.ReportCTModels;
using Models.DtoModels;
using SeviceLayer.DbService;
using ComBusinessLayer.IBaseBusiness;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Models.DBModels;

namespace ComBusinessLayer.BaseBusiness
{
    public class ReportCTBusiness : IReportCTBusiness
    {
        /// <summary>
        /// Doubles each single quote so that a value placed between quotes in the SQL stays one
        /// literal; null stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public string GetRPSalesQueryDT(DateTime starttime, DateTime endtime, string billno, string vipCondition, string cashid, string salesid, int presentflag, int counttype, string typeid, string prodbarcode, string prodcode, string prodname, string bsid)
        {
            string bsidsql = string.Empty;
 

            // With the flag at "1", any store can be chosen, and a blank or "0" bsid leaves the
            // query across all stores. Otherwise the query is always limited to the current store.
            if (CommBusiness.GetVELVELINFlag() == "1")
            {
                if (!string.IsNullOrWhiteSpace(bsid) && bsid != "0")
                {
                    bsidsql = " and a.sid ='" + SqlText(bsid) + "'";
                }
            }
            else
            {
                bsidsql = " and a.sid =" + CommBusiness.systemParam.sid.ToString();
            }


            string dt = "";
            try
            {
                // Detail mode, used for any counttype other than 0 and 2. It returns one row per
                // sale line. The discount is the rounded line value minus the actual amount, for
                // example qty 3 at 9.99 with rramt 25 gives 29.97 - 25 = 4.97.
                string strsql = "select productid,productcode,productname,billno,spec,unit,billdate,qty,rrprice,rramt,salesname,vipno,vipname,addpoint,colorname,sizename,type.name as typename, (round(b.qty*b.sellprice,2)-b.rramt) as discountamt,b.serialno,b.sellprice,b.productno,a.sid from t_sale_detail b with(nolock), t_sale_master a with(nolock), t_bi_type type with(nolock) where a.spid = b.spid and a.sid = b.sid and a.saleid=b.saleid  and a.spid = " + CommBusiness.systemParam.spid.ToString() + bsidsql + " and a.spid = type.spid and b.typeid = type.typeid and type.status > 0 ";
                if (counttype == 0)
                {
                    // counttype 0 totals per productcode and takes min() of the descriptive
                    // columns so that each barcode yields a single row.
                    strsql = "select min(productid) as productid,productcode,min(productname) as productname ,min(spec) as spec,min(unit) as unit,sum(qty) as qty,min(rrprice) as rrprice,sum(rramt) as rramt,min(type.name) as typename, sum(b.qty*b.sellprice-b.rramt) as discountamt, min(b.productno) as productno from t_sale_detail b with(nolock), t_sale_master a with(nolock), t_bi_type type with(nolock)  where a.spid=b.spid and a.sid=b.sid and a.saleid=b.saleid        and a.spid = " + CommBusiness.systemParam.spid.ToString() + bsidsql + " and a.spid = type.spid and b.typeid = type.typeid and type.status > 0 ";
                }
                if (counttype == 2)
                {
                    // counttype 2 totals per store and product type and adds cost and gross. It
                    // joins the type through the product table rather than the sale line. Quantity
                    // is multiplied by orderqty unless orderqty is 0 or NULL: qty 2 with orderqty
                    // 6 counts 12, while orderqty 0 or NULL counts 2.
                    strsql = string.Format(@"select a.sid,b.typeid,type.name typename, AVG(rrprice) AS rrprice, SUM((CASE WHEN b.orderqty = 0 THEN b.qty ELSE b.qty * ISNULL(b.orderqty,1) END)) AS qty, SUM(rramt) AS rramt, SUM(costprice*qty) AS costamt, SUM(rramt - (costprice*qty)) AS grossamt, SUM((b.sellprice*qty) - rramt) AS discountamt 
                        from t_sale_master a with(nolock),t_sale_detail b with(nolock),t_bi_type type with(nolock), t_bi_product p with(nolock) 
                        where a.spid=b.spid and a.sid=b.sid and a.saleid=b.saleid 
                          and a.spid = {0}  {1}
                          and b.spid = p.spid and b.productid = p.productid and p.status > 0 
                          and p.spid = type.spid and p.typeid = type.typeid and type.status > 0 ", CommBusiness.systemParam.spid.ToString(), bsidsql);
                }

                // Bounds are inclusive and use the full time of each DateTime, not whole days.
                strsql += " and billdate>= '" + starttime.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                strsql += " and billdate<='" + endtime.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                if (!string.IsNullOrWhiteSpace(billno))
                {
                    strsql += " and billno like '%" + SqlText(billno) + "%'";
                }
                if (!string.IsNullOrWhiteSpace(vipCondition))
                {
                    vipCondition = vipCondition.Trim();
                    strsql += " and (vipno like '%" + SqlText(vipCondition) + "%' or vipname like '%" + SqlText(vipCondition) + "%')";
                }
                // A cashier or salesperson of "-1" means all of them.
                if (!string.IsNullOrWhiteSpace(cashid) && cashid.Trim() != "-1")
                {
                    strsql += " and cashid ='" + SqlText(cashid) + "'";
                }
                if (!string.IsNullOrWhiteSpace(salesid) && salesid.Trim() != "-1")
                {
                    strsql += " and salesid ='" + SqlText(salesid) + "'";
                }
                if (presentflag != -1)
                {
                    strsql += " and presentflag ='" + presentflag.ToString() + "'";
                }
                if (!string.IsNullOrWhiteSpace(typeid) && typeid.Trim() != "-1")
                {
                    // A type id matches at any of the three type levels, so picking a parent type
                    // also includes its child types.
                    strsql += " and (type.typeid1 = '" + SqlText(typeid) + "' or type.typeid2 = '" + SqlText(typeid) + "' or type.typeid3 = '" + SqlText(typeid) + "') ";
                }
                if (!string.IsNullOrWhiteSpace(prodbarcode))
                {
                    strsql += " and b.productcode = '" + SqlText(prodbarcode) + "'";

                }
                if (!string.IsNullOrWhiteSpace(prodcode))
                {
                    strsql += " and b.productno = '" + SqlText(prodcode) + "'";
                }
                if (!string.IsNullOrWhiteSpace(prodname))
                {
                    strsql += " and b.productname like '%" + SqlText(prodname) + "%'";
                }
                // Grouping or ordering must come last, so the sale status filter is appended
                // together with it after every optional condition.
                if (counttype == 0)
                {
                    strsql += " and a.status = 1 group by productcode ";
                }
                else if (counttype == 2)
                {
                    strsql += " and a.status = 1 group by a.sid,b.typeid,type.name ";
                }
                else
                {
                    strsql += " and a.status = 1 order by billdate desc";
                }


                // The final SQL text is handed to ClientSynBusiness.Query, and its string result
                // is returned as is.
                dt = ClientSynBusiness.Query(strsql, 0, 0);
            }
            catch (Exception ex)
            {
                // On error the exception is only logged, and the method returns an empty string.
                SeviceLayer.Log4NetService.NotesToFile("请求接口GetCardTradedetailjson异常:" + ex.Message);
            }

            return dt;
        }
        /// <summary>
        /// Totals rramt per cashier and payment name. It first filters payments by date, payment id
        /// and current store in a subquery, then left joins sys_user. When a cashid is given, the
        /// outer filter on sys_user.userid also drops rows that have no matching user.
        /// </summary>
        public DataTable GetPayStatisticsDT_bak(DateTime starttime, DateTime endtime, int cashid, string payid)
        {
            string strsql = "select sys_user.code as code,sys_user.name as name,payname,sum(rramt) as rramt from (select payname,rramt,cashid from t_sale_payway,t_sale_master  where t_sale_payway.saleid=t_sale_master.saleid";
            strsql += " and t_sale_master.billdate>= datetime('" + starttime.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            strsql += " and t_sale_master.billdate<= datetime('" + endtime.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            if (!string.IsNullOrWhiteSpace(payid) && payid != "-1")
            {
                strsql += " and t_sale_payway.payid='" + SqlText(payid) + "'";
            }
            strsql += " and t_sale_master.sid =" + CommBusiness.systemParam.sid.ToString() + " order by t_sale_master.billdate desc) left join sys_user on cashid=sys_user.userid ";
            strsql += " where 1=1 ";
            if (cashid != -1)
            {
                strsql += " and sys_user.userid=" + cashid.ToString();
            }
            strsql += " group by sys_user.code,sys_user.name,payname ";
            strsql += " order by sys_user.code,sys_user.name,payname ";
            DataTable dt = DbHelper.ExecuteDataTable(strsql);
            return dt;
        }
        public DataTable GetPayStatisticsDT(DateTime starttime, DateTime endtime, string cashid, string payid)
        {
            // Sale payments enter the union with type 0 and only for sales whose status is 1.
            string strsql_sale = "select b.payid as paywayid, b.payname as payway, b.rramt as saleamt, a.cashid as userid, 0 as type from t_sale_master a, t_sale_payway b where a.saleid = b.saleid and a.status = 1 and a.sid = " + CommBusiness.GetSID();
            
            // Member balance records supply their own itype as type, so they stay in groups apart
            // from sales even under the same payment name.
            string strsql_vip = "select a.payid as paywayid, a.payname as payway, a.rramt as saleamt, a.operid as userid, a.itype as type from t_vip_money_detail_pc a  where a.sid = " + CommBusiness.GetSID();

            strsql_sale += " and a.billdate>= datetime('" + starttime.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            strsql_vip += " and a.createtime>= datetime('" + starttime.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            strsql_sale += " and a.billdate<= datetime('" + endtime.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            strsql_vip += " and a.createtime<= datetime('" + endtime.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            if (!string.IsNullOrWhiteSpace(payid) && payid != "-1")
            {
                strsql_sale += " and b.payid= '" + SqlText(payid) + "'";
                strsql_vip += " and a.payid= '" + SqlText(payid) + "'";
            }
            // One cashier filter applies to both sources: cashid for sales and operid for balance
            // records.
            if (!string.IsNullOrWhiteSpace(cashid) && cashid.Trim() != "-1")
            {
                strsql_sale += " and a.cashid= '" + SqlText(cashid) + "'";
                strsql_vip += " and a.operid= '" + SqlText(cashid) + "'";
            }

            // UNION ALL keeps duplicate rows so that equal amounts are all summed. The cast to
            // double gives rramt a floating-point type in the DataTable.
            string strsql = string.Format(@" select sys_user.code as code,sys_user.name as name,t.type, t.payway as payname, cast(sum(t.saleamt) as double) as rramt from ({0} union all {1}) t left join sys_user on t.userid=sys_user.userid  ", strsql_sale, strsql_vip);

            strsql += " group by sys_user.code,sys_user.name,t.type, t.payway";
            strsql += " order by sys_user.code,sys_user.name,t.type, t.payway";
            DataTable dt = DbHelper.ExecuteDataTable(strsql);

            return dt;
        }

        /// <summary>
        /// Lists balance changes joined to member info and member type, newest first. An opertype
        /// of -1 means all kinds of operation, and a storeid of 0 or below means all stores.
        /// </summary>
        public string GetCardTradedetailjson(DateTime starttime, DateTime endtime, int opertype, string CTvipCondition, int storeid, string saleid, string operid)
        {
            string json = "";
            try
            {
                // The clause from GetShareVIPSql is applied to alias "b", the member table, which
                // limits which members' history is visible.
                string strsql = @"SELECT a.vipno AS vipno,a.vipname AS vipname,c.name AS name,a.opertype AS opertype,a.billno AS billno,a.addmoney AS addmoney,a.givemoney AS givemoney,a.decmoney AS decmoney,a.endmoney AS endmoney,a.createtime AS createtime,a.opername AS opername,a.memo AS memo,a.sid As sid, a.payid as payid, a.payname as payname, a.vipid as vipid, a.salename as salename  FROM t_vip_money_detail a with(nolock),t_vip_info b with(nolock),t_vip_type c with(nolock)    WHERE a.spid = b.spid and a.vipid=b.vipid          and b.spid = c.spid and b.typeid=c.typeid and a.spid = " + CommBusiness.GetSPID().ToString() + " and b.spid = " + CommBusiness.GetSPID() + "       and " + DBBusiness.memberBusiness.GetShareVIPSql("b");
                strsql += " and a.createtime>= '" + starttime.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                strsql += " and a.createtime<= '" + endtime.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                if (opertype != -1)
                {
                    strsql += " and a.opertype=" + opertype.ToString();
                }
                if (!string.IsNullOrWhiteSpace(CTvipCondition))
                {
                    // The search text matches member number, member name or mobile as a substring.
                    strsql += " and (a.vipno like '%" + SqlText(CTvipCondition) + "%' or a.vipname like'%" + SqlText(CTvipCondition) + "%' or b.mobile like'%" + SqlText(CTvipCondition) + "%')";
                }
                if (storeid > 0)
                {
                    strsql += " and a.sid=" + storeid.ToString();
                }
                if (!string.IsNullOrWhiteSpace(saleid))
                {
                    strsql += " and a.saleid='" + SqlText(saleid) + "'";
                }
                if (!string.IsNullOrWhiteSpace(operid))
                {
                    strsql += " and a.operid = '" + SqlText(operid) + "'";
                }
                strsql += " ORDER BY a.createtime DESC";
                // As in the sales report, an exception is logged and an empty string is returned.
                json = ClientSynBusiness.Query(strsql, 0, 0);
            }
            catch (Exception ex)
            {
                SeviceLayer.Log4NetService.NotesToFile("请求接口GetCardTradedetailjson异常:" + ex.Message);
            }
            
            return json;
        }

        /// <summary>
        /// 会员次卡明细查询
        /// </summary>
        public BusunessResult GetMemberCardNumDetailList(DateTime starttime, DateTime endtime, int storeid, int opertype, string saleid, string viptypeid, string vipno, string billno, string typeid, string payid, int page, int pagesize, string operid)
        {
            bool success = false;
            string retmsg = "";
            // result starts as an empty list rather than null, so callers get an empty list when
            // the reply has no "list". sumData stays null in the same case.
            List<VIPCardNumDetailModel> result = new List<VIPCardNumDetailModel>();
            SumModel sumData = null;
            int recordcount = 0;

            try
            {
                var param = new Dictionary<string, string>();
                param.Add("starttime", starttime.ToString("yyyy-MM-dd HH:mm:ss"));
                param.Add("endtime", endtime.ToString("yyyy-MM-dd HH:mm:ss"));
                // A store or operation type of 0 or below is sent as an empty string, which leaves
                // that filter unset.
                param.Add("storesid", storeid > 0 ? storeid.ToString() : "");
                param.Add("opertype", opertype > 0 ? opertype.ToString() : "");
                param.Add("salesid", saleid);
                param.Add("viptypeid", viptypeid);
                param.Add("cond", vipno);
                param.Add("billno", billno);
                param.Add("typeid", typeid);
                param.Add("payid", payid);
                param.Add("page", page.ToString());
                param.Add("pagesize", pagesize.ToString());
                param.Add("operids", operid);

                string response = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/vipTimesCardQuery/getVipTimesCardDetailList.do", param, "会员次卡明细查询中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(response))
                {
                    var resultObj = (JObject)JsonConvert.DeserializeObject(response, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(resultObj))
                    {
                        success = true;
                        if (resultObj["data"] != null && !string.IsNullOrWhiteSpace(resultObj["data"].ToString()))
                        {
                            // "data" is parsed again from its string into a JObject before its
                            // "list", "sumData" and "count" fields are read one by one.
                            JObject record = (JObject)JsonConvert.DeserializeObject(resultObj["data"].ToString(), ClientSynBusiness.JsonSeriSetting);
                            if (record != null)
                            {
                                if (record["list"] != null && !string.IsNullOrWhiteSpace(record["list"].ToString()))
                                {
                                    result = JsonConvert.DeserializeObject<List<VIPCardNumDetailModel>>(record["list"].ToString());
                                }
                                if (record["sumData"] != null && !string.IsNullOrWhiteSpace(record["sumData"].ToString()))
                                {
                                    sumData = JsonConvert.DeserializeObject<SumModel>(record["sumData"].ToString());
                                }
                                if (record["count"] != null && !string.IsNullOrWhiteSpace(record["count"].ToString()))
                                {
                                    // count is the total number of matching records, which the
                                    // caller needs for paging beyond the current page.
                                    recordcount = Convert.ToInt32(record["count"]);
                                }
                            }
                        }
                    }
                    else
                    {
                        retmsg = resultObj["retmsg"].ToString();
                    }
                }
            }
            catch (System.Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(success, retmsg, result, sumData, recordcount);
        }
    }
}
