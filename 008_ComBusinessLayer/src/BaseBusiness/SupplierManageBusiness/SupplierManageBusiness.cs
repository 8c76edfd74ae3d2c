/*
 * Manages suppliers and supplier types through the back-end server and copies them into local
 * SQLite tables. Each server method builds a string dictionary of form fields and posts it with
 * ClientSynBusiness.ZMHttpRequest to a path under Constants.SERVER_URL. It parses the reply as a
 * JObject, judges it with ClientSynBusiness.isSuccess and returns a BusunessResult. That result
 * holds the success flag, the server's retmsg on rejection or an exception message, and any
 * payload. The local methods write given values with named SQLite parameters and return
 * DbHelper.ExecuteSql's flag; the server and local methods never call each other.
 */
using ComBusinessLayer.IBaseBusiness.SupplierManageBusiness;
using Models.DBModels;
using Models.DtoModels.APIResult;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace ComBusinessLayer.BaseBusiness.SupplierManageBusiness
{
    /// <summary> 供应商业务类 </summary>
    public class SupplierManageBusiness : ISupplierManageBusiness
    {
        /// <summary>
        /// 获取供应商列表
        /// </summary>
        /// <param name="cond"></param>
        /// <param name="suptype"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public BusunessResult QuerySupplierList(string cond, string suptype, int page, int limit)
        {
            // Defaults: a blank reply leaves issuccess false, retmsg empty, an empty list and a
            // count of 0.
            bool issuccess = false;
            string retmsg = "";
            List<t_supplier_info_Model> suplist = new List<t_supplier_info_Model>();
            int count = 0;
            try
            {
                // The anonymous object serialises to JSON under morecond: cond "abc" and suptype
                // "01" give {"cond":"abc","suptype":"01"}. A null suptype appears as null, so cond
                // is sent twice, once plain and once inside morecond.
                var supqueryentity = new { cond = cond, suptype = suptype };
                Dictionary<string, string> pdic = new Dictionary<string, string>();
                pdic.Add("cond", cond);
                // page and limit are sent as plain decimal strings with no range check, so zero or
                // negative values reach the server unchanged.
                pdic.Add("page", page.ToString());
                pdic.Add("limit", limit.ToString());
                pdic.Add("morecond", JsonConvert.SerializeObject(supqueryentity));
                pdic.Add("quick", "2");
                string serverurl = Constants.SERVER_URL + "/supplier/supinfo/findList";
                string result = ClientSynBusiness.ZMHttpRequest(serverurl, pdic, callingApi: 0);
                // A null or whitespace reply is not treated as an error here; the method falls
                // through to return failure with an empty message.
                if (!string.IsNullOrWhiteSpace(result))
                {
                    // If the reply is valid JSON but not an object, such as an array, the cast
                    // throws, and the catch below turns that into retmsg.
                    JObject ret = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(ret))
                    {
                        issuccess = true;
                        // A successful reply with no data, or blank data, still counts as success
                        // and returns an empty list and a count of 0.
                        if (ret["data"] != null && !string.IsNullOrWhiteSpace(ret["data"].ToString()))
                        {
                            // data is itself an object carrying the list and a count; the count is
                            // taken from the server's field, not from the length of suplist.
                            SupplierResultData supdata = JsonConvert.DeserializeObject<SupplierResultData>(ret["data"].ToString());
                            suplist = supdata.data;
                            count = supdata.count;
                        }
                    }
                    else
                    {
                        // A rejected reply without a retmsg field throws a NullReferenceException
                        // here, and the caught exception's message becomes retmsg.
                        retmsg = ret["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // issuccess is not reset here, so an exception thrown after it was set, for
                // example while deserialising data, gives a successful result with the exception
                // message and the default payload.
                retmsg = ex.Message;
            }
            return new BusunessResult(issuccess, retmsg, count, suplist);
        }


        /// <summary>
        /// 获取供应商类型
        /// </summary>
        /// <returns></returns>
        public BusunessResult QuerySupplierTypeList()
        {
            // typelist starts empty, so every outcome returns a list rather than null.
            List<t_supplier_area_set_Model> typelist = new List<t_supplier_area_set_Model>();
            bool issuccess = false;
            string retmsg = "";
            try
            {
                // No form fields are sent, so the request carries no filter.
                Dictionary<string, string> pdic = new Dictionary<string, string>();
                string serverurl = Constants.SERVER_URL + "/supplier/areaSet/findList";
                string result = ClientSynBusiness.ZMHttpRequest(serverurl, pdic, callingApi: 0);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject ret = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(ret))
                    {
                        issuccess = true;
                        if (ret["data"] != null && !string.IsNullOrWhiteSpace(ret["data"].ToString()))
                        {
                            // data is read as a JSON array of supplier type records.
                            typelist = JsonConvert.DeserializeObject<List<t_supplier_area_set_Model>>(ret["data"].ToString());
                        }
                    }
                    else
                    {
                        retmsg = ret["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(issuccess, retmsg, typelist);
        }

        /// <summary>
        /// 获取供应商编码
        /// </summary>
        /// <returns></returns>
        public BusunessResult GetSupplierCode()
        {
            // code starts empty, so failure returns an empty string rather than null.
            string code = string.Empty;
            bool issuccess = false;
            string retmsg = "";
            try
            {
                Dictionary<string, string> pdic = new Dictionary<string, string>();
                string serverurl = Constants.SERVER_URL + "/supplier/supinfo/generateCode";
                string result = ClientSynBusiness.ZMHttpRequest(serverurl, pdic, callingApi: 0);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject ret = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(ret))
                    {
                        issuccess = true;
                        if (ret["data"] != null && !string.IsNullOrWhiteSpace(ret["data"].ToString()))
                        {
                            // ToObject<string> accepts a JSON string or number; an object or array
                            // in data throws, and the catch records the message while issuccess
                            // stays true.
                            code = ret["data"].ToObject<string>();
                        }
                    }
                    else
                    {
                        retmsg = ret["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(issuccess, retmsg, code);
        }

        /// <summary>
        /// 新增供应商
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public BusunessResult AddSupplier(t_supplier_info_Model model)
        {
            bool issuccess = false;
            // sup starts as a new empty model, so a failure returns an empty model rather than
            // null.
            t_supplier_info_Model sup = new t_supplier_info_Model();
            string retmsg = "";
            try
            {
                Dictionary<string, string> pdic = new Dictionary<string, string>();
                string serverurl = Constants.SERVER_URL + "/supplier/supinfo/add";
                // The whole model is serialised as JSON and sent under the single field data.
                pdic.Add("data", JsonConvert.SerializeObject(model));
                string result = ClientSynBusiness.ZMHttpRequest(serverurl, pdic, callingApi: 0);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject ret = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(ret))
                    {
                        issuccess = true;
                        // Only the local parameter is reassigned to the server's copy; the
                        // caller's own reference keeps the model it passed in. Missing data throws
                        // and is caught with issuccess already true; JSON null data deserialises
                        // to null and is caught by the check below.
                        model = JsonConvert.DeserializeObject<t_supplier_info_Model>(ret["data"].ToString());
                        if (model != null)
                        {
                            sup = model;
                        }
                    }
                    else
                    {
                        retmsg = ret["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(issuccess, retmsg, sup);
        }

        /// <summary>
        /// 删除供应商
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public BusunessResult DeleteSupplier(string ids)
        {
            bool issuccess = false;
            string retmsg = "";
            try
            {
                Dictionary<string, string> pdic = new Dictionary<string, string>();
                string serverurl = Constants.SERVER_URL + "/supplier/supinfo/del";
                // ids is forwarded as one string without parsing, so its format is for the server
                // to accept or reject.
                pdic.Add("ids", ids);
                string result = ClientSynBusiness.ZMHttpRequest(serverurl, pdic, callingApi: 0);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject ret = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(ret))
                    {
                        issuccess = true;
                    }
                    else
                    {
                        retmsg = ret["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(issuccess, retmsg);
        }

        /// <summary>
        /// 编辑供应商
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public BusunessResult UpdateSupplier(t_supplier_info_Model model)
        {
            bool issuccess = false;
            string retmsg = "";
            try
            {
                Dictionary<string, string> pdic = new Dictionary<string, string>();
                string serverurl = Constants.SERVER_URL + "/supplier/supinfo/update";
                // The server's data is not read on success; only the flag and any retmsg come
                // back.
                pdic.Add("data", JsonConvert.SerializeObject(model));
                string result = ClientSynBusiness.ZMHttpRequest(serverurl, pdic, callingApi: 0);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject ret = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(ret))
                    {
                        issuccess = true;
                    }
                    else
                    {
                        retmsg = ret["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(issuccess, retmsg);
        }

        /// <summary>
        /// 新增供应商类型
        /// </summary>
        /// <param name="parenttypeid"></param>
        /// <param name="code"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public BusunessResult AddSupplierType(string parenttypeid, string code, string name)
        {
            bool issuccess = false;
            t_supplier_area_set_Model typemodel = new t_supplier_area_set_Model();
            string retmsg = "";
            try
            {
                Dictionary<string, string> pdic = new Dictionary<string, string>();
                string serverurl = Constants.SERVER_URL + "/supplier/areaSet/add";
                // Each value is a separate form field; the dictionary accepts null values, and
                // they are passed on as they are.
                pdic.Add("parenttypeid", parenttypeid);
                pdic.Add("code", code);
                pdic.Add("name", name);
                string result = ClientSynBusiness.ZMHttpRequest(serverurl, pdic, callingApi: 0);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject ret = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(ret))
                    {
                        issuccess = true;
                        // Unlike AddSupplier there is no null check, so JSON null data makes the
                        // returned payload null even though issuccess is true.
                        typemodel = JsonConvert.DeserializeObject<t_supplier_area_set_Model>(ret["data"].ToString());
                    }
                    else
                    {
                        retmsg = ret["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(issuccess, retmsg, typemodel);
        }

        /// <summary>
        /// 编辑供应商类型
        /// </summary>
        /// <param name="typeid"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public BusunessResult UpdateSupplierType(string typeid, string name)
        {
            bool issuccess = false;
            t_supplier_area_set_Model typemodel = new t_supplier_area_set_Model();
            string retmsg = "";
            try
            {
                Dictionary<string, string> pdic = new Dictionary<string, string>();
                string serverurl = Constants.SERVER_URL + "/supplier/areaSet/update";
                // Only typeid and name are sent, so this call cannot change a type's code or
                // parent.
                pdic.Add("typeid", typeid);
                pdic.Add("name", name);
                string result = ClientSynBusiness.ZMHttpRequest(serverurl, pdic, callingApi: 0);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject ret = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(ret))
                    {
                        issuccess = true;
                        // As in AddSupplierType, JSON null data gives a null payload on success.
                        typemodel = JsonConvert.DeserializeObject<t_supplier_area_set_Model>(ret["data"].ToString());
                    }
                    else
                    {
                        retmsg = ret["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(issuccess, retmsg, typemodel);
        }

        /// <summary>
        /// Posts to the supplier-type path areaSet/del, sending id under the field typeids, and
        /// returns no payload, only the flag and any retmsg.
        /// </summary>
        public BusunessResult DeleteSupplierById(string id)
        {
            bool issuccess = false;
            string retmsg = "";
            try
            {
                Dictionary<string, string> pdic = new Dictionary<string, string>();
                string serverurl = Constants.SERVER_URL + "/supplier/areaSet/del";
                pdic.Add("typeids", id);
                string result = ClientSynBusiness.ZMHttpRequest(serverurl, pdic, callingApi: 0);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject ret = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(ret))
                    {
                        issuccess = true;
                    }
                    else
                    {
                        retmsg = ret["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(issuccess, retmsg);
        }

        /// <summary>
        /// typeid is sent as parenttypeid to areaSet/code; the reply's data goes through ToString,
        /// so a JSON string yields its text and an object yields its JSON text.
        /// </summary>
        public BusunessResult GetSupplierTypeCode(string typeid)
        {
            bool issuccess = false;
            string retmsg = "";
            string code = string.Empty;
            try
            {
                Dictionary<string, string> pdic = new Dictionary<string, string>();
                string serverurl = Constants.SERVER_URL + "/supplier/areaSet/code";
                pdic.Add("parenttypeid", typeid);
                string result = ClientSynBusiness.ZMHttpRequest(serverurl, pdic, callingApi: 0);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject ret = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(ret))
                    {
                        issuccess = true;
                        // Missing data throws here after issuccess is set, so the result reports
                        // success with the exception message and an empty code.
                        code = ret["data"].ToString();
                    }
                    else
                    {
                        retmsg = ret["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(issuccess, retmsg, code);
        }

        /// <summary>
        /// 新建供应商信息存储下载本地
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool AddLocalSupplier(t_supplier_info_Model model)
        {
            // The id comes from the model, not from the database, so the caller must supply it;
            // column names such as udpatetime are used exactly as the table defines them.
            string insertsql = @"Insert into t_supplier_info(id,sid,spid,supid,code,name,mobile,fax,linkman,address,suptype,suptypename,suparea,
                           salesmanid,salesmanname,bank,bankaccount,taxid,businesslicense,mnemoniccode,stopflag,advance,initamt,initamtflag,
                           Settlementmethod,Settlementdays,Settlementdate,status,createtime,udpatetime,createid,createname,operid,opername,remark,autocode) values (@id,@sid,@spid,@supid,@code,@name,@mobile,@fax,@linkman,@address,@suptype,@suptypename,@suparea,
                           @salesmanid,@salesmanname,@bank,@bankaccount,@taxid,@businesslicense,@mnemoniccode,@stopflag,@advance,@initamt,@initamtflag,
                           @Settlementmethod,@Settlementdays,@Settlementdate,@status,@createtime,@udpatetime,@createid,@createname,@operid,@opername,@remark,@autocode)";
            // SQLite binds these by name, so the order of the array does not have to match the
            // column list.
            SQLiteParameter[] parameters = new[]
            {
                new SQLiteParameter("@id", model.id),
                new SQLiteParameter("@sid", model.sid),
                new SQLiteParameter("@spid", model.spid),
                new SQLiteParameter("@supid", model.supid),
                new SQLiteParameter("@code", model.code),
                new SQLiteParameter("@name", model.name),
                new SQLiteParameter("@mobile", model.mobile),
                new SQLiteParameter("@fax", model.fax),
                new SQLiteParameter("@linkman", model.linkman),
                new SQLiteParameter("@address", model.address),
                new SQLiteParameter("@suptype", model.suptype),
                new SQLiteParameter("@suptypename", model.suptypename),
                new SQLiteParameter("@suparea", model.suparea),
                new SQLiteParameter("@salesmanid", model.salesmanid),
                new SQLiteParameter("@salesmanname", model.salesmanname),
                new SQLiteParameter("@bank", model.bank),
                new SQLiteParameter("@bankaccount", model.bankaccount),
                new SQLiteParameter("@taxid", model.taxid),
                new SQLiteParameter("@businesslicense", model.businesslicense),
                new SQLiteParameter("@mnemoniccode", model.mnemoniccode),
                new SQLiteParameter("@stopflag", model.stopflag),
                new SQLiteParameter("@advance", model.advance),
                new SQLiteParameter("@initamt",  model.initamt),
                new SQLiteParameter("@address", model.address),
                new SQLiteParameter("@initamtflag", model.initamtflag),
                new SQLiteParameter("@Settlementmethod",  model.Settlementmethod),
                new SQLiteParameter("@Settlementdays",  model.Settlementdays),
                new SQLiteParameter("@Settlementdate",  model.Settlementdate),
                new SQLiteParameter("@status", model.status),
                new SQLiteParameter("@createtime", model.createtime),
                new SQLiteParameter("@udpatetime",  model.udpatetime),
                new SQLiteParameter("@createid",  model.createid),
                new SQLiteParameter("@createname",  model.createname),
                new SQLiteParameter("@operid",  model.operid),
                new SQLiteParameter("@opername",  model.opername),
                new SQLiteParameter("@remark",  model.remark),
                new SQLiteParameter("@autocode",  model.autocode)
            };
            return DbHelper.ExecuteSql(insertsql, parameters);
        }

        /// <summary>
        /// 编辑供应商信息存储下载本地
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateLocalSupplier(t_supplier_info_Model model)
        {
            // In SQLite, replace into deletes any row that clashes on a primary or unique key and
            // then inserts, so every column, createtime included, is rewritten from the model;
            // with no clash it acts as a plain insert.
            string insertsql = @"replace into t_supplier_info(id,sid,spid,supid,code,name,mobile,fax,linkman,address,suptype,suptypename,suparea,
                           salesmanid,salesmanname,bank,bankaccount,taxid,businesslicense,mnemoniccode,stopflag,advance,initamt,initamtflag,
                           Settlementmethod,Settlementdays,Settlementdate,status,createtime,udpatetime,createid,createname,operid,opername,remark,autocode) values (@id,@sid,@spid,@supid,@code,@name,@mobile,@fax,@linkman,@address,@suptype,@suptypename,@suparea,
                           @salesmanid,@salesmanname,@bank,@bankaccount,@taxid,@businesslicense,@mnemoniccode,@stopflag,@advance,@initamt,@initamtflag,
                           @Settlementmethod,@Settlementdays,@Settlementdate,@status,@createtime,@udpatetime,@createid,@createname,@operid,@opername,@remark,@autocode)";
            SQLiteParameter[] parameters = new[]
            {
                new SQLiteParameter("@id", model.id),
                new SQLiteParameter("@sid", model.sid),
                new SQLiteParameter("@spid", model.spid),
                new SQLiteParameter("@supid", model.supid),
                new SQLiteParameter("@code", model.code),
                new SQLiteParameter("@name", model.name),
                new SQLiteParameter("@mobile", model.mobile),
                new SQLiteParameter("@fax", model.fax),
                new SQLiteParameter("@linkman", model.linkman),
                new SQLiteParameter("@address", model.address),
                new SQLiteParameter("@suptype", model.suptype),
                new SQLiteParameter("@suptypename", model.suptypename),
                new SQLiteParameter("@suparea", model.suparea),
                new SQLiteParameter("@salesmanid", model.salesmanid),
                new SQLiteParameter("@salesmanname", model.salesmanname),
                new SQLiteParameter("@bank", model.bank),
                new SQLiteParameter("@bankaccount", model.bankaccount),
                new SQLiteParameter("@taxid", model.taxid),
                new SQLiteParameter("@businesslicense", model.businesslicense),
                new SQLiteParameter("@mnemoniccode", model.mnemoniccode),
                new SQLiteParameter("@stopflag", model.stopflag),
                new SQLiteParameter("@advance", model.advance),
                new SQLiteParameter("@initamt",  model.initamt),
                new SQLiteParameter("@address", model.address),
                new SQLiteParameter("@initamtflag", model.initamtflag),
                new SQLiteParameter("@Settlementmethod",  model.Settlementmethod),
                new SQLiteParameter("@Settlementdays",  model.Settlementdays),
                new SQLiteParameter("@Settlementdate",  model.Settlementdate),
                new SQLiteParameter("@status", model.status),
                new SQLiteParameter("@createtime", model.createtime),
                new SQLiteParameter("@udpatetime",  model.udpatetime),
                new SQLiteParameter("@createid",  model.createid),
                new SQLiteParameter("@createname",  model.createname),
                new SQLiteParameter("@operid",  model.operid),
                new SQLiteParameter("@opername",  model.opername),
                new SQLiteParameter("@remark",  model.remark),
                new SQLiteParameter("@autocode",  model.autocode)
            };
            return DbHelper.ExecuteSql(insertsql, parameters);
        }
        /// <summary>
        /// 新建供应商类型信息存储下载本地
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool AddLocalSupplierType(t_supplier_area_set_Model model)
        {
            // The supplier type row is inserted with the model's own id and all three typeid
            // levels as given; nothing is derived here.
            string insertsql = "Insert into t_supplier_area_set(id,sid,spid,code,createid,createtime,level,name,operid,status,typeid,typeid1,typeid2,typeid3,udpatetime) values (@id,@sid,@spid,@code,@createid,@createtime,@level,@name,@operid,@status,@typeid,@typeid1,@typeid2,@typeid3,@udpatetime)";
            SQLiteParameter[] parameters = new[]
            {
                new SQLiteParameter("@id", model.id),
                new SQLiteParameter("@sid", model.sid),
                new SQLiteParameter("@spid", model.spid),
                new SQLiteParameter("@code", model.code),
                new SQLiteParameter("@createid", model.createid),
                new SQLiteParameter("@createtime", model.createtime),
                new SQLiteParameter("@level", model.level),
                new SQLiteParameter("@name", model.name),
                new SQLiteParameter("@operid", model.operid),
                new SQLiteParameter("@status", model.status),
                new SQLiteParameter("@type", model.type),
                new SQLiteParameter("@typeid", model.typeid),
                new SQLiteParameter("@typeid1", model.typeid1),
                new SQLiteParameter("@typeid2", model.typeid2),
                new SQLiteParameter("@typeid3", model.typeid3),
                new SQLiteParameter("@udpatetime", model.udpatetime),
            };
            return DbHelper.ExecuteSql(insertsql, parameters);
        }

        /// <summary>
        /// 编辑供应商类型信息存储下载本地
        /// </summary>
        /// <param name="typeid"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool UpdateLocalSupplierType(string typeid, string name)
        {
            // Only name changes, and every row with this typeid is renamed, whatever its sid or
            // spid; typeid and name are bound as parameters.
            string sql = "update t_supplier_area_set set name=@name where typeid=@typeid";
            SQLiteParameter[] parameters = new[]
            {
                new SQLiteParameter("@typeid", typeid),
                new SQLiteParameter("@name", name)
            };
            return DbHelper.ExecuteSql(sql, parameters);
        }
    }
}
