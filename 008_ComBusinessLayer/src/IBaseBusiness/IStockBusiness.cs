using System.Collections.Generic;
using Models.DBModels;
using System;
using Models.DtoModels.SerialNo;
using Models.DtoModels.Product;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Stock queries and serial-number checks. sid or bsid set to 0 or left empty means the
    /// method's default location.
    /// </summary>
    public interface IStockBusiness
    {
        //查询ShopID、商品ID和批次的商品库存
        BusunessResult QueryProductBatchStockList(string productid, string batchno = null);

        //查询ShopID和商品ID的商品库存
        BusunessResult QueryStockList(string productid,int sid=0);
        /// <summary>
        /// 检测库存是否足够 销售
        /// </summary>
        /// <param name="detailList"></param>
        /// <returns>非-1没有这个单号,同时可销售,同时可销售数量</returns>
        BusunessResult CheckProductStock(List<t_sale_detail_Model> detailList,int sid=0);


        /// <summary>
        /// 检测商品是否可以销售
        /// </summary>
        /// <param name="RetStock"></param>
        /// <returns></returns>
        BusunessResult CanSaleProduct(BusunessResult RetStock);


        /// <summary>
        /// 库存查询
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="page"></param>
        /// <param name="type"></param>
        /// <param name="zerostock"></param>
        /// <returns></returns>
        BusunessResult QueryStockCheck(DateTime startTime, DateTime endTime, int page, int type, int zerostock);

        /// <summary>
        /// 查询商超和门店的出入库库存
        /// </summary>
        /// <param name="productid"></param>
        /// <returns></returns>
        BusunessResult QueryALLStockList(string productid);

        /// <summary>
        /// 查询批次库存
        /// </summary>
        /// <param name="productid"></param>
        /// <param name="sid"></param>
        /// <returns></returns>
        BusunessResult QueryBatchStockList(string productid,string sid="");

          /// <summary>
        /// 查询多个批次库存
        /// </summary>
        /// <param name="productids"></param>
        /// <param name="sid"></param>
        /// <returns></returns>
        BusunessResult GetProductStockSellPrice(string productids, string sid);

        /// <summary>
        /// 依据销售商品的批次库存查询
        /// </summary>
        /// <param name="arrProdInfo"></param>
        /// <param name="sid"></param>
        /// <returns></returns>
        BusunessResult QueryBatchStockListBySale(List<QueryStockProductInfo> arrProdInfo,string sid="");

        /// <summary>
        /// 查询服务端库存
        /// </summary>
        /// <param name="productid"></param>
        /// <returns></returns>
      BusunessResult GetServerItemStock(string productid);
        /// <summary>
        /// 查询系统中的 串码信息
        /// </summary>
        /// <param name="serialNoModel"></param>
        /// <returns></returns>
        BusunessResult CheckSerialNo( CheckSerialNoModel serialNoModel);
        /// <summary>
        /// 根据条形码查询串码
        /// </summary>
        /// <param name="productid"></param>
        /// <param name="bsid"></param>
        /// <param name="serialno"></param>
        /// <returns></returns>
        BusunessResult GetSerialNoList(int bsid,string productid,string serialno=null,bool showloading = false);

        /// <summary>
        /// Checks whether a serial number can be returned for this product at bsid.
        /// </summary>
        BusunessResult CheckReturnSerialNo(int bsid, string productid, string serialno);
        /// <summary>
        /// 单据新增串码检测接口
        /// </summary>
        /// <param name="bsid"></param>
        /// <param name="billtypename"></param>
        /// <param name="billtype"></param>
        /// <param name="snitems"></param>
        /// <returns></returns>
        BusunessResult DetectSerialNo(int bsid, string billtypename,string billtype,string snitems);

        /// <summary>
        /// Paged list of products whose stock is outside their lower or upper limits. warnflag
        /// selects which limit to check.
        /// </summary>
        BusunessResult GetProStockLowerUpperWarnList(int warnflag, string cond, string typeid, int currentPage, int pageSize);
    }
}
