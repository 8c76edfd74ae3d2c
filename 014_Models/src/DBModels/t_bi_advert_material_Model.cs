/*
 * Holds one material row's values: scoping ids, identifiers, name, file path, type code, status,
 * audit stamps and play time. Each value sits behind a property whose setter writes the private
 * field and then calls the inherited RaisePropertyChanged with the property's own name. No member
 * reads another, so properties can be set in any order. Every assignment calls
 * RaisePropertyChanged, even when the new value equals the old one. All of the class's own string
 * fields start as empty strings, so a freshly built instance holds no null text.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// 物料模型
    /// </summary>
    [Serializable]
    public class t_bi_advert_material_Model : NotificationObject
    {
        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public t_bi_advert_material_Model() { }
        #endregion

        #region [ 属性 ]

        /// <summary>
        /// spid, sid and id are not virtual, unlike the members declared after them, so a subclass
        /// cannot override these three; each starts at 0 until assigned.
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
                // The field is written before RaisePropertyChanged runs, so anything that reads
                // spid in response already gets the new value; swapping the two lines would expose
                // the old one.
                _spid = value;
                // The name is a string literal the compiler does not check against the property,
                // so renaming spid without changing this text would report a name that no longer
                // exists.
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
        /// Text fields start as empty strings rather than null, so string methods can be called on
        /// a new instance's values; assigning null later is not prevented.
        /// </summary>
        private string _materialid = "";
        /// <summary>
        /// 硬件编号
        /// </summary>
        public virtual string materialid
        {
            get { return _materialid; }
            set
            {
                _materialid = value;
                this.RaisePropertyChanged("materialid");
            }
        }

        private string _materialno = "";
        /// <summary>
        /// 物料编号
        /// </summary>
        public virtual string materialno
        {
            get { return _materialno; }
            set
            {
                _materialno = value;
                this.RaisePropertyChanged("materialno");
            }
        }

        private string _materialname = "";
        /// <summary>
        /// 物料名称
        /// </summary>
        public virtual string materialname
        {
            get { return _materialname; }
            set
            {
                _materialname = value;
                this.RaisePropertyChanged("materialname");
            }
        }

        private string _materialfile = "";
        /// <summary>
        /// 物料文件路径
        /// </summary>
        public virtual string materialfile
        {
            get { return _materialfile; }
            set
            {
                _materialfile = value;
                this.RaisePropertyChanged("materialfile");
            }
        }

        /// <summary>
        /// Defaults to 1, the first code in the doc comment; the setter does not limit values to
        /// the listed codes, so any int is stored.
        /// </summary>
        private int _materialtype = 1;
        /// <summary>
        /// 物料类型 1-图片 0-视频
        /// </summary>
        public virtual int materialtype
        {
            get { return _materialtype; }
            set
            {
                _materialtype = value;
                this.RaisePropertyChanged("materialtype");
            }
        }

        /// <summary>
        /// Starts at 1; the setter stores any int, including codes outside 0 to 2, and does nothing
        /// else when a row is marked deleted.
        /// </summary>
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
        /// DateTime.Now is read once per instance when the field initializer runs, so both stamps
        /// hold local time from construction, not from saving; the two reads are separate and can
        /// differ slightly.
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
                this.RaisePropertyChanged("opername");
            }
        }

        /// <summary>
        /// Starts at 15, an int whose unit this code does not fix; 0 or a negative number is stored
        /// as given.
        /// </summary>
        private int _playtime = 15;
        /// <summary>
        /// 播放时间 图片为停顿时间！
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

        #endregion

    }
}
