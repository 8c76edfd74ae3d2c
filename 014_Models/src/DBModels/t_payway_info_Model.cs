/*
 * Holds one payment method: its provider, shortcut code and name, a rate, and flags for shift
 * handover, daily settlement, points display, cash drawer, member accumulation, upload and
 * zero-amount removal. It also holds a payment category, an external payment id, the operator and
 * timestamps. Most setters store the value and then call RaisePropertyChanged with the property
 * name. Two break that pattern: opencashflag also assigns opendrawer through that property's
 * setter, and removezeroflag assigns without notifying. vipaddflag, changeflag and removezeroflag
 * start at 1. The other ints start at 0, and the strings start at null.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class t_payway_info_Model : NotificationObject
    {
        /// <summary>
        /// 主键
        /// </summary>		
        private int _id;
        public int id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("id");
            }
        }
        /// <summary>
        /// 服务提供商ID
        /// </summary>		
        private int _spid;
        public int spid
        {
            get { return _spid; }
            set
            {
                _spid = value;
                RaisePropertyChanged("spid");
            }
        }
        /// <summary>
        /// 快捷码
        /// </summary>		
        private string _code;
        /// <summary>
        /// code is a string, unlike the int code in the menu model, so leading zeros or letters are
        /// kept as typed.
        /// </summary>
        public string code
        {
            get { return _code; }
            set
            {
                _code = value;
                RaisePropertyChanged("code");
            }
        }
        /// <summary>
        /// 支付方式名称
        /// </summary>		
        private string _name;
        public string name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("name");
            }
        }
        /// <summary>
        /// 支付比率
        /// </summary>		
        private decimal _rate;
        /// <summary>
        /// A decimal with no range check, so zero, negative or very large rates are all stored as
        /// given.
        /// </summary>
        public decimal rate
        {
            get { return _rate; }
            set { _rate = value; RaisePropertyChanged("rate"); }
        }
        /// <summary>
        /// 收银员交接班需要标识
        /// </summary>		
        private int _handoverflag;
        public int handoverflag
        {
            get { return _handoverflag; }
            set { _handoverflag = value; RaisePropertyChanged("handoverflag"); }
        }
        /// <summary>
        /// 营业员日结需要标识
        /// </summary>		
        private int _stopflag; //4支付方式使用
        public int stopflag
        {
            get { return _stopflag; }
            set { _stopflag = value; RaisePropertyChanged("stopflag"); }
        }
        /// <summary>
        /// 状态标识
        /// </summary>		
        private int _status;
        public int status
        {
            get { return _status; }
            set { _status = value; RaisePropertyChanged("status"); }
        }
        /// <summary>
        /// 排序顺序
        /// </summary>		
        private int _isort;
        public int isort
        {
            get { return _isort; }
            set { _isort = value; RaisePropertyChanged("isort"); }
        }
        /// <summary>
        /// 支付方式(0 现金, 1 非现金 2 储值卡 3优惠券4 扫码支付)
        /// </summary>		
        private int _paytype;
        /// <summary>
        /// An int whose setter accepts values outside the five categories listed above; callers
        /// must keep it in range.
        /// </summary>
        public int paytype
        {
            get { return _paytype; }
            set { _paytype = value; RaisePropertyChanged("paytype"); }
        }
        /// <summary>
        /// 创建时间
        /// </summary>		
        private DateTime _createtime;
        /// <summary>
        /// createtime and udpatetime each default to DateTime.MinValue. Neither one is stamped
        /// automatically when other properties change.
        /// </summary>
        public DateTime createtime
        {
            get { return _createtime; }
            set { _createtime = value; RaisePropertyChanged("createtime"); }
        }
        /// <summary>
        /// 更新时间
        /// </summary>		
        private DateTime _udpatetime;
        public DateTime udpatetime
        {
            get { return _udpatetime; }
            set { _udpatetime = value; RaisePropertyChanged("udpatetime"); }
        }
        /// <summary>
        /// 屏显积分标识 0为不显示  1为显示
        /// </summary>		
        private int _pointflag;
        public int pointflag
        {
            get { return _pointflag; }
            set { _pointflag = value; RaisePropertyChanged("pointflag"); }
        }
        /// <summary>
        /// 是否钱箱打开
        /// </summary>		
        private int _opendrawer;
        public int opendrawer
        {
            get { return _opendrawer; }
            set
            {
                _opendrawer = value;
                RaisePropertyChanged("opendrawer");
            }
        }
        /// <summary>
        /// 是否开启分期付款
        /// </summary>
        private int _opencashflag;
        public int opencashflag
        {
            get { return _opencashflag; }
            set
            {
                _opencashflag = value;
                RaisePropertyChanged("opencashflag");
                // This goes through the opendrawer property, so its notification fires after
                // opencashflag's and both end up equal; for example, setting opencashflag to 1
                // leaves opendrawer at 1. Setting opendrawer directly does not change
                // opencashflag.
                this.opendrawer = opencashflag;
            }
        }

        /// <summary>
        /// 支付标示（对应服务器enum EnumPaymentLinkType支付方式）
        /// </summary>		
        private string _payid;
        /// <summary>
        /// Held as text, so matching against the server's payment types depends on the string form
        /// used by whoever fills it.
        /// </summary>
        public string payid
        {
            get { return _payid; }
            set { _payid = value; RaisePropertyChanged("payid"); }
        }
        /// <summary>
        /// 操作者ID
        /// </summary>		
        private string _operid;
        public string operid
        {
            get { return _operid; }
            set
            {
                _operid = value;
                RaisePropertyChanged("operid");
            }
        }
        /// <summary>
        /// 操作者名称
        /// </summary>		
        private string _opername;
        public string opername
        {
            get { return _opername; }
            set
            {
                _opername = value;
                RaisePropertyChanged("opername");
            }
        }
        /// <summary>
        /// 会员金额累加标识
        /// </summary>		
        private int _vipaddflag = 1;
        /// <summary>
        /// Defaults to 1 rather than 0, so a newly built payment method has this flag on until it
        /// is cleared.
        /// </summary>
        public int vipaddflag
        {
            get { return _vipaddflag; }
            set
            {
                _vipaddflag = value;
                RaisePropertyChanged("vipaddflag");
            }
        }
        /// <summary>
        /// 是否需要上传标识 
        /// </summary>		
        private int _changeflag = 1;
        /// <summary>
        /// Starts at 1, so a freshly constructed object begins marked as needing upload under its
        /// own comment's meaning.
        /// </summary>
        public int changeflag
        {
            get { return _changeflag; }
            set
            {
                _changeflag = value;
                RaisePropertyChanged("changeflag");
            }
        }
        /// <summary>
        /// 银行ID,为了只需要积分而设置
        /// </summary>		
        private string _bankid;
        /// <summary>
        /// May stay null, since no default is given and nothing here requires a value.
        /// </summary>
        public string bankid
        {
            get { return _bankid; }
            set
            {
                _bankid = value;
                RaisePropertyChanged("bankid");
            }
        }

        /// <summary>
        /// 去除支付金额为 0 的支付方式 (防止干扰)
        /// </summary>
        private int _removezeroflag = 1;
        public int removezeroflag
        {
            get { return _removezeroflag; }
            // No RaisePropertyChanged call here, so a view bound to removezeroflag keeps the old
            // value after this setter runs.
            set { _removezeroflag = value; }
        }
    }
}
