/*
 * Holds one line of product, quantity, price, batch, color and size data as a bindable object.
 * Each settable property stores its value in a private field and then calls the inherited
 * RaisePropertyChanged, except snflag, vendorid and refreshPriceFlag, whose setters only store. A
 * few members derive values instead of only storing them. incompleteqty recomputes from qty and
 * orderedqty on every read, grossProfit computes a margin percentage from price and sellprice, and
 * the DisplaySellprice and DisplayPresentqty setters parse their text into sellprice and
 * presentqty. The other Display strings are kept separately from their numeric counterparts and
 * are never synchronized by this class.
 */
using Models;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace Models.DBModels
{
    /// <summary>
    /// The Serializable attribute lets runtime serializers that require it process instances. Every
    /// private field declared below, including the snitems collection, becomes part of the
    /// serialized state.
    /// </summary>
    [System.Serializable]
    public class t_cg_stockin_detail_Model : NotificationObject
    {
        private long _id;

        private int _spid;

        private int _sid;

        private string _mbillid;

        private string _productid;

        private decimal _qty;

        private decimal _refprice;

        private decimal _presentqty;

        private decimal _orderedqty;

        private decimal _returnedqty;

        private decimal _price;

        private decimal _amt;

        private decimal _oldprice;

        private decimal _sellprice;

        private int _isort;

        private string _batchno;

        private System.Nullable<System.DateTime> _birthdate;

        private System.Nullable<System.DateTime> _validdate;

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

        private string _displaySellprice;

        private string _displayPresentqty;

        /// <summary>
        /// Starts as null because no collection is created here, so callers must assign snitems
        /// before adding serial entries to it.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<serialNoModel> _snitems;

        private string _shelves;

        /// <summary>
        /// This backing field is rewritten by the incompleteqty getter on every read. A value
        /// stored through the setter therefore survives only until the next read.
        /// </summary>
        private decimal _incompleteqty;

        private int _snflag;

        private decimal _pfprice;

        private decimal _mprice;

        private string _rate;

        private decimal _intaxrate;

        private string _vendorid;

        /// <summary>
        /// No setter in this class compares the new value with the old one. Every assignment, even
        /// of an identical value, raises its notification, so bound views refresh on each write.
        /// </summary>
        public long id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                // The notification name comes from a lookup call with a computed integer rather
                // than from a string literal. When changing a setter, keep its existing call as it
                // stands instead of substituting a literal name.
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-980565590 ^ -980552498));
            }
        }
        public int spid
        {
            get
            {
                return _spid;
            }
            set
            {
                _spid = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(1719879509)) ^ -1719878629));
            }
        }
        public int sid
        {
            get
            {
                return _sid;
            }
            set
            {
                _sid = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-97707841 - -1095564023) ^ 997856234));
            }
        }
        public string mbillid
        {
            get
            {
                return _mbillid;
            }
            set
            {
                _mbillid = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1565950833 ^ 1565950331));
            }
        }
        public string productid
        {
            get
            {
                return _productid;
            }
            set
            {
                _productid = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(133583343 ^ 133583859));
            }
        }
        /// <summary>
        /// qty is one of the two inputs to incompleteqty. Changing it changes what incompleteqty
        /// returns, even though the incompleteqty setter is never called.
        /// </summary>
        public decimal qty
        {
            get
            {
                return _qty;
            }
            set
            {
                _qty = value;
                // qty is one of four setters that raise two notifications in sequence. The others
                // are orderedqty, price and sellprice. Removing either call would stop whichever
                // bound property depends on it from refreshing.
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1565950833 ^ 1565950203));
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(480527073 << 3 ^ -450703194));
            }
        }
        public decimal refprice
        {
            get
            {
                return _refprice;
            }
            set
            {
                _refprice = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1845076908 ^ 1845060704));
            }
        }
        /// <summary>
        /// Setting presentqty directly does not touch the stored DisplayPresentqty text. The two
        /// can differ until DisplayPresentqty is assigned again.
        /// </summary>
        public decimal presentqty
        {
            get
            {
                return _presentqty;
            }
            set
            {
                _presentqty = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(933848265 ^ 933864233));
            }
        }
        /// <summary>
        /// orderedqty is subtracted from qty inside incompleteqty. For example, qty 10 with
        /// orderedqty 4 yields 6, and orderedqty 12 would yield -2, because nothing here clamps the
        /// result.
        /// </summary>
        public decimal orderedqty
        {
            get
            {
                return _orderedqty;
            }
            set
            {
                _orderedqty = value;
                // Like qty, this setter raises two notifications back to back, so dependent
                // bindings refresh along with orderedqty itself.
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(411730366 ^ 411715142));
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-872036980 ^ -872087006));
            }
        }
        public decimal returnedqty
        {
            get
            {
                return _returnedqty;
            }
            set
            {
                _returnedqty = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1829578517 ^ -1829629701));
            }
        }
        /// <summary>
        /// price is the cost side of grossProfit. A zero price makes grossProfit return 100
        /// regardless of sellprice.
        /// </summary>
        public decimal price
        {
            get
            {
                return _price;
            }
            set
            {
                _price = value;
                // Two notifications are raised here, matching the pattern of the other inputs that
                // feed computed members.
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1820442116 ^ 1820427716));
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1941388382 ^ -499232246 ^ -1853249922));
            }
        }
        public decimal amt
        {
            get
            {
                return _amt;
            }
            set
            {
                _amt = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(262705130 ^ 262683398));
            }
        }
        public decimal oldprice
        {
            get
            {
                return _oldprice;
            }
            set
            {
                _oldprice = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(254410690 << 1 ^ 508770240));
            }
        }
        /// <summary>
        /// sellprice is assigned both directly and from the DisplaySellprice setter. Either path
        /// raises the same two notifications.
        /// </summary>
        public decimal sellprice
        {
            get
            {
                return _sellprice;
            }
            set
            {
                _sellprice = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1941388382 ^ -499232246 ^ -1853265364));
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(1087945400)) ^ -1087926942));
            }
        }
        public int isort
        {
            get
            {
                return _isort;
            }
            set
            {
                _isort = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1991532457 << 2 ^ 623832410));
            }
        }
        public string batchno
        {
            get
            {
                return _batchno;
            }
            set
            {
                _batchno = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(1682531182 + -353407398) ^ 1329118268));
            }
        }
        /// <summary>
        /// A null value means no date is recorded. Code reading birthdate or validdate must check
        /// HasValue before using Value.
        /// </summary>
        public System.Nullable<System.DateTime> birthdate
        {
            get
            {
                return _birthdate;
            }
            set
            {
                _birthdate = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1853571331 ^ 1853589851));
            }
        }
        public System.Nullable<System.DateTime> validdate
        {
            get
            {
                return _validdate;
            }
            set
            {
                _validdate = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1644997902 ^ -1644979556));
            }
        }
        public string colorid
        {
            get
            {
                return _colorid;
            }
            set
            {
                _colorid = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-486659222 << 4 ^ 803386618));
            }
        }
        public string colorname
        {
            get
            {
                return _colorname;
            }
            set
            {
                _colorname = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2051631494 ^ -2051631218));
            }
        }
        public string sizeid
        {
            get
            {
                return _sizeid;
            }
            set
            {
                _sizeid = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-18739990 ^ -18739552));
            }
        }
        public string sizename
        {
            get
            {
                return _sizename;
            }
            set
            {
                _sizename = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-1085843147 ^ 1085843242));
            }
        }
        public string remark
        {
            get
            {
                return _remark;
            }
            set
            {
                _remark = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(148952824 << 4 ^ -1911726060));
            }
        }
        public string productcode
        {
            get
            {
                return _productcode;
            }
            set
            {
                _productcode = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1573015827 ^ 1573016071));
            }
        }
        public string productname
        {
            get
            {
                return _productname;
            }
            set
            {
                _productname = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-18739990 ^ -18739282));
            }
        }
        public string productunit
        {
            get
            {
                return _productunit;
            }
            set
            {
                _productunit = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-980565590 ^ -980570196));
            }
        }
        public string productsize
        {
            get
            {
                return _productsize;
            }
            set
            {
                _productsize = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-891806353 - -1948619415) ^ 1056824870));
            }
        }
        public string producttypeid
        {
            get
            {
                return _producttypeid;
            }
            set
            {
                _producttypeid = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-352263750 - 785422128) ^ -1137698390));
            }
        }
        /// <summary>
        /// IsSelected is virtual, so a derived class may replace it. An override that bypasses this
        /// setter must raise its own notification for bindings to see the change.
        /// </summary>
        public virtual bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1165094931 ^ -1165095457));
            }
        }
        /// <summary>
        /// This field and the four that follow start as empty strings, so readers never get null
        /// from them unless null is assigned later. The earlier string fields start as null.
        /// </summary>
        private string _code = "";

        public string code
        {
            get
            {
                return _code;
            }
            set
            {
                _code = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(602723069 ^ 602723227));
            }
        }
        private string _fabric = "";

        public string fabric
        {
            get
            {
                return _fabric;
            }
            set
            {
                _fabric = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-948582162 ^ -948631310));
            }
        }
        private string _lining = "";

        public string lining
        {
            get
            {
                return _lining;
            }
            set
            {
                _lining = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1723705310 >> 1 ^ -861803459));
            }
        }
        private string _component = "";

        public string component
        {
            get
            {
                return _component;
            }
            set
            {
                _component = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(395639546 ^ 373839109 ^ 31223747));
            }
        }
        private string _home = "";

        public string home
        {
            get
            {
                return _home;
            }
            set
            {
                _home = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1935935947 ^ -1935979711));
            }
        }
        /// <summary>
        /// The initial text comes from a lookup call. The DisplayPrice setter only stores text and
        /// never parses it into price, so the two are kept in step by callers, not by this class.
        /// </summary>
        private string _displayPrice = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(956685689 ^ 956682521);

        public string DisplayPrice
        {
            get
            {
                return _displayPrice;
            }
            set
            {
                _displayPrice = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(745126308 ^ 745107744));
            }
        }
        /// <summary>
        /// DisplayAmt is likewise independent of amt. Assigning one never updates the other here.
        /// </summary>
        private string _displayAmt = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-502823849 ^ -502822857);

        public string DisplayAmt
        {
            get
            {
                return _displayAmt;
            }
            set
            {
                _displayAmt = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(682789124 ^ 682770852));
            }
        }
        /// <summary>
        /// Unlike most Display properties, the DisplaySellprice setter writes through to the
        /// numeric sellprice. The getter returns the stored text as given, not a formatted
        /// sellprice.
        /// </summary>
        public string DisplaySellprice
        {
            get
            {
                return _displaySellprice;
            }
            set
            {
                _displaySellprice = value;
                // The TryParse result is not checked, and the parse follows the current culture's
                // number format. Text "12.50" in a culture that uses a dot gives sellprice 12.50,
                // while "abc", an empty string or null gives sellprice 0.
                decimal d;
                decimal.TryParse(value, out d);
                // Assigning through the sellprice property rather than its field makes sellprice's
                // two notifications fire before DisplaySellprice raises its own.
                sellprice = d;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(2094029201 << 5 ^ -1710490984));
            }
        }
        /// <summary>
        /// DisplayQty holds text only. Its setter does not parse into qty, so qty and incompleteqty
        /// stay unchanged when it is set.
        /// </summary>
        private string _displayQty = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(779841804 << 1 ^ 1559686776);

        public string DisplayQty
        {
            get
            {
                return _displayQty;
            }
            set
            {
                _displayQty = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-516232103 >> 6 ^ -8117395));
            }
        }
        /// <summary>
        /// DisplayPresentqty mirrors DisplaySellprice: the text is stored, parsed and pushed into
        /// presentqty.
        /// </summary>
        public string DisplayPresentqty
        {
            get
            {
                return _displayPresentqty;
            }
            set
            {
                _displayPresentqty = value;
                decimal d;
                // Failed or null input leaves d at zero. For example, "3" sets presentqty to 3,
                // while "x" sets it to 0 and still keeps "x" as the displayed text.
                decimal.TryParse(value, out d);
                presentqty = d;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1230823240 ^ 1230772156));
            }
        }
        /// <summary>
        /// pricetype starts at 0 rather than null. A null value appears only if a caller assigns
        /// one.
        /// </summary>
        private System.Nullable<int> _pricetype = new System.Nullable<int>(0);

        public System.Nullable<int> pricetype
        {
            get
            {
                return _pricetype;
            }
            set
            {
                _pricetype = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1412724516 >> 6 ^ 22047342));
            }
        }
        /// <summary>
        /// Replacing the whole collection raises this property's notification. Adding or removing
        /// items inside the collection does not pass through this setter and is reported only by
        /// the collection's own change events.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<serialNoModel> snitems
        {
            get
            {
                return _snitems;
            }
            set
            {
                _snitems = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(-729743782)) ^ 729760530));
            }
        }
        /// <summary>
        /// Starts as true, so the serial-number control bound to IsSerialIsEnabled begins enabled
        /// until a caller sets it false.
        /// </summary>
        private bool _isSerialIsEnabled = true;

        public bool IsSerialIsEnabled
        {
            get
            {
                return _isSerialIsEnabled;
            }
            set
            {
                _isSerialIsEnabled = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2103038245 ^ -2102990911));
            }
        }
        public string shelves
        {
            get
            {
                return _shelves;
            }
            set
            {
                _shelves = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-686520422 + 1699743422) ^ 1013235448));
            }
        }
        /// <summary>
        /// The value is derived on each read as qty minus orderedqty, using the fields directly, so
        /// reading it never raises a notification.
        /// </summary>
        public decimal incompleteqty
        {
            get
            {
                // Because the getter overwrites the field before returning it, the setter's value
                // is never returned. The setter's only lasting effect is the notification it
                // raises.
                _incompleteqty = _qty - _orderedqty;
                return _incompleteqty;
            }
            set
            {
                _incompleteqty = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-529367334 ^ -529352332));
            }
        }
        /// <summary>
        /// snflag stores its value without raising a notification, so bindings to it do not refresh
        /// when it changes.
        /// </summary>
        public int snflag
        {
            get
            {
                return _snflag;
            }
            set
            {
                _snflag = value;
            }
        }
        /// <summary>
        /// grossProfit has no setter or backing field. It is computed from price and sellprice on
        /// each read. Being virtual, a derived class can replace the formula.
        /// </summary>
        public virtual decimal grossProfit
        {
            get
            {
                // Returning 100 when price is zero avoids treating a free item as an error and
                // reports the whole selling price as margin.
                if (price == decimal.Zero)
                {
                    return new decimal(100);
                }
                // The zero sellprice check must come before the division, which would otherwise
                // throw DivideByZeroException for decimals.
                if (sellprice == decimal.Zero)
                {
                    return new decimal(100);
                }
                // The margin is expressed as a percent of the selling price and rounded to two
                // places with the default decimal rounding, which rounds midpoints to even. For
                // example, price 60 and sellprice 80 give (80 - 60) / 80 * 100 = 25.00, and price
                // 100 with sellprice 80 gives -25.00.
                return System.Math.Round((sellprice - price) / sellprice * new decimal(100), 2);
            }
        }
        public decimal pfprice
        {
            get
            {
                return _pfprice;
            }
            set
            {
                _pfprice = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1193204012 ^ -1193152620));
            }
        }
        /// <summary>
        /// The initial text comes from a lookup call. DisplayPFPrice does not parse into pfprice,
        /// so setting either leaves the other unchanged.
        /// </summary>
        private string _displayPFPrice = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1853571331 ^ 1853574499);

        public string DisplayPFPrice
        {
            get
            {
                return _displayPFPrice;
            }
            set
            {
                _displayPFPrice = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(1719879509)) ^ -1719897607));
            }
        }
        public decimal mprice
        {
            get
            {
                return _mprice;
            }
            set
            {
                _mprice = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-716299553 ^ 491434743 ^ -939239078));
            }
        }
        /// <summary>
        /// DisplayMPrice follows the same pattern. It is stored text only and is independent of
        /// mprice.
        /// </summary>
        private string _displayMPrice = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-486659222 << 4 ^ 803388096);

        public string DisplayMPrice
        {
            get
            {
                return _displayMPrice;
            }
            set
            {
                _displayMPrice = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(-926635990)) ^ 926654036));
            }
        }
        /// <summary>
        /// rate is kept as a string while intaxrate is a decimal. Nothing in this class converts
        /// between them.
        /// </summary>
        public string rate
        {
            get
            {
                return _rate;
            }
            set
            {
                _rate = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(553602995 ^ 553616915));
            }
        }
        public decimal intaxrate
        {
            get
            {
                return _intaxrate;
            }
            set
            {
                _intaxrate = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-352263750 - 785422128) ^ -1137671386));
            }
        }
        /// <summary>
        /// Like snflag, vendorid stores silently and raises no notification on assignment.
        /// </summary>
        public string vendorid
        {
            get
            {
                return _vendorid;
            }
            set
            {
                _vendorid = value;
            }
        }
        /// <summary>
        /// Starts at 1 and is not part of change notification. Readers see the current value only
        /// when they query it.
        /// </summary>
        private int _refreshPriceFlag = 1;

        public int refreshPriceFlag
        {
            get
            {
                return _refreshPriceFlag;
            }
            set
            {
                _refreshPriceFlag = value;
            }
        }
    }
}
