using System.Collections.Generic;
using Models.LabelModel;
using Models.DBModels;

namespace ComBusinessLayer.IBaseBusiness.LabelPrintManageBisoness
{
    /// <summary>
    ///调价单相关数据类
    /// </summary>
    public interface ILabelPrintBusiness
    {
        #region 获取类别和子类别
        /// <summary>
        /// 获取商品类别和子类别
        /// </summary>
        /// <returns></returns>
        System.Collections.Generic.List<Models.LabelModel.Category> GetCategories(long spid);

        //获取商品列表
        System.Collections.Generic.List<Models.LabelModel.DataGridProdutList> GetProdutQureyData(long spid,string barcode);

        /// <summary>
        /// 按供应商获取库存商品
        /// </summary>
        /// <param name="spid"></param>
        /// <returns></returns>
        System.Collections.Generic.List<Models.LabelModel.DataGridProdutList> GetProdutBySpid(long spid);
        #endregion

        #region 标签打印条件
        /// <summary>
        /// 获取标签打印商品列表总个数
        /// </summary>
        /// <param name="arrProductTypeIds">商品类别</param>
        /// <param name="vendorIds">供应商</param>
        /// <param name="produtBrandNames">商品品牌</param>
        /// <param name="search">模糊查询条件</param>
        /// <param name="sid">门店ID</param>
        /// <param name="labelVersion">标签模板</param>   
        int GetLabelProductListCount(string[] arrProductTypeIds, string[] vendorIds, string[] produtBrandNames, string search, int sid, int labelVersion);

        /// <summary>
        /// 获取标签打印列表
        /// </summary>
        /// <param name="arrProductTypeIds">商品类别</param>
        /// <param name="vendorIds">供应商</param>
        /// <param name="produtBrandNames">商品品牌</param>
        /// <param name="search">模糊查询条件</param>
        /// <param name="sid">门店ID</param>
        /// <param name="labelVersion">标签模板</param>   
        /// <param name="sortColumnName">排序列名</param>  
        /// <param name="sortOrder">排序sql</param>  
        /// <param name="pageIndex">当前页码</param>  
        /// <param name="pageSize">当前页码</param>  
        /// <returns></returns>
        List<DataGridProdutList> GetLabelProductPagingList(string[] arrProductTypeIds, string[] vendorIds, string[] produtBrandNames, string search, int sid, int labelVersion, string sortColumnName, string sortOrder, int pageIndex, int pageSize);

        /// <summary>
        /// 获取标签打印列表
        /// </summary>
        /// <param name="arrProdutTypeIds">商品类型</param>
        /// <param name="vendorIds">供应商</param>
        /// <param name="produtBrandNames">商品品牌</param>
        /// <param name="searchText">模糊查询条件</param>
        /// <param name="shopId">门店ID</param>
        /// <param name="labelVersion">标签模板</param>
        /// <returns></returns>
        System.Collections.Generic.List<Models.LabelModel.DataGridProdutList> GetLabelProductList(string[] arrProdutTypeIds, string[] vendorIds, string[] produtBrandNames, string searchText, int shopId, int labelVersion);

        /// <summary>
        /// 根据商品ID获取打印标签商品列表
        /// </summary>
        /// <param name="productid">商品ID</param>
        /// <param name="sid">门店ID</param>
        /// <param name="colorid">颜色编号</param>
        /// <param name="sizeid">尺码编号</param>
        /// <returns></returns>
        Models.LabelModel.DataGridProdutList GetLabelProductById(string productid, string sid, string colorid, string sizeid);

        /// <summary>
        /// 根据商品IDs批量获取打印标签商品列表
        /// </summary>
        /// <param name="arrids">商品ids</param>
        /// <param name="sid">门店ID</param>
        /// <returns></returns>
        List<DataGridProdutList> GetLabelProductByIds(string[] arrids, string sid);

        /// <summary>
        /// 根据商品条码获取打印标签商品列表
        /// </summary>
        /// <param name="barcode">商品条码</param>
        /// <returns></returns>
        Models.LabelModel.DataGridProdutList GetLabelProductByBarCode(string barcode, int sid);

        /// <summary>
        /// 根据多次码获取打印标签商品列表
        /// </summary>
        /// <param name="barcode">商品条码</param>
        /// <returns></returns>
        Models.LabelModel.DataGridProdutList GetLabelProductByMoreCode(string barcode);

        /// <summary>
        /// 供应商列表
        /// </summary>
        /// <returns></returns>
        System.Collections.Generic.List<Models.DBModels.t_supplier_info_Model> GetSupplierList(string supid);

        /// <summary>
        /// 颜色列表
        /// </summary>
        /// <returns></returns>
        System.Collections.Generic.List<Models.DBModels.t_bi_color_Model> GetColorList();

        /// <summary>
        /// 尺码列表
        /// </summary>
        /// <returns></returns>
        System.Collections.Generic.List<Models.DBModels.t_bi_size_Model> GetSizeList();


        /// <summary>
        /// 商品颜色尺码列表
        /// </summary>
        /// <returns></returns>
        List<t_bi_product_colorsize_list_Model> GetProductColorsizeList();
        #endregion
    }
}
