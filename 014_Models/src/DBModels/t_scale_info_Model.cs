/*
 * Holds one scale-information record: ids, scale number and name, IP address, operation type,
 * status, operator and timestamps. Unlike the sale models, only scaleno, scalename and ipaddress
 * call the inherited RaisePropertyChanged when set; every other setter just stores the value. The
 * class has no [Serializable] attribute, so runtime serializers that require that attribute will
 * reject its instances.
 */
using System;
using Models.DtoModels;

namespace Models.DBModels
{
    public class t_scale_info_Model : NotificationObject
    {
        public t_scale_info_Model()
        { }
        #region Model
        /// <summary>
        /// id is an int here, while the sale models use long. A long id above int.MaxValue will not
        /// fit when copied into this type.
        /// </summary>
        private int _id;
        private int _spid;
        private int _sid;
        private string _scaleid;
        private string _scaleno;
        private string _scalename;
        private string _ipaddress;
        private int _opertype;
        private int _status;
        private DateTime _createtime;
        private DateTime _updatetime;
        private string _operid;
        private string _opername;
        public int id
        {
            set { _id = value; }
            get { return _id; }
        }
        public int spid
        {
            set { _spid = value; }
            get { return _spid; }
        }
        public int sid
        {
            set { _sid = value; }
            get { return _sid; }
        }
        public string scaleid
        {
            set { _scaleid = value; }
            get { return _scaleid; }
        }
        public string scaleno
        {
            set { _scaleno = value; RaisePropertyChanged("scaleno"); }
            get { return _scaleno; }
        }
        public string scalename
        {
            set { _scalename = value; RaisePropertyChanged("scalename"); }
            get { return _scalename; }
        }
        public string ipaddress
        {
            set { _ipaddress = value; RaisePropertyChanged("ipaddress"); }
            get { return _ipaddress; }
        }
        public int opertype
        {
            set { _opertype = value; }
            get { return _opertype; }
        }
        public int status
        {
            set { _status = value; }
            get { return _status; }
        }
        /// <summary>
        /// Both DateTime fields default to DateTime.MinValue until assigned, and changing them
        /// makes no RaisePropertyChanged call.
        /// </summary>
        public DateTime createtime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        public DateTime updatetime
        {
            set { _updatetime = value; }
            get { return _updatetime; }
        }
        public string operid
        {
            set { _operid = value; }
            get { return _operid; }
        }
        public string opername
        {
            set { _opername = value; }
            get { return _opername; }
        }
        #endregion Model

    }
}
