/*
 * Holds one line of a sales detail report for a grid: product identity, bill number and date,
 * quantity, prices and amounts, salesperson, member, points, variant names, and cost and gross
 * figures. Most setters store the value and raise a notification named after the property.
 * colorname and sizename also raise showbarcolvalue, and sid raises nothing. No value here is
 * computed from another, so whoever builds the row must fill amounts, cost and gross consistently.
 */
using System;

namespace Models.ReportCTModels
{
    [Serializable]
    public class RQdtGridModel: NotificationObject
    {

        /// <summary>
        /// String fields start as null rather than empty, so code that formats or concatenates them
        /// must allow for null until they are set.
        /// </summary>
        private string _productcode;
        public string productcode
        {
            get { return _productcode; }
            set { _productcode = value; RaisePropertyChanged("productcode"); }
        }
        private string _productno;
        public string productno
        {
            get { return _productno; }
            set { _productno = value; RaisePropertyChanged("productno"); }
        }
        private string _productid;
        public string productid
        {
            get { return _productid; }
            set { _productid = value; RaisePropertyChanged("productid"); }
        }
        private string _productname;
        public string productname
        {
            get { return _productname; }
            set { _productname = value; RaisePropertyChanged("productname"); }
        }
        private string _billno;
        public string billno
        {
            get { return _billno; }
            set { _billno = value; RaisePropertyChanged("billno"); }
        }
        private string _spec;
        public string spec
        {
            get { return _spec; }
            set { _spec = value; RaisePropertyChanged("spec"); }
        }
        private string _unit;
        public string unit
        {
            get { return _unit; }
            set { _unit = value; RaisePropertyChanged("unit"); }
        }
        /// <summary>
        /// Until it is assigned, billdate holds the default DateTime value rather than an empty
        /// one.
        /// </summary>
        private DateTime _billdate;
        public DateTime billdate
        {
            get { return _billdate; }
            set { _billdate = value; RaisePropertyChanged("billdate"); }
        }
        /// <summary>
        /// qty, rrprice and rramt are independent. With qty 2 and rrprice 5, rramt still keeps
        /// whatever was assigned to it, not 10.
        /// </summary>
        private decimal _qty;
        public decimal qty
        {
            get { return _qty; }
            set { _qty = value; RaisePropertyChanged("qty"); }
        }
        private decimal _rrprice;
        public decimal rrprice
        {
            get { return _rrprice; }
            set { _rrprice = value; RaisePropertyChanged("rrprice"); }
        }
        private decimal _rramt;
        public decimal rramt
        {
            get { return _rramt; }
            set { _rramt = value; RaisePropertyChanged("rramt"); }
        }
        private string _salesname;
        public string salesname
        {
            get { return _salesname; }
            set { _salesname = value; RaisePropertyChanged("salesname"); }
        }
        private string _vipno;
        public string vipno
        {
            get { return _vipno; }
            set { _vipno = value; RaisePropertyChanged("vipno"); }
        }
        private string _vipname;
        public string vipname
        {
            get { return _vipname; }
            set { _vipname = value; RaisePropertyChanged("vipname"); }
        }
        private decimal _addpoint;


        public decimal addpoint
        {
            get { return _addpoint; }
            set { _addpoint = value; RaisePropertyChanged("addpoint"); }
        }
        private string _colorname;

        public string colorname
        {
            get { return _colorname; }
            // The extra showbarcolvalue notification makes bindings re-read that property. Its
            // getter returns the stored _showbarcolvalue, so the shown text changes only when
            // showbarcolvalue itself is assigned.
            set { _colorname = value; RaisePropertyChanged("colorname"); RaisePropertyChanged("showbarcolvalue"); }
        }
        private string _sizename;

        public string sizename
        {
            get { return _sizename; }
            // Works like colorname: changing the size also signals showbarcolvalue.
            set { _sizename = value; RaisePropertyChanged("sizename"); RaisePropertyChanged("showbarcolvalue"); }
        }
        private string _typename;

        public string typename
        {
            get { return _typename; }
            set { _typename = value; RaisePropertyChanged("typename"); }
        }
        private string _showbarcolvalue;

        public string showbarcolvalue
        {
            get { return _showbarcolvalue; }
            set { _showbarcolvalue = value; RaisePropertyChanged("showbarcolvalue"); }
        }
        /// <summary>
        /// discountamt, costamt and grossamt are held as given, and this class does not derive
        /// grossamt from rramt and costamt.
        /// </summary>
        private decimal _discountamt;

        public decimal discountamt
        {
            get { return _discountamt; }
            set { _discountamt = value; RaisePropertyChanged("discountamt"); }
        }
        private decimal _costamt;

        public decimal costamt
        {
            get { return _costamt; }
            set { _costamt = value; RaisePropertyChanged("costamt"); }
        }
        private decimal _grossamt;

        public decimal grossamt
        {
            get { return _grossamt; }
            set { _grossamt = value; RaisePropertyChanged("grossamt"); }
        }
        private string _serialno;

        public string serialno
        {
            get { return _serialno; }
            set { _serialno = value; RaisePropertyChanged("serialno"); }
        }
        private decimal _sellprice;

        public decimal sellprice
        {
            get { return _sellprice; }
            set { _sellprice = value; RaisePropertyChanged("sellprice"); }
        }
        /// <summary>
        /// The sid setter raises no notification, so a view bound to sid keeps showing the value it
        /// first read.
        /// </summary>
        private int _sid;

        public int sid
        {
            get { return _sid; }
            set { _sid = value; }
        }

    }
}
