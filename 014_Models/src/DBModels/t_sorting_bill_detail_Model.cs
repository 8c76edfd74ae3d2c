/*
 * Holds one line of a sorting bill for binding to a sorting screen. Most setters store their
 * backing field and pass the property name to RaisePropertyChanged. Some setters also raise the
 * names of derived read-only values: qty and sortingqty feed diffqty, sortingflag feeds
 * sortingflagText, and pricetype feeds showWeightFlag. A bound view can therefore refresh those
 * values without anything setting them. The two text properties take typed input, parse it to
 * decimal and write the number straight into the matching numeric field. Plain auto-properties and
 * a few wrapped fields raise nothing when they change.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// 分拣单明细类
    /// </summary>
    [Serializable]
    public class t_sorting_bill_detail_Model : NotificationObject
    {
        #region 自定义属性

        /// <summary>
        /// 单据是否选中标识
        /// </summary>
        public virtual bool IsSelected
        {
            get { return _IsSelected; }
            set { _IsSelected = value; RaisePropertyChanged("IsSelected"); }
        }

        #endregion

        /// <summary>
        /// 分拣单明细ID
        /// </summary>
        public long id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("id"); }
        }

        /// <summary>
        /// 分公司ID
        /// </summary>
        public int spid
        {
            get { return _spid; }
            set { _spid = value; RaisePropertyChanged("spid"); }
        }

        /// <summary>
        /// 门店ID
        /// </summary>
        public int sid
        {
            get { return _sid; }
            set { _sid = value; RaisePropertyChanged("sid"); }
        }
        /// <summary>
        /// 主表单据ID
        /// </summary>
        public string mbillid
        {
            get { return _mbillid; }
            set { _mbillid = value; RaisePropertyChanged("mbillid"); }
        }

        /// <summary>
        /// 商品ID
        /// </summary>
        public string productid
        {
            get { return _productid; }
            set { _productid = value; RaisePropertyChanged("productid"); }
        }

        /// <summary>
        /// 商品条码
        /// </summary>
        public string productcode
        {
            get { return _productcode; }
            set { _productcode = value; RaisePropertyChanged("productcode"); }
        }


        /// <summary>
        /// 商品名称
        /// </summary>
        public string productname
        {
            get { return _productname; }
            set { _productname = value; RaisePropertyChanged("productname"); }
        }


        /// <summary>
        /// 商品单位
        /// </summary>
        public string productunit
        {
            get { return _productunit; }
            set { _productunit = value; RaisePropertyChanged("productunit"); }
        }

        /// <summary>
        /// 商品规格
        /// </summary>
        public string productsize
        {
            get { return _productsize; }
            set { _productsize = value; RaisePropertyChanged("productsize"); }
        }


        /// <summary>
        /// 商品品种
        /// </summary>
        public string producttypeid
        {
            get { return _producttypeid; }
            set { _producttypeid = value; RaisePropertyChanged("producttypeid"); }
        }


        /// <summary>
        /// 申请公司ID
        /// </summary>
        public int applysid { get; set; }

        /// <summary>
        /// 申请公司代码
        /// </summary>
        public string applycode { get; set; }

        /// <summary>
        /// 申请公司名称
        /// </summary>
        public string applyname { get; set; }

        /// <summary>
        /// 配货数量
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
                RaisePropertyChanged("qty");
                // diffqty is computed from qty on every read and has no setter, so its name must
                // be raised here. Without it, a bound difference column would keep showing the
                // value from before the change.
                RaisePropertyChanged("diffqty");
            }
        }

       
        #region 仅用于分拣界面使用

        /// <summary>
        /// 分拣数量
        /// </summary>
        public decimal sortingqty
        {
            get
            {
                return _sortingqty;
            }
            set
            {
                _sortingqty = value;
                RaisePropertyChanged("sortingqty");
                // Raised for the same reason as in qty: diffqty subtracts this field, so changing
                // the sorted amount changes the difference.
                RaisePropertyChanged("diffqty");
            }
        }

        /// <summary>
        /// 仅用于分拣界面显示
        /// </summary>
        public string sortingqtyText
        {
            get { return _sortingqtyText; }
            set
            {
                _sortingqtyText = value;
                RaisePropertyChanged("sortingqtyText");
                // TryParse sets dec to 0 when the text is null, empty or not a number under the
                // current culture. Typing "abc" therefore sets the sorting quantity to 0 instead
                // of throwing.
                decimal dec = 0;
                decimal.TryParse(value, out dec);
                // Writes the field directly and bypasses the sortingqty setter, so no sortingqty
                // notification runs from here; diffqty is raised explicitly below instead. The
                // text is kept as typed, and setting sortingqty later does not change
                // sortingqtyText.
                _sortingqty = dec;
                RaisePropertyChanged("sortingqtyText");
                RaisePropertyChanged("diffqty");
            }
        }
        /// <summary>
        /// 商品价格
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
                RaisePropertyChanged("price");
            }
        }


        /// <summary>
        /// 仅用于分拣界面显示
        /// </summary>
        public string sortingpriceText
        {
            get { return _sortingpriceText; }
            set
            {

                _sortingpriceText = value;
                RaisePropertyChanged("sortingpriceText");
                // Parses the same way as sortingqtyText: "12.50" sets price to 12.50, while an
                // empty or unparsable string sets it to 0.
                decimal dec = 0;
                decimal.TryParse(value, out dec);
                // Stored straight into the field, so this setter raises no notification for price
                // itself.
                _price = dec;
                RaisePropertyChanged("sortingpriceText");
            }
        }


        /// <summary>
        /// 差异数量
        /// </summary>
        public virtual decimal diffqty
        {
            get
            {
                // Positive when less has been sorted than distributed and negative when more has
                // been sorted. For example, qty 10 with sortingqty 7.5 gives 2.5, and qty 10 with
                // sortingqty 12 gives -2. A view only re-reads it when qty, sortingqty or
                // sortingqtyText raise its name.
                return qty - _sortingqty;
            }
        }

        /// <summary>
        /// 操作人
        /// </summary>
        public string userid
        {
            get { return _userid; }
            set
            {
                _userid = value;
                RaisePropertyChanged("userid");
            }
        }

        /// <summary>
        /// 操作人姓名
        /// </summary>
        public string username
        {
            get { return _username; }
            set
            {
                _username = value;
                RaisePropertyChanged("username");
            }
        }


        #endregion

        /// <summary>
        /// 参考单据ID
        /// </summary>
        public string refbillid
        {
            get { return _refbillid; }
            // refbillid, refbillno, isort, initSortingQtyFlag, sortingOperateFlag and helpcode
            // store the value without raising any notification. A bound view does not see changes
            // to them until it reads them again for another reason.
            set { _refbillid = value; }
        }


        /// <summary>
        /// 参考单据编号
        /// </summary>
        public string refbillno
        {
            get { return _refbillno; }
            set { _refbillno = value; }
        }

        /// <summary>
        /// 序号
        /// </summary>
        public int isort
        {
            get { return _isort; }
            set { _isort = value; }
        }

        /// <summary>
        /// 分拣标志:1=已分拣;0=未分拣
        /// </summary>
        public int sortingflag
        {
            get
            {
                return _sortingflag;
            }
            set
            {
                _sortingflag = value;
                RaisePropertyChanged("sortingflag");
                // sortingflagText is derived from this field, so its name is raised together with
                // sortingflag.
                RaisePropertyChanged("sortingflagText");
            }
        }

        /// <summary>
        /// 仓位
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
                RaisePropertyChanged("shelves");
            }
        }

        /// <summary>
        /// 仅用于显示
        /// </summary>
        public virtual string sortingflagText
        {
            get
            {
                // Only the values 1 and 2 map to a text; 0 and every other value give an empty
                // string.
                if (_sortingflag == 1)
                {
                    return "已扫描";
                }
                else if (_sortingflag == 2)
                {
                    return "未扫描";
                }
                return "";
            }
        }

        /// <summary>
        /// 计价方式
        /// </summary>
        public int pricetype
        {
            get { return _pricetype; }
            set 
            { 
                _pricetype = value;
                RaisePropertyChanged("pricetype");
                // showWeightFlag reads _pricetype on every access, so it is raised alongside
                // pricetype.
                RaisePropertyChanged("showWeightFlag");
            }
        }

        /// <summary>
        /// 仅用于显示
        /// </summary>
        public virtual int showWeightFlag
        {
            get
            {
                // Price types 2, 3, 4 and 6 give 1, and every other value, including 0, gives 0.
                // For example, pricetype 3 yields 1 and pricetype 5 yields 0.
                if (_pricetype == 2 || _pricetype == 3 || _pricetype == 4 || _pricetype == 6)
                {
                    return 1;
                }
                return 0;
            }
        }


        /// <summary>
        /// 判断补录时是否已经初始化分拣数量标志 0=未初始化；1=已初始化
        /// </summary>
        public int initSortingQtyFlag
        {
            get { return _initSortingQtyFlag; }
            set { _initSortingQtyFlag = value; }
        }

        /// <summary>
        /// 分拣操作:0=未知；1=扫描；2=手动输入
        /// </summary>
        public int sortingOperateFlag
        {
            get { return _sortingOperateFlag; }
            set { _sortingOperateFlag = value; }
        }

        /// <summary>
        /// 更新日期
        /// </summary>
        public DateTime updatetime { get; set; }

        /// <summary>
        /// 助记码
        /// </summary>
        public string helpcode
        {
            get { return _helpcode; }
            set { _helpcode = value; }
        }

        /// <summary>
        /// 上传标志
        /// </summary>
        public int upflag { get; set; }

        /// <summary>
        /// 最原始的分拣数量
        /// </summary>
        public decimal sortingqtyOrg { get; set; }
        /// <summary>
        /// 配送公司ID
        /// </summary>
        public int bsid
        {
            get { return _bsid; }
            set
            {
                _bsid = value;
                // bsid, the cust fields, rate and inputqtyflag each raise only their own name;
                // nothing in this class derives a value from them.
                RaisePropertyChanged("bsid");
            }
        }
        /// <summary>
        /// 配送公司ID
        /// </summary>
        public string custid
        {
            get { return _custid; }
            set
            {
                _custid = value;
                RaisePropertyChanged("custid");
            }
        }
        /// <summary>
        /// 配送公司编号
        /// </summary>
        public string custcode
        {
            get { return _custcode; }
            set
            {
                _custcode = value;
                RaisePropertyChanged("custcode");
            }
        }
        /// <summary>
        /// 配送公司名称
        /// </summary>
        public string custname
        {
            get { return _custname; }
            set
            {
                _custname = value;
                RaisePropertyChanged("custname");
            }
        }

        /// <summary>
        /// 物流提成比例（百分比，比如2%，则填写2.0）
        /// </summary>
        public decimal rate
        {
            get { return _rate; }
            set
            {
                _rate = value;
                RaisePropertyChanged("rate");
            }
        }
        /// <summary>
        /// 输入配货数量方式:0=未知;1=输入基准数量;2=输入采购数量
        /// </summary>
        public int inputqtyflag
        {
            get { return _inputqtyflag; }
            set
            {
                _inputqtyflag = value;
                RaisePropertyChanged("inputqtyflag");
            }
        }

        /// <summary>
        /// Private backing fields. Besides the setters, the text properties write _sortingqty and
        /// _price, and the derived getters read _sortingflag, _pricetype and _sortingqty directly.
        /// </summary>
        private bool _IsSelected;
        private long _id;
        private int _spid;
        private int _sid;
        private string _mbillid;
        private string _productid;
        private string _productcode;
        private string _productname;
        private string _productunit;
        private string _productsize;
        private string _producttypeid;
        private decimal _qty;
        private decimal _sortingqty;
        private string _sortingqtyText;
        private decimal _price;
        private string _sortingpriceText;
        private string _refbillid;
        private string _refbillno;
        private int _isort;
        private int _sortingflag;
        private string _shelves;
        private int _pricetype;
        private int _initSortingQtyFlag;
        private int _sortingOperateFlag;
        private int _bsid;
        private string _custid;
        private string _custcode;
        private string _custname;
        private decimal _rate;
        private int _inputqtyflag;
        /// <summary>
        /// These three start as empty strings, unlike the other string fields, which start as null.
        /// As a result, userid, username and helpcode read as empty rather than null on a new
        /// instance until assigned.
        /// </summary>
        private string _userid = "";
        private string _username = "";
        private string _helpcode = "";
    }
}
