/*
 * Holds one line of a sell document as a bindable model. Each property wraps a private field, and
 * most setters store the value and then call RaisePropertyChanged from NotificationObject so that
 * bound views refresh. Two text properties feed numeric ones by parsing: DisplayPresentQty writes
 * presentqty and inputQtyText writes inputQty. Two values are worked out on each read and hold no
 * state: grossProfit from price and inprice, and returnableqty from qty and returnedqty. No setter
 * checks ranges or signs, so each field keeps whatever value was last assigned.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
namespace Models.DBModels
{
    /// <summary>
    /// Marks the type for runtime serialization, so every instance field is written out, including
    /// the snitems collection and the display-text backing fields.
    /// </summary>
    [Serializable]
    public class t_pf_sell_detail_Model:NotificationObject
    {
        private long _id;
        private int _spid;
        private int _sid;
        private string _mbillid;
        private string _productid;
        private decimal _qty;
        private decimal _presentqty;
        private decimal _orderedqty;
        private decimal _returnedqty;
        private decimal _price;
        private decimal _amt;
        private decimal _costprice;
        private decimal _sellprice;
        /// <summary>
        /// The discount rate is kept as text and is never parsed inside this class, so any
        /// conversion to a number happens wherever it is read.
        /// </summary>
        private string _rate;
        private int _isort;
        private string _batchno;
        private DateTime? _birthdate;
        private DateTime? _validdate;
        private decimal _saleductamt;
        private string _colorid;
        private string _colorname;
        private string _sizeid;
        private string _sizename;
        private string _remark;
        private string _productcode;
        private string _productname;
        private string _productunit;
        private string _productsize;
        private string _producttypeid;
        private bool _isSelected;
        /// <summary>
        /// Stays null until a caller assigns a collection, so code that reads snitems must handle
        /// null.
        /// </summary>
        private ObservableCollection<serialNoModel> _snitems;
        private string _shelves;
        private decimal _refprice;
        private int _snflag;
        private string _code;
        private decimal _inprice;
        private decimal _outtaxrate;
        private decimal _pfprice1;
        private decimal _pfitemamt;
        /// <summary>
        /// The raw text typed for a quantity, kept apart from the parsed value in _inputQty so that
        /// text that does not parse is still shown as it was entered.
        /// </summary>
        private string _inputQtyText;
        private decimal _inputQty;

        /// <summary>
        /// 主键，识别符
        /// </summary>
        public long id
        {
            get { return _id; }
            // The notification name comes from a lookup call rather than a literal, so renaming
            // this property does not change the name that is raised, and the two must be kept in
            // step by hand.
            set { _id = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(2094029201 << 5 ^ -1710553276)); }
        }

        /// <summary>
        /// 商品单ID
        /// </summary>
        public int spid
        {
            get { return _spid; }
            set { _spid = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-891945662 ^ 891946509)); }
        }

        /// <summary>
        /// 主单ID
        /// </summary>
        public int sid
        {
            get { return _sid; }
            set { _sid = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-880202834 - 1272489432) ^ 2142274954)); }
        }

        /// <summary>
        /// 入库单单号
        /// </summary>
        public string mbillid
        {
            get { return _mbillid; }
            set { _mbillid = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1297394085 ^ -1297394607)); }
        }

        /// <summary>
        /// 商品ID
        /// </summary>
        public string productid
        {
            get { return _productid; }
            set { _productid = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-1717477484 ^ 1717478007)); }
        }

        public decimal qty
        {
            get { return _qty; }
            // Raises two notifications in a row, one after the other; removing either would leave
            // anything bound to that second name showing a stale value after qty changes.
            set { _qty = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1210360525 ^ -1210360135)); RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1853571331 ^ 1853598543)); }
        }

        public decimal presentqty
        {
            get { return _presentqty; }
            // Also set indirectly by DisplayPresentQty, which parses its text and assigns the
            // result here, so this notification fires on both paths.
            set { _presentqty = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1297394085 ^ -1297378885)); }
        }

        public decimal orderedqty
        {
            get { return _orderedqty; }
            set { _orderedqty = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1859178662 ^ 1859131230)); }
        }

        public decimal returnedqty
        {
            get { return _returnedqty; }
            // Like qty, raises two notifications, so a view bound to either name refreshes when
            // the returned amount changes.
            set { _returnedqty = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1820442116 ^ 1820423700)); RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1859178662 ^ 1859140330)); }
        }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal price
        {
            get { return _price; }
            // Raises two notifications; grossProfit reads price on every get, so it only shows a
            // new value when some notification makes the view read it again.
            set { _price = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(718688422 ^ 718695270)); RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(2068760598 ^ 2068709436)); }
        }

        public decimal amt
        {
            get { return _amt; }
            // amt is stored as given and is not recomputed from qty and price anywhere in this
            // class.
            set { _amt = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(716285185 ^ 716247533)); }
        }
        /// <summary>
        /// 成本价
        /// </summary>
        public decimal costprice
        {
            get { return _costprice; }
            set { _costprice = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-1986731381 + 303202274) ^ -1683508937)); }
        }

        /// <summary>
        /// 销售价
        /// </summary>
        public decimal sellprice
        {
            get { return _sellprice; }
            set { _sellprice = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1527283043 ^ -1527281947)); }
        }

        /// <summary>
        /// 折扣率
        /// </summary>
        public string rate
        {
            get { return _rate; }
            set { _rate = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(1640900522 - 1425271577) ^ 215676209)); }
        }

        /// <summary>
        /// 商品次序
        /// </summary>
        public int isort
        {
            get { return _isort; }
            // Stores the line's position as given; uniqueness or gaps across lines are not
            // enforced here.
            set { _isort = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1991532457 << 2 ^ 623832410)); }
        }

        /// <summary>
        /// 批号
        /// </summary>
        public string batchno
        {
            get { return _batchno; }
            set { _batchno = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-19120012 ^ 1970380062 ^ -1951551330)); }
        }

        /// <summary>
        /// 生产日期
        /// </summary>
        public DateTime? birthdate
        {
            get { return _birthdate; }
            // Nullable, so a line with no production date holds null rather than a default date.
            set { _birthdate = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(395639546 ^ 373839109 ^ 31221671)); }
        }

        /// <summary>
        /// 保质日期
        /// </summary>
        public DateTime? validdate
        {
            get { return _validdate; }
            // Nullable like birthdate, and no ordering between the two dates is checked.
            set { _validdate = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(395639546 ^ 373839109 ^ 31221649)); }
        }

        /// <summary>
        /// 最低扣点数
        /// </summary>
        public decimal saleductamt
        {
            get { return _saleductamt; }
            set { _saleductamt = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(-7760240)) ^ 7766810)); }
        }

        /// <summary>
        /// 颜色ID
        /// </summary>
        public string colorid
        {
            get { return _colorid; }
            set { _colorid = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(933848265 ^ 933848723)); }
        }

        /// <summary>
        /// 颜色名称
        /// </summary>
        public string colorname
        {
            get { return _colorname; }
            set { _colorname = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-1975840011 ^ 1975839998)); }
        }

        /// <summary>
        /// 尺码ID
        /// </summary>
        public string sizeid
        {
            get { return _sizeid; }
            set { _sizeid = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-1717477484 ^ 1717477921)); }
        }
        /// <summary>
        /// 尺码名称
        /// </summary>
        public string sizename
        {
            get { return _sizename; }
            set { _sizename = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(2074909191)) ^ -2074909671)); }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-1717477484 ^ 1717481471)); }
        }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string productcode
        {
            get { return _productcode; }
            set { _productcode = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(1087945400)) ^ -1087945124)); }
        }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string productname
        {
            get { return _productname; }
            set { _productname = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(140559502 ^ -245224533 ^ -117248927)); }
        }

        /// <summary>
        /// 商品单位
        /// </summary>
        public string productunit
        {
            get { return _productunit; }
            set { _productunit = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1405735660 << 1 ^ -1483486242)); }
        }

        /// <summary>
        /// 商品规格
        /// </summary>
        public string productsize
        {
            get { return _productsize; }
            set { _productsize = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2130695336 ^ -2130688648)); }
        }

        /// <summary>
        /// 商品类型ID
        /// </summary>
        public string producttypeid
        {
            get { return _producttypeid; }
            set { _producttypeid = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-1975840011 ^ 1975828010)); }
        }

        /// <summary>
        /// 是否选中
        /// </summary>
        public virtual bool IsSelected
        {
            get
            {
                // Marked virtual so that a subclass can change how selection is read or raised.
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1820442116 ^ 1820441654));
            }
        }
        /// <summary>
        /// 交易量
        /// </summary>
        public string DisplayQty
        {
            get { return _displayQty; }
            // Stores text only; unlike DisplayPresentQty it does not parse into qty, so qty and
            // this text can disagree until a caller syncs them.
            set { _displayQty = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1011206700 ^ 1011155696)); }
        }

        /// <summary>
        /// 赠送数量
        /// </summary>
        public string DisplayPresentQty
        {
            get { return _displayPresentQty; }
            // Stores the text, then parses it into presentqty, then raises the notification.
            // decimal.TryParse leaves n at zero on failure, so "abc" or an empty string sets
            // presentqty to 0, while "3.5" sets it to 3.5. Parsing uses the current culture's
            // number format.
            set { _displayPresentQty = value; decimal n; decimal.TryParse(value, out n); presentqty = n; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(254410690 << 1 ^ 508761344)); }
        }
        
        /// <summary>
        /// 价格
        /// </summary>
        public string DisplayPrice
        {
            get { return _displayPrice; }
            // Text only, with no parse into price, so price keeps its old value until it is set
            // directly.
            set { _displayPrice = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1412724516 >> 6 ^ 22026584)); }
        }
        
        /// <summary>
        /// 合计
        /// </summary>
        public string DisplayAmt
        {
            get { return _displayAmt; }
            // Text only; amt is not updated from it.
            set { _displayAmt = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-2077823038 + 1223787336) ^ -854017110)); }
        }

        /// <summary>
        /// The display-text fields start from the same string lookup used for notification names
        /// rather than from null.
        /// </summary>
        private string _displayQty = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-516232103 >> 6 ^ -8067119);
        private string _displayPresentQty = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1990330782 ^ 1990329854);
        private string _displayPrice = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1829578517 ^ -1829579637);
        private string _displayAmt = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1565950833 ^ 1565953809);

        /// <summary>
        /// 价格类型
        /// </summary>
        public int? pricetype
        {
            get { return _pricetype; }
            set { _pricetype = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1935935947 ^ -1935979129)); }
        }

        /// <summary>
        /// Starts at 0 rather than null, so a fresh line has a price type even though the property
        /// can hold null.
        /// </summary>
        private int? _pricetype = 0;

        /// <summary>
        /// 序列号
        /// </summary>
        public ObservableCollection<serialNoModel> snitems
        {
            get { return _snitems; }
            // Replacing the whole collection raises a notification; adding to or removing from the
            // existing collection relies on ObservableCollection's own change events instead.
            set { _snitems = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(254410690 << 1 ^ 508804400)); }
        }

        /// <summary>
        /// 序列号是否可用
        /// </summary>
        public bool IsSerialIsEnabled
        {
            get
            {
                return _isSerialIsEnabled;
            }
            set
            {
                _isSerialIsEnabled = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(148952824 << 4 ^ -1911708006));
            }
        }
        /// <summary>
        /// Defaults to true, so serial-number entry starts enabled for a new line.
        /// </summary>
        private bool _isSerialIsEnabled = true;

        /// <summary>
        /// 货位
        /// </summary>
        public string shelves
        {
            get { return _shelves; }
            set { _shelves = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(553290341 ^ 553302725)); }
        }

        /// <summary>
        /// 参考价
        /// </summary>
        public decimal refprice
        {
            get { return _refprice; }
            set { _refprice = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1172977151 ^ 834147153 ^ 1951588706)); }
        }

        /// <summary>
        /// 商品序列号标志
        /// </summary>
        public int snflag
        {
            get { return _snflag; }
            // Raises no notification, so a change made from code is not pushed to bound views.
            set { _snflag = value; }
        }

        /// <summary>
        /// 条码
        /// </summary>
        public string code
        {
            get { return _code; }
            set { _code = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1094388933 << 5 ^ 660707782)); }
        }
        
        public decimal inprice
        {
            get { return _inprice; }
            // Raises two notifications; grossProfit also reads inprice on each get.
            set { _inprice = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(1339025124)) ^ -1339008056)); RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(254410690 << 1 ^ 508770222)); }
        }

        /// <summary>
        /// 毛利率
        /// </summary>
        public virtual decimal grossProfit
        {
            // Virtual and read-only; it holds no field and is computed from price and inprice each
            // time it is read.
            get
            {
                // A zero cost or a zero price returns 100 instead of dividing; the zero check on
                // price also guards against division by zero.
                if (inprice == decimal.Zero || price == decimal.Zero)
                {
                    return new decimal(100);
                }
                // Margin as a percentage of price, rounded to two places. For example, price 50
                // and inprice 40 gives (50 - 40) / 50 * 100 = 20.00; price 30 and inprice 40 gives
                // -33.33, because a negative margin is not clamped.
                return Math.Round(((price - inprice) / price) * new decimal(100), 2);
            }
        }

        public string pfbillno
        {
            get { return _pfbillno; }
            set { _pfbillno = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1632671202 >> 6 ^ -25531452)); }
        }

        /// <summary>
        /// Starts as an empty string, not null, unlike most other string fields here, so binding
        /// and concatenation see "" on a new line.
        /// </summary>
        private string _pfbillno = "";

        public string pfcustname
        {
            get { return _pfcustname; }
            set { _pfcustname = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-716299553 ^ 491434743 ^ -939243864)); }
        }

        /// <summary>
        /// Starts empty for the same reason as _pfbillno.
        /// </summary>
        private string _pfcustname = "";

        public string pfamt
        {
            get { return _pfamt; }
            // Holds the amount as text, unlike the decimal amount fields, and is not parsed within
            // this class.
            set { _pfamt = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-1975840011 ^ 1975794632)); }
        }

        /// <summary>
        /// Starts empty like the other text fields in this group.
        /// </summary>
        private string _pfamt = "";

        public decimal outtaxrate
        {
            get { return _outtaxrate; }
            set { _outtaxrate = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1405735660 << 1 ^ -1483518094)); }
        }

        public decimal pfprice1
        {
            get { return _pfprice1; }
            set { _pfprice1 = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(1087945400)) ^ -1087918198)); }
        }

        public decimal pfitemamt
        {
            get { return _pfitemamt; }
            set { _pfitemamt = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(646885162 ^ 646858226)); }
        }

        public string custid
        {
            get { return _custid; }
            set { _custid = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(65742416 ^ 65793438)); }
        }

        /// <summary>
        /// Starts empty, so a line with no customer reads "" rather than null.
        /// </summary>
        private string _custid = "";

        /// <summary>
        /// 是否重新根据价格表调整价格
        /// </summary>
        public int refreshPriceFlag
        {
            get { return _refreshPriceFlag; }
            // Raises no notification; it is a plain flag for whatever logic reads it.
            set { _refreshPriceFlag = value; }
        }

        /// <summary>
        /// Defaults to 1, so a new line starts with the flag set.
        /// </summary>
        private int _refreshPriceFlag = 1;

        public string inputQtyText
        {
            get { return _inputQtyText; }
            set
            {
                _inputQtyText = value;
                decimal s;
                // Only updates inputQty when the text parses. Text that does not parse leaves the
                // previous number in place, unlike DisplayPresentQty, which resets to 0. For
                // example, typing "12" sets 12, and then "12x" keeps 12.
                if (decimal.TryParse(value, out s))
                {
                    inputQty = s;
                }
                // The notification is raised after the parse, so a handler that reads inputQty
                // sees the updated number when the text was valid.
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(65742416 ^ 65785022));
            }
        }

        public decimal inputQty
        {
            get { return _inputQty; }
            // Raises no notification, so views bound only to inputQty are not refreshed by
            // inputQtyText or by direct sets.
            set { _inputQty = value; }
        }

        //退货
        public decimal returnableqty
        {
            // Computed on each read with no bounds check. For example, qty 10 and returnedqty 3
            // gives 7, and returnedqty 12 gives -2.
            get { return qty - returnedqty; }
        }
    }
}
