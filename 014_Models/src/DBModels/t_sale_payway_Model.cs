/*
 * Carries the fields of one payment row, tied to a sale through saleid: method ids and names,
 * amounts, change, rate, member-card, voucher, subsidy and online-payment data. Most setters store
 * the value and then call the inherited RaisePropertyChanged with their own name. payamt also
 * reports the name isPayFavshow, and the five string properties from wx_transaction_id onward
 * store their values silently. Some defaults differ from the type defaults: payamtText and vipno
 * start as empty strings, and payreturnmonery starts at -1.
 */
using System;
using Models.DtoModels;

namespace Models.DBModels
{
    [Serializable]
    public class t_sale_payway_Model : NotificationObject
    {
        public t_sale_payway_Model()
        { }
        #region Model
        private long _id;
        private int _spid;
        private int _sid;
        private string _saleid;
        private string _payid;
        private string _payname;
        private decimal _Showpayamt;
        /// <summary>
        /// Starts as an empty string rather than null, so code that reads the text before any
        /// assignment gets a string it can measure or append to without a null check.
        /// </summary>
        private string _payamtText = "";
        private int _opendrawer;
        private decimal _rate;
        private decimal _rramt;
        private decimal _changeamt;
        private string _vipid;
        /// <summary>
        /// Also starts as an empty string, unlike vipid and vipname, which stay null until
        /// assigned.
        /// </summary>
        private string _vipno = "";
        private string _vipname;
        private string _voucher;
        private decimal _faceamt;
        private string _wxtrade;
        private string _wxrefund;
        private string _wxclientid;
        private decimal _vipnowmoney;
        private string _paycode;
        private string _viptypeid;
        private int _pointflag;
        private decimal _subsidyamt;
        private decimal _subsidyqty;
        private decimal _favcardnotpay;
        private decimal _vippocketmoney;
        private string _favid;
        /// <summary>
        /// A public field rather than a property, so assigning it makes no RaisePropertyChanged
        /// call. It stays null until a caller sets it.
        /// </summary>
        public Models.DtoModels.DouYinFavourableModel douyingFavInfo; 
        private int _onlinepayokflag;
        /// <summary>
        /// Starts at -1, not 0, so a row whose value was never assigned can be told apart from one
        /// that was set to 0. Callers that rely on this must not store -1 as a real value, because
        /// the setter accepts any decimal.
        /// </summary>
        private decimal _payreturnmonery = -1;
        private decimal _rramtorg;
        private string _wx_transaction_id;
        private string _wx_merchant_id;
        private string _wx_sub_merchant_id;
        private string _wx_openid;
        private string _duesaleid;
        public long id
        {
            set { _id = value; RaisePropertyChanged("id");; }
            get { return _id; }
        }
        public int spid
        {
            set { _spid = value; RaisePropertyChanged("spid");; }
            get { return _spid; }
        }
        public int sid
        {
            set { _sid = value; RaisePropertyChanged("sid");; }
            get { return _sid; }
        }
        public string saleid
        {
            set { _saleid = value; RaisePropertyChanged("saleid");; }
            get { return _saleid; }
        }
        public string payid
        {
            set { _payid = value; RaisePropertyChanged("payid"); }
            get { return _payid; }
        }
        public string payname
        {
            set { _payname = value; RaisePropertyChanged("payname"); }
            get { return _payname; }
        }
        /// <summary>
        /// Showpayamt and payamt are independent: setting one neither changes nor reports the
        /// other. Callers that need the two to agree must set both.
        /// </summary>
        public decimal Showpayamt
        {
            set { _Showpayamt = value; RaisePropertyChanged("Showpayamt"); }
            get { return _Showpayamt; }
        }

        /// <summary>
        /// The backing field sits next to its property rather than with the other fields; its
        /// position has no effect on behaviour.
        /// </summary>
        private decimal _payamt;
        /// <summary>
        /// Each assignment makes two calls in order, first for payamt and then for isPayFavshow.
        /// Anything watching the second name is therefore told about every payamt assignment.
        /// </summary>
        public decimal payamt
        {
            set { _payamt = value; RaisePropertyChanged("payamt"); RaisePropertyChanged("isPayFavshow"); }
            get { return _payamt; }
        }
        public string payamtText
        {
            set { _payamtText = value; RaisePropertyChanged("payamtText"); }
            get { return _payamtText; }
        }
        public int opendrawer
        {
            set { _opendrawer = value; RaisePropertyChanged("opendrawer"); }
            get { return _opendrawer; }
        }
        public decimal rate
        {
            set { _rate = value; RaisePropertyChanged("rate"); }
            get { return _rate; }
        }
        /// <summary>
        /// rramt and rramtorg are separate decimals: nothing here derives one from the other, and
        /// both start at 0.
        /// </summary>
        public decimal rramt
        {
            set { _rramt = value; RaisePropertyChanged("rramt"); }
            get { return _rramt; }
        }
        public decimal changeamt
        {
            set { _changeamt = value; RaisePropertyChanged("changeamt"); }
            get { return _changeamt; }
        }
        public string vipid
        {
            set { _vipid = value; RaisePropertyChanged("vipid"); }
            get { return _vipid; }
        }
        public string vipno
        {
            set { _vipno = value; RaisePropertyChanged("vipno"); }
            get { return _vipno; }
        }
        public string vipname
        {
            set { _vipname = value; RaisePropertyChanged("vipname"); }
            get { return _vipname; }
        }
        public string voucher
        {
            set { _voucher = value; RaisePropertyChanged("voucher"); }
            get { return _voucher; }
        }
        public decimal faceamt
        {
            set { _faceamt = value; RaisePropertyChanged("faceamt"); }
            get { return _faceamt; }
        }
        public string wxtrade
        {
            set { _wxtrade = value; RaisePropertyChanged("wxtrade"); }
            get { return _wxtrade; }
        }
        public string wxrefund
        {
            set { _wxrefund = value; RaisePropertyChanged("wxrefund"); }
            get { return _wxrefund; }
        }
        public string wxclientid
        {
            set { _wxclientid = value; RaisePropertyChanged("wxclientid"); }
            get { return _wxclientid; }
        }
        public decimal vipnowmoney
        {
            set { _vipnowmoney = value; RaisePropertyChanged("vipnowmoney"); }
            get { return _vipnowmoney; }
        }
        public string paycode
        {
            set { _paycode = value; RaisePropertyChanged("paycode"); }
            get { return _paycode; }
        }
        public string viptypeid
        {
            set { _viptypeid = value; RaisePropertyChanged("viptypeid"); }
            get { return _viptypeid; }
        }
        public int pointflag
        {
            set { _pointflag = value; RaisePropertyChanged("pointflag"); }
            get { return _pointflag; }
        }
        public decimal subsidyamt
        {
            set { _subsidyamt = value; RaisePropertyChanged("subsidyamt"); }
            get { return _subsidyamt; }
        }
        public decimal subsidyqty
        {
            set { _subsidyqty = value; RaisePropertyChanged("subsidyqty"); }
            get { return _subsidyqty; }
        }
        public decimal favcardnotpay
        {
            set { _favcardnotpay = value; RaisePropertyChanged("favcardnotpay"); }
            get { return _favcardnotpay; }
        }
        public decimal vippocketmoney
        {
            set { _vippocketmoney = value; RaisePropertyChanged("vippocketmoney"); }
            get { return _vippocketmoney; }
        }
        public string favid
        {
            set { _favid = value; RaisePropertyChanged("favid"); }
            get { return _favid; }
        }
        /// <summary>
        /// The int flags (opendrawer, pointflag, onlinepayokflag) start at 0. Whatever their values
        /// mean is decided by callers; these setters accept any int.
        /// </summary>
        public int onlinepayokflag
        {
            set { _onlinepayokflag = value; RaisePropertyChanged("onlinepayokflag"); }
            get { return _onlinepayokflag; }
        }
        public decimal payreturnmonery
        {
            set { _payreturnmonery = value; RaisePropertyChanged("payreturnmonery"); }
            get { return _payreturnmonery; }
        }
        public decimal rramtorg
        {
            set { _rramtorg = value; RaisePropertyChanged("rramtorg"); }
            get { return _rramtorg; }
        }
        /// <summary>
        /// From here to the end of the class, setters only store the value and make no
        /// RaisePropertyChanged call. Changes to these five strings are therefore not reported
        /// through the base class.
        /// </summary>
        public string wx_transaction_id
        {
            set { _wx_transaction_id = value; }
            get { return _wx_transaction_id; }
        }
        public string wx_merchant_id
        {
            set { _wx_merchant_id = value; }
            get { return _wx_merchant_id; }
        }
        public string wx_sub_merchant_id
        {
            set { _wx_sub_merchant_id = value; }
            get { return _wx_sub_merchant_id; }
        }
        public string wx_openid
        {
            set { _wx_openid = value; }
            get { return _wx_openid; }
        }
        public string duesaleid
        {
            set { _duesaleid = value; }
            get { return _duesaleid; }
        }
        #endregion Model

    }
}
