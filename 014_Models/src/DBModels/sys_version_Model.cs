/*
 * Holds one version record: application id and client type, version strings, download and patch
 * addresses, a forced-update flag, update time and several text fields describing the changes.
 * Every property stores into its backing field and then calls RaisePropertyChanged with its own
 * name, and no setter checks or converts its input. The class has no constructor of its own and no
 * copying logic. Every field therefore starts at its type's default: 0 for the ints, null for the
 * strings and DateTime.MinValue for updatetime.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class sys_version_Model : NotificationObject
    {
        #region 字段
        /// <summary>
        /// 自增ID
        /// </summary>
        public int id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("id"); }
        }
        private int _id;

        /// <summary>
        /// 注册的应用ID
        /// </summary>
        public int appid
        {
            get { return _appid; }
            set { _appid = value; RaisePropertyChanged("appid"); }
        }
        private int _appid;

        /// <summary>
        /// 注册的应用程序类型 1-android,2-ios
        /// </summary>
        public int clienttype
        {
            get { return _clienttype; }
            // Stored as a plain int, so values other than the listed 1 and 2 are accepted
            // unchanged.
            set { _clienttype = value; RaisePropertyChanged("clienttype"); }
        }
        private int _clienttype;

        /// <summary>
        /// 版本号
        /// </summary>
        public string vcode
        {
            get { return _vcode; }
            set { _vcode = value; RaisePropertyChanged("vcode"); }
        }
        private string _vcode;

        /// <summary>
        /// 更新到的版本号
        /// </summary>
        public string cname
        {
            get { return _cname; }
            set { _cname = value; RaisePropertyChanged("cname"); }
        }
        private string _cname;

        /// <summary>
        /// 立即下载链接地址
        /// </summary>
        public string downaddress
        {
            get { return _downaddress; }
            set { _downaddress = value; RaisePropertyChanged("downaddress"); }
        }
        private string _downaddress;

        /// <summary>
        /// 只结构补丁APK下载地址
        /// </summary>
        public string updateaddress
        {
            get { return _updateaddress; }
            set { _updateaddress = value; RaisePropertyChanged("updateaddress"); }
        }
        private string _updateaddress;

        /// <summary>
        /// 是否强制更新
        /// </summary>
        public int forceupdate
        {
            get { return _forceupdate; }
            // An int used as a yes/no flag; nothing restricts it to 0 or 1, and it starts at 0.
            set { _forceupdate = value; RaisePropertyChanged("forceupdate"); }
        }
        private int _forceupdate;

        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime updatetime
        {
            get { return _updatetime; }
            // Until assigned it holds default(DateTime), so a record whose time was never set
            // reads as the minimum date.
            set { _updatetime = value; RaisePropertyChanged("updatetime"); }
        }
        private DateTime _updatetime;

        /// <summary>
        /// 更新内容
        /// </summary>
        public string updateinfo
        {
            get { return _updateinfo; }
            set { _updateinfo = value; RaisePropertyChanged("updateinfo"); }
        }
        private string _updateinfo;

        /// <summary>
        /// 是否调试版
        /// </summary>
        public int isdebug
        {
            get { return _isdebug; }
            // Like isrelease, this is an int flag starting at 0; the two are independent, and
            // nothing stops both from being 1.
            set { _isdebug = value; RaisePropertyChanged("isdebug"); }
        }
        private int _isdebug;

        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            get { return _memo; }
            set { _memo = value; RaisePropertyChanged("memo"); }
        }
        private string _memo;

        /// <summary>
        /// 程序访问网址
        /// </summary>
        public string vurl
        {
            get { return _vurl; }
            set { _vurl = value; RaisePropertyChanged("vurl"); }
        }
        private string _vurl;

        /// <summary>
        /// 是否发布
        /// </summary>
        public int isrelease
        {
            get { return _isrelease; }
            set { _isrelease = value; RaisePropertyChanged("isrelease"); }
        }
        private int _isrelease;

        /// <summary>
        /// 所有更新说明
        /// </summary>
        public string allupdateinfo
        {
            get { return _allupdateinfo; }
            // Kept separate from updateinfo and jdupdateinfo; setting one never changes the
            // others.
            set { _allupdateinfo = value; RaisePropertyChanged("allupdateinfo"); }
        }
        private string _allupdateinfo;

        /// <summary>
        /// 解决BUG
        /// </summary>
        public string jdupdateinfo
        {
            get { return _jdupdateinfo; }
            set { _jdupdateinfo = value; RaisePropertyChanged("jdupdateinfo"); }
        }
        private string _jdupdateinfo;
        #endregion
    }
}
