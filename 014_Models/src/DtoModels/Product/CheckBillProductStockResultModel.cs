/*
 * Describes one result line returned from a bill stock check, identifying the product variant by
 * product, color, size and batch and carrying its name, barcode and bill detail identifier. Unlike
 * the submitted check model, both the bill quantity and the stock quantity are strings here, so a
 * caller comparing them must parse the text first and decide what to do with empty or non-numeric
 * values. Every property only reads and writes its backing field.
 */
namespace Models.DtoModels.Product
{
    /// <summary>
    /// 单据盘点检验库存返回结果对象
    /// </summary>
   public  class CheckBillProductStockResultModel
    {
       /// <summary>
       /// 颜色名称
       /// </summary>
       private string _colorname;

       public string colorname
       {
           get { return _colorname; }
           set { _colorname = value; }
       }

       /// <summary>
       /// 规格ID
       /// </summary>
       private string _sizeid;

       public string sizeid
       {
           get { return _sizeid; }
           set { _sizeid = value; }
       }

       /// <summary>
       /// 批号
       /// </summary>
       private string _batchno;

       public string batchno
       {
           get { return _batchno; }
           set { _batchno = value; }
       }

       /// <summary>
       /// 商品ID
       /// </summary>
       private string _productid;

       public string productid
       {
           get { return _productid; }
           set { _productid = value; }
       }

       /// <summary>
       /// 颜色ID
       /// </summary>
       private string _colorid;

       public string colorid
       {
           get { return _colorid; }
           set { _colorid = value; }
       }

       /// <summary>
       /// 商品数量
       /// </summary>
       private string _qty;

       /// <summary>
       /// Quantity as text rather than decimal; parsing is left to the consumer, and null is
       /// possible when the source omits it.
       /// </summary>
       public string qty
       {
           get { return _qty; }
           set { _qty = value; }
       }

       /// <summary>
       /// 商品名称
       /// </summary>
       private string _name;

       public string name
       {
           get { return _name; }
           set { _name = value; }
       }

       /// <summary>
       /// 库存数量
       /// </summary>
       private string _stockqty;

       /// <summary>
       /// Also a string; comparing it with qty requires converting both, and a parse failure is not
       /// handled in this class.
       /// </summary>
       public string stockqty
       {
           get { return _stockqty; }
           set { _stockqty = value; }
       }

       /// <summary>
       /// 规格名称
       /// </summary>
       private string _sizename;

       public string sizename
       {
           get { return _sizename; }
           set { _sizename = value; }
       }

       /// <summary>
       /// 商品单据明细ID
       /// </summary>
       private string _spid;

       /// <summary>
       /// Bill detail identifier, kept as a string here; it is not validated or converted.
       /// </summary>
       public string spid
       {
           get { return _spid; }
           set { _spid = value; }
       }

       /// <summary>
       /// 商品条码
       /// </summary>
       private string _barcode;

       public string barcode
       {
           get { return _barcode; }
           set { _barcode = value; }
       }
    }
}
