/*
 * Holds one group row: a long id, scoping spid, group id, code, name, a type code, remark, status
 * and audit stamps. Each setter writes its field and then calls RaisePropertyChanged with the
 * property name, accepting any value with no equality check. No field is initialised, so strings
 * start null, numbers at 0 and the stamps at default(DateTime).
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// 尺码组模型
    /// </summary>
    [Serializable]
    public class t_bi_colorsize_group_Model : NotificationObject
    {
        
        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public t_bi_colorsize_group_Model() { }
        #endregion

        #region [ 属性 ]

        /// <summary>
        /// Declared long like the colour config id; assigning an int to it widens without loss, but
        /// reading it into an int needs a range check.
        /// </summary>
        private long _id;
        /// <summary>
        /// 自增编号
        /// </summary>
        public long id
        {
            get { return _id; }
            set
            {
                _id = value;
                this.RaisePropertyChanged("id");
            }
        }

        private int _spid;
        /// <summary>
        /// 服务商id
        /// </summary>
        public int spid
        {
            get { return _spid; }
            set
            {
                _spid = value;
                this.RaisePropertyChanged("spid");
            }
        }

        /// <summary>
        /// groupid is text that colour config rows carry in their own groupid, so the two are
        /// matched by equal strings, a rule this class does not enforce.
        /// </summary>
        private string _groupid;
        /// <summary>
        /// 组编号
        /// </summary>
        public string groupid
        {
            get { return _groupid; }
            set
            {
                _groupid = value;
                this.RaisePropertyChanged("groupid");
            }
        }

        private string _code;
        /// <summary>
        /// 数码代码
        /// </summary>
        public string code
        {
            get { return _code; }
            set
            {
                _code = value;
                this.RaisePropertyChanged("code");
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
                this.RaisePropertyChanged("name");
            }
        }

        /// <summary>
        /// Starts at 0, the first code listed, so a new group reads as that type; other ints are
        /// stored as given.
        /// </summary>
        private int _type;
        /// <summary>
        /// 类型 0-文字型 1-颜色型
        /// </summary>
        public int type
        {
            get { return _type; }
            set
            {
                _type = value;
                this.RaisePropertyChanged("type");
            }
        }

        /// <summary>
        /// Named sremark here, not remark as in t_bi_bank_Model, so shared code cannot handle both
        /// through one property name.
        /// </summary>
        private string _sremark;
        /// <summary>
        /// 备注
        /// </summary>
        public string sremark
        {
            get { return _sremark; }
            set
            {
                _sremark = value;
                this.RaisePropertyChanged("sremark");
            }
        }

        /// <summary>
        /// A status of 0 on a fresh object is the first listed code, not a separate unset marker.
        /// </summary>
        private int _status;
        /// <summary>
        /// 状态 0-禁用 1-正常 2-已删除
        /// </summary>
        public int status
        {
            get { return _status; }
            set
            {
                _status = value;
                this.RaisePropertyChanged("status");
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
                this.RaisePropertyChanged("createtime");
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
                this.RaisePropertyChanged("updatetime");
            }
        }

        private string _operid;
        /// <summary>
        /// 操作员id
        /// </summary>
        public string operid
        {
            get { return _operid; }
            set
            {
                _operid = value;
                this.RaisePropertyChanged("operid");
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
                // The literal must match the property name; a mismatch would still compile, so
                // renames have to update it by hand.
                _opername = value;
                this.RaisePropertyChanged("opername");
            }
        }

        #endregion
    }
}
