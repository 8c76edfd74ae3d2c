/*
 * Represents one history row for a member's count card. It records the card and holder, the
 * product, counts added or used, validity settings, operator, bill number, operation type and
 * time. Each property keeps a private backing field and passes its own name to
 * RaisePropertyChanged from NotificationObject after storing the value, with no equality check.
 * Unlike the combination model, this class exposes addnum and decnum without a derived remainder,
 * so no setter here raises a second property name.
 */
using System;
using Models;
using Models.DBModels;

namespace Models.DBModels
{
    /// <summary>
    /// 次卡明细表
    /// </summary>
    [Serializable]
    public class t_vip_cardnum_detail_Model : NotificationObject
    {
        /// <summary>
        /// The key here is a long, while the id in the set and combination models is an int.
        /// </summary>
        private long _id;
        public long id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("id");
            }
        }
        private int _spid;
        public int spid
        {
            get { return _spid; }
            set
            {
                _spid = value;
                RaisePropertyChanged("spid");
            }
        }
        private int _sid;
        /// <summary>
        /// 门店
        /// </summary>		
        public int sid
        {
            get { return _sid; }
            set
            {
                _sid = value;
                RaisePropertyChanged("sid");
            }
        }
        private string _vipid;
        /// <summary>
        /// 会员ID
        /// </summary>		
        public string vipid
        {
            get { return _vipid; }
            set
            {
                _vipid = value;
                RaisePropertyChanged("vipid");
            }
        }
        private string _vipno;
        /// <summary>
        /// 卡号
        /// </summary>		
        public string vipno
        {
            get { return _vipno; }
            set
            {
                _vipno = value;
                RaisePropertyChanged("vipno");
            }
        }
        private string _vipname;
        /// <summary>
        /// 持卡人名称
        /// </summary>		
        public string vipname
        {
            get { return _vipname; }
            set
            {
                _vipname = value;
                RaisePropertyChanged("vipname");
            }
        }
        private string _productid;
        /// <summary>
        /// 产品ID
        /// </summary>		
        public string productid
        {
            get { return _productid; }
            set
            {
                _productid = value;
                RaisePropertyChanged("productid");
            }
        }
        private string _productname;
        /// <summary>
        /// 产品名称
        /// </summary>		
        public string productname
        {
            get { return _productname; }
            set
            {
                _productname = value;
                RaisePropertyChanged("productname");
            }
        }
        /// <summary>
        /// addnum and decnum are separate decimals, and a row may carry either or both. Nothing
        /// here makes them non-negative or ties them to opertype.
        /// </summary>
        private decimal _addnum;
        /// <summary>
        /// 添加次数
        /// </summary>		
        public decimal addnum
        {
            get { return _addnum; }
            set
            {
                _addnum = value;
                RaisePropertyChanged("addnum");
            }
        }
        private decimal _decnum;
        /// <summary>
        /// 消费次数
        /// </summary>		
        public decimal decnum
        {
            get { return _decnum; }
            set
            {
                _decnum = value;
                RaisePropertyChanged("decnum");
            }
        }
        /// <summary>
        /// validflag is an int, so values other than the listed 0 and 1 are stored as given.
        /// validday is stored whatever validflag holds.
        /// </summary>
        private int _validflag;
        /// <summary>
        /// 是否限制有效期0、不限制，1限制有效期
        /// </summary>		
        public int validflag
        {
            get { return _validflag; }
            set
            {
                _validflag = value;
                RaisePropertyChanged("validflag");
            }
        }
        private int _validday;
        /// <summary>
        /// 有效天数
        /// </summary>		
        public int validday
        {
            get { return _validday; }
            set
            {
                _validday = value;
                RaisePropertyChanged("validday");
            }
        }
        private string _operid;
        /// <summary>
        /// 操作员ID
        /// </summary>		
        public string operid
        {
            get { return _operid; }
            set
            {
                _operid = value;
                RaisePropertyChanged("operid");
            }
        }
        private string _opername;
        /// <summary>
        /// 操作员名称
        /// </summary>		
        public string opername
        {
            get { return _opername; }
            set
            {
                _opername = value;
                RaisePropertyChanged("opername");
            }
        }
        private string _billno;
        /// <summary>
        /// 单据号
        /// </summary>		
        public string billno
        {
            get { return _billno; }
            set
            {
                _billno = value;
                RaisePropertyChanged("billno");
            }
        }
        /// <summary>
        /// opertype has no initializer, so a new instance holds 0, which is none of the listed
        /// codes 1 to 4.
        /// </summary>
        private int _opertype;
        /// <summary>
        /// 操作类型：1购买，2消费，3调账，4赠送
        /// </summary>		
        public int opertype
        {
            get { return _opertype; }
            set
            {
                _opertype = value;
                RaisePropertyChanged("opertype");
            }
        }
        /// <summary>
        /// Without an initializer this DateTime holds DateTime.MinValue until it is assigned.
        /// </summary>
        private DateTime _createtime;
        /// <summary>
        /// 操作日期
        /// </summary>		
        public DateTime createtime
        {
            get { return _createtime; }
            set
            {
                _createtime = value;
                RaisePropertyChanged("createtime");
            }
        }

    }
}
