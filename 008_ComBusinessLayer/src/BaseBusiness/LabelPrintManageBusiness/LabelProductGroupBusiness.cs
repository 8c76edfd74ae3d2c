/*
 * Manages label-printing product groups in two stores: the local SQLite tables
 * t_label_product_group and t_label_product_group_detail, and a remote server reached through
 * labelprintscheme endpoints. Insert or Update write a local group row. InsertDetail replaces a
 * group's product list in one transaction, and DeleteDetail clears it. QueryProductListByGroup
 * reads a group's products from the local tables, and APIGetGroupDetail fetches them from the
 * server; both then fill the same print fields on every row, including a supplier code looked up
 * through the shared labelPrintBusiness field. The API methods report their outcome as a
 * BusunessResult holding a success flag, a server or exception message and, for the queries, a
 * list.
 */
using ComBusinessLayer.IBaseBusiness.LabelPrintManageBisoness;
using ComBusinessLayer.IBaseBusiness.LabelPrintManageBusiness;
using Models;
using Models.DBModels;
using Models.LabelModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ComBusinessLayer.BaseBusiness.LabelPrintManageBusiness
{
    /// <summary>
    /// Local methods build SQL for the current shop context taken from CommBusiness. The API
    /// methods post form fields and read back a JSON envelope whose success is judged by
    /// ClientSynBusiness.isSuccess.
    /// </summary>
    public class LabelProductGroupBusiness : ILabelProductGroupBusiness
    {
        /// <summary>
        /// 增加分组
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public bool Insert(Models.LabelModel.t_label_product_group_Model info)
        {
            // Plain insert without an id column, so the table supplies the id; groupid must
            // already be set, typically by NewGroup.
            string sql = @"insert into t_label_product_group 
                                 (spid,sid,groupid,groupname,datatype,subtype,starttime,endtime,isort,status,createtime,updatetime,operid,opername)
                                  values
                                 (@spid,@sid,@groupid,@groupname,@datatype,@subtype,@starttime,@endtime,@isort,@status,@createtime,@updatetime,@operid,@opername)";
            System.Data.SQLite.SQLiteParameter[] parms = null;
            parms = new System.Data.SQLite.SQLiteParameter[]{
                  new System.Data.SQLite.SQLiteParameter("@spid",info.spid),
                 new System.Data.SQLite.SQLiteParameter("@sid",info.sid),
                 new System.Data.SQLite.SQLiteParameter("@groupid",info.groupid),
                 new System.Data.SQLite.SQLiteParameter("@groupname",info.groupname),
                 new System.Data.SQLite.SQLiteParameter("@datatype",info.datatype),
                 new System.Data.SQLite.SQLiteParameter("@subtype",info.subtype),
                 new System.Data.SQLite.SQLiteParameter("@starttime",info.starttime),
                 new System.Data.SQLite.SQLiteParameter("@endtime",info.endtime),
                 new System.Data.SQLite.SQLiteParameter("@isort",info.isort),
                 new System.Data.SQLite.SQLiteParameter("@status",info.status),
                 new System.Data.SQLite.SQLiteParameter("@createtime",info.createtime),
                 new System.Data.SQLite.SQLiteParameter("@updatetime",info.updatetime),
                 new System.Data.SQLite.SQLiteParameter("@operid",info.operid),
                 new System.Data.SQLite.SQLiteParameter("@opername",info.opername)
            };
            // Database exceptions are logged and turned into a false return, so callers only see
            // success or failure.
            try
            {
                // The result of ExecuteSql is passed straight back, so a false from the helper
                // also means the row was not written.
                return SeviceLayer.DbService.DbHelper.ExecuteSql(sql, parms);
            }
            catch (Exception ex)
            {
                SeviceLayer.Log4NetService.ErrorLog("LabelProductGroupBusiness.Save Ex:" + ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// 修改分组
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public bool Update(Models.LabelModel.t_label_product_group_Model info)
        {
            // REPLACE removes any existing row that clashes on id or another unique column, then
            // inserts this one. Every column is therefore supplied, because a column left out
            // would not keep its old value.
            string sql = @"replace into t_label_product_group 
                                 (id,spid,sid,groupid,groupname,datatype,subtype,starttime,endtime,isort,status,createtime,updatetime,operid,opername)
                                  values
                                 (@id,@spid,@sid,@groupid,@groupname,@datatype,@subtype,@starttime,@endtime,@isort,@status,@createtime,@updatetime,@operid,@opername)";
            System.Data.SQLite.SQLiteParameter[] parms = null;
            parms = new System.Data.SQLite.SQLiteParameter[]{
                  new System.Data.SQLite.SQLiteParameter("@id",info.id),
                 new System.Data.SQLite.SQLiteParameter("@spid",info.spid),
                 new System.Data.SQLite.SQLiteParameter("@sid",info.sid),
                 new System.Data.SQLite.SQLiteParameter("@groupid",info.groupid),
                 new System.Data.SQLite.SQLiteParameter("@groupname",info.groupname),
                 new System.Data.SQLite.SQLiteParameter("@datatype",info.datatype),
                 new System.Data.SQLite.SQLiteParameter("@subtype",info.subtype),
                 new System.Data.SQLite.SQLiteParameter("@starttime",info.starttime),
                 new System.Data.SQLite.SQLiteParameter("@endtime",info.endtime),
                 new System.Data.SQLite.SQLiteParameter("@isort",info.isort),
                 new System.Data.SQLite.SQLiteParameter("@status",info.status),
                 new System.Data.SQLite.SQLiteParameter("@createtime",info.createtime),
                 new System.Data.SQLite.SQLiteParameter("@updatetime",info.updatetime),
                 new System.Data.SQLite.SQLiteParameter("@operid",info.operid),
                 new System.Data.SQLite.SQLiteParameter("@opername",info.opername)
            };
            // Same error handling as Insert: any exception is logged and the method returns false.
            try
            {
                return SeviceLayer.DbService.DbHelper.ExecuteSql(sql, parms);
            }
            catch (Exception ex)
            {
                SeviceLayer.Log4NetService.ErrorLog("LabelProductGroupBusiness.Save Ex:" + ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// 增加明细
        /// </summary>
        /// <param name="groupInfo"></param>
        /// <param name="productList"></param>
        /// <returns></returns>
        public bool InsertDetail(Models.LabelModel.t_label_product_group_Model groupInfo, List<DataGridProdutList> productList)
        {
            // Stays false unless the commit is reached, so any failure inside the transaction
            // yields false.
            bool saveResult = false;
            // The group's old detail rows are removed first, so the insert loop below leaves
            // exactly the products in productList. groupid goes through EscapeSqlText because it
            // is embedded in a quoted literal.
            string sql = string.Format(@"delete from t_label_product_group_detail where spid = {0} and sid = {1} and groupid = '{2}'", groupInfo.spid, groupInfo.sid, EscapeSqlText(groupInfo.groupid));
            // Unlike the delete, the per-product insert binds its values as parameters, so no
            // escaping is needed here.
            string sql1 = @"insert into t_label_product_group_detail(spid,sid,groupid,productid)values(@spid,@sid,@groupid,@productid)";
            try
            {
                // Errors while getting the connection or opening the command skip the transaction
                // entirely and are caught by the outer handler.
                System.Data.SQLite.SQLiteConnection connection = SeviceLayer.DbService.DbHelper.getConnection();

                using (System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(connection))
                {
                    // The delete and every insert run in this one transaction, so a failure
                    // part-way leaves the previous membership intact rather than a half-written
                    // group.
                    using (System.Data.SQLite.SQLiteTransaction tx = connection.BeginTransaction())
                    {
                        try
                        {
                            command.Transaction = tx;

                            // The delete must run before the inserts; reversing the order would
                            // wipe the rows just added.
                            command.CommandText = sql;
                            command.ExecuteNonQuery();

                            command.CommandText = sql1;

                            // An empty productList commits only the delete and returns true,
                            // leaving the group with no products. A null list throws here, which
                            // rolls back and returns false.
                            foreach (DataGridProdutList productInfo in productList)
                            {
                                System.Data.SQLite.SQLiteParameter[] parms = new System.Data.SQLite.SQLiteParameter[]{
                                                  new System.Data.SQLite.SQLiteParameter("@spid",groupInfo.spid),
                                                  new System.Data.SQLite.SQLiteParameter("@sid",groupInfo.sid),
                                                  new System.Data.SQLite.SQLiteParameter("@groupid",groupInfo.groupid),
                                                  new System.Data.SQLite.SQLiteParameter("@productid",productInfo.productid)
                                                    };

                                command.Parameters.AddRange(parms);
                                command.ExecuteNonQuery();
                            }

                            // The commit is reached only after the delete and every insert have
                            // succeeded.
                            tx.Commit();

                            saveResult = true;

                        }
                        catch (Exception ex)
                        {
                            // The rollback restores the rows removed by the delete; the error goes
                            // to the file log and the method returns false.
                            tx.Rollback();
                            saveResult = false;
                            SeviceLayer.Log4NetService.NotesToFile("LabelProductGroupBusiness.InsertDetail Ex1:" + ex.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures outside the transaction, such as obtaining the connection, land here,
                // and saveResult stays false.
                SeviceLayer.Log4NetService.NotesToFile("LabelProductGroupBusiness.InsertDetail Ex2:" + ex.ToString());
            }
            return saveResult;
        }

        /// <summary>
        /// 删除分组明细
        /// </summary>
        /// <param name="groupInfo"></param>
        /// <returns></returns>
        public bool DeleteDetail(t_label_product_group_Model groupInfo)
        {
            // Removes every product of the group without a transaction and returns ExecuteSql's
            // result; the group row itself is untouched.
            return DbHelper.ExecuteSql(string.Format(@"delete from t_label_product_group_detail where spid = {0} and sid = {1} and groupid = '{2}'", groupInfo.spid, groupInfo.sid, EscapeSqlText(groupInfo.groupid)));
        }

        /// <summary>
        /// 创建新分组
        /// </summary>
        /// <returns></returns>
        public Models.LabelModel.t_label_product_group_Model NewGroup()
        {
            // Builds an unsaved group for the current spid and sid with a fresh varchar id and
            // createtime set to now. status 1 is the value the list and name-count queries filter
            // on, so a saved group is visible to them; other fields keep their defaults.
            return new Models.LabelModel.t_label_product_group_Model()
            {
                spid = CommBusiness.GetSPID(),
                sid = CommBusiness.GetSID(),
                groupid = CommBusiness.GetVarcharPrimaryID(),
                createtime = DateTime.Now,
                status = 1
            };
        }

        /// <summary>
        /// 查询标签方案列表
        /// </summary>
        /// <returns></returns>
        public List<t_label_product_group_Model> GetProductGroupList()
        {
            // Only status = 1 groups of the current spid and sid are returned, so a group saved
            // with any other status disappears from this list.
            string strSql = string.Format(@"select * from t_label_product_group where spid = {0} and sid = {1} and status = 1", CommBusiness.GetSPID(), CommBusiness.GetSID());
            try
            {
                return DbHelper.ExecuteList<t_label_product_group_Model>(strSql);
            }
            catch (Exception ex)
            {
                SeviceLayer.Log4NetService.ErrorLog("GetProductGroupList 异常:" + ex.ToString());
            }
            // Null rather than an empty list signals a query failure, so callers must check for
            // null.
            return null;
        }

        /// <summary>
        /// 根据分组，查标签对应商品
        /// </summary>
        /// <param name="groupInfo"></param>
        /// <param name="labelVersion">打印标签版面序号2或4为 就婴店版</param>
        /// <returns></returns>
        public List<DataGridProdutList> QueryProductListByGroup(t_label_product_group_Model groupInfo, int labelVersion)
        {
            string strSql = "";
            // Stays "barcode" when PrintInfo is null or DefaultBarcodePrintingKey is outside 0 to
            // 5; otherwise the key selects the column used as printProductcode, for example key 1
            // picks a.code.
            var defaultCode = "barcode";
            if (CommBusiness.PrintInfo != null)
            {
                switch (CommBusiness.PrintInfo.DefaultBarcodePrintingKey)
                {
                    case 0:
                        defaultCode = "a.barcode";
                        break;
                    case 1:
                        defaultCode = "a.code";
                        break;
                    case 2:
                        defaultCode = "a.barcodemore";
                        break;
                    case 3:
                        defaultCode = "b.cscode";
                        break;
                    case 4:
                        defaultCode = "b.cscodeother";
                        break;
                    case 5:
                        defaultCode = "b.sizecode";
                        break;
                }
            }

            // Versions 2 and 4 get the query that joins colour and size data; every other value
            // uses the simpler product-only query.
            if (labelVersion == 2 || labelVersion == 4)
            {
                // The left joins return one row per colour/size entry of a product, and a product
                // with no entries still appears once with nulls. colorcodevalue falls back to
                // a.barcode when cscode is null, and promotionprice becomes 0.00 whenever the
                // local current time is outside the promotion window.
                strSql = string.Format(@"select a.executetag,a.safetystandards,a.washingmethod,a.qualitygrade,a.pfprice1,a.pfprice2,a.pfprice3,a.psprice,a.productid,a.fabric,a.lining,a.component,a.comment, a.vendorid,a.promotionbegintime,a.promotionendtime,ifnull(b.cscode,a.barcode) as colorcodevalue,
                            case when datetime('now','localtime') >= a.promotionbegintime and  datetime('now','localtime') <= a.promotionendtime then a.promotionprice else 0.00 end as promotionprice,
                            b.cscodeother,a.size as productsize,a.brandname,a.home,a.vendorname,a.typename,printf('%.2f',a.mprice1) AS mprice1,a.mprice2,a.mprice3,a.pricetype,        
                            c.name as colorname  ,d.name as sizename, a.id as Id,a.barcode as productcode, case when {0}!=''  then {0}  else a.barcode end as printProductcode,a.code,a.name as productname,a.unit as productunit ,a.sellprice,a.validday
                            from t_bi_product  a 
                            left join t_bi_product_colorsize_list b  on a.productid=b.productid
                            left join t_bi_color c on b.colorcode=c.code
                            left join t_bi_size d on b.sizecode=d.code,
                            t_label_product_group_detail dtl
                             where  a.status=1 and 1=1  and a.spid = dtl.spid and a.productid = dtl.productid and dtl.groupid = '{1}' ", defaultCode, EscapeSqlText(groupInfo.groupid));
            }
            else
            {
                // Same group filter as above, but with no colour or size joins, so each product in
                // the group gives one row. printProductcode falls back to a.barcode when the
                // chosen column is empty or null.
                strSql = string.Format(@"select a.itemtype,a.executetag,a.safetystandards,a.washingmethod,a.qualitygrade,a.pfprice1,a.pfprice2,a.pfprice3,a.psprice,a.productid,a.fabric,a.lining,a.component,a.comment, a.vendorid,a.promotionbegintime,a.promotionendtime,  case when datetime('now','localtime') >= a.promotionbegintime and  datetime('now','localtime') <= a.promotionendtime then a.promotionprice else 0.00 end as promotionprice, a.size as productsize,a.brandname,a.home,a.vendorname,a.typename,printf('%.2f',a.mprice1) AS mprice1,a.mprice2,a.mprice3,  a.id as Id,a.barcode as productcode, case when {0}!='' and {0} is not null then {0}  else a.barcode end as printProductcode,a.code,name as productname,unit as productunit ,a.sellprice as sellprice,validday,a.pricetype     from t_bi_product a, t_label_product_group_detail dtl    where  a.status=1  and 1=1 and a.spid = dtl.spid and a.productid = dtl.productid and dtl.groupid = '{1}' ", defaultCode, EscapeSqlText(groupInfo.groupid));
            }


            // Rows that map onto DataGridProdutList become the result; the loop below runs only
            // when the helper returns a list.
            var ds = DbHelper.ExecuteList<DataGridProdutList>(strSql);
            if (ds != null)
            {
                DataGridProdutList model = new DataGridProdutList();
                System.Reflection.PropertyInfo[] props = model.GetType().GetProperties();

                foreach (var info in ds)
                {
                    // The print fields are stamped with the time of this query, so the production
                    // date and print time are both "now" rather than values stored on the product.
                    info.baractvalue = info.productcode;
                    info.productdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    info.prncurrenttime= DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // A validday that is not a whole number parses as 0, which makes validdate the
                    // current time; for example validday "30" gives a date thirty days from now.
                    var validday = 0;
                    int.TryParse(info.validday, out validday);
                    info.validdate= DateTime.Now.AddDays(validday).ToString("yyyy-MM-dd HH:mm:ss");

                    // The initial 1 for sellprice does not survive: TryParse writes 0 when parsing
                    // fails. An unparsable price is therefore shown as "0.00", and its discount
                    // rate is 0.
                    decimal disrate = 100, sellprice = 1, promotionprice = 0;
                    decimal.TryParse(info.sellprice, out sellprice);
                    decimal.TryParse(info.promotionprice, out promotionprice);
                    info.sellprice = sellprice.ToString("0.00");
                    // Both fields hold half the selling price, rounded to two places; for example
                    // 12.35 gives 6.175, printed as "6.18".
                    info.shijinprice = (sellprice / 2).ToString("0.00");
                    info.shengxianprice = (sellprice / 2).ToString("0.00");

                    //往供应商编码赋值
                    var  supplierList = labelPrintBusiness.GetSupplierList(info.vendorid);
                    // Only the first supplier returned for vendorid is used, and vendorcode keeps
                    // its previous value when none is found; this runs one lookup per row.
                    if (supplierList != null && supplierList.Count() > 0)
                    {
                        info.vendorcode = supplierList[0].code;
                    }

                    // A zero promotion price, which includes one outside its time window, and a
                    // zero selling price both give a rate of 0, which also avoids dividing by zero
                    // below.
                    if (promotionprice == 0)
                    {
                        disrate = 0;
                    }
                    else if (sellprice == 0)
                    {
                        disrate = 0;
                    }
                    else
                    {
                        // The rate is the percentage off the selling price, rounded to a whole
                        // number by Convert.ToInt16. For example, sellprice 10 and promotionprice
                        // 8 give (1 - 0.8) * 100 = 20. A promotion above the selling price gives a
                        // negative rate.
                        disrate = Convert.ToInt16((1 - (promotionprice / sellprice)) * 100);
                    }
                    info.discountrate = disrate.ToString();
                    // The price is split into its integer and fractional parts for printing; 12.35
                    // gives "12" and "0.35".
                    info.prnsellpriceint = Math.Floor(sellprice).ToString();
                    info.prnsellpricedot = (sellprice - Math.Floor(sellprice)).ToString("0.00");
                    // The trace source link joins the current sid and the productid with an
                    // underscore.
                    info.sourcecode = "http://trace.example/tracesvr/tracesourceproduct?productid=" + CommBusiness.GetSID().ToString() + "_" + info.productid;
                }
            }

            return ds;
        }

        /// <summary>
        /// 查询重名分组数
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public int GetGroupCountByName(string name)
        {
            // Counts active groups of the current spid and sid whose name matches exactly; the
            // name is escaped because it sits inside a quoted literal.
            object count = DbHelper.ExecuteScalar(string.Format("select Count(1) from t_label_product_group where spid = {0} and sid = {1} and status = 1 and groupname = '{2}'", CommBusiness.GetSPID(), CommBusiness.GetSID(), EscapeSqlText(name)));
            // A null scalar is treated as zero matches.
            if (count != null)
            {
                return Convert.ToInt32(count);
            }
            return 0;
        }

        /// <summary>
        /// Doubling each single quote lets the text sit inside a quoted SQL literal, so O'Neil
        /// becomes O''Neil. A null value stays null, and string.Format then inserts it as an empty
        /// string, so the filter compares with ''.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }



        #region api服务
        /// <summary>
        /// Created with each instance of this class and used only for the per-row supplier lookups
        /// in QueryProductListByGroup and APIGetGroupDetail.
        /// </summary>
        private ILabelPrintBusiness labelPrintBusiness = new LabelPrintBusiness();
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public BusunessResult APIInsert(t_label_product_group_Model info)
        {
            bool state = false;
            string message = "";
            // A null group is rejected before any request is sent, with a fixed failure message.
            if (info == null)
            {
                return new BusunessResult(false, "分组为空保存失败");
            }
            try
            {
                // The server creates the group from these fields alone; groupid is not sent, so
                // the server-side group gets its id from the server.
                Dictionary<string, string> dataDic = new Dictionary<string, string>();

                dataDic.Add("groupname", info.groupname);
                dataDic.Add("datatype", info.datatype.ToString());
                dataDic.Add("subtype", info.subtype.ToString());
                dataDic.Add("starttime", info.starttime.ToString());
                dataDic.Add("endtime", info.endtime.ToString());

                // Numeric and time fields are sent as their default ToString form, which for dates
                // depends on the current culture.
                string strResult = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/labelprintscheme/add.do", dataDic);
                // An empty or blank reply leaves state false and message empty, so a failure can
                // come back without any text.
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    // A reply that is not a JSON object makes this cast throw, and the catch below
                    // turns that into the message.
                    JObject json = (JObject)JsonConvert.DeserializeObject(strResult, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(json))
                    {
                        state = true;
                    }
                    else
                    {
                        // If the reply has no retmsg, the indexer yields null and ToString throws;
                        // the catch then puts the exception text in message instead.
                        message = json["retmsg"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                message = e.Message;
            }
            // All server and network errors are reported through the result, and nothing escapes
            // this method as an exception.
            return new BusunessResult(state, message);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public BusunessResult APIUpdate(t_label_product_group_Model info)
        {
            bool state = false;
            string message = "";
            if (info == null)
            {
                return new BusunessResult(false, "分组为空保存失败");
            }
            try
            {
                Dictionary<string, string> dataDic = new Dictionary<string, string>();
                // updatetype "0" marks a header-only update on the same endpoint that
                // APIUpdateDetail calls with "1".
                dataDic.Add("updatetype", "0");
                dataDic.Add("groupid", info.groupid);
                dataDic.Add("groupname", info.groupname);
                dataDic.Add("datatype", info.datatype.ToString());
                dataDic.Add("subtype", info.subtype.ToString());
                dataDic.Add("starttime", info.starttime.ToString());
                dataDic.Add("endtime", info.endtime.ToString());

                // Success and failure are read from the reply exactly as in APIInsert, including
                // the empty-reply and missing-retmsg cases.
                string strResult = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/labelprintscheme/update.do", dataDic);
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    JObject json = (JObject)JsonConvert.DeserializeObject(strResult, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(json))
                    {
                        state = true;
                    }
                    else
                    {
                        message = json["retmsg"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                message = e.Message;
            }
            return new BusunessResult(state, message);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public BusunessResult APIDelete(t_label_product_group_Model info)
        {
            bool state = false;
            string message = "";
            if (info == null)
            {
                return new BusunessResult(false, "分组为空保存失败");
            }
            try
            {
                Dictionary<string, string> dataDic = new Dictionary<string, string>();
                // Only the group id is sent; the server-side delete is identified by it alone.
                dataDic.Add("groupid", info.groupid);

                string strResult = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/labelprintscheme/delete.do", dataDic);
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    JObject json = (JObject)JsonConvert.DeserializeObject(strResult, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(json))
                    {
                        state = true;
                    }
                    else
                    {
                        message = json["retmsg"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                message = e.Message;
            }
            return new BusunessResult(state, message);
        }

        /// <summary>
        /// 修改明细
        /// </summary>
        /// <param name="groupInfo"></param>
        /// <param name="productList"></param>
        /// <returns></returns>
        public BusunessResult APIUpdateDetail(t_label_product_group_Model groupInfo, List<DataGridProdutList> productList)
        {
            bool state = false;
            string message = "";
            if (groupInfo == null)
            {
                return new BusunessResult(false, "分组为空保存失败");
            }
            try
            {
                Dictionary<string, string> dataDic = new Dictionary<string, string>();
                // updatetype "1" tells the shared update endpoint that the request can carry the
                // product list as well as the header fields.
                dataDic.Add("updatetype", "1");
                dataDic.Add("groupid", groupInfo.groupid);
                dataDic.Add("groupname", groupInfo.groupname);
                dataDic.Add("datatype", groupInfo.datatype.ToString());
                dataDic.Add("subtype", groupInfo.subtype.ToString());
                dataDic.Add("starttime", groupInfo.starttime.ToString());
                dataDic.Add("endtime", groupInfo.endtime.ToString());
                // When datatype is 1, no orders field is sent, so only the header is updated; any
                // other value sends the whole productList serialised as JSON.
                if (groupInfo.datatype != 1)    //商品id
                {
                    dataDic.Add("orders", JsonConvert.SerializeObject(productList));
                }

                // Same request and reply handling as APIUpdate.
                string strResult = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/labelprintscheme/update.do", dataDic);
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    JObject json = (JObject)JsonConvert.DeserializeObject(strResult, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(json))
                    {
                        state = true;
                    }
                    else
                    {
                        message = json["retmsg"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                message = e.Message;
            }
            return new BusunessResult(state, message);
        }

        /// <summary>
        /// 查找组详情
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public BusunessResult APIGetGroupDetail(t_label_product_group_Model info)
        {
            bool state = false;
            string message = "";
            // Starts as an empty list so that a failed request or a missing detailList still
            // returns an empty list, not null.
            List<DataGridProdutList> listResult = new List<DataGridProdutList>();
            try
            {
                Dictionary<string, string> dataDic = new Dictionary<string, string>();
                // There is no null check on info here; a null group throws inside the try and
                // comes back as the exception message.
                dataDic.Add("groupid", info.groupid);
                string strResult = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/labelprintscheme/getInfo.do", dataDic);
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    JObject json = (JObject)JsonConvert.DeserializeObject(strResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(json))
                    {
                        state = true;
                        // The list is read from data.detailList; success with no data or a blank
                        // detailList gives state true and an empty list.
                        if (json["data"] != null && !string.IsNullOrWhiteSpace(json["data"].ToString()))
                        {
                            JObject data = (JObject)json["data"];
                            if (data["detailList"] != null && !string.IsNullOrWhiteSpace(data["detailList"].ToString()))
                            {
                                listResult = JsonConvert.DeserializeObject<List<DataGridProdutList>>(data["detailList"].ToString());
                            }
                        }
                    }
                    else
                    {
                        message = json["retmsg"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                message = e.Message;
            }
            // The enrichment below runs whether or not the request succeeded; after a failure it
            // simply iterates an empty list.
            if (listResult != null)
            {
                DataGridProdutList model = new DataGridProdutList();
                System.Reflection.PropertyInfo[] props = model.GetType().GetProperties();

                // Applies the same stamping, price parsing, halving, supplier lookup, discount
                // rate and trace link as QueryProductListByGroup, so server and local rows print
                // alike.
                foreach (var item in listResult)
                {
                    item.baractvalue = item.productcode;
                    item.productdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    item.prncurrenttime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    var validday = 0;
                    int.TryParse(item.validday, out validday);
                    item.validdate = DateTime.Now.AddDays(validday).ToString("yyyy-MM-dd HH:mm:ss");

                    decimal disrate = 100, sellprice = 1, promotionprice = 0;
                    decimal.TryParse(item.sellprice, out sellprice);
                    decimal.TryParse(item.promotionprice, out promotionprice);
                    item.sellprice = sellprice.ToString("0.00");
                    item.shijinprice = (sellprice / 2).ToString("0.00");
                    item.shengxianprice = (sellprice / 2).ToString("0.00");

                    //往供应商编码赋值
                    var supplierList = labelPrintBusiness.GetSupplierList(item.vendorid);
                    if (supplierList != null && supplierList.Count() > 0)
                    {
                        item.vendorcode = supplierList[0].code;
                    }

                    if (promotionprice == 0)
                    {
                        disrate = 0;
                    }
                    else if (sellprice == 0)
                    {
                        disrate = 0;
                    }
                    else
                    {
                        // Same rounding rule as the local query; for example sellprice 10 and
                        // promotionprice 7.25 give 27.5, which Convert.ToInt16 rounds to the even
                        // value 28.
                        disrate = Convert.ToInt16((1 - (promotionprice / sellprice)) * 100);
                    }
                    item.discountrate = disrate.ToString();
                    item.prnsellpriceint = Math.Floor(sellprice).ToString();
                    item.prnsellpricedot = (sellprice - Math.Floor(sellprice)).ToString("0.00");
                    item.sourcecode = "http://trace.example/tracesvr/tracesourceproduct?productid=" + CommBusiness.GetSID().ToString() + "_" + item.productid;
                }
            }
            // The list travels in the result together with state and message, so callers must
            // check state to tell an empty group from a failed call.
            return new BusunessResult(state, message, listResult);
        }

        /// <summary>
        /// 查找分组列表
        /// </summary>
        /// <returns></returns>
        public BusunessResult APIGetProductGroupList()
        {
            bool state = false;
            string message = "";
            // Empty by default, so failures and blank replies return an empty list rather than
            // null.
            List<t_label_product_group_Model> listResult = new List<t_label_product_group_Model>();
            try
            {
                Dictionary<string, string> dataDic = new Dictionary<string, string>();
                // Sent with no form fields; the request itself names no shop or group.
                string strResult = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/labelprintscheme/findList.do", dataDic);
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    JObject json = (JObject)JsonConvert.DeserializeObject(strResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(json))
                    {
                        state = true;
                        if (json["data"] != null && !string.IsNullOrWhiteSpace(json["data"].ToString()))
                        {
                            JObject data = (JObject)json["data"];
                            if (data["list"] != null && !string.IsNullOrWhiteSpace(data["list"].ToString()))
                            {
                                // The groups come from data.list and are deserialized straight
                                // into the local model type.
                                listResult = JsonConvert.DeserializeObject<List<t_label_product_group_Model>>(data["list"].ToString());
                            }
                        }
                    }
                    else
                    {
                        message = json["retmsg"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                message = e.Message;
            }
            // Both state and an empty list come back on a failure, and message then holds retmsg
            // or the exception text.
            return new BusunessResult(state, message, listResult);
        }
        #endregion
    }
}
