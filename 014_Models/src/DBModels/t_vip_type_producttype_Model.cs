/*
 * Holds one row that links a vip type id to a product type id, with an integer discount, a status
 * and creator details. It derives from NotificationObject, but every setter only stores the value
 * and none of them raises a change notification. There is no validation, and string members have
 * no initializer.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// Serializable makes the runtime serializer write the private backing fields, so renaming them
    /// changes the serialized shape.
    /// </summary>
    [Serializable]
    public class t_vip_type_producttype_Model : NotificationObject
    {
        private int _id;
        public int id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        private int _spid;
        public int spid
        {
            get
            {
                return this._spid;
            }
            set
            {
                this._spid = value;
            }
        }

        private int _sid;
        public int sid
        {
            get
            {
                return this._sid;
            }
            set
            {
                this._sid = value;
            }
        }

        /// <summary>
        /// viptypeid and the other string members start as null rather than empty, so readers
        /// should not assume a non-null string.
        /// </summary>
        private string _viptypeid;
        public string viptypeid
        {
            get
            {
                return this._viptypeid;
            }
            set
            {
                this._viptypeid = value;
            }
        }

        private string _producttypeid;
        public string producttypeid
        {
            get
            {
                return this._producttypeid;
            }
            set
            {
                this._producttypeid = value;
            }
        }

        /// <summary>
        /// discount is an int with no range check, and its scale is not defined in this class.
        /// </summary>
        private int _discount;
        public int discount
        {
            get
            {
                return this._discount;
            }
            set
            {
                this._discount = value;
            }
        }

        private int _status;
        public int status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
            }
        }

        private string _createid;
        public string createid
        {
            get
            {
                return this._createid;
            }
            set
            {
                this._createid = value;
            }
        }

        private string _createname;
        public string createname
        {
            get
            {
                return this._createname;
            }
            set
            {
                this._createname = value;
            }
        }

        /// <summary>
        /// createtime is nullable, so null, not DateTime.MinValue, is what an unset time reads as.
        /// </summary>
        private System.Nullable<System.DateTime> _createtime;
        public System.Nullable<System.DateTime> createtime
        {
            get
            {
                return this._createtime;
            }
            set
            {
                this._createtime = value;
            }
        }
    }
}
