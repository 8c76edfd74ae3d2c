/*
 * Holds one line of a store transfer bill as a bindable object, with each property wrapping a
 * private field and raising a change notification through the NotificationObject base when set.
 * The amounts amt and inamt are computed on every read from qty or inqty times price, rounded to
 * two decimals. The qty and inqty setters also raise notifications for those amounts so bound
 * views refresh. Several fields start with defaults: price type 1, serial editing enabled, display
 * strings "0" and an empty store, while the serial-number list starts null.
 */
using System;
using System.Collections.ObjectModel;

namespace Models.DBModels
{
    /// <summary>
    /// 门店调拨明细表
    /// </summary>
    [Serializable]
    public  class t_shop_allot_detail_Model : NotificationObject
    {
        /// <summary>
        /// Each of these backs the property of the same name; setters store the value and then call
        /// RaisePropertyChanged with the property name, so a bound view sees the new value after it
        /// is stored.
        /// </summary>
        private long _id;
        private int _spid;
        private int _sid;
        private string _mbillid;
        private string _productid;
        private string _productcode;
        private string _productname;
        private string _productunit;
        private string _productsize;
        /// <summary>
        /// The qty setter raises notifications for both qty and amt, because amt is derived from
        /// qty on every read.
        /// </summary>
        private decimal _qty;
        /// <summary>
        /// price is read by both the amt and inamt getters as the multiplier for their quantities.
        /// </summary>
        private decimal _price;
        /// <summary>
        /// Assigning amt stores the value here and raises the notification, while the amt getter
        /// returns Math.Round(qty * price, 2); for qty 3 and price 2.335 the product 7.005 sits at
        /// a midpoint, and decimal rounding to even gives 7.00.
        /// </summary>
        private decimal _amt;
        private decimal _costprice;
        /// <summary>
        /// The inqty setter also raises inamt, since inamt is computed from inqty.
        /// </summary>
        private decimal _inqty;
        /// <summary>
        /// inamt is computed like amt but from inqty, and it multiplies by price rather than
        /// incostprice; inqty 4 at price 1.255 gives 5.020, read back as 5.02.
        /// </summary>
        private decimal _inamt;
        private decimal _incostprice;
        private int _isort;
        private string _batchno;
        /// <summary>
        /// Production and expiry dates are nullable, so null stands for a line with no date.
        /// </summary>
        private DateTime? _birthdate;
        private DateTime? _validdate;
        private string _colorid;
        private string _colorname;
        private string _sizeid;
        private string _sizename;
        private string _remark;
        private decimal _stockqty;
        /// <summary>
        /// IsSelected is virtual, so a derived class can replace its get and set, including the
        /// notification.
        /// </summary>
        private bool _isSelected;
        /// <summary>
        /// DisplayQty and DisplayPrice are strings starting at "0"; nothing in this class derives
        /// them from qty or price or updates them when those change.
        /// </summary>
        private string _displayQty = "0";
        private string _displayPrice = "0";
        /// <summary>
        /// pricetype is nullable and starts at 1 for a new line.
        /// </summary>
        private int? _pricetype = 1;
        /// <summary>
        /// The serial-number list starts null, so code that adds serial numbers must assign a
        /// collection first; replacing it raises the snitems notification, while adds and removes
        /// inside it are reported by the ObservableCollection itself.
        /// </summary>
        private ObservableCollection<serialNoModel> _snitems;
        /// <summary>
        /// Serial-number editing starts enabled for a new line.
        /// </summary>
        private bool _isSerialIsEnabled = true;
        private string _shelves;
        /// <summary>
        /// The snflag setter only stores the value and raises no change notification, so a view
        /// bound to snflag does not refresh when it is set.
        /// </summary>
        private int _snflag;
        private string _code;
        /// <summary>
        /// The store field starts as an empty string rather than null.
        /// </summary>
        private string _shopallotstore = "";
        private decimal _intaxrate;

        /// <summary>
        /// ID
        /// </summary>
        public long id { get { return _id; } set { _id = value; RaisePropertyChanged(nameof(id)); } }
        /// <summary>
        /// 门店ID
        /// </summary>
        public int spid { get { return _spid; } set { _spid = value; RaisePropertyChanged(nameof(spid)); } }
        /// <summary>
        /// 加盟商ID
        /// </summary>
        public int sid { get { return _sid; } set { _sid = value; RaisePropertyChanged(nameof(sid)); } }
        /// <summary>
        /// 单据号
        /// </summary>
        public string mbillid { get { return _mbillid; } set { _mbillid = value; RaisePropertyChanged(nameof(mbillid)); } }
        /// <summary>
        /// 商品ID
        /// </summary>
        public string productid { get { return _productid; } set { _productid = value; RaisePropertyChanged(nameof(productid)); } }
        /// <summary>
        /// 商品款号
        /// </summary>
        public string productcode { get { return _productcode; } set { _productcode = value; RaisePropertyChanged(nameof(productcode)); } }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string productname { get { return _productname; } set { _productname = value; RaisePropertyChanged(nameof(productname)); } }
        /// <summary>
        /// 商品单位
        /// </summary>
        public string productunit { get { return _productunit; } set { _productunit = value; RaisePropertyChanged(nameof(productunit)); } }
        /// <summary>
        /// 商品尺寸
        /// </summary>
        public string productsize { get { return _productsize; } set { _productsize = value; RaisePropertyChanged(nameof(productsize)); } }
        /// <summary>
        /// 商品数量
        /// </summary>
        public decimal qty { get { return _qty; } set { _qty = value; RaisePropertyChanged(nameof(qty)); RaisePropertyChanged(nameof(amt)); } }
        /// <summary>
        /// 商品销售价
        /// </summary>
        public decimal price { get { return _price; } set { _price = value; RaisePropertyChanged(nameof(price)); } }
        /// <summary>
        /// 小计金额
        /// </summary>
        public decimal amt { get { return Math.Round(qty * price, 2); } set { _amt = value; RaisePropertyChanged(nameof(amt)); } }
        /// <summary>
        /// 成本价
        /// </summary>
        public decimal costprice { get { return _costprice; } set { _costprice = value; RaisePropertyChanged(nameof(costprice)); } }
        /// <summary>
        /// 出库数
        /// </summary>
        public decimal inqty { get { return _inqty; } set { _inqty = value; RaisePropertyChanged(nameof(inqty)); RaisePropertyChanged(nameof(inamt)); } }
        /// <summary>
        /// 小计金额
        /// </summary>
        public decimal inamt { get { return Math.Round(inqty * price, 2); } set { _inamt = value; RaisePropertyChanged(nameof(inamt)); } }
        /// <summary>
        /// 出库成本
        /// </summary>
        public decimal incostprice { get { return _incostprice; } set { _incostprice = value; RaisePropertyChanged(nameof(incostprice)); } }
        /// <summary>
        /// 排序字段
        /// </summary>
        public int isort { get { return _isort; } set { _isort = value; RaisePropertyChanged(nameof(isort)); } }
        /// <summary>
        /// 产品批次号
        /// </summary>
        public string batchno { get { return _batchno; } set { _batchno = value; RaisePropertyChanged(nameof(batchno)); } }
        /// <summary>
        /// 产品生产日期
        /// </summary>
        public DateTime? birthdate { get { return _birthdate; } set { _birthdate = value; RaisePropertyChanged(nameof(birthdate)); } }
        /// <summary>
        /// 产品过期日期
        /// </summary>
        public DateTime? validdate { get { return _validdate; } set { _validdate = value; RaisePropertyChanged(nameof(validdate)); } }
        /// <summary>
        /// 产品颜色
        /// </summary>
        public string colorid { get { return _colorid; } set { _colorid = value; RaisePropertyChanged(nameof(colorid)); } }
        /// <summary>
        /// 产品颜色名
        /// </summary>
        public string colorname { get { return _colorname; } set { _colorname = value; RaisePropertyChanged(nameof(colorname)); } }
        /// <summary>
        /// 产品尺码
        /// </summary>
        public string sizeid { get { return _sizeid; } set { _sizeid = value; RaisePropertyChanged(nameof(sizeid)); } }
        /// <summary>
        /// 产品尺码名
        /// </summary>
        public string sizename { get { return _sizename; } set { _sizename = value; RaisePropertyChanged(nameof(sizename)); } }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get { return _remark; } set { _remark = value; RaisePropertyChanged(nameof(remark)); } }
        /// <summary>
        /// 当前加盟商库存数量
        /// </summary>
        public decimal stockqty { get { return _stockqty; } set { _stockqty = value; RaisePropertyChanged(nameof(stockqty)); } }
        /// <summary>
        /// 是否选中
        /// </summary>
        public virtual bool IsSelected { get { return _isSelected; } set { _isSelected = value; RaisePropertyChanged(nameof(IsSelected)); } }
        /// <summary>
        /// 显示数量
        /// </summary>
        public string DisplayQty { get { return _displayQty; } set { _displayQty = value; RaisePropertyChanged(nameof(DisplayQty)); } }
        /// <summary>
        /// 显示价格
        /// </summary>
        public string DisplayPrice { get { return _displayPrice; } set { _displayPrice = value; RaisePropertyChanged(nameof(DisplayPrice)); } }
        /// <summary>
        /// 当前价格类型
        /// </summary>
        public int? pricetype { get { return _pricetype; } set { _pricetype = value; RaisePropertyChanged(nameof(pricetype)); } }
        /// <summary>
        /// 序列号单据列表
        /// </summary>
        public ObservableCollection<serialNoModel> snitems { get { return _snitems; } set { _snitems = value; RaisePropertyChanged(nameof(snitems)); } }
        /// <summary>
        /// 子单据序列号是否可修改
        /// </summary>
        public bool IsSerialIsEnabled { get { return _isSerialIsEnabled; } set { _isSerialIsEnabled = value; RaisePropertyChanged(nameof(IsSerialIsEnabled)); } }
        /// <summary>
        /// 货架信息
        /// </summary>
        public string shelves { get { return _shelves; } set { _shelves = value; RaisePropertyChanged(nameof(shelves)); } }
        /// <summary>
        /// 序列号生成方式：1：加盟商重新生成。2：调拨中心重新生成
        /// </summary>
        public int snflag { get { return _snflag; } set { _snflag = value; } }
        /// <summary>
        /// 编码
        /// </summary>
        public string code { get { return _code; } set { _code = value; RaisePropertyChanged(nameof(code)); } }
        /// <summary>
        /// 调拨门店仓库
        /// </summary>
        public string shopallotstore { get { return _shopallotstore; } set { _shopallotstore = value; RaisePropertyChanged(nameof(shopallotstore)); } }
        /// <summary>
        /// 税率
        /// </summary>
        public decimal intaxrate { get { return _intaxrate; } set { _intaxrate = value; RaisePropertyChanged(nameof(intaxrate)); } }
    }
}
