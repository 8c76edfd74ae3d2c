/*
 * Holds one brand row with id, scoping spid, name, status and audit stamps. Each setter stores its
 * value and then calls RaisePropertyChanged with the property name, with no validation or equality
 * check. No field has an initializer, so a new instance has zero ids, a null name, status 0 and
 * default(DateTime) stamps.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// 品牌模型
    /// </summary>
    [Serializable]
    public class t_bi_brand_Model : NotificationObject
    {
        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public t_bi_brand_Model() { }
        #endregion

        #region [ 属性 ]

        private int _id;
        /// <summary>
        /// 自增编号
        /// </summary>
        public int id
        {
            get { return _id; }
            set
            {
                _id = value;
                this.RaisePropertyChanged("id");
            }
        }

        /// <summary>
        /// Unlike several other models in this set, there is no sid, so a brand is scoped only by
        /// spid.
        /// </summary>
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
        /// name starts null; an empty or duplicate name is accepted by the setter.
        /// </summary>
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

        /// <summary>
        /// Stamps are not filled when the object is built, so they stay at default(DateTime) unless
        /// assigned.
        /// </summary>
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

        #endregion
    }
}
