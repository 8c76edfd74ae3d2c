/*
 * Describes one product line submitted for a stock check on a bill: the product, the counted
 * quantity, the present stock quantity, and optional batch, color and size identifiers with their
 * display names. Quantities are decimals, so fractional amounts survive; the identifiers and names
 * are plain strings with no validation.
 */
namespace Models.DtoModels.Product
{
    /// <summary>
    /// 单据盘点检验库存数据对象
    /// </summary>
   public  class BillProductStockCheckModel
    {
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
       /// 盘点商品数量
       /// </summary>
       private decimal _qty;

       /// <summary>
       /// Counted quantity as a decimal; it defaults to 0 when not set, which is indistinguishable
       /// from an actual count of zero.
       /// </summary>
       public decimal qty
       {
           get { return _qty; }
           set { _qty = value; }
       }

       /// <summary>
       ///（实盘商品的库存数量）
       /// </summary>
       private decimal _presentqty;

       /// <summary>
       /// Separate from qty, so the two can be compared by the caller; this class performs no such
       /// comparison itself.
       /// </summary>
       public decimal presentqty
       {
           get { return _presentqty; }
           set { _presentqty = value; }
       }

       /// <summary>
       /// 批号
       /// </summary>
       private string _batchno ;

       /// <summary>
       /// Together with colorid and sizeid this narrows the product down to one variant; any of
       /// them may be null when the product has no such attribute.
       /// </summary>
       public string batchno
       {
           get { return _batchno; }
           set { _batchno = value; }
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
       /// 规格名称
       /// </summary>
       private string _sizename;

       public string sizename
       {
           get { return _sizename; }
           set { _sizename = value; }
       }
    }
}
