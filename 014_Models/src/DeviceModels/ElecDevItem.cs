/*
 * Holds one electronic scale's settings as a serializable object that views can bind to. Every
 * setter stores the value in its backing field and then calls RaisePropertyChanged with the
 * property's name as a string literal. It does not compare with the old value, so assigning the
 * same value still raises a notification. String settings start empty except subelecformat and
 * shopname, and the constructor replaces the empty logpath with a folder under the application's
 * base directory.
 */
namespace Models.DeviceModels
{
    /// <summary>
    /// 电子秤模型
    /// </summary>
    [System.Serializable]
    public class ElecDevItem : NotificationObject
    {
        /// <summary>
        ///  选择状态 
        /// </summary>
        private bool _IsSelected;

        public virtual bool IsSelected
        {
            get { return _IsSelected; }
            // The literal passed to RaisePropertyChanged must match the property name exactly;
            // renaming a property without updating its string would leave bindings on the old name
            // unrefreshed.
            set { _IsSelected = value; RaisePropertyChanged("IsSelected"); }
        }

        /// <summary>
        /// 行ID
        /// </summary>
        private int _rowno = 1;
        /// <summary>
        /// Starts at 1 rather than 0, and this class never changes it, so any numbering comes from
        /// whoever assigns it.
        /// </summary>
        public virtual int rowno
        {
            get { return _rowno; }
            set { _rowno = value; RaisePropertyChanged("rowno"); }
        }

        /// <summary>
        /// 电子秤编号
        /// </summary>
        private int _Id;
        public virtual int  Id
        {
            get { return _Id; }
            set { _Id = value; RaisePropertyChanged("Id"); }
        }
        /// <summary>
        /// 店铺REGION ID
        /// </summary>
        private int _sid;
        /// <summary>
        /// spid is backed by _sid while sid below is backed by _sid2, so the field names do not
        /// line up with the property names; check the getter before editing either one.
        /// </summary>
        public  int spid
        {
            get { return _sid; }
            set { _sid = value; RaisePropertyChanged("spid"); }
        }
        /// <summary>
        /// 店铺REGION ID
        /// </summary>
        private int _sid2;
        /// <summary>
        /// Unlike most properties here, sid, spid, subtype and shopname are not virtual, so a
        /// subclass cannot override them.
        /// </summary>
        public int sid
        {
            get { return _sid2; }
            set { _sid2 = value; RaisePropertyChanged("sid"); }
        }
        /// <summary>
        /// 编号
        /// </summary>
        private string _weigher_no = "";
        public virtual string weigher_no 
        {
            get { return _weigher_no; }
            set { _weigher_no = value; RaisePropertyChanged("weigher_no"); }
        }
        /// <summary>
        /// 电子秤名称
        /// </summary>
        private string _weigher_name = "";
        public virtual string weigher_name 
        {
            get { return _weigher_name; }
            set { _weigher_name = value; RaisePropertyChanged("weigher_name"); }
        }

        /// <summary>
        /// 电子秤IP
        /// </summary>
        private string _ipaddress = "";
        public virtual string ipaddress
        {
            get { return _ipaddress; }
            set { _ipaddress = value; RaisePropertyChanged("ipaddress"); }
        }
        /// <summary>
        /// 端口
        /// </summary>
        private string _port = "";
        public virtual string port
        {
            get { return _port; }
            set { _port = value; RaisePropertyChanged("port"); }
        }
        /// <summary>
        /// 描述
        /// </summary>
        private string _des = "";
        public virtual string des
        {
            get { return _des; }
            set { _des = value; RaisePropertyChanged("des"); }
        }

        /// <summary>
        /// 型号
        /// </summary>
        private string _model = "";
        public virtual string model
        {
            get { return _model; }
            set { _model = value; RaisePropertyChanged("model"); }
        }
        /// <summary>
        /// 型号描述
        /// </summary>
        private int _subtype;
        public int subtype
        {
            get { return _subtype; }
            set { _subtype = value; RaisePropertyChanged("subtype"); }
        }
        /// <summary>
        /// 型号描述
        /// </summary>
        private string _subelecformat = "UT-6100";
        /// <summary>
        /// The only string with a non-empty default, so a new item reports UT-6100 until another
        /// format is assigned.
        /// </summary>
        public virtual string subelecformat
        {
            get { return _subelecformat; }
            set { _subelecformat = value; RaisePropertyChanged("subelecformat"); }
        }
        /// <summary>
        /// 秤菜格式
        /// </summary>
        private string _showtype = "";
        public virtual string showtype
        {
            get { return _showtype; }
            set { _showtype = value; RaisePropertyChanged("showtype"); }
        }
        /// <summary>
        /// 条码格式
        /// </summary>
        private string _part = "";
        public virtual string part
        {
            get { return _part; }
            set { _part = value; RaisePropertyChanged("part"); }
        }
        /// <summary>
        ///商品组编号
        /// </summary>
        private string _groupno = "";
        public virtual string groupno
        {
            get { return _groupno; }
            set { _groupno = value; RaisePropertyChanged("groupno"); }
        }
        /// <summary>
        ///数据备份路径
        /// </summary>
        private string _logpath = "";
        public virtual string logpath
        {
            get { return _logpath; }
            set { _logpath = value; RaisePropertyChanged("logpath"); }
        }
        /// <summary>
        ///数据备份路径 拼音简写
        /// </summary>
        private string _logpathPinYin = "";
        /// <summary>
        /// Stored on its own; nothing in this class derives it from logpath, so changing logpath
        /// leaves this value as it was.
        /// </summary>
        public virtual string logpathPinYin
        {
            get { return _logpathPinYin; }
            set { _logpathPinYin = value; RaisePropertyChanged("logpathPinYin"); }
        }


        /// <summary>
        /// Field initializers run before this body, so the empty default of _logpath is overwritten
        /// here, and because the setter is used, construction already raises a logpath
        /// notification.
        /// </summary>
        public ElecDevItem()
        {
            // BaseDirectory and "log" are joined with no separator added, so the result is a log
            // folder only when BaseDirectory ends with a separator, e.g. C:\App\ gives C:\App\log.
            logpath = System.AppDomain.CurrentDomain.BaseDirectory +"log";
        }
        /// <summary>
        /// 交易控制信息
        /// </summary>
        private string _transremark = "";
        public virtual string transremark
        {
            get { return _transremark; }
            set { _transremark = value; RaisePropertyChanged("transremark"); }
        }

        /// <summary>
        ///同步快捷键
        /// </summary>
        private bool _downhotkey;
        public virtual bool downhotkey
        {
            get { return _downhotkey; }
            set { _downhotkey = value; RaisePropertyChanged("downhotkey"); }
        }
        /// <summary>
        /// 店铺名称
        /// </summary>
        private string _shopname;
        /// <summary>
        /// Unlike the other strings, _shopname has no initializer, so it is null until set.
        /// </summary>
        public string shopname
        {
            get { return _shopname; }
            set { _shopname = value; RaisePropertyChanged("shopname"); }
        }
        /// <summary>
        ///秤价标识
        /// </summary>
        private bool _downchangepriceflag;
        public virtual bool downchangepriceflag
        {
            get { return _downchangepriceflag; }
            set { _downchangepriceflag = value; RaisePropertyChanged("downchangepriceflag"); }
        }
    }
}
