/*
 * Holds one product's master data for binding and display. Each settable property stores a private
 * field and then raises a change notification by name through the inherited RaisePropertyChanged.
 * Several display properties (showProductName, pricetypedesc, showsellprice, grossrate,
 * showpromotionprice, showselectcolorsize, showmprice1, showBarcode) recompute their text or
 * number from other fields on every read instead of caching it. Bindings re-read a derived value
 * only when some setter raises its name, so source setters such as name, size, sellprice and
 * mprice1 raise the dependent names too. Shared switches such as pricetype, DisplaySJPrice,
 * prodsrctype, saleDetailShowProductNameValue and paraShowBarColContent select which formula each
 * display getter uses.
 */
using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    /// <summary>
    /// Marked for runtime serialization, which works on the private fields. Any object placed in
    /// the List&lt;object&gt; fields below must itself be serializable for the whole product to
    /// serialize.
    /// </summary>
    [Serializable]
    public class t_bi_product_Model : NotificationObject
    {
        /// <summary>
        /// UI selection state, starting false. It is independent of the product data fields, and no
        /// derived getter in this class reads it.
        /// </summary>
        private bool _isSelected = false;
        /// <summary>
        /// 商品UI选中状态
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
                // The setter notifies on every assignment, even when the new value equals the old
                // one. Every other notifying setter in this class works the same way, so repeated
                // assignments cause repeated binding refreshes.
                this.RaisePropertyChanged("IsSelected");// UI更新状态字段
            }
        }

        /// <summary>
        /// Click state is kept apart from IsSelected; setting one neither changes nor notifies the
        /// other.
        /// </summary>
        private bool _IsClicked = false;
        /// <summary>
        /// 是否点击
        /// </summary>
        public virtual bool IsClicked
        {
            get
            {
                return _IsClicked;
            }
            set
            {
                _IsClicked = value;
                this.RaisePropertyChanged("IsClicked");// UI更新状态字段
            }
        }


        /// <summary>
        /// Starts as an empty string, so reading it before any import gives "" rather than null. A
        /// caller may still assign null, which is stored as is.
        /// </summary>
        private string _ImportErrInfo = "";
        /// <summary>
        /// 导入错误信息
        /// </summary>
        public virtual string ImportErrInfo
        {
            get
            {
                return _ImportErrInfo;
            }
            set
            {
                _ImportErrInfo = value;
                this.RaisePropertyChanged("ImportErrInfo");
            }
        }

        /// <summary>
        /// The three tile layout values start at 132, 111 and 12. They are only stored and
        /// notified; nothing in this class reads them or keeps them in proportion to each other.
        /// </summary>
        private int _ProductTpWidth = 132;
        /// <summary>
        /// 单个商品标签宽度
        /// </summary>
        public int ProductTpWidth
        {
            get
            {
                return _ProductTpWidth;
            }
            set
            {
                _ProductTpWidth = value;
                this.RaisePropertyChanged("ProductTpWidth");
            }
        }

        private int _ProductTpHeight = 111;
        /// <summary>
        /// 单个商品标签高度
        /// </summary>
        public int ProductTpHeight
        {
            get
            {
                return _ProductTpHeight;
            }
            set
            {
                _ProductTpHeight = value;
                this.RaisePropertyChanged("ProductTpHeight");
            }
        }

        private int _iProductFontSize = 12;
        /// <summary>
        /// 单个商品标签中商品名称的字体大小
        /// </summary>
        public int iProductFontSize
        {
            get
            {
                return _iProductFontSize;
            }
            set
            {
                _iProductFontSize = value;
                this.RaisePropertyChanged("iProductFontSize");
            }
        }

        /// <summary>
        /// Numeric record identifier, 0 until assigned. It is kept separate from the string
        /// productid, and nothing here links the two.
        /// </summary>
        private long _id;
        public long id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                this.RaisePropertyChanged("id");
            }
        }

        /// <summary>
        /// Most string fields in this class start as "", so a fresh product reads as empty text.
        /// Fields declared without an initializer, such as the selected color and size names or
        /// executetag, start as null instead.
        /// </summary>
        private  string  _productid="";
        /// <summary>
        /// 商品ID
        /// </summary>
        public string productid
        {
            get
            {
                return _productid;
            }
            set
            {
                _productid = value;
                this.RaisePropertyChanged("productid");
            }
        }

        /// <summary>
        /// A plain int, so it defaults to 0 and cannot hold a missing value, unlike the nullable
        /// flags further down.
        /// </summary>
        private int  _spid;
        /// <summary>
        /// 商户ID
        /// </summary>
        public int spid
        {
            get
            {
                return _spid;
            }
            set
            {
                _spid = value;
                this.RaisePropertyChanged("spid");
            }
        }

        private string _code="";
        /// <summary>
        /// 商品编码
        /// </summary>
        public string code
        {
            get
            {
                return _code;
            }
            set
            {
                _code = value;
                this.RaisePropertyChanged("code");
            }
        }

        private string _barcode="";
        /// <summary>
        /// 主条码
        /// </summary>
        public string barcode
        {
            get
            {
                return _barcode;
            }
            set
            {
                _barcode = value;
                this.RaisePropertyChanged("barcode");
            }
        }

        private string _name="";
        /// <summary>
        /// 商品名称
        /// </summary>
        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                // Also raises showProductName, because that getter reads name. Without this, a
                // bound display of the combined name would keep the old text.
                _name = value;
                this.RaisePropertyChanged("name");
                this.RaisePropertyChanged("showProductName");
            }
        }


        private string _showProductName;
        /// <summary>
        /// 显示的商品名称（和名称联动的）名称+规格
        /// </summary>
        public string showProductName
        {
            // Computed on each read from name, size and saleDetailShowProductNameValue rather than
            // returned from a field.
            get
            {
                string retStr = "";
                // The size suffix is used only when size and name both contain non-whitespace text
                // and saleDetailShowProductNameValue is exactly the string "1". Any other value,
                // including "", null or " 1", shows the plain name.
                if (!string.IsNullOrWhiteSpace(size) && !string.IsNullOrWhiteSpace(name) && saleDetailShowProductNameValue == "1")
                {
                    // Both parts are trimmed before joining. For example, name " Cola " and size
                    // "330ml" give "Cola(330ml".
                    retStr = name.Trim() + "(" + size.Trim();
                }
                else
                {
                    // Returns name as stored, untrimmed, and returns null if name was set to null.
                    retStr = name;
                }
                return retStr;
            }
            set
            {
                _showProductName = value;
                this.RaisePropertyChanged("showProductName");
            }
        }

        private string _shortname="";
        /// <summary>
        /// 商品简称
        /// </summary>
        public string shortname
        {
            get
            {
                return _shortname;
            }
            set
            {
                _shortname = value;
                this.RaisePropertyChanged("shortname");
            }
        }

        private  string  _helpcode="";
        /// <summary>
        /// 助记码
        /// </summary>
        public string helpcode
        {
            get
            {
                return _helpcode;
            }
            set
            {
                _helpcode = value;
                this.RaisePropertyChanged("helpcode");
            }
        }

        private string _size="";
        /// <summary>
        /// 规格
        /// </summary>
        public string size
        {
            get
            {
                return _size;
            }
            set
            {
                // Also raises showProductName, whose getter reads size, so the combined name
                // refreshes when only the size changes.
                _size = value;
                this.RaisePropertyChanged("size");
                this.RaisePropertyChanged("showProductName");
            }
        }

        /// <summary>
        /// Defaults to 1, not null; the nullable type still lets a caller assign null.
        /// </summary>
        private decimal? _packagenum=1;
        /// <summary>
        /// 包装量
        /// </summary>
        public decimal? packagenum
        {
            get
            {
                return _packagenum;
            }
            set
            {
                _packagenum = value;
                this.RaisePropertyChanged("packagenum");
            }
        }

        private string  _packageid="";
        /// <summary>
        /// 包装单位
        /// </summary>
        public string packageid
        {
            get
            {
                return _packageid;
            }
            set
            {
                _packageid = value;
                this.RaisePropertyChanged("packageid");
            }
        }

        private  string  _typeid="";
        /// <summary>
        /// 商品类别
        /// </summary>
        public string typeid
        {
            get
            {
                return _typeid;
            }
            set
            {
                _typeid = value;
                this.RaisePropertyChanged("typeid");
            }
        }

        private string _typename="";
        /// <summary>
        /// 商品类别名称
        /// </summary>
        public string typename
        {
            get
            {
                return _typename;
            }
            set
            {
                _typename = value;
                this.RaisePropertyChanged("typename");
            }
        }

        private  string  _unit="";
        /// <summary>
        /// 商品单位
        /// </summary>
        public string unit
        {
            get
            {
                return _unit;
            }
            set
            {
                // Non-null input is trimmed before it is stored, so " kg " becomes "kg". Null is
                // stored as null rather than turned into an empty string, and showsellprice checks
                // for blank before it trims again.
                if (value != null)
                {
                    _unit = value.Trim();
                }
                else
                {
                    _unit = value;
                }
                this.RaisePropertyChanged("unit");
            }
        }
        /// <summary>
        /// Stored and notified only; no getter in this class reads the brand name.
        /// </summary>
        private string _brandname = "";
        /// 品牌名称
        public string brandname
        {
            get
            {
                return _brandname;
            }
            set
            {
                _brandname = value;
                this.RaisePropertyChanged("brandname");
            }
        }
        /// <summary>
        /// Nullable flags such as this one start at 1 or 0 rather than null. Among them only
        /// pricetype drives the display getters.
        /// </summary>
        private int? _itemtype=1;
        /// <summary>
        /// 商品属性
        /// </summary>
        public int? itemtype
        {
            get
            {
                return _itemtype;
            }
            set
            {
                _itemtype = value;
                this.RaisePropertyChanged("itemtype");
                
            }
        }

        /// <summary>
        /// Drives pricetypedesc, the per-jin halving in showsellprice and showmprice1, and the
        /// switch in weightimageurl. The default 1 falls outside the 2, 4 and 6 that trigger the
        /// halving.
        /// </summary>
        private int? _pricetype=1;
        /// <summary>
        /// 价格类型
        /// </summary>
        public int? pricetype
        {
            get
            {
                return _pricetype;
            }
            set
            {
                _pricetype = value;
                // Besides its own name, the setter raises the names of dependent display
                // properties, so bound labels re-read the price type text.
                this.RaisePropertyChanged("pricetype");
                this.RaisePropertyChanged("showPrice");
                this.RaisePropertyChanged("pricetypedesc");

            }
        }

        private string _pricetypedesc="";
        /// <summary>
        /// 价格类型的文本值
        /// </summary>
        public string pricetypedesc
        {
            get
            {
                // Reads the pricetype field on every get. The values 2 through 7 each map to a
                // fixed label, while 1, null and any other number reach the default branch, whose
                // literal is returned exactly as written.
                switch(_pricetype)
                {
                    case 2:
                        return "秤重商品";
                    case 3:
                        return "计件商品";
                    case 4:
                        return "计数商品";
                    case 5:
                        return "套装商品";
                    case 6:
                        return "预包装食品";
                    case 7:
                        return "其他";
                    default:
                        return "计${0}件";
                }
            }
            set
            {
                _pricetypedesc = value;
                this.RaisePropertyChanged("pricetypedesc");
            }
        }

        private int? _selltype=1;
        /// <summary>
        /// 销售类型
        /// </summary>
        public int? selltype
        {
            get
            {
                return _selltype;
            }
            set
            {
                _selltype = value;
                this.RaisePropertyChanged("selltype");
            }
        }

        /// <summary>
        /// Defaults to 0, while several other status-like fields here, such as status, sellflag and
        /// stockflag, start at 1.
        /// </summary>
        private int? _itemstatus=0;
        /// <summary>
        /// 商品状态
        /// </summary>
        public int? itemstatus
        {
            get
            {
                return _itemstatus;
            }
            set
            {
                _itemstatus = value;
                this.RaisePropertyChanged("itemstatus");
            }
        }

        /// <summary>
        /// Starts null because it has no initializer, unlike the other nullable decimals in this
        /// block, which start at 0.
        /// </summary>
        private decimal? _joinrate;
        /// <summary>
        /// 折扣率
        /// </summary>
        public decimal? joinrate
        {
            get
            {
                return _joinrate;
            }
            set
            {
                _joinrate = value;
                this.RaisePropertyChanged("joinrate");
            }
        }

        /// <summary>
        /// 进货价
        /// </summary>
        private decimal? _inprice=0;
        /// <summary>
        /// Also raises grossrate, because that getter subtracts this value from sellprice. A null
        /// inprice makes grossrate read 0.
        /// </summary>
        public decimal? inprice
        {
            get
            {
                return _inprice;
            }
            set
            {
                _inprice = value;
                this.RaisePropertyChanged("inprice"); 
                this.RaisePropertyChanged("grossrate");
            }
        }

        /// <summary>
        /// Non-nullable with default 0, and grossrate reads 0 while it stays 0. Setting it
        /// refreshes grossrate and showsellprice, the two getters that read it.
        /// </summary>
        private decimal _sellprice;
        /// <summary>
        /// 零售价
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
                this.RaisePropertyChanged("sellprice");
                this.RaisePropertyChanged("grossrate");
                this.RaisePropertyChanged("showsellprice");

                    
            }
        }

        /// <summary>
        /// Stored and notified only; no price formatting getter in this class uses it.
        /// </summary>
        private decimal _sellpricespec;
        /// <summary>
        /// 零售价规格（计价单位）
        /// </summary>
        public decimal sellpricespec
        {
            get
            {
                return _sellpricespec;
            }
            set
            {
                _sellpricespec = value;
                this.RaisePropertyChanged("sellpricespec");
            }
        }

        private string _showsellprice="";
        /// <summary>
        /// 显示的零售价
        /// </summary>
        public string showsellprice
        {
            get
            {
                // Starts from sellprice and switches to billprice when prodsrctype is exactly "1".
                // Both return paths prepend the currency symbol.
                decimal dsell_price=this.sellprice;
                // 计件商品
                if ("1".Equals(this._prodsrctype))
                {
                    dsell_price = this.billprice;
                }

                // The halving branch needs DisplaySJPrice to be true and pricetype to be 2, 4 or
                // 6. A null pricetype fails all three comparisons and falls through to the plain
                // format.
                if (DisplaySJPrice && (this.pricetype == 2 || this.pricetype == 4 || this.pricetype == 6))//--如果是按称重 则需要换算
                {
                    // Example: price 12.5 with pricetype 2 gives 12.5 / 2 = 6.25 and returns
                    // "¥6.25/斤". This path ignores unit.
                    return "¥" + (dsell_price / 2).ToString("F2") + "/斤";
                }
                // F2 keeps two decimals and uses the current culture's decimal separator, so price
                // 12.5 becomes "¥12.50".
                string sretstring = "¥"+dsell_price.ToString("F2");
                // The unit suffix is added only when unit has non-whitespace text. With unit "kg"
                // the result is "¥12.50/kg"; with a null or blank unit it stays "¥12.50".
                if (!string.IsNullOrWhiteSpace(this.unit))
                {
                	sretstring = sretstring + "/"+_unit.Trim();
                }
                return sretstring;
            }
            set
            {
                _showsellprice = value;
                this.RaisePropertyChanged("showsellprice");
            }
        }

        /// <summary>
        /// minsellprice and the price, point-amount and stock-limit fields below start at 0 and are
        /// only stored and notified. Nothing in this class checks prices against this minimum or
        /// requires minstock to stay below maxstock.
        /// </summary>
        private decimal?  _minsellprice=0;
        /// <summary>
        /// 最低限价
        /// </summary>
        public decimal? minsellprice
        {
            get
            {
                return _minsellprice;
            }
            set
            {
                _minsellprice = value;
                this.RaisePropertyChanged("minsellprice");
            }
        }

        private decimal?  _mprice1=0;
        /// <summary>
        /// 价格1
        /// </summary>
        public decimal? mprice1
        {
            get
            {
                return _mprice1;
            }
            set
            {
                _mprice1 = value;
                this.RaisePropertyChanged("mprice1");
                // mprice1 also raises showmprice1, which formats it. mprice2 and mprice3 have no
                // display counterpart in this class.
                this.RaisePropertyChanged("showmprice1");

            }
        }

        private decimal?  _mprice2=0;
        /// <summary>
        /// 价格2
        /// </summary>
        public decimal? mprice2
        {
            get
            {
                return _mprice2;
            }
            set
            {
                _mprice2 = value;
                this.RaisePropertyChanged("mprice2");
            }
        }

        private decimal?  _mprice3=0;
        /// <summary>
        /// 价格3
        /// </summary>
        public decimal? mprice3
        {
            get
            {
                return _mprice3;
            }
            set
            {
                _mprice3 = value;
                this.RaisePropertyChanged("mprice3");
            }
        }

        /// <summary>
        /// The three point amounts are independent stored values; nothing here computes one from a
        /// price.
        /// </summary>
        private decimal?  _pfprice1=0;
        /// <summary>
        /// 积分金额1
        /// </summary>
        public decimal? pfprice1
        {
            get
            {
                return _pfprice1;
            }
            set
            {
                _pfprice1 = value;
                this.RaisePropertyChanged("pfprice1");
            }
        }

        private decimal?  _pfprice2=0;
        /// <summary>
        /// 积分金额2
        /// </summary>
        public decimal? pfprice2
        {
            get
            {
                return _pfprice2;
            }
            set
            {
                _pfprice2 = value;
                this.RaisePropertyChanged("pfprice2");
            }
        }

        private decimal?  _pfprice3=0;
        /// <summary>
        /// 积分金额3
        /// </summary>
        public decimal? pfprice3
        {
            get
            {
                return _pfprice3;
            }
            set
            {
                _pfprice3 = value;
                this.RaisePropertyChanged("pfprice3");
            }
        }

        /// <summary>
        /// pstype and the other point settings below are plain stored values; this class computes
        /// no points from them.
        /// </summary>
        private int?  _pstype=1;
        /// <summary>
        /// 积分标志
        /// </summary>
        public int? pstype
        {
            get
            {
                return _pstype;
            }
            set
            {
                _pstype = value;
                this.RaisePropertyChanged("pstype");
            }
        }

        private decimal?  _psprice=0;
        /// <summary>
        /// 送积分金额
        /// </summary>
        public decimal? psprice
        {
            get
            {
                return _psprice;
            }
            set
            {
                _psprice = value;
                this.RaisePropertyChanged("psprice");
            }
        }

        private string  _home="";
        /// <summary>
        /// 主料
        /// </summary>
        public string home
        {
            get
            {
                return _home;
            }
            set
            {
                _home = value;
                this.RaisePropertyChanged("home");
            }
        }

        /// <summary>
        /// Defaults to 1. Like maxstock and minstock, it is not consulted by stock or usablestock
        /// here.
        /// </summary>
        private int?  _stockflag=1;
        /// <summary>
        /// 库存标志
        /// </summary>
        public int? stockflag
        {
            get
            {
                return _stockflag;
            }
            set
            {
                _stockflag = value;
                this.RaisePropertyChanged("stockflag");
            }
        }

        private decimal?  _maxstock=0;
        /// <summary>
        /// 最高库存
        /// </summary>
        public decimal? maxstock
        {
            get
            {
                return _maxstock;
            }
            set
            {
                _maxstock = value;
                this.RaisePropertyChanged("maxstock");
            }
        }

        private decimal?  _minstock=0;
        /// <summary>
        /// 最低库存
        /// </summary>
        public decimal? minstock
        {
            get
            {
                return _minstock;
            }
            set
            {
                _minstock = value;
                this.RaisePropertyChanged("minstock");
            }
        }

        /// <summary>
        /// Unlike its neighbours, pointflag is a non-nullable int with default 1, so it cannot be
        /// null.
        /// </summary>
        private int  _pointflag=1;
        /// <summary>
        /// 积分修改标志
        /// </summary>
        public int pointflag
        {
            get
            {
                return _pointflag;
            }
            set
            {
                _pointflag = value;
                this.RaisePropertyChanged("pointflag");
            }
        }

        private int?  _pointtype=0;
        /// <summary>
        /// 积分类型
        /// </summary>
        public int? pointtype
        {
            get
            {
                return _pointtype;
            }
            set
            {
                _pointtype = value;
                this.RaisePropertyChanged("pointtype");
            }
        }

        private int?  _pointbase=0;
        /// <summary>
        ///  积分标准
        /// </summary>
        public int? pointbase
        {
            get
            {
                return _pointbase;
            }
            set
            {
                _pointbase = value;
                this.RaisePropertyChanged("pointbase");
            }
        }

        /// <summary>
        /// 单品积分值
        /// </summary>
        private decimal?  _point = 0;
        public decimal? point
        {
            get
            {
                return _point;
            }
            set
            {
                _point = value;
                this.RaisePropertyChanged("point");
            }
        }

        /// <summary>
        /// 有效期天数
        /// </summary>
        private int?  _validday=0;
        public int? validday
        {
            get
            {
                return _validday;
            }
            set
            {
                _validday = value;
                this.RaisePropertyChanged("validday");
            }
        }

        /// <summary>
        /// Kept separate from validday; nothing here copies validday into it, so code that compares
        /// old and new values must set both.
        /// </summary>
        private int?  _oldvalidday=0;
        public int? oldvalidday
        {
            get
            {
                return _oldvalidday;
            }
            set
            {
                _oldvalidday = value;
                this.RaisePropertyChanged("oldvalidday");
            }
        }

        private int?  _deducttype=0;
        /// <summary>
        /// 折扣类型
        /// </summary>
        public int? deducttype
        {
            get
            {
                return _deducttype;
            }
            set
            {
                _deducttype = value;
                this.RaisePropertyChanged("deducttype");
            }
        }

        private decimal?  _deductvalue=0;
        /// <summary>
        /// 折扣额
        /// </summary>
        public decimal? deductvalue
        {
            get
            {
                return _deductvalue;
            }
            set
            {
                _deductvalue = value;
                this.RaisePropertyChanged("deductvalue");
            }
        }

        /// <summary>
        /// sellflag defaults to 1, while changepriceflag, colorsizeflag, dscflag and presentflag
        /// below default to 0; none of them is read by any getter here.
        /// </summary>
        private int?  _sellflag=1;
        /// <summary>
        /// 商品销售标志
        /// </summary>
        public int? sellflag
        {
            get
            {
                return _sellflag;
            }
            set
            {
                _sellflag = value;
                this.RaisePropertyChanged("sellflag");
            }
        }

        private int?  _changepriceflag=0;
        /// <summary>
        /// 变价标志
        /// </summary>
        public int? changepriceflag
        {
            get
            {
                return _changepriceflag;
            }
            set
            {
                _changepriceflag = value;
                this.RaisePropertyChanged("changepriceflag");
            }
        }

        private int?  _colorsizeflag=0;
        /// <summary>
        /// 颜色尺码标志
        /// </summary>
        public int? colorsizeflag
        {
            get
            {
                return _colorsizeflag;
            }
            set
            {
                _colorsizeflag = value;
                this.RaisePropertyChanged("colorsizeflag");
            }
        }

        private int?  _dscflag=0;
        /// <summary>
        /// 分销标志
        /// </summary>
        public int? dscflag
        {
            get
            {
                return _dscflag;
            }
            set
            {
                _dscflag = value;
                this.RaisePropertyChanged("dscflag");
            }
        }

        private int?  _presentflag=0;
        /// <summary>
        /// 赠送标志
        /// </summary>
        public int? presentflag
        {
            get
            {
                return _presentflag;
            }
            set
            {
                _presentflag = value;
                this.RaisePropertyChanged("presentflag");
            }
        }

        private string  _vendorid="";
        /// <summary>
        /// 商品供应商编码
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
                this.RaisePropertyChanged("vendorid");
            }
        }

        private string _vendorname="";
        /// <summary>
        /// 供应商名称
        /// </summary>
        public string vendorname
        {
            get
            {
                return _vendorname;
            }
            set
            {
                _vendorname = value;
                this.RaisePropertyChanged("vendorname");
            }
        }

        private  string  _imageurl="";
        /// <summary>
        /// 图片路径
        /// </summary>
        public string imageurl
        {
            get
            {
                return _imageurl;
            }
            set
            {
                _imageurl = value;
                this.RaisePropertyChanged("imageurl");
            }
        }

        /// <summary>
        /// Defaults to 1 and is independent of itemstatus; setting one does not touch the other.
        /// </summary>
        private int?  _status=1;
        /// <summary>
        /// 状态
        /// </summary>
        public int? status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
                this.RaisePropertyChanged("status");
            }
        }

        /// <summary>
        /// default(DateTime) is a non-null value equal to DateTime.MinValue, so HasValue is true on
        /// a new product even though no time was recorded. updatetime starts the same way.
        /// </summary>
        private DateTime?  _createtime=default(DateTime);
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? createtime
        {
            get
            {
                return _createtime;
            }
            set
            {
                _createtime = value;
                this.RaisePropertyChanged("createtime");
            }
        }

        private DateTime?  _updatetime= default(DateTime);
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime? updatetime
        {
            get
            {
                return _updatetime;
            }
            set
            {
                _updatetime = value;
                this.RaisePropertyChanged("updatetime");
            }
        }

        /// <summary>
        /// operid and opername are stored separately; nothing here looks one up from the other.
        /// </summary>
        private string _operid="";
        /// <summary>
        /// 创建人ID
        /// </summary>
        public string operid
        {
            get
            {
                return _operid;
            }
            set
            {
                _operid = value;
                this.RaisePropertyChanged("operid");
            }
        }

        private string  _opername="";
        /// <summary>
        /// 操作员名称
        /// </summary>
        public string opername
        {
            get
            {
                return _opername;
            }
            set
            {
                _opername = value;
                this.RaisePropertyChanged("opername");
            }
        }

        /// <summary>
        /// Declared virtual, as are IsSelected, IsClicked, ImportErrInfo, the first three list
        /// properties, showselectcolorsize and showBarcode, so a subclass can override them.
        /// </summary>
        private int _appupdateflag;
        /// <summary>
        /// 本次更新标记
        /// </summary>
        public virtual int appupdateflag
        {
            get
            {
                return _appupdateflag;
            }
            set
            {
                _appupdateflag = value;
                this.RaisePropertyChanged("appupdateflag");
            }
        }


        /// <summary>
        /// The list properties start as empty lists, not null. The setter replaces the whole
        /// reference and notifies. Adding to or removing from the existing List raises nothing,
        /// because List&lt;T&gt; has no change events.
        /// </summary>
        private List<object> _sizedata=new List<object>();
        /// <summary>
        /// 规格列表
        /// </summary>
        public virtual List<object> sizedata
        {
            get
            {
                return _sizedata;
            }
            set
            {
                _sizedata = value;
                this.RaisePropertyChanged("sizedata");
            }
        }

        private List<object> _packpage=new List<object>();
        /// <summary>
        /// 包路径
        /// </summary>
        public virtual List<object> packpage
        {
            get
            {
                return _packpage;
            }
            set
            {
                _packpage = value;
                this.RaisePropertyChanged("packpage");
            }
        }

        private List<object> _codes=new List<object>();
        /// <summary>
        /// 条码
        /// </summary>
        public virtual List<object> codes
        {
            get
            {
                return _codes;
            }
            set
            {
                _codes = value;
                this.RaisePropertyChanged("codes");
            }
        }

        /// <summary>
        /// Color and size codes are stored next to their names, but the name setters do not update
        /// the codes or the reverse.
        /// </summary>
        private string  _colorcode="";
        /// <summary>
        /// 颜色编码
        /// </summary>
        public string colorcode
        {
            get
            {
                return _colorcode;
            }
            set
            {
                _colorcode = value;
                this.RaisePropertyChanged("colorcode");
            }
        }

        private string _colorname="";
        /// <summary>
        /// 颜色名称
        /// </summary>
        public string colorname
        {
            get
            {
                return _colorname;
            }
            set
            {
                _colorname = value;
                this.RaisePropertyChanged("colorname");
                this.RaisePropertyChanged("showcolorname");
            }
        }

        private string  _sizecode="";
        /// <summary>
        /// 尺码编码
        /// </summary>
        public string sizecode
        {
            get
            {
                return _sizecode;
            }
            set
            {
                _sizecode = value;
                this.RaisePropertyChanged("sizecode");
            }
        }

        private string _sizename="";
        /// <summary>
        /// 尺码名称
        /// </summary>
        public string sizename
        {
            get
            {
                return _sizename;
            }
            set
            {
                _sizename = value;
                this.RaisePropertyChanged("sizename");
                this.RaisePropertyChanged("showsizename");
            }
        }

        /// <summary>
        /// Group ids are stored without any check against colorlist or sizelist.
        /// </summary>
        private string _colorgroupid="";
        /// <summary>
        /// 颜色组ID
        /// </summary>
        public string colorgroupid
        {
            get
            {
                return _colorgroupid;
            }
            set
            {
                _colorgroupid = value;
                this.RaisePropertyChanged("colorgroupid");
            }
        }

        private string _sizegroupid="";
        /// <summary>
        /// 尺码组ID
        /// </summary>
        public string sizegroupid
        {
            get
            {
                return _sizegroupid;
            }
            set
            {
                _sizegroupid = value;
                this.RaisePropertyChanged("sizegroupid");
            }
        }

        /// <summary>
        /// colorsizelist, colorlist and sizelist are not virtual, unlike sizedata, packpage and
        /// codes above. They follow the same empty-list start and replace-and-notify setter.
        /// </summary>
        private List<object> _colorsizelist=new List<object>();
        /// <summary>
        /// 颜色尺码信息
        /// </summary>
        public List<object> colorsizelist
        {
            get
            {
                return _colorsizelist;
            }
            set
            {
                _colorsizelist = value;
                this.RaisePropertyChanged("colorsizelist");
            }
        }

        private List<object> _colorlist=new List<object>();
        /// <summary>
        /// 颜色信息
        /// </summary>
        public List<object> colorlist
        {
            get
            {
                return _colorlist;
            }
            set
            {
                _colorlist = value;
                this.RaisePropertyChanged("colorlist");
            }
        }

        private List<object> _sizelist=new List<object>();
        /// <summary>
        /// 尺码信息
        /// </summary>
        public List<object> sizelist
        {
            get
            {
                return _sizelist;
            }
            set
            {
                _sizelist = value;
                this.RaisePropertyChanged("sizelist");
            }
        }

        /// <summary>
        /// recolorsizelist, rebarcodelist and resizelist hold typed model objects, unlike the
        /// List&lt;object&gt; properties above. They also start as empty lists.
        /// </summary>
        private List<ProductColorSizeModel> _recolorsizelist=new List<ProductColorSizeModel>();
        /// <summary>
        /// 颜色尺码库存信息
        /// </summary>
        public List<ProductColorSizeModel> recolorsizelist
        {
            get
            {
                return _recolorsizelist;
            }
            set
            {
                _recolorsizelist = value;
                this.RaisePropertyChanged("recolorsizelist");
            }
        }

        private List<t_bi_product_barcode_Model> _rebarcodelist= new List<t_bi_product_barcode_Model>();
        /// <summary>
        /// 扩展条码信息
        /// </summary>
        public List<t_bi_product_barcode_Model> rebarcodelist
        {
            get
            {
                return _rebarcodelist;
            }
            set
            {
                _rebarcodelist = value;
                this.RaisePropertyChanged("rebarcodelist");
            }
        }

        private List<t_bi_product_size_Model> _resizelist=new List<t_bi_product_size_Model>();
        /// <summary>
        /// 关联尺码数据
        /// </summary>
        public List<t_bi_product_size_Model> resizelist
        {
            get
            {
                return _resizelist;
            }
            set
            {
                _resizelist = value;
                this.RaisePropertyChanged("resizelist");
            }
        }

        /// <summary>
        /// Stored and notified only, with "" as the empty value.
        /// </summary>
        private string _cscode="";
        /// <summary>
        /// 商品档口编码
        /// </summary>
        public string cscode
        {
            get
            {
                return _cscode;
            }
            set
            {
                _cscode = value;
                this.RaisePropertyChanged("cscode");
            }
        }
        /// <summary>
        /// Defaults to 1. showpromotionprice does not read this flag; it uses only the promotion
        /// price and the begin and end times.
        /// </summary>
        private int? _promotionflag=1;
        /// <summary>
        /// 促销标志
        /// </summary>
        public int? promotionflag
        {
            get
            {
                return _promotionflag;
            }
            set
            {
                _promotionflag = value;
                this.RaisePropertyChanged("promotionflag");
            }
        }

        private decimal _initstorage;
        /// <summary>
        /// 初始库存
        /// </summary>
        public decimal initstorage
        {
            get
            {
                return _initstorage;
            }
            set
            {
                _initstorage = value;
                this.RaisePropertyChanged("initstorage");
            }
        }

        /// <summary>
        /// fabric, lining and component are free-text fields that start as "" and are not combined
        /// into any display value here.
        /// </summary>
        private  string  _fabric="";
        /// <summary>
        /// 面料
        /// </summary>
        public string fabric
        {
            get
            {
                return _fabric;
            }
            set
            {
                _fabric = value;
                this.RaisePropertyChanged("fabric");
            }
        }

        private  string  _lining="";
        /// <summary>
        /// 里料
        /// </summary>
        public string lining
        {
            get
            {
                return _lining;
            }
            set
            {
                _lining = value;
                this.RaisePropertyChanged("lining");
            }
        }
        private  string  _component="";
        /// <summary>
        /// 辅料
        /// </summary>
        public string component
        {
            get
            {
                return _component;
            }
            set
            {
                _component = value;
                this.RaisePropertyChanged("component");
            }
        }

        private  string  _comment="";
        /// <summary>
        /// 备注信息
        /// </summary>
        public string comment
        {
            get
            {
                return _comment;
            }
            set
            {
                _comment = value;
                this.RaisePropertyChanged("comment");
            }
        }

        private string  _specid="";
        /// <summary>
        /// 规格编码
        /// </summary>
        public string specid
        {
            get
            {
                return _specid;
            }
            set
            {
                _specid = value;
                this.RaisePropertyChanged("specid");
            }
        }

        /// <summary>
        /// stock and strstock are independent. Setting the numeric stock does not update the text
        /// form, so a caller that shows strstock must set it separately.
        /// </summary>
        private decimal _stock;
        /// <summary>
        /// 库存
        /// </summary>
        public decimal stock
        {
            get
            {
                return _stock;
            }
            set
            {
                _stock = value;
                this.RaisePropertyChanged("stock");
            }
        }

        private string _strstock="";
        /// <summary>
        /// 库存
        /// </summary>
        public string strstock
        {
            get
            {
                return _strstock;
            }
            set
            {
                _strstock = value;
                this.RaisePropertyChanged("strstock");
            }
        }

        private  string  _baiduimgsign="";
        /// <summary>
        /// 百赣图片签名信息
        /// </summary>
        public string baiduimgsign
        {
            get
            {
                return _baiduimgsign;
            }
            set
            {
                _baiduimgsign = value;
                this.RaisePropertyChanged("baiduimgsign");
            }
        }

        /// <summary>
        /// The getter computes the margin percent from the fields on every read.
        /// </summary>
        private decimal _grossrate;
        /// <summary>
        /// 毛利率
        /// </summary>
        public decimal grossrate
        {
            get
            {
                decimal dret= 0;
                // A zero sellprice returns 0 instead of dividing by zero. A null inprice also
                // returns 0.
                if (this._sellprice != 0 && _inprice.HasValue)
                {
                    // Example: sellprice 10 and inprice 7.5 give (10 - 7.5) / 10 * 100 = 25.00.
                    // sellprice 3 and inprice 2 give 33.333..., rounded to 33.33. An inprice above
                    // sellprice gives a negative rate, so 12 against 10 gives -20.00. Math.Round
                    // uses banker's rounding by default, so a midpoint such as 12.345 becomes
                    // 12.34.
                    dret = Math.Round((this._sellprice - _inprice.Value) / this._sellprice * 100, 2);
                }
                return dret;
            }
            set
            {
                _grossrate = value;
                this.RaisePropertyChanged("grossrate");
            }
        }

        /// <summary>
        /// Text form kept apart from grossrate; nothing here formats grossrate into it.
        /// </summary>
        private string _grossrateText="";
        /// <summary>
        /// 毛利率显示文本
        /// </summary>
        public string grossrateText
        {
            get
            {
                return _grossrateText;
            }
            set
            {
                _grossrateText = value;
                this.RaisePropertyChanged("grossrateText");
            }
        }

        /// <summary>
        /// Starts at 0, which showpromotionprice treats as no promotion. Setting it raises
        /// showpromotionprice.
        /// </summary>
        private decimal? _promotionprice=0;
        /// <summary>
        /// 促销价
        /// </summary>
        public decimal? promotionprice
        {
            get
            {
                return _promotionprice;
            }
            set
            {
                _promotionprice = value;
                this.RaisePropertyChanged("promotionprice");
                this.RaisePropertyChanged("showpromotionprice");
            }
        }

        /// <summary>
        /// Starts at default(DateTime), not null. The setter raises a companion name ending in _int
        /// along with its own.
        /// </summary>
        private DateTime? _promotionbegintime=default(DateTime);
        /// <summary>
        /// 促销开始时间
        /// </summary>
        public DateTime? promotionbegintime
        {
            get
            {
                return _promotionbegintime;
            }
            set
            {
                _promotionbegintime = value;
                this.RaisePropertyChanged("promotionbegintime");
                this.RaisePropertyChanged("promotionbegintime_int");
            }
        }

        private DateTime?  _promotionendtime=default(DateTime);
        /// <summary>
        /// 促销结束时间
        /// </summary>
        public DateTime? promotionendtime
        {
            get {
                return _promotionendtime;
            }
            set {
                _promotionendtime = value;
                this.RaisePropertyChanged("promotionendtime");
                this.RaisePropertyChanged("promotionendtime_int");
            }
        }

        /// <summary>
        /// 显示促销价
        /// </summary>
        public decimal? showpromotionprice 
        {  
            get {
                // Returns the promotion price only when the price is non-null and non-zero and
                // both bounds are non-null. DateTime.Now is read once, so both comparisons use the
                // same instant.
                if (promotionprice != null && promotionprice != 0 && promotionbegintime != null && promotionendtime != null)
                {
                    DateTime dt = DateTime.Now;
                    // Both bounds are inclusive. With the default begin and end of
                    // DateTime.MinValue the current time is past the end, so a new product yields
                    // null even with a price set. Nothing raises showpromotionprice when the clock
                    // enters or leaves the window, so a bound view changes only when
                    // promotionprice is set again.
                    if (promotionbegintime <= dt && dt <= promotionendtime)
                    {
                        return promotionprice;
                    }
                }
                // Null, not 0, signals no active promotion, so callers must handle a null result.
                return null;
            }
        }

        private int? _labelflag=0;
        /// <summary>
        /// 电子秤标签标志
        /// </summary>
        public int? labelflag
        {
            get
            {
                return _labelflag;
            }
            set
            {
                _labelflag = value;
                this.RaisePropertyChanged("labelflag");
            }
        }

        private int? _cookflag=0;
        /// <summary>
        /// 烹饪标志
        /// </summary>
        public int? cookflag
        {
            get
            {
                return _cookflag;
            }
            set
            {
                _cookflag = value;
                this.RaisePropertyChanged("cookflag");
            }
        }

        /// <summary>
        /// productFontBlod below is a separate string, and nothing here derives it from memoflag.
        /// </summary>
        private int _memoflag;
        /// <summary>
        /// 是否加粗
        /// </summary>
        public int memoflag
        {
            get
            {
                return _memoflag;
            }
            set
            {
                _memoflag = value;
                this.RaisePropertyChanged("memoflag");
            }
        }

        private string  _productFontBlod="";
        /// <summary>
        /// 是否商品名称加粗
        /// </summary>
        public string productFontBlod
        {
            get
            {
                return _productFontBlod;
            }
            set
            {
                _productFontBlod = value;
                this.RaisePropertyChanged("productFontBlod");
            }
        }

        /// <summary>
        /// Not linked to promotionflag or to the promotion window; each is set on its own.
        /// </summary>
        private int _itempromotionflag;
        /// <summary>
        /// 是否活动商品
        /// </summary>
        public int itempromotionflag
        {
            get
            {
                return _itempromotionflag;
            }
            set
            {
                _itempromotionflag = value;
                this.RaisePropertyChanged("itempromotionflag");
            }
        }

        /// <summary>
        /// Stored and notified only, default 0.
        /// </summary>
        private decimal  _decoption1=0;
        /// <summary>
        /// 预留
        /// </summary>
        public decimal decoption1
        {
            get
            {
                return _decoption1;
            }
            set
            {
                _decoption1 = value;
                this.RaisePropertyChanged("decoption1");
            }
        }

        private string _oldcode="";
        /// <summary>
        /// 原商品编码
        /// </summary>
        public string oldcode
        {
            get
            {
                return _oldcode;
            }
            set
            {
                _oldcode = value;
                this.RaisePropertyChanged("oldcode");
            }
        }

        private string _textModeShowBarcode="";
        /// <summary>
        /// 是否显示编码 空不显示
        /// </summary>
        public string textModeShowBarcode
        {
            get
            {
                return _textModeShowBarcode;
            }
            set
            {
                _textModeShowBarcode = value;
                this.RaisePropertyChanged("textModeShowBarcode");
            }
        }
        /// <summary>
        /// 额外条码
        /// </summary>
        private string _barcodemore="";
        public string barcodemore
        {
            get
            {
                return _barcodemore;
            }
            set
            {
                _barcodemore = value;
                this.RaisePropertyChanged("barcodemore");
            }
        }
        /// <summary>
        /// 商品来源类别  0 正常   1 计件商品
        /// </summary>
        private string _prodsrctype="";
        /// <summary>
        /// showsellprice compares this field to "1" to switch to billprice, but this setter raises
        /// only prodsrctype.
        /// </summary>
        public string prodsrctype
        {
            get
            {
                return _prodsrctype;
            }
            set
            {
                _prodsrctype = value;
                this.RaisePropertyChanged("prodsrctype");
            }
        }

        /// <summary>
        /// udfcoldec1 and udfcoldec2 are stored separately; udfcoldec2 is not computed from
        /// udfcoldec1 and a unit price anywhere in this class.
        /// </summary>
        private decimal _udfcoldec1=0;
        /// <summary>
        /// 数量或者面积 主要用于 计件商品
        /// </summary>
        public decimal udfcoldec1
        {
            get
            {
                return _udfcoldec1;
            }
            set
            {
                _udfcoldec1 = value;
                this.RaisePropertyChanged("udfcoldec1");
            }
        }

        private decimal _udfcoldec2=0;
        /// <summary>
        /// 总价格 主要用于 计件商品
        /// </summary>
        public decimal udfcoldec2
        {
            get
            {
                return _udfcoldec2; 
            }
            set
            {
                _udfcoldec2 = value;
                this.RaisePropertyChanged("udfcoldec2");
            }
        }

        /// <summary>
        /// Integer flag with default 0 that no getter here reads.
        /// </summary>
        private int _udfcolflag1=0;
        public int udfcolflag1
        {
            get
            {
                return _udfcolflag1 ;
            }
            set
            {
                _udfcolflag1 = value ;
                this.RaisePropertyChanged("udfcolflag1");
            }
        }

        /// <summary>
        /// The selection fields have no initializer and start null. showselectcolorsize treats null
        /// and whitespace alike.
        /// </summary>
        private string  _selectcolorid;
        /// <summary>
        /// 选择的颜色
        /// </summary>
        public string selectcolorid
        {
            get
            {
                return _selectcolorid;
            }
            set
            {
                _selectcolorid = value;
                this.RaisePropertyChanged("selectcolorid");
            }
        }

        private string _selectcolorname;
        /// <summary>
        /// 选择的颜色
        /// </summary>
        public string selectcolorname
        {
            get
            {
                return _selectcolorname;
            }
            set
            {
                _selectcolorname = value;
                this.RaisePropertyChanged("selectcolorname");
                // The name setters raise showselectcolorsize, but the id setters do not, because
                // that getter reads only the names.
                this.RaisePropertyChanged("showselectcolorsize");
            }
        }

        private string  _selectsizeid;
        /// <summary>
        /// 选择的尺码
        /// </summary>
        public string selectsizeid
        {
            get
            {
                return _selectsizeid;
            }
            set
            {
                _selectsizeid = value;
                this.RaisePropertyChanged("selectsizeid");
            }
        }

        private string _selectsizename;
        /// <summary>
        /// 选择的尺码
        /// </summary>
        public string selectsizename
        {
            get
            {
                return _selectsizename;
            }
            set
            {
                _selectsizename = value;
                this.RaisePropertyChanged("selectsizename");
                this.RaisePropertyChanged("showselectcolorsize");
            }
        }


        /// <summary>
        /// 显示的颜色尺码
        /// </summary>
        public virtual string showselectcolorsize
        {
            get{
                // When both names are present the result is the color, then the fixed separator
                // literal, then the size. When only one is present, that name is returned alone
                // and untrimmed.
                if(!string.IsNullOrWhiteSpace(_selectcolorname) && !string.IsNullOrWhiteSpace(_selectsizename))
                {
                    return _selectcolorname + "${1}" + _selectsizename;
                }
                else if (!string.IsNullOrWhiteSpace(_selectcolorname))
                {
                    return _selectcolorname;
                }
                else if (!string.IsNullOrWhiteSpace(_selectsizename))
                {
                    return _selectsizename;
                }
                // Both names blank or null give an empty string, never null.
                return "";
            }
        }

        /// <summary>
        /// Not derived from the selection fields; callers set it themselves.
        /// </summary>
        private int _HasSelSpecFlag=0;
        /// <summary>
        /// 是否有颜色尺码标识
        /// </summary>
        public int HasSelSpecFlag
        {
            get
            {
                return _HasSelSpecFlag;
            }
            set
            {
                _HasSelSpecFlag = value;
                this.RaisePropertyChanged("HasSelSpecFlag");
            }
        }

        /// <summary>
        /// The scale code, barcode setting and weight unit are plain strings with no parsing or
        /// validation here.
        /// </summary>
        private string  _DigitalScaleBarCodeId="";
        /// <summary>
        /// 电子秤商品编码
        /// </summary>
        public string DigitalScaleBarCodeId
        {
            get
            {
                return _DigitalScaleBarCodeId;
            }
            set
            {
                _DigitalScaleBarCodeId = value;
                this.RaisePropertyChanged("DigitalScaleBarCodeId");
            }
        }

        private string _WeightAuto="";
        /// <summary>
        /// 电子秤条码拼条码参数
        /// </summary>
        public string WeightAuto
        {
            get
            {
                return _WeightAuto;
            }
            set
            {
                _WeightAuto = value;
                this.RaisePropertyChanged("WeightAuto");
            }
        }

        private string _DigitalScaleUnit="";
        /// <summary>
        /// 电子秤重量单位
        /// </summary>
        public string DigitalScaleUnit
        {
            get
            {
                return _DigitalScaleUnit;
            }
            set
            {
                _DigitalScaleUnit = value;
                this.RaisePropertyChanged("DigitalScaleUnit");
            }
        }

        /// <summary>
        /// Stored apart from stock and usablestock; setting it does not reduce either.
        /// </summary>
        private decimal _stockoutqty;
        /// <summary>
        /// 商品销售数量
        /// </summary>
        public decimal stockoutqty
        {
            get
            {
                return _stockoutqty;
            }
            set
            {
                _stockoutqty = value;
                this.RaisePropertyChanged("stockoutqty");
            }
        }

        private string  _weightimageurl="";
        /// <summary>
        /// 电子秤显示图片
        /// </summary>
        public string weightimageurl
        {
            get
            {
                // Every case, including a null pricetype, returns "", so the value read does not
                // depend on pricetype.
                switch(this.pricetype){
				    case 2:	//--称重商品
					    return "";
				    case 3:	//--计件商品
					    return "";
				    case 4:	//--普通商品
				    case 6:	//--预包装食品
					    return "";
                    default:
                        return "";
                }                
            }
            set
            {
                _weightimageurl = value;
                this.RaisePropertyChanged("weightimageurl");
            }
        }

        /// <summary>
        /// Int flag with default 0; no expiry logic here uses it together with validday.
        /// </summary>
        private int _snflag=0;
        /// <summary>
        /// 保质期管理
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
                this.RaisePropertyChanged("snflag");
            }
        }

        private string  _shelves="";
        /// <summary>
        /// 菜品货架类型
        /// </summary>
        public string shelves
        {
            get
            {
                return _shelves;
            }
            set
            {
                _shelves = value;
                this.RaisePropertyChanged("shelves");
            }
        }

        /// <summary>
        /// showProductName compares this to "1". Its setter does not raise showProductName, so a
        /// change shows only after name or size is set again.
        /// </summary>
        private string _saleDetailShowProductNameValue="";
        /// <summary>
        /// 销售详情列表------显示商品名称 后台对后台的
        /// </summary>
        public string saleDetailShowProductNameValue
        {
            get
            {
                return _saleDetailShowProductNameValue;
            }
            set
            {
                _saleDetailShowProductNameValue = value;
                this.RaisePropertyChanged("saleDetailShowProductNameValue");
            }
        }

        /// <summary>
        /// 1-执行标准
        /// </summary>
        private string  _executetag;
        public string executetag
        {
            get
            {
                return _executetag;
            }
            set
            {
                // executetag and the three standards fields below store without notifying, so a
                // view bound to them does not refresh when they change.
                _executetag = value;
            }
        }

        /// <summary>
        /// 2-安全标准
        /// </summary>
        private string _safetystandards;
        public string safetystandards
        {
            get
            {
                return _safetystandards;
            }
            set
            {
                _safetystandards = value;
            }
        }

        /// <summary>
        /// 3-水洗方式
        /// </summary>
        private string _washingmethod;
        public string washingmethod
        {
            get
            {
                return _washingmethod;
            }
            set
            {
                _washingmethod = value;
            }
        }

        /// <summary>
        /// 4-质量等级
        /// </summary>
        private string _qualitygrade;
        public string qualitygrade
        {
            get
            {
                return _qualitygrade;
            }
            set
            {
                _qualitygrade = value;
            }
        }

        /// <summary>
        /// Public field behind DisplaySJPrice. Writing it directly skips the notification that the
        /// property setter raises.
        /// </summary>
        public bool m_DisplaySJPrice = false;
        public bool DisplaySJPrice
        {
            get
            {
                return m_DisplaySJPrice;
            }
            set
            {
                m_DisplaySJPrice = value;
                // Raises only DisplaySJPrice. showsellprice and showmprice1 read this value, so
                // their bound text refreshes only on a later notification for those names.
                this.RaisePropertyChanged("DisplaySJPrice");
            }
        }

        /// <summary>
        /// The two AI flags are independent ints with default 0; setting one does not change the
        /// other.
        /// </summary>
        private int _AICorrectStudyFlag;
        public int AICorrectStudyFlag
        {
            get
            {
                return _AICorrectStudyFlag;
            }
            set
            {
                _AICorrectStudyFlag = value;
                this.RaisePropertyChanged("AICorrectStudyFlag");
            }
        }

        private int _AICorrectStudyDeleteFlag;
        public int AICorrectStudyDeleteFlag
        {
            get
            {
                return _AICorrectStudyDeleteFlag;
            }
            set
            {
                _AICorrectStudyDeleteFlag = value;
                this.RaisePropertyChanged("AICorrectStudyDeleteFlag");
            }
        }

        private int _offlinepriceflag;
        public int offlinepriceflag
        {
            get
            {
                return _offlinepriceflag;
            }
            set
            {
                _offlinepriceflag = value;
                this.RaisePropertyChanged("offlinepriceflag");
            }
        }

        /// <summary>
        /// leaveqty, stock and usablestock are separate stored numbers, and none is computed from
        /// the others here.
        /// </summary>
        private decimal _leaveqty;
        /// <summary>
        /// 可用库存  电厂版本增加
        /// </summary>
        public decimal leaveqty
        {
            get
            {
                return _leaveqty;
            }
            set
            {
                _leaveqty = value;
                this.RaisePropertyChanged("leaveqty");
            }
        }
        /// <summary>
        /// 添加商品单价  电厂专用
        /// </summary>
        private decimal _billprice;
        /// <summary>
        /// Replaces sellprice in showsellprice when prodsrctype is "1", yet its setter raises only
        /// billprice.
        /// </summary>
        public decimal billprice
        {
            get
            {
                return _billprice;
            }
            set
            {
                _billprice = value;
                this.RaisePropertyChanged("billprice");
            }
        }

        /// <summary>
        /// 计算价格单价  电厂专用
        /// </summary>
        private decimal _price;
        /// <summary>
        /// No display getter here reads price; showsellprice uses billprice instead of this field.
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
                this.RaisePropertyChanged("price");
            }
        }
        private string _showmprice1="";
        /// <summary>
        /// 显示的价格1
        /// </summary>
        public string showmprice1
        {
            get
            {
                // Null and 0 both give an empty string, so a zero price is hidden rather than
                // shown as 0.00.
                if (_mprice1== null || _mprice1==0)
                {
                    return "";
                }
                // Uses the same halving condition as showsellprice. Example: mprice1 9 with
                // pricetype 4 gives "［斤］4.50", while pricetype 1 or DisplaySJPrice false gives
                // "［标］9.00". No unit suffix is added here.
                if (DisplaySJPrice && (this.pricetype == 2 || this.pricetype == 4 || this.pricetype == 6))//--如果是按称重 则需要换算
                {
                	return "［斤］"+(this.mprice1.Value/2).ToString("F2");
                }else{
                    return "［标］"+this.mprice1.Value.ToString("F2") ;
                }
            }
            set
            {
                _showmprice1 = value;
                this.RaisePropertyChanged("showmprice1");
            }
        }
            
        /// <summary>
        /// Plain stored text; no price field here feeds it, so whatever computes the member price
        /// must assign it.
        /// </summary>
        private string _showProductVipPrice="";
        /// <summary>
        /// 显示的会员价格   需要处理通知到其他粗的显示
        /// </summary>
        public string showProductVipPrice
        {
            get
            {
                return _showProductVipPrice;
            }
            set
            {
                _showProductVipPrice = value;
                this.RaisePropertyChanged("showProductVipPrice");
            }
        }
        private string  _mpbillid="";
        /// <summary>
        /// 会员卡的当前可用金额
        /// </summary>
        public string mpbillid
        {
            get
            {
                return _mpbillid;
            }
            set
            {
                _mpbillid = value;
                this.RaisePropertyChanged("mpbillid");
            }
        }

        /// <summary>
        /// 商品增加修改界面 - 条码列设置，1条码 0编码
        /// </summary>
        private string _paraShowBarColContent="";
        /// <summary>
        /// showBarcode compares this to "0", but this setter does not raise showBarcode.
        /// </summary>
        public string paraShowBarColContent
        {
            get
            {
                return _paraShowBarColContent;
            }
            set
            {
                _paraShowBarColContent = value;
                this.RaisePropertyChanged("paraShowBarColContent");
            }
        }

        /// <summary>
        /// 商品录入列设置，控制销售显示编码 还是条码 选择编码且编码不为空就显示编码，否则显示条码
        /// </summary>
        public virtual string showBarcode
        {
            get
            {
                // Example: with the setting "0" and code "A01" it returns "A01". With a blank
                // code, or any other setting including "", it returns barcode, which may be empty.
                if (paraShowBarColContent == "0" && !string.IsNullOrWhiteSpace(code))
                {
                    return code;
                }
                else
                {
                    return barcode;
                }
            }
        }
        private decimal _usablestock;
        /// <summary>
        /// 可用库存（扣除占用库存）
        /// </summary>
        public decimal usablestock
        {
            get
            {
                return _usablestock;
            }
            set
            {
                _usablestock = value;
                this.RaisePropertyChanged("usablestock");
            }
        }

        /// <summary>
        /// The tax rates, FormatAmtPriceSet, fid and the quantity fields below store values without
        /// raising notifications.
        /// </summary>
        private decimal _intaxrate;
        /// <summary>
        /// 进货赏
        /// </summary>
        public decimal intaxrate
        {
            get
            {
                return _intaxrate;
            }
            set
            {
                _intaxrate = value;
            }
        }
        private decimal _outtaxrate;
        /// <summary>
        /// 销售税
        /// </summary>
        public decimal outtaxrate
        {
            get
            {
                return _outtaxrate;
            }
            set
            {
                _outtaxrate = value;
            }
        }
        private string _FormatAmtPriceSet;
        /// <summary>
        /// 价格文本设置 预留
        /// </summary>
        public string FormatAmtPriceSet
        {
            get
            {
                return _FormatAmtPriceSet;
            }
            set
            {
                _FormatAmtPriceSet = value;
            }
        }
        private string _fid;
        /// <summary>
        /// 客户委托单的商品GUID
        /// </summary>
        public string fid
        {
            get
            {
                return _fid;
            }
            set
            {
                _fid = value;
            }
        }
        /// <summary>
        /// shopapplyqtymax and hasinputnums are stored separately; nothing here checks hasinputnums
        /// against the maximum.
        /// </summary>
        private decimal _shopapplyqtymax;
        /// <summary>
        /// 门店可申请最大量
        /// </summary>
        public decimal shopapplyqtymax
        {
            get
            {
                return _shopapplyqtymax;
            }
            set
            {
                _shopapplyqtymax = value;
            }
        }
        private decimal _hasinputnums;
        /// <summary>
        /// 当前输入数量
        /// </summary>
        public decimal hasinputnums
        {
            get
            {
                return _hasinputnums;
            }
            set
            {
                _hasinputnums = value;
            }
        }

        /// <summary>
        /// The label-print flag and its price are independent; setting the flag does not fill
        /// detailprnlabelprice from sellprice.
        /// </summary>
        private bool _bdetailprnlabel;
        public bool bdetailprnlabel
        {
            get
            {
                return _bdetailprnlabel;
            }
            set
            {
                _bdetailprnlabel = value;
            }
        }
        private decimal _detailprnlabelprice;
        public decimal detailprnlabelprice
        {
            get
            {
                return _detailprnlabelprice;
            }
            set
            {
                _detailprnlabelprice = value;
            }
        }

        /// <summary>
        /// typeid1 to typeid4 are stored alongside typeid without notification. Nothing here fills
        /// them from typeid.
        /// </summary>
        private string _typeid1;
        public string typeid1
        {
            get
            {
                return _typeid1;
            }
            set
            {
                _typeid1 = value;
            }
        }
        private string _typeid2;
        public string typeid2
        {
            get
            {
                return _typeid2;
            }
            set
            {
                _typeid2 = value;
            }
        }
        private string _typeid3;
        public string typeid3
        {
            get
            {
                return _typeid3;
            }
            set
            {
                _typeid3 = value;
            }
        }
        private string _typeid4;
        public string typeid4
        {
            get
            {
                return _typeid4;
            }
            set
            {
                _typeid4 = value;
            }
        }
        /// <summary>
        /// Plain int with default 0; nothing here relates it to which of typeid1 to typeid4 are
        /// set.
        /// </summary>
        private int _level;
        public int level
        {
            get
            {
                return _level;
            }
            set
            {
                _level = value;
            }
        }
    }
}
