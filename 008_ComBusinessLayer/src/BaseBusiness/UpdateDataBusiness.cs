/*
 * Keeps the local SQLite store in step with data pulled from the server, and trims old sales
 * records by a retention setting. The generic replace methods work the same way: they read the
 * target table's columns with a query that returns no rows, take the model's public properties,
 * keep those whose names match a column, and write rows with parameterized "replace into"
 * statements in pages of 5000. UpdateData pages records down through ClientSynBusiness and either
 * writes each page at once (incremental) or gathers every page and hands the set to
 * CompareSynBusiness.UpdateALL (full). The flag getters and resetters read and write
 * t_bi_parameter rows, and server reachability is checked either by a bare TCP connect or by
 * calling a heartbeat endpoint. The class holds no fields of its own, so all shared state lives in
 * the static helpers it calls.
 */
using Models;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// Implements IUpdateDataBusiness; every method works through static helpers (DbHelper,
    /// ElecLabelDbHelper, ClientSynBusiness, CommBusiness, DBBusiness), so two instances share the
    /// same databases and settings.
    /// </summary>
    public class UpdateDataBusiness : IBaseBusiness.IUpdateDataBusiness
    {
        /// <summary>
        /// 程序启动时创建：按设置切换云地址
        /// </summary>
        public UpdateDataBusiness()
        {
            // Because this runs in the constructor, the domain switch has already happened before
            // any method of this instance calls ClientSynBusiness.
            ClientSynBusiness.SwitchDomainName();
        }

        /// <summary>
        /// Reads the RabbitUpdateFlag parameter with raw SQL rather than through ParamBusiness;
        /// ChangeUpdateFlag below writes the same row back to "0".
        /// </summary>
        public string GetRabbitUpdateFlag()
        {
            object obj = DbHelper.ExecuteScalar("select value from t_bi_parameter where code = 'RabbitUpdateFlag'");
            // A missing row gives null and a NULL column gives DBNull, whose ToString is empty, so
            // both fall into this branch and callers get "0", never null.
            if (obj == null || (obj != null && string.IsNullOrWhiteSpace(obj.ToString())))
            {
                return "0";
            }
            else
            {
                return obj.ToString();
            }
        }

        /// <summary>
        /// 全量更新产品信息
        /// </summary>
        /// <returns>更新结果 True为成功</returns>
        public BusunessResult UpdatePrudctData()
        {
            BusunessResult bResult = new BusunessResult();
            bResult.Success = false;
            // The b.status > 0 test in the WHERE clause drops products with no matching t_bi_type
            // row, because b.status is NULL for them and NULL > 0 is not true; the left join
            // therefore keeps only typed products of the current sid.
            String mSql = "select a.*,b.level,b.typeid1,b.typeid2,b.typeid3 from t_bi_product a left join t_bi_type b on a.typeid=b.typeid where a.status>0 and b.status > 0  and " + " a.sid = " + CommBusiness.systemParam.sid;
            DataTable dt = null;
            dt = DbHelper.ExecuteDataTable(mSql);
            // Success stays false only when ExecuteDataTable returns null; an empty table still
            // counts as success with zero rows in Data.
            if (dt != null)
            {
                bResult.Success = true;
                bResult.Data = dt;
            }
            return bResult;
        }

        /// <summary>
        /// 重置Rabbit app资料更新完成标识为0
        /// </summary>
        public bool ChangeUpdateFlag()
        {
            // If no RabbitUpdateFlag row exists the update matches nothing and no row is inserted,
            // so GetRabbitUpdateFlag keeps returning its "0" default.
            bool result = DbHelper.ExecuteSql("update t_bi_parameter set value = '0' where code = 'RabbitUpdateFlag'");
            return result;
        }

        /// <summary>
        /// 获取数据接收日期
        /// </summary>
        /// <returns></returns>
        public string GetRabbitReceiveDate()
        {
            // Unlike GetRabbitUpdateFlag, a missing or blank value gives an empty string here
            // rather than "0", so callers must test for empty.
            object obj = DbHelper.ExecuteScalar("select value from t_bi_parameter where code= 'RabbitReceiveDate' ");
            if (obj == null || (obj != null && string.IsNullOrWhiteSpace(obj.ToString())))
            {
                return string.Empty;
            }
            else
            {
                return obj.ToString();
            }
        }


        /// <summary>
        /// 网络是否正常
        /// </summary>
        /// <returns></returns>
        public bool IsHttpOnline()
        {
            // Uses the TCP connect check, not the heartbeat request in CheckHttpOnline, so it only
            // proves the server port accepts connections.
            return IsHttpOnlineNew();
        }

        public bool IsHttpOnlineNew()
        {
            bool result = false;
            // Only a connect is attempted below; no data is ever sent over this client.
            TcpClient tc = new TcpClient
            {
                SendTimeout = 5000 //设置5秒超时
            };
            // Host and port come from SERVER_URL; with no explicit port, Uri.Port gives the scheme
            // default, so an http address connects to port 80 and an https address to 443.
            Uri uri = new Uri(Constants.SERVER_URL);
            String ip = uri.Host;
            try
            {
                // A refused, unreachable or unresolvable host throws here; the catch logs it and
                // returns false without reaching the Close below.
                tc.Connect(ip, uri.Port);//连接到tcp
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("IsHttpOnlineNew Ex:" + ex.ToString());
                return false;
            }

            // Connected reflects the state after the last operation, which is the successful
            // Connect, so this is true on this path.
            result = tc.Connected;
            tc.Close();
            tc = null;
            return result;
        }



        /// <summary>
        /// 更新表数据
        /// </summary>
        /// <typeparam name="T">表对应的实体</typeparam>
        /// <param name="tablename">表名,</param>
        /// <param name="data">更新数据Json字符串</param>
        /// <param name="listData">更新数据List对象，非null时不处理data</param>
        /// <returns></returns>
        public bool ReplaceData<T>(String tablename, String data, List<T> listData = null)
        {
            // The condition 1=2 returns no rows, so the query costs little but still yields the
            // table's column set, which decides which model properties are written; a missing
            // table makes the lookup fail and the method returns false.
            DataTable dt = DbHelper.ExecuteDataTable(String.Format("select * from {0} where 1=2 ", tablename));
            if (dt == null || dt.Columns.Count <= 0)
            {
                Log4NetService.NotesToFile("自动更新表数据 " + tablename + "表的列集合无效，可能是不存在此表");
                return false;
            }
            if (listData == null)
            {
                // The JSON text is read only when no list is passed; it must be an array of
                // objects whose fields map to T.
                listData = JsonConvert.DeserializeObject<List<T>>(data);
            }
            if (listData == null || listData.Count <= 0)
            {
                // Empty or null input is treated as success and writes nothing.
                return true;
            }

            // Pages of 5000 rows: 12000 rows give 12000/5000+1 = 3 pages covering 0-4999,
            // 5000-9999 and 10000-11999; 10000 rows also give 3, and the third page is empty,
            // leaves colStr blank and is skipped by the check further down.
            int pageCount = listData.Count / 5000 + 1;
            // Property order from reflection fixes the column order; the same array is used for
            // every row, so each row's parameters come out in the same order.
            PropertyInfo[] propers = typeof(T).GetProperties();//获取模型列集合
            for (int j = 0; j < pageCount; j++)
            {
                String colStr = "";
                String values = "";
                // A fresh list per page, so each statement only carries that page's rows.
                List<SQLiteParameter[]> paraList = new List<SQLiteParameter[]>();
                for (int i = j * 5000; i < ((j + 1) * 5000); i++)
                {
                    if (i >= listData.Count)
                        break;
                    List<SQLiteParameter> paras = new List<SQLiteParameter>();
                    foreach (PropertyInfo proper in propers)
                    {
                        String name = proper.Name; //列名
                        // Properties with no matching column are left out, so the model may carry
                        // extra fields the local table lacks.
                        if (dt.Columns.Contains(name))
                        { //如果本地表中存,才进行赋值
                            object objv = proper.GetValue(listData[i], null); //列值
                            // The column and placeholder lists are built only from the first row
                            // of the page; later rows reuse them, which works because every row
                            // passes the same property and column filter.
                            if (i == j * 5000)
                            {
                                colStr += (colStr.Length == 0 ? "" : ",") + name;
                                // For columns id and name this yields colStr "id,name" and values
                                // "@id,@name".
                                values += (values.Length == 0 ? "@" : ",@") + name;
                            }
                            SQLiteParameter par = new SQLiteParameter();
                            par.ParameterName = "@" + name;
                            // A null property value is bound as DBNull so SQLite stores NULL
                            // rather than failing on a null parameter value.
                            par.Value = objv == null ? DBNull.Value : objv;
                            paras.Add(par);
                        }
                    }
                    // A row with no matching column adds no parameter set, so it is not written.
                    if (paras.Count > 0)
                    {
                        SQLiteParameter[] pa1 = paras.ToArray();
                        paraList.Add(pa1);
                    }
                }
                // Pages with no matched column, including the trailing empty page, send no
                // statement.
                if (!String.IsNullOrWhiteSpace(colStr))
                {
                    //执行插入更新
                    bool execFlag = DbHelper.ExecuteSql(String.Format(@"
 replace into {0}( {1} ) values( {2} )", tablename, colStr, values), paraList);
                    // The page goes to DbHelper.ExecuteSql as one statement text plus one
                    // parameter array per row; a failed page returns false at once, and pages
                    // already written stay written because no transaction spans pages here.
                    if (execFlag == false)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 按保存时间清理销售数据
        /// </summary>
        public void DeleteSaleBySaveTime(bool delteAll = false)
        {
            // A blank retention setting turns the whole cleanup off.
            if (string.IsNullOrWhiteSpace(CommBusiness.systemParam.CashFlowSaveTime))
            {
                return;
            }
            int saveDay = 0;
            // A setting that does not parse leaves saveDay at 0, which acts as zero days of
            // retention: uploaded records dated before today qualify.
            int.TryParse(CommBusiness.systemParam.CashFlowSaveTime, out saveDay);//保存天数

            // A negative number of days also turns the cleanup off.
            if (saveDay < 0)
            {
                return;
            }
            // The stopwatch times only the synchronous deletes; the background count started below
            // is not included.
            Stopwatch sw = new Stopwatch();
            sw.Start();
            Log4NetService.NotesToFile("DeleteSaleBySaveTime begin...");
            List<SQLiteParameter[]> allParam = new List<SQLiteParameter[]>();
            allParam.Add(new SQLiteParameter[]
            {
                new SQLiteParameter("@sid", CommBusiness.systemParam.sid)
            });
            // With delteAll, child rows go first because their deletes find the parent through
            // EXISTS on t_sale_master; if masters were removed first, these age-based deletes
            // would match nothing.
            if (delteAll)
            {
                //清理已上传的所有销售数据
                DbHelper.ExecuteSql(String.Format(@"delete from t_sale_payway 
                                                where exists(
                                                        select 1 from t_sale_master t where t.saleid = t_sale_payway.saleid and t.upflag = 1 and t.spid = {0} and t.sid = {1}
                                                                and julianday(date('now')) - julianday(date(t.billdate)) > {2}
                                                );", CommBusiness.GetSPID(), CommBusiness.GetSID(), saveDay), allParam);
                // Same age and upload rule as the payment delete: with saveDay 30, a bill 31 days
                // before today gives 31 > 30 and its lines go, while one exactly 30 days old
                // stays. date('now') is SQLite's UTC date.
                DbHelper.ExecuteSql(String.Format(@"
                                                delete from t_sale_detail 
                                                        where exists(
                                                                select 1 from t_sale_master t where t.saleid = t_sale_detail.saleid and t.upflag = 1 and t.spid = {0} and t.sid = {1}
                                                                and julianday(date('now')) - julianday(date(t.billdate)) > {2}
                                                        );"
                                        , CommBusiness.GetSPID()
                                        , CommBusiness.GetSID()
                                        , saveDay),allParam);
                // Sweeps payment rows whose master no longer exists for any spid and sid, not just
                // the current store, catching orphans left by earlier runs.
                DbHelper.ExecuteSql(string.Format(@"
                                                delete from t_sale_payway 
                                                        where not exists(
                                                                select 1 from t_sale_master t where t_sale_payway.spid = t.spid and t_sale_payway.sid = t.sid and t_sale_payway.saleid = t.saleid
                                                        );")
                                                    , allParam);
                // Same orphan sweep for sale detail rows.
                DbHelper.ExecuteSql(string.Format(@"
                                                delete from t_sale_detail 
                                                        where not exists(
                                                                select 1 from t_sale_master t where t_sale_detail.spid = t.spid and t_sale_detail.sid = t.sid and t_sale_detail.saleid = t.saleid
                                                        );")
                                                    , allParam);
            }
            // Master rows are pruned whether or not delteAll is set; without it their payment and
            // detail rows remain until a later full cleanup sweeps them as orphans.
            DbHelper.ExecuteSql(String.Format(@"
                                                delete from t_sale_master
                                                        where t_sale_master.upflag = 1 and t_sale_master.spid = {0} and t_sale_master.sid = {1}
                                                        and julianday(date('now')) - julianday(date(t_sale_master.billdate)) > {2};
                    "
                           , CommBusiness.GetSPID()
                           , CommBusiness.GetSID()
                           , saveDay)
                           , allParam);

            // Marks in the log that sale master cleanup is done before the other tables are
            // handled.
            Log4NetService.NotesToFile("DeleteSaleBySaveTime SaleMaster end");
            // Four statements in one text: deposit detail rows go before their headers for the
            // same EXISTS reason as above, while the half-draw and member money rows are removed
            // on age alone, with no upload check.
            DbHelper.ExecuteSql(String.Format(@"delete from t_sale_jkd_detail where spid = {0} and sid = {1} and exists (select 1 from t_sale_jkd t where t.spid = t_sale_jkd_detail.spid and t.sid = t_sale_jkd_detail.sid and t.flowid = t_sale_jkd_detail.flowid and t.upflag = 1 and julianday(date('now')) - julianday(date(t.createtime)) > {2});
                                            delete from t_sale_jkd where spid = {0} and sid = {1} and upflag = 1 and julianday(date('now')) - julianday(date(createtime)) > {2}; 
                                            delete from t_halfdraw_flow where spid = {0} and sid = {1} and julianday(date('now')) - julianday(date(createtime)) > {2}; 
                                            delete from t_vip_money_detail_pc where spid = {0} and sid = {1} and julianday(date('now')) - julianday(date(createtime)) > {2}; 
                                           "
                           , CommBusiness.GetSPID()
                           , CommBusiness.GetSID()
                           , saveDay)
                           , allParam);

            // Runs in the background and is not awaited, so HistorySaleDetailCount may still hold
            // its old value when this method returns.
            Task.Factory.StartNew(() =>
            {
                // The cutoff is the local date minus saveDay as 'yyyy-MM-dd' text, compared as a
                // string with createtime; with saveDay 30 it counts detail rows created before the
                // day 30 days back, and rows on the cutoff day carry a time part that sorts after
                // the bare date, so they are not counted.
                object countObj = DbHelper.ExecuteScalar(string.Format("select Count(1) from t_sale_detail where spid = {0} and sid= {1} and createtime < '{2}'", CommBusiness.GetSPID(), CommBusiness.GetSID(), DateTime.Now.Date.AddDays(saveDay * -1).ToString("yyyy-MM-dd")));
                // A null scalar is counted as zero.
                CommBusiness.HistorySaleDetailCount = countObj == null ? 0 : Convert.ToInt32(countObj);
            });
            sw.Stop();
            Log4NetService.NotesToFile(String.Format("DeleteSaleBySaveTime end {0}ms", sw.ElapsedMilliseconds));
        }

        /// <summary>
        /// 获取rabbit数据更新补数据标识
        /// </summary>
        public string GetRabbitDelDataUpdateFlag()
        {
            // Reads the global row (spid 0) for this flag, defaulting to "0" when it is absent.
            return DBBusiness.ParamBusiness.GetParameter(0, Constants.RabbitDelDataFlag, "0").value;
        }

        /// <summary>
        /// 重置Rabbit app数据更新补数据完成标识为0
        /// </summary>
        public void ResetRabbiDelDataUpdateFlag()
        {
            // Writes "0" to the global row for this flag with the current time; the sid and spid
            // of 0 match the lookup in the getter above.
            t_bi_parameter_Model m = new t_bi_parameter_Model()
            {
                spid = 0,
                sid = 0,
                code = Constants.RabbitDelDataFlag,
                value = "0",
                updatetime = CommBusiness.GetNow()
            };
            DBBusiness.ParamBusiness.UpdateParameter(m);
        }

        /// <summary>
        /// 获取rabbit数据更新补全数据标识
        /// </summary>
        public string GetRabbitDelALLDataUpdateFlag()
        {
            // Same global lookup with default "0", for the all-data flag.
            return DBBusiness.ParamBusiness.GetParameter(0, Constants.RabbitDelALLDataFlag, "0").value;
        }

        /// <summary>
        /// 重置Rabbit app数据更新补全数据完成标识为0
        /// </summary>
        public void ResetRabbiDelALLDataUpdateFlag()
        {
            // Resets the all-data flag row the same way as the flag reset above.
            t_bi_parameter_Model m = new t_bi_parameter_Model()
            {
                spid = 0,
                sid = 0,
                code = Constants.RabbitDelALLDataFlag,
                value = "0",
                updatetime = CommBusiness.GetNow()
            };
            DBBusiness.ParamBusiness.UpdateParameter(m);
        }

        /// <summary>
        /// 获取rabbit数据更新补全历史数据标识
        /// </summary>
        public string GetRabbitDelSaleDataUpdateFlag()
        {
            // Same global lookup with default "0", for the sale history flag.
            return DBBusiness.ParamBusiness.GetParameter(0, Constants.RabbitDelSaleDataFlag, "0").value;
        }

        /// <summary>
        /// 重置Rabbit app数据更新补全历史数据完成标识为0
        /// </summary>
        public void ResetRabbitDelSaleDataUpdateFlag()
        {
            // Resets the sale history flag row with the current time.
            t_bi_parameter_Model m = new t_bi_parameter_Model()
            {
                spid = 0,
                sid = 0,
                code = Constants.RabbitDelSaleDataFlag,
                value = "0",
                updatetime = CommBusiness.GetNow()
            };
            DBBusiness.ParamBusiness.UpdateParameter(m);
        }

        /// <summary>
        /// Global lookup with default "0"; this class has no matching reset for the VIP flag.
        /// </summary>
        public string GetRabbitDelVIPDataUpdateFlag()
        {
            return DBBusiness.ParamBusiness.GetParameter(0, Constants.RabbitDelVIPDataFlag, "0").value;
        }

        /// <summary>
        /// Global lookup with default "0" for the promotion flag; ResetRabbitPromotionFlag below
        /// clears it.
        /// </summary>
        public string GetRabbitPromotionFlag()
        {
            return DBBusiness.ParamBusiness.GetParameter(0, Constants.RabbitPromotionFlag, "0").value;
        }

        public void ResetRabbitPromotionFlag()
        {

            // Builds the same global parameter row as the other resets, with value "0".
            t_bi_parameter_Model m = new t_bi_parameter_Model()
            {
                spid = 0,
                sid = 0,
                code = Constants.RabbitPromotionFlag,
                value = "0",
                updatetime = CommBusiness.GetNow()
            };
            DBBusiness.ParamBusiness.UpdateParameter(m);
        }


        /// <summary>
        /// Pages are numbered from 1; paging goes on while a page returns at least 5000 rows, so
        /// 12000 server rows come as 5000, 5000 and 2000 and stop after the third request, while
        /// exactly 10000 rows need a third request that returns fewer than 5000 or null.
        /// </summary>
        public void UpdateData<T>(string tablename, bool incrementUpdate = true)
        {
            int pageIndex = 0;
            bool queryShow = true;
            bool cmpFlag = false;
            List<T> cmpData = new List<T>();
            do
            {
                pageIndex++;
                List<T> rabbitData = ClientSynBusiness.CheckTableDown<T>(incrementUpdate, tablename, pageIndex, "", "1");
                #region 获取数据
                // A null page ends paging and clears cmpFlag, so in full mode a null on any page
                // skips UpdateALL even when earlier pages were collected.
                if (rabbitData == null)
                {
                    queryShow = false;
                    cmpFlag = false;
                }
                else
                {
                    // The 5000 threshold matches the page size of the replace methods; a shorter
                    // page is taken as the last one.
                    queryShow = rabbitData.Count >= 5000;
                    if (incrementUpdate == false)
                    {
                        cmpFlag = true;
                        // Full mode holds every page in memory until paging ends, so the
                        // comparison sees the whole server set at once.
                        cmpData.AddRange(rabbitData);
                    }
                    else
                    {
                        // Incremental mode writes each page as it arrives through the shared
                        // DBBusiness instance; the success result of ReplaceData is not checked.
                        DBBusiness.UpdateDataBusiness.ReplaceData(tablename, "", rabbitData);
                    }
                }
                #endregion
            } while (queryShow);

            // Only a full update that ended on a non-null page reaches the compare step.
            if (incrementUpdate == false && cmpFlag)
            {
                ((IBaseBusiness.ICompareSynBusiness)new CompareSynBusiness()).UpdateALL<T>(tablename, cmpData);
            }
        }

        /// <summary>
        /// 请求心跳接口检测网络
        /// </summary>
        public BusunessResult CheckHttpOnline()
        {
            // The result defaults to offline with no date; only a parsed success reply sets them.
            bool flag = false;
            string date = string.Empty;
            try
            {
                Dictionary<string, string> body = new Dictionary<string, string>();
                // The heartbeat is a request with an empty body to the server's heartbeat path.
                string url = Constants.SERVER_URL + "/sys/heartbeat";
                String result = ClientSynBusiness.ZMHttpRequest(url, body, 0);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    // A reply that is not a JSON object makes the cast throw, which the catch
                    // below logs and reports as offline.
                    JObject jObj = (JObject)JsonConvert.DeserializeObject(result);
                    if (ClientSynBusiness.isSuccess(jObj))
                    {
                        flag = true;
                        // The server's requesttime is passed back when present; a success reply
                        // without it still counts as online with an empty date.
                        if (jObj["requesttime"] != null)
                        {
                            date = jObj["requesttime"].ToString();
                        }
                    }
                    else
                    {
                        // The failure text is read from retmsg; if that field is absent the
                        // dereference throws and the catch below logs it instead.
                        Log4NetService.NotesToFile(url + "--> " + jObj["retmsg"].ToString());
                    }
                }
            }
            catch (Exception err)
            {
                Log4NetService.NotesToFile("请求心跳接口异常:" + err.Message);
            }
            // Returns the online flag together with the server time string, or an empty string
            // when none came back.
            return new BusunessResult(flag, date);
        }

        /// <summary>
        /// 更新下载队列表逻辑
        /// </summary>
        /// <param name="list"></param>
        public void UpdateDownLoadQueueInfo(List<t_download_queue_info_Model> list)
        {
            // An empty list returns before any connection or transaction is opened.
            if (list.Count <= 0)
                return;
            // The column list and the @ names must stay in step with the parameters built per row
            // below; a name missing on either side makes the row insert fail.
            string commandText = "replace into t_download_queue_info ( id,productid,sid,spid,code,barcode,name,shortname,helpcode,size,packagenum,packageid,typeid,typename,unit,brandname,itemtype,pricetype,selltype,joinrate,inprice,sellprice,minsellprice,mprice1,mprice2,mprice3,pfprice1,pfprice2,pfprice3,pstype,psprice,home,stockflag,maxstock,minstock,pointtype,pointbase,point,validday,deducttype,deductvalue,sellflag,changepriceflag,colorsizeflag,dscflag,presentflag,vendorid,vendorname,status,createtime,updatetime,operid,opername,pointflag,itemstatus,colorgroupid, sizegroupid,promotionflag,initstorage,fabric,lining,component,promotionprice,promotionbegintime,promotionendtime,labelflag,itempromotionflag,  ssendflagid,storename,sendstatus,updaterecinfo,operatetime)  values ( @id,@productid,@sid,@spid,@code,@barcode,@name,@shortname,@helpcode,@size,@packagenum,@packageid,@typeid,@typename,@unit,@brandname,@itemtype,@pricetype,@selltype,@joinrate,@inprice,@sellprice,@minsellprice,@mprice1,@mprice2,@mprice3,@pfprice1,@pfprice2,@pfprice3,@pstype,@psprice,@home,@stockflag,@maxstock,@minstock,@pointtype,@pointbase,@point,@validday,@deducttype,@deductvalue,@sellflag,@changepriceflag,@colorsizeflag,@dscflag,@presentflag,@vendorid,@vendorname,@status,@createtime,@updatetime,@operid,@opername,@pointflag,@itemstatus,@colorgroupid,@sizegroupid,@promotionflag,@initstorage,@fabric,@lining,@component,@promotionprice,@promotionbegintime,@promotionendtime,@labelflag,@itempromotionflag,  @ssendflagid,@storename,@sendstatus,@updaterecinfo,@operatetime)";
            List<SQLiteParameter[]> paraList = new List<SQLiteParameter[]>();
            // All rows are written on this one connection inside one transaction, so the commit
            // keeps either the whole list or, after an exception, nothing.
            SQLiteConnection conn = DbHelper.getConnection();
            System.Data.IDbTransaction idbTran = conn.BeginTransaction();
            try
            {
                foreach (var item in list)
                {
                    // A fresh parameter array per row, bound by name to the placeholders of
                    // commandText.
                    var pars = new[]{  new SQLiteParameter("@id", item.id),  new SQLiteParameter("@productid", item.productid),  new SQLiteParameter("@sid", item.sid),  new SQLiteParameter("@spid", item.spid),  new SQLiteParameter("@code", item.code),  new  SQLiteParameter("@barcode", item.barcode),  new SQLiteParameter("@name", item.name),  new SQLiteParameter("@shortname", item.shortname),  new SQLiteParameter("@helpcode", item.helpcode),  new  SQLiteParameter("@size", item.size),  new SQLiteParameter("@packagenum", item.packagenum),  new SQLiteParameter("@packageid", item.packageid),  new SQLiteParameter("@typeid", item.typeid),  new  SQLiteParameter("@typename", item.typename),  new SQLiteParameter("@unit", item.unit),  new SQLiteParameter("@brandname", item.brandname),  new  SQLiteParameter("@itemtype", item.itemtype),  new SQLiteParameter("@pricetype", item.pricetype),  new SQLiteParameter("@selltype", item.selltype),  new  SQLiteParameter("@joinrate", item.joinrate),  new SQLiteParameter("@inprice", item.inprice),  new SQLiteParameter("@sellprice", item.sellprice),  new  SQLiteParameter("@minsellprice", item.minsellprice),  new SQLiteParameter("@mprice1", item.mprice1),  new SQLiteParameter("@mprice2", item.mprice2),  new  SQLiteParameter("@mprice3", item.mprice3),  new SQLiteParameter("@pfprice1", item.pfprice1),  new SQLiteParameter("@pfprice2", item.pfprice2),  new  SQLiteParameter("@pfprice3", item.pfprice3),  new SQLiteParameter("@pstype", item.pstype),  new SQLiteParameter("@psprice", item.psprice),  new  SQLiteParameter("@home", item.home),  new SQLiteParameter("@stockflag", item.stockflag),  new SQLiteParameter("@maxstock", item.maxstock),  new  SQLiteParameter("@minstock", item.minstock),  new SQLiteParameter("@pointtype", item.pointtype),  new SQLiteParameter("@pointbase", item.pointbase),  new  SQLiteParameter("@point", item.point),  new SQLiteParameter("@validday", item.validday),  new SQLiteParameter("@deducttype", item.deducttype),  new  SQLiteParameter("@deductvalue", item.deductvalue),  new SQLiteParameter("@sellflag", item.sellflag),  new SQLiteParameter("@changepriceflag", item.changepriceflag),  new  SQLiteParameter("@colorsizeflag", item.colorsizeflag),  new SQLiteParameter("@dscflag", item.dscflag),  new SQLiteParameter("@presentflag", item.presentflag),  new SQLiteParameter("@vendorid", item.vendorid),  new  SQLiteParameter("@vendorname", item.vendorname),  new SQLiteParameter("@status", item.status),  new SQLiteParameter("@createtime", item.createtime),  new  SQLiteParameter("@updatetime", item.updatetime),  new SQLiteParameter("@operid", item.operid),  new SQLiteParameter("@opername", item.opername),  new  SQLiteParameter("@pointflag", item.pointflag),  new SQLiteParameter("@itemstatus", item.itemstatus),  new SQLiteParameter("@colorgroupid", item.colorgroupid),  new  SQLiteParameter("@sizegroupid", item.sizegroupid),  new SQLiteParameter("@promotionflag", item.promotionflag),  new SQLiteParameter("@initstorage", item.initstorage),  new  SQLiteParameter("@fabric", item.fabric),  new SQLiteParameter("@lining", item.lining),  new SQLiteParameter("@component", item.component),  new  SQLiteParameter("@promotionprice", item.promotionprice),  new SQLiteParameter("@promotionbegintime", item.promotionbegintime),  new  SQLiteParameter("@promotionendtime", item.promotionendtime),  new SQLiteParameter("@labelflag", item.labelflag),  new  SQLiteParameter("@itempromotionflag", item.itempromotionflag),  new SQLiteParameter("@ssendflagid", item.ssendflagid),  new  SQLiteParameter("@storename", item.storename),  new SQLiteParameter("@sendstatus", item.sendstatus),  new  SQLiteParameter("@updaterecinfo", item.updaterecinfo),  new SQLiteParameter("@operatetime", item.operatetime)
                }
                    ;
                    SQLiteCommand command = new SQLiteCommand(conn);
                    command.CommandText = commandText;
                    command.Parameters.AddRange(pars);
                    // Each row is its own command run; replace into removes any row that clashes
                    // on a unique key before inserting the new one.
                    command.ExecuteNonQuery();
                }
                idbTran.Commit();
            }
            catch (Exception ex)
            {
                // Undoes every row written so far; the exception is logged and not rethrown, so
                // callers see no error.
                idbTran.Rollback();
                Log4NetService.NotesToFile("UpdateDownLoadQueueInfo异常:" + ex.Message);
            }
        }

        /// <summary>
        /// 更新标签队列表逻辑
        /// </summary>
        /// <param name="list"></param>
        public void UpdateLabelQueueInfo(List<t_label_queue_info_Model> list)
        {
            // Same as UpdateDownLoadQueueInfo but for the label queue table; an empty list does
            // nothing.
            if (list.Count <= 0)
                return;
            // The column list matches the one for the download queue, so both queue tables must
            // share this layout.
            string commandText = "replace into t_label_queue_info ( id,productid,sid,spid,code,barcode,name,shortname,helpcode,size,packagenum,packageid,typeid,typename,unit,brandname,itemtype,pricetype,selltype,joinrate,inprice,sellprice,minsellprice,mprice1,mprice2,mprice3,pfprice1,pfprice2,pfprice3,pstype,psprice,home,stockflag,maxstock,minstock,pointtype,pointbase,point,validday,deducttype,deductvalue,sellflag,changepriceflag,colorsizeflag,dscflag,presentflag,vendorid,vendorname,status,createtime,updatetime,operid,opername,pointflag,itemstatus,colorgroupid, sizegroupid,promotionflag,initstorage,fabric,lining,component,promotionprice,promotionbegintime,promotionendtime,labelflag,itempromotionflag,  ssendflagid,storename,sendstatus,updaterecinfo,operatetime)  values ( @id,@productid,@sid,@spid,@code,@barcode,@name,@shortname,@helpcode,@size,@packagenum,@packageid,@typeid,@typename,@unit,@brandname,@itemtype,@pricetype,@selltype,@joinrate,@inprice,@sellprice,@minsellprice,@mprice1,@mprice2,@mprice3,@pfprice1,@pfprice2,@pfprice3,@pstype,@psprice,@home,@stockflag,@maxstock,@minstock,@pointtype,@pointbase,@point,@validday,@deducttype,@deductvalue,@sellflag,@changepriceflag,@colorsizeflag,@dscflag,@presentflag,@vendorid,@vendorname,@status,@createtime,@updatetime,@operid,@opername,@pointflag,@itemstatus,@colorgroupid,@sizegroupid,@promotionflag,@initstorage,@fabric,@lining,@component,@promotionprice,@promotionbegintime,@promotionendtime,@labelflag,@itempromotionflag,  @ssendflagid,@storename,@sendstatus,@updaterecinfo,@operatetime)";
            List<SQLiteParameter[]> paraList = new List<SQLiteParameter[]>();
            // One connection and one transaction cover the whole list.
            SQLiteConnection conn = DbHelper.getConnection();
            System.Data.IDbTransaction idbTran = conn.BeginTransaction();
            try
            {
                foreach (var item in list)
                {
                    // Parameters are built per row from the model fields, in the same order as the
                    // placeholders.
                    var pars = new[]{  new SQLiteParameter("@id", item.id),  new SQLiteParameter("@productid", item.productid),  new SQLiteParameter("@sid", item.sid),  new SQLiteParameter("@spid", item.spid),  new SQLiteParameter("@code", item.code),  new  SQLiteParameter("@barcode", item.barcode),  new SQLiteParameter("@name", item.name),  new SQLiteParameter("@shortname", item.shortname),  new SQLiteParameter("@helpcode", item.helpcode),  new  SQLiteParameter("@size", item.size),  new SQLiteParameter("@packagenum", item.packagenum),  new SQLiteParameter("@packageid", item.packageid),  new SQLiteParameter("@typeid", item.typeid),  new  SQLiteParameter("@typename", item.typename),  new SQLiteParameter("@unit", item.unit),  new SQLiteParameter("@brandname", item.brandname),  new  SQLiteParameter("@itemtype", item.itemtype),  new SQLiteParameter("@pricetype", item.pricetype),  new SQLiteParameter("@selltype", item.selltype),  new  SQLiteParameter("@joinrate", item.joinrate),  new SQLiteParameter("@inprice", item.inprice),  new SQLiteParameter("@sellprice", item.sellprice),  new  SQLiteParameter("@minsellprice", item.minsellprice),  new SQLiteParameter("@mprice1", item.mprice1),  new SQLiteParameter("@mprice2", item.mprice2),  new  SQLiteParameter("@mprice3", item.mprice3),  new SQLiteParameter("@pfprice1", item.pfprice1),  new SQLiteParameter("@pfprice2", item.pfprice2),  new  SQLiteParameter("@pfprice3", item.pfprice3),  new SQLiteParameter("@pstype", item.pstype),  new SQLiteParameter("@psprice", item.psprice),  new  SQLiteParameter("@home", item.home),  new SQLiteParameter("@stockflag", item.stockflag),  new SQLiteParameter("@maxstock", item.maxstock),  new  SQLiteParameter("@minstock", item.minstock),  new SQLiteParameter("@pointtype", item.pointtype),  new SQLiteParameter("@pointbase", item.pointbase),  new  SQLiteParameter("@point", item.point),  new SQLiteParameter("@validday", item.validday),  new SQLiteParameter("@deducttype", item.deducttype),  new  SQLiteParameter("@deductvalue", item.deductvalue),  new SQLiteParameter("@sellflag", item.sellflag),  new SQLiteParameter("@changepriceflag", item.changepriceflag),  new  SQLiteParameter("@colorsizeflag", item.colorsizeflag),  new SQLiteParameter("@dscflag", item.dscflag),  new SQLiteParameter("@presentflag", item.presentflag),  new SQLiteParameter("@vendorid", item.vendorid),  new  SQLiteParameter("@vendorname", item.vendorname),  new SQLiteParameter("@status", item.status),  new SQLiteParameter("@createtime", item.createtime),  new  SQLiteParameter("@updatetime", item.updatetime),  new SQLiteParameter("@operid", item.operid),  new SQLiteParameter("@opername", item.opername),  new  SQLiteParameter("@pointflag", item.pointflag),  new SQLiteParameter("@itemstatus", item.itemstatus),  new SQLiteParameter("@colorgroupid", item.colorgroupid),  new  SQLiteParameter("@sizegroupid", item.sizegroupid),  new SQLiteParameter("@promotionflag", item.promotionflag),  new SQLiteParameter("@initstorage", item.initstorage),  new  SQLiteParameter("@fabric", item.fabric),  new SQLiteParameter("@lining", item.lining),  new SQLiteParameter("@component", item.component),  new  SQLiteParameter("@promotionprice", item.promotionprice),  new SQLiteParameter("@promotionbegintime", item.promotionbegintime),  new  SQLiteParameter("@promotionendtime", item.promotionendtime),  new SQLiteParameter("@labelflag", item.labelflag),  new  SQLiteParameter("@itempromotionflag", item.itempromotionflag),  new SQLiteParameter("@ssendflagid", item.ssendflagid),  new  SQLiteParameter("@storename", item.storename),  new SQLiteParameter("@sendstatus", item.sendstatus),  new  SQLiteParameter("@updaterecinfo", item.updaterecinfo),  new SQLiteParameter("@operatetime", item.operatetime)
                }
                    ;
                    SQLiteCommand command = new SQLiteCommand(conn);
                    command.CommandText = commandText;
                    command.Parameters.AddRange(pars);
                    // One replace per row inside the open transaction.
                    command.ExecuteNonQuery();
                }
                idbTran.Commit();
            }
            catch (Exception ex)
            {
                // Any failing row rolls back the whole batch; the error is only logged.
                idbTran.Rollback();
                Log4NetService.NotesToFile("UpdateLabelQueueInfo异常:" + ex.Message);
            }
        }

        /// <summary>
        /// 维护时打印队列自动获取字段表数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="tablename"></param>
        /// <param name="data"></param>
        /// <param name="listData"></param>
        public void ReplaceLabelDataAuto<T>(String tablename, String data, List<T> listData = null)
        {

            // Column probe as in ReplaceData; a missing table ends the call with only a log entry,
            // since this method returns nothing.
            DataTable dt = DbHelper.ExecuteDataTable(String.Format("select * from {0} where 1=2 ", tablename));
            if (dt == null || dt.Columns.Count <= 0)
            {
                Log4NetService.NotesToFile("自动更新表数据 " + tablename + "表的列集合无效，可能是不存在此表");
                return;
            }
            if (listData == null)
            {
                listData = JsonConvert.DeserializeObject<List<T>>(data);
                // Logs how many print rows arrived from the JSON, 0 when it did not parse to a
                // list.
                Log4NetService.NotesToFile("收到安卓打印" + (listData == null ? 0 : listData.Count).ToString() + "条");
            }
            if (listData == null || listData.Count <= 0)
            {
                return;
            }

            // Same page split as ReplaceData: n/5000+1 pages, the last possibly empty.
            int pageCount = listData.Count / 5000 + 1;
            PropertyInfo[] propers = typeof(T).GetProperties();//获取模型列集合
            for (int j = 0; j < pageCount; j++)
            {
                String colStr = "";//列
                String values = "";//值
                List<SQLiteParameter[]> paraList = new List<SQLiteParameter[]>();
                for (int i = j * 5000; i < ((j + 1) * 5000); i++)
                {
                    if (i >= listData.Count)
                        break;
                    List<SQLiteParameter> paras = new List<SQLiteParameter>();
                    foreach (PropertyInfo proper in propers)
                    {
                        String name = proper.Name; //列名
                        // For each row's id property a background thread reports the id through
                        // UpdateLabelPrnFlag, so the write below does not wait on that call.
                        if (name == "id")
                        {
                            // The row is copied to a local first so the thread reads this row's id
                            // even after i has moved on.
                            T rowItem = listData[i];
                            Thread thread1 = new Thread(() =>
                            {
                                try
                                {
                                    // Any error from reading the id or from UpdateLabelPrnFlag is
                                    // swallowed inside the thread.
                                    object id = proper.GetValue(rowItem, null);
                                    if (id != null)
                                    {
                                        ClientSynBusiness.UpdateLabelPrnFlag(id.ToString());
                                    }
                                }
                                catch
                                {

                                }
                            });
                            // The thread runs in a single-threaded apartment and, as a background
                            // thread, does not keep the process alive on exit.
                            thread1.SetApartmentState(ApartmentState.STA);
                            thread1.IsBackground = true;
                            thread1.Start();
                        }

                        // The column filter and the first-row-only column list work as in
                        // ReplaceData.
                        if (dt.Columns.Contains(name))
                        { //如果本地表中存,才进行赋值
                            object objv = proper.GetValue(listData[i], null); //列值
                            if (i == j * 5000)
                            {
                                colStr += (colStr.Length == 0 ? "" : ",") + name;
                                values += (values.Length == 0 ? "@" : ",@") + name;
                            }
                            SQLiteParameter par = new SQLiteParameter();
                            par.ParameterName = "@" + name;
                            par.Value = objv == null ? DBNull.Value : objv;
                            paras.Add(par);
                        }
                    }
                    // Unlike ReplaceData, each row runs its own statement as soon as its
                    // parameters are ready; the return value is not checked, so a failing row does
                    // not stop the rest.
                    if (paras.Count > 0)
                    {
                        SQLiteParameter[] pa1 = paras.ToArray();
                        //执行插入更新
                        DbHelper.ExecuteSql(String.Format(@"replace into {0}( {1} ) values( {2} )", tablename, colStr, values), pa1);
                    }
                }
            }
        }

        /// <summary>
        /// 自动获取字段表数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="tablename"></param>
        /// <param name="data"></param>
        /// <param name="listData"></param>
        /// <param name="delWhere">需要先清除的条件</param>
        public void ReplaceDataAuto<T>(String tablename, String data, List<T> listData = null, String delWhere = "")
        {

            // Same column probe as ReplaceData; a missing table ends the call before any delete
            // runs.
            DataTable dt = DbHelper.ExecuteDataTable(String.Format("select * from {0} where 1=2 ", tablename));
            if (dt == null || dt.Columns.Count <= 0)
            {
                Log4NetService.NotesToFile("自动更新表数据 " + tablename + "表的列集合无效，可能是不存在此表");
                return;
            }
            #region 先清除数据
            // delWhere is placed into the SQL text as given and must be a valid condition on this
            // table, for example "sid = 5" gives "delete from t where sid = 5".
            if (!string.IsNullOrWhiteSpace(delWhere))
            {
                string delSql = string.Format("delete from {0} where {1}", tablename, delWhere);
                Log4NetService.NotesToFile("自动更新表数据 " + tablename + " 准备清除指定记录 " + delSql);
                // The delete runs before the data is parsed, so a non-empty delWhere with empty or
                // unparsable data clears the rows and writes nothing back.
                DbHelper.ExecuteSql(delSql);
                Log4NetService.NotesToFile("自动更新表数据 " + tablename + " 已清除");
            }
            #endregion
            if (listData == null)
            {
                listData = JsonConvert.DeserializeObject<List<T>>(data);
            }
            if (listData == null || listData.Count <= 0)
            {
                return;
            }

            // Same page split as ReplaceData.
            int pageCount = listData.Count / 5000 + 1;
            PropertyInfo[] propers = typeof(T).GetProperties();
            //获取模型列集合
            for (int j = 0; j < pageCount; j++)
            {
                String colStr = "";//列
                String values = "";//值
                List<SQLiteParameter[]> paraList = new List<SQLiteParameter[]>();
                for (int i = j * 5000; i < ((j + 1) * 5000); i++)
                {
                    if (i >= listData.Count)
                        break;
                    List<SQLiteParameter> paras = new List<SQLiteParameter>();
                    foreach (PropertyInfo proper in propers)
                    {
                        String name = proper.Name; //列名
                        // Only properties that match a column of the local table are written.
                        if (dt.Columns.Contains(name))
                        { //如果本地表中存,才进行赋值
                            object objv = proper.GetValue(listData[i], null); //列值
                            // Column and placeholder lists come from the first row of each page
                            // and are reused for the rest of the page.
                            if (i == j * 5000)
                            {
                                colStr += (colStr.Length == 0 ? "" : ",") + name;
                                values += (values.Length == 0 ? "@" : ",@") + name;
                            }
                            SQLiteParameter par = new SQLiteParameter();
                            par.ParameterName = "@" + name;
                            par.Value = objv == null ? DBNull.Value : objv;
                            paras.Add(par);
                        }
                    }
                    // Each row is written on its own, with the same column list; failures are not
                    // checked.
                    if (paras.Count > 0)
                    {
                        SQLiteParameter[] pa1 = paras.ToArray();
                        //执行插入更新
                        DbHelper.ExecuteSql(String.Format(@"
 replace into {0}( {1} ) values( {2} )", tablename, colStr, values), pa1);
                    }
                }
            }
        }

        /// <summary>
        /// 自动获取字段表数据(维护独立处理)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="tablename"></param>
        /// <param name="data"></param>
        /// <param name="listData"></param>
        public void ReplaceDataAutoDepart<T>(String tablename, String data, List<T> listData = null)
        {
            // Unlike the other replace methods, no column probe is made: this method updates only
            // existing rows matched by productid and only the four promotion columns.
            if (listData == null)
            {
                listData = JsonConvert.DeserializeObject<List<T>>(data);
            }
            PropertyInfo[] propers = typeof(T).GetProperties();
            if (listData == null || listData.Count <= 0)
            {
                return;
            }

            // Same page split as the other replace methods; the paging only groups the loop, since
            // each row is its own update.
            int pageCount = listData.Count / 5000 + 1;
            // Any exception ends the whole call silently in the empty catch below; rows updated
            // before it keep their changes.
            try
            {
                for (int j = 0; j < pageCount; j++)
                {
                    String colStr = "";
                    String PromotionProductid = "";

                    for (int i = j * 5000; i < ((j + 1) * 5000); i++)
                    {
                        if (i >= listData.Count)
                            break;

                        String propertyName = "";
                        Object propertyValue = null;
                        // The SET list is rebuilt for each row because each row becomes its own
                        // UPDATE statement.
                        colStr = "";
                        List<SQLiteParameter> paras = new List<SQLiteParameter>();
                        foreach (PropertyInfo proper in propers)
                        {
                            propertyName = proper.Name; //列名
                            propertyValue = proper.GetValue(listData[i], null); //列值
                            // Only these four properties go into the SET list, in the order
                            // reflection returns them.
                            if (propertyName == "promotionprice" || propertyName == "promotionbegintime"
                                || propertyName == "promotionendtime" || propertyName == "itempromotionflag")
                            {
                                // The two time properties are cast to DateTime and stored as
                                // "yyyy-MM-dd HH:mm:ss" text; a value of any other type makes the
                                // cast throw.
                                if (propertyName == "promotionbegintime" || propertyName == "promotionendtime")
                                {
                                    colStr += (colStr.Length == 0 ? "" : ",") + propertyName + "=@" + propertyName;
                                    paras.Add(new SQLiteParameter { ParameterName = "@" + propertyName, Value = ((DateTime)propertyValue).ToString("yyyy-MM-dd HH:mm:ss") });
                                }
                                else
                                {
                                    colStr += (colStr.Length == 0 ? "" : ",") + propertyName + "=@" + propertyName;
                                    // Price and flag values are stored as their string form; a
                                    // null value makes ToString throw into the catch.
                                    paras.Add(new SQLiteParameter { ParameterName = "@" + propertyName, Value = propertyValue.ToString() });
                                }
                            }
                            // The product id becomes the key of the WHERE clause below.
                            if (propertyName == "productid")
                            {
                                //获取商品ID
                                PromotionProductid = propertyValue.ToString();
                            }
                        }
                        // When at least one promotion column was set, updatetime is added as local
                        // time written straight into the SQL text.
                        if (colStr.Length > 2)
                        {
                            colStr += ",updatetime = '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                        }
                        paras.Add(new SQLiteParameter { ParameterName = "@productid", Value = PromotionProductid });
                        // A row with price and both times gives "update t set
                        // promotionprice=@promotionprice,promotionbegintime=@promotionbegintime,promotionendtime=@promotionendtime,updatetime
                        // = '...' where productid = @productid", in reflection order.
                        DbHelper.ExecuteSql(String.Format(@"update {0} set {1}  where productid = @productid ", tablename, colStr), paras.ToArray());
                    }
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// 获取Rabbit app服务器通知状态
        /// </summary>
        public string GetRabbitServerStatusFlag()
        {
            // Defaults to "1" when the parameter row is absent, unlike the other flags, which
            // default to "0".
            return DBBusiness.ParamBusiness.GetParameter(0, Constants.RabbitServerStatusFlag, "1").value;
        }

        /// <summary>
        /// 调用时间接口回调等级
        /// </summary>
        /// <returns></returns>
        public string GetRabbitEvaluateFlag()
        {
            // Defaults to "5" when the parameter row is absent.
            return DBBusiness.ParamBusiness.GetParameter(0, Constants.RabbitEvaluateFlag, "5").value;
        }


        /// <summary>
        /// 专用上传数据，根据字段表数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="tablename"></param>
        /// <param name="data"></param>
        /// <param name="listData"></param>
        public void XiaoFeiReplaceData<T>(String tablename, String data, List<T> listData = null)
        {
            // Same flow as ReplaceData but against the database behind ElecLabelDbHelper, and with
            // no return value.
            DataTable dt = ElecLabelDbHelper.ExecuteDataTable(String.Format("select * from {0} where 1=2 ", tablename));
            if (dt == null || dt.Columns.Count <= 0)
            {
                Log4NetService.NotesToFile("自动更新表数据 " + tablename + "表的列集合无效，可能是不存在此表");
                return;
            }
            if (listData == null)
            {
                listData = JsonConvert.DeserializeObject<List<T>>(data);
            }
            if (listData == null || listData.Count <= 0)
            {
                return;
            }

            // Same page split: n/5000+1 pages, the last possibly empty and then skipped.
            int pageCount = listData.Count / 5000 + 1;
            PropertyInfo[] propers = typeof(T).GetProperties();//获取模型列集合
            for (int j = 0; j < pageCount; j++)
            {
                String colStr = "";
                String values = "";
                List<SQLiteParameter[]> paraList = new List<SQLiteParameter[]>();
                for (int i = j * 5000; i < ((j + 1) * 5000); i++)
                {
                    if (i >= listData.Count)
                        break;
                    List<SQLiteParameter> paras = new List<SQLiteParameter>();
                    foreach (PropertyInfo proper in propers)
                    {
                        String name = proper.Name; //列名
                        // Properties are filtered by the columns of the ElecLabelDbHelper table,
                        // not the main database.
                        if (dt.Columns.Contains(name))
                        { //如果本地表中存,才进行赋值
                            object objv = proper.GetValue(listData[i], null); //列值
                            // Column list from the first row of the page, reused for the rest.
                            if (i == j * 5000)
                            {
                                colStr += (colStr.Length == 0 ? "" : ",") + name;
                                values += (values.Length == 0 ? "@" : ",@") + name;
                            }
                            SQLiteParameter par = new SQLiteParameter();
                            par.ParameterName = "@" + name;
                            par.Value = objv == null ? DBNull.Value : objv;
                            paras.Add(par);
                        }
                    }
                    // Each matched row adds one parameter array to the page's batch.
                    if (paras.Count > 0)
                    {
                        SQLiteParameter[] pa1 = paras.ToArray();
                        paraList.Add(pa1);
                    }
                }
                // One statement text and the page's parameter sets go to ElecLabelDbHelper; its
                // result is ignored, so a failing page does not stop later pages.
                if (!String.IsNullOrWhiteSpace(colStr))
                {
                    //执行插入更新
                    ElecLabelDbHelper.ExecuteSql(String.Format(@"
 replace into {0}( {1} ) values( {2} )", tablename, colStr, values), paraList);
                }
            }
        }

        /// <summary>
        /// 离线代理商更新特定表后的业务
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="tablename"></param>
        /// <param name="dataList"></param>
        public void UpdateOffLineSpecData<T>(String tablename, List<T> dataList)
        {
            // Changes the items of dataList in place and writes nothing itself; tables other than
            // these two pass through unchanged.
            if (tablename == "sys_store")
            {
                //处理terminalkey加密
                foreach (var t in dataList)
                {
                    // Each store record's terminal key is handed to
                    // LeshuaBusiness.encryptTerminalKey, which works on the record object itself.
                    LeshuaBusiness.encryptTerminalKey(t as sys_store_Model);
                }
            }
            else if (tablename == "sys_pay_ipaddress")
            {
                foreach (var t in dataList)
                {
                    var tm = t as sys_pay_ipaddress_Model;
                    // The address is replaced by the lower-cased result of MD5Encrypt with
                    // DownDataMD5key, so the stored value is that digest rather than the address
                    // itself.
                    tm.ipaddress = SeviceLayer.InterfaceService.EncryptionUtils.MD5Encrypt(tm.ipaddress, Constants.DownDataMD5key).ToLower();
                }
            }
        }
    }
}
