/*
 * Carries one special-price promotion product: codes and identifiers, name, size, unit and origin,
 * plus purchase, retail, promotion price and discount. Unlike the expired promotion model, all
 * monetary values here are decimals, so they default to 0 and keep exact decimal arithmetic. spid
 * and sid are ints, so they also default to 0 when not supplied. Each property simply reads and
 * writes its backing field.
 */
namespace Models.DtoModels.Product
{
    /// <summary>
    /// 特价促销商品数据
    /// </summary>
    public class SpecialProductDto
    {
        /// <summary>
        /// 商品编码,商品的自动编号
        /// </summary>
         private string _productcode;
         public string productcode
         {
             get { return _productcode; }
             set { _productcode = value; }
         }

        /// <summary>
         /// 促销价
         /// </summary>
         private decimal _pinprice;
         /// <summary>
         /// Decimal with a default of 0, so an unset promotion price looks the same as a price of
         /// zero.
         /// </summary>
         public decimal pinprice
         {
             get { return _pinprice; }
             set { _pinprice = value; }
         }

        /// <summary>
         /// 促销折扣
         /// </summary>
         private decimal _dcprice;
         /// <summary>
         /// Stored independently of pinprice; this class does not compute one from the other, so
         /// both must be set consistently by the caller.
         /// </summary>
         public decimal dcprice
         {
             get { return _dcprice; }
             set { _dcprice = value; }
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
        /// 商品尺码
        /// </summary>
         private string _productsize;
         public string productsize
         {
             get { return _productsize; }
             set { _productsize = value; }
         }

        /// <summary>
        /// 商品单位
        /// </summary>
         private string _productunit;
         public string productunit
         {
             get { return _productunit; }
             set { _productunit = value; }
         }

        /// <summary>
        /// 进价
        /// </summary>
         private decimal _inprice;
         /// <summary>
         /// inprice and sellprice are decimals too, and nothing here enforces any ordering between
         /// them and the promotion price.
         /// </summary>
         public decimal inprice
         {
             get { return _inprice; }
             set { _inprice = value; }
         }

        /// <summary>
        /// 零售价
        /// </summary>
         private decimal _sellprice;
         public decimal sellprice
         {
             get { return _sellprice; }
             set { _sellprice = value; }
         }

        /// <summary>
        /// 商品名字
        /// </summary>
         private string _productname;
         public string productname
         {
             get { return _productname; }
             set { _productname = value; }
         }

        /// <summary>
        /// 商品辅单位自动编号
        /// </summary>
         private int _spid;
         /// <summary>
         /// An int, unlike the string spid used in the stock check result model, so values must be
         /// converted when moving between them.
         /// </summary>
         public int spid
         {
             get { return _spid; }
             set { _spid = value; }
         }

        /// <summary>
        /// 公司ID
        /// </summary>
         private int _sid;
         /// <summary>
         /// Defaults to 0 when not set.
         /// </summary>
         public int sid
         {
             get { return _sid; }
             set { _sid = value; }
         }

        /// <summary>
        /// 产地
        /// </summary>
         private string _home;
         public string home
         {
             get { return _home; }
             set { _home = value; }
         }
    }
}
