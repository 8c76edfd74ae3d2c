/*
 * Carries one member's remaining-quantity record as a serializable, bindable data object, along
 * with the sale, product and member-type details shown next to it. Almost every setter stores its
 * value and then calls the inherited RaisePropertyChanged with the property's name, so listeners
 * learn of edits. The only derived value is surplus, which is computed from addnum and decnum on
 * each read. Both of those setters also announce surplus, so views showing it read it again. The
 * type has no methods and enforces no ranges or call order.
 */
using System;

// 会员余量
namespace Models.DBModels
{
    [Serializable]
    public class t_vip_cardnum_total_Model : NotificationObject
    {
        private long _id;//主键id

        /// <summary>
        /// This key is a long, wider than the int key used by the limit-sale model.
        /// </summary>
        public long id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("id"); }
        }
        private int _spid;//机构id

        public int spid
        {
            get { return _spid; }
            set { _spid = value; RaisePropertyChanged("spid"); }
        }
        private int _sid;//商店id

        public int sid
        {
            get { return _sid; }
            set { _sid = value; RaisePropertyChanged("sid"); }
        }
        private string _vipid;//会员编号

        public string vipid
        {
            get { return _vipid; }
            set { _vipid = value; RaisePropertyChanged("vipid"); }
        }
        private string _vipno;//会员卡号

        public string vipno
        {
            get { return _vipno; }
            set { _vipno = value; RaisePropertyChanged("vipno"); }
        }
        private string _vipname;//会员名称

        public string vipname
        {
            get { return _vipname; }
            set { _vipname = value; RaisePropertyChanged("vipname"); }
        }
        private string _productid;//销售单号

        public string productid
        {
            get { return _productid; }
            set { _productid = value; RaisePropertyChanged("productid"); }
        }
        private decimal _addnum;//增加数量，为正数

        public decimal addnum
        {
            get { return _addnum; }
            // Besides its own name, the setter announces surplus, because surplus has no backing
            // field or setter and would otherwise never report that its computed value changed.
            set { _addnum = value; RaisePropertyChanged("addnum"); RaisePropertyChanged("surplus"); }
        }
        private decimal _decnum;//扣减数量，为正数

        public decimal decnum
        {
            get { return _decnum; }
            // Announces surplus as well as decnum for the same reason as addnum: surplus is
            // recomputed from both fields on every read.
            set { _decnum = value; RaisePropertyChanged("decnum"); RaisePropertyChanged("surplus"); }
        }
        private int _validflag;//有效标志

        public int validflag
        {
            get { return _validflag; }
            set { _validflag = value; RaisePropertyChanged("validflag"); }
        }
        private DateTime? _validdate;//有限日期

        /// <summary>
        /// This date is nullable, so a record may have no date at all. Unlike it, createtime and
        /// updatetime fall back to DateTime.MinValue when never assigned.
        /// </summary>
        public DateTime? validdate
        {
            get { return _validdate; }
            set { _validdate = value; RaisePropertyChanged("validdate"); }
        }
        private int _status;//状态

        public int status
        {
            get { return _status; }
            set { _status = value; RaisePropertyChanged("status"); }
        }
        private DateTime _createtime;//创建时间

        public DateTime createtime
        {
            get { return _createtime; }
            set { _createtime = value; RaisePropertyChanged("createtime"); }
        }
        private DateTime _updatetime;//最后更新时间

        public DateTime updatetime
        {
            get { return _updatetime; }
            set { _updatetime = value; RaisePropertyChanged("updatetime"); }
        }

        /// <summary>
        /// Returns zero whenever addnum is zero, even if decnum is not: addnum 0 and decnum 3 give
        /// 0, not -3. Otherwise it returns addnum minus decnum, so addnum 10 and decnum 4 give 6.
        /// The middle branch, which returns addnum when decnum is zero, yields the same number the
        /// subtraction would. Because the property is virtual, a subclass may replace the formula,
        /// but the notifications from addnum and decnum still name surplus.
        /// </summary>
        public virtual decimal surplus
        {
            get { return addnum == decimal.Zero ? decimal.Zero : (decnum == decimal.Zero ? addnum : (addnum - decnum)); }
        }//剩余

        private string _name; //会员类型名称

        public string name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("name"); }
        }
        private int _seq;//会员类型排序

        public int seq
        {
            get { return _seq; }
            set { _seq = value; RaisePropertyChanged("seq"); }
        }
        private string _code;//会员类型编码

        public string code
        {
            get { return _code; }
            set { _code = value; RaisePropertyChanged("code"); }
        }
        private bool _IsSelected;//是否选中

        /// <summary>
        /// This property is virtual, like surplus, so a derived type can change how selection is
        /// stored or reported.
        /// </summary>
        public virtual bool IsSelected
        {
            get { return _IsSelected; }
            set { _IsSelected = value; RaisePropertyChanged("IsSelected"); }
        }

        /// <summary>
        /// Starts at 1 rather than 0, so a new instance already carries a quantity of one until a
        /// caller sets another value.
        /// </summary>
        private decimal _refundnum = 1;//退货数量
        public decimal refundnum//退货数量
        {
            get { return _refundnum; }
            set { _refundnum = value; RaisePropertyChanged("refundnum"); }
        }

        private decimal _sellprice;//销售价格

        public decimal sellprice
        {
            get { return _sellprice; }
            set { _sellprice = value; RaisePropertyChanged("sellprice"); }
        }

        /// <summary>
        /// Like refundnum, this defaults to 1, so an untouched instance counts as a single unit.
        /// </summary>
        private decimal _Opernum = 1;//销售数量
        public decimal Opernum//销售数量
        {
            get { return _Opernum; }
            set { _Opernum = value; RaisePropertyChanged("Opernum"); }
        }

        private string _barcode;//条形码

        public string barcode
        {
            get { return _barcode; }
            set { _barcode = value; RaisePropertyChanged("barcode"); }
        }
        private string _saleid;//销售单号ID

        public string saleid
        {
            get { return _saleid; }
            set { _saleid = value; RaisePropertyChanged("saleid"); }
        }
        private DateTime? _periodValiddate;//有限日期条形码最大的有效期

        /// <summary>
        /// The setter only stores the value and raises no change notification, so anything bound to
        /// it sees a new value only when it reads the property again.
        /// </summary>
        public DateTime? periodValiddate
        {
            get { return _periodValiddate; }
            set { _periodValiddate = value; }
        }//有限日期条形码最大的有效期

        private decimal _DetailAddamt;//对账明细总额

        public decimal DetailAddamt
        {
            get { return _DetailAddamt; }
            set { _DetailAddamt = value; RaisePropertyChanged("DetailAddamt"); }
        }

        private decimal _cardnum; //剩余卡余量

        public decimal cardnum
        {
            get { return _cardnum; }
            set { _cardnum = value; RaisePropertyChanged("cardnum"); }
        }

        private string _salename;//销售员名称

        public string salename
        {
            get { return _salename; }
            set { _salename = value; RaisePropertyChanged("salename"); }
        }

        private string _colorname;//颜色名字

        public string colorname
        {
            get { return _colorname; }
            set { _colorname = value; RaisePropertyChanged("colorname"); }
        }

        private string _sizename;//尺码名字

        public string sizename
        {
            get { return _sizename; }
            set { _sizename = value; RaisePropertyChanged("sizename"); }
        }

        /// <summary>
        /// Starts as an empty string, not null, so callers reading serialno on a fresh instance get
        /// an empty value.
        /// </summary>
        private string _serialno = "";//串码

        public string serialno
        {
            get { return this._serialno; }
            set { this._serialno = value; RaisePropertyChanged("serialno"); }
        }
        private string _typeid;//会员类型ID

        public string typeid
        {
            get { return _typeid; }
            set { _typeid = value; RaisePropertyChanged("typeid"); }
        }
        private string _typename;//会员类型名称

        public string typename
        {
            get { return _typename; }
            set { _typename = value; RaisePropertyChanged("typename"); }
        }

        private string _batchno;//品牌批次ID

        public string batchno
        {
            get { return _batchno; }
            set { _batchno = value; RaisePropertyChanged("batchno"); }
        }
    }
}
