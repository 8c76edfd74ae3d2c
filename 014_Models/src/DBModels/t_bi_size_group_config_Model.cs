/*
 * Holds one size configuration record as an object whose setters store the value and then raise a
 * change notice naming the property, using RaisePropertyChanged from NotificationObject. Besides
 * the stored columns it carries isNew, a flag kept on the object. Strings start null, numbers at
 * zero and dates at DateTime.MinValue, and setters apply no checks.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// 尺码配置表
    /// </summary>
    [Serializable]
    public class t_bi_size_group_config_Model : NotificationObject
    {
        /// <summary>
        /// id is a 64-bit integer here, unlike the 32-bit ids in the other models, so copying it
        /// into an int needs an explicit cast that can overflow.
        /// </summary>
        private Int64 _id;
        public Int64 id
        {
            get { return this._id; }
            // The notice is raised after the field is written, so a handler reading id sees the
            // new value.
            set { this._id = value; RaisePropertyChanged("id"); }
        }

        private Int32 _spid;
        public Int32 spid
        {
            get { return this._spid; }
            set { this._spid = value; RaisePropertyChanged("spid"); }
        }

        /// <summary>
        /// groupid and sizecode are strings that start null, unlike the empty-string sizecode of
        /// the size model.
        /// </summary>
        private String _groupid;
        public String groupid
        {
            get { return this._groupid; }
            set { this._groupid = value; RaisePropertyChanged("groupid"); }
        }

        private String _sizecode;
        public String sizecode
        {
            get { return this._sizecode; }
            set { this._sizecode = value; RaisePropertyChanged("sizecode"); }
        }

        private Int32 _status;
        public Int32 status
        {
            get { return this._status; }
            set { this._status = value; RaisePropertyChanged("status"); }
        }

        private DateTime _createtime;
        public DateTime createtime
        {
            get { return this._createtime; }
            set { this._createtime = value; RaisePropertyChanged("createtime"); }
        }

        private DateTime _updatetime;
        public DateTime updatetime
        {
            get { return this._updatetime; }
            set { this._updatetime = value; RaisePropertyChanged("updatetime"); }
        }

        private String _operid;
        public String operid
        {
            get { return this._operid; }
            set { this._operid = value; RaisePropertyChanged("operid"); }
        }

        private String _opername;
        public String opername
        {
            get { return this._opername; }
            set { this._opername = value; RaisePropertyChanged("opername"); }
        }

        private String _name;
        public String name
        {
            get { return this._name; }
            set { this._name = value; RaisePropertyChanged("name"); }
        }

        /// <summary>
        /// Starts false and, like the other properties, raises a notice on every assignment.
        /// </summary>
        private bool _isNew;
        /// <summary>
        /// 判断新加操作
        /// </summary>
        public bool isNew
        {
            get { return this._isNew; }
            set { this._isNew = value; RaisePropertyChanged("isNew"); }
        }
    }
}
