/*
 * Holds plain data models that raise change notifications: coupon amounts, label product lines
 * grouped under a batch header, member repayment rows, a member view model, and a one-card subsidy
 * record. In most properties the setter stores the backing field first and then calls
 * RaisePropertyChanged. The string passed to that call comes from
 * n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g, which receives an integer expression
 * evaluated at run time. HanShuoLabelInfo owns a list of HanShuoLabelDetailInfo. MemberInfoModel
 * reads two balances from the oneCardCCSInfo it holds and counts its coupon list, so those values
 * depend on what was assigned to ccsinfo and favourableList. Changing a member inside a held
 * object or list raises nothing on the outer model; only assigning the whole property does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Models;

namespace Models.DBModels
{
    /// <summary>
    /// 优惠券信息统计
    /// </summary>
    [Serializable()]
    public class favourableInfo:NotificationObject
    {
        /// <summary>
        /// 优惠券标识
        /// </summary>
        private long _id;

        /// <summary>
        /// 操作员标识
        /// </summary>
        private long _sid;

        /// <summary>
        /// 会员标识
        /// </summary>
        private long _spid;

        /// <summary>
        /// 优惠劵单号
        /// </summary>
        private string _fNo;

        /// <summary>
        /// 实际金额
        /// </summary>
        private decimal _realAmt;

        /// <summary>
        /// 优惠券面值
        /// </summary>
        private decimal _faceAmt;

        /// <summary>
        /// 使用最低金额
        /// </summary>
        private decimal _minAmt;

        /// <summary>
        /// 适用范围
        /// </summary>
        private string _useScope;

        /// <summary>
        /// 优惠券标识
        /// </summary>
        public virtual long ID
        {
            // Every property of favourableInfo has the same shape: the getter returns the backing
            // field, and the setter assigns and then notifies. The setter never compares the old
            // and new values, so assigning the same value again still raises a notification.
            get{return _id;}
            set
            {
                // The field is written before RaisePropertyChanged runs, so a handler that reads
                // ID in response already sees the new value.
                _id=value;
                // The integer argument is computed by evaluating the arithmetic and XOR expression
                // as written. Altering any constant or operator changes the value passed to
                // S1QVT3O1N3g, and so the string handed to RaisePropertyChanged.
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1986731381 + 303202274 ^ -1683526641));
            }
        }

        /// <summary>
        /// 操作员标识
        /// </summary>
        public virtual long SID
        {
            // SID accepts any long, including zero and negative values. No check is made here.
            get{return _sid;}
            set
            {
                _sid=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1580800966 ^ -1580825512));
            }
        }

        /// <summary>
        /// 会员标识
        /// </summary>
        public virtual long SPID
        {
            // SPID is a long like ID and SID and has no range check. It defaults to 0 until
            // assigned.
            get{return _spid;}
            set
            {
                _spid=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1829578517 ^ -1829586809));
            }
        }

        /// <summary>
        /// 优惠券卡号
        /// </summary>
        public virtual string FNo
        {
            // _fNo has no initializer, so FNo reads null on a fresh instance, unlike the label
            // classes below, which start their strings at "".
            get{return _fNo;}
            set
            {
                _fNo=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(480527073 << 3 ^ -450726032));
            }
        }

        /// <summary>
        /// 实际金额
        /// </summary>
        public virtual decimal RealAmt
        {
            // RealAmt, FaceAmt and MinAmt are stored independently. Nothing in this class derives
            // one from another or checks, for example, that MinAmt stays at or below FaceAmt.
            get{return _realAmt;}
            set
            {
                _realAmt=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(840494594 << 2 ^ -932980598));
            }
        }

        /// <summary>
        /// 优惠券面值
        /// </summary>
        public virtual decimal FaceAmt
        {
            // FaceAmt defaults to 0m. Any decimal, including a negative one, is stored as given.
            get{return _faceAmt;}
            set
            {
                _faceAmt=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(38917029 ^ 38908721));
            }
        }

        /// <summary>
        /// 使用最低金额
        /// </summary>
        public virtual decimal MinAmt
        {
            // MinAmt is an ordinary stored value. Any comparison against a purchase total must
            // happen in the calling code, because this setter only stores and notifies.
            get{return _minAmt;}
            set
            {
                _minAmt=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1859178662 ^ 1859170304));
            }
        }

        /// <summary>
        /// 适用范围
        /// </summary>
        public virtual string UseScope
        {
            // UseScope is free text with a null default. The class does not parse or validate it.
            get{return _useScope;}
            set
            {
                _useScope=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-1838622490 - 243985886) ^ -2082632770));
            }
        }
    }

    /// <summary>
    /// 标签商品信息
    /// </summary>
    [Serializable()]
    public class HanShuoLabelDetailInfo: NotificationObject
    {

	    /// <summary>
	    /// 物料编码
	    /// </summary>
        private string _sku = "";

        /// <summary>
        /// Every string field in HanShuoLabelDetailInfo starts as "", so a new instance reads empty
        /// strings rather than null. A caller can still assign null explicitly, and the setter
        /// accepts it.
        /// </summary>
        public virtual string sku
        {
            get { return _sku; }
            set
            {
                _sku = value;
                // As in every setter of this class, the backing field is assigned before the
                // notification, and no equality check is made.
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1862066598 ^ 1862054958));
            }
        }

        /// <summary>
        /// 客户门店编码
        /// </summary>
        private string _customerStoreCode = "";

        /// <summary>
        /// customerStoreCode also appears on HanShuoLabelInfo. The two copies are separate fields,
        /// and nothing here keeps a detail line's value in step with its header.
        /// </summary>
        public virtual string customerStoreCode
        {
            get { return _customerStoreCode; }
            set
            {
                _customerStoreCode = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(2074909191)) ^ -2074933965));
            }
        }

	    /// <summary>
	    /// 商品名称
	    /// </summary>
        private string _itemName = "";

        /// <summary>
        /// itemName is stored as given. No length or content check is made.
        /// </summary>
        public virtual string itemName
        {
            get { return _itemName; }
            set
            {
                _itemName = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-595104084 ^ -595128740));
            }
        }

        /// <summary>
        /// _price1, _price2 and _price3 are independent decimals that default to 0m. The class
        /// never derives one price from another.
        /// </summary>
        private decimal _price1;

        /// <summary>
        /// price1 accepts any decimal, including zero or a negative value.
        /// </summary>
        public virtual decimal price1
        {
            get { return _price1; }
            set
            {
                _price1 = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(1127307468 - 1428604112) ^ -301272328));
            }
        }

        /// <summary>
        /// 商品条码
        /// </summary>
        private string _ean = "";

        /// <summary>
        /// ean is held as a string rather than a number, so leading zeros and non-digit characters
        /// are kept exactly as assigned.
        /// </summary>
        public virtual string ean
        {
            get { return _ean; }
            set
            {
                _ean = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(120203941 + 1080748151) ^ 1200976392));
            }
        }

        /// <summary>
        /// _brand starts as "" like the other string fields here.
        /// </summary>
        private string _brand = "";

        public virtual string brand
        {
            get { return _brand; }
            set
            {
                _brand = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-486659222 << 4 ^ 803395518));
            }
        }

        /// <summary>
        /// _unit starts as "" and is free text.
        /// </summary>
        private string _unit = "";

        public virtual string unit
        {
            get { return _unit; }
            set
            {
                _unit = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-872036980 ^ -872036634));
            }
        }

        /// <summary>
        /// 产地
        /// </summary>
        private string _placeOfOrigin = "";

        /// <summary>
        /// placeOfOrigin is a plain string with an empty default.
        /// </summary>
        public virtual string placeOfOrigin
        {
            get { return _placeOfOrigin; }
            set
            {
                _placeOfOrigin = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1172977151 ^ 834147153 ^ 1951549314));
            }
        }

        /// <summary>
        /// _specification starts as "" and is stored without parsing.
        /// </summary>
        private string _specification = "";

        public virtual string specification
        {
            get { return _specification; }
            set
            {
                _specification = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1303096333 ^ -1893513638 ^ -1031238883));
            }
        }

        /// <summary>
        /// price2 follows the same pattern as price1 and has no link to it.
        /// </summary>
        private decimal _price2;

        public virtual decimal price2
        {
            get { return _price2; }
            set
            {
                _price2 = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-161309415 ^ -161285007));
            }
        }

        /// <summary>
        /// price3 is a separate decimal. Setting it does not affect price1 or price2.
        /// </summary>
        private decimal _price3;

        public virtual decimal price3
        {
            get { return _price3; }
            set
            {
                _price3 = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(480527073 << 3 ^ -450726288));
            }
        }

        /// <summary>
        /// The promotion bounds are stored as long values, not DateTime. The class neither converts
        /// them nor checks that promoDateFrom is at or before promoDateTo.
        /// </summary>
        private long _promoDateFrom;

        public virtual long promoDateFrom
        {
            get { return _promoDateFrom; }
            set
            {
                _promoDateFrom = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-422004432 ^ -421996360));
            }
        }

        /// <summary>
        /// promoDateTo defaults to 0 until assigned.
        /// </summary>
        private long _promoDateTo;

        public virtual long promoDateTo
        {
            get { return _promoDateTo; }
            set
            {
                _promoDateTo = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1527283043 ^ -1527258309));
            }
        }

        /// <summary>
        /// _supplierCode backs the property spelled supprlierCode. Bindings and name-based
        /// serializers see the property's spelling, not the field's.
        /// </summary>
        private string _supplierCode = "";

        /// <summary>
        /// Renaming this property would change the name that bindings and name-based serializers
        /// see.
        /// </summary>
        public virtual string supprlierCode
        {
            get { return _supplierCode; }
            set
            {
                _supplierCode = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(1339025124)) ^ -1339000612));
            }
        }

        /// <summary>
        /// supplierName is independent of supprlierCode. Setting one does not update the other.
        /// </summary>
        private string _supplierName = "";

        public virtual string supplierName
        {
            get { return _supplierName; }
            set
            {
                _supplierName = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-502823849 ^ -502798967));
            }
        }

        /// <summary>
        /// storageLife is kept as a string, so whatever text is assigned is stored without
        /// conversion.
        /// </summary>
        private string _storageLife = "";

        public virtual string storageLife
        {
            get { return _storageLife; }
            set
            {
                _storageLife = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1094388933 << 5 ^ 660732250));
            }
        }

    }

    /// <summary>
    /// 标签商品信息
    /// </summary>
    [Serializable()]
    public class HanShuoLabelInfo : NotificationObject
    {
        /// <summary>
        /// HanShuoLabelInfo is a header holding store and batch values plus the list of detail
        /// lines in items. Every scalar property starts as "".
        /// </summary>
        private string _storeCode = "";

        public virtual string storeCode
        {
            get { return _storeCode; }
            set
            {
                _storeCode = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1032729234 ^ -149030640 ^ -896292458));
            }
        }

        /// <summary>
        /// This header-level customerStoreCode is not copied to or from the customerStoreCode on
        /// each HanShuoLabelDetailInfo.
        /// </summary>
        private string _customerStoreCode = "";

        public virtual string customerStoreCode
        {
            get { return _customerStoreCode; }
            set
            {
                _customerStoreCode = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-2077823038 + 1223787336) ^ -854060096));
            }
        }

        /// <summary>
        /// batchSize is a string, not a number. No conversion or range check happens here.
        /// </summary>
        private string _batchSize = "";

        public virtual string batchSize
        {
            get { return _batchSize; }
            set
            {
                _batchSize = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(911377298 - 347010521) ^ 564391827));
            }
        }

        /// <summary>
        /// batchNo is stored as given, with an empty default.
        /// </summary>
        private string _batchNo = "";

        public virtual string batchNo
        {
            get { return _batchNo; }
            set
            {
                _batchNo = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-364189831 ^ 364214982));
            }
        }

        /// <summary>
        /// _items starts as an empty list, so callers can Add lines to a new header without
        /// creating a list first.
        /// </summary>
        private List<HanShuoLabelDetailInfo> _items = new List<HanShuoLabelDetailInfo>();

        public virtual List<HanShuoLabelDetailInfo> items
        {
            // The getter returns the same List instance each time. Adding or removing lines
            // through it raises no notification, because List<T> does not notify; only replacing
            // the list through the setter does.
            get { return _items; }
            set
            {
                // The setter accepts null. After that, items returns null instead of the empty
                // list the field started with.
                _items = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(718688422 ^ 718669442));
            }
        }
    }

    /// <summary>
    /// 会员储值可还款单实体类
    /// </summary>
    public class memberCreditRepaymentModel : NotificationObject
    {
        /// <summary>
        /// 是否选中
        /// </summary>
        private bool _isSelected;

        /// <summary>
        /// 是否选中
        /// </summary>
        public virtual bool IsSelected
        {
            // Unlike the other classes in this file, memberCreditRepaymentModel has no
            // [Serializable] attribute. IsSelected and page are its only virtual properties.
            get { return _isSelected; }
            set { _isSelected = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1845076908 ^ 1845076382)); }
        }

        /// <summary>
        /// 编码  一般对应表主键
        /// </summary>
        private int _id;

        /// <summary>
        /// 编码  一般对应表主键
        /// </summary>
        public int id
        {
            // id is an int here, while favourableInfo uses long identifiers.
            get { return _id; }
            set { _id = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-364189831 ^ 364195298)); }
        }

        /// <summary>
        /// 单据id
        /// </summary>
        private string _billid = "";

        /// <summary>
        /// 单据id
        /// </summary>
        public string billid
        {
            // _billid starts as "", but _billno has no initializer, so billno reads null until
            // assigned.
            get { return _billid; }
            set { _billid = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1412724516 >> 6 ^ 22066062)); }
        }

        /// <summary>
        /// 单据编码
        /// </summary>
        private string _billno;

        /// <summary>
        /// 单据编码
        /// </summary>
        public string billno
        {
            // billno is stored separately from billid. Setting one leaves the other unchanged.
            get { return _billno; }
            set { _billno = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1094388933 << 5 ^ 660707384)); }
        }

        /// <summary>
        /// 开单日期
        /// </summary>
        private DateTime _billdate;

        /// <summary>
        /// 开单日期
        /// </summary>
        public DateTime billdate
        {
            // billdate is a non-nullable DateTime, so an unset instance reads DateTime.MinValue
            // rather than null.
            get { return _billdate; }
            set { _billdate = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1904261900 ^ -1904261246)); }
        }

        /// <summary>
        /// 总金额
        /// </summary>
        private decimal _creditamt;

        /// <summary>
        /// 总金额
        /// </summary>
        public decimal creditamt
        {
            // creditamt, payiedamt and notpayamt are stored independently. No property here
            // computes notpayamt from the other two.
            get { return _creditamt; }
            set { _creditamt = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1835984218 ^ 1835960120)); }
        }

        /// <summary>
        /// 已付金额
        /// </summary>
        private decimal _payiedamt;

        /// <summary>
        /// 已付金额
        /// </summary>
        public decimal payiedamt
        {
            // payiedamt defaults to 0m and accepts any decimal.
            get { return _payiedamt; }
            set { _payiedamt = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-502823849 ^ -502798801)); }
        }

        /// <summary>
        /// 未付金额
        /// </summary>
        private decimal _notpayamt;

        /// <summary>
        /// 未付金额
        /// </summary>
        public decimal notpayamt
        {
            // notpayamt is a stored value, not a derived one, so whatever the caller assigns is
            // what it returns.
            get { return _notpayamt; }
            set { _notpayamt = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1834666449 ^ -1834658655)); }
        }

        /// <summary>
        /// 输入金额文本
        /// </summary>
        private string _inputamtText = "";

        /// <summary>
        /// 输入金额文本
        /// </summary>
        public string inputamtText
        {
            // inputamtText and inputamt are two separate fields. Assigning text does not parse it
            // into inputamt, and assigning inputamt does not reformat the text.
            get { return _inputamtText; }
            set { _inputamtText = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(2074909191)) ^ -2074933411)); }
        }

        /// <summary>
        /// 还款金额
        /// </summary>
        private decimal _inputamt;

        /// <summary>
        /// 还款金额
        /// </summary>
        public decimal inputamt
        {
            // inputamt defaults to 0m and has no bound checked against notpayamt in this class.
            get { return _inputamt; }
            set { _inputamt = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-19120012 ^ 1970380062 ^ -1951547478)); }
        }

        /// <summary>
        /// 页码
        /// </summary>
        private int _page;

        /// <summary>
        /// 页码
        /// </summary>
        public virtual int page
        {
            // page and count are stored on each instance alongside the row's bill data and default
            // to 0. No range check is applied.
            get { return _page; }
            set { _page = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-2077823038 + 1223787336) ^ -854060578)); }
        }

        /// <summary>
        /// 每页数据量
        /// </summary>
        private int _count;

        /// <summary>
        /// 每页数据量
        /// </summary>
        public int count
        {
            // count accepts any int, including zero or a negative value.
            get { return _count; }
            set { _count = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(480527073 << 3 ^ -450726424)); }
        }
    }

    /// <summary>
    /// 会员信息(前台页面绑定实体)
    /// </summary>
    [Serializable()]
    public class MemberInfoModel : t_vip_info_Model
    {
        /// <summary>
        /// 类型名称
        /// </summary>
        private string _typename;

		/// <summary>
        /// 卡号列表
        /// </summary>
        private List<t_vip_cardnum_total_Model> _cardNumList;

		/// <summary>
        /// 是否选中
        /// </summary>
        private bool _isSelected;

		/// <summary>
        /// 消费金额
        /// </summary>
        private decimal _payamt;

		/// <summary>
        /// 赠送金额
        /// </summary>
        private decimal _giveamt;

		/// <summary>
        /// 积分额
        /// </summary>
        private decimal _importpoint;

		/// <summary>
        /// 会员金
        /// </summary>
        private int _isvipmoney;

		/// <summary>
        /// 一卡通
        /// </summary>
        private oneCardCCSInfo _ccsinfo;

		/// <summary>
        /// 一卡通余额
        /// </summary>
        private decimal _onecardqty;

		/// <summary>
        /// 一卡通金额
        /// </summary>
        private decimal _onecardamt;

		/// <summary>
        /// 消息
        /// </summary>
        private string _message;

		/// <summary>
        /// 打印  是退货单
        /// </summary>
        private List<Models.Member.MemberCarReturnPrintInfo> _returnPrintList;

		/// <summary>
        /// 扫脸还款标识
        /// </summary>
        private int _readbyfaceflag;

		/// <summary>
        /// 其它付款总额
        /// </summary>
        private decimal _otherPayAmt;

		/// <summary>
        /// 总数量
        /// </summary>
        private decimal _totalQty;

		/// <summary>
        /// 总积分
        /// </summary>
        private decimal _totalPoints;

		/// <summary>
        /// 积分
        /// </summary>
        private decimal _point;

		/// <summary>
        /// 会员优惠券
        /// </summary>
        private List<t_favourable_flow_Model> _favourableList;

		/// <summary>
		/// 会员密码
		/// </summary>
		private string _vipPassword;

		/// <summary>
        /// 会员卡类型
        /// </summary>
        public string typename
        {
            // MemberInfoModel extends t_vip_info_Model and adds selection, amount, card, coupon
            // and print fields. _typename has no initializer, so typename reads null until set.
            get{return _typename;}
            set
            {
                _typename=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(120203941 + 1080748151) ^ 1200951538));
            }
        }

		/// <summary>
		/// 卡号列表
		/// </summary>
		public virtual List<t_vip_cardnum_total_Model> CardNumList
        {
            // _cardNumList starts null, so callers must check for null before iterating
            // CardNumList.
            get{return _cardNumList;}
            set
            {
                _cardNumList=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(262705130 ^ 262728964));
            }
        }

		/// <summary>
		/// 是否选中
		/// </summary>
		public virtual bool IsSelected
        {
            // IsSelected is a plain stored flag with a false default.
            get{return _isSelected;}
            set
            {
                _isSelected=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1644997902 ^ -1644998464));
            }
        }

		/// <summary>
        /// 消费金额
        /// </summary>
        public decimal payamt
        {
            // payamt, giveamt and importpoint are independent decimals. None is derived from
            // another here.
            get{return _payamt;}
            set
            {
                _payamt=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(120203941 + 1080748151) ^ 1200975892));
            }
        }

		/// <summary>
        /// 赠送金额
        /// </summary>
        public decimal giveamt
        {
            // giveamt defaults to 0m and is stored as assigned.
            get{return _giveamt;}
            set
            {
                _giveamt=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(716285185 ^ 716293657));
            }
        }

		/// <summary>
        /// 积分额
        /// </summary>
        public decimal importpoint
        {
            // importpoint is stored separately from point and TotalPoints.
            get{return _importpoint;}
            set
            {
                _importpoint=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(411730366 ^ 411755156));
            }
        }

		/// <summary>
        /// 会员金
        /// </summary>
        public int isvipmoney
        {
            // isvipmoney is an int rather than a bool, so any integer value is accepted and
            // returned unchanged.
            get{return _isvipmoney;}
            set
            {
                _isvipmoney=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(1127307468 - 1428604112) ^ -301272904));
            }
        }

		/// <summary>
        /// 加述卡号
        /// </summary>
        private string _jscardinfo = "";

		/// <summary>
        /// 加述卡号
        /// </summary>
        public string jscardinfo
        {
            // _jscardinfo starts as "" instead of null.
            get{return _jscardinfo;}
            set
            {
                _jscardinfo=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1834666449 ^ -1834658445));
            }
        }

		/// <summary>
        /// 一卡通
        /// </summary>
        public oneCardCCSInfo ccsinfo
        {
            // onecardqty and onecardamt compute their getters from the object stored in _ccsinfo.
            // Assigning a new object here is therefore what changes what those two getters return.
            get{return _ccsinfo;}
            set
            {
                // The field is stored before the three notifications below, so handlers reading
                // onecardqty or onecardamt during them already see values taken from the new
                // object.
                _ccsinfo=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-502823849 ^ -502798557));
                // A second notification follows the first, with a different integer key and
                // therefore a different argument.
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1165094931 ^ -1165071253));
                // A third notification completes the set. Changing a field inside the current
                // oneCardCCSInfo does not come through this setter, so none of these three calls
                // are made for that change.
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2103038245 ^ -2103030459));
            }
        }

		/// <summary>
        /// 一卡通余额
        /// </summary>
        public decimal onecardqty
        {
            // Subtracts the consumed amount from the subsidy total of the current ccsinfo. For
            // example, subsidyqty 100 and xfcs 30 give 70, and xfcs 120 gives -20, because nothing
            // clamps the result. A null ccsinfo yields 0.
            get { if (_ccsinfo!=null) return _ccsinfo.subsidyqty - _ccsinfo.xfcs; else return decimal.Zero; }
            set
            {
                // The setter stores the assigned value in _onecardqty and notifies.
                _onecardqty=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1829578517 ^ -1829586067));
            }
        }

		/// <summary>
        /// 一卡通金额
        /// </summary>
        public decimal onecardamt
        {
            // Returns subsidyamt from the current ccsinfo unchanged, or 0 when ccsinfo is null.
            // deductionamt and xfcs play no part in this value.
            get { if (_ccsinfo != null) return _ccsinfo.subsidyamt; else return decimal.Zero; }
            set
            {
                // The setter writes _onecardamt and raises a notification.
                _onecardamt=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(1095733123 + -1120079719) ^ -24321150));
            }
        }

		/// <summary>
        /// 消息
        /// </summary>
        public string message
        {
            // _message has no initializer, so message reads null until assigned.
            get{return _message;}
            set
            {
                _message=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1859178662 ^ 1859161816));
            }
        }

		/// <summary>
        /// 打印  是退货单
        /// </summary>
        public List<Models.Member.MemberCarReturnPrintInfo> ReturnPrintList
        {
            // ReturnPrintList starts null.
            get{return _returnPrintList;}
			            set
			            {
			                // Unlike the other setters in this class, this one raises no
			                // notification, so a binding is not told when the list is replaced.
			                _returnPrintList = value;
			            }
        }

		/// <summary>
        /// 扫脸还款标识
        /// </summary>
        public int readbyfaceflag
        {
            // readbyfaceflag is an int flag. Any integer value is stored unchanged.
            get{return _readbyfaceflag;}
            set
            {
                _readbyfaceflag=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(-7760240)) ^ 7736006));
            }
        }

		/// <summary>
        /// 会员储值退单号
        /// </summary>
        private string _vipbillno = "";

		/// <summary>
        /// 会员储值退单号
        /// </summary>
        public string vipbillno
        {
            // _vipbillno starts as "" rather than null.
            get{return _vipbillno;}
            set
            {
                _vipbillno=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-334764020 ^ -334787622));
            }
        }

		/// <summary>
        /// 开单人
        /// </summary>
        private string _salename = "";

		/// <summary>
        /// 开单人
        /// </summary>
        public string salename
        {
            // _salename starts as "".
            get{return _salename;}
            set
            {
                _salename=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(395639546 ^ 373839109 ^ 31239853));
            }
        }

		/// <summary>
		/// 其它付款总额
		/// </summary>
		public decimal OtherPayAmt
        {
            // OtherPayAmt is a stored decimal and is not summed from any list here.
            get{return _otherPayAmt;}
            set
            {
                _otherPayAmt=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1303096333 ^ -1893513638 ^ -1031239237));
            }
        }

		/// <summary>
		/// 总数量
		/// </summary>
		public decimal TotalQty
        {
            // TotalQty is stored as assigned and not computed from the card or coupon lists.
            get{return _totalQty;}
            set
            {
                _totalQty=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(1719879509)) ^ -1719870291));
            }
        }

		/// <summary>
		/// 总积分
		/// </summary>
		public decimal TotalPoints
        {
            // TotalPoints is independent of point. Setting either leaves the other unchanged.
            get{return _totalPoints;}
            set
            {
                _totalPoints=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-97707841 - -1095564023) ^ 997881772));
            }
        }

		/// <summary>
		/// 积分
		/// </summary>
		public decimal point
        {
            // point defaults to 0m and accepts any decimal.
            get{return _point;}
            set
            {
                _point=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(-7760240)) ^ 7755134));
            }
        }

		/// <summary>
        /// 会员优惠券
        /// </summary>
        public virtual List<t_favourable_flow_Model> favourableList
        {
            // _favourableList starts null, and favourableCount handles that case by returning 0.
            get{return _favourableList;}
            set
            {
                _favourableList=value;
                // favourableCount has no setter and is computed from _favourableList, so replacing
                // the list here is the point where its count can change.
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(254410690 << 1 ^ 508795824));
                // A second notification follows, with its own integer key. Adding or removing
                // coupons through the existing list raises neither notification.
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(681003521 ^ -1376029525 ^ -2056496386));
            }
        }

		/// <summary>
		/// 优惠券数量
		/// </summary>
		public virtual int favourableCount
        {
            get
            {
                // A null or empty list returns 0, and otherwise the element count is returned. For
                // example, three coupons give 3. On a List<T>, LINQ's Count() reads the list's
                // Count property without enumerating.
                if (_favourableList == null || _favourableList.Count() <= 0)
                    return 0;
                else return _favourableList.Count();
            }
        }

		/// <summary>
		/// VipPassword is stored as given, raises no notification, and reads null until assigned.
		/// </summary>
		public string VipPassword { get => _vipPassword; set => _vipPassword = value; }
	}

    /// <summary>
    /// 会员一卡通门店补贴
    /// </summary>
    [Serializable()]
    public class oneCardCCSInfo : NotificationObject
    {
        /// <summary>
        /// 主键
        /// </summary>
        private int _id;

		/// <summary>
        /// 台次ID
        /// </summary>
        private int _spid;

		/// <summary>
        /// 门店ID
        /// </summary>
        private int _sid;

		/// <summary>
        /// 补贴数额
        /// </summary>
        private decimal _subsidyqty;

		/// <summary>
        /// 已消费额
        /// </summary>
        private decimal _xfcs;

		/// <summary>
        /// 已补贴额
        /// </summary>
        private decimal _subsidyamt;

		/// <summary>
        /// 创建时间
        /// </summary>
        private System.Nullable<DateTime> _createtime;

		/// <summary>
        /// 更新时间
        /// </summary>
        private System.Nullable<DateTime> _updatetime;

		/// <summary>
        /// 状态
        /// </summary>
        private int _status;

		/// <summary>
        /// 扣款额
        /// </summary>
        private decimal _deductionamt;

        /// <summary>
        /// 补贴类型
        /// </summary>
        private string _typeid = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1845076908 ^ 1845080012);

        /// <summary>
        /// 操作员编号
        /// </summary>
        private string _operid = "";

        /// <summary>
        /// 操作员名称
        /// </summary>
        private string _opername = "";

        /// <summary>
        /// 主键
        /// </summary>
        public int id
        {
            // oneCardCCSInfo uses int identifiers, while favourableInfo uses long ones. id accepts
            // any int value.
            get{return _id;}
            set
            {
                _id=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(480527073 << 3 ^ -450747796));
            }
        }

		/// <summary>
        /// 台次ID
        /// </summary>
        public int spid
        {
            // spid is stored as given, with a 0 default.
            get{return _spid;}
            set
            {
                _spid=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1565950833 ^ 1565951937));
            }
        }

		/// <summary>
        /// 门店ID
        /// </summary>
        public int sid
        {
            // sid has no range check and defaults to 0.
            get{return _sid;}
            set
            {
                _sid=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1172394342 ^ -1172394298));
            }
        }

		/// <summary>
        /// 补贴类型
        /// </summary>
        public string typeid
        {
            // _typeid is initialized by calling S1QVT3O1N3g when the object is constructed, so a
            // new instance already holds that returned string rather than "" or null.
            get{return _typeid;}
            set
            {
                _typeid=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-2077823038 + 1223787336) ^ -854059140));
            }
        }

		/// <summary>
        /// 补贴数额
        /// </summary>
        public decimal subsidyqty
        {
            // subsidyqty is the minuend in MemberInfoModel.onecardqty. Changing it on an object
            // already held there does not re-notify onecardqty.
            get{return _subsidyqty;}
            set
            {
                _subsidyqty=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(111935084 ^ 111909610));
            }
        }

		/// <summary>
        /// 已消费额
        /// </summary>
        public decimal xfcs
        {
            // xfcs is subtracted from subsidyqty in MemberInfoModel.onecardqty. Values larger than
            // subsidyqty make that result negative.
            get{return _xfcs;}
            set
            {
                _xfcs=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1297394085 ^ -1297403195));
            }
        }

		/// <summary>
        /// 已补贴额
        /// </summary>
        public decimal subsidyamt
        {
            // subsidyamt is what MemberInfoModel.onecardamt returns for this object.
            get{return _subsidyamt;}
            set
            {
                _subsidyamt=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~1416384160 ^ -1416374795));
            }
        }

		/// <summary>
        /// 创建时间
        /// </summary>
        public System.Nullable<DateTime> createtime
        {
            // createtime is nullable, so an unset record reads null rather than DateTime.MinValue.
            get{return _createtime;}
            set
            {
                _createtime=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(419413421 - -2130015187) ^ -1745538694));
            }
        }

		/// <summary>
        /// 更新时间
        /// </summary>
        public System.Nullable<DateTime> updatetime
        {
            // updatetime is independent of createtime. Nothing here orders or updates it
            // automatically.
            get{return _updatetime;}
            set
            {
                _updatetime=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-855503781 - 2030542891) ^ 1408895218));
            }
        }

		/// <summary>
        /// 操作员编号
        /// </summary>
        public string operid
        {
            // _operid starts as "".
            get{return _operid;}
            set
            {
                _operid=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~2042313509 ^ -2042322944));
            }
        }

		/// <summary>
        /// 操作员名称
        /// </summary>
        public string opername
        {
            // opername is not tied to operid. Each is set separately.
            get{return _opername;}
            set
            {
                _opername=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1169000659 << 4 ^ -1524141118));
            }
        }

		/// <summary>
        /// 状态
        /// </summary>
        public int status
        {
            // status is a plain int with a 0 default. No set of allowed values is enforced here.
            get{return _status;}
            set
            {
                _status=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~2042313509 ^ -2042322896));
            }
        }

		/// <summary>
        /// 扣款额
        /// </summary>
        public decimal deductionamt
        {
            // deductionamt is stored with the other amounts, but MemberInfoModel's onecardqty and
            // onecardamt do not read it.
            get{return _deductionamt;}
            set
            {
                _deductionamt=value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(133583343 ^ 133575957));
            }
        }
    }
}
