/*
 * Holds one line of an order as a bindable record. Most setters store the value and then call
 * RaisePropertyChanged from the NotificationObject base, so a bound view can refresh. surplusqty
 * is the only value computed on read, from qty, presentqty, orderedqty and returnedqty. sizep and
 * unit also write through to productsize and productunit. Serial-number items hang off the line as
 * an observable collection, which stays null until a caller assigns one.
 */
using System;
using System.Collections.ObjectModel;

namespace Models.DBModels
{
    /// <summary>
    /// The Serializable mark lets serializers that honour it write out every private field, snitems
    /// included, so any field type added here must also be serializable.
    /// </summary>
    [Serializable]
    public class t_pf_order_detail_Model : NotificationObject
    {
        private long _id;
        private int _spid;
        private int _sid;
        private string _mbillid;
        private string _productid;
        private decimal _qty;
        private decimal _presentqty;
        private decimal _price;
        private decimal _amt;
        private decimal _costprice;
        private decimal _sellprice;
        private decimal _rate;
        private decimal _orderedqty;
        private decimal _returnedqty;
        /// <summary>
        /// Only the surplusqty setter writes this field; the surplusqty getter computes its value
        /// and never reads it.
        /// </summary>
        private decimal _surplusqty;
        private int _isort;
        private string _colorid;
        private string _colorname;
        private string _sizeid;
        private string _sizename;
        private string _remark;
        private string _productcode;
        private string _productname;
        private string _productunit;
        private string _productsize;
        private string _producttypeid;
        private string _sizep;
        private string _unit;
        private int _enmFlag;
        /// <summary>
        /// Null until snitems is assigned, so callers must check before enumerating.
        /// </summary>
        private ObservableCollection<serialNoModel> _snitems;
        private decimal _presaleqty;
        private decimal _refprice;
        private string _code;
        private string _userid;
        private string _username;

         #region Properties
        public   long id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("id"); }
        }
        public   int spid
        {
            get { return _spid; }
            set { _spid = value; RaisePropertyChanged("spid"); }
        }

        public   int sid
        {
            get { return _sid; }
            set { _sid = value; RaisePropertyChanged("sid"); }
        }

        public   string mbillid
        {
            get { return _mbillid; }
            set { _mbillid = value; RaisePropertyChanged("mbillid"); }
        }

        public   string productid
        {
            get { return _productid; }
            set { _productid = value; RaisePropertyChanged("productid"); }
        }

        public   decimal qty
        {
            get { return _qty; }
            set { _qty = value; RaisePropertyChanged("qty"); }
        }

        public   decimal presentqty
        {
            get { return _presentqty; }
            set { _presentqty = value; RaisePropertyChanged("presentqty"); }
        }

        public   decimal price
        {
            get { return _price; }
            set { _price = value; RaisePropertyChanged("price"); }
        }

        public   decimal amt
        {
            get { return _amt; }
            set { _amt = value; RaisePropertyChanged("amt"); }
        }

        public   decimal costprice
        {
            get { return _costprice; }
            set { _costprice = value; RaisePropertyChanged("costprice"); }
        }

        public   decimal sellprice
        {
            get { return _sellprice; }
            set { _sellprice = value; RaisePropertyChanged("sellprice"); }
        }

        public   decimal rate
        {
            get { return _rate; }
            set { _rate = value; RaisePropertyChanged("rate"); }
        }

        public   decimal orderedqty
        {
            get { return _orderedqty; }
            set { _orderedqty = value; RaisePropertyChanged("orderedqty"); }
        }

        public   decimal returnedqty
        {
            get { return _returnedqty; }
            set { _returnedqty = value; RaisePropertyChanged("returnedqty"); }
        }
        
        /// <summary>
        /// Computed on each read as qty plus presentqty minus orderedqty minus returnedqty. For
        /// example, qty 10, presentqty 2, orderedqty 5 and returnedqty 1 give 6, and the result
        /// goes negative when ordered plus returned exceeds the held amounts. The setter only
        /// stores _surplusqty and raises the notice, so any assignment makes a bound view re-read
        /// the computed figure. Changes to the four inputs raise only their own names.
        /// </summary>
        public decimal surplusqty
        {
            get {  return _qty+_presentqty-_orderedqty-_returnedqty; }
            set { _surplusqty  = value; RaisePropertyChanged("surplusqty"); }
        }

        /// <summary>
        /// Nullable, but it starts at 0 rather than null, so a new line reports 0 until a caller
        /// assigns null or another value.
        /// </summary>
        private int? _pricetype = 0;

        public   int isort
        {
            get { return _isort; }
            set { _isort = value; RaisePropertyChanged("isort"); }
        }

        public   string colorid
        {
            get { return _colorid; }
            set { _colorid = value; RaisePropertyChanged("colorid"); }
        }

        public   string colorname
        {
            get { return _colorname; }
            set { _colorname = value; RaisePropertyChanged("colorname"); }
        }

        public   string sizeid
        {
            get { return _sizeid; }
            set { _sizeid = value; RaisePropertyChanged("sizeid"); }
        }

        public   string sizename
        {
            get { return _sizename; }
            set { _sizename = value; RaisePropertyChanged("sizename"); }
        }

        public   string remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("remark"); }
        }

        public   string productcode
        {
            get { return _productcode; }
            set { _productcode = value; RaisePropertyChanged("productcode"); }
        }

        public   string productname
        {
            get { return _productname; }
            set { _productname = value; RaisePropertyChanged("productname"); }
        }

        public   string productunit
        {
            get { return _productunit; }
            set { _productunit = value; RaisePropertyChanged("productunit"); }
        }

        public   string productsize
        {
            get { return _productsize; }
            set { _productsize = value; RaisePropertyChanged("productsize"); }
        }

        public   string producttypeid
        {
            get { return _producttypeid; }
            set { _producttypeid = value; RaisePropertyChanged("producttypeid"); }
        }
 
        private bool _IsSelected;
        /// <summary>
        /// Marked virtual, so a derived class may override it. The setter raises IsSelected on
        /// every assignment, even when the value is unchanged, as all notifying setters here do.
        /// </summary>
        public virtual bool IsSelected
        {
            get{return _IsSelected;}
            set{_IsSelected = value;RaisePropertyChanged("IsSelected"); }
        }
       
        /// <summary>
        /// Keeps its own copy and also assigns productsize, so the productsize notice fires while
        /// no sizep notice is raised. A later direct write to productsize leaves sizep holding the
        /// older value.
        /// </summary>
        public   string sizep
        {
            get { return _sizep; }
            set { _sizep = value; productsize = value; }
        }

        /// <summary>
        /// Works the same way as sizep: it stores _unit and copies the value into productunit,
        /// whose setter raises the only notice.
        /// </summary>
        public   string unit
        {
            get { return _unit; }
            set { _unit = value; productunit = value; }
        }

        public   int? pricetype
        {
            get { return _pricetype; }
            set { _pricetype = value; RaisePropertyChanged("pricetype"); }
        }

        /// <summary>
        /// Reads and writes _enmFlag and raises no notice, so a bound view will not see changes
        /// made after binding.
        /// </summary>
        public   int snflag
        {
            get { return _enmFlag; }
            set { _enmFlag = value; }
        }
  
           /// <summary>
           /// Replacing the collection raises snitems. Items added to or removed from the current
           /// collection are reported by the ObservableCollection itself, not by this model.
           /// </summary>
           public ObservableCollection<serialNoModel> snitems
        {
            get { return _snitems; }
            set { _snitems = value; RaisePropertyChanged("snitems"); }
        }
           /// <summary>
           /// presaleqty, refprice, userid and username store their values without any change
           /// notice, unlike most properties in this class.
           /// </summary>
           public decimal presaleqty
           {
               get { return _presaleqty; }
               set { _presaleqty = value; }
           }
          public     decimal refprice
            {
                get { return _refprice; }
                set { _refprice = value; }
            }
          public   string code
          {
              get { return _code; }
              set { _code = value; RaisePropertyChanged("code"); }
          }
          public   string userid
          {
              get { return _userid; }
              set { _userid = value; }
          }
          public   string username
          {
              get { return _username; }
              set { _username = value; }
          }
        #endregion Properties

    }
}
