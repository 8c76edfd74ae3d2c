using Models.DBModels;
using System.Data;

namespace ComBusinessLayer.IBaseBusiness
{   
    /// <summary>
    /// Barcode recognition contract for scanning, scale barcodes and UnionPay codes.
    /// </summary>
    public interface IBarCodeBusiness
    {
        /// <summary>
        /// 识别条码类型
        /// </summary>
        /// <param name="Code"></param>
        /// <returns></returns>
        ComBusinessLayer.BaseBusiness.EnumBarcode GetCodeType(string Code);

        /// <summary>
        /// 根据条码获取商品模型
        /// </summary>
        /// <param name="Barcode"></param>
        /// <returns></returns>
        t_bi_product_Model GetProductModel(string Barcode);
               
        /// <summary>
        /// 电子秤商品判断
        /// </summary>
        t_sale_detail_Model JudgeElecProduct(DataTable ProductList, string code, out string sRetMsg);

        /// <summary>
        /// 商品扫描时条码处理
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        t_sale_detail_Model JudgeScanBarCode(string code);

        /// <summary>
        /// 更改称重条码id标志
        /// </summary>
        /// <param name="sPreStr"></param>
        /// <returns></returns>
        int iSaveBarCodeIdFlag(string sPreStr);
        /// <summary>
        /// 根据电子秤条码查询对应商品
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        t_bi_product_Model GetProductModeByElcBarCode(string code);

        /// <summary>
        /// 是否银联二维码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        bool IsUnionPayBarCode(string code);
    }
}
