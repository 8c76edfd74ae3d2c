/*
 * Holds one line item of a shop apply bill as a bindable, serializable object that derives from
 * NotificationObject. Each property keeps its value in a private backing field and, when set,
 * calls RaisePropertyChanged with its own name. The only computed value is notapplyqty, which is
 * derived from qty and applyqty, so the setters of both inputs also announce it. A few properties
 * are plain auto-properties that never raise a change. The master model holds a list of these rows
 * in DetailList.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// Marks the type for runtime serialization, so every instance field, backing fields included,
    /// is part of the serialized state.
    /// </summary>
    [Serializable]
    public class t_shop_apply_detail_Model : NotificationObject
    {
        /// <summary>
        /// Every notifying property here follows one pattern: the setter stores the value without
        /// comparing it to the old one and then raises the change, so assigning an equal value
        /// still raises it.
        /// </summary>
        public long id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("id"); }
        }
        private long _id;

        public int spid
        {
            get { return _spid; }
            set { _spid = value; RaisePropertyChanged("spid"); }
        }
        private int _spid;

        public int sid
        {
            get { return _sid; }
            set { _sid = value; RaisePropertyChanged("sid"); }
        }
        private int _sid;

        public string mbillid
        {
            get { return _mbillid; }
            set { _mbillid = value; RaisePropertyChanged("mbillid"); }
        }
        private string _mbillid;

        public string productid
        {
            get { return _productid; }
            set { _productid = value; RaisePropertyChanged("productid"); }
        }
        private string _productid;

        public string productcode
        {
            get { return _productcode; }
            set { _productcode = value; RaisePropertyChanged("productcode"); }
        }
        private string _productcode;

        public string productname
        {
            get { return _productname; }
            set { _productname = value; RaisePropertyChanged("productname"); }
        }
        private string _productname;

        public string productunit
        {
            get { return _productunit; }
            set { _productunit = value; RaisePropertyChanged("productunit"); }
        }
        private string _productunit;

        public string productsize
        {
            get { return _productsize; }
            set { _productsize = value; RaisePropertyChanged("productsize"); }
        }
        private string _productsize;

        /// <summary>
        /// Also raises notapplyqty because that value is computed from qty; without the second
        /// call, anything listening would keep showing the old remainder.
        /// </summary>
        public decimal qty
        {
            get { return _qty; }
            set { _qty = value; RaisePropertyChanged("qty"); RaisePropertyChanged("notapplyqty"); }
        }
        private decimal _qty;

        public decimal price
        {
            get { return _price; }
            set { _price = value; RaisePropertyChanged("price"); }
        }
        private decimal _price;

        public decimal amt
        {
            get { return _amt; }
            set { _amt = value; RaisePropertyChanged("amt"); }
        }
        private decimal _amt;

        /// <summary>
        /// Raises notapplyqty for the same reason as qty, since the remainder depends on both
        /// values.
        /// </summary>
        public decimal applyqty
        {
            get { return _applyqty; }
            set { _applyqty = value; RaisePropertyChanged("applyqty"); RaisePropertyChanged("notapplyqty"); }
        }
        private decimal _applyqty;

        public decimal applyamt
        {
            get { return _applyamt; }
            set { _applyamt = value; RaisePropertyChanged("applyamt"); }
        }
        private decimal _applyamt;

        public int isort
        {
            get { return _isort; }
            set { _isort = value; RaisePropertyChanged("isort"); }
        }
        private int _isort;

        public string colorid
        {
            get { return _colorid; }
            set { _colorid = value; RaisePropertyChanged("colorid"); }
        }
        private string _colorid;

        public string colorname
        {
            get { return _colorname; }
            set { _colorname = value; RaisePropertyChanged("colorname"); }
        }
        private string _colorname;

        public string sizeid
        {
            get { return _sizeid; }
            set { _sizeid = value; RaisePropertyChanged("sizeid"); }
        }
        private string _sizeid;

        public string sizename
        {
            get { return _sizename; }
            set { _sizename = value; RaisePropertyChanged("sizename"); }
        }
        private string _sizename;

        public string remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("remark"); }
        }
        private string _remark;

        public decimal stockqty
        {
            get { return _stockqty; }
            set { _stockqty = value; RaisePropertyChanged("stockqty"); }
        }
        private decimal _stockqty;

        /// <summary>
        /// These three strings start as "" rather than null, unlike the other string fields, so
        /// reading them before assignment gives an empty string.
        /// </summary>
        private string _shopallotstore = "";
        public string shopallotstore
        {
            get { return _shopallotstore; }
            set { _shopallotstore = value; RaisePropertyChanged("shopallotstore"); }
        }

        private string _shopallotorderqty = "";
        public string shopallotorderqty
        {
            get { return _shopallotorderqty; }
            set { _shopallotorderqty = value; RaisePropertyChanged("shopallotorderqty"); }
        }

        private string _shopallotqty = "";
        public string shopallotqty
        {
            get { return _shopallotqty; }
            set { _shopallotqty = value; RaisePropertyChanged("shopallotqty"); }
        }

        /// <summary>
        /// The Display strings start as "0" and are kept apart from the decimal qty, price and amt;
        /// nothing in this class copies one into the other, so code that changes the decimals must
        /// set these strings itself.
        /// </summary>
        private string _DisplayQty = "0";
        public string DisplayQty
        {
            get { return _DisplayQty; }
            set { _DisplayQty = value; RaisePropertyChanged("DisplayQty"); }
        }

        private string _DisplayPrice = "0";
        public string DisplayPrice
        {
            get { return _DisplayPrice; }
            set { _DisplayPrice = value; RaisePropertyChanged("DisplayPrice"); }
        }

        private string _DisplayAmt = "0";
        public string DisplayAmt
        {
            get { return _DisplayAmt; }
            set { _DisplayAmt = value; RaisePropertyChanged("DisplayAmt"); }
        }


        /// <summary>
        /// Nullable, but a new row starts with 1, so it only becomes null if null is assigned
        /// explicitly.
        /// </summary>
        private int? _pricetype = 1;
        public int? pricetype
        {
            get { return _pricetype; }
            set { _pricetype = value; RaisePropertyChanged("pricetype"); }
        }

        public string shelves
        {
            get { return _shelves; }
            set { _shelves = value; RaisePropertyChanged("shelves"); }
        }
        private string _shelves;

        public decimal sendstockqty
        {
            get { return _sendstockqty; }
            set { _sendstockqty = value; RaisePropertyChanged("sendstockqty"); }
        }
        private decimal _sendstockqty;

        /// <summary>
        /// Derived value: the getter ignores whatever the setter stored and recalculates from qty
        /// and applyqty on every read, overwriting the backing field each time.
        /// </summary>
        public decimal notapplyqty
        {
            set { _notapplyqty = value; RaisePropertyChanged("notapplyqty"); }
            // For example, qty 10 and applyqty 4 give 6, while qty 3 and applyqty 5 give -2,
            // because the decimal subtraction is not clamped at zero.
            get { _notapplyqty = qty - applyqty; return _notapplyqty; }
        }
        private decimal _notapplyqty;

        public decimal sellprice
        {
            get { return _sellprice; }
            set { _sellprice = value; RaisePropertyChanged("sellprice"); }
        }
        private decimal _sellprice;

        public decimal sellamt
        {
            get { return _sellamt; }
            set { _sellamt = value; RaisePropertyChanged("sellamt"); }
        }
        private decimal _sellamt;
        /// <summary>
        /// These auto-properties raise no change notification, so bound views will not refresh when
        /// they are assigned.
        /// </summary>
        public decimal presaleqty { get; set; }
        public int snflag { get; set; }

        public string code
        {
            get { return _code; }
            set { _code = value; RaisePropertyChanged("code"); }
        }
        private string _code;

        public string producttypeid
        {
            get { return _producttypeid; }
            set { _producttypeid = value; RaisePropertyChanged("producttypeid"); }
        }

        private string _producttypeid;

        /// <summary>
        /// Like presaleqty and snflag, these two are auto-properties without notification.
        /// </summary>
        public string userid { get; set; }
        public string username { get; set; }




        /// <summary>
        /// Virtual, so derived types can replace the selection behaviour; it starts as false.
        /// </summary>
        public virtual bool IsSelected
        {
            set
            {
                _IsSelected = value;
                RaisePropertyChanged("IsSelected");
            }
            get
            {
                return _IsSelected;
            }
        }
        private bool _IsSelected = false;

    }
}
