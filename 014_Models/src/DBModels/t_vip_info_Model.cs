/*
 * Holds one customer card record as an object that views can bind to: each property keeps a
 * private field, and most setters raise a change notification through the inherited
 * RaisePropertyChanged so bound views refresh. Data goes in through the setters and comes out
 * through the getters. Only two members read other fields: nowmoney records the first balance it
 * receives into orgnowmoney, and cardstatusWords builds a display label from validflag, validdate
 * and cardstatus. Every string field except faceid starts as an empty string. The class is marked
 * Serializable, so its fields can be carried by runtime serialization.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// Runtime serialization copies fields, not properties, so a deserialized instance gets its
    /// values without running any setter: no notifications fire, and the nowmoney capture into
    /// orgnowmoney does not run, so _orgnowmoney comes back exactly as it was saved.
    /// </summary>
    [Serializable]
    public class t_vip_info_Model : NotificationObject
    {
        private string _importErrInfo = "";
        /// <summary>
        /// This is the only virtual member, so a derived class can override how this text is stored
        /// or announced; no other member of the class reads it.
        /// </summary>
        public virtual string ImportErrInfo
        {
            get { return _importErrInfo; }
            // This setter, and every setter below that notifies, assigns first and then raises the
            // event without comparing old and new values, so assigning the same value again still
            // raises a change event.
            set 
            {
                _importErrInfo = value;
                this.RaisePropertyChanged("ImportErrInfo");
            }
        }
        
        /// <summary>
        /// Integer fields default to 0, so an instance whose id was never assigned reports 0, not a
        /// missing value; code that checks for an unset id has to test for 0.
        /// </summary>
        private int _id;
        public int id
        {
            get { return _id; }
            set 
            {
                _id = value;
                this.RaisePropertyChanged("id");
            }
        }
        /// <summary>
        /// String fields start as an empty string, so a fresh instance reads "" here rather than
        /// null; the setters do no checking, so assigning null is still accepted and stored as is.
        /// </summary>
        private string _typeid = "";
        public string typeid
        {
            get { return _typeid; }
            set 
            {
                _typeid = value;
                this.RaisePropertyChanged("typeid");
            }
        }
        private int _spid;
        public int spid
        {
            get { return _spid; }
            set 
            {
                _spid = value;
                this.RaisePropertyChanged("spid");
            }
        }
        private int _sid;
        public int sid
        {
            get { return _sid; }
            set 
            {
                _sid = value;
                this.RaisePropertyChanged("sid");
            }
        }
        private string _vipid = "";
        public string vipid
        {
            get { return _vipid; }
            set 
            {
                _vipid = value;
                this.RaisePropertyChanged("vipid");
            }
        }
        private string _vipno = "";
        public string vipno
        {
            get { return _vipno; }
            set 
            {
                _vipno = value;
                this.RaisePropertyChanged("vipno");
            }
        }
        private string _vipname = "";
        public string vipname
        {
            get { return _vipname; }
            set 
            {
                _vipname = value;
                this.RaisePropertyChanged("vipname");
            }
        }
        private string _mobile = "";
        public string mobile
        {
            get { return _mobile; }
            set 
            {
                _mobile = value;
                this.RaisePropertyChanged("mobile");
            }
        }
        private string _address = "";
        public string address
        {
            get { return _address; }
            set 
            {
                _address = value;
                this.RaisePropertyChanged("address");
            }
        }
        private string _password = "";
        public string password
        {
            get { return _password; }
            set 
            {
                _password = value;
                this.RaisePropertyChanged("password");
            }
        }
        /// <summary>
        /// Date fields are nullable and start as null, which stands for no value set, unlike the
        /// string fields that start empty.
        /// </summary>
        private System.Nullable<System.DateTime> _birthday;
        public System.Nullable<System.DateTime> birthday
        {
            get { return _birthday; }
            set 
            {
                _birthday = value;
                this.RaisePropertyChanged("birthday");
            }
        }
        private System.Nullable<System.DateTime> _birthdaylan;
        public System.Nullable<System.DateTime> birthdaylan
        {
            get { return _birthdaylan; }
            set 
            {
                _birthdaylan = value;
                this.RaisePropertyChanged("birthdaylan");
            }
        }
        private string _sex = "";
        public string sex
        {
            get { return _sex; }
            set 
            {
                _sex = value;
                this.RaisePropertyChanged("sex");
            }
        }
        private string _idcardno = "";
        public string idcardno
        {
            get { return _idcardno; }
            set 
            {
                _idcardno = value;
                this.RaisePropertyChanged("idcardno");
            }
        }
        private string _rfcardid = "";
        public string rfcardid
        {
            get { return _rfcardid; }
            set 
            {
                _rfcardid = value;
                this.RaisePropertyChanged("rfcardid");
            }
        }
        private string _jscardid = "";
        public string jscardid
        {
            get { return _jscardid; }
            set 
            {
                _jscardid = value;
                this.RaisePropertyChanged("jscardid");
            }
        }
        private string _wxopenid = "";
        public string wxopenid
        {
            get { return _wxopenid; }
            set 
            {
                _wxopenid = value;
                this.RaisePropertyChanged("wxopenid");
            }
        }
        /// <summary>
        /// cardstatusWords reads this flag: only the value 1 turns on the expiry check against
        /// validdate, and any other value skips that check entirely.
        /// </summary>
        private int _validflag;
        public int validflag
        {
            get { return _validflag; }
            set 
            {
                _validflag = value;
                this.RaisePropertyChanged("validflag");
            }
        }
        /// <summary>
        /// cardstatusWords uses this date only when validflag is 1; null or DateTime.MinValue both
        /// count as having no expiry.
        /// </summary>
        private System.Nullable<System.DateTime> _validdate;
        public System.Nullable<System.DateTime> validdate
        {
            get { return _validdate; }
            set 
            {
                _validdate = value;
                this.RaisePropertyChanged("validdate");
            }
        }
        private int _overflag;
        public int overflag
        {
            get { return _overflag; }
            set 
            {
                _overflag = value;
                this.RaisePropertyChanged("overflag");
            }
        }
        /// <summary>
        /// Money and point amounts use decimal, which holds base-10 values such as 0.1 exactly, so
        /// repeated additions to a balance do not drift the way double arithmetic can.
        /// </summary>
        private decimal _overmoney;
        public decimal overmoney
        {
            get { return _overmoney; }
            set 
            {
                _overmoney = value;
                this.RaisePropertyChanged("overmoney");
            }
        }
        private decimal _nowpoint;
        public decimal nowpoint
        {
            get { return _nowpoint; }
            set 
            {
                _nowpoint = value;
                this.RaisePropertyChanged("nowpoint");
            }
        }
        /// <summary>
        /// Besides storing the balance, the setter keeps a snapshot of the first value it receives
        /// in orgnowmoney, so the starting balance can still be read after later edits.
        /// </summary>
        private decimal _nowmoney;
        public decimal nowmoney
        {
            get { return _nowmoney; }
            set 
            {
                _nowmoney = value;
                // The snapshot is taken only while orgnowmoney is null; for example, setting
                // nowmoney to 100 stores 100 in orgnowmoney, and setting it to 80 afterwards
                // leaves orgnowmoney at 100.
                if (this._orgnowmoney == null)
                {
                    this._orgnowmoney = this._nowmoney;
                }
                this.RaisePropertyChanged("nowmoney");
                // orgnowmoney is announced on every assignment, even when the snapshot did not
                // change, so views bound to it reread it each time.
                this.RaisePropertyChanged("orgnowmoney");
            }
        }
        /// <summary>
        /// Stays null until nowmoney is first set or this property is assigned directly. Setting it
        /// back to null re-arms the snapshot, so the next nowmoney value is captured again. The
        /// order of assignment matters: a value set here before nowmoney survives, while a value
        /// set after nowmoney replaces the captured one.
        /// </summary>
        private System.Nullable<decimal> _orgnowmoney;
        public System.Nullable<decimal> orgnowmoney
        {
            get { return _orgnowmoney; }
            set 
            {
                // Assigning here never changes nowmoney; the link between the two runs in one
                // direction only, from nowmoney to this field.
                _orgnowmoney = value;
                this.RaisePropertyChanged("orgnowmoney");
            }
        }
        private decimal _alladdmoney;
        public decimal alladdmoney
        {
            get { return _alladdmoney; }
            set 
            {
                _alladdmoney = value;
                this.RaisePropertyChanged("alladdmoney");
            }
        }
        private decimal _allsalemoney;
        public decimal allsalemoney
        {
            get { return _allsalemoney; }
            set 
            {
                _allsalemoney = value;
                this.RaisePropertyChanged("allsalemoney");
            }
        }
        private decimal _pocketmoney;
        public decimal pocketmoney
        {
            get { return _pocketmoney; }
            set 
            {
                _pocketmoney = value;
                this.RaisePropertyChanged("pocketmoney");
            }
        }
        private System.Nullable<System.DateTime> _usedate;
        public System.Nullable<System.DateTime> usedate
        {
            get { return _usedate; }
            set 
            {
                _usedate = value;
                this.RaisePropertyChanged("usedate");
            }
        }
        private System.Nullable<System.DateTime> _refunddate;
        public System.Nullable<System.DateTime> refunddate
        {
            get { return _refunddate; }
            set 
            {
                _refunddate = value;
                this.RaisePropertyChanged("refunddate");
            }
        }
        private System.Nullable<System.DateTime> _lastsaledate;
        public System.Nullable<System.DateTime> lastsaledate
        {
            get { return _lastsaledate; }
            set 
            {
                _lastsaledate = value;
                this.RaisePropertyChanged("lastsaledate");
            }
        }
        private int _cardstatus;
        public int cardstatus
        {
            get { return _cardstatus; }
            set 
            {
                _cardstatus = value;
                this.RaisePropertyChanged("cardstatus");
                // Raising cardstatusWords here tells bound views to reread the derived label,
                // which has no setter that could raise its own event.
                this.RaisePropertyChanged("cardstatusWords");
            }
        }
        /// <summary>
        /// This label is computed on every read and has no backing field. Only the cardstatus
        /// setter raises a change for this name, so a change to validflag or validdate by itself is
        /// not announced for the label.
        /// </summary>
        public string cardstatusWords
        {
            get
            {
                // default(DateTime) is DateTime.MinValue; the label treats it the same as null,
                // meaning no expiry date was set.
                if (this._validflag == 1 && this._validdate != null && this._validdate != default(DateTime))
                {
                    // DateTime.Now.Date is the local date at midnight, with the time dropped. If
                    // validdate is day D at 18:00, on day D midnight is not later than it, so the
                    // card is not expired; on day D+1 it is, so the card counts as valid through
                    // the whole of its last day.
                    var _date = DateTime.Now.Date;
                    // The comparison is between two nullable DateTime values; the checks above
                    // ensure validdate holds a value by this point.
                    if (_date > this._validdate)
                    {
                        return "已过期";
                    }
                }
                // The expiry result wins over the status code: an expired card shows the expired
                // text whatever cardstatus holds, and the status switch runs only when the card is
                // not expired.
                switch (this._cardstatus)
                {
                    case 0:
                        return "正常";
                    case 1:
                        return "停用";
                    case 2:
                        return "冻结";
                    case 3:
                        return "挂失";
                    // Unknown codes, including negative ones, get the same label as code 0 and
                    // never cause an exception.
                    default:
                        return "正常";
                }
            }
        }
        private string _memo = "";
        public string memo
        {
            get { return _memo; }
            set 
            {
                _memo = value;
                this.RaisePropertyChanged("memo");
            }
        }
        private int _status;
        public int status
        {
            get { return _status; }
            set 
            {
                _status = value;
                this.RaisePropertyChanged("status");
            }
        }
        private string _createid = "";
        public string createid
        {
            get { return _createid; }
            set 
            {
                _createid = value;
                this.RaisePropertyChanged("createid");
            }
        }
        private System.Nullable<System.DateTime> _createtime;
        public System.Nullable<System.DateTime> createtime
        {
            get { return _createtime; }
            set 
            {
                _createtime = value;
                this.RaisePropertyChanged("createtime");
            }
        }
        private System.Nullable<System.DateTime> _updatetime;
        public System.Nullable<System.DateTime> updatetime
        {
            get { return _updatetime; }
            set 
            {
                _updatetime = value;
                this.RaisePropertyChanged("updatetime");
            }
        }
        private string _operid = "";
        public string operid
        {
            get { return _operid; }
            set 
            {
                _operid = value;
                this.RaisePropertyChanged("operid");
            }
        }
        private string _opername = "";
        public string opername
        {
            get { return _opername; }
            set 
            {
                _opername = value;
                this.RaisePropertyChanged("opername");
            }
        }
        private string _imageurl = "";
        public string imageurl
        {
            get { return _imageurl; }
            set 
            {
                _imageurl = value;
                this.RaisePropertyChanged("imageurl");
            }
        }
        private int _salelimittype;
        public int salelimittype
        {
            get { return _salelimittype; }
            set 
            {
                _salelimittype = value;
                this.RaisePropertyChanged("salelimittype");
            }
        }
        private decimal _salelimitset;
        public decimal salelimitset
        {
            get { return _salelimitset; }
            set 
            {
                _salelimitset = value;
                this.RaisePropertyChanged("salelimitset");
            }
        }
        private int _issuesid;
        public int issuesid
        {
            get { return _issuesid; }
            set 
            {
                _issuesid = value;
                this.RaisePropertyChanged("issuesid");
            }
        }
        private decimal _salelimitamt;
        public decimal salelimitamt
        {
            get { return _salelimitamt; }
            set 
            {
                _salelimitamt = value;
                this.RaisePropertyChanged("salelimitamt");
            }
        }
        private int _birthdaytype;
        public int birthdaytype
        {
            get { return _birthdaytype; }
            set 
            {
                _birthdaytype = value;
                this.RaisePropertyChanged("birthdaytype");
            }
        }
        /// <summary>
        /// Starts at 1 rather than the integer default of 0, so a record that never receives this
        /// value still carries a multiplier of 1.
        /// </summary>
        private int _salelimitmult = 1;
        public int salelimitmult
        {
            get { return _salelimitmult; }
            set 
            {
                _salelimitmult = value;
                this.RaisePropertyChanged("salelimitmult");
            }
        }
        /// <summary>
        /// extrainfos1 to extrainfos6 are free-form strings that no other member of the class
        /// reads; they only store text and raise notifications.
        /// </summary>
        private string _extrainfos1 = "";
        public string extrainfos1
        {
            get { return _extrainfos1; }
            set 
            {
                _extrainfos1 = value;
                this.RaisePropertyChanged("extrainfos1");
            }
        }
        private string _extrainfos2 = "";
        public string extrainfos2
        {
            get { return _extrainfos2; }
            set 
            {
                _extrainfos2 = value;
                this.RaisePropertyChanged("extrainfos2");
            }
        }
        private string _extrainfos3 = "";
        public string extrainfos3
        {
            get { return _extrainfos3; }
            set 
            {
                _extrainfos3 = value;
                this.RaisePropertyChanged("extrainfos3");
            }
        }
        private string _extrainfos4 = "";
        public string extrainfos4
        {
            get { return _extrainfos4; }
            set 
            {
                _extrainfos4 = value;
                this.RaisePropertyChanged("extrainfos4");
            }
        }
        private string _extrainfos5 = "";
        public string extrainfos5
        {
            get { return _extrainfos5; }
            set 
            {
                _extrainfos5 = value;
                this.RaisePropertyChanged("extrainfos5");
            }
        }
        private string _extrainfos6 = "";
        public string extrainfos6
        {
            get { return _extrainfos6; }
            set 
            {
                _extrainfos6 = value;
                this.RaisePropertyChanged("extrainfos6");
            }
        }
        /// <summary>
        /// extrainfodt1 to extrainfodt4 are nullable dates that no other member reads, with null
        /// meaning not set.
        /// </summary>
        private System.Nullable<System.DateTime> _extrainfodt1;
        public System.Nullable<System.DateTime> extrainfodt1
        {
            get { return _extrainfodt1; }
            set 
            {
                _extrainfodt1 = value;
                this.RaisePropertyChanged("extrainfodt1");
            }
        }
        private System.Nullable<System.DateTime> _extrainfodt2;
        public System.Nullable<System.DateTime> extrainfodt2
        {
            get { return _extrainfodt2; }
            set 
            {
                _extrainfodt2 = value;
                this.RaisePropertyChanged("extrainfodt2");
            }
        }
        private System.Nullable<System.DateTime> _extrainfodt3;
        public System.Nullable<System.DateTime> extrainfodt3
        {
            get { return _extrainfodt3; }
            set 
            {
                _extrainfodt3 = value;
                this.RaisePropertyChanged("extrainfodt3");
            }
        }
        private System.Nullable<System.DateTime> _extrainfodt4;
        public System.Nullable<System.DateTime> extrainfodt4
        {
            get { return _extrainfodt4; }
            set 
            {
                _extrainfodt4 = value;
                this.RaisePropertyChanged("extrainfodt4");
            }
        }
        private string _helpcode = "";
        public string helpcode
        {
            get { return _helpcode; }
            set 
            {
                _helpcode = value;
                this.RaisePropertyChanged("helpcode");
            }
        }
        /// <summary>
        /// Unlike every other string field, this one starts as null, and its setter raises no
        /// change notification, so a bound view does not refresh when it is assigned.
        /// </summary>
        private string _faceid;
        public string faceid
        {
            get { return _faceid; }
            set { _faceid = value; }
        }
        /// <summary>
        /// A decimal amount that no other member of the class reads or adjusts; it changes only
        /// through its own setter.
        /// </summary>
        private decimal _arrearages;
        public decimal arrearages
        {
            get { return _arrearages; }
            set 
            {
                _arrearages = value;
                this.RaisePropertyChanged("arrearages");
            }
        }
        private int _additionalcardflag;
        public int additionalcardflag
        {
            get { return _additionalcardflag; }
            set 
            {
                _additionalcardflag = value;
                this.RaisePropertyChanged("additionalcardflag");
            }
        }
        private string _parentcardid = "";
        public string parentcardid
        {
            get { return _parentcardid; }
            set 
            {
                _parentcardid = value;
                this.RaisePropertyChanged("parentcardid");
            }
        }
        /// <summary>
        /// Starts at 1, while salelimitflag below starts at 0, so a fresh instance has these two
        /// flags set differently.
        /// </summary>
        private int _salelimittypeflag = 1;
        public int salelimittypeflag
        {
            get { return _salelimittypeflag; }
            set 
            {
                _salelimittypeflag = value;
                this.RaisePropertyChanged("salelimittypeflag");
            }
        }
        private int _salelimitflag;
        public int salelimitflag
        {
            get { return _salelimitflag; }
            set 
            {
                _salelimitflag = value;
                this.RaisePropertyChanged("salelimitflag");
            }
        }
        /// <summary>
        /// A decimal point amount stored and announced like the other amounts, independent of
        /// nowpoint; neither setter updates the other.
        /// </summary>
        private decimal _payreturnpoint;
        public decimal payreturnpoint
        {
            get { return _payreturnpoint; }
            set 
            {
                _payreturnpoint = value;
                this.RaisePropertyChanged("payreturnpoint");
            }
        }
    }
}
