/*
 * Holds one customer record as a set of mutable properties that a view can bind to, and marks it
 * for runtime serialization. Most properties wrap a private backing field: the setter stores the
 * new value, then calls RaisePropertyChanged, inherited from NotificationObject, with the
 * property's own name as a string. The five auto-properties at the end of the Model region do not
 * call it when set. There is no validation or logic linking one field to another, so properties
 * can be assigned in any order.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// Runtime serialization works on fields rather than properties, so renaming or retyping a
    /// backing field changes what gets serialized even when the public property stays the same.
    /// </summary>
    [Serializable]
    public class t_customer_info_Model: NotificationObject 
    {
        /// <summary>
        /// The empty constructor leaves every field at its default: null for strings, 0 for
        /// numbers, false for IsSelected and DateTime.MinValue for both DateTime fields. Only
        /// _ImportErrInfo has an initializer.
        /// </summary>
        public t_customer_info_Model()
        { }
        #region Model
        /// <summary>
        /// Each backing field here is written only through its matching property setter. _autocode
        /// and _ImportErrInfo are declared further down, beside their properties.
        /// </summary>
        private bool _isselected;
        private int _id;
        private int _spid;
        private int _sid;
        private string _custid;
        private string _code;
        private string _name;
        private string _mobile;
        private string _fax;
        private string _linkman;
        private string _address;
        private string _suptype;
        private string _suptypename;
        private string _suparea;
        private string _salesmanid;
        private string _salesmanname;
        private string _bank;
        private string _bankaccount;
        private string _taxid;
        private string _businesslicense;
        private string _mnemoniccode;
        private int _stopflag;
        private decimal _advance;
        private decimal _initamt;
        private decimal _amountofarrears;
        private int _initamtflag;
        private int _settlementmethod;
        private int _settlementdays;
        private int _settlementdate;
        private int _pricetype;
        private decimal _discount;
        private int _status;
        private DateTime _createtime;
        private DateTime _udpatetime;
        private string _createid;
        private string _createname;
        private string _operid;
        private string _opername;
        private string _remark;
        /// <summary>
        /// IsSelected and ImportErrInfo are the only virtual members, so a derived class can
        /// override them. An override that does not call the base setter also skips the
        /// notification.
        /// </summary>
        public virtual bool IsSelected
        {
            get { return _isselected; }
            // The notification fires on every assignment, even when the new value equals the old
            // one, because no comparison is made first.
            set { _isselected = value; RaisePropertyChanged("IsSelected"); }
        }
        public int id
        {
            get { return _id; }
            // The string passed to RaisePropertyChanged must match the property name exactly,
            // including case. If a property is renamed without editing this literal, the
            // notification names a property that no longer exists.
            set { _id = value; RaisePropertyChanged("id"); }
        }
        public int spid
        {
            get { return _spid; }
            set { _spid = value; RaisePropertyChanged("spid"); }
        }
        public int sid
        {
            get { return _sid; }
            set { _sid = value; RaisePropertyChanged("sid"); }
        }
        /// <summary>
        /// Unlike the other string fields, this one starts as an empty string. A fresh instance
        /// therefore returns "" rather than null until something assigns ImportErrInfo.
        /// </summary>
        string _ImportErrInfo = "";
        public virtual string ImportErrInfo
        {
            get { return _ImportErrInfo; }
            set { _ImportErrInfo = value; RaisePropertyChanged("ImportErrInfo"); }
        }
        public string custid
        {
            get { return _custid; }
            set { _custid = value; RaisePropertyChanged("custid"); }
        }
        public string code
        {
            get { return _code; }
            set { _code = value; RaisePropertyChanged("code"); }
        }
        public string name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("name"); }
        }
        public string mobile
        {
            get { return _mobile; }
            set { _mobile = value; RaisePropertyChanged("mobile"); }
        }
        public string fax
        {
            get { return _fax; }
            set { _fax = value; RaisePropertyChanged("fax"); }
        }
        public string linkman
        {
            get { return _linkman; }
            set { _linkman = value; RaisePropertyChanged("linkman"); }
        }
        public string address
        {
            get { return _address; }
            set { _address = value; RaisePropertyChanged("address"); }
        }
        public string suptype
        {
            get { return _suptype; }
            set { _suptype = value; RaisePropertyChanged("suptype"); }
        }
        public string suptypename
        {
            get { return _suptypename; }
            set { _suptypename = value; RaisePropertyChanged("suptypename"); }
        }
        public string suparea
        {
            get { return _suparea; }
            set { _suparea = value; RaisePropertyChanged("suparea"); }
        }
        public string salesmanid
        {
            get { return _salesmanid; }
            set { _salesmanid = value; RaisePropertyChanged("salesmanid"); }
        }
        public string salesmanname
        {
            get { return _salesmanname; }
            set { _salesmanname = value; RaisePropertyChanged("salesmanname"); }
        }
        public string bank
        {
            get { return _bank; }
            set { _bank = value; RaisePropertyChanged("bank"); }
        }
        public string bankaccount
        {
            get { return _bankaccount; }
            set { _bankaccount = value; RaisePropertyChanged("bankaccount"); }
        }
        public string taxid
        {
            get { return _taxid; }
            set { _taxid = value; RaisePropertyChanged("taxid"); }
        }
        public string businesslicense
        {
            get { return _businesslicense; }
            set { _businesslicense = value; RaisePropertyChanged("businesslicense"); }
        }
        public string mnemoniccode
        {
            get { return _mnemoniccode; }
            set { _mnemoniccode = value; RaisePropertyChanged("mnemoniccode"); }
        }
        public int stopflag
        {
            get { return _stopflag; }
            // stopflag, initamtflag, Settlementmethod, Settlementdays, Settlementdate, pricetype
            // and status are plain ints with no range check. Any value, including a negative one,
            // is stored and announced.
            set { _stopflag = value; RaisePropertyChanged("stopflag"); }
        }
        public decimal advance
        {
            get { return _advance; }
            // advance, initamt, amountofarrears and discount are decimals, so assigned values keep
            // their exact decimal digits. Nothing here rounds them or rejects negative values.
            set { _advance = value; RaisePropertyChanged("advance"); }
        }
        public decimal initamt
        {
            get { return _initamt; }
            set { _initamt = value; RaisePropertyChanged("initamt"); }
        }
        public decimal amountofarrears
        {
            get { return _amountofarrears; }
            set { _amountofarrears = value; RaisePropertyChanged("amountofarrears"); }
        }
        public int initamtflag
        {
            get { return _initamtflag; }
            set { _initamtflag = value; RaisePropertyChanged("initamtflag"); }
        }
        public int Settlementmethod
        {
            get { return _settlementmethod; }
            // The literal keeps the capital S of the property name. Any listener that filters on
            // the name "settlementmethod" in lowercase would not match it.
            set { _settlementmethod = value; RaisePropertyChanged("Settlementmethod"); }
        }
        public int Settlementdays
        {
            get { return _settlementdays; }
            set { _settlementdays = value; RaisePropertyChanged("Settlementdays"); }
        }
        public int Settlementdate
        {
            get { return _settlementdate; }
            set { _settlementdate = value; RaisePropertyChanged("Settlementdate"); }
        }
        public int pricetype
        {
            get { return _pricetype; }
            set { _pricetype = value; RaisePropertyChanged("pricetype"); }
        }
        public decimal discount
        {
            get { return _discount; }
            set { _discount = value; RaisePropertyChanged("discount"); }
        }
        public int status
        {
            get { return _status; }
            set { _status = value; RaisePropertyChanged("status"); }
        }
        public DateTime createtime
        {
            get { return _createtime; }
            // DateTime is a value type, so an unset createtime or udpatetime reads as
            // DateTime.MinValue, not null. Code that checks whether a date was set must compare
            // against that value.
            set { _createtime = value; RaisePropertyChanged("createtime"); }
        }
        public DateTime udpatetime
        {
            get { return _udpatetime; }
            set { _udpatetime = value; RaisePropertyChanged("udpatetime"); }
        }
        public string createid
        {
            get { return _createid; }
            set { _createid = value; RaisePropertyChanged("createid"); }
        }
        public string createname
        {
            get { return _createname; }
            set { _createname = value; RaisePropertyChanged("createname"); }
        }
        public string operid
        {
            get { return _operid; }
            set { _operid = value; RaisePropertyChanged("operid"); }
        }
        public string opername
        {
            get { return _opername; }
            set { _opername = value; RaisePropertyChanged("opername"); }
        }
        public string remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("remark"); }
        }
        /// <summary>
        /// The backing field _autocode is declared below this property rather than with the other
        /// fields. It behaves the same way: an int that defaults to 0, with a setter that notifies.
        /// </summary>
        public int autocode
        {
            get { return _autocode; }
            set { _autocode = value; RaisePropertyChanged("autocode"); }
        }
        private int _autocode;
        /// <summary>
        /// Setting idcardno, custarea, wxminpayrate, amountowed or senderid does not call
        /// RaisePropertyChanged, so listeners that rely on that notification are not told when
        /// these values change.
        /// </summary>
        public string idcardno { get; set; }
        public string custarea { get; set; }
        public decimal wxminpayrate { get; set; }
        public decimal amountowed { get; set; }
        public string senderid { get; set; }
        #endregion Model

    }
}
