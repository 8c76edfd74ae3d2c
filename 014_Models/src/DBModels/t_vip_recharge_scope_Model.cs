/*
 * Describes one recharge promotion band: a range of amounts, what is given for a recharge falling
 * in it, which stores or card categories it applies to, and the dates it is active. Each setter
 * stores the value and raises a change notification under the property's own name, with no
 * validation or cross-field check. The class never compares an amount with frommoney and tomoney,
 * never applies rechargetype to rechargeset, and never consults stopflag, status or the date
 * window, so none of these rules is enforced here.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class t_vip_recharge_scope_Model : NotificationObject
    {
        private bool _IsSelected;
        private long _id;
        private int _spid;
        private int _sid;
        private string _typeid;
        /// <summary>
        /// No check keeps frommoney at or below tomoney, and nothing in the class says whether
        /// either bound is inclusive.
        /// </summary>
        private decimal _frommoney;
        private decimal _tomoney;
        private int _rechargetype;
        /// <summary>
        /// Read according to rechargetype; the model stores it as a bare decimal, so the same
        /// number can mean a fixed amount or a percentage depending on that other field.
        /// </summary>
        private decimal _rechargeset;
        private decimal _rechargpoint;
        private string _memo;
        private int _stopflag;
        private int _status;
        private DateTime _createtime;
        private DateTime _updatetime;
        private string _operid;
        private string _opername;
        private int _usetype;
        private int _modpreamtflag;
        /// <summary>
        /// Both ends of the active window are non-nullable, so an unset bound reads as
        /// DateTime.MinValue and an open-ended window cannot be expressed as null.
        /// </summary>
        private DateTime _begintime;
        private DateTime _endtime;

        /// <summary>
        /// Virtual so a derived type can override it; nothing else in the class reads the selection
        /// flag.
        /// </summary>
        public virtual bool IsSelected { get { return _IsSelected; } set { _IsSelected = value; RaisePropertyChanged("IsSelected"); } }
        //编号
        public long id { get { return _id; } set { _id = value; RaisePropertyChanged("id"); } }
        //商户ID，商户唯一编码
        public int spid { get { return _spid; } set { _spid = value; RaisePropertyChanged("spid"); } }
        //门店id，门店唯一编码
        public int sid { get { return _sid; } set { _sid = value; RaisePropertyChanged("sid"); } }
        //类别编码，字典：预订01开卡02续费03等号可以自定义
        public string typeid { get { return _typeid; } set { _typeid = value; RaisePropertyChanged("typeid"); } }
        //充值金额下限
        public decimal frommoney { get { return _frommoney; } set { _frommoney = value; RaisePropertyChanged("frommoney"); } }
        //充值金额上限
        public decimal tomoney { get { return _tomoney; } set { _tomoney = value; RaisePropertyChanged("tomoney"); } }
        //赠送类型：1=按固定值赠送，2=按百分比赠送
        public int rechargetype { get { return _rechargetype; } set { _rechargetype = value; RaisePropertyChanged("rechargetype"); } }
        //赠送设置
        public decimal rechargeset { get { return _rechargeset; } set { _rechargeset = value; RaisePropertyChanged("rechargeset"); } }
        //赠送积分
        public decimal rechargpoint { get { return _rechargpoint; } set { _rechargpoint = value; RaisePropertyChanged("rechargpoint"); } }
        //备注
        public string memo { get { return _memo; } set { _memo = value; RaisePropertyChanged("memo"); } }
        //停止标志1=停止
        public int stopflag { get { return _stopflag; } set { _stopflag = value; RaisePropertyChanged("stopflag"); } }
        //状态0:无效1:有效
        public int status { get { return _status; } set { _status = value; RaisePropertyChanged("status"); } }
        //创建时间
        public DateTime createtime { get { return _createtime; } set { _createtime = value; RaisePropertyChanged("createtime"); } }
        //最后更新时间
        public DateTime updatetime { get { return _updatetime; } set { _updatetime = value; RaisePropertyChanged("updatetime"); } }
        //操作员ID
        public string operid { get { return _operid; } set { _operid = value; RaisePropertyChanged("operid"); } }
        //操作员姓名
        public string opername { get { return _opername; } set { _opername = value; RaisePropertyChanged("opername"); } }
        //使用标志0：全部1:门店2:按门店和充次卡类别
        public int usetype { get { return _usetype; } set { _usetype = value; RaisePropertyChanged("usetype"); } }
        //修改储值率标志0：不修改1：修改
        public int modpreamtflag { get { return _modpreamtflag; } set { _modpreamtflag = value; RaisePropertyChanged("modpreamtflag"); } }
        //生效开始日期
        public DateTime begintime { get { return _begintime; } set { _begintime = value; RaisePropertyChanged("begintime"); } }
        //生效结束日期
        public DateTime endtime { get { return _endtime; } set { _endtime = value; RaisePropertyChanged("endtime"); } }
    }
}
