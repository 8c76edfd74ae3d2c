/*
 * Holds one remark record as a serializable object in which only IsSelected raises a change notice
 * through RaisePropertyChanged; the other setters simply store the value. A bound view therefore
 * refreshes on selection changes, but picks up new values in the other fields only when it rereads
 * the object.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// 备注信息
    /// </summary>
    [Serializable]
    public class t_bi_remark_info_Model : NotificationObject
    {
        /// <summary>
        /// Starts false, so a new remark reads as unselected.
        /// </summary>
        private Boolean _IsSelected=false;
        public virtual Boolean IsSelected
        {
            get { return _IsSelected; }
            set { this._IsSelected = value; RaisePropertyChanged("IsSelected"); }
        }
        private Int32 _id;
        public Int32 id
        {
            get { return this._id; }
            // No notice is raised here, so a listener is not told when id changes.
            set { this._id = value; }          
        }
        private Int32 _spid;
        public Int32 spid
        {
            get { return this._spid; }
            set { this._spid = value; }          
        }
        private Int32 _sid;
        public Int32 sid
        {
            get { return this._sid; }
            set { this._sid = value; }          
        }
        private String _value;
        /// <summary>
        /// 备注内容
        /// </summary>
        public String value
        {
            get { return this._value; }
            // Inside this setter the keyword value means the incoming argument, not the property
            // named value; the field is reached through this._value.
            set { this._value = value; }          
        }
        private Int32 _type;
        /// <summary>
        /// 备注类型
        /// </summary>
        public Int32 type
        {
            get { return this._type; }
            set { this._type = value; }          
        }
        private Int32 _status;
        /// <summary>
        /// 备注状态
        /// </summary>
        public Int32 status
        {
            get { return this._status; }
            set { this._status = value; }          
        }
        private String _createid;
        public String createid
        {
            get { return this._createid; }
            set { this._createid = value; }          
        }
        private String _createname;
        public String createname
        {
            get { return this._createname; }
            set { this._createname = value; }          
        }
        private DateTime _createtime;
        public DateTime createtime
        {
            // Reads DateTime.MinValue until assigned; createid and createname start null.
            get { return this._createtime; }
            set { this._createtime = value; }          
        }
    }
}
