using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer.DbService;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 本地商品资料：t_bi_product、t_bi_type、t_bi_product_size、t_bi_product_barcode、供应商
    /// </summary>
    public partial class ProductDBBusiness : IProductDBBusiness
    {
        #region 通用查询
        /// <summary>
        /// 按表名取数据；AndCondition、Groupby 为调用方给出的 SQL 片段
        /// </summary>
        public List<T> GetData<T>(string FormName, string AndCondition = null, string Groupby = null)
        {
            return DbHelper.ExecuteList<T>(BuildSql(FormName, AndCondition, Groupby)) ?? new List<T>();
        }

        public DataTable GetData(string FormName, string AndCondition = null, string Groupby = null)
        {
            return DbHelper.ExecuteDataTable(BuildSql(FormName, AndCondition, Groupby));
        }

        private static string BuildSql(string FormName, string AndCondition, string Groupby)
        {
            string sql = "select * from " + FormName + " where 1=1 ";
            if (!string.IsNullOrWhiteSpace(AndCondition))
            {
                sql += " " + AndCondition;
            }
            if (!string.IsNullOrWhiteSpace(Groupby))
            {
                sql += " " + Groupby;
            }
            return sql;
        }

        public T DataRowToModel<T>(DataRow DataRow)
        {
            return DbHelper.DataRowToModel<T>(DataRow);
        }
        #endregion

        #region 电子秤商品
        /// <summary>
        /// 称重商品的计价方式：2 秤重、3 计件、4 计数、6 预包装（BYAIBusiness.Study 收集称重样本的类型）
        /// </summary>
        private const string WeighedPriceTypes = "pricetype in (2,3,4,6)";

        /// <summary>
        /// 下传到秤的商品的计价方式（2、3）
        /// </summary>
        private const string ElecPriceTypes = "pricetype in (2,3)";

        /// <summary>
        /// 称重商品（WeighedPriceTypes）
        /// </summary>
        public DataTable GetElecProductData(string AndCondition = null, string Groupby = null)
        {
            string sql = "select * from t_bi_product a where a.status = 1 and a." + WeighedPriceTypes + " " + (AndCondition ?? "") + " " + (Groupby ?? "");
            return DbHelper.ExecuteDataTable(sql);
        }

        /// <summary>
        /// 称重商品（含多规格）：规格行的编码、价格取规格表
        /// </summary>
        public DataTable GetElecProductDataBySpec(string AndCondition = null, string Groupby = null)
        {
            string sql = @"select a.*, ifnull(b.sizecode, a.code) as speccode, ifnull(b.sizename, '') as specname, ifnull(b.sellprice, a.sellprice) as specsellprice
                from t_bi_product a left join t_bi_product_size b on a.productid = b.productid and b.status = 1
                where a.status = 1 and a." + WeighedPriceTypes + " " + (AndCondition ?? "") + " " + (Groupby ?? "");
            return DbHelper.ExecuteDataTable(sql);
        }

        public DataTable SearchALLElecProduct()
        {
            return GetElecProductData();
        }

        public int GetUpdatedElecProductCount(DateTime updateTime)
        {
            object count = DbHelper.ExecuteScalar("select count(1) from t_bi_product where status = 1 and " + WeighedPriceTypes + " and updatetime > @updatetime", new { updatetime = updateTime });
            return count == null ? 0 : Convert.ToInt32(count);
        }

        /// <summary>
        /// 电子秤条码中的商品码：先按条码，再按编码
        /// </summary>
        public t_bi_product_Model QueryElecProductByBarCode(string code)
        {
            t_bi_product_Model model = DbHelper.ExecuteObject<t_bi_product_Model>("select * from t_bi_product where status = 1 and barcode = @code order by id limit 1", new { code });
            if (model == null)
            {
                model = DbHelper.ExecuteObject<t_bi_product_Model>("select * from t_bi_product where status = 1 and code = @code order by id limit 1", new { code });
            }
            return model;
        }

        public List<t_bi_product_Model> QueryElecProductByPromtion()
        {
            return QueryElecProductToQueue("and promotionflag = 1 and promotionprice > 0 and promotionendtime >= @time", DateTime.Now);
        }

        /// <summary>
        /// 促销已过期、需重新下秤的称重商品
        /// </summary>
        public List<t_download_queue_info_Model> QueryPromotionExceedElecDownProduct()
        {
            return DbHelper.ExecuteList<t_download_queue_info_Model>("select * from t_bi_product where status = 1 and " + ElecPriceTypes + " and promotionflag = 1 and promotionendtime < @now", new { now = DateTime.Now });
        }

        public List<t_download_queue_info_Model> QueryDownLoadQueue()
        {
            return DbHelper.ExecuteList<t_download_queue_info_Model>("select * from t_download_queue_info where sendstatus = 0 order by id", null);
        }

        public List<t_bi_product_Model> QueryNewModiProduct(DateTime dLastTime)
        {
            return QueryElecProductToQueue("and updatetime > @time", dLastTime);
        }

        /// <summary>
        /// 要排入下传队列的秤商品（pricetype 2 称重、3 计数，即下传到秤的商品）；它们尚未下传的旧队列行由调用方写入的新行取代
        /// </summary>
        private static List<t_bi_product_Model> QueryElecProductToQueue(string condition, DateTime time)
        {
            string from = "from t_bi_product where status = 1 and " + ElecPriceTypes + " " + condition;
            DbHelper.ExecuteSql("delete from t_download_queue_info where sendstatus = 0 and productid in (select productid " + from + ")",
                new[] { new System.Data.SQLite.SQLiteParameter("@time", time) });
            return DbHelper.ExecuteList<t_bi_product_Model>("select * " + from + " order by updatetime", new { time });
        }
        #endregion

        #region 商品
        public t_bi_product_Model QueryProduct(string productid)
        {
            return DbHelper.ExecuteObject<t_bi_product_Model>("select * from t_bi_product where productid = @productid limit 1", new { productid });
        }

        /// <summary>
        /// 扫码查商品：条码、编码，然后是一品多码表
        /// </summary>
        public t_bi_product_Model QueryProductByBarCode(string code)
        {
            if (string.IsNullOrWhiteSpace(code))
            {
                return null;
            }
            t_bi_product_Model model = DbHelper.ExecuteObject<t_bi_product_Model>("select * from t_bi_product where status = 1 and (barcode = @code or code = @code) order by length(barcode), id limit 1", new { code });
            if (model == null)
            {
                model = QueryProductBarCodeByCode(code);
            }
            return model;
        }

        /// <summary>
        /// 一品多码
        /// </summary>
        public t_bi_product_Model QueryProductBarCodeByCode(string code)
        {
            return DbHelper.ExecuteObject<t_bi_product_Model>("select a.* from t_bi_product_barcode b inner join t_bi_product a on a.productid = b.productid where a.status = 1 and b.code = @code limit 1", new { code });
        }

        /// <summary>
        /// 编码、条码或助记码等于 code 的商品
        /// </summary>
        public List<t_bi_product_Model> QueryProductByCode(string code)
        {
            return DbHelper.ExecuteList<t_bi_product_Model>("select * from t_bi_product where status = 1 and (code = @code or barcode = @code or helpcode = @code) order by length(barcode), id", new { code });
        }

        /// <summary>
        /// 模糊查找：条码、编码、助记码、名称包含 code
        /// </summary>
        public List<t_bi_product_Model> QueryProductByBarcode2(string code)
        {
            string like = "%" + (code ?? "") + "%";
            return DbHelper.ExecuteList<t_bi_product_Model>("select * from t_bi_product where status = 1 and (barcode like @like or code like @like or helpcode like @like or name like @like) order by length(barcode), id limit 200", new { like });
        }

        /// <summary>
        /// 规格编码找商品，价格取规格价
        /// </summary>
        public t_bi_product_Model QueryProductBarCodeBySizeCode(string code)
        {
            t_bi_product_Model model = DbHelper.ExecuteObject<t_bi_product_Model>("select a.* from t_bi_product_size b inner join t_bi_product a on a.productid = b.productid where a.status = 1 and b.status = 1 and b.sizecode = @code limit 1", new { code });
            if (model != null)
            {
                t_bi_product_size_Model size = DbHelper.ExecuteObject<t_bi_product_size_Model>("select * from t_bi_product_size where status = 1 and sizecode = @code limit 1", new { code });
                if (size != null)
                {
                    model.sizecode = size.sizecode;
                    model.sizename = size.sizename;
                    model.sellprice = size.sellprice;
                }
            }
            return model;
        }

        public bool CheckProductColorCodeExists(string code)
        {
            object count = DbHelper.ExecuteScalar("select count(1) from t_bi_product_colorsize_list where cscode = @code or cscodeother = @code", new { code });
            return count != null && Convert.ToInt32(count) > 0;
        }

        /// <summary>
        /// 外卖商品：先按条码，再按名称
        /// </summary>
        public t_bi_product_Model GetProductUsedByTakeOut(string barcode, string name)
        {
            t_bi_product_Model model = null;
            if (!string.IsNullOrWhiteSpace(barcode))
            {
                model = QueryProductByBarCode(barcode);
            }
            if (model == null && !string.IsNullOrWhiteSpace(name))
            {
                model = DbHelper.ExecuteObject<t_bi_product_Model>("select * from t_bi_product where status = 1 and name = @name limit 1", new { name });
            }
            return model;
        }

        public List<t_bi_product_size_Model> GetProductSizeList(string productid)
        {
            return DbHelper.ExecuteList<t_bi_product_size_Model>("select * from t_bi_product_size where productid = @productid and status = 1 order by psort, id", new { productid });
        }

        public List<t_bi_product_size_Model> GetProductSizeList(string productid, int ptype)
        {
            return DbHelper.ExecuteList<t_bi_product_size_Model>("select * from t_bi_product_size where productid = @productid and ptype = @ptype and status = 1 order by psort, id", new { productid, ptype });
        }
        #endregion

        #region 类别、品牌、供应商
        public t_bi_type_Model QueryType(string typeid)
        {
            return DbHelper.ExecuteObject<t_bi_type_Model>("select * from t_bi_type where typeid = @typeid limit 1", new { typeid });
        }

        public List<t_bi_type_Model> QueryProductTypeAll(bool showstopflag = false)
        {
            string sql = "select * from t_bi_type where status > 0 " + (showstopflag ? "" : " and ifnull(stopflag,0) <> 1 ") + " order by code";
            return DbHelper.ExecuteList<t_bi_type_Model>(sql, null);
        }

        /// <summary>
        /// 类别积分设置：本类未设时取上级类别
        /// </summary>
        public t_bi_type_Model QueryTypesMemberPoint(string typeid)
        {
            t_bi_type_Model type = QueryType(typeid);
            while (type != null && type.pointflag != 1 && type.level > 1)
            {
                string parentid = type.level == 2 ? type.typeid1 : type.level == 3 ? type.typeid2 : type.typeid3;
                if (string.IsNullOrWhiteSpace(parentid) || parentid == type.typeid)
                {
                    break;
                }
                type = QueryType(parentid);
            }
            return type;
        }

        /// <summary>
        /// 类别积分抵现设置：本类未设时取上级类别
        /// </summary>
        public t_bi_type_Model QueryTypesMemberPointAmt(string typeid)
        {
            t_bi_type_Model type = QueryType(typeid);
            while (type != null && type.usepointflag != 1 && type.level > 1)
            {
                string parentid = type.level == 2 ? type.typeid1 : type.level == 3 ? type.typeid2 : type.typeid3;
                if (string.IsNullOrWhiteSpace(parentid) || parentid == type.typeid)
                {
                    break;
                }
                type = QueryType(parentid);
            }
            return type;
        }

        public List<t_supplier_info_Model> GetvendorList()
        {
            return DbHelper.ExecuteList<t_supplier_info_Model>("select * from t_supplier_info where ifnull(stopflag,0) = 0 order by code", null);
        }

        public List<t_bi_brand_Model> GetbrandnameList()
        {
            return DbHelper.ExecuteList<t_bi_brand_Model>("select distinct brandname as name from t_bi_product where ifnull(brandname,'') <> '' order by brandname", null);
        }

        public List<t_supplier_info_Model> GetSupplierListByVendorID(string vendorid)
        {
            return DbHelper.ExecuteList<t_supplier_info_Model>("select * from t_supplier_info where supid = @vendorid", new { vendorid });
        }
        #endregion

        #region 安卓标签打印请求
        /// <summary>
        /// 未打印的标签请求（t_label_print_flow.localprintflag 未置 1）
        /// </summary>
        public List<t_label_print_flow_Model> GetAllLabelNoPrnRec()
        {
            return DbHelper.ExecuteList<t_label_print_flow_Model>("select * from t_label_print_flow where ifnull(localprintflag,0) = 0 order by createtime", null);
        }

        public void UpdateLabelPrnFlag(string id)
        {
            DbHelper.ExecuteSql("update t_label_print_flow set localprintflag = 1 where id = @id", new[] { new System.Data.SQLite.SQLiteParameter("@id", id) });
        }
        #endregion
    }
}
