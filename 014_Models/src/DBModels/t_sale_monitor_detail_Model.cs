/*
 * Holds one sale-monitor detail line as a set of plain fields, each behind a property whose setter
 * stores the value and then calls the inherited RaisePropertyChanged with that property's own
 * name. The setters do no validation and no equality check, so every assignment produces a call,
 * even one that stores an unchanged value. The only exception is oldqty, which stores its value
 * without any call.
 */
using System;
using Models.DtoModels;

namespace Models.DBModels
{
    /// <summary>
    /// [Serializable] lets runtime serializers copy instances field by field, including the private
    /// backing fields below.
    /// </summary>
    [Serializable]
    public class t_sale_monitor_detail_Model : NotificationObject
    {
        public t_sale_monitor_detail_Model()
        { }
        #region Model
        private long _id;
        private int _spid;
        private int _sid;
        private string _monitorid;
        private string _saleid;
        private string _productid;
        private string _productcode;
        private string _productname;
        private decimal _qty;
        private decimal _sellprice;
        private decimal _rrprice;
        private decimal _rramt;
        private decimal _discount;
        /// <summary>
        /// Starts at 1, so a newly constructed line already carries that flag value. The other
        /// fields start at their type defaults: 0 for numbers and null for strings.
        /// </summary>
        private int _appupdateflag = 1 ;
        private decimal _oldqty;
        /// <summary>
        /// The string each setter passes to RaisePropertyChanged must match the property name
        /// exactly. If a property is renamed and its string is not, the call keeps reporting the
        /// old name.
        /// </summary>
        public long id
        {
            set { _id = value;RaisePropertyChanged("id"); }
            get { return _id; }
        }
        public int spid
        {
            set { _spid = value; RaisePropertyChanged("spid"); }
            get { return _spid; }
        }
        public int sid
        {
            set { _sid = value; RaisePropertyChanged("sid"); }
            get { return _sid; }
        }
        public string monitorid
        {
            set { _monitorid = value; RaisePropertyChanged("monitorid"); }
            get { return _monitorid; }
        }
        public string saleid
        {
            set { _saleid = value; RaisePropertyChanged("saleid"); }
            get { return _saleid; }
        }
        public string productid
        {
            set { _productid = value; RaisePropertyChanged("productid"); }
            get { return _productid; }
        }
        public string productcode
        {
            set { _productcode = value; RaisePropertyChanged("productcode"); }
            get { return _productcode; }
        }
        public string productname
        {
            set { _productname = value; RaisePropertyChanged("productname"); }
            get { return _productname; }
        }
        public decimal qty
        {
            set { _qty = value; RaisePropertyChanged("qty"); }
            get { return _qty; }
        }
        public decimal sellprice
        {
            set { _sellprice = value; RaisePropertyChanged("sellprice"); }
            get { return _sellprice; }
        }
        public decimal rrprice
        {
            set { _rrprice = value; RaisePropertyChanged("rrprice"); }
            get { return _rrprice; }
        }
        public decimal rramt
        {
            set { _rramt = value; RaisePropertyChanged("rramt"); }
            get { return _rramt; }
        }
        public decimal discount
        {
            set { _discount = value; RaisePropertyChanged("discount"); }
            get { return _discount; }
        }
        /// <summary>
        /// Declared virtual, so a derived class can replace both accessors, and with them the
        /// change call.
        /// </summary>
        public  virtual int  appupdateflag
        {
            set { _appupdateflag = value; RaisePropertyChanged("appupdateflag"); }
            get { return _appupdateflag; }
        }

        /// <summary>
        /// Unlike every other property here, assigning oldqty makes no RaisePropertyChanged call. A
        /// value stored here is therefore not reported to anything listening through the base
        /// class.
        /// </summary>
        public decimal oldqty
        {
            set { _oldqty = value; }
            get { return _oldqty; }
        }
        #endregion Model

    }
}
