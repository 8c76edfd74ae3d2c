/*
 * Holds the header row of a sale-monitor record: identifiers, bill number and date, cashier,
 * operation type, amount, machine and timestamps. Each setter stores its value and then calls the
 * inherited RaisePropertyChanged with its own name. There is no validation or equality check, so
 * every assignment produces one call. The class has monitorid, saleid and an appupdateflag
 * defaulting to 1, just like the detail model, but nothing here links the two types; any pairing
 * of header and lines is up to callers.
 */
using System;
using Models.DtoModels;

namespace Models.DBModels
{
    [Serializable]
    public class t_sale_monitor_master_Model:NotificationObject
    {
        public t_sale_monitor_master_Model()
        { }
        #region Model
        private long _id;
        private int _spid;
        private int _sid;
        private string _monitorid;
        private string _saleid;
        private string _billno;
        /// <summary>
        /// DateTime fields default to DateTime.MinValue, so billdate, createtime and updatetime
        /// hold that value until a caller assigns them. A check for "not yet set" has to compare
        /// against it.
        /// </summary>
        private DateTime _billdate;
        private string _cashid;
        private string _cashname;
        private int _opertype;
        private decimal _amt;
        private string _machno;
        private int _upflag;
        private DateTime _createtime;
        private DateTime _updatetime;
        /// <summary>
        /// Starts at 1 rather than 0, so a new header already carries that flag. Setting it makes a
        /// change call like the other properties.
        /// </summary>
        private int _appupdateflag = 1;
        public long id
        {
            set { _id = value; RaisePropertyChanged("id");; }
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
            set { _saleid = value; RaisePropertyChanged("saleid"); ;}
            get { return _saleid; }
        }
        public string billno
        {
            set { _billno = value; RaisePropertyChanged("billno"); }
            get { return _billno; }
        }
        public DateTime billdate
        {
            set { _billdate = value; RaisePropertyChanged("billdate"); }
            get { return _billdate; }
        }
        public string cashid
        {
            set { _cashid = value; RaisePropertyChanged("cashid"); }
            get { return _cashid; }
        }
        public string cashname
        {
            set { _cashname = value; RaisePropertyChanged("cashname"); }
            get { return _cashname; }
        }
        public int opertype
        {
            set { _opertype = value; RaisePropertyChanged("opertype"); }
            get { return _opertype; }
        }
        public decimal amt
        {
            set { _amt = value; RaisePropertyChanged("amt"); }
            get { return _amt; }
        }
        public string machno
        {
            set { _machno = value; RaisePropertyChanged("machno"); }
            get { return _machno; }
        }
        public int upflag
        {
            set { _upflag = value; RaisePropertyChanged("upflag"); }
            get { return _upflag; }
        }
        public DateTime createtime
        {
            set { _createtime = value; RaisePropertyChanged("createtime"); }
            get { return _createtime; }
        }
        public DateTime updatetime
        {
            set { _updatetime = value; RaisePropertyChanged("updatetime"); }
            get { return _updatetime; }
        }
        /// <summary>
        /// Virtual, so a derived type can override both accessors and decide whether the change
        /// call is still made.
        /// </summary>
        public virtual int appupdateflag
        {
            set { _appupdateflag = value; RaisePropertyChanged("appupdateflag"); }
            get { return _appupdateflag; }
        }
        #endregion Model
    }
}
