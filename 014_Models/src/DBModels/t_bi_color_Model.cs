/*
 * Holds one colour-code row as a serializable object that derives from NotificationObject. Each
 * property setter stores the new value in its backing field and then calls the inherited
 * RaisePropertyChanged with the property's own name as a string literal. Nothing here checks,
 * compares or derives values: every getter returns its field unchanged. A field that was never
 * assigned keeps the language default: 0 for the numeric ids, null for the strings, and
 * DateTime.MinValue for both timestamps.
 */
using System;

namespace Models.DBModels
{

    /// <summary>
    /// 颜色代码信息
    /// </summary>
	[Serializable]
    public class t_bi_color_Model : NotificationObject
	{
        /// <summary>
        /// id
        /// </summary>		
        private long _id;

        /// <summary>
        /// spid
        /// </summary>		
        private int _spid;

        /// <summary>
        /// isort
        /// </summary>		
        private int _isort;

        /// <summary>
        /// code
        /// </summary>		
        private string _code;

        /// <summary>
        /// name
        /// </summary>		
        private string _name;

        /// <summary>
        /// colorcode
        /// </summary>		
        private string _colorcode;

        /// <summary>
        /// status
        /// </summary>		
        private int _status;

        /// <summary>
        /// createtime
        /// </summary>		
        private DateTime _createtime;

        /// <summary>
        /// updatetime
        /// </summary>		
        private DateTime _updatetime;

        /// <summary>
        /// operid
        /// </summary>		
        private string _operid;

        /// <summary>
        /// opername
        /// </summary>		
        private string _opername;

        /// <summary>
        /// id
        /// </summary>
        public long id
        {
            // The field is written before the notification is raised, so code that reads id while
            // handling the notification already sees the new value.
            set
            {
                _id = value;
                // The literal must match the property name exactly, so renaming the property
                // without changing this string would send a name that no longer exists. No old
                // value is compared, so assigning the same value twice still raises.
                this.RaisePropertyChanged("id");
            }
            get
            {
                return _id;
            }
        }

        /// <summary>
        /// spid
        /// </summary>
        public int spid
        {
            set
            {
                _spid = value;
                this.RaisePropertyChanged("spid");
            }
            get
            {
                return _spid;
            }
        }

        /// <summary>
        /// isort
        /// </summary>
        public int isort
        {
            // Stored as given: a negative or duplicate isort is neither rejected nor reordered
            // here.
            set
            {
                _isort = value;
                this.RaisePropertyChanged("isort");
            }
            get
            {
                return _isort;
            }
        }

        /// <summary>
        /// code
        /// </summary>
        public string code
        {
            // Accepts null and empty strings alike. The field has no initializer, so code stays
            // null until a caller assigns it.
            set
            {
                _code = value;
                this.RaisePropertyChanged("code");
            }
            get
            {
                return _code;
            }
        }

        /// <summary>
        /// name
        /// </summary>
        public string name
        {
            set
            {
                _name = value;
                this.RaisePropertyChanged("name");
            }
            get
            {
                return _name;
            }
        }

        /// <summary>
        /// colorcode
        /// </summary>
        public string colorcode
        {
            // Kept as an opaque string, with no parsing or format check, so any text assigned here
            // is returned exactly as stored.
            set
            {
                _colorcode = value;
                this.RaisePropertyChanged("colorcode");
            }
            get
            {
                return _colorcode;
            }
        }

        /// <summary>
        /// status
        /// </summary>
        public int status
        {
            // Any int is accepted, and the class defines no named values for it.
            set
            {
                _status = value;
                this.RaisePropertyChanged("status");
            }
            get
            {
                return _status;
            }
        }

        /// <summary>
        /// createtime
        /// </summary>
        public DateTime createtime
        {
            // An unset createtime reads as DateTime.MinValue rather than null, because DateTime is
            // a value type.
            set
            {
                _createtime = value;
                this.RaisePropertyChanged("createtime");
            }
            get
            {
                return _createtime;
            }
        }

        /// <summary>
        /// updatetime
        /// </summary>
        public DateTime updatetime
        {
            // updatetime is not refreshed when other properties change; it only changes when a
            // caller assigns it.
            set
            {
                _updatetime = value;
                this.RaisePropertyChanged("updatetime");
            }
            get
            {
                return _updatetime;
            }
        }

        /// <summary>
        /// operid
        /// </summary>
        public string operid
        {
            // Like opername, operid starts as null and accepts any string.
            set
            {
                _operid = value;
                this.RaisePropertyChanged("operid");
            }
            get
            {
                return _operid;
            }
        }

        /// <summary>
        /// opername
        /// </summary>
        public string opername
        {
            set
            {
                _opername = value;
                this.RaisePropertyChanged("opername");
            }
            get
            {
                return _opername;
            }
        }


	}
}
