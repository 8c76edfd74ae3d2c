/*
 * Holds one payment line of a sale as a bindable record. It covers the payment method used, the
 * amounts paid, credited and given as change, and member-card, voucher and WeChat trade
 * references. Every property setter stores the value in its backing field and then calls
 * RaisePropertyChanged with the property's name, and every getter returns that field unchanged. No
 * setter validates or compares the incoming value, so assigning the same value again still raises
 * a notification. Nothing in this class computes one amount from another; callers must fill each
 * amount themselves.
 */
using System;
using System.Xml.Serialization;
namespace Models.DBModels
{
    /// <summary>
    /// 继承自INotifyPropertyChanged接口，作用于页面交互，
    /// 当数据源的属性的值产生变化时，通知客户端
    /// </summary>
    [Serializable]
    public class t_sale_due_payway_Model : NotificationObject
    {
        #region Model
        private int _id;
        private int _spid;
        private int _sid;
        private string _saleid;
        private string _payid;
        private string _payname;
        private decimal _payamt;
        private decimal _rate;
        private decimal _rramt;
        private decimal _changeamt;
        private int _opendrawer;
        /// <summary>
        /// Starts at 1, so a newly created payment line reports paytype 1 (cash under the 0/1
        /// convention on the paytype property) until a caller assigns 0; every other int field
        /// starts at 0.
        /// </summary>
        private int _paytype = 1;
        private string _vipid;
        /// <summary>
        /// Starts as an empty string rather than null, so vipno on a fresh instance can be used
        /// without a null check, unlike vipid, vipname and the other string fields, which start
        /// null.
        /// </summary>
        private string _vipno = "";
        private string _vipname;
        private string _voucher;
        private decimal _faceamt;
        private string _wxtrade;
        private string _wxrefund;
        private string _wxclientid;
        private decimal _vipnowmoney;
        public int id
        {
            set { _id = value; RaisePropertyChanged("id"); }
            get { return _id; }
        }
        /// <summary>
        /// 商户id
        /// </summary>
        public int spid
        {
            set { _spid = value; RaisePropertyChanged("spid"); }
            get { return _spid; }
        }
        /// <summary>
        /// 门店id
        /// </summary>
        public int sid
        {
            set { _sid = value; RaisePropertyChanged("sid"); }
            get { return _sid; }
        }
        /// <summary>
        /// 交易编号
        /// </summary>
        public string saleid
        {
            set { _saleid = value; RaisePropertyChanged("saleid"); }
            get { return _saleid; }
        }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string payid
        {
            set { _payid = value; RaisePropertyChanged("payid"); }
            get { return _payid; }
        }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string payname
        {
            set { _payname = value; RaisePropertyChanged("payname"); }
            get { return _payname; }
        }
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal payamt
        {
            // Setting payamt also raises changeamt so views bound to the change re-read it, but
            // changeamt's value only ever comes from its own setter; a caller that recomputes the
            // change after altering payamt must assign changeamt explicitly.
            set { _payamt = value; RaisePropertyChanged("payamt"); RaisePropertyChanged("changeamt"); }
            get { return _payamt; }
        }
        /// <summary>
        /// 该支付方式对应的汇率（外币使用）
        /// </summary>
        public decimal rate
        {
            // The rate is only stored (0 until set); nothing here applies it to payamt, so rramt
            // has to be worked out and assigned by the caller.
            set { _rate = value; RaisePropertyChanged("rate"); }
            get { return _rate; }
        }
        /// <summary>
        /// 入账金额
        /// </summary>
        public decimal rramt
        {
            set { _rramt = value; RaisePropertyChanged("rramt"); }
            get { return _rramt; }
        }
        /// <summary>
        /// 找零金额
        /// </summary>
        public decimal changeamt
        {
            set { _changeamt = value; RaisePropertyChanged("changeamt"); }
            get { return _changeamt; }
        }
        /// <summary>
        /// 是否开钱箱
        /// </summary>
        public int opendrawer
        {
            set { _opendrawer = value; RaisePropertyChanged("opendrawer"); }
            get { return _opendrawer; }
        }
        /// <summary>
        /// 支付方式是否为现金 0 否 1 是
        /// </summary>
        public int paytype
        {
            set { _paytype = value; RaisePropertyChanged("paytype"); }
            get { return _paytype; }
        }
        /// <summary>
        /// vip id
        /// </summary>
        public string vipid
        {
            set { _vipid = value; RaisePropertyChanged("vipid"); }
            get { return _vipid; }
        }
        /// <summary>
        /// vip卡号
        /// </summary>
        public string vipno
        {
            set { _vipno = value; RaisePropertyChanged("vipno"); }
            get { return _vipno; }
        }
        /// <summary>
        /// vip名称
        /// </summary>
        public string vipname
        {
            set { _vipname = value; RaisePropertyChanged("vipname"); }
            get { return _vipname; }
        }
        /// <summary>
        /// 收银凭证
        /// </summary>
        public string voucher
        {
            set { _voucher = value; RaisePropertyChanged("voucher"); }
            get { return _voucher; }
        }
        /// <summary>
        /// 面值
        /// </summary>
        public decimal faceamt
        {
            set { _faceamt = value; RaisePropertyChanged("faceamt"); }
            get { return _faceamt; }
        }
        /// <summary>
        /// 微信交易单号
        /// </summary>
        public string wxtrade
        {
            set { _wxtrade = value; RaisePropertyChanged("wxtrade"); }
            get { return _wxtrade; }
        }
        /// <summary>
        /// 微信退款交易单号
        /// </summary>
        public string wxrefund
        {
            set { _wxrefund = value; RaisePropertyChanged("wxrefund"); }
            get { return _wxrefund; }
        }
        /// <summary>
        /// 微信交易商户单号
        /// </summary>
        public string wxclientid
        {
            set { _wxclientid = value; RaisePropertyChanged("wxclientid"); }
            get { return _wxclientid; }
        }
        /// <summary>
        /// vip卡当前余额，存储vip消费或充值前的余额，用于计算vip卡变化后的余额（变化后余额=vipnowmoney-payamt）
        /// </summary>
        public decimal vipnowmoney
        {
            // Only the pre-transaction balance is kept; for example, with vipnowmoney 100.00 and
            // payamt 30.00 the resulting 70.00 must be computed by the caller, as neither setter
            // updates the other.
            set { _vipnowmoney = value; RaisePropertyChanged("vipnowmoney"); }
            get { return _vipnowmoney; }
        }
        #endregion Model

    }
} 
