/*
 * Holds one colour-in-group row: a long id, scoping spid, the group id it belongs to, a colour
 * code, status, audit stamps, a display name and an isNew flag. Each setter writes the backing
 * field and then calls RaisePropertyChanged with the property name. Nothing validates the values
 * or links them to each other. With no initializers, strings start null, numbers at 0, isNew false
 * and the stamps at default(DateTime).
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// 颜色组模型
    /// </summary>
    [Serializable]
    public class t_bi_color_group_config_Model : NotificationObject
    {
        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public t_bi_color_group_config_Model() { }
        #endregion

        #region [ 属性 ]

        /// <summary>
        /// id is long here, so it can exceed int.MaxValue (2147483647); code copying it into an int
        /// must check the range first.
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
        /// Like groupid in t_bi_colorsize_group_Model this is a string, so any link between the two
        /// rests on equal text, which this class does not check.
        /// </summary>
        private string _groupid;
        /// <summary>
        /// 尺码组id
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

        private string _colorcode;
        /// <summary>
        /// 颜色编码
        /// </summary>
        public string colorcode
        {
            get { return _colorcode; }
            set
            {
                _colorcode = value;
                this.RaisePropertyChanged("colorcode");
            }
        }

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
                _opername = value;
                this.RaisePropertyChanged("opername");
            }
        }

        /// <summary>
        /// name is declared after the audit fields but behaves like the others: starts null and
        /// stores any text.
        /// </summary>
        private string _name;
        /// <summary>
        /// 选择贴图名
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
        /// isNew starts false, so a freshly built object reports false until it is set to true;
        /// nothing here ties the flag to id or other fields.
        /// </summary>
        private bool _isNew;
        /// <summary>
        /// 是否新增
        /// </summary>
        public bool isNew
        {
            get { return _isNew; }
            // Same store-then-raise order as the other setters, only written on one line.
            set { _isNew = value; this.RaisePropertyChanged("isNew"); }
        }

        #endregion

    }
}
