/*
 * Holds one row of takeout flow data as a bindable record. Each property wraps a private field,
 * and every setter stores the value and then passes the property's own name to
 * RaisePropertyChanged, which comes from NotificationObject. No setter validates, converts or
 * compares its input, so assigning the same value again still raises a notification, and no
 * property depends on another.
 */
using System;
using Models.DBModels;
namespace Models.DBModels
{
    /// <summary>
    /// Marked Serializable so that field-based serializers can write the private backing fields,
    /// which hold all of the record's state.
    /// </summary>
    [Serializable]
    public class t_takeout_flow_Model : NotificationObject
    {
        // 标识
        private long _id;
        /// <summary>
        /// Only id, spid and sid are virtual, so a subclass can override these three properties but
        /// none of the others.
        /// </summary>
        public virtual long id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("id"); }
        }
        /// <summary>
        /// 实际门店编号
        /// </summary>
        private int _spid;
        public virtual int spid
        {
            get { return _spid; }
            set { _spid = value; RaisePropertyChanged("spid"); }
        }
        /// <summary>
        /// 店铺编号
        /// </summary>
        private int _sid;
        public virtual int sid
        {
            get { return _sid; }
            set { _sid = value; RaisePropertyChanged("sid"); }
        }
        /// <summary>
        /// 销售单据编号
        /// </summary>
        private string _saleid;
        public string saleid
        {
            get { return _saleid; }
            set { _saleid = value; RaisePropertyChanged("saleid"); }
        }
        /// <summary>
        /// 单号
        /// </summary>
        private string _billno;
        public string billno
        {
            get { return _billno; }
            set { _billno = value; RaisePropertyChanged("billno"); }
        }
        /// <summary>
        /// 单据日期
        /// </summary>
        private DateTime _billdate;
        /// <summary>
        /// DateTime is a value type, so billdate, createtime and updatetime read as
        /// DateTime.MinValue until they are assigned and are never null; code that needs to detect
        /// an unset date must test for that value.
        /// </summary>
        public DateTime billdate
        {
            get { return _billdate; }
            set { _billdate = value; RaisePropertyChanged("billdate"); }
        }
        /// <summary>
        /// 类型-用来判断第三方平台
        /// </summary>
        private int _takeouttype;
        public int takeouttype
        {
            get { return _takeouttype; }
            set { _takeouttype = value; RaisePropertyChanged("takeouttype"); }
        }
        /// <summary>
        /// 姓名
        /// </summary>
        private string _name;
        public string name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("name"); }
        }
        /// <summary>
        /// 手机号
        /// </summary>
        private string _mobile;
        public string mobile
        {
            get { return _mobile; }
            set { _mobile = value; RaisePropertyChanged("mobile"); }
        }
        /// <summary>
        /// 地址
        /// </summary>
        private string _address;
        public string address
        {
            get { return _address; }
            set { _address = value; RaisePropertyChanged("address"); }
        }
        /// <summary>
        /// 实付金额
        /// </summary>
        private decimal _rramt;
        /// <summary>
        /// Decimal keeps the paid amount exact, so 12.30 stays 12.30 rather than a binary
        /// approximation; a stored zero cannot be told apart from a value that was never set.
        /// </summary>
        public decimal rramt
        {
            get { return _rramt; }
            set { _rramt = value; RaisePropertyChanged("rramt"); }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _createtime;
        public DateTime createtime
        {
            get { return _createtime; }
            set { _createtime = value; RaisePropertyChanged("createtime"); }
        }
        /// <summary>
        /// 更新时间
        /// </summary>
        private DateTime _updatetime;
        /// <summary>
        /// No other setter here touches updatetime, so code that changes the record must set this
        /// value itself.
        /// </summary>
        public DateTime updatetime
        {
            get { return _updatetime; }
            set { _updatetime = value; RaisePropertyChanged("updatetime"); }
        }
    }
}
