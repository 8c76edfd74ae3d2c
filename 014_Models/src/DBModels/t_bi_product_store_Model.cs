/*
 * Holds one record of per-store product settings as an object whose setters store the value and
 * then raise a change notice carrying the property's name, using RaisePropertyChanged from
 * NotificationObject. Unlike the size model, it has no IsSelected property, every string field
 * starts null, and inprice is a plain decimal. Setters apply no checks, so ranges such as minimum
 * against maximum stock are not enforced.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// 商品信息(门店)
    /// </summary>
    [Serializable]
    public class t_bi_product_store_Model : NotificationObject
    {
        /// <summary>
        /// Integer fields start at 0 and raise a notice on each assignment, even one that repeats
        /// the current value.
        /// </summary>
        private int _id;
        public int id
        {
            get { return this._id; }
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

        private int _selltype;
        public int selltype
        {
            get { return this._selltype; }
            set { this._selltype = value; RaisePropertyChanged("selltype"); }
        }

        /// <summary>
        /// Decimal rates and values start at 0m and accept any value, including negatives.
        /// </summary>
        private decimal _joinrate;
        public decimal joinrate
        {
            get { return this._joinrate; }
            set { this._joinrate = value; RaisePropertyChanged("joinrate"); }
        }

        private int _deducttype;
        public int deducttype
        {
            get { return this._deducttype; }
            set { this._deducttype = value; RaisePropertyChanged("deducttype"); }
        }

        private decimal _deductvalue;
        public decimal deductvalue
        {
            get { return this._deductvalue; }
            set { this._deductvalue = value; RaisePropertyChanged("deductvalue"); }
        }

        /// <summary>
        /// Plain decimal, unlike the nullable inprice of the size model, so copying that value here
        /// needs .Value or a ?? fallback, because decimal? does not convert implicitly to decimal.
        /// </summary>
        private decimal _inprice;
        public decimal inprice
        {
            get { return this._inprice; }
            set { this._inprice = value; RaisePropertyChanged("inprice"); }
        }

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

        private decimal _psprice;
        public decimal psprice
        {
            get { return this._psprice; }
            set { this._psprice = value; RaisePropertyChanged("psprice"); }
        }

        /// <summary>
        /// The flag fields are plain ints; nothing here limits them to particular values.
        /// </summary>
        private int _sellflag;
        public int sellflag
        {
            get { return this._sellflag; }
            set { this._sellflag = value; RaisePropertyChanged("sellflag"); }
        }

        private int _changepriceflag;
        public int changepriceflag
        {
            get { return this._changepriceflag; }
            set { this._changepriceflag = value; RaisePropertyChanged("changepriceflag"); }
        }

        private int _dscflag;
        public int dscflag
        {
            get { return this._dscflag; }
            set { this._dscflag = value; RaisePropertyChanged("dscflag"); }
        }

        private int _presentflag;
        public int presentflag
        {
            get { return this._presentflag; }
            set { this._presentflag = value; RaisePropertyChanged("presentflag"); }
        }

        private int _stockflag;
        public int stockflag
        {
            get { return this._stockflag; }
            set { this._stockflag = value; RaisePropertyChanged("stockflag"); }
        }

        /// <summary>
        /// maxstock and minstock are set independently; no code here keeps minstock at or below
        /// maxstock.
        /// </summary>
        private decimal _maxstock;
        public decimal maxstock
        {
            get { return this._maxstock; }
            set { this._maxstock = value; RaisePropertyChanged("maxstock"); }
        }

        private decimal _minstock;
        public decimal minstock
        {
            get { return this._minstock; }
            set { this._minstock = value; RaisePropertyChanged("minstock"); }
        }

        private int _status;
        public int status
        {
            get { return this._status; }
            set { this._status = value; RaisePropertyChanged("status"); }
        }

        /// <summary>
        /// Reads DateTime.MinValue until assigned.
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

        /// <summary>
        /// operid and opername start null, so callers should check for null before using string
        /// members on them.
        /// </summary>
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
    }
}
