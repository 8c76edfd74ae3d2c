/*
 * Bindable record for a sys_machine row: each public property reads a private backing field, and
 * most setters store the value and then call RaisePropertyChanged, inherited from
 * NotificationObject, passing the property's own name. The setters for createtime and aibalcdkey1
 * to aibalcdkey4 only store the value. The type is marked serializable and holds no logic beyond
 * these accessors.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// 表sys_machine
    /// </summary>
    [Serializable]
    public class sys_machine_Model : NotificationObject
    {
        /// <summary>
        /// These backing fields hold the actual values; code that writes a field directly skips the
        /// RaisePropertyChanged call made by the matching setter.
        /// </summary>
        private int _id;
        private int _sid;
        private int _spid;
        private string _code;
        private string _name;
        private string _serialno;
        private string _lastip;
        private string _lastuser;
        /// <summary>
        /// Non-nullable, so until assigned this reads as DateTime.MinValue; the same holds for
        /// _createtime.
        /// </summary>
        private DateTime _lasttime;
        private int _stopflag;
        private int _vipmoney;
        private int _vipcharge;
        private string _notify;
        private int _getmallorder;
        private int _getlabelprint;
        private int _balprint;
        private int _gettakeoutorder;
        private DateTime _createtime;
        private string _terminalsn_leshua;
        private string _aibalcdkey1;
        private string _aibalcdkey2;
        private string _terminalkey_leshua;
        private string _aibalcdkey3;
        private string _aibalcdkey4;

        #region "Public properties"
        /// <summary>
        /// Each setter assigns the field first and calls RaisePropertyChanged afterwards, so
        /// anything the call triggers that reads the property already sees the new value. The call
        /// is made even when the new value equals the old one. The string literal must be kept
        /// equal to the property name if a property is renamed.
        /// </summary>
        public int id { get { return _id; } set { _id = value; RaisePropertyChanged("id"); } }
        public int sid { get { return _sid; } set { _sid = value; RaisePropertyChanged("sid"); } }
        public int spid { get { return _spid; } set { _spid = value; RaisePropertyChanged("spid"); } }
        public string code { get { return _code; } set { _code = value; RaisePropertyChanged("code"); } }
        public string name { get { return _name; } set { _name = value; RaisePropertyChanged("name"); } }
        public string serialno { get { return _serialno; } set { _serialno = value; RaisePropertyChanged("serialno"); } }
        public string lastip { get { return _lastip; } set { _lastip = value; RaisePropertyChanged("lastip"); } }
        public string lastuser { get { return _lastuser; } set { _lastuser = value; RaisePropertyChanged("lastuser"); } }
        public DateTime lasttime { get { return _lasttime; } set { _lasttime = value; RaisePropertyChanged("lasttime"); } }
        public int stopflag { get { return _stopflag; } set { _stopflag = value; RaisePropertyChanged("stopflag"); } }
        public int vipmoney { get { return _vipmoney; } set { _vipmoney = value; RaisePropertyChanged("vipmoney"); } }
        public int vipcharge { get { return _vipcharge; } set { _vipcharge = value; RaisePropertyChanged("vipcharge"); } }
        public string notify { get { return _notify; } set { _notify = value; RaisePropertyChanged("notify"); } }
        public int getmallorder { get { return _getmallorder; } set { _getmallorder = value; RaisePropertyChanged("getmallorder"); } }
        public int getlabelprint { get { return _getlabelprint; } set { _getlabelprint = value; RaisePropertyChanged("getlabelprint"); } }
        public int balprint { get { return _balprint; } set { _balprint = value; RaisePropertyChanged("balprint"); } }
        public int gettakeoutorder { get { return _gettakeoutorder; } set { _gettakeoutorder = value; RaisePropertyChanged("gettakeoutorder"); } }
        /// <summary>
        /// Unlike most properties here, this setter only stores the value and makes no
        /// RaisePropertyChanged call.
        /// </summary>
        public DateTime createtime { get { return _createtime; } set { _createtime = value; } }
        public string terminalsn_leshua { get { return _terminalsn_leshua; } set { _terminalsn_leshua = value; RaisePropertyChanged("terminalsn_leshua"); } }
        /// <summary>
        /// aibalcdkey1 and aibalcdkey2, like aibalcdkey3 and aibalcdkey4 below, store the value
        /// without calling RaisePropertyChanged.
        /// </summary>
        public string aibalcdkey1 { get { return _aibalcdkey1; } set { _aibalcdkey1 = value; } }
        public string aibalcdkey2 { get { return _aibalcdkey2; } set { _aibalcdkey2 = value; } }
        /// <summary>
        /// This one does call RaisePropertyChanged, unlike the aibalcdkey properties on either side
        /// of it.
        /// </summary>
        public string terminalkey_leshua { get { return _terminalkey_leshua; } set { _terminalkey_leshua = value; RaisePropertyChanged("terminalkey_leshua"); } }
        public string aibalcdkey3 { get { return _aibalcdkey3; } set { _aibalcdkey3 = value; } }
        public string aibalcdkey4 { get { return _aibalcdkey4; } set { _aibalcdkey4 = value; } }
        #endregion
    }
}
