/*
 * Carries one size record between storage and a data-bound view. Each property keeps its value in
 * a private backing field; on assignment the setter stores the value and then calls the inherited
 * RaisePropertyChanged with the property's name as a string. Nothing here validates, converts or
 * compares values, so whatever the caller assigns is kept. Because the class is marked
 * Serializable, runtime serializers that honour that attribute copy the private fields, so
 * renaming a backing field changes the serialized form.
 */
using System;

using Models;

namespace Models.DBModels
{
    /// <summary>
    /// 系统管理-尺码
    /// </summary>
    [Serializable]
    public class t_bi_size_Model : NotificationObject
    {
        /// <summary>
        /// The identifier is a long here, unlike the int id in the store permission and type
        /// models, so code that copies ids between them must convert explicitly.
        /// </summary>
        private long _id;
        /// <summary>
        /// 尺码 ID
        /// </summary>
        public long id
        {
            get { return _id; }
            set
            {
                _id = value;
                // The notification is raised after the field is assigned, so a listener that reads
                // id back gets the new value. The string must stay equal to the property name, or
                // listeners keyed on the name will not see the change.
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
        private int _isort;
        /// <summary>
        /// 排序号,全局
        /// </summary>
        public int isort
        {
            get { return _isort; }
            set
            {
                // There is no range check: any int, including zero and negatives, is kept as
                // given, and the setter notifies on every assignment even when the value is
                // unchanged.
                _isort = value;
                RaisePropertyChanged("isort");
            }
        }
        /// <summary>
        /// code and name start as null until assigned, because their fields have no initializer.
        /// </summary>
        private string _code;
        /// <summary>
        /// 编码
        /// </summary>
        public string code
        {
            get { return _code; }
            set
            {
                _code = value;
                RaisePropertyChanged("code");
            }
        }
        private string _name;
        /// <summary>
        /// 名称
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
