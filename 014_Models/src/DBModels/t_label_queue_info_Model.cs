/*
 * Holds one row of product and label data as a bindable object. Each property keeps its value in a
 * private backing field; when set, it stores the value and then calls the inherited
 * RaisePropertyChanged with the property's name. The constructor goes through those same setters
 * to set strings to empty, most flags and prices to fixed numbers, and the nullable time fields to
 * the default DateTime. Two members are linked: sendstatusinfo computes its text from sendstatus,
 * and the sendstatus setter reports both names. Setting colorname or sizename also reports the
 * name canselect.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// 标签商品信息表
    /// </summary>
    [Serializable]
    public class t_label_queue_info_Model : NotificationObject
    {
        /// <summary>
        /// Runs after the field initializers, so any value assigned here replaces the initializer
        /// value. Every assignment goes through a property setter, so a new instance makes one
        /// RaisePropertyChanged call per line before any caller sees it. Members not listed here
        /// keep their initializer values: IsSelected false, recno, id, sid, spid, joinrate,
        /// sellprice, initstorage, itempromotionflag and sendstatus at 0, and appupdateflag at 1.
        /// </summary>
        public t_label_queue_info_Model()
        {

            // Text members start as empty strings, not null, so a caller can read Length or
            // compare them on a fresh instance without a null check.
            this.productid = "";
            this.storename = "";
            this.ssendflagid = "";
            this.code = "";
            this.barcode = "";
            this.name = "";
            this.shortname = "";
            this.helpcode = "";
            this.size = "";
            // The int literal 1 converts to the decimal? value 1, which matches the initializer of
            // _packagenum.
            this.packagenum = 1;
            this.packageid = "";
            this.typeid = "";
            this.typename = "";
            this.unit = "";
            this.brandname = "";
            // itemtype, pricetype and selltype start at 1 and itemstatus starts at 0. These repeat
            // the initializer values, so the result is the same with or without these lines, apart
            // from the setter calls.
            this.itemtype = 1;
            this.pricetype = 1;
            this.selltype = 1;
            this.itemstatus = 0;
            // Every nullable price starts at a non-null 0, so a fresh instance never yields null
            // for them until a caller assigns null.
            this.inprice = 0;
            this.minsellprice = 0;
            this.mprice1 = 0;
            this.mprice2 = 0;
            this.mprice3 = 0;
            this.pfprice1 = 0;
            this.pfprice2 = 0;
            this.pfprice3 = 0;
            // pstype starts at 1 while its paired psprice starts at 0, the same as their field
            // initializers.
            this.pstype = 1;
            this.psprice = 0;
            this.home = "";
            // stockflag starts at 1; maxstock and minstock both start at 0, so a new instance has
            // no range between them.
            this.stockflag = 1;
            this.maxstock = 0;
            this.minstock = 0;
            // pointflag is a plain int and cannot be null, while pointtype and pointbase, set
            // next, are int? and can be.
            this.pointflag = 1;
            this.pointtype = 0;
            this.pointbase = 0;

            // new decimal() is decimal zero, the same value as the literal 0 used elsewhere, so
            // point ends up as a non-null 0.
            decimal xx = new decimal();
            this.point = xx;
            // validday, deducttype and deductvalue all start at 0.
            this.validday = 0;
            this.deducttype = 0;
            this.deductvalue = 0;
            // sellflag starts at 1, while changepriceflag, colorsizeflag, dscflag and presentflag
            // start at 0.
            this.sellflag = 1;
            this.changepriceflag = 0;
            this.colorsizeflag = 0;
            this.dscflag = 0;
            this.presentflag = 0;
            this.vendorid = "";
            this.vendorname = "";

            // status starts at 1, not at the default of int?, which would be null.
            this.status = 1;
            // new DateTime() is default(DateTime), not null. After construction,
            // createtime.HasValue is true even though _createtime has no initializer and would
            // otherwise be null.
            this.createtime = new DateTime();
            this.updatetime = new DateTime();
            this.operid = "";
            this.opername = "";
            this.colorcode = "";
            this.colorname = "";
            this.sizecode = "";
            this.sizename = "";
            this.colorgroupid = "";
            this.sizegroupid = "";
            this.cscode = "";
            // promotionflag starts at 1, whereas the separate itempromotionflag is not touched
            // here and stays at its initializer 0.
            this.promotionflag = 1;
            this.fabric = "";
            this.lining = "";
            this.component = "";
            this.specid = "";
            // stock is a non-nullable decimal and stockqty, set below, is decimal?. Both start at
            // 0 but are kept in separate fields.
            this.stock = 0;
            this.promotionprice = 0;
            // Both promotion bounds get the same default DateTime, so on a fresh instance
            // promotionbegintime equals promotionendtime.
            this.promotionbegintime = new DateTime();
            this.promotionendtime = new DateTime();
            this.labelflag = 0;
            // Whatever is stored here, the sendstatusinfo getter builds its text from sendstatus.
            // That field stays at its initializer 0, so a new instance reads the first label of
            // that switch.
            this.sendstatusinfo = "";
            this.updaterecinfo = "";
            // operatetime gets the default DateTime like the other nullable time fields, so it is
            // non-null after construction.
            this.operatetime = new DateTime();
            this.mpbillid = "";
            this.stockqty = 0;


        }
        /// <summary>
        /// Backing field for IsSelected. The constructor does not set it, so every new instance
        /// starts unselected.
        /// </summary>
        bool _IsSelected = false;
        /// <summary>
        /// 选择状态
        /// </summary>
        public virtual bool IsSelected
        {
            get { return this._IsSelected; }
            set
            {
                // The field is assigned before RaisePropertyChanged is called, so code that reads
                // IsSelected in reaction to that call sees the new value.
                this._IsSelected = value;
                // Called on every assignment, even when the value is unchanged; assigning true
                // twice makes two calls. All the other setters follow the same pattern.
                this.RaisePropertyChanged("IsSelected");
            }
        }
        /// <summary>
        /// No initializer and not set by the constructor, so recno holds the int default 0 until a
        /// caller assigns it.
        /// </summary>
        int _recno ;
        /// <summary>
	    /// recno
	    /// </summary>		
	    public int recno 
        {
            get { return this._recno; }
            set
            {
                this._recno = value;
                this.RaisePropertyChanged("recno");
            }
        }
        /// <summary>
        /// id is a long, unlike the int sid and spid below. All three stay at 0 until assigned.
        /// </summary>
        long _id = 0;
        /// <summary>
	    /// id
	    /// </summary>		
	    public long id 
        {
            get { return this._id; }
            set
            {
                this._id = value;
                this.RaisePropertyChanged("id");
            }
        }
        /// <summary>
        /// productid is one of the string fields the constructor sets to empty again through its
        /// setter.
        /// </summary>
        string _productid = "";
        /// <summary>
	    /// productid
	    /// </summary>		
	    public string productid 
        {
            get { return this._productid; }
            set
            {
                this._productid = value;
                this.RaisePropertyChanged("productid");
            }
        }
        /// <summary>
        /// sid and spid are not assigned by the constructor; they keep their initializer 0.
        /// </summary>
        int _sid = 0;
        /// <summary>
	    /// sid
	    /// </summary>		
	    public int sid 
        {
            get { return this._sid; }
            set
            {
                this._sid = value;
                this.RaisePropertyChanged("sid");
            }
        }
        int _spid = 0;
        /// <summary>
	    /// spid
	    /// </summary>		
	    public int spid 
        {
            get { return this._spid; }
            set
            {
                this._spid = value;
                this.RaisePropertyChanged("spid");
            }
        }
        /// <summary>
        /// storename and ssendflagid are plain text holders; the constructor sets both back to
        /// empty.
        /// </summary>
        string _storename = "";
        /// <summary>
	    /// storename
	    /// </summary>		
	    public string storename 
        {
            get { return this._storename; }
            set
            {
                this._storename = value;
                this.RaisePropertyChanged("storename");
            }
        }
        string _ssendflagid = "";
        /// <summary>
	    /// ssendflagid
	    /// </summary>		
	    public string ssendflagid 
        {
            get { return this._ssendflagid; }
            set
            {
                this._ssendflagid = value;
                this.RaisePropertyChanged("ssendflagid");
            }
        }
        string _code = "";
        /// <summary>
	    /// code
	    /// </summary>		
	    public string code 
        {
            get { return this._code; }
            set
            {
                this._code = value;
                this.RaisePropertyChanged("code");
            }
        }
        /// <summary>
        /// code and barcode are stored separately and are never derived from each other; each
        /// setter only reports its own name.
        /// </summary>
        string _barcode = "";
        /// <summary>
	    /// barcode
	    /// </summary>		
	    public string barcode 
        {
            get { return this._barcode; }
            set
            {
                this._barcode = value;
                this.RaisePropertyChanged("barcode");
            }
        }
        string _name = "";
        /// <summary>
	    /// name
	    /// </summary>		
	    public string name 
        {
            get { return this._name; }
            set
            {
                this._name = value;
                this.RaisePropertyChanged("name");
            }
        }
        string _shortname = "";
        /// <summary>
	    /// shortname
	    /// </summary>		
	    public string shortname 
        {
            get { return this._shortname; }
            set
            {
                this._shortname = value;
                this.RaisePropertyChanged("shortname");
            }
        }
        /// <summary>
        /// helpcode, like shortname and name, is a plain string with no validation; any value,
        /// including null, is stored as given.
        /// </summary>
        string _helpcode = "";
        /// <summary>
	    /// helpcode
	    /// </summary>		
	    public string helpcode 
        {
            get { return this._helpcode; }
            set
            {
                this._helpcode = value;
                this.RaisePropertyChanged("helpcode");
            }
        }
        string _size = "";
        /// <summary>
	    /// size
	    /// </summary>		
	    public string size 
        {
            get { return this._size; }
            set
            {
                this._size = value;
                this.RaisePropertyChanged("size");
            }
        }
        /// <summary>
        /// decimal? rather than int, so packagenum can hold fractions and can also be null. It
        /// starts at 1 from both the initializer and the constructor.
        /// </summary>
        decimal? _packagenum = 1;
        /// <summary>
	    /// packagenum
	    /// </summary>		
	    public decimal? packagenum 
        {
            get { return this._packagenum; }
            set
            {
                this._packagenum = value;
                this.RaisePropertyChanged("packagenum");
            }
        }
        string _packageid = "";
        /// <summary>
	    /// packageid
	    /// </summary>		
	    public string packageid 
        {
            get { return this._packageid; }
            set
            {
                this._packageid = value;
                this.RaisePropertyChanged("packageid");
            }
        }
        /// <summary>
        /// typeid and typename are set independently; nothing here keeps them consistent with each
        /// other.
        /// </summary>
        string _typeid = "";
        /// <summary>
	    /// typeid
	    /// </summary>		
	    public string typeid 
        {
            get { return this._typeid; }
            set
            {
                this._typeid = value;
                this.RaisePropertyChanged("typeid");
            }
        }
        string _typename = "";
        /// <summary>
	    /// typename
	    /// </summary>		
	    public string typename 
        {
            get { return this._typename; }
            set
            {
                this._typename = value;
                this.RaisePropertyChanged("typename");
            }
        }
        string _unit = "";
        /// <summary>
	    /// unit
	    /// </summary>		
	    public string unit 
        {
            get { return this._unit; }
            set
            {
                this._unit = value;
                this.RaisePropertyChanged("unit");
            }
        }
        /// <summary>
        /// brandname starts empty, like unit above it.
        /// </summary>
        string _brandname = "";
        /// <summary>
	    /// brandname
	    /// </summary>		
	    public string brandname 
        {
            get { return this._brandname; }
            set
            {
                this._brandname = value;
                this.RaisePropertyChanged("brandname");
            }
        }
        /// <summary>
        /// itemtype and the other int? members accept null. Code that reads them must check
        /// HasValue or use a fallback before treating them as numbers.
        /// </summary>
        int? _itemtype = 1;
        /// <summary>
	    /// itemtype
	    /// </summary>		
	    public int? itemtype 
        {
            get { return this._itemtype; }
            set
            {
                this._itemtype = value;
                this.RaisePropertyChanged("itemtype");
            }
        }
        int? _pricetype = 1;
        /// <summary>
	    /// pricetype
	    /// </summary>		
	    public int? pricetype 
        {
            get { return this._pricetype; }
            set
            {
                this._pricetype = value;
                this.RaisePropertyChanged("pricetype");
            }
        }
        int? _selltype = 1;
        /// <summary>
	    /// selltype
	    /// </summary>		
	    public int? selltype 
        {
            get { return this._selltype; }
            set
            {
                this._selltype = value;
                this.RaisePropertyChanged("selltype");
            }
        }
        /// <summary>
        /// itemstatus starts at 0, unlike the three type fields above it, which start at 1.
        /// </summary>
        int? _itemstatus = 0;
        /// <summary>
	    /// itemstatus
	    /// </summary>		
	    public int? itemstatus 
        {
            get { return this._itemstatus; }
            set
            {
                this._itemstatus = value;
                this.RaisePropertyChanged("itemstatus");
            }
        }
        /// <summary>
        /// The constructor does not assign joinrate, so it keeps the initializer 0 and makes no
        /// setter call during construction.
        /// </summary>
        decimal? _joinrate = 0;
        /// <summary>
	    /// joinrate
	    /// </summary>		
	    public decimal? joinrate 
        {
            get { return this._joinrate; }
            set
            {
                this._joinrate = value;
                this.RaisePropertyChanged("joinrate");
            }
        }
        /// <summary>
        /// inprice is nullable; the constructor sets it to a non-null 0.
        /// </summary>
        decimal? _inprice = 0;
        /// <summary>
	    /// inprice
	    /// </summary>		
	    public decimal? inprice 
        {
            get { return this._inprice; }
            set
            {
                this._inprice = value;
                this.RaisePropertyChanged("inprice");
            }
        }
        /// <summary>
        /// sellprice is the only price declared as a non-nullable decimal, so it can never be null.
        /// The constructor does not set it, and it stays 0 from the initializer.
        /// </summary>
        decimal _sellprice = 0;
        /// <summary>
	    /// sellprice
	    /// </summary>		
	    public decimal sellprice 
        {
            get { return this._sellprice; }
            set
            {
                this._sellprice = value;
                this.RaisePropertyChanged("sellprice");
            }
        }
        /// <summary>
        /// minsellprice is stored independently of sellprice; no setter compares the two.
        /// </summary>
        decimal? _minsellprice = 0;
        /// <summary>
	    /// minsellprice
	    /// </summary>		
	    public decimal? minsellprice 
        {
            get { return this._minsellprice; }
            set
            {
                this._minsellprice = value;
                this.RaisePropertyChanged("minsellprice");
            }
        }
        /// <summary>
        /// mprice1 to mprice3 and pfprice1 to pfprice3 are six separate decimal? fields, each
        /// starting at 0, with no link between them in this class.
        /// </summary>
        decimal? _mprice1 = 0;
        /// <summary>
	    /// mprice1
	    /// </summary>		
	    public decimal? mprice1 
        {
            get { return this._mprice1; }
            set
            {
                this._mprice1 = value;
                this.RaisePropertyChanged("mprice1");
            }
        }
        decimal? _mprice2 = 0;
        /// <summary>
	    /// mprice2
	    /// </summary>		
	    public decimal? mprice2 
        {
            get { return this._mprice2; }
            set
            {
                this._mprice2 = value;
                this.RaisePropertyChanged("mprice2");
            }
        }
        decimal? _mprice3 = 0;
        /// <summary>
	    /// mprice3
	    /// </summary>		
	    public decimal? mprice3 
        {
            get { return this._mprice3; }
            set
            {
                this._mprice3 = value;
                this.RaisePropertyChanged("mprice3");
            }
        }
        decimal? _pfprice1 = 0;
        /// <summary>
	    /// pfprice1
	    /// </summary>		
	    public decimal? pfprice1 
        {
            get { return this._pfprice1; }
            set
            {
                this._pfprice1 = value;
                this.RaisePropertyChanged("pfprice1");
            }
        }
        decimal? _pfprice2 = 0;
        /// <summary>
	    /// pfprice2
	    /// </summary>		
	    public decimal? pfprice2 
        {
            get { return this._pfprice2; }
            set
            {
                this._pfprice2 = value;
                this.RaisePropertyChanged("pfprice2");
            }
        }
        decimal? _pfprice3 = 0;
        /// <summary>
	    /// pfprice3
	    /// </summary>		
	    public decimal? pfprice3 
        {
            get { return this._pfprice3; }
            set
            {
                this._pfprice3 = value;
                this.RaisePropertyChanged("pfprice3");
            }
        }
        /// <summary>
        /// pstype starts at 1 and psprice at 0; neither setter reads the other.
        /// </summary>
        int? _pstype = 1;
        /// <summary>
	    /// pstype
	    /// </summary>		
	    public int? pstype 
        {
            get { return this._pstype; }
            set
            {
                this._pstype = value;
                this.RaisePropertyChanged("pstype");
            }
        }
        decimal? _psprice = 0;
        /// <summary>
	    /// psprice
	    /// </summary>		
	    public decimal? psprice 
        {
            get { return this._psprice; }
            set
            {
                this._psprice = value;
                this.RaisePropertyChanged("psprice");
            }
        }
        /// <summary>
        /// home is a plain string reset to empty by the constructor.
        /// </summary>
        string _home = "";
        /// <summary>
	    /// home
	    /// </summary>		
	    public string home 
        {
            get { return this._home; }
            set
            {
                this._home = value;
                this.RaisePropertyChanged("home");
            }
        }
        /// <summary>
        /// stockflag is int? and starts at 1 from both the initializer and the constructor.
        /// </summary>
        int? _stockflag = 1;
        /// <summary>
	    /// stockflag
	    /// </summary>		
	    public int? stockflag 
        {
            get { return this._stockflag; }
            set
            {
                this._stockflag = value;
                this.RaisePropertyChanged("stockflag");
            }
        }
        /// <summary>
        /// maxstock and minstock are stored as given; no setter checks that one is at least the
        /// other.
        /// </summary>
        decimal? _maxstock = 0;
        /// <summary>
	    /// maxstock
	    /// </summary>		
	    public decimal? maxstock 
        {
            get { return this._maxstock; }
            set
            {
                this._maxstock = value;
                this.RaisePropertyChanged("maxstock");
            }
        }
        decimal? _minstock = 0;
        /// <summary>
	    /// minstock
	    /// </summary>		
	    public decimal? minstock 
        {
            get { return this._minstock; }
            set
            {
                this._minstock = value;
                this.RaisePropertyChanged("minstock");
            }
        }
        /// <summary>
        /// Non-nullable int, so unlike the neighbouring point fields, pointflag cannot be null.
        /// </summary>
        int _pointflag = 1;
        /// <summary>
	    /// pointflag
	    /// </summary>		
	    public int pointflag 
        {
            get { return this._pointflag; }
            set
            {
                this._pointflag = value;
                this.RaisePropertyChanged("pointflag");
            }
        }
        int? _pointtype = 0;
        /// <summary>
	    /// pointtype
	    /// </summary>		
	    public int? pointtype 
        {
            get { return this._pointtype; }
            set
            {
                this._pointtype = value;
                this.RaisePropertyChanged("pointtype");
            }
        }
        int? _pointbase = 0;
        /// <summary>
	    /// pointbase
	    /// </summary>		
	    public int? pointbase 
        {
            get { return this._pointbase; }
            set
            {
                this._pointbase = value;
                this.RaisePropertyChanged("pointbase");
            }
        }
        /// <summary>
        /// The initializer already makes this 0, and the constructor assigns zero again through the
        /// setter.
        /// </summary>
        decimal? _point = 0;
        /// <summary>
	    /// point
	    /// </summary>		
	    public decimal? point 
        {
            get { return this._point; }
            set
            {
                this._point = value;
                this.RaisePropertyChanged("point");
            }
        }
        /// <summary>
        /// validday is int? and starts at 0.
        /// </summary>
        int? _validday = 0;
        /// <summary>
	    /// validday
	    /// </summary>		
	    public int? validday 
        {
            get { return this._validday; }
            set
            {
                this._validday = value;
                this.RaisePropertyChanged("validday");
            }
        }
        int? _deducttype = 0;
        /// <summary>
	    /// deducttype
	    /// </summary>		
	    public int? deducttype 
        {
            get { return this._deducttype; }
            set
            {
                this._deducttype = value;
                this.RaisePropertyChanged("deducttype");
            }
        }
        /// <summary>
        /// deductvalue is decimal?, while deducttype above it is int?; both start at 0.
        /// </summary>
        decimal? _deductvalue = 0;
        /// <summary>
	    /// deductvalue
	    /// </summary>		
	    public decimal? deductvalue 
        {
            get { return this._deductvalue; }
            set
            {
                this._deductvalue = value;
                this.RaisePropertyChanged("deductvalue");
            }
        }
        /// <summary>
        /// sellflag starts at 1; the other flags in this run start at 0.
        /// </summary>
        int? _sellflag = 1;
        /// <summary>
	    /// sellflag
	    /// </summary>		
	    public int? sellflag 
        {
            get { return this._sellflag; }
            set
            {
                this._sellflag = value;
                this.RaisePropertyChanged("sellflag");
            }
        }
        int? _changepriceflag = 0;
        /// <summary>
	    /// changepriceflag
	    /// </summary>		
	    public int? changepriceflag 
        {
            get { return this._changepriceflag; }
            set
            {
                this._changepriceflag = value;
                this.RaisePropertyChanged("changepriceflag");
            }
        }
        int? _colorsizeflag = 0;
        /// <summary>
	    /// colorsizeflag
	    /// </summary>		
	    public int? colorsizeflag 
        {
            get { return this._colorsizeflag; }
            set
            {
                this._colorsizeflag = value;
                this.RaisePropertyChanged("colorsizeflag");
            }
        }
        int? _dscflag = 0;
        /// <summary>
	    /// dscflag
	    /// </summary>		
	    public int? dscflag 
        {
            get { return this._dscflag; }
            set
            {
                this._dscflag = value;
                this.RaisePropertyChanged("dscflag");
            }
        }
        int? _presentflag = 0;
        /// <summary>
	    /// presentflag
	    /// </summary>		
	    public int? presentflag 
        {
            get { return this._presentflag; }
            set
            {
                this._presentflag = value;
                this.RaisePropertyChanged("presentflag");
            }
        }
        /// <summary>
        /// vendorid and vendorname are independent strings, both reset to empty.
        /// </summary>
        string _vendorid = "";
        /// <summary>
	    /// vendorid
	    /// </summary>		
	    public string vendorid 
        {
            get { return this._vendorid; }
            set
            {
                this._vendorid = value;
                this.RaisePropertyChanged("vendorid");
            }
        }
        string _vendorname = "";
        /// <summary>
	    /// vendorname
	    /// </summary>		
	    public string vendorname 
        {
            get { return this._vendorname; }
            set
            {
                this._vendorname = value;
                this.RaisePropertyChanged("vendorname");
            }
        }
        /// <summary>
        /// status is int? and starts at 1.
        /// </summary>
        int? _status = 1;
        /// <summary>
	    /// status
	    /// </summary>		
	    public int? status 
        {
            get { return this._status; }
            set
            {
                this._status = value;
                this.RaisePropertyChanged("status");
            }
        }
        /// <summary>
        /// No initializer, so the field is null until the constructor assigns default(DateTime)
        /// through the setter.
        /// </summary>
        DateTime? _createtime;
        /// <summary>
	    /// createtime
	    /// </summary>		
	    public DateTime? createtime 
        {
            get { return this._createtime; }
            set
            {
                this._createtime = value;
                this.RaisePropertyChanged("createtime");
            }
        }
        /// <summary>
        /// updatetime follows the same null-then-default pattern as createtime.
        /// </summary>
        DateTime? _updatetime;
        /// <summary>
	    /// updatetime
	    /// </summary>		
	    public DateTime? updatetime 
        {
            get { return this._updatetime; }
            set
            {
                this._updatetime = value;
                this.RaisePropertyChanged("updatetime");
            }
        }
        /// <summary>
        /// operid and opername are stored separately; both start empty.
        /// </summary>
        string _operid = "";
        /// <summary>
	    /// operid
	    /// </summary>		
	    public string operid 
        {
            get { return this._operid; }
            set
            {
                this._operid = value;
                this.RaisePropertyChanged("operid");
            }
        }
        string _opername = "";
        /// <summary>
	    /// opername
	    /// </summary>		
	    public string opername 
        {
            get { return this._opername; }
            set
            {
                this._opername = value;
                this.RaisePropertyChanged("opername");
            }
        }
        /// <summary>
        /// Backing field for appupdateflag. It starts at 1 and is left alone by the constructor.
        /// </summary>
        int _appupdateflag = 1;
        /// <summary>
	    /// 商品App端是否有更新
	    /// </summary>		
        public virtual int appupdateflag 
        {
            get { return this._appupdateflag; }
            set
            {
                this._appupdateflag = value;
                this.RaisePropertyChanged("appupdateflag");
            }
        }
        /// <summary>
        /// colorcode only reports its own name, unlike colorname below.
        /// </summary>
        string _colorcode = "";
        /// <summary>
	    /// colorcode
	    /// </summary>		
	    public string colorcode 
        {
            get { return this._colorcode; }
            set
            {
                this._colorcode = value;
                this.RaisePropertyChanged("colorcode");
            }
        }
        string _colorname = "";
        /// <summary>
	    /// colorname
	    /// </summary>		
	    public string colorname 
        {
            get { return this._colorname; }
            set
            {
                // The value is stored before either name is reported, so a listener that reads
                // colorname sees the new text.
                this._colorname = value;
                this.RaisePropertyChanged("colorname");
                // Also passes canselect, so a listener registered for that name is told on every
                // colorname change, even when the value is unchanged.
                this.RaisePropertyChanged("canselect");
            }
        }
        /// <summary>
        /// sizecode only reports its own name, unlike sizename below.
        /// </summary>
        string _sizecode = "";
        /// <summary>
	    /// sizecode
	    /// </summary>		
	    public string sizecode 
        {
            get { return this._sizecode; }
            set
            {
                this._sizecode = value;
                this.RaisePropertyChanged("sizecode");
            }
        }
        string _sizename = "";
        /// <summary>
	    /// sizename
	    /// </summary>		
	    public string sizename 
        {
            get { return this._sizename; }
            set
            {
                this._sizename = value;
                this.RaisePropertyChanged("sizename");
                // Mirrors colorname: any change to sizename also reports canselect, so both the
                // color and size names feed that one notification.
                this.RaisePropertyChanged("canselect");
            }
        }
        /// <summary>
        /// colorgroupid and sizegroupid are plain strings that start empty.
        /// </summary>
        string _colorgroupid = "";
        /// <summary>
	    /// colorgroupid
	    /// </summary>		
	    public string colorgroupid 
        {
            get { return this._colorgroupid; }
            set
            {
                this._colorgroupid = value;
                this.RaisePropertyChanged("colorgroupid");
            }
        }
        string _sizegroupid = "";
        /// <summary>
	    /// sizegroupid
	    /// </summary>		
	    public string sizegroupid 
        {
            get { return this._sizegroupid; }
            set
            {
                this._sizegroupid = value;
                this.RaisePropertyChanged("sizegroupid");
            }
        }
        /// <summary>
        /// cscode is stored as given and is not built from the color or size codes in this class.
        /// </summary>
        string _cscode = "";
        /// <summary>
	    /// cscode
	    /// </summary>		
	    public string cscode 
        {
            get { return this._cscode; }
            set
            {
                this._cscode = value;
                this.RaisePropertyChanged("cscode");
            }
        }
        int? _promotionflag = 1;
        /// <summary>
	    /// promotionflag
	    /// </summary>		
	    public int? promotionflag 
        {
            get { return this._promotionflag; }
            set
            {
                this._promotionflag = value;
                this.RaisePropertyChanged("promotionflag");
            }
        }
        /// <summary>
        /// Non-nullable decimal not set by the constructor, so initstorage stays at its initializer
        /// 0.
        /// </summary>
        decimal _initstorage = 0;
        /// <summary>
	    /// initstorage
	    /// </summary>		
	    public decimal initstorage 
        {
            get { return this._initstorage; }
            set
            {
                this._initstorage = value;
                this.RaisePropertyChanged("initstorage");
            }
        }
        /// <summary>
        /// fabric, lining and component are free-text strings that start empty.
        /// </summary>
        string _fabric = "";
        /// <summary>
	    /// fabric
	    /// </summary>		
	    public string fabric 
        {
            get { return this._fabric; }
            set
            {
                this._fabric = value;
                this.RaisePropertyChanged("fabric");
            }
        }
        string _lining = "";
        /// <summary>
	    /// lining
	    /// </summary>		
	    public string lining 
        {
            get { return this._lining; }
            set
            {
                this._lining = value;
                this.RaisePropertyChanged("lining");
            }
        }
        string _component = "";
        /// <summary>
	    /// component
	    /// </summary>		
	    public string component 
        {
            get { return this._component; }
            set
            {
                this._component = value;
                this.RaisePropertyChanged("component");
            }
        }
        /// <summary>
        /// specid starts empty and is set only by callers.
        /// </summary>
        string _specid = "";
        /// <summary>
	    /// specid
	    /// </summary>		
	    public string specid 
        {
            get { return this._specid; }
            set
            {
                this._specid = value;
                this.RaisePropertyChanged("specid");
            }
        }
        /// <summary>
        /// stock is a plain decimal, so it cannot be null, unlike stockqty.
        /// </summary>
        decimal _stock = 0;
        /// <summary>
	    /// stock
	    /// </summary>		
	    public decimal stock 
        {
            get { return this._stock; }
            set
            {
                this._stock = value;
                this.RaisePropertyChanged("stock");
            }
        }
        /// <summary>
        /// promotionprice is decimal? and starts at 0, so it is non-null on a new instance.
        /// </summary>
        decimal? _promotionprice = 0;
        /// <summary>
	    /// promotionprice
	    /// </summary>		
	    public decimal? promotionprice 
        {
            get { return this._promotionprice; }
            set
            {
                this._promotionprice = value;
                this.RaisePropertyChanged("promotionprice");
            }
        }
        /// <summary>
        /// promotionbegintime and promotionendtime accept null or any DateTime; no setter checks
        /// that the begin time comes before the end time.
        /// </summary>
        DateTime? _promotionbegintime;
        /// <summary>
	    /// promotionbegintime
	    /// </summary>		
	    public DateTime? promotionbegintime 
        {
            get { return this._promotionbegintime; }
            set
            {
                this._promotionbegintime = value;
                this.RaisePropertyChanged("promotionbegintime");
            }
        }
        DateTime? _promotionendtime;
        /// <summary>
	    /// promotionendtime
	    /// </summary>		
	    public DateTime? promotionendtime 
        {
            get { return this._promotionendtime; }
            set
            {
                this._promotionendtime = value;
                this.RaisePropertyChanged("promotionendtime");
            }
        }
        /// <summary>
        /// labelflag is int? and starts at 0.
        /// </summary>
        int? _labelflag = 0;
        /// <summary>
	    /// labelflag
	    /// </summary>		
	    public int? labelflag 
        {
            get { return this._labelflag; }
            set
            {
                this._labelflag = value;
                this.RaisePropertyChanged("labelflag");
            }
        }
        /// <summary>
        /// Non-nullable int that the constructor does not set; it is a separate field from the int?
        /// promotionflag.
        /// </summary>
        int _itempromotionflag = 0;
        /// <summary>
	    /// itempromotionflag
	    /// </summary>		
	    public int itempromotionflag 
        {
            get { return this._itempromotionflag; }
            set
            {
                this._itempromotionflag = value;
                this.RaisePropertyChanged("itempromotionflag");
            }
        }
        /// <summary>
        /// Backing field for sendstatusinfo; the getter below does not read it.
        /// </summary>
        string _sendstatusinfo = "";
        /// <summary>
	    /// sendstatus
	    /// </summary>		
	    public string sendstatusinfo 
        {
            // Computed on each read from sendstatus, so the text always matches the current
            // numeric status.
            get
            {
                // Maps each value to a label. For example, sendstatus 1 returns 已审批 and -1 returns
                // 已撤销.
                switch (this.sendstatus)
                {
                    case 0:
                        return "待审批";
                    case 1:
                        return "已审批";
                    case -1:
                        return "已撤销";
                    // Any value outside 0, 1 and -1, such as 2 or -5, falls through to this label.
                    default:
                        return "通讯中";
                }
            }
            set 
            { 
                this._sendstatusinfo = value;
                this.RaisePropertyChanged("sendstatus");
            }
        }
        string _updaterecinfo = "";
        /// <summary>
	    /// updaterecinfo
	    /// </summary>		
	    public string updaterecinfo 
        {
            get { return this._updaterecinfo; }
            set
            {
                this._updaterecinfo = value;
                this.RaisePropertyChanged("updaterecinfo");
            }
        }
        /// <summary>
        /// Starts at 0 and is not set by the constructor, so a new instance's sendstatusinfo
        /// returns 待审批.
        /// </summary>
        int _sendstatus = 0;
        /// <summary>
	    /// sendstatus
	    /// </summary>		
	    public int sendstatus 
        {
            get { return this._sendstatus; }
            set
            {
                // The field is stored first, so a listener that reads sendstatusinfo during either
                // call sees the text for the new value.
                this._sendstatus = value;
                this.RaisePropertyChanged("sendstatus");
                // Reporting sendstatusinfo here is the only way listeners learn that the computed
                // text changed, because that text has no setter path of its own tied to
                // sendstatus.
                this.RaisePropertyChanged("sendstatusinfo");
            }
        }
        /// <summary>
        /// operatetime is null until the constructor assigns default(DateTime) through the setter.
        /// </summary>
        DateTime? _operatetime;
        /// <summary>
	    /// operatetime
	    /// </summary>		
	    public DateTime? operatetime 
        {
            get { return this._operatetime; }
            set
            {
                this._operatetime = value;
                this.RaisePropertyChanged("operatetime");
            }
        }
        /// <summary>
        /// mpbillid starts empty.
        /// </summary>
        string _mpbillid = "";
        /// <summary>
	    /// mpbillid
	    /// </summary>		
	    public string mpbillid 
        {
            get { return this._mpbillid; }
            set
            {
                this._mpbillid = value;
                this.RaisePropertyChanged("mpbillid");
            }
        }
        /// <summary>
        /// decimal? kept apart from stock; it starts at 0 from both the initializer and the
        /// constructor.
        /// </summary>
        decimal? _stockqty = 0;
        /// <summary>
	    /// stockqty
	    /// </summary>		
	    public decimal? stockqty 
        {
            get { return this._stockqty; }
            set
            {
                this._stockqty = value;
                this.RaisePropertyChanged("stockqty");
            }
        }
    }
}
