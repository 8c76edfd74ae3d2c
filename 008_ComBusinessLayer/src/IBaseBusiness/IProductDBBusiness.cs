/*
 * Declares product data access for the point of sale. It covers type and product queries with or
 * without paging, inserting and replacing types and products, color and size groups, hot-sale
 * lists, images, price changes, and the product lists used for scales and label queues. Many
 * queries take optional AndCondition and Groupby strings that default to null, and they return
 * either a DataTable or a List of the caller's T; DataRowToModel<T> converts one DataRow to such a
 * T. Paging is split between FYGetCount, which returns a double, and FYGetBigtypeData, which takes
 * a page size and current page for the same FormName.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using Models.DBModels;
using Models.SetModels;
using ComBusinessLayer.BaseBusiness;
namespace ComBusinessLayer.IBaseBusiness
{
    public interface IProductDBBusiness
    {

       /// <summary>
       /// Returns the count as a double, so callers that work out a page count must round or cast
       /// it themselves.
       /// </summary>
       double FYGetCount(string FormName, string WhereCondition);

      /// <summary>
      /// Count and CurrentPage select one page; the filters are the same optional strings that
      /// GetData takes.
      /// </summary>
      List<T> FYGetBigtypeData<T>(int Count, int CurrentPage, string FormName, string AndCondition = null, string Groupby = null);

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
        /// Takes an existing DataTable named info plus the optional filters, and returns a
        /// DataTable.
        /// </summary>
        DataTable GetProductData(DataTable info, string AndCondition = null, string Groupby = null);
        /// <summary>
        /// 加载称显示的数据
        /// </summary>
        /// <param name="AndCondition"></param>
        /// <param name="Groupby"></param>
        /// <returns></returns>
        DataTable GetElecProductData(string AndCondition = null, string Groupby = null);

        /// <summary>
        /// Takes no filter arguments, unlike GetElecProductData.
        /// </summary>
        DataTable SearchALLElecProduct();

        /// <summary>
        /// The three type-set reads below differ only in name; each takes one optional AndCondition
        /// and returns a List of T.
        /// </summary>
        List<T> GetShowTypeSetData<T>(string AndCondition = null);

        List<T> GetShowAllTypeSetData<T>(string AndCondition = null);

        List<T> GetMustShowTypeSetData<T>(string AndCondition = null);

        /// <summary>
        /// Returns plain strings, not type models.
        /// </summary>
        List<string> GetWeightShowType();

        /// <summary>
        /// Returns bool, while the matching SaveAllShowTypeSet returns nothing and takes the whole
        /// list at once.
        /// </summary>
        bool DelAllShowType();
        void SaveAllShowTypeSet(List<t_bi_type_Model> list);

        /// <summary>
        /// Same delete-all and save-all pairing as for show types, here for the weight show types.
        /// </summary>
        bool DelAllWeightShowType();
        void SaveAllWeightShowTypeSet(List<t_bi_type_Model> list);

        List<T> GetShowWeightData<T>();
        List<T> GetShowLevel2TypeData<T>(string AndCondition = null, string Groupby = null);

        List<T> GetDownLevel2TypeData<T>(string AndCondition = null, string Groupby = null);

        t_bi_product_Model QueryProduct(string productid);
        /// <summary>
        /// Takes all ids as a single string, not a collection, and returns a list of product
        /// models.
        /// </summary>
        List<t_bi_product_Model> QueryProductList(string productids);

        t_bi_type_Model QueryType(string typeid);

        /// <summary>
        /// Changesellprice returns a string while ChangeDBsellprice returns a bool; both take the
        /// price as a string, and offlineflag defaults to false.
        /// </summary>
        string Changesellprice(string productid, string price);
        bool ChangeDBsellprice(string productid, string price, bool offlineflag = false);
        /// <summary>
        /// showstopflag defaults to false when omitted.
        /// </summary>
        List<t_bi_type_Model> QueryProductTypeAll(bool showstopflag = false);

        /// <summary>
        /// Builds a code from a ProductTypeModels value and returns it as a string.
        /// </summary>
        string MakeProductTypeCode(ProductTypeModels Models);

        bool ReplaceProductType(ProductTypeModels model);

        bool InsertProductType(ProductTypeModels model);

        /// <summary>
        /// orderby defaults to empty, showStopSaleProduct to the string "1" rather than a bool, and
        /// isOnlyScaleProduct to false.
        /// </summary>
        DataTable SearchProduct(ProductTypeModels Tmodel, string LmProductCodeText, string orderby = "", string showStopSaleProduct = "1", bool isOnlyScaleProduct = false);

        /// <summary>
        /// Shorter search with no stop-sale or scale switches; orderbysql defaults to empty.
        /// </summary>
        DataTable MPSearchProduct(ProductTypeModels Tmodel, string LmProductCodeText, string orderbysql = "");

        bool InsertProduct(t_bi_product_Model model);

        List<t_bi_unit_Model> QueryUnitAll();

        /// <summary>
        /// Overloaded further down by a version that also takes an int ptype.
        /// </summary>
        List<t_bi_product_size_Model> GetProductSizeList(string productid);

        t_bi_product_Model QueryProductBarCodeByCode(string code);

        List<t_bi_product_Model> QueryProductBarCodeByCodeLike(string code);

        List<t_bi_unit_Model> GetProductUnitlist();

        t_bi_product_Model GetPTProductDTBybarcode(string barcode);

        List<t_supplier_info_Model> GetvendorList();

        List<t_bi_brand_Model> GetbrandnameList();

        /// <summary>
        /// Two overloads: one takes an update-time string, the other a single product model.
        /// </summary>
        bool RefreshProductManage(string updatetime);

        bool RefreshProductManage(t_bi_product_Model productInfo);

        List<ProductSizeModel> GetProductSizelistByProductid(string productid);

        List<t_bi_product_barcode_Model> GetProductbarcodelistByProductid(string productid);

        List<ProductSizeModel> GetProductSizeListTwo(string productid);

        /// <summary>
        /// Takes product, size, barcode and color-size lists in one call and returns one bool for
        /// the whole update.
        /// </summary>
        bool UpdateProductManage(List<t_bi_product_Model> list, List<t_bi_product_size_Model> ProductSlist, List<t_bi_product_barcode_Model> ProductBlist, List<ProductColorSizeModel> ProductColorSizeList);

        bool IshaveProductByType(string Code);

        List<t_bi_type_Model> QueryProductSubTypeAll();

        List<ProductColorSizeModel> GetProductColorSizeList(string productid);

        /// <summary>
        /// isOnlyScaleProduct defaults to false, the same default as SearchProduct.
        /// </summary>
        t_bi_product_Model QueryProductByColorCode(string code, bool isOnlyScaleProduct = false);

        /// <summary>
        /// 根据规格码查询产品
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        t_bi_product_Model QueryElecProductBySpecCode(string code);

        List<ProductColorSizeModel> GetLocalProductColorSizeList(string productid);

        List<t_bi_colorsize_group_Model> GetColorGrouplist();

        List<t_bi_colorsize_group_Model> GetSizeGrouplist();

        List<t_bi_color_group_config_Model> GetColorGroupConfiglist(string groupid);

        List<t_bi_size_group_config_Model> GetSizeGroupConfiglist(string groupid);

        List<t_bi_type_Model> QueryProductSubType(string typeCode);

        /// <summary>
        /// 获得某类型会员积分倍数
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        t_bi_type_Model QueryTypesMemberPoint(string typeid);

        /// <summary>
        /// Returns one model, whereas QueryProductByCode and QueryProductByBarcode2 return lists.
        /// </summary>
        t_bi_product_Model QueryProductByBarCode(string code);
        /// <summary>
        /// 查询热销品类型的数据
        /// </summary>
        /// <param name="inputCode"></param>
        /// <returns></returns>
        DataTable GetHotSaleProductData(string inputCode);

        List<t_bi_product_hotsale_Model> GetProductHotSale();

        bool InsertProductHotSale(List<t_bi_product_hotsale_Model> list);

        bool UpdateProductHotSale(List<t_bi_product_hotsale_Model> list);


        /// <summary>
        /// GetHotSaleMinSort and GetHotSaleMaxSort return the sort bounds as int.
        /// </summary>
        int GetHotSaleMinSort();

        int GetHotSaleMaxSort();

        /// <summary>
        /// The time range is passed as strings and top as an int count; the result comes back in a
        /// BusunessResult.
        /// </summary>
        BusunessResult GetServerTopSalesProduct(string starttime, string endtime, int top);


        List<t_bi_product_Model> QueryProductByCode(string code);

        List<t_bi_otherdata_nocode_Model> QueryFabricList();

        List<t_bi_otherdata_nocode_Model> QueryLiningList();

        List<t_bi_otherdata_nocode_Model> QueryComponentList();

        List<t_bi_product_Model> QueryProductByBarcode2(string code);

        List<t_supplier_info_Model> GetSupplierList(string code);

        t_bi_product_Model QueryProductBarCodeBySizeCode(string code);

        t_bi_product_Model QueryProductByProductID(string productid);

        /// <summary>
        /// Two overloads; the longer one adds field, type and showStopSaleProduct strings after the
        /// paging values.
        /// </summary>
        BusunessResult GetStockProductList(string code, int currentpage, int pagesize);

        BusunessResult GetStockProductList(string code, int currentpage, int pagesize, string field, string type, string showStopSaleProduct);

        /// <summary>
        /// Paged by page and pagesize, filtered by a type id and an input code.
        /// </summary>
        List<t_bi_product_Model> GetProductList(string type1id, string inputcode, int page, int pagesize);

        /// <summary>
        /// Paired with DeleteSelfImageURLSign, which keys on an id string; both return
        /// BusunessResult.
        /// </summary>
        BusunessResult UpdateSelfImageURLSign(string productid, string imageurl, string baiduimgsig);

        bool UpdateProductImage(t_bi_product_image_Model model);

        ObservableCollection<t_bi_product_image_Model> GetProductImage(string productid);

        BusunessResult DeleteSelfImageURLSign(string id);

        List<t_bi_type_Model> QueryTypeAndAllSubType(string typeid);

        /// <summary>
        /// Returns void and takes a bool updateInPrice alongside the t_mp_detail_Model list.
        /// </summary>
        void UpdatePriceByMP(List<t_mp_detail_Model> list,bool updateInPrice);

        List<t_customer_info_Model> GetCustomerList(string code);

        List<t_bi_memodata_Model> GetProductMemoList(string productid);

        List<t_bi_memodata_Model> GetMemoList();

        string getTypeOrSuppBarcode(string typecode);

        /// <summary>
        /// Reports through BusunessResult, unlike InsertProduct, which returns bool.
        /// </summary>
        BusunessResult FastAddProduct(t_bi_product_Model product);

        /// <summary>
        /// 获取类型会员积分率和积分返点率
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        t_bi_type_Model QueryTypesMemberPointAmt(string typeid);

        List<t_bi_type_Model> QueryProductTypeByCode(string code);

        bool CheckIsShowType(string typeid);

        /// <summary>
        /// Takes a whole product model and answers with a bool.
        /// </summary>
        bool IsAutoSplitDetailProduct(t_bi_product_Model model);
        /// <summary>
        /// 在商品管理/供应商里查询出所有商品
        /// </summary>
        /// <param name="Tmodel"></param>
        /// <param name="LmProductCodeText"></param>
        /// <param name="orderbysql"></param>
        /// <returns></returns>
        DataTable ProductManageSearchProduct(ProductTypeModels Tmodel, string LmProductCodeText, string orderbysql = "");
        /// <summary>
        /// 在商品管理/按照供应商查询出所有商品
        /// </summary>
        /// <param name="supid"></param>
        /// <param name="LmProductCodeText"></param>
        /// <param name="orderbysql"></param>
        /// <returns></returns>
        DataTable ProductManageSearchProduct(string supid, string LmProductCodeText, string orderbysql = "");

        /// <summary>
        /// 主机端的商品管理删除时调用
        /// </summary>
        /// <param name="productid"></param>
        /// <returns></returns>
        bool DeleteProdutBarcode(string productid);
        /// <summary>
        /// Like DeleteProdutBarcode, these take a productid string and return bool.
        /// </summary>
        bool DeleteProdutSize(string productid);
        bool DeleteProdutColorSize(string productid);
        /// <summary>
        /// Takes no arguments and returns the download queue rows.
        /// </summary>
        List<t_download_queue_info_Model> QueryDownLoadQueue();

        /// <summary>
        /// 查询要下载到电子秤上的商品(有修改时间来过滤)
        /// </summary>
        /// <param name="dLastTime"></param>
        /// <returns></returns>
        List<t_bi_product_Model> QueryNewModiProduct(DateTime dLastTime);

        /// <summary>
        /// basePrice and defaultPrice are nullable decimals while the result is a plain decimal, so
        /// the implementation decides what to return when either is null.
        /// </summary>
        decimal GetMarkUpRatePrice(decimal? basePrice, EnumMarkUpPriceType numPriceType, decimal? defaultPrice);

        /// <summary>
        /// Keyed on a barcode and reporting through BusunessResult rather than a model.
        /// </summary>
        BusunessResult getSalePrdouctQueryProByBarcode(string barcode);

        List<ProductSizeModel> GetProductSizeModelsByProductId(string productId);

        t_bi_product_Model GetProductBybarcodeOrCode(string barcode);

        /// <summary>
        /// Takes both a barcode and a name and returns one product model.
        /// </summary>
        t_bi_product_Model GetProductUsedByTakeOut(string barcode, string name);
        /// <summary>
        /// Returns a single string rather than a list.
        /// </summary>
        string GetShowTypeList();

        List<t_bi_product_Model> QueryProductByBarCodeAndCode(string code);

        /// <summary>
        /// 得到颜色
        /// </summary>
        /// <returns></returns>
        List<t_bi_color_Model> GetColorList();

        /// <summary>
        /// 得到尺码
        /// </summary>
        /// <returns></returns>
        List<t_bi_size_Model> GetSizeList();

        /// <summary>
        /// 查询颜色码是否已经存在
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        bool CheckProductColorCodeExists(string code);

        /// <summary>
        /// 某一个产品的尺码信息
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        List<ProductSizeModel> GetProductSizeModelsAndSelf(string productId);

        /// <summary>
        /// 用商品名称查询商品
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        t_bi_product_Model QueryProductByName(string name);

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
        /// Paged with page and pagesize, like GetProductList.
        /// </summary>
        List<t_bi_product_Model> GetElecProductListByLike(string inputcode, int page, int pagesize);
        /// <summary>
        /// Overload of GetProductSizeList that adds an int ptype.
        /// </summary>
        List<t_bi_product_size_Model> GetProductSizeList(string productid, int ptype);



        /// <summary>
        /// Takes the same optional filters as GetElecProductData.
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
        /// <summary>
        /// 查询超过促销结束日期还在打印中或等待打印中的商品
        /// </summary>
        /// <returns></returns>
        List<t_label_queue_info_Model> QueryPromotionExceedLabelProduct();
        /// <summary>
        /// 修改查询
        /// </summary>
        /// <returns></returns>
        List<t_bi_store_itemtype_Model> QueryStoreTypeListByModify();
        /// <summary>
        /// 查询商品类型
        /// </summary>
        /// <returns></returns>
        List<t_bi_type_Model> QueryProductTypeAllByAdd();
        /// <summary>
        /// Same return type as QueryProductTypeAllByAdd and takes no arguments.
        /// </summary>
        List<t_bi_type_Model> QueryProductTypeAllByModify();

        /// <summary>
        /// 查询促销生效非但结束的商品
        /// </summary>
        /// <returns></returns>
        List<t_bi_product_Model> QueryPromotionNotValidProduct();

        /// <summary>
        /// 给微信推送促销过期信息
        /// </summary>
        void SendProductPromotionExceed();

        /// <summary>
        /// 补货时使用的查询
        /// </summary>
        /// <param name="AndCondition"></param>
        /// <returns></returns>
        DataTable GetBillProductData(string AndCondition = null);

        /// <summary>
        /// Looks up by a code string and returns one product model.
        /// </summary>
        t_bi_product_Model ProductByPriceSale(string code);

        /// <summary>
        /// Returns a list of types for one type id string.
        /// </summary>
        List<t_bi_type_Model> QueryTypeList(string typeid);
    }
}
