/*
 * Holds one advertising placement row: scoping ids, the placement's id, code and name, a type
 * code, play time, status and audit stamps. Each setter writes its private field and then calls
 * the inherited RaisePropertyChanged with a literal equal to the property name. The setters do no
 * equality check or validation, so properties may be set in any order and any value is accepted.
 * Strings start empty, adverttype and status at 1, playtime at 15, and both time stamps at
 * construction time.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// 投放模型
    /// </summary>
    [Serializable]
    public class t_bi_advert_setup_Model : NotificationObject
    {
        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public t_bi_advert_setup_Model() { }
        #endregion

        #region [ 属性 ]

        /// <summary>
        /// Only spid, sid and id are non-virtual; the placement-specific members below are virtual
        /// and can be overridden by a subclass.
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

        private int _sid;
        /// <summary>
        /// 门店id
        /// </summary>
        public int sid
        {
            get { return _sid; }
            set
            {
                // Storing before raising means a handler that reads sid back sees the value just
                // set.
                _sid = value;
                this.RaisePropertyChanged("sid");
            }
        }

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
        /// advertid and advertcode both start as empty strings, so a new object has no placement
        /// identity until they are set; nothing here keeps them unique.
        /// </summary>
        private string _advertid = "";
        /// <summary>
        /// 投放编号
        /// </summary>
        public virtual string advertid
        {
            get { return _advertid; }
            set
            {
                _advertid = value;
                this.RaisePropertyChanged("advertid");
            }
        }

        private string _advertcode = "";
        /// <summary>
        /// 投放代码
        /// </summary>
        public virtual string advertcode
        {
            get { return _advertcode; }
            set
            {
                _advertcode = value;
                this.RaisePropertyChanged("advertcode");
            }
        }

        private string _advertname = "";
        /// <summary>
        /// 投放名称
        /// </summary>
        public virtual string advertname
        {
            get { return _advertname; }
            set
            {
                _advertname = value;
                this.RaisePropertyChanged("advertname");
            }
        }

        /// <summary>
        /// Starts at 1, the first code in the doc comment; a value such as 3 is stored without
        /// complaint.
        /// </summary>
        private int _adverttype = 1;
        /// <summary>
        /// 投放类型 1-整体 2-分区
        /// </summary>
        public virtual int adverttype
        {
            get { return _adverttype; }
            set
            {
                _adverttype = value;
                this.RaisePropertyChanged("adverttype");
            }
        }

        /// <summary>
        /// This playtime is the class's own field, independent of
        /// t_bi_advert_material_Model.playtime; this class does not compute it from any material.
        /// </summary>
        private int _playtime = 15;
        /// <summary>
        /// 播放时间
        /// </summary>
        public virtual int playtime
        {
            get { return _playtime; }
            set
            {
                _playtime = value;
                this.RaisePropertyChanged("playtime");
            }
        }

        private int _status = 1;
        /// <summary>
        /// 状态 0-禁用 1-正常 2-已删除
        /// </summary>
        public virtual int status
        {
            get { return _status; }
            set
            {
                _status = value;
                this.RaisePropertyChanged("status");
            }
        }

        /// <summary>
        /// Both stamps come from separate DateTime.Now reads when the object is built, not when it
        /// is saved or changed, unless a caller assigns them.
        /// </summary>
        private DateTime _createtime = DateTime.Now;
        /// <summary>
        /// 创建时间
        /// </summary>
        public virtual DateTime createtime
        {
            get { return _createtime; }
            set
            {
                _createtime = value;
                this.RaisePropertyChanged("createtime");
            }
        }

        private DateTime _updatetime = DateTime.Now;
        /// <summary>
        /// 修改时间
        /// </summary>
        public virtual DateTime updatetime
        {
            get { return _updatetime; }
            set
            {
                _updatetime = value;
                this.RaisePropertyChanged("updatetime");
            }
        }

        private string _operid = "";
        /// <summary>
        /// 操作员id
        /// </summary>
        public virtual string operid
        {
            get { return _operid; }
            set
            {
                _operid = value;
                this.RaisePropertyChanged("operid");
            }
        }

        private string _opername = "";
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string opername
        {
            get { return _opername; }
            set
            {
                _opername = value;
                // As everywhere in this class, the literal passed here must change along with any
                // rename of opername, because the compiler does not tie the two together.
                this.RaisePropertyChanged("opername");
            }
        }

        #endregion
    }
}
