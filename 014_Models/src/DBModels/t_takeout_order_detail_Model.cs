/*
 * Holds one line of a takeout order together with display text built from its numbers. The setters
 * for price, qty, total and rrprice notify both their own name and a computed read-only string
 * (FormatPrice, FormatQty, FormatTotal, FormatRRPrice), so a bound view refreshes the formatted
 * text whenever the number changes. SpecMemoInfo joins skuname and property, and the setters of
 * skuname, property and discount each announce it. The remaining setters notify only their own
 * name, except groupname, which notifies nothing.
 */
using System;
namespace Models.DBModels
{
    [Serializable]
    public class t_takeout_order_detail_Model : NotificationObject
    {
        /// <summary>
        /// 序号
        /// </summary>
        private int _seq;
        public virtual int seq
        {
            get { return _seq; }
            set { _seq = value; RaisePropertyChanged("seq"); }
        }
        /// <summary>
        /// 编号
        /// </summary>
        private long _id;
        public virtual long id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("id"); }
        }
        /// <summary>
        /// 主表编号
        /// </summary>
        private long _masterid;
        public virtual long masterid
        {
            get { return _masterid; }
            set { _masterid = value; RaisePropertyChanged("masterid"); }
        }
        /// <summary>
        /// 商品代码
        /// </summary>
        private string _code;
        public virtual string code
        {
            get { return _code; }
            set { _code = value; RaisePropertyChanged("code"); }
        }
        /// <summary>
        /// 商品名称
        /// </summary>
        private string _name;
        public virtual string name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("name"); }
        }
        /// <summary>
        /// 单品代码
        /// </summary>
        private string _skucode;
        public virtual string skucode
        {
            get { return _skucode; }
            set { _skucode = value; RaisePropertyChanged("skucode"); }
        }
        /// <summary>
        /// 单品名称
        /// </summary>
        private string _skuname;
        public virtual string skuname
        {
            get { return _skuname; }
            // Also raises SpecMemoInfo, because that string is built from this field and would
            // otherwise show stale text.
            set { _skuname = value; RaisePropertyChanged("skuname"); RaisePropertyChanged("SpecMemoInfo"); }
        }
        /// <summary>
        /// 箱数
        /// </summary>
        private int _boxnum;
        public virtual int boxnum
        {
            get { return _boxnum; }
            set { _boxnum = value; RaisePropertyChanged("boxnum"); }
        }
        /// <summary>
        /// 箱价
        /// </summary>
        private decimal _boxprice;
        public virtual decimal boxprice
        {
            get { return _boxprice; }
            set { _boxprice = value; RaisePropertyChanged("boxprice"); }
        }
        /// <summary>
        /// 价格
        /// </summary>
        private decimal _price;
        public virtual decimal price
        {
            get { return _price; }
            // Raising FormatPrice here is the only thing that keeps the read-only FormatPrice text
            // current, since that property has no setter to raise its own notification.
            set { _price = value; RaisePropertyChanged("price"); RaisePropertyChanged("FormatPrice"); }
        }
        public virtual string FormatPrice
        {
            get 
            {
                // N2 formats with two decimals and group separators under the current culture, so
                // 1234.5 becomes ￥1,234.50 in a culture that groups with commas.
                return "￥" + _price.ToString("N2");
            }
        }
        /// <summary>
        /// 数量
        /// </summary>
        private decimal _qty;
        public virtual decimal qty
        {
            get { return _qty; }
            set { _qty = value; RaisePropertyChanged("qty"); RaisePropertyChanged("FormatQty"); }
        }
        public virtual string FormatQty
        {
            get
            {
                // Decimal ToString keeps the stored scale, so 3m shows as X3 but 3.00m shows as
                // X3.00.
                return "X" + _qty.ToString();
            }
        }
        /// <summary>
        /// 备注
        /// </summary>
        private string _memo;
        public virtual string memo
        {
            get { return _memo; }
            set { _memo = value; RaisePropertyChanged("memo"); }
        }
        /// <summary>
        /// 金额
        /// </summary>
        private decimal _total;
        public virtual decimal total
        {
            get { return _total; }
            set { _total = value; RaisePropertyChanged("total"); RaisePropertyChanged("FormatTotal"); }
        }
        public virtual string FormatTotal
        {
            get
            {
                return "￥" + _total.ToString("N2");
            }
        }
        /// <summary>
        /// 折扣 0.9-90 OR 1000 90 -1
        /// </summary>
        private decimal _discount=100;
        /// <summary>
        /// Starts at 100 through the field initializer rather than at zero, and unlike most
        /// properties here it is not virtual.
        /// </summary>
        public decimal discount
        {
            get { return _discount; }
            set { _discount = value; RaisePropertyChanged("SpecMemoInfo"); }
        }
        /// <summary>
        /// 实售单价
        /// </summary>
        private decimal _rrprice;
        public virtual decimal rrprice
        {
            get { return _rrprice; }
            set { _rrprice = value; RaisePropertyChanged("rrprice"); RaisePropertyChanged("FormatRRPrice"); }
        }
        /// <summary>
        /// Follows the same pattern as FormatPrice, and the rrprice setter raises it whenever the
        /// underlying value changes.
        /// </summary>
        public virtual string FormatRRPrice
        {
            get
            {
                return "￥" + _rrprice.ToString("N2");
            }
        }
        /// <summary>
        /// 商品属性
        /// </summary>
        private string _property;
        public virtual string property
        {
            get { return _property; }
            set { _property = value; RaisePropertyChanged("property");RaisePropertyChanged("SpecMemoInfo"); }
        }
        public virtual string SpecMemoInfo
        {
            get { 
                // A null part concatenates as an empty string, so skuname Large with property null
                // yields Large/, and both parts null yield just /.
                return this._skuname+"/"+_property;
            }
        }
        /// <summary>
        /// 分类编码
        /// </summary>
        private string _groupname;
        public virtual string groupname
        {
            get { return _groupname; }
            // Unlike the other setters, this one raises no change notification, so a bound view
            // sees a new groupname only when it reads the property again.
            set { _groupname = value; }
        }
    }// End Class
}// End Namespace
