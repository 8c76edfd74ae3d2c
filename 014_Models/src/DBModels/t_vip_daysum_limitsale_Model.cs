/*
 * Holds one member's limited-quantity sale record for a configured scheme. It includes daily and
 * cumulative quantities, a validity window and the operator who last changed it. Each setter
 * stores the value and then calls the inherited RaisePropertyChanged with the property name. The
 * class does no arithmetic: it never compares the quantities with one another or checks dates
 * against validstart and validend.
 */
using System;

//会员限量折扣明细
namespace Models.DBModels
{
    [Serializable]
    public class t_vip_daysum_limitsale_Model : NotificationObject
    {

        private int _id;//主键

        public int id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("id"); }
        }
        private int _spid;//机构id

        public int spid
        {
            get { return _spid; }
            set { _spid = value; RaisePropertyChanged("spid"); }
        }
        private int _sid;//商店id

        public int sid
        {
            get { return _sid; }
            set { _sid = value; RaisePropertyChanged("sid"); }
        }
        private int _bsid;//配置方案编号

        public int bsid
        {
            get { return _bsid; }
            set { _bsid = value; RaisePropertyChanged("bsid"); }
        }
        /// <summary>
        /// The string fields start as empty strings, not null, so a new instance can be read
        /// without null checks on them.
        /// </summary>
        private string _billid = "";//配置方案单号 

        public string billid
        {
            get { return _billid; }
            set { _billid = value; RaisePropertyChanged("billid"); }
        }
        private string _vipid = "";//会员编号

        public string vipid
        {
            get { return _vipid; }
            set { _vipid = value; RaisePropertyChanged("vipid"); }
        }
        private string _productid = "";//商品编号

        public string productid
        {
            get { return _productid; }
            set { _productid = value; RaisePropertyChanged("productid"); }
        }
        /// <summary>
        /// The integer codes listed in the comment are not enforced here; any int can be stored.
        /// </summary>
        private int _itemtype;//项目类型 0:系统限制 1:产品类型 2:品牌 3:年份 4:季节 5:性别

        public int itemtype
        {
            get { return _itemtype; }
            set { _itemtype = value; RaisePropertyChanged("itemtype"); }
        }
        /// <summary>
        /// daylimitnum and alllimitnum sit beside daylimitednum and alllimitednum as four separate
        /// decimals. Nothing in this class keeps a count at or below its limit or resets the daily
        /// count.
        /// </summary>
        private decimal _daylimitnum;//单日已销售数量

        public decimal daylimitnum
        {
            get { return _daylimitnum; }
            set { _daylimitnum = value; RaisePropertyChanged("daylimitnum"); }
        }
        private decimal _alllimitnum;//累积已销售数量

        public decimal alllimitnum
        {
            get { return _alllimitnum; }
            set { _alllimitnum = value; RaisePropertyChanged("alllimitnum"); }
        }
        private decimal _daylimitednum;//最大单日可销售数量

        public decimal daylimitednum
        {
            get { return _daylimitednum; }
            set { _daylimitednum = value; RaisePropertyChanged("daylimitednum"); }
        }
        private decimal _alllimitednum;

        public decimal alllimitednum
        {
            get { return _alllimitednum; }
            set { _alllimitednum = value; RaisePropertyChanged("alllimitednum"); }
        }
        /// <summary>
        /// DateTime is a non-nullable struct here, so this and the other date fields read as
        /// DateTime.MinValue until assigned, rather than as no date.
        /// </summary>
        private DateTime _limitlastsaledate;//最后销售日期

        public DateTime limitlastsaledate
        {
            get { return _limitlastsaledate; }
            set { _limitlastsaledate = value; RaisePropertyChanged("limitlastsaledate"); }
        }
        /// <summary>
        /// No check ties validstart to validend; an end earlier than the start is stored as given.
        /// </summary>
        private DateTime _validstart;//有效期 开始

        public DateTime validstart
        {
            get { return _validstart; }
            set { _validstart = value; RaisePropertyChanged("validstart"); }
        }
        private DateTime _validend;//有效期 结束

        public DateTime validend
        {
            get { return _validend; }
            set { _validend = value; RaisePropertyChanged("validend"); }
        }
        private string _operid = "";//操作员编号

        public string operid
        {
            get { return _operid; }
            set { _operid = value; RaisePropertyChanged("operid"); }
        }
        private string _opername = "";//操作员姓名

        public string opername
        {
            get { return _opername; }
            set { _opername = value; RaisePropertyChanged("opername"); }
        }
        private DateTime _opertime;//操作时间

        public DateTime opertime
        {
            get { return _opertime; }
            set { _opertime = value; RaisePropertyChanged("opertime"); }
        }
    }
}
