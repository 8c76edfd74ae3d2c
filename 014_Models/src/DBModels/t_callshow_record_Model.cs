/*
 * Holds one call-record row as a bindable object: each property setter stores its value and then
 * calls the base class's RaisePropertyChanged with that property's name, so a bound view
 * refreshes. The setters do not compare with the old value, so assigning the same value still
 * raises the notification. The text form of the call time is derived from calltime, so changing
 * calltime notifies listeners of both properties.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class t_callshow_record_Model : NotificationObject
    {
        /// <summary>
        /// Selection flag for the row; it is the only property declared virtual.
        /// </summary>
        private bool _isSelected;
        private int _id;
        private int _spid;
        private int _sid;
        /// <summary>
        /// The string fields start as empty strings, so their getters return "" rather than null
        /// until a caller assigns null.
        /// </summary>
        private string _calltel = "";
        private string _calluser = "";
        private string _calladdress = "";
        private bool _telisvip;
        private DateTime _calltime;
        private string _strcalltime = "";
        private int _callstatus;
        private string _remark = "";
        private string _callvipno = "";
        private string _callcustomtype = "";

        public virtual bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                RaisePropertyChanged(nameof(IsSelected));
            }
        }
        public int id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged(nameof(id));
            }
        }
        public int spid
        {
            get { return _spid; }
            set
            {
                _spid = value;
                RaisePropertyChanged(nameof(spid));
            }
        }
        public int sid
        {
            get { return _sid; }
            set
            {
                _sid = value;
                RaisePropertyChanged(nameof(sid));
            }
        }
        public string calltel
        {
            get { return _calltel; }
            set
            {
                _calltel = value;
                RaisePropertyChanged(nameof(calltel));
            }
        }
        public string calluser
        {
            get { return _calluser; }
            set
            {
                _calluser = value;
                RaisePropertyChanged(nameof(calluser));
            }
        }
        public string calladdress
        {
            get { return _calladdress; }
            set
            {
                _calladdress = value;
                RaisePropertyChanged(nameof(calladdress));
            }
        }
        public bool telisvip
        {
            get { return _telisvip; }
            set
            {
                _telisvip = value;
                RaisePropertyChanged(nameof(telisvip));
            }
        }
        public DateTime calltime
        {
            get { return _calltime; }
            set
            {
                _calltime = value;
                RaisePropertyChanged(nameof(calltime));
                // strcalltime is computed from _calltime, so listeners bound to the text form must
                // also be told to re-read it here.
                RaisePropertyChanged(nameof(strcalltime));
            }
        }
        public string strcalltime
        {
            get
            {
                // An unset time, default(DateTime), is shown as an empty string instead of its
                // midnight value.
                if (_calltime == default(DateTime))
                {
                    return "";
                }
                // Uses a 24-hour, zero-padded pattern, so 9:05 pm prints its time part as
                // 21:05:00.
                return _calltime.ToString("yyyy-MM-dd HH:mm:ss");
            }
            set
            {
                // Whatever is stored here, the getter above still returns the text built from
                // _calltime.
                _strcalltime = value;
                RaisePropertyChanged(nameof(strcalltime));
            }
        }
        public int callstatus
        {
            get { return _callstatus; }
            set
            {
                _callstatus = value;
                RaisePropertyChanged(nameof(callstatus));
            }
        }
        public string remark
        {
            get { return _remark; }
            set
            {
                _remark = value;
                RaisePropertyChanged(nameof(remark));
            }
        }
        public string callvipno
        {
            get { return _callvipno; }
            set
            {
                _callvipno = value;
                RaisePropertyChanged(nameof(callvipno));
            }
        }
        public string callcustomtype
        {
            get { return _callcustomtype; }
            set
            {
                _callcustomtype = value;
                RaisePropertyChanged(nameof(callcustomtype));
            }
        }
    }
}
