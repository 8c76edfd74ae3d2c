/*
 * Holds one shift handover record for a register as a bindable object. It carries the operator,
 * login and logout times, sale and return counts and amounts, the amount payable and the amount
 * paid, and related totals. Setters store into backing fields and call RaisePropertyChanged with
 * their own name. The setters of opercode, opername, saleamt and payableamt also raise the name of
 * a read-only display property (formatopername, formatsaleamt or formatpayableamt) that is rebuilt
 * from the fields on every read, so text bound to the formatted value refreshes together with the
 * raw value. Several members are virtual, so a subclass can replace the formatting or the update
 * flag.
 */
using System;
using System.Xml.Serialization;
namespace Models.DBModels
{
    /// <summary>
    /// 继承自INotifyPropertyChanged接口，作用于页面交互，
    /// 当数据源的属性的值产生变化时，通知客户端
    /// </summary>
    [Serializable]
    public class t_sale_jkd_Model : NotificationObject
    {
        #region Model
        private int _id;
        private int _sid;
        private int _spid;
        private string _flowid;
        private string _flowno;
        private string _operid;
        private string _opercode;
        private string _opername;
        /// <summary>
        /// DateTime fields start at DateTime.MinValue until assigned, so an unset logout time reads
        /// as that minimum rather than as missing.
        /// </summary>
        private DateTime _logintime;
        private DateTime _logouttime;
        private string _machno;
        private int _salecnt;
        private int _returncnt;
        private decimal _returnamt;
        private decimal _halfdraw;
        private decimal _saleamt;
        /// <summary>
        /// Nullable on purpose: null means the payable amount has not been calculated yet, which
        /// formatpayableamt shows as a placeholder; every other amount field starts at 0.
        /// </summary>
        private decimal? _payableamt;
        private decimal _payamt;
        /// <summary>
        /// Starts as an empty string, not null, so payamttext can be displayed or concatenated on a
        /// fresh record.
        /// </summary>
        private string _payamttext = "";
        private DateTime _createtime;
        private int _upflag;
        private string _remark;
        /// <summary>
        /// Starts at 1, so a new record reports "update" under the 0/1 convention on appupdateflag
        /// until a caller sets it to 0.
        /// </summary>
        private int _appupdateflag = 1;
        private decimal _dutyamt;
        private decimal _presentqty;
        private decimal _presentamt;
        private decimal _discountamt;
        private decimal _onlinesaleamt;
        private decimal _offlinesaleamt;
        private string _banknotecounter;
        public int id
        {
            set { _id = value; RaisePropertyChanged("id"); }
            get { return _id; }
        }
        /// <summary>
        /// 门店ID
        /// </summary>
        public int sid
        {
            set { _sid = value; RaisePropertyChanged("sid"); }
            get { return _sid; }
        }
        /// <summary>
        /// 市场号
        /// </summary>
        public int spid
        {
            set { _spid = value; RaisePropertyChanged("spid"); }
            get { return _spid; }
        }
        /// <summary>
        /// 交易流水ID
        /// </summary>
        public string flowid
        {
            set { _flowid = value; RaisePropertyChanged("flowid"); }
            get { return _flowid; }
        }
        /// <summary>
        /// 交易流水单号
        /// </summary>
        public string flowno
        {
            set { _flowno = value; RaisePropertyChanged("flowno"); }
            get { return _flowno; }
        }
        /// <summary>
        /// 操作员ID
        /// </summary>
        public string operid
        {
            set { _operid = value; RaisePropertyChanged("operid"); }
            get { return _operid; }
        }
        /// <summary>
        /// 操作员编号
        /// </summary>
        public string opercode
        {
            // Also raises formatopername because that text embeds the code; without it, a bound
            // view would keep showing the old code.
            set { _opercode = value; RaisePropertyChanged("opercode"); RaisePropertyChanged("formatopername"); }
            get { return _opercode; }
        }
        /// <summary>
        /// 操作员姓名
        /// </summary>
        public string opername
        {
            set { _opername = value; RaisePropertyChanged("opername"); RaisePropertyChanged("formatopername"); }
            get { return _opername; }
        }
        /// <summary>
        /// 格式化的操作员信息
        /// </summary>
        public virtual string formatopername
        {
            // Built on each read by concatenation, where null parts become empty: name "A" with
            // code "01" gives "A (01)", and with both unset the result is " ()".
            get { return _opername + " (" + _opercode + ")"; }
        }
        /// <summary>
        /// 登陆时间
        /// </summary>
        public DateTime logintime
        {
            set { _logintime = value; RaisePropertyChanged("logintime"); }
            get { return _logintime; }
        }
        /// <summary>
        /// 登出时间
        /// </summary>
        public DateTime logouttime
        {
            set { _logouttime = value; RaisePropertyChanged("logouttime"); }
            get { return _logouttime; }
        }
        /// <summary>
        /// 机器号
        /// </summary>
        public string machno
        {
            set { _machno = value; RaisePropertyChanged("machno"); }
            get { return _machno; }
        }
        /// <summary>
        /// 销售数量
        /// </summary>
        public int salecnt
        {
            set { _salecnt = value; RaisePropertyChanged("salecnt"); }
            get { return _salecnt; }
        }
        /// <summary>
        /// 退货数量
        /// </summary>
        public int returncnt
        {
            set { _returncnt = value; RaisePropertyChanged("returncnt"); }
            get { return _returncnt; }
        }
        /// <summary>
        /// 退货金额
        /// </summary>
        public decimal returnamt
        {
            set { _returnamt = value; RaisePropertyChanged("returnamt"); }
            get { return _returnamt; }
        }
        /// <summary>
        /// 半抽斗领取现金
        /// </summary>
        public decimal halfdraw
        {
            set { _halfdraw = value; RaisePropertyChanged("halfdraw"); }
            get { return _halfdraw; }
        }
        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal saleamt
        {
            // Also raises formatsaleamt, since that text is derived from this field and has no
            // setter of its own.
            set { _saleamt = value; RaisePropertyChanged("saleamt"); RaisePropertyChanged("formatsaleamt"); }
            get { return _saleamt; }
        }
        /// <summary>
        /// 格式化的销售金额
        /// </summary>
        public virtual string formatsaleamt
        {
            // "N2" formats with the current culture: two decimals plus group separators, so 1234.5
            // becomes "￥1,234.50" under a culture that groups with commas.
            get { return "￥" + _saleamt.ToString("N2"); }
        }
        /// <summary>
        /// 应交款
        /// </summary>
        public decimal? payableamt
        {
            // Raises formatpayableamt as well, so assigning null switches bound text back to the
            // placeholder and assigning a number switches it to an amount.
            set { _payableamt = value; RaisePropertyChanged("payableamt"); RaisePropertyChanged("formatpayableamt"); }
            get { return _payableamt; }
        }
        /// <summary>
        /// 格式化的应交款
        /// </summary>
        public virtual string formatpayableamt
        {
            // Null yields the fixed placeholder text, while a value, even 0, yields a currency
            // amount such as "￥0.00", so "not calculated" and "nothing payable" stay
            // distinguishable.
            get { if (!_payableamt.HasValue) { return "未计算";} else { return "￥" + _payableamt.Value.ToString("N2");} }
        }
        /// <summary>
        /// 实交款
        /// </summary> 
        public decimal payamt
        {
            // Only payamt itself is notified; payamttext is a separate string that is not derived
            // from this amount and must be set on its own.
            set { _payamt = value; RaisePropertyChanged("payamt"); }
            get { return _payamt; }
        }
        /// <summary>
        /// 实交款文本
        /// </summary>
        public string payamttext
        {
            set { _payamttext = value; RaisePropertyChanged("payamttext"); }
            get { return _payamttext; }
        }
        /// <summary>
        /// 单据生成时间
        /// </summary>
        public DateTime createtime
        {
            set { _createtime = value; RaisePropertyChanged("createtime"); }
            get { return _createtime; }
        }
        /// <summary>
        /// 收款局上传标志
        /// </summary>
        public int upflag
        {
            set { _upflag = value; RaisePropertyChanged("upflag"); }
            get { return _upflag; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark
        {
            set { _remark = value; RaisePropertyChanged("remark"); }
            get { return _remark; }
        }
        /// <summary>
        /// 是否更新 0 否 1 是
        /// </summary>
        public virtual int appupdateflag
        {
            // Virtual so a subclass can change how the update flag is stored or reported.
            set { _appupdateflag = value; RaisePropertyChanged("appupdateflag"); }
            get { return _appupdateflag; }
        }
        /// <summary>
        /// 关税金额
        /// </summary>
        public decimal dutyamt
        {
            set { _dutyamt = value; RaisePropertyChanged("dutyamt"); }
            get { return _dutyamt; }
        }
        /// <summary>
        /// 赠品数量
        /// </summary>
        public decimal presentqty
        {
            set { _presentqty = value; RaisePropertyChanged("presentqty"); }
            get { return _presentqty; }
        }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal presentamt
        {
            set { _presentamt = value; RaisePropertyChanged("presentamt"); }
            get { return _presentamt; }
        }
        /// <summary>
        /// 商品折扣金额
        /// </summary>
        public decimal discountamt
        {
            set { _discountamt = value; RaisePropertyChanged("discountamt"); }
            get { return _discountamt; }
        }
        /// <summary>
        /// 线上销售金额
        /// </summary>
        public decimal onlinesaleamt
        {
            set { _onlinesaleamt = value; RaisePropertyChanged("onlinesaleamt"); }
            get { return _onlinesaleamt; }
        }
        /// <summary>
        /// 线下销售金额
        /// </summary>
        public decimal offlinesaleamt
        {
            set { _offlinesaleamt = value; RaisePropertyChanged("offlinesaleamt"); }
            get { return _offlinesaleamt; }
        }
        /// <summary>
        /// 现金钱箱
        /// </summary>
        public string banknotecounter
        {
            set { _banknotecounter = value; RaisePropertyChanged("banknotecounter"); }
            get { return _banknotecounter; }
        }
        #endregion Model

    }
} 
