/*
 * Serializable model holding one record's identifiers, amounts, validity dates and per-day usage
 * counts, plus extra values used for display. From IsSelected through vipTodayUsedCoupon, each
 * setter stores the value and then calls RaisePropertyChanged with the property name as a literal,
 * with no equality check or validation. usageflag, dcoupontype, maxprice and faceamtNew only store
 * their field, and faceamtText builds its text from faceamt and dcoupontype on every read. The
 * three auto-properties at the end carry a product list and two amounts without any notification.
 */
using System;
using System.Collections.Generic;
using Models.Favourable;

namespace Models.DBModels
{
    [Serializable]
    public class t_favourable_flow_Model : NotificationObject
    {
        bool _isSelected = false;
        /// <summary>
        /// Starts false and is virtual, so a subclass can replace how selection is stored or
        /// reported.
        /// </summary>
        public virtual bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; RaisePropertyChanged("IsSelected"); }
        }


        //主键
        long _id = default(long);
        /// <summary>
        /// A long, unlike the int id of the member and vendor models; defaults to 0 until assigned.
        /// </summary>
        public long id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("id");
            }
        }
        int _spid = default(int);
        public int spid
        {
            get { return _spid; }
            set
            {
                _spid = value;
                RaisePropertyChanged("spid");
            }
        }
        int _sid = default(int);
        public int sid
        {
            get { return _sid; }
            set
            {
                _sid = value;
                RaisePropertyChanged("sid");
            }
        }
        string _memberid = default(string);
        public string memberid
        {
            get { return _memberid; }
            set
            {
                _memberid = value;
                RaisePropertyChanged("memberid");
            }
        }
        //代金券编号
        string _fno = default(string);
        public string fno
        {
            get { return _fno; }
            set
            {
                _fno = value;
                RaisePropertyChanged("fno");
            }
        }
        //代金券名称
        string _name = default(string);
        public string name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("name");
            }
        }
        //代金券发放时间
        DateTime _disttime = default(DateTime);
        /// <summary>
        /// Like every DateTime field here, it starts at DateTime.MinValue, so an unset time cannot
        /// be told apart from a stored minimum.
        /// </summary>
        public DateTime disttime
        {
            get { return _disttime; }
            set
            {
                _disttime = value;
                RaisePropertyChanged("disttime");
            }
        }
        //使用门店
        int _usespid = default(int);
        public int usespid
        {
            get { return _usespid; }
            set
            {
                _usespid = value;
                RaisePropertyChanged("usespid");
            }
        }
        //使用柜台
        int _usesid = default(int);
        public int usesid
        {
            get { return _usesid; }
            set
            {
                _usesid = value;
                RaisePropertyChanged("usesid");
            }
        }
        //代金券使用时间
        DateTime _usetime = default(DateTime);
        public DateTime usetime
        {
            get { return _usetime; }
            set
            {
                _usetime = value;
                RaisePropertyChanged("usetime");
            }
        }
        //代金券使用标识 0：未使用 1：已使用 2：红冲
        int _useflag = default(int);
        /// <summary>
        /// Defaults to 0, the first listed state; no check rejects values outside the three listed.
        /// </summary>
        public int useflag
        {
            get { return _useflag; }
            set
            {
                _useflag = value;
                RaisePropertyChanged("useflag");
            }
        }
        //备注
        string _memo = default(string);
        public string memo
        {
            get { return _memo; }
            set
            {
                _memo = value;
                RaisePropertyChanged("memo");
            }
        }
        //发行人openid
        string _openid = default(string);
        public string openid
        {
            get { return _openid; }
            set
            {
                _openid = value;
                RaisePropertyChanged("openid");
            }
        }
        //单张面额
        decimal _faceamt = default(decimal);
        /// <summary>
        /// Read by faceamtText, which shows it as an amount when dcoupontype is 1 and as a discount
        /// figure otherwise.
        /// </summary>
        public decimal faceamt
        {
            get { return _faceamt; }
            set
            {
                _faceamt = value;
                RaisePropertyChanged("faceamt");
            }
        }
        //起订金额
        decimal _minamt = default(decimal);
        public decimal minamt
        {
            get { return _minamt; }
            set
            {
                _minamt = value;
                RaisePropertyChanged("minamt");
            }
        }
        //实时余额
        decimal _realamt = default(decimal);
        /// <summary>
        /// Stored as given; nothing here keeps it between zero and faceamt or updates it after use.
        /// </summary>
        public decimal realamt
        {
            get { return _realamt; }
            set
            {
                _realamt = value;
                RaisePropertyChanged("realamt");
            }
        }
        //有效开始日期
        DateTime _validstart = default(DateTime);
        /// <summary>
        /// No check keeps validstart at or before validend, and usageflag is not computed from
        /// these dates in this class.
        /// </summary>
        public DateTime validstart
        {
            get { return _validstart; }
            set
            {
                _validstart = value;
                RaisePropertyChanged("validstart");
            }
        }
        //有效结束日期
        DateTime _validend = default(DateTime);
        public DateTime validend
        {
            get { return _validend; }
            set
            {
                _validend = value;
                RaisePropertyChanged("validend");
            }
        }
        //标识
        string _fid = default(string);
        public string fid
        {
            get { return _fid; }
            set
            {
                _fid = value;
                RaisePropertyChanged("fid");
            }
        }
        //代金券创建日期
        DateTime _createtime = default(DateTime);
        public DateTime createtime
        {
            get { return _createtime; }
            set
            {
                _createtime = value;
                RaisePropertyChanged("createtime");
            }
        }
        // 优惠券类型  1-代金券模式, 2-折扣券模式
        int _coupontype = default(int);
        /// <summary>
        /// faceamtText branches on dcoupontype, not on this field; the two are assigned separately
        /// and nothing here keeps them equal.
        /// </summary>
        public int coupontype
        {
            get { return _coupontype; }
            set
            {
                _coupontype = value;
                RaisePropertyChanged("coupontype");
            }
        }
        //对应单据类型和流水号
        string _billno = default(string);
        /// <summary>
        /// Held as one string; this class does not split it into its parts.
        /// </summary>
        public string billno
        {
            get { return _billno; }
            set
            {
                _billno = value;
                RaisePropertyChanged("billno");
            }
        }
        //使用范围
        string _usescope = default(string);
        public virtual string usescope
        {
            get { return _usescope; }
            set
            {
                _usescope = value;
                RaisePropertyChanged("usescope");
            }
        }
        //每单限制件数  0--没限制、1--限制只能用在一张单上
        int _itemlimit = default(int);
        /// <summary>
        /// A stored setting only; no member of this class reads it.
        /// </summary>
        public int itemlimit
        {
            get { return _itemlimit; }
            set
            {
                _itemlimit = value;
                RaisePropertyChanged("itemlimit");
            }
        }
        //商品名单 保存商品品类id列表
        List<string> _limitidlist = default(List<string>);
        /// <summary>
        /// Defaults to null. Only assigning a new list calls RaisePropertyChanged; adding or
        /// removing items in the current list does not.
        /// </summary>
        public List<string> limitidlist
        {
            get { return _limitidlist; }
            set
            {
                _limitidlist = value;
                RaisePropertyChanged("limitidlist");
            }
        }
        //每日次数 0--没限制，1--限制一天只能使用1次，以此类推
        int _limitnum = default(int);
        /// <summary>
        /// Nothing in this class compares limitnum with todayUsedCoupon, or viplimitnum with
        /// vipTodayUsedCoupon; all four are plain stored counts.
        /// </summary>
        public int limitnum
        {
            get { return _limitnum; }
            set
            {
                _limitnum = value;
                RaisePropertyChanged("limitnum");
            }
        }
        //当天已用券数
        int _todayUsedCoupon = default(int);
        public int todayUsedCoupon
        {
            get { return _todayUsedCoupon; }
            set
            {
                _todayUsedCoupon = value;
                RaisePropertyChanged("todayUsedCoupon");
            }
        }
        //单点会员每日可用券数
        int _viplimitnum = default(int);
        public int viplimitnum
        {
            get { return _viplimitnum; }
            set
            {
                _viplimitnum = value;
                RaisePropertyChanged("viplimitnum");
            }
        }
        //单点会员当天已用券数
        int _vipTodayUsedCoupon = default(int);
        public int vipTodayUsedCoupon
        {
            get { return _vipTodayUsedCoupon; }
            set
            {
                _vipTodayUsedCoupon = value;
                RaisePropertyChanged("vipTodayUsedCoupon");
            }
        }

        //以下是非数据库字段
        int _usageflag;//到期标识 1-正常 2-即将到期 3-已经过了有效期
        /// <summary>
        /// Defaults to 0, which is none of the three states listed beside the field.
        /// </summary>
        public int usageflag
        {
            get { return _usageflag; }
            set { _usageflag = value; }
        }
        //在打印小票时用到的数据类型
        int _dcoupontype;//判断是代金券还是折扣券  1-代金券类型 2-折扣券类型
        /// <summary>
        /// Defaults to 0, which faceamtText treats the same as 2: any value other than 1 gets the
        /// discount suffix.
        /// </summary>
        public int dcoupontype
        {
            get { return _dcoupontype; }
            set { _dcoupontype = value; }
        }
        decimal _maxprice;
        public decimal maxprice
        {
            get { return _maxprice; }
            set { _maxprice = value; }
        }
        decimal _faceamtNew;//新算的面值用于折扣券，faceamt最大值
        /// <summary>
        /// Assigned independently; this class neither computes it from faceamt nor uses it to cap
        /// faceamt.
        /// </summary>
        public decimal faceamtNew
        {
            get { return _faceamtNew; }
            set { _faceamtNew = value; }
        }
        string _faceamtText;

        /// <summary>
        /// Example: faceamt 20 with dcoupontype 1 reads 20元, and faceamt 8.5 with dcoupontype 2
        /// reads 8.5折; because decimal keeps its scale, 20.00 reads 20.00元.
        /// </summary>
        public virtual string faceamtText
        {
            get
            {
                //代金券
                if (this.dcoupontype == 1)
                {
                    // decimal.ToString() uses the current culture, so the decimal separator
                    // follows the machine's regional settings.
                    return faceamt.ToString() + "元";
                }
                else //折扣券
                {
                    return faceamt.ToString() + "折";
                }
            }
            set
            {
                _faceamtText = value;
                this.RaisePropertyChanged("faceamtText");
            }
        }
        /// <summary>
        /// Auto-property starting null; neither assigning it nor changing its items calls
        /// RaisePropertyChanged.
        /// </summary>
        public List<FavProductDto> favproductlist { get; set; }
        /// <summary>
        /// favpayamt and favcardnotpay are separate stored amounts; nothing here sums them or
        /// checks them against faceamt or realamt.
        /// </summary>
        public decimal favpayamt { get; set; }//已付金额
        public decimal favcardnotpay { get; set; }//未付金额
    }
}
