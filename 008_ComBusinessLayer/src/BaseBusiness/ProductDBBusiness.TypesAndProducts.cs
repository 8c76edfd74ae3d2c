using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using Models.DBModels;
using Models.SetModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using SeviceLayer.DbService;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 商品资料：分页、显示分类、类别维护、商品查询与维护、规格颜色尺码、热销品、备注、图片、调价；云端查询走 ClientSynBusiness
    /// </summary>
    public partial class ProductDBBusiness
    {
        #region 通用
        /// <summary>
        /// 带参数的查询，返回 DataTable；失败返回 null
        /// </summary>
        private static DataTable QueryTable(string sql, Dictionary<string, object> param)
        {
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(sql, DbHelper.getConnection());
                foreach (KeyValuePair<string, object> p in param ?? new Dictionary<string, object>())
                {
                    cmd.Parameters.Add(new SQLiteParameter(p.Key, p.Value ?? DBNull.Value));
                }
                DataTable dt = new DataTable();
                new SQLiteDataAdapter(cmd).Fill(dt);
                return dt;
            }
            catch (Exception e)
            {
                Log4NetService.NotesToFile("执行数据库返回DataTable语句sql发生异常：" + sql + " 错误:" + e.Message);
                return null;
            }
        }

        private static SQLiteParameter P(string name, object value)
        {
            return new SQLiteParameter(name, value ?? DBNull.Value);
        }

        private static int ScalarInt(string sql, object param)
        {
            object obj = DbHelper.ExecuteScalar(sql, param);
            return obj == null || obj == DBNull.Value ? 0 : Convert.ToInt32(obj);
        }

        public double FYGetCount(string FormName, string WhereCondition)
        {
            object obj = DbHelper.ExecuteScalar("select count(1) from " + FormName + " where 1=1 " + (WhereCondition ?? ""));
            return obj == null || obj == DBNull.Value ? 0 : Convert.ToDouble(obj);
        }

        /// <summary>
        /// 第 CurrentPage 页（从 1 起），每页 Count 行
        /// </summary>
        public List<T> FYGetBigtypeData<T>(int Count, int CurrentPage, string FormName, string AndCondition = null, string Groupby = null)
        {
            string sql = BuildSql(FormName, AndCondition, Groupby) + " limit @count offset @skip";
            return DbHelper.ExecuteList<T>(sql, new { count = Count, skip = Math.Max(CurrentPage - 1, 0) * Count });
        }

        /// <summary>
        /// 在传入的表上过滤（AndCondition 为行过滤表达式，可带前导 and）、排序（Groupby 为 order by 列）
        /// </summary>
        public DataTable GetProductData(DataTable info, string AndCondition = null, string Groupby = null)
        {
            if (info == null)
            {
                return null;
            }
            DataView view = new DataView(info);
            string filter = (AndCondition ?? "").Trim();
            if (filter.StartsWith("and ", StringComparison.OrdinalIgnoreCase))
            {
                filter = filter.Substring(4);
            }
            string sort = (Groupby ?? "").Trim();
            if (sort.StartsWith("order by ", StringComparison.OrdinalIgnoreCase))
            {
                sort = sort.Substring(9);
            }
            view.RowFilter = filter;
            view.Sort = sort;
            return view.ToTable();
        }
        #endregion

        #region 显示分类
        /// <summary>
        /// 设置为显示的分类（t_bi_type_show），按设置顺序
        /// </summary>
        public List<T> GetShowTypeSetData<T>(string AndCondition = null)
        {
            return DbHelper.ExecuteList<T>("select a.* from t_bi_type a inner join t_bi_type_show b on a.typeid = b.typeid where a.status > 0 " + (AndCondition ?? "") + " order by b.iSortNo, a.code", null);
        }

        /// <summary>
        /// 全部分类，IsSelected 标明是否显示
        /// </summary>
        public List<T> GetShowAllTypeSetData<T>(string AndCondition = null)
        {
            return DbHelper.ExecuteList<T>("select a.*, case when b.typeid is null then 0 else 1 end as IsSelected from t_bi_type a left join t_bi_type_show b on a.typeid = b.typeid where a.status > 0 " + (AndCondition ?? "") + " order by a.code", null);
        }

        /// <summary>
        /// 要显示的分类：未设置显示分类时为全部一级分类
        /// </summary>
        public List<T> GetMustShowTypeSetData<T>(string AndCondition = null)
        {
            if (ScalarInt("select count(1) from t_bi_type_show", null) > 0)
            {
                return GetShowTypeSetData<T>(AndCondition);
            }
            return DbHelper.ExecuteList<T>("select * from t_bi_type where status > 0 and level = 1 and ifnull(stopflag,0) <> 1 " + (AndCondition ?? "") + " order by code", null);
        }

        public List<string> GetWeightShowType()
        {
            return DbHelper.ExecuteList<string>("select typeid from t_bi_weighttype_show order by id", null);
        }

        public bool DelAllShowType()
        {
            return DbHelper.ExecuteSql("delete from t_bi_type_show");
        }

        public void SaveAllShowTypeSet(List<t_bi_type_Model> list)
        {
            List<SQLiteParameter[]> paraList = (list ?? new List<t_bi_type_Model>()).Select((t, i) => new[] { P("@typeid", t.typeid), P("@spid", t.spid), P("@sort", i + 1) }).ToList();
            DbHelper.ExecuteSql("insert into t_bi_type_show (typeid, spid, iSortNo) values (@typeid, @spid, @sort)", paraList);
        }

        public bool DelAllWeightShowType()
        {
            return DbHelper.ExecuteSql("delete from t_bi_weighttype_show");
        }

        public void SaveAllWeightShowTypeSet(List<t_bi_type_Model> list)
        {
            List<SQLiteParameter[]> paraList = (list ?? new List<t_bi_type_Model>()).Select(t => new[] { P("@typeid", t.typeid), P("@spid", t.spid), P("@level", t.level) }).ToList();
            DbHelper.ExecuteSql("insert into t_bi_weighttype_show (spid, typeid, level) values (@spid, @typeid, @level)", paraList);
        }

        /// <summary>
        /// 称重商品界面显示的分类
        /// </summary>
        public List<T> GetShowWeightData<T>()
        {
            return DbHelper.ExecuteList<T>("select a.* from t_bi_type a inner join t_bi_weighttype_show b on a.typeid = b.typeid where a.status > 0 order by b.id", null);
        }

        /// <summary>
        /// 显示分类下的二级分类
        /// </summary>
        public List<T> GetShowLevel2TypeData<T>(string AndCondition = null, string Groupby = null)
        {
            return DbHelper.ExecuteList<T>("select * from t_bi_type where status > 0 and level = 2 and (typeid in (select typeid from t_bi_type_show) or typeid1 in (select typeid from t_bi_type_show)) " + (AndCondition ?? "") + " " + (Groupby ?? " order by code"), null);
        }

        /// <summary>
        /// 全部二级分类
        /// </summary>
        public List<T> GetDownLevel2TypeData<T>(string AndCondition = null, string Groupby = null)
        {
            return DbHelper.ExecuteList<T>("select * from t_bi_type where status > 0 and level = 2 " + (AndCondition ?? "") + " " + (Groupby ?? " order by code"), null);
        }

        /// <summary>
        /// 未设置显示分类时全部可售；否则分类本身或其上级在显示分类中
        /// </summary>
        public bool CheckIsShowType(string typeid)
        {
            if (ScalarInt("select count(1) from t_bi_type_show", null) == 0)
            {
                return true;
            }
            return ScalarInt(@"select count(1) from t_bi_type a inner join t_bi_type_show b on b.typeid in (a.typeid, a.typeid1, a.typeid2, a.typeid3)
                where a.typeid = @typeid", new { typeid }) > 0;
        }

        /// <summary>
        /// 显示分类，'id1','id2' 的形式（可直接用于 in ()）
        /// </summary>
        public string GetShowTypeList()
        {
            return string.Join(",", DbHelper.ExecuteList<string>("select typeid from t_bi_type_show order by iSortNo", null).Select(t => "'" + t.Replace("'", "''") + "'"));
        }
        #endregion

        #region 商品类别
        /// <summary>
        /// 新类别编码：上级编码 + 两位顺序号（无上级时为一级类别）
        /// </summary>
        public string MakeProductTypeCode(ProductTypeModels Models)
        {
            bool top = Models == null || string.IsNullOrWhiteSpace(Models.typeid);
            string prefix = top ? "" : Models.code;
            int level = top ? 1 : Models.level + 1;
            List<string> codes = DbHelper.ExecuteList<string>("select code from t_bi_type where level = @level and code like @prefix || '%' and length(code) = @len", new { level, prefix, len = prefix.Length + 2 });
            int max = codes.Select(c => { int n; return int.TryParse(c.Substring(prefix.Length), out n) ? n : 0; }).DefaultIfEmpty(0).Max();
            return prefix + (max + 1).ToString("D2");
        }

        /// <summary>
        /// 新增类别：编码不能重复；typeid 为空时新建，上级路径由 typeid1..typeid3 给出
        /// </summary>
        public bool InsertProductType(ProductTypeModels model)
        {
            if (model == null || string.IsNullOrWhiteSpace(model.code) || string.IsNullOrWhiteSpace(model.name))
            {
                return false;
            }
            if (ScalarInt("select count(1) from t_bi_type where code = @code", new { model.code }) > 0)
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(model.typeid))
            {
                model.typeid = CommBusiness.GetVarcharPrimaryID();
            }
            model.id = (int)SaleTableHelper.NextID("t_bi_type");
            model.level = model.level <= 0 ? 1 : model.level;
            model.status = 1;
            model.createtime = model.updatetime = DateTime.Now;
            return ReplaceProductType(model);
        }

        /// <summary>
        /// 按 typeid 覆盖类别
        /// </summary>
        public bool ReplaceProductType(ProductTypeModels model)
        {
            if (model == null || string.IsNullOrWhiteSpace(model.typeid))
            {
                return false;
            }
            object id = DbHelper.ExecuteScalar("select id from t_bi_type where typeid = @typeid", new { model.typeid });
            model.id = id == null ? (model.id > 0 ? model.id : (int)SaleTableHelper.NextID("t_bi_type")) : Convert.ToInt32(id);
            model.updatetime = DateTime.Now;
            return SaleTableHelper.Replace("t_bi_type", new List<t_bi_type_Model> { model });
        }

        /// <summary>
        /// 类别（含下级）下是否还有商品
        /// </summary>
        public bool IshaveProductByType(string Code)
        {
            return ScalarInt("select count(1) from t_bi_product a inner join t_bi_type b on a.typeid = b.typeid where b.code like @code || '%'", new { code = Code ?? "" }) > 0;
        }

        public List<t_bi_type_Model> QueryProductSubTypeAll()
        {
            return DbHelper.ExecuteList<t_bi_type_Model>("select * from t_bi_type where status > 0 and level > 1 order by code", null);
        }

        /// <summary>
        /// 编码为 typeCode 的类别的直接下级
        /// </summary>
        public List<t_bi_type_Model> QueryProductSubType(string typeCode)
        {
            t_bi_type_Model parent = DbHelper.ExecuteObject<t_bi_type_Model>("select * from t_bi_type where code = @typeCode limit 1", new { typeCode });
            return parent == null ? new List<t_bi_type_Model>() : QueryTypeList(parent.typeid);
        }

        /// <summary>
        /// typeid 的直接下级；typeid 为空时为一级类别
        /// </summary>
        public List<t_bi_type_Model> QueryTypeList(string typeid)
        {
            t_bi_type_Model parent = string.IsNullOrWhiteSpace(typeid) ? null : QueryType(typeid);
            if (parent == null)
            {
                return DbHelper.ExecuteList<t_bi_type_Model>("select * from t_bi_type where status > 0 and level = 1 order by code", null);
            }
            string col = parent.level == 1 ? "typeid1" : parent.level == 2 ? "typeid2" : "typeid3";
            return DbHelper.ExecuteList<t_bi_type_Model>("select * from t_bi_type where status > 0 and level = @level and " + col + " = @typeid order by code", new { level = parent.level + 1, typeid });
        }

        /// <summary>
        /// 类别本身及其所有下级
        /// </summary>
        public List<t_bi_type_Model> QueryTypeAndAllSubType(string typeid)
        {
            return DbHelper.ExecuteList<t_bi_type_Model>("select * from t_bi_type where status > 0 and (typeid = @typeid or typeid1 = @typeid or typeid2 = @typeid or typeid3 = @typeid) order by level, code", new { typeid });
        }

        public List<t_bi_type_Model> QueryProductTypeByCode(string code)
        {
            return DbHelper.ExecuteList<t_bi_type_Model>("select * from t_bi_type where status > 0 and (code like @code || '%' or name like '%' || @code || '%') order by code", new { code = code ?? "" });
        }

        /// <summary>
        /// 门店可修改商品的类别
        /// </summary>
        public List<t_bi_store_itemtype_Model> QueryStoreTypeListByModify()
        {
            return DbHelper.ExecuteList<t_bi_store_itemtype_Model>("select * from t_bi_store_itemtype where ifnull(status,1) = 1 and modifyflag = 1 order by id", null);
        }

        /// <summary>
        /// 门店可新增商品的类别；门店未限制类别时为全部
        /// </summary>
        public List<t_bi_type_Model> QueryProductTypeAllByAdd()
        {
            return QueryStoreTypes("insertflag");
        }

        public List<t_bi_type_Model> QueryProductTypeAllByModify()
        {
            return QueryStoreTypes("modifyflag");
        }

        private List<t_bi_type_Model> QueryStoreTypes(string flag)
        {
            if (ScalarInt("select count(1) from t_bi_store_itemtype where ifnull(status,1) = 1", null) == 0)
            {
                return QueryProductTypeAll();
            }
            return DbHelper.ExecuteList<t_bi_type_Model>(@"select a.* from t_bi_type a where a.status > 0 and ifnull(a.stopflag,0) <> 1 and exists (select 1 from t_bi_store_itemtype b
                where ifnull(b.status,1) = 1 and b." + flag + " = 1 and b.typeid in (a.typeid, a.typeid1, a.typeid2, a.typeid3)) order by a.code", null);
        }
        #endregion

        #region 商品查询
        public List<t_bi_product_Model> QueryProductList(string productids)
        {
            string[] ids = (productids ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim().Trim('\'')).ToArray();
            return ids.Length == 0 ? new List<t_bi_product_Model>() : DbHelper.ExecuteList<t_bi_product_Model>("select * from t_bi_product where productid in @ids", new { ids });
        }

        /// <summary>
        /// 商品查询条件：类别（含下级）、编码/条码/名称/助记码包含 text
        /// </summary>
        private static string ProductWhere(ProductTypeModels Tmodel, string text, Dictionary<string, object> param)
        {
            string where = "";
            if (Tmodel != null && !string.IsNullOrWhiteSpace(Tmodel.typeid))
            {
                where += " and (b.typeid = @typeid or b.typeid1 = @typeid or b.typeid2 = @typeid or b.typeid3 = @typeid)";
                param["@typeid"] = Tmodel.typeid;
            }
            if (!string.IsNullOrWhiteSpace(text))
            {
                where += " and (a.code like @like or a.barcode like @like or a.name like @like or a.helpcode like @like)";
                param["@like"] = "%" + text.Trim() + "%";
            }
            return where;
        }

        private const string ProductFrom = " from t_bi_product a left join t_bi_type b on a.typeid = b.typeid where a.status = 1 ";

        /// <summary>
        /// 前台商品查询；showStopSaleProduct 为 "0" 时不含停售商品
        /// </summary>
        public DataTable SearchProduct(ProductTypeModels Tmodel, string LmProductCodeText, string orderby = "", string showStopSaleProduct = "1", bool isOnlyScaleProduct = false)
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            string sql = "select a.*" + ProductFrom + ProductWhere(Tmodel, LmProductCodeText, param);
            if (showStopSaleProduct == "0")
            {
                sql += " and a.sellflag = 1 and ifnull(a.itemstatus,0) <> 2";
            }
            if (isOnlyScaleProduct)
            {
                sql += " and a." + ElecPriceTypes;
            }
            return QueryTable(sql + " " + (string.IsNullOrWhiteSpace(orderby) ? "order by a.code" : orderby), param);
        }

        /// <summary>
        /// 调价单选商品：现价与会员价一并列出
        /// </summary>
        public DataTable MPSearchProduct(ProductTypeModels Tmodel, string LmProductCodeText, string orderbysql = "")
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            string sql = @"select a.productid, a.code as productcode, a.barcode, a.name as productname, a.unit, a.size, a.inprice, a.sellprice, a.mprice1 as vipprice1,
                a.inprice as newinprice, a.sellprice as newsellprice, a.mprice1 as newvipprice1" + ProductFrom + ProductWhere(Tmodel, LmProductCodeText, param);
            return QueryTable(sql + " " + (string.IsNullOrWhiteSpace(orderbysql) ? "order by a.code" : orderbysql), param);
        }

        public DataTable ProductManageSearchProduct(ProductTypeModels Tmodel, string LmProductCodeText, string orderbysql = "")
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            string sql = "select a.*, b.name as typename" + ProductFrom + ProductWhere(Tmodel, LmProductCodeText, param);
            return QueryTable(sql + " " + (string.IsNullOrWhiteSpace(orderbysql) ? "order by a.code" : orderbysql), param);
        }

        public DataTable ProductManageSearchProduct(string supid, string LmProductCodeText, string orderbysql = "")
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            string sql = "select a.*, b.name as typename" + ProductFrom + ProductWhere(null, LmProductCodeText, param);
            if (!string.IsNullOrWhiteSpace(supid))
            {
                sql += " and a.vendorid = @supid";
                param["@supid"] = supid;
            }
            return QueryTable(sql + " " + (string.IsNullOrWhiteSpace(orderbysql) ? "order by a.code" : orderbysql), param);
        }

        /// <summary>
        /// 补货：在售商品
        /// </summary>
        public DataTable GetBillProductData(string AndCondition = null)
        {
            return DbHelper.ExecuteDataTable("select * from t_bi_product where status = 1 and sellflag = 1 and ifnull(itemstatus,0) <> 2 " + (AndCondition ?? "") + " order by code");
        }

        /// <summary>
        /// 类别 type1id（含下级，为空时全部）内按 inputcode 模糊查找，分页（page 从 1 起）
        /// </summary>
        public List<t_bi_product_Model> GetProductList(string type1id, string inputcode, int page, int pagesize)
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            string sql = "select a.*" + ProductFrom + ProductWhere(new ProductTypeModels { typeid = type1id }, inputcode, param) + " order by a.code limit @rows offset @skip";
            param["@rows"] = pagesize;
            param["@skip"] = Math.Max(page - 1, 0) * pagesize;
            return DbHelper.ExecuteList<t_bi_product_Model>(sql, param.ToDictionary(k => k.Key.TrimStart('@'), k => k.Value));
        }

        public List<t_bi_product_Model> GetElecProductListByLike(string inputcode, int page, int pagesize)
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            string sql = "select a.*" + ProductFrom + " and a." + ElecPriceTypes + ProductWhere(null, inputcode, param) + " order by a.code limit @rows offset @skip";
            param["@rows"] = pagesize;
            param["@skip"] = Math.Max(page - 1, 0) * pagesize;
            return DbHelper.ExecuteList<t_bi_product_Model>(sql, param.ToDictionary(k => k.Key.TrimStart('@'), k => k.Value));
        }

        /// <summary>
        /// 库存商品（stockflag = 1）分页；ArrayData = [总数, 当页列表]
        /// </summary>
        public BusunessResult GetStockProductList(string code, int currentpage, int pagesize)
        {
            return GetStockProductList(code, currentpage, pagesize, "code", "asc", "1");
        }

        public BusunessResult GetStockProductList(string code, int currentpage, int pagesize, string field, string type, string showStopSaleProduct)
        {
            DataColumnCollection columns = SaleTableHelper.GetColumns("t_bi_product");
            if (columns == null || (!string.IsNullOrWhiteSpace(field) && !columns.Contains(field)))
            {
                return new BusunessResult(false, "排序列[" + field + "]不存在");
            }
            Dictionary<string, object> param = new Dictionary<string, object>();
            string where = ProductFrom + " and a.stockflag = 1" + ProductWhere(null, code, param) + (showStopSaleProduct == "0" ? " and a.sellflag = 1 and ifnull(a.itemstatus,0) <> 2" : "");
            Dictionary<string, object> dapperParam = param.ToDictionary(k => k.Key.TrimStart('@'), k => k.Value);
            object total = DbHelper.ExecuteScalar("select count(1)" + where, dapperParam);
            dapperParam["rows"] = pagesize;
            dapperParam["skip"] = Math.Max(currentpage - 1, 0) * pagesize;
            string order = " order by a." + (string.IsNullOrWhiteSpace(field) ? "code" : field) + (string.Equals(type, "desc", StringComparison.OrdinalIgnoreCase) ? " desc" : " asc");
            List<t_bi_product_Model> list = DbHelper.ExecuteList<t_bi_product_Model>("select a.*" + where + order + " limit @rows offset @skip", dapperParam);
            return new BusunessResult(true, "", list) { ArrayData = new object[] { total == null ? 0 : Convert.ToInt32(total), list } };
        }

        /// <summary>
        /// 一品多码中包含 code 的商品
        /// </summary>
        public List<t_bi_product_Model> QueryProductBarCodeByCodeLike(string code)
        {
            return DbHelper.ExecuteList<t_bi_product_Model>("select distinct a.* from t_bi_product_barcode b inner join t_bi_product a on a.productid = b.productid where a.status = 1 and b.code like '%' || @code || '%' order by a.code", new { code = code ?? "" });
        }

        /// <summary>
        /// 普通（非称重、非计数）商品按条码
        /// </summary>
        public t_bi_product_Model GetPTProductDTBybarcode(string barcode)
        {
            return DbHelper.ExecuteObject<t_bi_product_Model>("select * from t_bi_product where status = 1 and barcode = @barcode and ifnull(pricetype,1) = 1 order by id limit 1", new { barcode });
        }

        /// <summary>
        /// 颜色尺码码（变码）找商品，带出颜色、尺码
        /// </summary>
        public t_bi_product_Model QueryProductByColorCode(string code, bool isOnlyScaleProduct = false)
        {
            ProductColorSizeModel cs = DbHelper.ExecuteObject<ProductColorSizeModel>(@"select a.*, c.name as colorname, s.name as sizename from t_bi_product_colorsize_list a
                left join t_bi_color c on a.colorcode = c.code left join t_bi_size s on a.sizecode = s.code where ifnull(a.status,1) = 1 and (a.cscode = @code or a.cscodeother = @code) limit 1", new { code });
            if (cs == null)
            {
                return null;
            }
            t_bi_product_Model model = DbHelper.ExecuteObject<t_bi_product_Model>("select * from t_bi_product where status = 1 and productid = @productid" + (isOnlyScaleProduct ? " and " + ElecPriceTypes : "") + " limit 1", new { cs.productid });
            if (model != null)
            {
                model.cscode = cs.cscode;
                model.colorcode = cs.colorcode;
                model.colorname = cs.colorname;
                model.sizecode = cs.sizecode;
                model.sizename = cs.sizename;
            }
            return model;
        }

        /// <summary>
        /// 称重商品按规格编码
        /// </summary>
        public t_bi_product_Model QueryElecProductBySpecCode(string code)
        {
            t_bi_product_Model model = QueryProductBarCodeBySizeCode(code);
            return model != null && DbHelper.ExecuteScalar("select 1 from t_bi_product where productid = @productid and " + WeighedPriceTypes, new { model.productid }) != null ? model : null;
        }

        public t_bi_product_Model QueryProductByProductID(string productid)
        {
            return DbHelper.ExecuteObject<t_bi_product_Model>("select * from t_bi_product where status = 1 and productid = @productid limit 1", new { productid });
        }

        /// <summary>
        /// 先按条码、再按编码
        /// </summary>
        public t_bi_product_Model GetProductBybarcodeOrCode(string barcode)
        {
            return DbHelper.ExecuteObject<t_bi_product_Model>("select * from t_bi_product where status = 1 and (barcode = @barcode or code = @barcode) order by case when barcode = @barcode then 0 else 1 end, id limit 1", new { barcode });
        }

        /// <summary>
        /// 条码、编码或一品多码等于 code 的全部商品
        /// </summary>
        public List<t_bi_product_Model> QueryProductByBarCodeAndCode(string code)
        {
            return DbHelper.ExecuteList<t_bi_product_Model>(@"select * from t_bi_product where status = 1 and (barcode = @code or code = @code
                or productid in (select productid from t_bi_product_barcode where code = @code)) order by id", new { code });
        }

        public t_bi_product_Model QueryProductByName(string name)
        {
            return DbHelper.ExecuteObject<t_bi_product_Model>("select * from t_bi_product where status = 1 and name = @name order by id limit 1", new { name });
        }

        /// <summary>
        /// 可改价销售的商品（changepriceflag = 1）
        /// </summary>
        public t_bi_product_Model ProductByPriceSale(string code)
        {
            t_bi_product_Model model = QueryProductByBarCode(code);
            return model != null && model.changepriceflag == 1 ? model : null;
        }

        /// <summary>
        /// 扫码查商品：查不到、停售时 Success 为 false 并带提示
        /// </summary>
        public BusunessResult getSalePrdouctQueryProByBarcode(string barcode)
        {
            try
            {
                t_bi_product_Model model = QueryProductByBarCode(barcode);
                if (model == null)
                {
                    return new BusunessResult(false, Constants.ProductAddProductsearchnull);
                }
                if (model.sellflag != 1 || model.itemstatus == 2)
                {
                    return new BusunessResult(false, Constants.ProductStopWarning, model);
                }
                return new BusunessResult(true, "", model);
            }
            catch (Exception ex)
            {
                return new BusunessResult(false, ex.Message);
            }
        }

        /// <summary>
        /// 是否单独成行（不与已有行合并）：称重、计数、规格、颜色尺码、序列号商品
        /// </summary>
        public bool IsAutoSplitDetailProduct(t_bi_product_Model model)
        {
            if (model == null)
            {
                return false;
            }
            return model.pricetype == 2 || model.pricetype == 4 || model.colorsizeflag == 1 || model.snflag == 1 || !string.IsNullOrWhiteSpace(model.sizecode);
        }

        public List<t_supplier_info_Model> GetSupplierList(string code)
        {
            return DbHelper.ExecuteList<t_supplier_info_Model>("select * from t_supplier_info where ifnull(stopflag,0) = 0 and (code like @like or name like @like or mnemoniccode like @like) order by code", new { like = "%" + (code ?? "") + "%" });
        }

        public List<t_customer_info_Model> GetCustomerList(string code)
        {
            return DbHelper.ExecuteList<t_customer_info_Model>("select * from t_customer_info where ifnull(stopflag,0) = 0 and (code like @like or name like @like or mobile like @like or mnemoniccode like @like) order by code", new { like = "%" + (code ?? "") + "%" });
        }

        /// <summary>
        /// 面料（1）、里料（2）、成分（3）
        /// </summary>
        public List<t_bi_otherdata_nocode_Model> QueryFabricList()
        {
            return QueryOtherData(1);
        }

        public List<t_bi_otherdata_nocode_Model> QueryLiningList()
        {
            return QueryOtherData(2);
        }

        public List<t_bi_otherdata_nocode_Model> QueryComponentList()
        {
            return QueryOtherData(3);
        }

        private static List<t_bi_otherdata_nocode_Model> QueryOtherData(int type)
        {
            return DbHelper.ExecuteList<t_bi_otherdata_nocode_Model>("select * from t_bi_otherdata_nocode where type = @type and ifnull(status,1) = 1 order by id", new { type });
        }

        /// <summary>
        /// 类别编码或供应商编码 + 4 位顺序号，取该前缀下未用的下一个条码
        /// </summary>
        public string getTypeOrSuppBarcode(string typecode)
        {
            string prefix = typecode ?? "";
            List<string> codes = DbHelper.ExecuteList<string>("select barcode from t_bi_product where barcode like @prefix || '%' and length(barcode) = @len", new { prefix, len = prefix.Length + 4 });
            int max = codes.Select(c => { int n; return int.TryParse(c.Substring(prefix.Length), out n) ? n : 0; }).DefaultIfEmpty(0).Max();
            return prefix + (max + 1).ToString("D4");
        }
        #endregion

        #region 价格
        /// <summary>
        /// 检查新售价：返回空串表示可用，否则为提示
        /// </summary>
        public string Changesellprice(string productid, string price)
        {
            decimal newprice;
            if (string.IsNullOrWhiteSpace(price) || !decimal.TryParse(price, out newprice))
            {
                return Constants.InputPriceFirst;
            }
            t_bi_product_Model model = QueryProduct(productid);
            if (model == null)
            {
                return Constants.ProductAddProductsearchnull;
            }
            if (newprice < (model.minsellprice ?? 0))
            {
                return Constants.InputPriceErr;
            }
            if (newprice < (model.inprice ?? 0))
            {
                return Constants.PorductLessInPriceWarning;
            }
            return "";
        }

        /// <summary>
        /// 写入新售价；offlineflag 标明为离线改价（offlinepriceflag = 1，待上传）
        /// </summary>
        public bool ChangeDBsellprice(string productid, string price, bool offlineflag = false)
        {
            decimal newprice;
            if (!decimal.TryParse(price, out newprice))
            {
                return false;
            }
            return ScalarInt("select count(1) from t_bi_product where productid = @productid", new { productid }) > 0
                && DbHelper.ExecuteSql("update t_bi_product set sellprice = @price, offlinepriceflag = @flag, updatetime = @time where productid = @productid",
                    new[] { P("@price", newprice), P("@flag", offlineflag ? 1 : 0), P("@time", DateTime.Now), P("@productid", productid) });
        }

        /// <summary>
        /// 调价单生效：售价、会员价，updateInPrice 时连同进价
        /// </summary>
        public void UpdatePriceByMP(List<t_mp_detail_Model> list, bool updateInPrice)
        {
            string sql = "update t_bi_product set sellprice = @sellprice, mprice1 = @mprice1" + (updateInPrice ? ", inprice = @inprice" : "") + ", updatetime = @time where (productid = @productid or (ifnull(@productid,'') = '' and code = @code))";
            List<SQLiteParameter[]> paraList = (list ?? new List<t_mp_detail_Model>()).Select(d => new[] { P("@sellprice", d.newsellprice), P("@mprice1", d.newvipprice1), P("@inprice", d.newinprice), P("@time", DateTime.Now), P("@productid", d.productid), P("@code", d.productcode) }).ToList();
            DbHelper.ExecuteSql(sql, paraList);
        }

        /// <summary>
        /// 加价率定价：markupRate 依次为 进价、售价、批发价、会员价 的加价率（%，逗号分隔；只设一个时通用）；
        /// 无基准价或未设加价率时取默认价
        /// </summary>
        public decimal GetMarkUpRatePrice(decimal? basePrice, EnumMarkUpPriceType numPriceType, decimal? defaultPrice)
        {
            string[] rates = ((CommBusiness.systemParam == null ? null : CommBusiness.systemParam.markupRate) ?? "").Split(',');
            string rateText = rates.Length > (int)numPriceType ? rates[(int)numPriceType] : rates[0];
            decimal rate;
            if (basePrice == null || !decimal.TryParse(rateText, out rate) || rate <= 0)
            {
                return defaultPrice ?? 0;
            }
            return Math.Round(basePrice.Value * rate / 100, 2);
        }
        #endregion

        #region 商品维护
        /// <summary>
        /// 新增商品：条码不能与现有商品重复
        /// </summary>
        public bool InsertProduct(t_bi_product_Model model)
        {
            if (model == null || string.IsNullOrWhiteSpace(model.barcode) || string.IsNullOrWhiteSpace(model.name))
            {
                return false;
            }
            if (ScalarInt("select count(1) from t_bi_product where barcode = @barcode and status = 1", new { model.barcode }) > 0)
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(model.productid))
            {
                model.productid = CommBusiness.GetVarcharPrimaryID();
            }
            model.id = SaleTableHelper.NextID("t_bi_product");
            model.status = model.status ?? 1;
            model.createtime = model.updatetime = DateTime.Now;
            return SaleTableHelper.Replace("t_bi_product", new List<t_bi_product_Model> { model });
        }

        /// <summary>
        /// 商品、规格、一品多码、颜色尺码一并保存：先删这些商品原有的附属行再写入
        /// </summary>
        public bool UpdateProductManage(List<t_bi_product_Model> list, List<t_bi_product_size_Model> ProductSlist, List<t_bi_product_barcode_Model> ProductBlist, List<ProductColorSizeModel> ProductColorSizeList)
        {
            list = list ?? new List<t_bi_product_Model>();
            long nextId = SaleTableHelper.NextID("t_bi_product");
            foreach (t_bi_product_Model p in list)
            {
                object id = DbHelper.ExecuteScalar("select id from t_bi_product where productid = @productid", new { p.productid });
                p.id = id != null ? Convert.ToInt64(id) : nextId++;
                if (!DeleteProdutSize(p.productid) || !DeleteProdutBarcode(p.productid) || !DeleteProdutColorSize(p.productid))
                {
                    return false;
                }
            }
            long sizeId = SaleTableHelper.NextID("t_bi_product_size"), barId = SaleTableHelper.NextID("t_bi_product_barcode"), csId = SaleTableHelper.NextID("t_bi_product_colorsize_list");
            (ProductSlist ?? new List<t_bi_product_size_Model>()).ForEach(s => s.id = (int)sizeId++);
            (ProductBlist ?? new List<t_bi_product_barcode_Model>()).ForEach(b => b.id = (int)barId++);
            (ProductColorSizeList ?? new List<ProductColorSizeModel>()).ForEach(c => c.id = csId++);
            return SaleTableHelper.Replace("t_bi_product", list)
                && SaleTableHelper.Replace("t_bi_product_size", ProductSlist)
                && SaleTableHelper.Replace("t_bi_product_barcode", ProductBlist)
                && SaleTableHelper.Replace("t_bi_product_colorsize_list", ProductColorSizeList);
        }

        public bool DeleteProdutBarcode(string productid)
        {
            return DbHelper.ExecuteSql("delete from t_bi_product_barcode where productid = @productid", new[] { P("@productid", productid) });
        }

        public bool DeleteProdutSize(string productid)
        {
            return DbHelper.ExecuteSql("delete from t_bi_product_size where productid = @productid", new[] { P("@productid", productid) });
        }

        public bool DeleteProdutColorSize(string productid)
        {
            return DbHelper.ExecuteSql("delete from t_bi_product_colorsize_list where productid = @productid", new[] { P("@productid", productid) });
        }

        /// <summary>
        /// 从云端取 updatetime 之后修改的商品及其规格、一品多码、颜色尺码，写入本地
        /// </summary>
        public bool RefreshProductManage(string updatetime)
        {
            DateTime time;
            if (!DateTime.TryParse(updatetime, out time))
            {
                return false;
            }
            List<t_bi_product_Model> list = ServerQuery<t_bi_product_Model>("select * from t_bi_product where updatetime > '" + time.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            return list != null && RefreshProducts(list);
        }

        /// <summary>
        /// 从云端刷新一个商品；云端没有此商品时写入传入的资料
        /// </summary>
        public bool RefreshProductManage(t_bi_product_Model productInfo)
        {
            if (productInfo == null || string.IsNullOrWhiteSpace(productInfo.productid))
            {
                return false;
            }
            List<t_bi_product_Model> list = ServerQuery<t_bi_product_Model>("select * from t_bi_product where productid = '" + productInfo.productid.Replace("'", "''") + "'");
            if (list == null)
            {
                return false;
            }
            return RefreshProducts(list.Count > 0 ? list : new List<t_bi_product_Model> { productInfo });
        }

        private bool RefreshProducts(List<t_bi_product_Model> list)
        {
            if (list.Count == 0)
            {
                return true;
            }
            string ids = string.Join(",", list.Select(p => "'" + (p.productid ?? "").Replace("'", "''") + "'"));
            List<t_bi_product_size_Model> sizes = ServerQuery<t_bi_product_size_Model>("select * from t_bi_product_size where productid in (" + ids + ")");
            List<t_bi_product_barcode_Model> barcodes = ServerQuery<t_bi_product_barcode_Model>("select * from t_bi_product_barcode where productid in (" + ids + ")");
            List<ProductColorSizeModel> colorsizes = ServerQuery<ProductColorSizeModel>("select * from t_bi_product_colorsize_list where productid in (" + ids + ")");
            return UpdateProductManage(list, sizes, barcodes, colorsizes);
        }

        /// <summary>
        /// 云端查询（ClientSynBusiness.Query）；云端没有该表时为空列表，网络失败为 null
        /// </summary>
        private static List<T> ServerQuery<T>(string sql)
        {
            string ret = ClientSynBusiness.Query(sql);
            if (string.IsNullOrWhiteSpace(ret))
            {
                return null;
            }
            JObject jo = (JObject)JsonConvert.DeserializeObject(ret, ClientSynBusiness.JsonSeriSetting);
            if (!ClientSynBusiness.isSuccess(jo) || jo["data"] == null || string.IsNullOrWhiteSpace(jo["data"].ToString()))
            {
                Log4NetService.NotesToFile("云端查询失败：" + sql + " " + (jo["retmsg"] ?? ""));
                return new List<T>();
            }
            return JsonConvert.DeserializeObject<List<T>>(jo["data"].ToString(), ClientSynBusiness.JsonSeriSetting);
        }

        /// <summary>
        /// 快速新增商品：先在云端建档（云端给出 productid），成功后写入本地
        /// </summary>
        public BusunessResult FastAddProduct(t_bi_product_Model product)
        {
            if (product == null || string.IsNullOrWhiteSpace(product.barcode))
            {
                return new BusunessResult(false, Constants.ProductAddbarcodenull);
            }
            if (string.IsNullOrWhiteSpace(product.name))
            {
                return new BusunessResult(false, Constants.ProductAddnamenull);
            }
            if (string.IsNullOrWhiteSpace(product.typeid))
            {
                return new BusunessResult(false, Constants.ProductAddtypenamenull);
            }
            Dictionary<string, string> p = new Dictionary<string, string>();
            p.Add("product", JsonConvert.SerializeObject(product, ClientSynBusiness.JsonSeriSetting));
            BusunessResult result = ServerResult(ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/product/fastAddProduct.do", p, Constants.PleaseHoldingTips));
            if (!result.Success)
            {
                return result;
            }
            t_bi_product_Model saved = JsonConvert.DeserializeObject<t_bi_product_Model>(result.Data.ToString(), ClientSynBusiness.JsonSeriSetting);
            if (!UpdateProductManage(new List<t_bi_product_Model> { saved }, null, null, null))
            {
                return new BusunessResult(false, Constants.ProductAddRefreshfalse, saved);
            }
            return new BusunessResult(true, "", saved);
        }

        /// <summary>
        /// 云端应答转 BusunessResult，Data 为 data 的文本
        /// </summary>
        private static BusunessResult ServerResult(string ret)
        {
            if (string.IsNullOrWhiteSpace(ret))
            {
                return new BusunessResult(false, Constants.OfflineExecutionWaning);
            }
            JObject jo = (JObject)JsonConvert.DeserializeObject(ret, ClientSynBusiness.JsonSeriSetting);
            if (!ClientSynBusiness.isSuccess(jo))
            {
                return new BusunessResult(false, jo["retmsg"] == null ? "" : jo["retmsg"].ToString());
            }
            return new BusunessResult(true, "", jo["data"] == null ? "" : jo["data"].ToString());
        }
        #endregion

        #region 规格、颜色、尺码
        public List<ProductSizeModel> GetProductSizelistByProductid(string productid)
        {
            return DbHelper.ExecuteList<ProductSizeModel>("select * from t_bi_product_size where productid = @productid and status = 1 order by ptype, psort, id", new { productid });
        }

        /// <summary>
        /// 商品维护用：含停用的全部附属行
        /// </summary>
        public List<ProductSizeModel> GetProductSizeListTwo(string productid)
        {
            return DbHelper.ExecuteList<ProductSizeModel>("select * from t_bi_product_size where productid = @productid order by ptype, psort, id", new { productid });
        }

        /// <summary>
        /// 商品规格（ptype 7）
        /// </summary>
        public List<ProductSizeModel> GetProductSizeModelsByProductId(string productId)
        {
            return DbHelper.ExecuteList<ProductSizeModel>("select * from t_bi_product_size where productid = @productId and ptype = 7 and status = 1 order by psort, id", new { productId });
        }

        /// <summary>
        /// 商品本身（作为第一项）加上它的规格
        /// </summary>
        public List<ProductSizeModel> GetProductSizeModelsAndSelf(string productId)
        {
            List<ProductSizeModel> list = new List<ProductSizeModel>();
            t_bi_product_Model product = QueryProduct(productId);
            if (product == null)
            {
                return list;
            }
            list.Add(new ProductSizeModel { productid = product.productid, spid = product.spid, sizecode = product.code, sizename = string.IsNullOrWhiteSpace(product.size) ? product.name : product.size, sellprice = product.sellprice, minsellprice = product.minsellprice ?? 0, mprice1 = product.mprice1 ?? 0, mprice2 = product.mprice2 ?? 0, mprice3 = product.mprice3 ?? 0, inprice = product.inprice, status = 1 });
            list.AddRange(GetProductSizeModelsByProductId(productId));
            return list;
        }

        public List<t_bi_product_barcode_Model> GetProductbarcodelistByProductid(string productid)
        {
            return DbHelper.ExecuteList<t_bi_product_barcode_Model>("select * from t_bi_product_barcode where productid = @productid order by id", new { productid });
        }

        /// <summary>
        /// 云端的颜色尺码行，颜色、尺码名称取本地资料
        /// </summary>
        public List<ProductColorSizeModel> GetProductColorSizeList(string productid)
        {
            List<ProductColorSizeModel> list = ServerQuery<ProductColorSizeModel>("select * from t_bi_product_colorsize_list where productid = '" + (productid ?? "").Replace("'", "''") + "'") ?? new List<ProductColorSizeModel>();
            foreach (ProductColorSizeModel cs in list)
            {
                cs.colorname = DbHelper.ExecuteScalar("select name from t_bi_color where code = @code", new { code = cs.colorcode }) as string;
                cs.sizename = DbHelper.ExecuteScalar("select name from t_bi_size where code = @code", new { code = cs.sizecode }) as string;
            }
            return list;
        }

        public List<ProductColorSizeModel> GetLocalProductColorSizeList(string productid)
        {
            return DbHelper.ExecuteList<ProductColorSizeModel>(@"select a.*, c.name as colorname, s.name as sizename from t_bi_product_colorsize_list a
                left join t_bi_color c on a.colorcode = c.code left join t_bi_size s on a.sizecode = s.code where a.productid = @productid order by a.colorcode, a.sizecode", new { productid });
        }

        /// <summary>
        /// 颜色组（type 1）、尺码组（type 2）
        /// </summary>
        public List<t_bi_colorsize_group_Model> GetColorGrouplist()
        {
            return DbHelper.ExecuteList<t_bi_colorsize_group_Model>("select * from t_bi_colorsize_group where type = 1 and ifnull(status,1) = 1 order by code", null);
        }

        public List<t_bi_colorsize_group_Model> GetSizeGrouplist()
        {
            return DbHelper.ExecuteList<t_bi_colorsize_group_Model>("select * from t_bi_colorsize_group where type = 2 and ifnull(status,1) = 1 order by code", null);
        }

        public List<t_bi_color_group_config_Model> GetColorGroupConfiglist(string groupid)
        {
            return DbHelper.ExecuteList<t_bi_color_group_config_Model>("select a.*, b.name from t_bi_color_group_config a left join t_bi_color b on a.colorcode = b.code where a.groupid = @groupid order by a.id", new { groupid });
        }

        public List<t_bi_size_group_config_Model> GetSizeGroupConfiglist(string groupid)
        {
            return DbHelper.ExecuteList<t_bi_size_group_config_Model>("select a.*, b.name from t_bi_size_group_config a left join t_bi_size b on a.sizecode = b.code where a.groupid = @groupid order by a.id", new { groupid });
        }

        public List<t_bi_color_Model> GetColorList()
        {
            return DbHelper.ExecuteList<t_bi_color_Model>("select * from t_bi_color where ifnull(status,1) = 1 order by code", null);
        }

        public List<t_bi_size_Model> GetSizeList()
        {
            return DbHelper.ExecuteList<t_bi_size_Model>("select * from t_bi_size where ifnull(status,1) = 1 order by code", null);
        }

        public List<t_bi_unit_Model> QueryUnitAll()
        {
            return DbHelper.ExecuteList<t_bi_unit_Model>("select * from t_bi_unit where ifnull(status,1) = 1 order by id", null);
        }

        /// <summary>
        /// 商品资料中用到的单位
        /// </summary>
        public List<t_bi_unit_Model> GetProductUnitlist()
        {
            return DbHelper.ExecuteList<t_bi_unit_Model>("select distinct unit as name from t_bi_product where ifnull(unit,'') <> '' order by unit", null);
        }
        #endregion

        #region 热销品
        public List<t_bi_product_hotsale_Model> GetProductHotSale()
        {
            return DbHelper.ExecuteList<t_bi_product_hotsale_Model>(@"select a.*, b.name, b.sellprice, b.mprice1, b.unit, b.size as spec, b.barcode from t_bi_product_hotsale a
                inner join t_bi_product b on a.productid = b.productid where ifnull(a.status,1) = 1 and b.status = 1 order by a.isort, a.id", null);
        }

        /// <summary>
        /// 热销品中按编码、条码、名称、助记码查找
        /// </summary>
        public DataTable GetHotSaleProductData(string inputCode)
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            string sql = @"select a.*, h.isort, h.saleqty from t_bi_product_hotsale h inner join t_bi_product a on a.productid = h.productid
                where a.status = 1 and ifnull(h.status,1) = 1" + ProductWhere(null, inputCode, param) + " order by h.isort, h.id";
            return QueryTable(sql, param);
        }

        /// <summary>
        /// 加入热销品：已在热销中的商品不重复加入
        /// </summary>
        public bool InsertProductHotSale(List<t_bi_product_hotsale_Model> list)
        {
            long id = SaleTableHelper.NextID("t_bi_product_hotsale");
            List<t_bi_product_hotsale_Model> adds = (list ?? new List<t_bi_product_hotsale_Model>()).Where(h => ScalarInt("select count(1) from t_bi_product_hotsale where productid = @productid and ifnull(status,1) = 1", new { h.productid }) == 0).ToList();
            foreach (t_bi_product_hotsale_Model h in adds)
            {
                h.id = id++;
                h.sid = h.sid == 0 ? CommBusiness.SID : h.sid;
                h.spid = h.spid == 0 ? CommBusiness.SPID : h.spid;
                h.status = 1;
                h.createtime = h.updatetime = DateTime.Now;
            }
            return SaleTableHelper.Replace("t_bi_product_hotsale", adds);
        }

        /// <summary>
        /// 保存热销品（顺序、数量、停用）
        /// </summary>
        public bool UpdateProductHotSale(List<t_bi_product_hotsale_Model> list)
        {
            long id = SaleTableHelper.NextID("t_bi_product_hotsale");
            foreach (t_bi_product_hotsale_Model h in list ?? new List<t_bi_product_hotsale_Model>())
            {
                h.id = h.id > 0 ? h.id : id++;
                h.updatetime = DateTime.Now;
            }
            return SaleTableHelper.Replace("t_bi_product_hotsale", list);
        }

        public int GetHotSaleMinSort()
        {
            return ScalarInt("select ifnull(min(isort),0) from t_bi_product_hotsale where ifnull(status,1) = 1", null);
        }

        public int GetHotSaleMaxSort()
        {
            return ScalarInt("select ifnull(max(isort),0) from t_bi_product_hotsale where ifnull(status,1) = 1", null);
        }

        /// <summary>
        /// 云端统计时段内销量前 top 的商品，Data 为 List&lt;t_bi_product_hotsale_Model&gt;（saleqty 为销量）
        /// </summary>
        public BusunessResult GetServerTopSalesProduct(string starttime, string endtime, int top)
        {
            Dictionary<string, string> p = new Dictionary<string, string>();
            p.Add("starttime", starttime);
            p.Add("endtime", endtime);
            p.Add("top", top.ToString());
            BusunessResult result = ServerResult(ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/saleproduct/getTopSalesProduct.do", p, Constants.PleaseHoldingTips));
            if (result.Success)
            {
                result.Data = JsonConvert.DeserializeObject<List<t_bi_product_hotsale_Model>>(result.Data.ToString(), ClientSynBusiness.JsonSeriSetting) ?? new List<t_bi_product_hotsale_Model>();
            }
            return result;
        }
        #endregion

        #region 备注、图片
        public List<t_bi_memodata_Model> GetProductMemoList(string productid)
        {
            return DbHelper.ExecuteList<t_bi_memodata_Model>("select b.* from t_bi_product_memodata a inner join t_bi_memodata b on a.memocode = b.code where a.productid = @productid and ifnull(a.status,1) = 1 and ifnull(b.status,1) = 1 order by a.isort, a.id", new { productid });
        }

        public List<t_bi_memodata_Model> GetMemoList()
        {
            return DbHelper.ExecuteList<t_bi_memodata_Model>("select * from t_bi_memodata where ifnull(status,1) = 1 order by code", null);
        }

        public bool UpdateProductImage(t_bi_product_image_Model model)
        {
            if (model == null)
            {
                return false;
            }
            model.id = model.id > 0 ? model.id : SaleTableHelper.NextID("t_bi_product_image");
            model.updatetime = DateTime.Now;
            return SaleTableHelper.Replace("t_bi_product_image", new List<t_bi_product_image_Model> { model });
        }

        public ObservableCollection<t_bi_product_image_Model> GetProductImage(string productid)
        {
            return new ObservableCollection<t_bi_product_image_Model>(DbHelper.ExecuteList<t_bi_product_image_Model>("select * from t_bi_product_image where productid = @productid and ifnull(status,1) = 1 order by id", new { productid }));
        }

        /// <summary>
        /// 云端登记商品图片及其图片签名，成功后本地一并保存，Data 为 t_bi_product_image_Model
        /// </summary>
        public BusunessResult UpdateSelfImageURLSign(string productid, string imageurl, string baiduimgsig)
        {
            Dictionary<string, string> p = new Dictionary<string, string>();
            p.Add("productid", productid);
            p.Add("imageurl", imageurl);
            p.Add("congsign", baiduimgsig);
            BusunessResult result = ServerResult(ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/product/updateSelfImageURLSign.do", p));
            if (!result.Success)
            {
                return result;
            }
            t_bi_product_image_Model image = JsonConvert.DeserializeObject<t_bi_product_image_Model>(result.Data.ToString(), ClientSynBusiness.JsonSeriSetting);
            image.status = 1;
            bool saved = UpdateProductImage(image) && DbHelper.ExecuteSql("update t_bi_product set baiduimgsign = @sign, updatetime = @time where productid = @productid",
                new[] { P("@sign", baiduimgsig), P("@time", DateTime.Now), P("@productid", productid) });
            return new BusunessResult(saved, saved ? "" : Constants.ProductAddRefreshfalse, image);
        }

        /// <summary>
        /// 云端删除图片签名，本地同删
        /// </summary>
        public BusunessResult DeleteSelfImageURLSign(string id)
        {
            Dictionary<string, string> p = new Dictionary<string, string>();
            p.Add("id", id);
            BusunessResult result = ServerResult(ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/product/deleteSelfImageURLSign.do", p));
            if (result.Success)
            {
                result.Success = DbHelper.ExecuteSql("delete from t_bi_product_image where id = @id", new[] { P("@id", id) });
            }
            return result;
        }
        #endregion

        #region 促销过期
        /// <summary>
        /// 促销已结束、仍在等待或正在打印（sendstatus 0、1）的标签
        /// </summary>
        public List<t_label_queue_info_Model> QueryPromotionExceedLabelProduct()
        {
            return DbHelper.ExecuteList<t_label_queue_info_Model>("select * from t_label_queue_info where promotionflag = 1 and promotionendtime < @now and ifnull(sendstatus,0) in (0,1) order by id", new { now = DateTime.Now });
        }

        /// <summary>
        /// 标为促销但当前不在促销期内的商品
        /// </summary>
        public List<t_bi_product_Model> QueryPromotionNotValidProduct()
        {
            return DbHelper.ExecuteList<t_bi_product_Model>("select * from t_bi_product where status = 1 and promotionflag = 1 and (promotionbegintime > @now or promotionendtime < @now) order by code", new { now = DateTime.Now });
        }

        /// <summary>
        /// 促销已过期仍在标签队列中的商品，交云端推送到微信
        /// </summary>
        public void SendProductPromotionExceed()
        {
            List<t_label_queue_info_Model> list = QueryPromotionExceedLabelProduct();
            if (list.Count == 0)
            {
                return;
            }
            Dictionary<string, string> p = new Dictionary<string, string>();
            p.Add("productlist", JsonConvert.SerializeObject(list.Select(l => new { l.productid, l.code, l.name, l.promotionprice, l.promotionendtime }), ClientSynBusiness.JsonSeriSetting));
            BusunessResult result = ServerResult(ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/product/sendPromotionExceed.do", p));
            if (!result.Success)
            {
                Log4NetService.NotesToFile("推送促销过期信息失败：" + result.Message);
            }
        }
        #endregion
    }
}
