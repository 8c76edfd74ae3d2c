/*
 * Holds one supplier record as properties whose setters store a private field and then call the
 * inherited RaisePropertyChanged with the property's name. Most setters do only that, so related
 * pairs such as suptype and suptypename, or salesmanid and salesmanname, stay in step only if the
 * caller keeps them so. The exception is wxsuporderflag, whose setter also fills
 * wxsuporderflagName and wxsuporderspid before calling RaisePropertyChanged for itself. A few
 * fields start with values rather than null: supid and name start as "0" and ImportErrInfo as an
 * empty string. IsSelected and ImportErrInfo are virtual for derived types.
 */
using System;


using System.Windows;

namespace Models.DBModels
{
    /// <summary>
    /// 供应商信息 表对象
    /// </summary>
    [Serializable]
    public class t_supplier_info_Model : NotificationObject
    {
        /// <summary>
        /// 是否选中
        /// </summary>
        private bool _selected;
        /// <summary>
        /// Sits beside the record's data; its setter calls RaisePropertyChanged on every
        /// assignment, including one that repeats the current value.
        /// </summary>
        public virtual bool IsSelected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                RaisePropertyChanged("IsSelected");
            }
        }
        /// <summary>
        /// 记录编号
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

        private int _sid;
        /// <summary>
        /// Has no doc comment; it is stored like the other int keys with no range check, so an
        /// unassigned value and an explicit 0 cannot be told apart.
        /// </summary>
        public int sid
        {
            get { return _sid; }
            set
            {
                _sid = value;
                RaisePropertyChanged("sid");
            }
        }

        /// <summary>
        /// 单位(ID)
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

        private string _ImportErrInfo = "";
        /// <summary>
        /// Empty by default, so until something assigns text it reads as an empty message rather
        /// than null; it is virtual so a derived type can override it.
        /// </summary>
        public virtual string ImportErrInfo
        {
            get { return _ImportErrInfo; }
            set
            {
                _ImportErrInfo = value;
                RaisePropertyChanged("ImportErrInfo");
            }
        }

        /// <summary>
        /// 供应商编码
        /// </summary>
        private string _supid = "0";
        /// <summary>
        /// Begins as the string "0" rather than null, so a new object reports "0" until it is
        /// assigned; name likewise starts as "0".
        /// </summary>
        public string supid
        {
            get { return _supid; }
            set
            {
                _supid = value;
                RaisePropertyChanged("supid");
            }
        }

        /// <summary>
        /// 代码
        /// </summary>
        private string _code;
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
        /// 名称
        /// </summary>
        private string _name = "0";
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
        /// 手机号
        /// </summary>
        private string _mobile;
        public string mobile
        {
            get { return _mobile; }
            set
            {
                _mobile = value;
                RaisePropertyChanged("mobile");
            }
        }

        /// <summary>
        /// 传真号
        /// </summary>
        private string _fax;
        public string fax
        {
            get { return _fax; }
            set
            {
                _fax = value;
                RaisePropertyChanged("fax");
            }
        }

        /// <summary>
        /// 紧急联系人
        /// </summary>
        private string _linkman;
        public string linkman
        {
            get { return _linkman; }
            set
            {
                _linkman = value;
                RaisePropertyChanged("linkman");
            }
        }

        /// <summary>
        /// 地址
        /// </summary>
        private string _address;
        public string address
        {
            get { return _address; }
            set
            {
                _address = value;
                RaisePropertyChanged("address");
            }
        }

        private string _suptype;
        /// <summary>
        /// suptype and suptypename are separate fields: setting the code neither looks up nor
        /// clears the name, so both must be assigned together to stay consistent.
        /// </summary>
        public string suptype
        {
            get { return _suptype; }
            set
            {
                _suptype = value;
                RaisePropertyChanged("suptype");
            }
        }

        private string _suptypename;
        public string suptypename
        {
            get { return _suptypename; }
            set
            {
                _suptypename = value;
                RaisePropertyChanged("suptypename");
            }
        }

        private string _suparea;
        /// <summary>
        /// A free string; nothing in this class checks that the area code exists anywhere.
        /// </summary>
        public string suparea
        {
            get { return _suparea; }
            set
            {
                _suparea = value;
                RaisePropertyChanged("suparea");
            }
        }

        /// <summary>
        /// 业务员编号
        /// </summary>
        private string _salesmanid;
        public string salesmanid
        {
            get { return _salesmanid; }
            set
            {
                _salesmanid = value;
                RaisePropertyChanged("salesmanid");
            }
        }

        /// <summary>
        /// 业务员名称
        /// </summary>
        private string _salesmanname;
        /// <summary>
        /// Set independently of salesmanid, so changing the id leaves the old name in place until
        /// this property is assigned too.
        /// </summary>
        public string salesmanname
        {
            get { return _salesmanname; }
            set
            {
                _salesmanname = value;
                RaisePropertyChanged("salesmanname");
            }
        }

        /// <summary>
        /// 银行
        /// </summary>
        private string _bank;
        public string bank
        {
            get { return _bank; }
            set
            {
                _bank = value;
                RaisePropertyChanged("bank");
            }
        }

        /// <summary>
        /// 银行账户
        /// </summary>
        private string _bankaccount;
        public string bankaccount
        {
            get { return _bankaccount; }
            set
            {
                _bankaccount = value;
                RaisePropertyChanged("bankaccount");
            }
        }

        /// <summary>
        /// 税务登记编号
        /// </summary>
        private string _taxid;
        public string taxid
        {
            get { return _taxid; }
            set
            {
                _taxid = value;
                RaisePropertyChanged("taxid");
            }
        }

        /// <summary>
        /// 营业执照
        /// </summary>
        private string _businesslicense;
        public string businesslicense
        {
            get { return _businesslicense; }
            set
            {
                _businesslicense = value;
                RaisePropertyChanged("businesslicense");
            }
        }

        /// <summary>
        /// 助记码
        /// </summary>
        private string _mnemoniccode;
        public string mnemoniccode
        {
            get { return _mnemoniccode; }
            set
            {
                _mnemoniccode = value;
                RaisePropertyChanged("mnemoniccode");
            }
        }

        /// <summary>
        /// 停用禁用标志（0,可用,-1禁用）
        /// </summary>
        private int _stopflag;
        /// <summary>
        /// Independent of status below: stopflag and status are separate ints with their own
        /// meanings, and neither setter changes the other.
        /// </summary>
        public int stopflag
        {
            get { return _stopflag; }
            set
            {
                _stopflag = value;
                RaisePropertyChanged("stopflag");
            }
        }

        /// <summary>
        /// 预付款余额
        /// </summary>
        private decimal _advance;
        public decimal advance
        {
            get { return _advance; }
            set
            {
                _advance = value;
                RaisePropertyChanged("advance");
            }
        }

        /// <summary>
        /// 期初余额
        /// </summary>
        private decimal _initamt;
        /// <summary>
        /// The amount and its direction live in different fields, and nothing here applies
        /// initamtflag's sign; for example, initamt 100 with initamtflag -1 is stored as 100 and
        /// -1, not as -100.
        /// </summary>
        public decimal initamt
        {
            get { return _initamt; }
            set
            {
                _initamt = value;
                RaisePropertyChanged("initamt");
            }
        }

        /// <summary>
        /// 期初余额方向（1：供应商欠账，-1：本公司欠账）
        /// </summary>
        private int _initamtflag;
        /// <summary>
        /// Defaults to 0, which is neither of the two documented directions, so an object never
        /// given a direction carries no valid one.
        /// </summary>
        public int initamtflag
        {
            get { return _initamtflag; }
            set
            {
                _initamtflag = value;
                RaisePropertyChanged("initamtflag");
            }
        }

        /// <summary>
        /// 结算方式：1现金结算  2月结  3延期结算
        /// </summary>
        private int _Settlementmethod;
        /// <summary>
        /// The default of 0 is none of the three documented methods, and no setter here checks the
        /// value or ties it to Settlementdays.
        /// </summary>
        public int Settlementmethod
        {
            get { return _Settlementmethod; }
            set
            {
                _Settlementmethod = value;
                RaisePropertyChanged("Settlementmethod");
            }
        }

        /// <summary>
        /// 结算天数
        /// </summary>
        private int _Settlementdays;
        /// <summary>
        /// Stored as given with no check against Settlementmethod, so a number of days entered
        /// under cash settlement is kept as is.
        /// </summary>
        public int Settlementdays
        {
            get { return _Settlementdays; }
            set
            {
                _Settlementdays = value;
                RaisePropertyChanged("Settlementdays");
            }
        }

        /// <summary>
        /// 对账日（系统每月1日后的第一个工作日开始结算对账）
        /// </summary>
        private int _Settlementdate;
        /// <summary>
        /// Stored as an int and never validated here, so any number, including 0 or a value above
        /// 31, is kept.
        /// </summary>
        public int Settlementdate
        {
            get { return _Settlementdate; }
            set
            {
                _Settlementdate = value;
                RaisePropertyChanged("Settlementdate");
            }
        }

        /// <summary>
        /// 状态标志（1正常,-1停用,0删除）
        /// </summary>
        private int _status;
        /// <summary>
        /// The int default of 0 equals the documented deleted state, so a freshly created object
        /// reads as deleted until status is set.
        /// </summary>
        public int status
        {
            get { return _status; }
            set
            {
                _status = value;
                RaisePropertyChanged("status");
            }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _createtime;
        /// <summary>
        /// Not set automatically; without an assignment it reports DateTime.MinValue, and so does
        /// udpatetime.
        /// </summary>
        public DateTime createtime
        {
            get { return _createtime; }
            set
            {
                _createtime = value;
                RaisePropertyChanged("createtime");
            }
        }

        /// <summary>
        /// 更新时间
        /// </summary>
        private DateTime _udpatetime;
        public DateTime udpatetime
        {
            get { return _udpatetime; }
            set
            {
                _udpatetime = value;
                RaisePropertyChanged("udpatetime");
            }
        }

        /// <summary>
        /// 创建人ID
        /// </summary>
        private string _createid;
        public string createid
        {
            get { return _createid; }
            set
            {
                _createid = value;
                RaisePropertyChanged("createid");
            }
        }

        /// <summary>
        /// 创建人名称
        /// </summary>
        private string _createname;
        /// <summary>
        /// createname and opername are stored apart from their ids; assigning an id does not change
        /// the matching name.
        /// </summary>
        public string createname
        {
            get { return _createname; }
            set
            {
                _createname = value;
                RaisePropertyChanged("createname");
            }
        }

        /// <summary>
        /// 操作人ID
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
        /// 操作人名称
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
        /// 备注
        /// </summary>
        private string _remark;
        public string remark
        {
            get { return _remark; }
            set
            {
                _remark = value;
                RaisePropertyChanged("remark");
            }
        }

        private int _autocode;
        /// <summary>
        /// Has no doc comment; it is an int stored like the others, and nothing in this class reads
        /// it.
        /// </summary>
        public int autocode
        {
            get { return _autocode; }
            set
            {
                _autocode = value;
                RaisePropertyChanged("autocode");
            }
        }

        private int _wxsuporderflag;
        /// <summary>
        /// Setting the flag also rewrites two other properties. Exactly 1 sets wxsuporderspid to
        /// "1" and the label to 使用. Any other value, for example 0, 2 or -1, sets wxsuporderspid to
        /// null and the label to 不能.
        /// </summary>
        public int wxsuporderflag
        {
            get { return _wxsuporderflag; }
            set
            {
                _wxsuporderflag = value;
                if (value == 1)
                {
                    // value is 1 in this branch, so value.ToString() gives "1"; wxsuporderspid
                    // receives that text, not the spid property's value.
                    wxsuporderspid = value.ToString();
                    wxsuporderflagName = "使用";
                }
                else
                {
                    wxsuporderspid = null;
                    wxsuporderflagName = "不能";
                }
                // Called after the two dependent setters, so the RaisePropertyChanged calls for
                // wxsuporderspid and wxsuporderflagName come before this one for the flag.
                RaisePropertyChanged("wxsuporderflag");
            }
        }

        private string _wxsuporderflagName;
        public string wxsuporderflagName
        {
            // Can also be assigned directly; doing so changes only the label and leaves
            // wxsuporderflag and wxsuporderspid as they were until the flag is set again.
            get { return _wxsuporderflagName; }
            set
            {
                _wxsuporderflagName = value;
                RaisePropertyChanged("wxsuporderflagName");
            }
        }

        private string _wxsuporderspid;
        public string wxsuporderspid
        {
            // A direct assignment here is not reflected in wxsuporderflag; the two agree only when
            // the last write went through the flag's setter.
            get { return _wxsuporderspid; }
            set
            {
                _wxsuporderspid = value;
                RaisePropertyChanged("wxsuporderspid");
            }
        }
    }
}
