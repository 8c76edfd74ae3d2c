/*
 * Holds one store's settings record as a bindable object, covering keys, supplier account data,
 * address and contact fields, pricing and payment switches, terminal, face and WeChat payment
 * strings, feature flags and dates. Most properties write a private backing field and then pass
 * their own name to the inherited RaisePropertyChanged, so any listener sees each assignment. The
 * setters never compare old and new values, so assigning an unchanged value still raises a
 * notification. The account and code setters also raise accountandcode, whose getter is built from
 * them, and a group of auto-properties near the end raise nothing at all.
 */
using System;
using System.Collections.Generic;
using Models.DtoModels;

namespace Models.DBModels
{
    /// <summary>
    ///sys_store
    /// </summary>
    [Serializable]
    public class sys_store_Model: NotificationObject
    {
       
            /// <summary>
            /// id
            /// </summary>		
       private int _id;
       public int id
       {
           get {return _id; }
           // The field is written before the notification is raised, so a handler that reads id
           // inside the event already sees the new value. Every notifying setter in this class
           // keeps this store-then-raise order.
           set { _id = value;RaisePropertyChanged("id"); }
       }    

            /// <summary>
            /// 组织主键
            /// </summary>		
       private int _spid;
       /// <summary>
       /// Being an int, spid reads 0 on a new instance until a loader assigns it. The same default
       /// holds for dbid and the other unset int keys below.
       /// </summary>
       public int spid
       {
           get {return _spid; }
           set { _spid = value;RaisePropertyChanged("spid"); }
       }    

            /// <summary>
            /// 卸货门店库房
            /// </summary>		
       private int _dbid;
       public int dbid
       {
           get {return _dbid; }
           set { _dbid = value;RaisePropertyChanged("dbid"); }
       }    

            /// <summary>
            /// 卸货门店简称
            /// </summary>		
       private string _dbname;
       /// <summary>
       /// String properties without an initializer, such as dbname, start as null. Callers that
       /// format or compare them on a fresh instance must allow for null.
       /// </summary>
       public string dbname
       {
           get {return _dbname; }
           set { _dbname = value;RaisePropertyChanged("dbname"); }
       }    

            /// <summary>
            /// 供应商账套
            /// </summary>		
       private string _account;
       public string account
       {
           get {return _account; }
           // Also raises accountandcode because that getter reads account. Without this second
           // notification, a control bound to the combined value would keep showing the old text
           // after account changes.
           set { _account = value;RaisePropertyChanged("account");RaisePropertyChanged("accountandcode"); }
       }    

            /// <summary>
            /// 供应商代码
            /// </summary>		
       private string _code;
       public string code
       {
           get {return _code; }
           // This mirrors the account setter, since code is the other input to the accountandcode
           // getter. The code notification is raised first, then the combined one.
           set { _code = value;RaisePropertyChanged("code");RaisePropertyChanged("accountandcode"); }
       }

       private string _accountandcode="";
       /// <summary>
       /// 供应商帐套+代码
       /// </summary>		
       public string accountandcode
       {
           // Joins the two parts with no separator, so account "A01" and code "0005" give
           // "A010005". C# treats a null operand of string + as empty, so with both parts null the
           // result is "" rather than null.
           get { return account + code; }
           set { _accountandcode = value;RaisePropertyChanged("accountandcode"); }
       }

        /// <summary>
        /// 供应商简称
        /// </summary>		
        private string _name;
       public string name
       {
           get {return _name; }
           set { _name = value;RaisePropertyChanged("name"); }
       }    

            /// <summary>
            /// 省份
            /// </summary>		
       private string _daprovince;
       public string daprovince
       {
           get {return _daprovince; }
           set { _daprovince = value;RaisePropertyChanged("daprovince"); }
       }    

            /// <summary>
            /// 市
            /// </summary>		
       private string _dacity;
       public string dacity
       {
           get {return _dacity; }
           set { _dacity = value;RaisePropertyChanged("dacity"); }
       }    

            /// <summary>
            /// 区县
            /// </summary>		
       private string _dacounty;
       public string dacounty
       {
           get {return _dacounty; }
           set { _dacounty = value;RaisePropertyChanged("dacounty"); }
       }    

            /// <summary>
            /// 区域代码
            /// </summary>		
       private string _areaid;
       public string areaid
       {
           get {return _areaid; }
           set { _areaid = value;RaisePropertyChanged("areaid"); }
       }    

            /// <summary>
            /// 联系人
            /// </summary>		
       private string _linkman;
       public string linkman
       {
           get {return _linkman; }
           set { _linkman = value;RaisePropertyChanged("linkman"); }
       }    

            /// <summary>
            /// 联系地址
            /// </summary>		
       private string _linkaddr;
       public string linkaddr
       {
           get {return _linkaddr; }
           set { _linkaddr = value;RaisePropertyChanged("linkaddr"); }
       }    

            /// <summary>
            /// 联系电话
            /// </summary>		
       private string _linkmobile;
       public string linkmobile
       {
           get {return _linkmobile; }
           set { _linkmobile = value;RaisePropertyChanged("linkmobile"); }
       }    

            /// <summary>
            /// 价控门店
            /// </summary>		
       private int _distprice;
       /// <summary>
       /// Like most switches in this class, distprice is an int rather than a bool. The setter
       /// stores any value, so nothing here limits it to 0 or 1.
       /// </summary>
       public int distprice
       {
           get {return _distprice; }
           set { _distprice = value;RaisePropertyChanged("distprice"); }
       }    

            /// <summary>
            /// 浮动比例（%）
            /// </summary>		
       private decimal _distpricerate;
       /// <summary>
       /// Any decimal is accepted, including negative values and values above 100. This class does
       /// not apply the rate to a price; it only stores and announces it.
       /// </summary>
       public decimal distpricerate
       {
           get {return _distpricerate; }
           set { _distpricerate = value;RaisePropertyChanged("distpricerate"); }
       }    

            /// <summary>
            /// 开启移动支付
            /// </summary>		
       private int _mobilepay;
       public int mobilepay
       {
           get {return _mobilepay; }
           set { _mobilepay = value;RaisePropertyChanged("mobilepay"); }
       }    

            /// <summary>
            /// 默认支付方式（1现金 2银行转账3微信 4支付宝 5交易卡）
            /// </summary>		
       private int _paytype;
       /// <summary>
       /// The code list in the summary is not checked, so an int outside it is stored and raised
       /// like any other.
       /// </summary>
       public int paytype
       {
           get {return _paytype; }
           set { _paytype = value;RaisePropertyChanged("paytype"); }
       }    

            /// <summary>
            /// 供应商代码
            /// </summary>		
       private string _vendorcode;
       public string vendorcode
       {
           get {return _vendorcode; }
           set { _vendorcode = value;RaisePropertyChanged("vendorcode"); }
       }    

            /// <summary>
            /// 客户类型（1零售客户 2销售客户 3两者都是）
            /// </summary>		
       private int _acctype;
       public int acctype
       {
           get {return _acctype; }
           set { _acctype = value;RaisePropertyChanged("acctype"); }
       }    

            /// <summary>
            /// 终端SN
            /// </summary>		
       private string _terminalsn;
       public string terminalsn
       {
           get {return _terminalsn; }
           set { _terminalsn = value;RaisePropertyChanged("terminalsn"); }
       }    

            /// <summary>
            /// 终端秘钥
            /// </summary>		
       private string _terminalkey;
       /// <summary>
       /// Key-like strings such as terminalkey, faceapikey, facesecretkey and wxfacespappkey are
       /// ordinary fields. Because the class is marked [Serializable], they are included whenever
       /// the object's fields are serialized.
       /// </summary>
       public string terminalkey
       {
           get {return _terminalkey; }
           set { _terminalkey = value;RaisePropertyChanged("terminalkey"); }
       }    

            /// <summary>
            /// 停止启用
            /// </summary>		
       private int _stopflag;
       public int stopflag
       {
           get {return _stopflag; }
           set { _stopflag = value;RaisePropertyChanged("stopflag"); }
       }    

            /// <summary>
            /// 版本类型（1：商家版  2：微店铺版 3： 分销版）
            /// </summary>		
       private int _vertype;
       public int vertype
       {
           get {return _vertype; }
           set { _vertype = value;RaisePropertyChanged("vertype"); }
       }    

            /// <summary>
            /// 注册日期
            /// </summary>		
       private DateTime _registtime;
       /// <summary>
       /// DateTime is a value type, so an unset registtime or validtime reads as DateTime.MinValue
       /// rather than null. Compared with the current time, such a validtime is always in the past.
       /// </summary>
       public DateTime registtime
       {
           get {return _registtime; }
           set { _registtime = value;RaisePropertyChanged("registtime"); }
       }    

            /// <summary>
            /// 有效截至日期
            /// </summary>		
       private DateTime _validtime;
       public DateTime validtime
       {
           get {return _validtime; }
           set { _validtime = value;RaisePropertyChanged("validtime"); }
       }    

            /// <summary>
            /// 门店控价
            /// </summary>		
       private int _priceflag;
       public int priceflag
       {
           get {return _priceflag; }
           set { _priceflag = value;RaisePropertyChanged("priceflag"); }
       }    

            /// <summary>
            /// 零售管理权
            /// </summary>		
       private int _joinflag;
       public int joinflag
       {
           get {return _joinflag; }
           set { _joinflag = value;RaisePropertyChanged("joinflag"); }
       }    

            /// <summary>
            /// VIP管理权
            /// </summary>		
       private int _vipflag;
       public int vipflag
       {
           get {return _vipflag; }
           set { _vipflag = value;RaisePropertyChanged("vipflag"); }
       }    

            /// <summary>
            /// 邀请码
            /// </summary>		
       private int _invitecode;
       public int invitecode
       {
           get {return _invitecode; }
           set { _invitecode = value;RaisePropertyChanged("invitecode"); }
       }    

            /// <summary>
            /// 调价单号
            /// </summary>		
       private string _advertid;
       public string advertid
       {
           get {return _advertid; }
           set { _advertid = value;RaisePropertyChanged("advertid"); }
       }    

            /// <summary>
            /// 交易笔数
            /// </summary>		
       private string _trade;
       public string trade
       {
           get {return _trade; }
           set { _trade = value;RaisePropertyChanged("trade"); }
       }    

            /// <summary>
            /// 传真
            /// </summary>		
       private string _fax;
       public string fax
       {
           get {return _fax; }
           set { _fax = value;RaisePropertyChanged("fax"); }
       }    

            /// <summary>
            /// E-mail
            /// </summary>		
       private string _email;
       public string email
       {
           get {return _email; }
           set { _email = value;RaisePropertyChanged("email"); }
       }    

            /// <summary>
            /// 状态（1正常 0不正常）
            /// </summary>		
       private int _status;
       /// <summary>
       /// The status values named in the summary are not enforced; the setter accepts any int.
       /// </summary>
       public int status
       {
           get {return _status; }
           set { _status = value;RaisePropertyChanged("status"); }
       }    

            /// <summary>
            /// 录入时间
            /// </summary>		
       private DateTime _createtime;
       public DateTime createtime
       {
           get {return _createtime; }
           set { _createtime = value;RaisePropertyChanged("createtime"); }
       }    

            /// <summary>
            /// 修改时间
            /// </summary>		
       private DateTime _updatetime;
       public DateTime updatetime
       {
           get {return _updatetime; }
           set { _updatetime = value;RaisePropertyChanged("updatetime"); }
       }    

            /// <summary>
            /// 录入人ID
            /// </summary>		
       private string _operid;
       public string operid
       {
           get {return _operid; }
           set { _operid = value;RaisePropertyChanged("operid"); }
       }    

            /// <summary>
            /// 录入人姓名
            /// </summary>		
       private string _opername;
       public string opername
       {
           get {return _opername; }
           set { _opername = value;RaisePropertyChanged("opername"); }
       }    

            /// <summary>
            /// 接受货单（0不接受，1接受自动生成）
            /// </summary>		
       private int _accept;
       public int accept
       {
           get {return _accept; }
           set { _accept = value;RaisePropertyChanged("accept"); }
       }    

            /// <summary>
            /// appid
            /// </summary>		
       private string _appid;
       /// <summary>
       /// The public name AppID differs in case from the backing field _appid. The notification
       /// passes "AppID", the property name, so a name-based binding must use that spelling.
       /// </summary>
       public string AppID
       {
           get {return _appid; }
           set { _appid = value;RaisePropertyChanged("AppID"); }
       }    

            /// <summary>
            /// face++ appid
            /// </summary>		
       private string _faceappid = "";
       /// <summary>
       /// faceappid, faceapikey and facesecretkey start as empty strings rather than null, so
       /// string calls on them are valid on a new instance. The WeChat strings that follow have no
       /// initializer and start as null.
       /// </summary>
       public string faceappid
       {
           get {return _faceappid; }
           set { _faceappid = value;RaisePropertyChanged("faceappid"); }
       }    

       private string _faceapikey="";
       public string faceapikey
       {
           get {return _faceapikey; }
           set { _faceapikey = value;RaisePropertyChanged("faceapikey"); }
       }    

       private string _facesecretkey="";
       public string facesecretkey
       {
           get {return _facesecretkey; }
           set { _facesecretkey = value;RaisePropertyChanged("facesecretkey"); }
       }    

       /// <summary>
       /// With no initializer, faceenddate reads as DateTime.MinValue until it is assigned.
       /// </summary>
       private DateTime _faceenddate;
       public DateTime faceenddate
       {
           get {return _faceenddate; }
           set { _faceenddate = value;RaisePropertyChanged("faceenddate"); }
       }    

            /// <summary>
            /// 微信支付证书号
            /// </summary>		
       private string _wxfacespno;
       public string wxfacespno
       {
           get {return _wxfacespno; }
           set { _wxfacespno = value;RaisePropertyChanged("wxfacespno"); }
       }    

            /// <summary>
            /// 微信支付AppID
            /// </summary>		
       private string _wxfacespappid;
       public string wxfacespappid
       {
           get {return _wxfacespappid; }
           set { _wxfacespappid = value;RaisePropertyChanged("wxfacespappid"); }
       }    

            /// <summary>
            /// 微信支付密钥
            /// </summary>		
       private string _wxfacespappkey;
       public string wxfacespappkey
       {
           get {return _wxfacespappkey; }
           set { _wxfacespappkey = value;RaisePropertyChanged("wxfacespappkey"); }
       }    

            /// <summary>
            /// 微信公众号账号
            /// </summary>		
       private string _wxfaceaccount;
       public string wxfaceaccount
       {
           get {return _wxfaceaccount; }
           set { _wxfaceaccount = value;RaisePropertyChanged("wxfaceaccount"); }
       }    

            /// <summary>
            /// 微信公众号AppID
            /// </summary>		
       private string _wxfaceappid;
       public string wxfaceappid
       {
           get {return _wxfaceappid; }
           set { _wxfaceappid = value;RaisePropertyChanged("wxfaceappid"); }
       }    

            /// <summary>
            /// 颜色尺码录入
            /// </summary>		
       private int _colorsizeflag;
       public int colorsizeflag
       {
           get {return _colorsizeflag; }
           set { _colorsizeflag = value;RaisePropertyChanged("colorsizeflag"); }
       }    

            /// <summary>
            /// 批次码
            /// </summary>		
       private int _batchflag;
       public int batchflag
       {
           get {return _batchflag; }
           set { _batchflag = value;RaisePropertyChanged("batchflag"); }
       }    

            /// <summary>
            /// 清除缓存时间
            /// </summary>		
       private DateTime _clearalltime;
       public DateTime clearalltime
       {
           get {return _clearalltime; }
           set { _clearalltime = value;RaisePropertyChanged("clearalltime"); }
       }    

       private int _addproductflag;
       public int addproductflag
       {
           get {return _addproductflag; }
           set { _addproductflag = value;RaisePropertyChanged("addproductflag"); }
       }    

       private int _storestockflag;
       public int storestockflag
       {
           get {return _storestockflag; }
           set { _storestockflag = value;RaisePropertyChanged("storestockflag"); }
       }    

            /// <summary>
            /// 批次盘点数量
            /// </summary>		
       private decimal _batchqty;
       /// <summary>
       /// batchqty and strbatchqty are separate stores. Setting one neither changes nor notifies
       /// the other, so code that keeps them in step must assign both.
       /// </summary>
       public decimal batchqty
       {
           get {return _batchqty; }
           set { _batchqty = value;RaisePropertyChanged("batchqty"); }
       }    

            /// <summary>
            /// 批次盘点数量计算
            /// </summary>		
       private string _strbatchqty = "";
       public string strbatchqty
       {
           get {return _strbatchqty; }
           set { _strbatchqty = value;RaisePropertyChanged("strbatchqty"); }
       }    

            /// <summary>
            /// 客户选择方式（0选择控股客户1输入）
            /// </summary>		
       private int _custflag=1;
       /// <summary>
       /// Starts at 1 rather than the int default of 0, so a new instance takes the non-zero mode
       /// from the summary until a loaded value replaces it. supflag below uses the same default.
       /// </summary>
       public int custflag
       {
           get {return _custflag; }
           set { _custflag = value;RaisePropertyChanged("custflag"); }
       }    

            /// <summary>
            /// 供应商选择方式（0选择控股客户1输入）
            /// </summary>		
       private int _supflag=1;
       public int supflag
       {
           get {return _supflag; }
           set { _supflag = value;RaisePropertyChanged("supflag"); }
       }    

            /// <summary>
            /// 微信小程序开关
            /// </summary>		
       private int _miniverflag;
       public int miniverflag
       {
           get {return _miniverflag; }
           set { _miniverflag = value;RaisePropertyChanged("miniverflag"); }
       }

       /// <summary>
       /// 开放订货会员自主开通
       /// </summary>		
       private int _addvipflag = 1;
       /// <summary>
       /// Unlike most flags here, which start at 0, addvipflag starts at 1 on a new instance.
       /// </summary>
       public int addvipflag
       {
           get { return _addvipflag; }
           set { _addvipflag = value; RaisePropertyChanged("addvipflag"); }
       }

       /// <summary>
       /// The decimal starvalue reads 0m until assigned and accepts any value.
       /// </summary>
       private decimal _starvalue;
       public decimal starvalue
       {
           get {return _starvalue; }
           set { _starvalue = value;RaisePropertyChanged("starvalue"); }
       }    

            /// <summary>
            /// 关联门店
            /// </summary>		
       private string _shopid = "";
       /// <summary>
       /// shopid starts as an empty string, so a new instance has a non-null but empty store link.
       /// </summary>
       public string shopid
       {
           get {return _shopid; }
           set { _shopid = value;RaisePropertyChanged("shopid"); }
       }

            /// <summary>
            /// 客户积分查询开关
            /// </summary>		
       private int _pointflag;
       public int pointflag
       {
           get {return _pointflag; }
           set { _pointflag = value;RaisePropertyChanged("pointflag"); }
       }     
        
        /// <summary>
        /// 表设置数据备份方式
        /// </summary>		
        private List<backupParaModel> _backupParaList;
        /// <summary>
        /// Declared virtual, so a derived type can override it. The list starts null because no
        /// initializer is given. Assigning a new list raises backUpParaList, but adding or removing
        /// items in the current list raises nothing, since List&lt;T&gt; has no change events.
        /// </summary>
        public virtual List<backupParaModel> backUpParaList { get {return _backupParaList; } set { _backupParaList = value;RaisePropertyChanged("backUpParaList"); }}
       
            /// <summary>
            /// 门店收款帐户类型:1门店收款 2总部管理帐户(收款后自动结算给门店)
            /// </summary>		
        public int shoppaytype { get; set; }
       
            /// <summary>
            /// 客户收款帐户类型:1客户收款 2门店管理帐户(收款后自动结算给客户)
            /// </summary>		
        public int shopcustpaytype { get; set; }
       
            /// <summary>
            /// 门店客户机最大数量
            /// </summary>		
        public  int termmaxnum { get; set; }

            /// <summary>
            /// 批发开关（1:开启，0：关闭）
            /// </summary>		
        private int _wholesaleflag;
       /// <summary>
       /// wholesaleflag goes back to the notifying pattern. The auto-properties just above it
       /// (shoppaytype, shopcustpaytype, termmaxnum) and just below it (sendsid, dhspid) raise no
       /// notification, so changes to them reach a bound view only when it reads the object again.
       /// </summary>
       public int wholesaleflag
        {
           get { return _wholesaleflag; }
           set { _wholesaleflag = value; RaisePropertyChanged("wholesaleflag"); }
        }
       
            /// <summary>
            /// 配货单目标总店，进货时匹配货位所需
            /// </summary>		
        public int sendsid { get; set; }
       
            /// <summary>
            /// 待发货单总店
            /// </summary>		
        public int dhspid { get; set; }

            /// <summary>
            /// 剩余货值
            /// </summary>		
        private decimal _leaveqty;
        /// <summary>
        /// leaveqty is a decimal and starts at 0m. The setter takes negative values as well.
        /// </summary>
        public decimal leaveqty
        {
            get { return _leaveqty; }
            set { _leaveqty = value; RaisePropertyChanged("leaveqty"); }
        }

        /// <summary>
        /// 客户是否接收换货单标记(0:不接受 ，1：接受)
        /// </summary>		
        private int _applynewproflag;
        /// <summary>
        /// applynewproflag and the flags after it document 0 and 1 as their values, but each setter
        /// stores any int it is given.
        /// </summary>
        public int applynewproflag
        {
            get { return _applynewproflag; }
            set { _applynewproflag = value; RaisePropertyChanged("applynewproflag"); }
        }

        /// <summary>
        /// 门店会员设置 （0：否，1：是）
        /// </summary>		
        private int _storevipflag;
        /// <summary>
        /// storevipflag starts at 0 on a new instance, which the summary reads as off.
        /// </summary>
        public int storevipflag
        {
            get { return _storevipflag; }
            set { _storevipflag = value; RaisePropertyChanged("storevipflag"); }
        }
        
        /// <summary>
        /// 会员卡本部门店统一计价标识 （0：否，1：是）
        /// </summary>		
        private int _VipPackageflag;
        /// <summary>
        /// The property name VipPackageflag is mixed case, and the notification uses that exact
        /// spelling.
        /// </summary>
        public int VipPackageflag
        {
            get { return _VipPackageflag; }
            set { _VipPackageflag = value; RaisePropertyChanged("VipPackageflag"); }
        }

        /// <summary>
        /// 微信公众号/小程序 会员激活状态 （0：否，1：是）
        /// </summary>		
        private int _wechatvipstatus;
        /// <summary>
        /// Like the other notifying flags, wechatvipstatus raises its event even when the same
        /// value is assigned again.
        /// </summary>
        public int wechatvipstatus
        {
            get { return _wechatvipstatus; }
            set { _wechatvipstatus = value; RaisePropertyChanged("wechatvipstatus"); }
        }
       
            /// <summary>
            /// 货品类型价格设置范围（0：总部设置，1：货品属性）
            /// </summary>		
        public int itemtypeprv { get; set; }
       
            /// <summary>
            /// 抖音小程序验证开关1开启0关闭
            /// </summary>		
        public int douyinverstatus { get; set; }
       
            /// <summary>
            /// 微信支付开启核销验证小程序：1开启，2关闭
            /// </summary>		
        public int wxpayverifyorder { get; set; }
       
        /// <summary>
        /// Initialized to an empty list, so iterating inviteimages right after construction needs
        /// no null check, although a caller may still assign null. Replacing the list or changing
        /// its items raises no notification.
        /// </summary>
        public List<inviteimagesDto> inviteimages { get; set; } = new List<inviteimagesDto>();

        /// <summary>
        /// 门店邀请
        /// </summary>		
        public int inviteimgflag { get; set; }

        /// <summary>
        /// Starts at 6 rather than 0 on a new instance. No setter logic limits the value.
        /// </summary>
        public int inviteimgcarousel { get; set; } = 6;

        /// <summary>
        /// vendorname is a plain auto-property and starts as null. It is separate from vendorcode,
        /// which notifies on every change.
        /// </summary>
        public string vendorname { get; set; }

        /// <summary>
        /// signkey is a plain string with no notification. Like the other key-like strings, it is
        /// part of the object's serialized fields.
        /// </summary>
        public string  signkey { get; set; }

        /// <summary>
        /// offuseropenpay reads 0 until assigned and raises no notification when changed.
        /// </summary>
        public int offuseropenpay { get; set; }
    }
}
