/*
 * Holds one record of product size data as an object whose property setters store the new value
 * and then report the property's name through RaisePropertyChanged, inherited from
 * NotificationObject, so listeners can follow edits. Fields carry no checks, so any value,
 * including negatives and null strings, is stored as given. Each instance starts with every number
 * at zero and every date at DateTime.MinValue. Only sizename and sizecode start as empty strings,
 * and inprice and pricingtype are nullable types that start at zero rather than null.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// 商品尺码信息
    /// </summary>
    [Serializable]
    public class t_bi_product_size_Model : NotificationObject
    {
        /// <summary>
        /// Starts false, so a new instance reads as unselected until a caller or a binding sets it.
        /// </summary>
        private bool _IsSelected = false;
        /// <summary>
        /// Declared virtual, so a subclass can replace both accessors, for example to add its own
        /// reaction to a selection change.
        /// </summary>
        public virtual bool IsSelected
        {
            get { return _IsSelected; }
            // The field is written before the notice is raised, so a handler that reads IsSelected
            // sees the new value. The notice fires on every assignment, including one that repeats
            // the current value.
            set { this._IsSelected = value; RaisePropertyChanged("IsSelected"); }
        }

        private int _id;
        public int id
        {
            get { return this._id; }
            // The string passed must match the property name exactly, since listeners match on
            // that text; renaming a property without its string leaves its notice naming a
            // property that no longer exists.
            set { this._id = value; RaisePropertyChanged("id"); }
        }

        private int _sid;
        public int sid
        {
            get { return this._sid; }
            set { this._sid = value; RaisePropertyChanged("sid"); }
        }

        private int _spid;
        public int spid
        {
            get { return this._spid; }
            set { this._spid = value; RaisePropertyChanged("spid"); }
        }

        private string _productid;
        public string productid
        {
            get { return this._productid; }
            set { this._productid = value; RaisePropertyChanged("productid"); }
        }

        /// <summary>
        /// Starts as a non-null string, so string methods can be called on sizename before anything
        /// is assigned; productid, operid, opername and packageid start null instead.
        /// </summary>
        private string _sizename = "";
        public string sizename
        {
            get { return this._sizename; }
            set { this._sizename = value; RaisePropertyChanged("sizename"); }
        }

        /// <summary>
        /// Like sizename, this starts non-null, so comparisons and trimming on a fresh instance do
        /// not throw.
        /// </summary>
        private string _sizecode = "";
        public string sizecode
        {
            get { return this._sizecode; }
            set { this._sizecode = value; RaisePropertyChanged("sizecode"); }
        }

        /// <summary>
        /// Decimal prices start at 0m; nothing here stops a price from being set below minsellprice
        /// or below zero.
        /// </summary>
        private decimal _sellprice;
        public decimal sellprice
        {
            get { return this._sellprice; }
            set { this._sellprice = value; RaisePropertyChanged("sellprice"); }
        }

        private decimal _minsellprice;
        public decimal minsellprice
        {
            get { return this._minsellprice; }
            set { this._minsellprice = value; RaisePropertyChanged("minsellprice"); }
        }

        private decimal _mprice1;
        public decimal mprice1
        {
            get { return this._mprice1; }
            set { this._mprice1 = value; RaisePropertyChanged("mprice1"); }
        }

        private decimal _mprice2;
        public decimal mprice2
        {
            get { return this._mprice2; }
            set { this._mprice2 = value; RaisePropertyChanged("mprice2"); }
        }

        private decimal _mprice3;
        public decimal mprice3
        {
            get { return this._mprice3; }
            set { this._mprice3 = value; RaisePropertyChanged("mprice3"); }
        }

        /// <summary>
        /// Nullable but set to 0 at construction, so a new instance reads 0 and holds null only
        /// after an explicit null assignment; code that reads .Value must still handle that case.
        /// </summary>
        private decimal? _inprice = 0;
        public decimal? inprice
        {
            get { return this._inprice; }
            set { this._inprice = value; RaisePropertyChanged("inprice"); }
        }

        private string _operid;
        public string operid
        {
            get { return this._operid; }
            set { this._operid = value; RaisePropertyChanged("operid"); }
        }

        private string _opername;
        public string opername
        {
            get { return this._opername; }
            set { this._opername = value; RaisePropertyChanged("opername"); }
        }

        private string _packageid;
        public string packageid
        {
            get { return this._packageid; }
            set { this._packageid = value; RaisePropertyChanged("packageid"); }
        }

        private decimal _packagenum;
        public decimal packagenum
        {
            get { return this._packagenum; }
            set { this._packagenum = value; RaisePropertyChanged("packagenum"); }
        }

        private decimal _packagerate;
        public decimal packagerate
        {
            get { return this._packagerate; }
            set { this._packagerate = value; RaisePropertyChanged("packagerate"); }
        }

        private int _psort;
        public int psort
        {
            get { return this._psort; }
            set { this._psort = value; RaisePropertyChanged("psort"); }
        }

        private int _ptype;
        public int ptype
        {
            get { return this._ptype; }
            set { this._ptype = value; RaisePropertyChanged("ptype"); }
        }

        private int _packageflag;
        public int packageflag
        {
            get { return this._packageflag; }
            set { this._packageflag = value; RaisePropertyChanged("packageflag"); }
        }

        private int _status;
        public int status
        {
            get { return this._status; }
            set { this._status = value; RaisePropertyChanged("status"); }
        }

        /// <summary>
        /// Reads DateTime.MinValue until assigned, so a date that was never set can be told apart
        /// from a real one by comparing against that value.
        /// </summary>
        private DateTime _createtime;
        public DateTime createtime
        {
            get { return this._createtime; }
            set { this._createtime = value; RaisePropertyChanged("createtime"); }
        }

        private DateTime _updatetime;
        public DateTime updatetime
        {
            get { return this._updatetime; }
            set { this._updatetime = value; RaisePropertyChanged("updatetime"); }
        }

        private decimal _stockout;
        public decimal stockout
        {
            get { return this._stockout; }
            set { this._stockout = value; RaisePropertyChanged("stockout"); }
        }

        /// <summary>
        /// Like inprice, this nullable starts at 0 rather than null.
        /// </summary>
        private int? _pricingtype = 0;
        public int? pricingtype
        {
            get { return this._pricingtype; }
            set { this._pricingtype = value; RaisePropertyChanged("pricingtype"); }
        }

        private decimal _pfprice1;
        public decimal pfprice1
        {
            get { return this._pfprice1; }
            set { this._pfprice1 = value; RaisePropertyChanged("pfprice1"); }
        }

        private decimal _pfprice2;
        public decimal pfprice2
        {
            get { return this._pfprice2; }
            set { this._pfprice2 = value; RaisePropertyChanged("pfprice2"); }
        }

        private decimal _pfprice3;
        public decimal pfprice3
        {
            get { return this._pfprice3; }
            set { this._pfprice3 = value; RaisePropertyChanged("pfprice3"); }
        }

        private int _defsizeflag;
        public int defsizeflag
        {
            get { return this._defsizeflag; }
            set { this._defsizeflag = value; RaisePropertyChanged("defsizeflag"); }
        }

        private int _sizesaletype;
        public int sizesaletype
        {
            get { return this._sizesaletype; }
            // This setter stores the value and raises a change notice, so a bound screen
            // refreshes when it changes.
            set { this._sizesaletype = value; RaisePropertyChanged("sizesaletype"); }
        }
    }
}
