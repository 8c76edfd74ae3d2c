/*
 * Holds one download-record row as a serializable object with an id, shop name, sid, spid, a
 * timestamp, a state and a remark. Although the class derives from NotificationObject, none of its
 * setters call RaisePropertyChanged: each one only writes its backing field. Changing a property
 * here therefore raises no notification through this class, unlike the sibling models that do
 * raise one.
 */
using System;

namespace Models.DBModels
{

    /// <summary>
    /// The attribute lets instances pass through the runtime's serializers. It covers only the
    /// private fields declared here, plus whatever the base class allows.
    /// </summary>
    [Serializable]
    public class t_bi_elec_download_Model : NotificationObject
	{
        /// <summary>
        /// id
        /// </summary>		
        private int _id;

        /// <summary>
        /// shopname
        /// </summary>		
        private string _shopname;

        /// <summary>
        /// sid
        /// </summary>		
        private int _sid;

        /// <summary>
        /// spid
        /// </summary>		
        private int _spid;

        /// <summary>
        /// timescale
        /// </summary>		
        private DateTime _timescale;

        /// <summary>
        /// state
        /// </summary>		
        private int _state;

        /// <summary>
        /// remark
        /// </summary>		
        private string _remark;

        /// <summary>
        /// id
        /// </summary>
        public int id
        {
            // The assignment is stored silently, with no RaisePropertyChanged call, so a binding
            // to id sees no change event from this setter.
            set
            {
                _id = value;
            }
            get
            {
                return _id;
            }
        }

        /// <summary>
        /// shopname
        /// </summary>
        public string shopname
        {
            // shopname has no initializer, so it reads null until it is assigned.
            set
            {
                _shopname = value;
            }
            get
            {
                return _shopname;
            }
        }

        /// <summary>
        /// sid
        /// </summary>
        public int sid
        {
            set
            {
                _sid = value;
            }
            get
            {
                return _sid;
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
            }
            get
            {
                return _spid;
            }
        }

        /// <summary>
        /// timescale
        /// </summary>
        public DateTime timescale
        {
            // An unassigned timescale reads as DateTime.MinValue, because DateTime is a value type
            // and cannot be null.
            set
            {
                _timescale = value;
            }
            get
            {
                return _timescale;
            }
        }

        /// <summary>
        /// state
        /// </summary>
        public int state
        {
            // Any int is accepted, and no meaning is assigned to particular values in this class.
            set
            {
                _state = value;
            }
            get
            {
                return _state;
            }
        }

        /// <summary>
        /// remark
        /// </summary>
        public string remark
        {
            // remark accepts null and keeps whatever string was last assigned.
            set
            {
                _remark = value;
            }
            get
            {
                return _remark;
            }
        }

	}
}
