/*
 * Holds one store message record as properties whose setters write a private backing field and
 * then call the inherited RaisePropertyChanged with the property's own name. The issue time is
 * kept as a DateTime, and strissuetime is computed from it on every read rather than taken from a
 * field of its own. Because of that, the issuetime setter calls RaisePropertyChanged for both
 * names. IsSelected holds a selection state beside the record's columns.
 */
using System;


using System.Windows;

namespace Models.DBModels
{
    /// <summary>
    /// 仓库消息 表对象
    /// </summary>
    [Serializable]
    public class t_storemessage_Model : NotificationObject
    {
        private bool _selected;
        /// <summary>
        /// Virtual, so a derived type can override it; the setter has no equality check and calls
        /// RaisePropertyChanged on every assignment, including one that repeats the current value.
        /// </summary>
        public virtual bool IsSelected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        private int _id;
        /// <summary>
        /// 记录(ID)
        /// </summary>
        public int id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("id");
            }
        }

        private int _spid;
        /// <summary>
        /// 单位(ID)
        /// </summary>
        public int spid
        {
            get { return _spid; }
            set
            {
                _spid = value;
                RaisePropertyChanged("spid");
            }
        }

        private int _sid;
        /// <summary>
        /// 仓库(ID)
        /// </summary>
        public int sid
        {
            get { return _sid; }
            set
            {
                _sid = value;
                RaisePropertyChanged("sid");
            }
        }
        /// <summary>
        /// Starts as an empty string rather than null, as title, msgtype and content do, so these
        /// getters return "" until a caller explicitly assigns null.
        /// </summary>
        private string _storename = "";
        public string storename
        {
            get { return _storename; }
            set
            {
                _storename = value;
                RaisePropertyChanged("storename");
            }
        }
        private string _title = "";
        /// <summary>
        /// 消息标题
        /// </summary>
        public string title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged("title");
            }
        }

        private string _msgtype = "";
        /// <summary>
        /// 消息类别（高值消息、低值消息、经营消息）
        /// </summary>
        public string msgtype
        {
            get { return _msgtype; }
            set
            {
                _msgtype = value;
                RaisePropertyChanged("msgtype");
            }
        }

        private string _content = "";
        /// <summary>
        /// 消息内容
        /// </summary>
        public string content
        {
            get { return _content; }
            set
            {
                _content = value;
                RaisePropertyChanged("content");
            }
        }

        private DateTime _issuetime;
        /// <summary>
        /// 发布时间
        /// </summary>
        public DateTime issuetime
        {
            get { return _issuetime; }
            set
            {
                _issuetime = value;
                RaisePropertyChanged("issuetime");
                // The strissuetime getter reads _issuetime, so its name is passed to
                // RaisePropertyChanged here as well; without this call, a change of issuetime
                // would produce no strissuetime notification even though that value changed.
                RaisePropertyChanged("strissuetime");
            }
        }



        private string _strissuetime = "";
        public string strissuetime
        {
            get 
            {
                // new DateTime() equals DateTime.MinValue, the default of an unassigned field, so
                // a record whose issue time was never set shows an empty string instead of a
                // year-0001 timestamp.
                if (_issuetime == new DateTime())
                {
                    return "";
                }
                else
                {
                    // The format gives a four-digit year, a two-digit month and day, and a 24-hour
                    // hour; '-' is copied literally, but ':' is replaced by the current culture's
                    // time separator.
                    return issuetime.ToString("yyyy-MM-dd HH:mm:ss");
                }
            }
            set
            {
                _strissuetime = value;
                RaisePropertyChanged("strissuetime");
            }
        }

        private int _isread;
        /// <summary>
        /// 是否已读（0未读，1已读）
        /// </summary>
        public int isread
        {
            get { return _isread; }
            set
            {
                _isread = value;
                RaisePropertyChanged("isread");
            }
        }

        private int _issuestatus;
        /// <summary>
        /// 发布状态（0未结束，1结束）
        /// </summary>
        public int issuestatus
        {
            get { return _issuestatus; }
            set
            {
                _issuestatus = value;
                RaisePropertyChanged("issuestatus");
            }
        }
    }
}
