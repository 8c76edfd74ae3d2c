/*
 * Holds one row linking a store (sid) within a spid to a typeid, with insert and modify flags, a
 * status and audit fields. Although the class derives from NotificationObject, every setter here
 * only writes its backing field and raises no notification. A view bound to an instance is
 * therefore not told when code changes a property after binding.
 */
using System;

using Models;

namespace Models.DBModels
{
    /// <summary>
    /// 系统管理-门店_进销存权限_存储过程权限检查表
    /// </summary>
    [Serializable]
    public class t_bi_store_itemtype_Model : NotificationObject
    {
        private int _id;
        /// <summary>
        /// ID
        /// </summary>
        public int id
        {
            get { return _id; }
            // This is plain assignment with no check, so zero or duplicate ids are not rejected
            // here.
            set { _id = value; }
        }
        private int _spid;
        /// <summary>
        /// 主体
        /// </summary>
        public int spid
        {
            get { return _spid; }
            set { _spid = value; }
        }
        private int _sid;
        /// <summary>
        /// 门店
        /// </summary>
        public int sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
        private string _typeid;
        /// <summary>
        /// 存储过程
        /// </summary>
        public string typeid
        {
            get { return _typeid; }
            set { _typeid = value; }
        }
        /// <summary>
        /// insertflag and modifyflag are plain ints with no bounds, so any value, not only 0 or 1,
        /// is stored as given.
        /// </summary>
        private int _insertflag;
        /// <summary>
        /// 增
        /// </summary>
        public int insertflag
        {
            get { return _insertflag; }
            set { _insertflag = value; }
        }
        private int _modifyflag;
        /// <summary>
        /// 改
        /// </summary>
        public int modifyflag
        {
            get { return _modifyflag; }
            set { _modifyflag = value; }
        }
        private int _status;
        /// <summary>
        /// 状态
        /// </summary>
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// Both time fields stay at DateTime.MinValue until assigned; nothing here stamps them with
        /// the current time.
        /// </summary>
        private DateTime _createtime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime createtime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        private DateTime _updatetime;
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime updatetime
        {
            get { return _updatetime; }
            set { _updatetime = value; }
        }
        private string _operid;
        /// <summary>
        /// 操作员ID
        /// </summary>
        public string operid
        {
            get { return _operid; }
            set { _operid = value; }
        }
        private string _opername;
        /// <summary>
        /// 操作员
        /// </summary>
        public string opername
        {
            get { return _opername; }
            set { _opername = value; }
        }
    }
}
