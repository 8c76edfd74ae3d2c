using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using Models.DBModels;
using Models.SetModels;
using ComBusinessLayer.BaseBusiness;
namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Product data-access contract; many calls take raw condition and group-by text that is added
    /// to the query, so callers must pass valid fragments.
    /// </summary>
    public interface IProductDBBusiness
    {

        /// <summary>
        /// usercontrol 得到数据
        /// </summary>
        /// <returns></returns>
        List<T> GetData<T>(string FormName, string AndCondition = null, string Groupby = null);
        /// <summary>
        /// from得到数据
        /// </summary>
        /// <returns></returns>
        DataTable GetData(string FormName, string AndCondition = null,string Groupby=null);
        /// <summary>
        /// 类型转换
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="DataRow"></param>
        /// <returns></returns>
        T DataRowToModel<T>(DataRow DataRow);
        /// <summary>
        /// 加载称显示的数据
        /// </summary>
        /// <param name="AndCondition"></param>
        /// <param name="Groupby"></param>
        /// <returns></returns>
        DataTable GetElecProductData(string AndCondition = null, string Groupby = null);

        /// <summary>
        /// Takes no filter, so it returns every scale product.
        /// </summary>
        DataTable SearchALLElecProduct();

        t_bi_product_Model QueryProduct(string productid);

        t_bi_type_Model QueryType(string typeid);
        List<t_bi_type_Model> QueryProductTypeAll(bool showstopflag = false);

        List<t_bi_product_size_Model> GetProductSizeList(string productid);

        t_bi_product_Model QueryProductBarCodeByCode(string code);

        List<t_supplier_info_Model> GetvendorList();

        List<t_bi_brand_Model> GetbrandnameList();

        /// <summary>
        /// 获得某类型会员积分倍数
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        t_bi_type_Model QueryTypesMemberPoint(string typeid);

        t_bi_product_Model QueryProductByBarCode(string code);


        List<t_bi_product_Model> QueryProductByCode(string code);

        List<t_bi_product_Model> QueryProductByBarcode2(string code);

        t_bi_product_Model QueryProductBarCodeBySizeCode(string code);

        /// <summary>
        /// 获取类型会员积分率和积分返点率
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        t_bi_type_Model QueryTypesMemberPointAmt(string typeid);
        /// <summary>
        /// Reads queued items waiting for scale download.
        /// </summary>
        List<t_download_queue_info_Model> QueryDownLoadQueue();

        /// <summary>
        /// 查询要下载到电子秤上的商品(有修改时间来过滤)
        /// </summary>
        /// <param name="dLastTime"></param>
        /// <returns></returns>
        List<t_bi_product_Model> QueryNewModiProduct(DateTime dLastTime);

        /// <summary>
        /// Matches by barcode, or by name when there is no barcode match.
        /// </summary>
        t_bi_product_Model GetProductUsedByTakeOut(string barcode, string name);

        /// <summary>
        /// 查询颜色码是否已经存在
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        bool CheckProductColorCodeExists(string code);

        /// <summary>
        /// 得到改变单数
        /// </summary>
        /// <param name="updateTime"></param>
        /// <returns></returns>
        int GetUpdatedElecProductCount(DateTime updateTime);

        /// <summary>
        /// 查询称商品用的条形码查询
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        t_bi_product_Model QueryElecProductByBarCode(string code);
        /// <summary>
        /// ptype narrows the sizes to one kind.
        /// </summary>
        List<t_bi_product_size_Model> GetProductSizeList(string productid, int ptype);



        /// <summary>
        /// Same as GetElecProductData but grouped by spec.
        /// </summary>
        DataTable GetElecProductDataBySpec(string AndCondition = null, string Groupby = null);

        /// <summary>
        /// 得到所有要促销的商品
        /// </summary>
        /// <returns></returns>
        List<t_bi_product_Model> QueryElecProductByPromtion();
        /// <summary>
        /// 查询超过促销结束日期还在打印中或等待打印中的商品
        /// </summary>
        /// <returns></returns>
        List<t_download_queue_info_Model> QueryPromotionExceedElecDownProduct();
    }
}
