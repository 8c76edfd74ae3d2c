/*
 * Holds one record that ties a product type to operator and user ids, with integer ids, an
 * operator name, an operation time and a status. Each setter stores the value and then calls
 * RaisePropertyChanged with the property's name, without checking whether the value changed.
 * Strings start empty and status starts at 1, so a new instance already carries that status before
 * anything is assigned.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class user_oper_producttype : NotificationObject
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
                base.RaisePropertyChanged("id");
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
                base.RaisePropertyChanged("sid");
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
                base.RaisePropertyChanged("spid");
            }
        }

        private string _opername = "";
        public string opername
        {
            get
            {
                return this._opername;
            }
            set
            {
                this._opername = value;
                base.RaisePropertyChanged("opername");
            }
        }

        /// <summary>
        /// opertime has no initializer, so until it is set it holds default(DateTime), equal to
        /// DateTime.MinValue, which is what an unset time reads as.
        /// </summary>
        private DateTime _opertime;
        public DateTime opertime
        {
            get
            {
                return this._opertime;
            }
            set
            {
                this._opertime = value;
                base.RaisePropertyChanged("opertime");
            }
        }

        /// <summary>
        /// typeid, operid and userid are strings, unlike the int members id, sid and spid, so they
        /// are stored and compared as text.
        /// </summary>
        private string _typeid = "";
        public string typeid
        {
            get
            {
                return this._typeid;
            }
            set
            {
                this._typeid = value;
                base.RaisePropertyChanged("typeid");
            }
        }

        private string _operid = "";
        public string operid
        {
            get
            {
                return this._operid;
            }
            set
            {
                this._operid = value;
                base.RaisePropertyChanged("operid");
            }
        }

        private string _userid = "";
        public string userid
        {
            get
            {
                return this._userid;
            }
            set
            {
                this._userid = value;
                base.RaisePropertyChanged("userid");
            }
        }

        /// <summary>
        /// The initial 1 is the only default in this class that is neither empty nor zero; a caller
        /// that wants another status must assign it.
        /// </summary>
        private int _status = 1;
        public int status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
                base.RaisePropertyChanged("status");
            }
        }

    }
}
