/*
 * Holds one sale bill header as a set of properties that notify listeners when they change,
 * together with its list of line items. Each setter stores the value in its private backing field
 * and then calls RaisePropertyChanged with the property's own name, so code bound to the object
 * can refresh that property. The setters do not compare old and new values, so assigning an equal
 * value still raises a notification. Status is the one linked pair: statusdesc is computed from
 * the status field, so changing status also announces statusdesc. The Serializable attribute marks
 * instances, including the detail list they reference, for serialization by field.
 */
using System;
using System.Collections.Generic;
namespace Models.DBModels
{
    /// <summary>
    /// 零售单主表
    /// </summary>
    [Serializable]
    public class t_pf_sell_master_Model : NotificationObject
    {
        /// <summary>
        /// 单据主键
        /// </summary>
        public long id { get { return _id; } set { _id = value; RaisePropertyChanged("id"); } }
        /// <summary>
        /// Backing field for id. Every other simple property below keeps the same shape of a public
        /// property plus one private field of the same type, kept on one line.
        /// </summary>
        private long _id;
        /// <summary>
        /// 销货店铺
        /// </summary>
        public int spid { get { return _spid; } set { _spid = value; RaisePropertyChanged("spid"); } }private int _spid;
        /// <summary>
        /// 发货店铺
        /// </summary>
        public int sid { get { return _sid; } set { _sid = value; RaisePropertyChanged("sid"); } }private int _sid;
        /// <summary>
        /// 收货店铺
        /// </summary>
        public int bsid { get { return _bsid; } set { _bsid = value; RaisePropertyChanged("bsid"); } }private int _bsid;
        /// <summary>
        /// 单据编码
        /// </summary>
        public string billid { get { return _billid; } set { _billid = value; RaisePropertyChanged("billid"); } }private string _billid;
        /// <summary>
        /// 单据编号
        /// </summary>
        public string billno { get { return _billno; } set { _billno = value; RaisePropertyChanged("billno"); } }private string _billno;
        /// <summary>
        /// 客户编码
        /// </summary>
        public string custid { get { return _custid; } set { _custid = value; RaisePropertyChanged("custid"); } }private string _custid;
        /// <summary>
        /// 客户名称
        /// </summary>
        public string custname { get { return _custname; } set { _custname = value; RaisePropertyChanged("custname"); } }private string _custname;
        /// <summary>
        /// 电话
        /// </summary>
        public string custtel { get { return _custtel; } set { _custtel = value; RaisePropertyChanged("custtel"); } }private string _custtel;
        /// <summary>
        /// 联系人
        /// </summary>
        public string custlinkman { get { return _custlinkman; } set { _custlinkman = value; RaisePropertyChanged("custlinkman"); } }private string _custlinkman;
        /// <summary>
        /// 地址
        /// </summary>
        public string custadr { get { return _custadr; } set { _custadr = value; RaisePropertyChanged("custadr"); } }private string _custadr;
        /// <summary>
        /// 单据类型(1：零售单，2：零售退单)
        /// </summary>
        public int billtype { get { return _billtype; } set { _billtype = value; RaisePropertyChanged("billtype"); } }private int _billtype;
        /// <summary>
        /// 单据日期
        /// </summary>
        public DateTime billdate { get { return _billdate; } set { _billdate = value; RaisePropertyChanged("billdate"); } }private DateTime _billdate;
        /// <summary>
        /// 单据创建时间
        /// </summary>
        public DateTime createtime { get { return _createtime; } set { _createtime = value; RaisePropertyChanged("createtime"); } }private DateTime _createtime;
        /// <summary>
        /// 创建人编码
        /// </summary>
        public string createid { get { return _createid; } set { _createid = value; RaisePropertyChanged("createid"); } }private string _createid;
        /// <summary>
        /// 创建人名称
        /// </summary>
        public string createname { get { return _createname; } set { _createname = value; RaisePropertyChanged("createname"); } }private string _createname;
        /// <summary>
        /// 确认人编码
        /// </summary>
        public string signid { get { return _signid; } set { _signid = value; RaisePropertyChanged("signid"); } }private string _signid;
        /// <summary>
        /// 确认人名称
        /// </summary>
        public string signname { get { return _signname; } set { _signname = value; RaisePropertyChanged("signname"); } }private string _signname;
        /// <summary>
        /// 确认时间
        /// </summary>
        public DateTime? signtime { get { return _signtime; } set { _signtime = value; RaisePropertyChanged("signtime"); } }private DateTime? _signtime;
        /// <summary>
        /// 单据状态(0：不可用，1：可用)
        /// </summary>
        public int status
        {
            // Returns the raw code; the readable text for it comes from statusdesc.
            get { return _status; }
            set
            {
                // The field is written before any notification, so a handler that reads status or
                // statusdesc during the event already sees the new value.
                _status = value;
                // Tells listeners that status itself changed.
                RaisePropertyChanged("status");
                // Needed because statusdesc has no stored value of its own in its getter and is
                // worked out from _status. Without this call, a view bound to statusdesc would
                // keep showing the old text after status changes, since nothing else would tell it
                // to re-read the property.
                RaisePropertyChanged("statusdesc");
            }
        }
        /// <summary>
        /// Single source of truth for both status and statusdesc. Its default of 0 means a new
        /// instance reads as locked until status is set to 1.
        /// </summary>
        private int _status;
        /// <summary>
        /// 单据状态(0：不可用，1：可用)
        /// </summary>
        public string statusdesc
        {
            // Maps the numeric status to display text on every read instead of caching it.
            get
            {
                // Only the exact value 1 counts as normal. For example, status 1 gives the normal
                // text, while status 0 gives the locked text.
                if (_status == 1)
                    return "正常";
                // Reached for every value other than 1, so 0, negative numbers and unexpected
                // codes such as 2 all display as locked.
                return "已锁定";
            }
            // Accepts a value so that callers or binding code can assign the property.
            set
            {
                // The assigned text goes into _statusdesc, but the getter above reads only
                // _status. Reading statusdesc straight after assigning it therefore still returns
                // the text derived from status.
                _statusdesc = value;
                // Notifies listeners, which then re-read the getter and receive the text computed
                // from _status.
                RaisePropertyChanged("statusdesc");
            }
        }
        /// <summary>
        /// Written only by the statusdesc setter; the statusdesc getter never reads it.
        /// </summary>
        private string _statusdesc;
        /// <summary>
        /// 零售类型(0:正常零售,1:赠品零售)
        /// </summary>
        public int retstatus { get { return _retstatus; } set { _retstatus = value; RaisePropertyChanged("retstatus"); } }private int _retstatus;
        /// <summary>
        /// 款项状态
        /// </summary>
        public int paystatus { get { return _paystatus; } set { _paystatus = value; RaisePropertyChanged("paystatus"); } }private int _paystatus;
        /// <summary>
        /// 送货员编码
        /// </summary>
        public string saleid { get { return _saleid; } set { _saleid = value; RaisePropertyChanged("saleid"); } }private string _saleid;
        /// <summary>
        /// 送货员名称
        /// </summary>
        public string salename { get { return _salename; } set { _salename = value; RaisePropertyChanged("salename"); } }private string _salename;
        /// <summary>
        /// 退货原始单据编码
        /// </summary>
        public string refbillid { get { return _refbillid; } set { _refbillid = value; RaisePropertyChanged("refbillid"); } }private string _refbillid;
        /// <summary>
        /// 退货原始单据编号
        /// </summary>
        public string refbillno { get { return _refbillno; } set { _refbillno = value; RaisePropertyChanged("refbillno"); } }private string _refbillno;
        /// <summary>
        /// 款项日期
        /// </summary>
        public DateTime? paydate { get { return _paydate; } set { _paydate = value; RaisePropertyChanged("paydate"); } }private DateTime? _paydate;
        /// <summary>
        /// 单据金额
        /// </summary>
        public decimal billamt { get { return _billamt; } set { _billamt = value; RaisePropertyChanged("billamt"); } }private decimal _billamt;
        /// <summary>
        /// 本次实收金额
        /// </summary>
        public decimal currpayamt { get { return _currpayamt; } set { _currpayamt = value; RaisePropertyChanged("currpayamt"); } }private decimal _currpayamt;
        /// <summary>
        /// 欠款金额
        /// </summary>
        public decimal amountofarrears { get { return _amountofarrears; } set { _amountofarrears = value; RaisePropertyChanged("amountofarrears"); } }private decimal _amountofarrears;
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get { return _remark; } set { _remark = value; RaisePropertyChanged("remark"); } }private string _remark;
        /// <summary>
        /// 打印次数
        /// </summary>
        public int printnum { get { return _printnum; } set { _printnum = value; RaisePropertyChanged("printnum"); } }private int _printnum;
        /// <summary>
        /// 提单人编码
        /// </summary>
        public string senderid { get { return _senderid; } set { _senderid = value; RaisePropertyChanged("senderid"); } }private string _senderid;
        /// <summary>
        /// 提单人名称
        /// </summary>
        public string sendername { get { return _sendername; } set { _sendername = value; RaisePropertyChanged("sendername"); } }private string _sendername;
        /// <summary>
        /// 计价金额
        /// </summary>
        public decimal payamt { get { return _payamt; } set { _payamt = value; RaisePropertyChanged("payamt"); } }private decimal _payamt;
        /// <summary>
        /// 赠品合计金额
        /// </summary>
        public decimal freeamt { get { return _freeamt; } set { _freeamt = value; RaisePropertyChanged("freeamt"); } }private decimal _freeamt;
        /// <summary>
        /// 预付款冲减本期应收
        /// </summary>
        public decimal prepaidamt { get { return _prepaidamt; } set { _prepaidamt = value; RaisePropertyChanged("prepaidamt"); } }private decimal _prepaidamt;
        /// <summary>
        /// 预付款冲减本期应收
        /// </summary>
        public decimal prepayamt { get { return _prepayamt; } set { _prepayamt = value; RaisePropertyChanged("prepayamt"); } }private decimal _prepayamt;
        /// <summary>
        /// 零售单明细
        /// </summary>
        public List<t_pf_sell_detail_Model> DetailList { get { return _DetailList; } set { _DetailList = value; RaisePropertyChanged("DetailList"); } }private List<t_pf_sell_detail_Model> _DetailList;
    }
}
