/*
 * Holds one unit record (name, memo, status and audit fields, keyed by a long id within a spid) as
 * a bindable object. Each setter stores its field and then calls RaisePropertyChanged with the
 * property's name, with no validation or conversion. The class is marked Serializable, so runtime
 * serializers that honour the attribute write the private fields, and renaming one changes the
 * serialized form.
 */
using System;
using System.Windows;
using Models;

namespace Models.DBModels
{
    /// <summary>
    /// 系统管理-单位
    /// </summary>
    [Serializable]
    public class t_bi_unit_Model : NotificationObject
    {

        /// <summary>
        /// id is a long, matching the size model but not the int id of the type model.
        /// </summary>
        private long _id;
        /// <summary>
        /// 单位ID
        /// </summary>
        public long id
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
        /// 主体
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
        private string _name;
        /// <summary>
        /// 单位名称
        /// </summary>
        public string name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("name");
            }
        }
        /// <summary>
        /// memo and name start as null because their fields have no initializer, so a view that
        /// reads them before assignment gets null, not an empty string.
        /// </summary>
        private string _memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            get { return _memo; }
            set
            {
                _memo = value;
                RaisePropertyChanged("memo");
            }
        }
        private int _status;
        /// <summary>
        /// 状态
        /// </summary>
        public int status
        {
            get { return _status; }
            set
            {
                _status = value;
                RaisePropertyChanged("status");
            }
        }
        private DateTime _createtime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime createtime
        {
            get { return _createtime; }
            set
            {
                _createtime = value;
                RaisePropertyChanged("createtime");
            }
        }
        /// <summary>
        /// updatetime is not refreshed automatically when other properties change. Whoever edits
        /// the record must set it; otherwise it keeps its last value, or DateTime.MinValue if never
        /// set.
        /// </summary>
        private DateTime _updatetime;
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime updatetime
        {
            get { return _updatetime; }
            set
            {
                _updatetime = value;
                RaisePropertyChanged("updatetime");
            }
        }
        private string _operid;
        /// <summary>
        /// 操作员ID
        /// </summary>
        public string operid
        {
            get { return _operid; }
            set
            {
                _operid = value;
                RaisePropertyChanged("operid");
            }
        }
        private string _opername;
        /// <summary>
        /// 操作员
        /// </summary>
        public string opername
        {
            get { return _opername; }
            set
            {
                _opername = value;
                RaisePropertyChanged("opername");
            }
        }
    }
}
