/*
 * Holds one user's row of data: identifiers, login name, name, mobile and password, 0/1 permission
 * flags, discount and rounding limits, login history and audit fields. Almost every setter stores
 * its value and then calls RaisePropertyChanged with the property's name. The setters of
 * billprviflag, supflag, sortingflag, sortingprvi and custupdateflag only store the value. The
 * parameterless constructor leaves every field at its initializer and the command null. The
 * two-argument constructor first wraps a caller's action in a DelegateCommand exposed as
 * SalesClerkbtClickCommand, then copies most values from another instance through the setters, so
 * each copied property also raises its notification.
 */
using System;
using Models.Commands;

namespace Models.DBModels
{
    /// <summary>
    /// The serializable mark covers every instance field, so the private _SalesClerkbtClickCommand
    /// backing field is part of the serialized state alongside the data fields.
    /// </summary>
    [Serializable]
    public class sys_user_Model : NotificationObject
    {
        #region 字段
        /// <summary>
        /// 自增ID
        /// </summary>
        public int id
        {
            get { return _id; }
            // The backing field is written before RaisePropertyChanged is called, so a read of id
            // made in response already sees the new value. The call happens even when the new
            // value equals the old one, and no setter in this class checks ranges.
            set { _id = value; RaisePropertyChanged("id"); }
        }
        private int _id;

        /// <summary>
        /// 商家ID，直接供应商id
        /// </summary>
        public int sid
        {
            get { return _sid; }
            set { _sid = value; RaisePropertyChanged("sid"); }
        }
        private int _sid;

        /// <summary>
        /// 供应商ID，根供应商关系
        /// </summary>
        public int spid
        {
            get { return _spid; }
            set { _spid = value; RaisePropertyChanged("spid"); }
        }
        private int _spid;

        /// <summary>
        /// 登陆名
        /// </summary>
        public string userid
        {
            get { return _userid; }
            set { _userid = value; RaisePropertyChanged("userid"); }
        }
        private string _userid;

        /// <summary>
        /// 姓名code
        /// </summary>
        public string code
        {
            get { return _code; }
            set { _code = value; RaisePropertyChanged("code"); }
        }
        private string _code;

        /// <summary>
        /// 中文姓名
        /// </summary>
        public string name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("name"); }
        }
        private string _name;

        /// <summary>
        /// 手机号
        /// </summary>
        public string mobile
        {
            get { return _mobile; }
            set { _mobile = value; RaisePropertyChanged("mobile"); }
        }
        private string _mobile;

        /// <summary>
        /// 密码（传送加密后加密）
        /// </summary>
        public string pwd
        {
            get { return _pwd; }
            set { _pwd = value; RaisePropertyChanged("pwd"); }
        }
        private string _pwd;

        /// <summary>
        /// 停用标志,1-启用,0-停用
        /// </summary>
        public int stopflag
        {
            get { return _stopflag; }
            // Any int is accepted here; nothing limits it to the listed 1 and 0.
            set { _stopflag = value; RaisePropertyChanged("stopflag"); }
        }
        private int _stopflag;

        /// <summary>
        /// 最高折扣 100折
        /// </summary>
        public int dsc { get { return _dsc; } set { _dsc = value; RaisePropertyChanged("dsc"); } }
        /// <summary>
        /// Starts at 100 rather than 0, so an instance built with the parameterless constructor, or
        /// from a null model, reports dsc as 100 until it is set.
        /// </summary>
        private int _dsc = 100;

        /// <summary>
        /// 查看进价权限 ,1-有,0-没有
        /// </summary>
        public int inpriceflag
        {
            get { return _inpriceflag; }
            set { _inpriceflag = value; RaisePropertyChanged("inpriceflag"); }
        }
        /// <summary>
        /// inpriceflag, rechargeflag and saleflag start at 1, so a fresh instance has these
        /// permissions on until a copy or a caller clears them; cashflag, adminflag and the other
        /// flags start at 0.
        /// </summary>
        private int _inpriceflag = 1;

        /// <summary>
        /// 会员充值权限 ,1-有,0-没有
        /// </summary>
        public int rechargeflag
        {
            get { return _rechargeflag; }
            set { _rechargeflag = value; RaisePropertyChanged("rechargeflag"); }
        }
        private int _rechargeflag = 1;

        /// <summary>
        /// 入账权限 ,1-有,0-没有
        /// </summary>
        public int cashflag
        {
            get { return _cashflag; }
            set { _cashflag = value; RaisePropertyChanged("cashflag"); }
        }
        private int _cashflag;

        /// <summary>
        /// 入账权限值 ,01-现金 02-微信  03-支付宝 04-pos机 05-银行 06-签单 ,3位
        /// </summary>
        public string cashprvi
        {
            get { return _cashprvi; }
            set { _cashprvi = value; RaisePropertyChanged("cashprvi"); }
        }
        private string _cashprvi = "";

        /// <summary>
        /// RFID ,1-有,0-没有
        /// </summary>
        public string rfid
        {
            get { return _rfid; }
            set { _rfid = value; RaisePropertyChanged("rfid"); }
        }
        private string _rfid;

        /// <summary>
        /// 最后一次登陆时间yyyy-MM-dd HH:mm:ss
        /// </summary>
        public DateTime lastlogin
        {
            get { return _lastlogin; }
            set { _lastlogin = value; RaisePropertyChanged("lastlogin"); }
        }
        private DateTime _lastlogin;

        /// <summary>
        /// 添加时间yyyy-MM-dd HH:mm:ss
        /// </summary>
        public DateTime createtime
        {
            get { return _createtime; }
            set { _createtime = value; RaisePropertyChanged("createtime"); }
        }
        private DateTime _createtime;

        /// <summary>
        /// 审核状态 -1-已拒绝,0-未审核,1-已通过
        /// </summary>
        public int status
        {
            get { return _status; }
            set { _status = value; RaisePropertyChanged("status"); }
        }
        /// <summary>
        /// Starts at 1, the value listed as approved, so a new instance counts as approved until it
        /// is set to 0 or -1.
        /// </summary>
        private int _status = 1;

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime updatetime
        {
            get { return _updatetime; }
            set { _updatetime = value; RaisePropertyChanged("updatetime"); }
        }
        private DateTime _updatetime;

        /// <summary>
        /// 操作员ID
        /// </summary>
        public string operid
        {
            get { return _operid; }
            set { _operid = value; RaisePropertyChanged("operid"); }
        }
        private string _operid;

        /// <summary>
        /// 操作人
        /// </summary>
        public string opername
        {
            get { return _opername; }
            set { _opername = value; RaisePropertyChanged("opername"); }
        }
        private string _opername;

        /// <summary>
        /// 销售权限 ,1-有,0-没有
        /// </summary>
        public int saleflag
        {
            get { return _saleflag; }
            set { _saleflag = value; RaisePropertyChanged("saleflag"); }
        }
        private int _saleflag = 1;

        /// <summary>
        /// 最高抹零金额
        /// </summary>
        public decimal maxround
        {
            get { return _maxround; }
            set { _maxround = value; RaisePropertyChanged("maxround"); }
        }
        private decimal _maxround = 0;

        /// <summary>
        /// 角色ID
        /// </summary>
        public string roleid
        {
            get { return _roleid; }
            set { _roleid = value; RaisePropertyChanged("roleid"); }
        }
        private string _roleid;

        /// <summary>
        /// 超级管理员权限 ,1-有,0-没有
        /// </summary>
        public int adminflag
        {
            get { return _adminflag; }
            set { _adminflag = value; RaisePropertyChanged("adminflag"); }
        }
        private int _adminflag;

        /// <summary>
        /// 最后一次登陆IP
        /// </summary>
        public string lastip
        {
            get { return _lastip; }
            set { _lastip = value; RaisePropertyChanged("lastip"); }
        }
        private string _lastip;

        /// <summary>
        /// 登陆次数
        /// </summary>
        public int logincount
        {
            get { return _logincount; }
            set { _logincount = value; RaisePropertyChanged("logincount"); }
        }
        private int _logincount;

        /// <summary>
        /// 查看新进价权限 ,1-有,0-没有
        /// </summary>
        public int newinpriceflag
        {
            get { return _newinpriceflag; }
            set { _newinpriceflag = value; RaisePropertyChanged("newinpriceflag"); }
        }
        private int _newinpriceflag;

        /// <summary>
        /// 盘点录入权限 ,1-有,0-没有
        /// </summary>
        public int checkstockflag
        {
            get { return _checkstockflag; }
            set { _checkstockflag = value; RaisePropertyChanged("checkstockflag"); }
        }
        private int _checkstockflag;

        /// <summary>
        /// 反结账权限值 ,01-现金 02-微信  03-支付宝 04-pos机 05-银行 06-签单 ,3位
        /// </summary>
        public string cashprvi2
        {
            get { return _cashprvi2; }
            set { _cashprvi2 = value; RaisePropertyChanged("cashprvi2"); }
        }
        /// <summary>
        /// Unlike cashprvi, which starts empty, this starts as "000000". A null source in Inits
        /// leaves this default in place, while a non-null source overwrites it, even with null.
        /// </summary>
        private string _cashprvi2 = "000000";

        /// <summary>
        /// 查看批发汇率权限 ,1-有,0-没有
        /// </summary>
        public decimal viewrepamtrate
        {
            get { return _viewrepamtrate; }
            set { _viewrepamtrate = value; RaisePropertyChanged("viewrepamtrate"); }
        }
        /// <summary>
        /// Although described as a 1/0 permission, this is a decimal starting at 1. Inits does not
        /// copy it, so an instance built from another model keeps 1 whatever the source holds.
        /// </summary>
        private decimal _viewrepamtrate = 1;

        /// <summary>
        /// 批发折扣
        /// </summary>
        public decimal pfdsc
        {
            get { return _pfdsc; }
            set { _pfdsc = value; RaisePropertyChanged("pfdsc"); }
        }
        private decimal _pfdsc;

        /// <summary>
        /// 单据更改供应商权限 ,1-有,0-没有
        /// </summary>
        public int billprviflag
        {
            get { return _billprviflag; }
            // This setter and those of supflag, sortingflag, sortingprvi and custupdateflag store
            // the value without calling RaisePropertyChanged, so changing them raises no
            // notification through that method.
            set { _billprviflag = value; }
        }
        private int _billprviflag;

        /// <summary>
        /// 供应商管理权限 ,1-有,0-没有
        /// </summary>
        public int supflag
        {
            get { return _supflag; }
            set { _supflag = value; }
        }
        private int _supflag;

        /// <summary>
        /// 不断电排序权限 ,1-有,0-没有
        /// </summary>
        public int sortingflag
        {
            get { return _sortingflag; }
            set { _sortingflag = value; }
        }
        private int _sortingflag;

        /// <summary>
        /// 可使用不断电排序的菜单编号串，菜单编号为单据名称简称
        /// </summary>
        public string sortingprvi
        {
            get { return _sortingprvi; }
            set { _sortingprvi = value; }
        }
        private string _sortingprvi;

        /// <summary>
        /// 是否可更改会员资料
        /// </summary>
        public int custupdateflag
        {
            get { return _custupdateflag; }
            set { _custupdateflag = value; }
        }
        private int _custupdateflag;
        #endregion

        /// <summary>
        /// Leaves all fields at their initializers and SalesClerkbtClickCommand null.
        /// </summary>
        public sys_user_Model()
            : base()
        {
        }

        /// <summary>
        /// Builds a copy of model that also carries a command; a null model still yields an
        /// instance with the command set and default field values.
        /// </summary>
        public sys_user_Model(Action<Object> _ExecuteAction, sys_user_Model model)
            : base()
        {
            // The command is created before the copy, and Inits never assigns it, so it comes
            // through the copy unchanged.
            SalesClerkbtClickCommand = new DelegateCommand(_ExecuteAction);
            Inits(model);
        }

        /// <summary>
        /// Copies field by field through the public setters rather than the backing fields, so
        /// every assignment calls RaisePropertyChanged. String references are shared with the
        /// source, while numbers and DateTime values are copied. Not copied are viewrepamtrate,
        /// billprviflag, supflag, sortingflag, sortingprvi, custupdateflag and the command. These
        /// keep this instance's current values, which in the two-argument constructor are the
        /// initializers: 1, 0, 0, 0, null and 0.
        /// </summary>
        private void Inits(sys_user_Model d)
        {
            // A null source skips the whole copy rather than throwing, which leaves defaults such
            // as dsc 100 and status 1 in place.
            if (d != null)
            {
                id=d.id;  									 //自增ID
                sid=d.sid;  									 //商家ID，直接供应商id
                spid=d.spid;  									 //供应商ID，根供应商关系
                userid=d.userid;  								 //登陆名
                code=d.code;  									 //姓名code
                name=d.name;  									 //中文姓名
                mobile=d.mobile;  								 //手机号
                pwd=d.pwd;  									 //密码（传送加密后加密）
                stopflag=d.stopflag;  							 //停用标志,1-启用,0-停用
                // Copying overwrites the initializer, so a source holding dsc 0 yields 0 here, not
                // 100.
                dsc=d.dsc;  									 //最高折扣 100折
                inpriceflag=d.inpriceflag;  					 //查看进价权限 ,1-有,0-没有
                rechargeflag=d.rechargeflag;  					 //会员充值权限 ,1-有,0-没有
                cashflag=d.cashflag;  							 //入账权限 ,1-有,0-没有
                cashprvi=d.cashprvi;  							 //入账权限值 ,01-现金 02-微信  03-支付宝 04-pos机 05-银行 06-签单 ,3位
                rfid=d.rfid;  									 //RFID ,1-有,0-没有
                lastlogin=d.lastlogin;  						 //最后一次登陆时间yyyy-MM-dd HH:mm:ss
                createtime=d.createtime;  						 //添加时间yyyy-MM-dd HH:mm:ss
                status=d.status;  								 //审核状态 -1-已拒绝,0-未审核,1-已通过
                updatetime=d.updatetime;  						 //修改时间
                operid=d.operid;  								 //操作员ID
                opername=d.opername;  							 //操作人
                saleflag=d.saleflag;  							 //销售权限 ,1-有,0-没有
                maxround=d.maxround;  							 //最高抹零金额
                roleid=d.roleid;  								 //角色ID
                adminflag=d.adminflag;  						 //超级管理员权限 ,1-有,0-没有
                lastip=d.lastip;  								 //最后一次登陆IP
                logincount=d.logincount;  						 //登陆次数
                newinpriceflag=d.newinpriceflag;  				 //查看新进价权限 ,1-有,0-没有
                checkstockflag=d.checkstockflag;  				 //盘点录入权限 ,1-有,0-没有
                cashprvi2=d.cashprvi2;  						 //反结账权限值 ,01-现金 02-微信  03-支付宝 04-pos机 05-银行 06-签单 ,3位
                pfdsc = d.pfdsc;                                 //批发折扣
            }
        }



        /// <summary>
        /// 销售员--按钮点击命令
        /// </summary>
        private DelegateCommand _SalesClerkbtClickCommand;
        /// <summary>
        /// 销售员--按钮点击命令
        /// </summary>
        public DelegateCommand SalesClerkbtClickCommand
        {
            // Returns whatever was last assigned, which is null after the parameterless
            // constructor unless a caller sets it.
            get { return _SalesClerkbtClickCommand; }
            set { _SalesClerkbtClickCommand = value; }
        }

    }
}
