/*
 * Records a single member sign-in event: who signed in, at which merchant and store, when, by
 * which method and which operator recorded it. Every setter assigns its field and raises a change
 * notification named after the property, with no validation.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class t_vip_signin_flow_Model : NotificationObject
    {
        private long _id;
        private int _spid;
        private int _sid;
        private string _vipid;
        private string _vipno;
        private string _vipname;
        /// <summary>
        /// Non-nullable, so a record built without a sign-in time reads as DateTime.MinValue.
        /// </summary>
        private DateTime _signintime;
        /// <summary>
        /// Kept as a plain int rather than an enumeration, so any code value is accepted and the
        /// meaning of each number is not checked by this class.
        /// </summary>
        private int _signintype;
        private string _operid;
        private string _opername;

        public long id { get { return _id; } set { _id = value; RaisePropertyChanged("id"); } }//编号
        public int spid { get { return _spid; } set { _spid = value; RaisePropertyChanged("spid"); } }//商户ID,商户唯一编码
        public int sid { get { return _sid; } set { _sid = value; RaisePropertyChanged("sid"); } }//门店ID,门店唯一编码
        public string vipid { get { return _vipid; } set { _vipid = value; RaisePropertyChanged("vipid"); } }//会员编码
        public string vipno { get { return _vipno; } set { _vipno = value; RaisePropertyChanged("vipno"); } }//会员卡号
        public string vipname { get { return _vipname; } set { _vipname = value; RaisePropertyChanged("vipname"); } }//会员姓名
        public DateTime signintime { get { return _signintime; } set { _signintime = value; RaisePropertyChanged("signintime"); } }//签到时间
        public int signintype { get { return _signintype; } set { _signintype = value; RaisePropertyChanged("signintype"); } }//可自定义，如：1=手动签到，2= 自动签到
        public string operid { get { return _operid; } set { _operid = value; RaisePropertyChanged("operid"); } }//操作员ID
        public string opername { get { return _opername; } set { _opername = value; RaisePropertyChanged("opername"); } }//操作员姓名
    }
}
