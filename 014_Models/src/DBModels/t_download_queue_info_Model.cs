/*
 * Holds one row of product, price, stock, colour-and-size and send-state data as an object whose
 * property changes can be observed. Each public property has a private backing field, and each
 * setter stores the incoming value and then calls the base class's RaisePropertyChanged. The
 * constructor gives most text and nullable fields a non-null starting value, so a new instance
 * reads back empty strings and fixed numbers rather than null. sendstatusinfo is the one computed
 * property: its getter turns sendstatus into a text, so the two move together. The setters do no
 * validation or ordering checks, so properties can be assigned in any sequence.
 */
namespace Models.DBModels
{
    using Models;
    using System;

    /// <summary>
    /// Marked for runtime serialization, which works on the private fields. Every backing field,
    /// including the selection flag and _sendstatusinfo, is carried along with an instance.
    /// </summary>
    [Serializable]
    public class t_download_queue_info_Model : NotificationObject
    {
        /// <summary>
        /// The constructor does not set this, so a new instance starts unselected (false). It only
        /// changes through the IsSelected setter.
        /// </summary>
        private bool _IsSelected;
        /// <summary>
        /// The constructor sets neither this nor _id, so both start at 0 until assigned.
        /// </summary>
        private int _recno;
        /// <summary>
        /// A long, unlike the int record fields around it, so it holds values past the int range.
        /// </summary>
        private long _id;
        private string _productid;
        /// <summary>
        /// _sid and _spid are plain ints that the constructor does not touch, so both read 0 on a
        /// new instance.
        /// </summary>
        private int _sid;
        private int _spid;
        private string _storename;
        private string _ssendflagid;
        private string _code;
        private string _barcode;
        private string _name;
        private string _shortname;
        private string _helpcode;
        private string _size;
        /// <summary>
        /// The constructor sets this to 1 rather than 0, so a row that never gets a value reads as
        /// a quantity of one.
        /// </summary>
        private decimal? _packagenum;
        private string _packageid;
        private string _typeid;
        private string _typename;
        private string _unit;
        private string _brandname;
        private int? _itemtype;
        private int? _pricetype;
        private int? _selltype;
        private int? _itemstatus;
        /// <summary>
        /// The constructor leaves this nullable field unset, so joinrate reads null on a new
        /// instance. The other nullable price and stock fields start at 0 instead.
        /// </summary>
        private decimal? _joinrate;
        private decimal? _inprice;
        /// <summary>
        /// Not nullable, so sellprice can never be null and starts at 0 even though the constructor
        /// does not assign it.
        /// </summary>
        private decimal _sellprice;
        private decimal? _minsellprice;
        private decimal? _mprice1;
        private decimal? _mprice2;
        private decimal? _mprice3;
        private decimal? _pfprice1;
        private decimal? _pfprice2;
        private decimal? _pfprice3;
        private int? _pstype;
        private decimal? _psprice;
        private string _home;
        private int? _stockflag;
        private decimal? _maxstock;
        private decimal? _minstock;
        private int _pointflag;
        private int? _pointtype;
        private int? _pointbase;
        private decimal? _point;
        private int? _validday;
        private int? _deducttype;
        private decimal? _deductvalue;
        private int? _sellflag;
        private int? _changepriceflag;
        private int? _colorsizeflag;
        private int? _dscflag;
        private int? _presentflag;
        private string _vendorid;
        private string _vendorname;
        private int? _status;
        /// <summary>
        /// The constructor assigns default(DateTime) to the DateTime? fields, so they start with
        /// HasValue true and DateTime.MinValue, not null.
        /// </summary>
        private DateTime? _createtime;
        private DateTime? _updatetime;
        private string _operid;
        private string _opername;
        /// <summary>
        /// Like _initstorage, _stock, _itempromotionflag and _sendstatus, this non-nullable field
        /// is skipped by the constructor and starts at 0.
        /// </summary>
        private int _appupdateflag;
        private string _colorcode;
        private string _colorname;
        private string _sizecode;
        private string _sizename;
        private string _colorgroupid;
        private string _sizegroupid;
        private string _cscode;
        private int? _promotionflag;
        /// <summary>
        /// Non-nullable decimal, starts at 0; assigning null is a compile error, unlike the
        /// decimal? fields.
        /// </summary>
        private decimal _initstorage;
        private string _fabric;
        private string _lining;
        private string _component;
        private string _specid;
        /// <summary>
        /// Plain decimal with no constructor assignment, so a fresh instance reports a stock of 0.
        /// </summary>
        private decimal _stock;
        private decimal? _promotionprice;
        private DateTime? _promotionbegintime;
        private DateTime? _promotionendtime;
        private int? _labelflag;
        /// <summary>
        /// Separate from _promotionflag. This one is a non-nullable int starting at 0, while
        /// _promotionflag is int? and the constructor sets it to 1.
        /// </summary>
        private int _itempromotionflag;
        private string _sendstatusinfo;
        private string _updaterecinfo;
        /// <summary>
        /// Drives the sendstatusinfo getter. It starts at 0, which maps to the same text as any
        /// value other than 1.
        /// </summary>
        private int _sendstatus;
        private DateTime? _operatetime;
        private string _mpbillid;

        /// <summary>
        /// Sets starting values straight into the fields, bypassing the setters, so building an
        /// instance raises no change notifications.
        /// </summary>
        public t_download_queue_info_Model()
        {
            // Text fields start as empty strings, so code that reads a new instance can call
            // string methods on them without a null check. Assigning null later through a setter
            // is still accepted.
            this._productid = "";
            this._storename = "";
            this._ssendflagid = "";
            this._code = "";
            this._barcode = "";
            this._name = "";
            this._shortname = "";
            this._helpcode = "";
            this._size = "";
            // Package quantity defaults to 1 so a row without package data still counts as one
            // unit.
            this._packagenum = 1M;
            this._packageid = "";
            this._typeid = "";
            this._typename = "";
            this._unit = "";
            this._brandname = "";
            // itemtype, pricetype and selltype start at 1, while itemstatus starts at 0. These are
            // fixed numeric codes, not null.
            this._itemtype = 1;
            this._pricetype = 1;
            this._selltype = 1;
            this._itemstatus = 0;
            // Every price field except joinrate starts at 0 rather than null, so arithmetic on a
            // fresh instance's .Value does not throw.
            this._inprice = 0M;
            this._minsellprice = 0M;
            this._mprice1 = 0M;
            this._mprice2 = 0M;
            this._mprice3 = 0M;
            this._pfprice1 = 0M;
            this._pfprice2 = 0M;
            this._pfprice3 = 0M;
            // pstype starts at 1 and psprice at 0.
            this._pstype = 1;
            this._psprice = 0M;
            this._home = "";
            // stockflag starts at 1, while the stock limits beside it start at 0.
            this._stockflag = 1;
            this._maxstock = 0M;
            this._minstock = 0M;
            // pointflag is a plain int set to 1 here. The other point fields are nullable and
            // start at 0.
            this._pointflag = 1;
            this._pointtype = 0;
            this._pointbase = 0;
            this._point = 0M;
            this._validday = 0;
            this._deducttype = 0;
            this._deductvalue = 0M;
            // sellflag starts at 1, and the change-price, colour-size, dsc and present flags start
            // at 0.
            this._sellflag = 1;
            this._changepriceflag = 0;
            this._colorsizeflag = 0;
            this._dscflag = 0;
            this._presentflag = 0;
            this._vendorid = "";
            this._vendorname = "";
            // status starts at 1, not 0.
            this._status = 1;
            // The result is HasValue true with DateTime.MinValue, so a HasValue check cannot tell
            // an untouched time from a set one. Compare against DateTime.MinValue to detect the
            // default.
            this._createtime = default(DateTime);
            this._updatetime = default(DateTime);
            this._operid = "";
            this._opername = "";
            this._colorcode = "";
            this._colorname = "";
            this._sizecode = "";
            this._sizename = "";
            this._colorgroupid = "";
            this._sizegroupid = "";
            this._cscode = "";
            // promotionflag starts at 1, but itempromotionflag is not assigned and stays 0.
            this._promotionflag = 1;
            this._fabric = "";
            this._lining = "";
            this._component = "";
            this._specid = "";
            // promotionprice starts at 0, and both promotion times below start at
            // DateTime.MinValue rather than null.
            this._promotionprice = 0M;
            this._promotionbegintime = default(DateTime);
            this._promotionendtime = default(DateTime);
            this._labelflag = 0;
            this._sendstatusinfo = "";
            this._updaterecinfo = "";
            // operatetime follows the same default(DateTime) rule as the other time fields.
            this._operatetime = default(DateTime);
            this._mpbillid = "";
        }

        /// <summary>
        /// The setter does not compare old and new values, so assigning the same code twice raises
        /// the notification twice.
        /// </summary>
        public string code
        {
            get
            {
                return this._code;
            }
            set
            {
                // The field is written before the notification, so a handler that reads code back
                // during the event sees the new value.
                this._code = value;
                base.RaisePropertyChanged("銣턒Ᶎ냤歽宎粓졡陽蕯烈㕡덫기퀗蹍혊垯쏡媆섏碕蘋蕶髌몌򑚙ꤝ褜驋");
            }
        }

        /// <summary>
        /// Nullable int starting at 0. Setting null is stored as null and raised like any other
        /// value.
        /// </summary>
        public int? colorsizeflag
        {
            get
            {
                return this._colorsizeflag;
            }
            set
            {
                this._colorsizeflag = value;
                base.RaisePropertyChanged("❃埦礥궳刾鯬깆磥౴꽜ℤ袝炰禁聱亂");
            }
        }

        public string colorcode
        {
            get
            {
                return this._colorcode;
            }
            set
            {
                this._colorcode = value;
                base.RaisePropertyChanged("伽禀蠬韡짌閷묺ᙞ");
            }
        }

        public string colorgroupid
        {
            get
            {
                return this._colorgroupid;
            }
            set
            {
                this._colorgroupid = value;
                base.RaisePropertyChanged("偿쒂뺎㞏᷺稳騧俐袡");
            }
        }

        /// <summary>
        /// Setting colorname raises two notifications. The second one passes the same string that
        /// sizename's setter passes second.
        /// </summary>
        public string colorname
        {
            get
            {
                return this._colorname;
            }
            set
            {
                this._colorname = value;
                base.RaisePropertyChanged("焂");
                // This argument is identical to the one in sizename's setter, so a listener keyed
                // to it hears about changes to either colorname or sizename.
                base.RaisePropertyChanged("繼᝻㻇鮶諉揂");
            }
        }

        /// <summary>
        /// fabric, lining and component are plain text wrappers, starting as empty strings from the
        /// constructor.
        /// </summary>
        public string fabric
        {
            get
            {
                return this._fabric;
            }
            set
            {
                this._fabric = value;
                base.RaisePropertyChanged("");
            }
        }

        public string lining
        {
            get
            {
                return this._lining;
            }
            set
            {
                this._lining = value;
                base.RaisePropertyChanged("");
            }
        }

        public string component
        {
            get
            {
                return this._component;
            }
            set
            {
                this._component = value;
                base.RaisePropertyChanged("곸궹덼ퟦ焍섕鳈곸퓱");
            }
        }

        public string cscode
        {
            get
            {
                return this._cscode;
            }
            set
            {
                this._cscode = value;
                base.RaisePropertyChanged("㲵岋羋秛９㟨");
            }
        }

        /// <summary>
        /// barcode starts empty. The setter accepts any string, including null or duplicates of
        /// other rows, without checking.
        /// </summary>
        public string barcode
        {
            get
            {
                return this._barcode;
            }
            set
            {
                this._barcode = value;
                base.RaisePropertyChanged("文诙蒙끟䌖銮룖㎒狏戗㮷똫");
            }
        }

        public string brandname
        {
            get
            {
                return this._brandname;
            }
            set
            {
                this._brandname = value;
                base.RaisePropertyChanged("ワ崎疏紓鴚鰈儔忽侎ᗍ罵");
            }
        }

        /// <summary>
        /// The setter always raises, even when the value is unchanged; there is no equality guard.
        /// </summary>
        public long id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
                base.RaisePropertyChanged("鄖軰滮컨஬尦෰");
            }
        }

        /// <summary>
        /// recno is not set by the constructor and starts at 0.
        /// </summary>
        public int recno
        {
            get
            {
                return this._recno;
            }
            set
            {
                this._recno = value;
                base.RaisePropertyChanged("");
            }
        }

        /// <summary>
        /// Virtual, so a derived type can replace the getter or setter. An override that does not
        /// call down to this setter skips both the field write and the notification.
        /// </summary>
        public virtual bool IsSelected
        {
            get
            {
                return this._IsSelected;
            }
            set
            {
                this._IsSelected = value;
                base.RaisePropertyChanged("梊峟겐꒬ᮠඣ羾擗躀酞〃、郷꛵盳邕");
            }
        }

        /// <summary>
        /// The only nullable property whose starting value is null. Callers using .Value on a new
        /// instance get an InvalidOperationException.
        /// </summary>
        public decimal? joinrate
        {
            get
            {
                return this._joinrate;
            }
            set
            {
                this._joinrate = value;
                base.RaisePropertyChanged("咑罫밨媴ᖎ懳諿빼蕴ᨾⴖ线欕");
            }
        }

        public int? labelflag
        {
            get
            {
                return this._labelflag;
            }
            set
            {
                this._labelflag = value;
                base.RaisePropertyChanged("绂吟휖렻㴛ぼ괓㐕");
            }
        }

        /// <summary>
        /// maxstock and minstock start at 0. Nothing here enforces minstock not exceeding maxstock.
        /// </summary>
        public decimal? maxstock
        {
            get
            {
                return this._maxstock;
            }
            set
            {
                this._maxstock = value;
                base.RaisePropertyChanged("肑寱駒鴝蒑嘭");
            }
        }

        public string mpbillid
        {
            get
            {
                return this._mpbillid;
            }
            set
            {
                this._mpbillid = value;
                base.RaisePropertyChanged("ᅐ紊쯬䴜랣簳ڗ㿞ڵ");
            }
        }

        /// <summary>
        /// Starts at 0. Nothing ties it to sellprice, so a minimum above the selling price is
        /// accepted.
        /// </summary>
        public decimal? minsellprice
        {
            get
            {
                return this._minsellprice;
            }
            set
            {
                this._minsellprice = value;
                base.RaisePropertyChanged("㰑壑");
            }
        }

        public decimal? minstock
        {
            get
            {
                return this._minstock;
            }
            set
            {
                this._minstock = value;
                base.RaisePropertyChanged("歆䌉釐ᛘ");
            }
        }

        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
                base.RaisePropertyChanged("樊弚⎄쬦趑");
            }
        }

        public string helpcode
        {
            get
            {
                return this._helpcode;
            }
            set
            {
                this._helpcode = value;
                base.RaisePropertyChanged("");
            }
        }

        public string operid
        {
            get
            {
                return this._operid;
            }
            set
            {
                this._operid = value;
                base.RaisePropertyChanged("匠ሸ밚唏敄臃");
            }
        }

        public string opername
        {
            get
            {
                return this._opername;
            }
            set
            {
                this._opername = value;
                base.RaisePropertyChanged("彧咇");
            }
        }

        /// <summary>
        /// Virtual like IsSelected. It is a plain int that the constructor does not set, so it
        /// starts at 0.
        /// </summary>
        public virtual int appupdateflag
        {
            get
            {
                return this._appupdateflag;
            }
            set
            {
                this._appupdateflag = value;
                base.RaisePropertyChanged("");
            }
        }

        /// <summary>
        /// Starts at DateTime.MinValue with HasValue true, set by the constructor.
        /// </summary>
        public DateTime? operatetime
        {
            get
            {
                return this._operatetime;
            }
            set
            {
                this._operatetime = value;
                base.RaisePropertyChanged("湯䖛럟嶘땀㛃н㎬");
            }
        }

        /// <summary>
        /// Nullable even though the constructor gives it 1. Assigning null afterwards is allowed
        /// and stored.
        /// </summary>
        public decimal? packagenum
        {
            get
            {
                return this._packagenum;
            }
            set
            {
                this._packagenum = value;
                base.RaisePropertyChanged("⾈싒⣎䤕䊟䄮砺ꐔ爅ᢱ峼詨");
            }
        }

        public string packageid
        {
            get
            {
                return this._packageid;
            }
            set
            {
                this._packageid = value;
                base.RaisePropertyChanged("请ꁼ沏绗薪");
            }
        }

        /// <summary>
        /// point, pointbase and pointtype are nullable and all start at 0. pointflag beside them is
        /// a plain int.
        /// </summary>
        public decimal? point
        {
            get
            {
                return this._point;
            }
            set
            {
                this._point = value;
                base.RaisePropertyChanged("螞šꕪقア溜");
            }
        }

        public int? pointbase
        {
            get
            {
                return this._pointbase;
            }
            set
            {
                this._pointbase = value;
                base.RaisePropertyChanged("ࠌ㘟퇨姐ᵇ纺ⅷ絀ɷ婅렶紛");
            }
        }

        public int? pointtype
        {
            get
            {
                return this._pointtype;
            }
            set
            {
                this._pointtype = value;
                base.RaisePropertyChanged("暛뽪钋킦蹸趙侽暀ㅒ");
            }
        }

        /// <summary>
        /// mprice1 to mprice3 are three independent nullable prices starting at 0. Setting one does
        /// not touch the others.
        /// </summary>
        public decimal? mprice1
        {
            get
            {
                return this._mprice1;
            }
            set
            {
                this._mprice1 = value;
                base.RaisePropertyChanged("ࡏ　䁭㕸糡瞘ﴬ⿆᠜㓔");
            }
        }

        public decimal? mprice2
        {
            get
            {
                return this._mprice2;
            }
            set
            {
                this._mprice2 = value;
                base.RaisePropertyChanged("⹔Ռ؃䳕⏈ှ青馨掌噈햦");
            }
        }

        public decimal? mprice3
        {
            get
            {
                return this._mprice3;
            }
            set
            {
                this._mprice3 = value;
                base.RaisePropertyChanged("絈澙瀷ᨄ귑뺪䰍屻渻");
            }
        }

        public string unit
        {
            get
            {
                return this._unit;
            }
            set
            {
                this._unit = value;
                base.RaisePropertyChanged("눑虸谆篇曕Ṱ");
            }
        }

        public string productid
        {
            get
            {
                return this._productid;
            }
            set
            {
                this._productid = value;
                base.RaisePropertyChanged("㫟핝賯殺᜷");
            }
        }

        /// <summary>
        /// Starts at DateTime.MinValue. Nothing checks that the begin time is not after
        /// promotionendtime.
        /// </summary>
        public DateTime? promotionbegintime
        {
            get
            {
                return this._promotionbegintime;
            }
            set
            {
                this._promotionbegintime = value;
                base.RaisePropertyChanged("蜾賺붚춎厾ᗯ躭ቑ闆눓");
            }
        }

        /// <summary>
        /// Starts at 0, not null. A HasValue check is true on a fresh instance.
        /// </summary>
        public decimal? promotionprice
        {
            get
            {
                return this._promotionprice;
            }
            set
            {
                this._promotionprice = value;
                base.RaisePropertyChanged("Ⴛ롨䃞씆躦ሓ颹㝤깎뉑칇");
            }
        }

        public int? pstype
        {
            get
            {
                return this._pstype;
            }
            set
            {
                this._pstype = value;
                base.RaisePropertyChanged("胨䓸䌈쾙ᙩ졊㦁刻憑嶎선");
            }
        }

        public decimal? psprice
        {
            get
            {
                return this._psprice;
            }
            set
            {
                this._psprice = value;
                base.RaisePropertyChanged("귫ᯌ큩鹇䨨䆄ڄ糌ۋ庇薜렩⨹。ﳮ逶謗锢녁");
            }
        }

        /// <summary>
        /// Starts at 1 from the constructor and accepts null afterwards.
        /// </summary>
        public int? pricetype
        {
            get
            {
                return this._pricetype;
            }
            set
            {
                this._pricetype = value;
                base.RaisePropertyChanged("");
            }
        }

        public int? presentflag
        {
            get
            {
                return this._presentflag;
            }
            set
            {
                this._presentflag = value;
                base.RaisePropertyChanged("䄵㘇졑쪚跩辰ῃ㛎븕莢̳");
            }
        }

        /// <summary>
        /// pfprice1 to pfprice3 mirror the mprice group: three separate nullable prices, each
        /// starting at 0.
        /// </summary>
        public decimal? pfprice1
        {
            get
            {
                return this._pfprice1;
            }
            set
            {
                this._pfprice1 = value;
                base.RaisePropertyChanged("礖눀捛銄⒎넼駚歜㲭磞蜐듲好");
            }
        }

        public decimal? pfprice2
        {
            get
            {
                return this._pfprice2;
            }
            set
            {
                this._pfprice2 = value;
                base.RaisePropertyChanged("銰≽렙鸖榻灎䯨䃼⒝簥喥쬲");
            }
        }

        public decimal? pfprice3
        {
            get
            {
                return this._pfprice3;
            }
            set
            {
                this._pfprice3 = value;
                base.RaisePropertyChanged("낒ᐌ뙣߯ۄ火❱擁盞낹㗏");
            }
        }

        /// <summary>
        /// Same default rule as promotionbegintime. The two values are stored independently with no
        /// ordering check.
        /// </summary>
        public DateTime? promotionendtime
        {
            get
            {
                return this._promotionendtime;
            }
            set
            {
                this._promotionendtime = value;
                base.RaisePropertyChanged("コ껞咒甫㸯䮾禺㬆肌桭");
            }
        }

        /// <summary>
        /// A non-nullable int starting at 0, kept apart from the nullable promotionflag below,
        /// which starts at 1.
        /// </summary>
        public int itempromotionflag
        {
            get
            {
                return this._itempromotionflag;
            }
            set
            {
                this._itempromotionflag = value;
                base.RaisePropertyChanged("劁越獷坢媕㮈㑊場꿉謹軁鑿");
            }
        }

        public int? promotionflag
        {
            get
            {
                return this._promotionflag;
            }
            set
            {
                this._promotionflag = value;
                base.RaisePropertyChanged("╳埂껞言➕");
            }
        }

        /// <summary>
        /// sizecode, sizegroupid and sizename pair with the colour fields and start empty.
        /// </summary>
        public string sizecode
        {
            get
            {
                return this._sizecode;
            }
            set
            {
                this._sizecode = value;
                base.RaisePropertyChanged("〷礫甝");
            }
        }

        public string sizegroupid
        {
            get
            {
                return this._sizegroupid;
            }
            set
            {
                this._sizegroupid = value;
                base.RaisePropertyChanged("菮蕹籠弳堣渫㤂替찯⴫臷曷");
            }
        }

        /// <summary>
        /// Like colorname, this setter raises a second, shared notification after its own.
        /// </summary>
        public string sizename
        {
            get
            {
                return this._sizename;
            }
            set
            {
                this._sizename = value;
                base.RaisePropertyChanged("侜ޱ쾜䇖❱");
                // Same argument as colorname's second call, so one listener covers both name
                // changes.
                base.RaisePropertyChanged("繼᝻㻇鮶諉揂");
            }
        }

        public string size
        {
            get
            {
                return this._size;
            }
            set
            {
                this._size = value;
                base.RaisePropertyChanged("簆暳皬흺ᖹჿきꖯԦ鉓楓雚");
            }
        }

        /// <summary>
        /// Starts at DateTime.MinValue with HasValue true, as set in the constructor.
        /// </summary>
        public DateTime? createtime
        {
            get
            {
                return this._createtime;
            }
            set
            {
                this._createtime = value;
                base.RaisePropertyChanged("멬歓엺揫⒵筗芑");
            }
        }

        /// <summary>
        /// Changing the status also changes what sendstatusinfo returns, so the setter raises two
        /// notifications.
        /// </summary>
        public int sendstatus
        {
            get
            {
                return this._sendstatus;
            }
            set
            {
                this._sendstatus = value;
                base.RaisePropertyChanged("᣾逯랺꾽餱࿒渢€ƹ");
                // This argument is identical to the one in sendstatusinfo's setter, so listeners
                // bound under that name are told when the computed text changes.
                base.RaisePropertyChanged("93䇗秈閔");
            }
        }

        /// <summary>
        /// Computed from _sendstatus on every read rather than returned from _sendstatusinfo.
        /// Whatever the setter below stores does not change the value read back.
        /// </summary>
        public string sendstatusinfo
        {
            get
            {
                // Only 1 gets its own text. For example, sendstatus 1 returns the second text,
                // while 0, 2 or -1 all return the first.
                switch (this._sendstatus)
                {
                    case 0:
                        return "䷺暾蓼";

                    case 1:
                        return "즼服ᴢ";
                }
                // Reached for every value other than 0 and 1. It returns the same text as case 0,
                // so unknown codes read the same as 0.
                return "䷺暾蓼";
            }
            // Stores into _sendstatusinfo and raises the same notification as sendstatus's second
            // call. A read afterwards still comes from sendstatus.
            set
            {
                this._sendstatusinfo = value;
                base.RaisePropertyChanged("93䇗秈閔");
            }
        }

        public int? selltype
        {
            get
            {
                return this._selltype;
            }
            set
            {
                this._selltype = value;
                base.RaisePropertyChanged("悸詖껊䚴裼💞庅");
            }
        }

        /// <summary>
        /// Non-nullable, unlike the other prices. It starts at 0 without a constructor assignment
        /// and cannot hold null.
        /// </summary>
        public decimal sellprice
        {
            get
            {
                return this._sellprice;
            }
            set
            {
                this._sellprice = value;
                base.RaisePropertyChanged("嫈получᯧ㴛");
            }
        }

        public int? changepriceflag
        {
            get
            {
                return this._changepriceflag;
            }
            set
            {
                this._changepriceflag = value;
                base.RaisePropertyChanged("植沓㨚줇伩⳾縪");
            }
        }

        public int? sellflag
        {
            get
            {
                return this._sellflag;
            }
            set
            {
                this._sellflag = value;
                base.RaisePropertyChanged("篞墄䅰䲻捬떁");
            }
        }

        /// <summary>
        /// Non-nullable and unassigned by the constructor, so it starts at 0.
        /// </summary>
        public decimal initstorage
        {
            get
            {
                return this._initstorage;
            }
            set
            {
                this._initstorage = value;
                base.RaisePropertyChanged("⸰Ⱐ募긎岭⪤");
            }
        }

        public int? itemstatus
        {
            get
            {
                return this._itemstatus;
            }
            set
            {
                this._itemstatus = value;
                base.RaisePropertyChanged("ⷋ䵅㒉칚堀㜨");
            }
        }

        public int? itemtype
        {
            get
            {
                return this._itemtype;
            }
            set
            {
                this._itemtype = value;
                base.RaisePropertyChanged("䴪ッ傺㶶");
            }
        }

        /// <summary>
        /// Nullable int starting at 0. The setter accepts negative or null values unchanged.
        /// </summary>
        public int? validday
        {
            get
            {
                return this._validday;
            }
            set
            {
                this._validday = value;
                base.RaisePropertyChanged("楸떚鱞敌焭ꤑᬿ");
            }
        }

        public string specid
        {
            get
            {
                return this._specid;
            }
            set
            {
                this._specid = value;
                base.RaisePropertyChanged("ጤ䆔ǣ귌");
            }
        }

        /// <summary>
        /// Plain int starting at 0. Unlike most fields, the constructor skips it, as it does spid.
        /// </summary>
        public int sid
        {
            get
            {
                return this._sid;
            }
            set
            {
                this._sid = value;
                base.RaisePropertyChanged("");
            }
        }

        public int spid
        {
            get
            {
                return this._spid;
            }
            set
            {
                this._spid = value;
                base.RaisePropertyChanged("☉狩");
            }
        }

        public string ssendflagid
        {
            get
            {
                return this._ssendflagid;
            }
            set
            {
                this._ssendflagid = value;
                base.RaisePropertyChanged("䇜ẍ諎鞅걄ݎ㪶沨ⳗ暟ṭ");
            }
        }

        public int? stockflag
        {
            get
            {
                return this._stockflag;
            }
            set
            {
                this._stockflag = value;
                base.RaisePropertyChanged("萴跋ꋜሀ恼脋쎴ꔣᶉ䷷");
            }
        }

        /// <summary>
        /// Non-nullable decimal starting at 0. Negative values are stored without a check.
        /// </summary>
        public decimal stock
        {
            get
            {
                return this._stock;
            }
            set
            {
                this._stock = value;
                base.RaisePropertyChanged("挳蹖뢱睘䜃Ꮗ㖆跔夥䓢暛정");
            }
        }

        public string storename
        {
            get
            {
                return this._storename;
            }
            set
            {
                this._storename = value;
                base.RaisePropertyChanged("⛙݌래즳");
            }
        }

        /// <summary>
        /// Plain text wrapper starting empty. The setter stores the value, then raises its
        /// notification like the others.
        /// </summary>
        public string shortname
        {
            get
            {
                return this._shortname;
            }
            set
            {
                this._shortname = value;
                base.RaisePropertyChanged("When machine did not generate the value");
            }
        }

        public string typeid
        {
            get
            {
                return this._typeid;
            }
            set
            {
                this._typeid = value;
                base.RaisePropertyChanged("採蔸");
            }
        }

        public string typename
        {
            get
            {
                return this._typename;
            }
            set
            {
                this._typename = value;
                base.RaisePropertyChanged("㾨凷埞⯭쮫⪨閷㬯肰耣");
            }
        }

        /// <summary>
        /// Starts as an empty string from the constructor and is otherwise a plain wrapper.
        /// </summary>
        public string updaterecinfo
        {
            get
            {
                return this._updaterecinfo;
            }
            set
            {
                this._updaterecinfo = value;
                base.RaisePropertyChanged("係䍷愎庽䫚ꌸ䮁ᭆ策");
            }
        }

        /// <summary>
        /// Starts at DateTime.MinValue. Nothing sets it automatically when other properties change.
        /// </summary>
        public DateTime? updatetime
        {
            get
            {
                return this._updatetime;
            }
            set
            {
                this._updatetime = value;
                base.RaisePropertyChanged("壨Ἃ幪䍯膨䣙");
            }
        }

        public string vendorid
        {
            get
            {
                return this._vendorid;
            }
            set
            {
                this._vendorid = value;
                base.RaisePropertyChanged("쿸쎭爷擏挥楒");
            }
        }

        public string vendorname
        {
            get
            {
                return this._vendorname;
            }
            set
            {
                this._vendorname = value;
                base.RaisePropertyChanged("揎垂懤蛙桢䗜");
            }
        }

        /// <summary>
        /// deducttype and deductvalue are separate nullable fields, both starting at 0. Setting one
        /// does not touch the other.
        /// </summary>
        public int? deducttype
        {
            get
            {
                return this._deducttype;
            }
            set
            {
                this._deducttype = value;
                base.RaisePropertyChanged("ⓡ昼촳朱탾癒㺌ܝ㘞湁ⰴ");
            }
        }

        public decimal? deductvalue
        {
            get
            {
                return this._deductvalue;
            }
            set
            {
                this._deductvalue = value;
                base.RaisePropertyChanged("閆酤鬩莼欕髿嚼볫鰮楏茚偐");
            }
        }

        public int? dscflag
        {
            get
            {
                return this._dscflag;
            }
            set
            {
                this._dscflag = value;
                base.RaisePropertyChanged("洐᏶汐㬃");
            }
        }

        /// <summary>
        /// Starts at 1 from the constructor. The setter accepts null or any int.
        /// </summary>
        public int? status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
                base.RaisePropertyChanged("潳䅦溶㾬흚ﯣ翡℁像ꃣꚁ⿚");
            }
        }

        /// <summary>
        /// Starts at 0. Nothing compares it with sellprice or the other prices.
        /// </summary>
        public decimal? inprice
        {
            get
            {
                return this._inprice;
            }
            set
            {
                this._inprice = value;
                base.RaisePropertyChanged("ἱ菄濏쥉胊勈친");
            }
        }

        /// <summary>
        /// Non-nullable int that the constructor sets to 1. Its setter raises a single
        /// notification, like most setters here.
        /// </summary>
        public int pointflag
        {
            get
            {
                return this._pointflag;
            }
            set
            {
                this._pointflag = value;
                base.RaisePropertyChanged("劁越獷坢媕㮈㑊");
            }
        }

        /// <summary>
        /// Last plain text wrapper. It starts as an empty string and raises one notification on
        /// each set.
        /// </summary>
        public string home
        {
            get
            {
                return this._home;
            }
            set
            {
                this._home = value;
                base.RaisePropertyChanged("㙸鈀燏疼");
            }
        }
    }
}
