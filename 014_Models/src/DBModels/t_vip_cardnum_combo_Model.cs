/*
 * Holds one combination setting for count cards as a serializable object that notifies on change.
 * It carries identifiers, a type code and name, price and count values, a status, operator
 * details, timestamps and the combined item rows in detaillist. Every property with a setter,
 * except saleflag, stores its value in a private backing field and then passes its own name to
 * RaisePropertyChanged, which it inherits from NotificationObject. The setters of addnum and
 * decnum also raise the name surplus, because surplus has no field and is recomputed from those
 * two on each read. The fields status, refundnum and saleflag start at 1, so a new instance is not
 * all zeros.
 */
using System;
using System.Collections.Generic;
using Models;
using Models.DBModels;

namespace Models.DBModels
{
    /// <summary>
    /// 次卡组合设置
    /// </summary>
    [Serializable]
    public class t_vip_cardnum_combo_Model : NotificationObject
    {
        private int _id;
        public int id
        {
            get { return _id; }
            set
            {
                // The field is assigned before RaisePropertyChanged is called, so anything that
                // reads id in response sees the new value. There is no equality check, so
                // assigning the same value again still calls RaisePropertyChanged.
                _id = value;
                // The name is a plain string literal that the compiler does not check, so renaming
                // a property means changing its string as well, here and in every setter below.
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
        private string _typeid;
        /// <summary>
        /// 类型ID
        /// </summary>		
        public string typeid
        {
            get { return _typeid; }
            set
            {
                _typeid = value;
                RaisePropertyChanged("typeid");
            }
        }
        private string _typecode;
        /// <summary>
        /// 类型编码
        /// </summary>		
        public string typecode
        {
            get { return _typecode; }
            set
            {
                _typecode = value;
                RaisePropertyChanged("typecode");
            }
        }
        private string _typename;
        /// <summary>
        /// 类型名称
        /// </summary>		
        public string typename
        {
            get { return _typename; }
            set
            {
                _typename = value;
                RaisePropertyChanged("typename");
            }
        }
        private decimal _salemoney;
        /// <summary>
        /// 消费金额
        /// </summary>		
        public decimal salemoney
        {
            get { return _salemoney; }
            set
            {
                _salemoney = value;
                RaisePropertyChanged("salemoney");
            }
        }
        /// <summary>
        /// Defaults to 1, so a new combination starts in the first listed state rather than at 0,
        /// which is not one of the listed values.
        /// </summary>
        private int _status = 1;
        /// <summary>
        /// 状态,1可用、2禁用、3已删除
        /// </summary>		
        public int status
        {
            get { return _status; }
            set
            {
                _status = value;
                RaisePropertyChanged("status");
            }
        }
        private DateTime _createtime;
        /// <summary>
        /// 创建日期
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
        private DateTime _updatetime;
        /// <summary>
        /// 更新日期
        /// </summary>		
        public DateTime updatetime
        {
            get { return _updatetime; }
            set
            {
                _updatetime = value;
                RaisePropertyChanged("updatetime");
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
        /// <summary>
        /// The backing field is named _IsSelect, while both the property and the name it raises are
        /// IsSelected. The property is virtual, so a derived type may replace both accessors.
        /// </summary>
        private bool _IsSelect;
        public virtual bool IsSelected
        {
            get { return _IsSelect; }
            set
            {
                _IsSelect = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// Starts as null until it is assigned. The setter notifies only when the whole list is
        /// replaced, because adding or removing items on a List&lt;T&gt; raises no notification of
        /// its own.
        /// </summary>
        private List<t_vip_cardnum_total_Model> _detaillist;
        /// <summary>
        /// 次/余额卡组合项目
        /// </summary>		
        public List<t_vip_cardnum_total_Model> detaillist
        {
            get { return _detaillist; }
            set
            {
                _detaillist = value;
                RaisePropertyChanged("detaillist");
            }
        }

        /// <summary>
        /// Held as a percentage, as its description says. Nothing here checks the range, so a value
        /// outside 0 to 100 is stored as given.
        /// </summary>
        private decimal _comboratio;
        /// <summary>
        /// 组合折扣(%)
        /// </summary>		
        public decimal comboratio
        {
            get { return _comboratio; }
            set
            {
                _comboratio = value;
                RaisePropertyChanged("comboratio");
            }
        }

        private int _lowerpriceflag;
        /// <summary>
        /// 是否可以最低价出售
        /// </summary>		
        public int lowerpriceflag
        {
            get { return _lowerpriceflag; }
            set
            {
                _lowerpriceflag = value;
                RaisePropertyChanged("lowerpriceflag");
            }
        }
        private decimal _loweramt;
        /// <summary>
        /// 最低价格
        /// </summary>		
        public decimal loweramt
        {
            get { return _loweramt; }
            set
            {
                _loweramt = value;
                RaisePropertyChanged("loweramt");
            }
        }

        /// <summary>
        /// bycardcount and givecardcount are separate counts that both start at 0, and nothing here
        /// relates one to the other.
        /// </summary>
        private int _bycardcount;
        /// <summary>
        /// 销售添加数量
        /// </summary>		
        public int bycardcount
        {
            get { return _bycardcount; }
            set
            {
                _bycardcount = value;
                RaisePropertyChanged("bycardcount");
            }
        }

        private int _givecardcount;
        /// <summary>
        /// 赠送添加数量
        /// </summary>		
        public int givecardcount
        {
            get { return _givecardcount; }
            set
            {
                _givecardcount = value;
                RaisePropertyChanged("givecardcount");
            }
        }
        /// <summary>
        /// addamtflag selects how addamt is meant, using 0 or 1 as described. The two are set
        /// independently, and nothing here keeps them consistent or rejects other integers.
        /// </summary>
        private int _addamtflag;
        /// <summary>
        /// 添加次卡金额类型 ：0、加收会员金额 1、次卡金额
        /// </summary>		
        public int addamtflag
        {
            get { return _addamtflag; }
            set
            {
                _addamtflag = value;
                RaisePropertyChanged("addamtflag");
            }
        }
        private decimal _addamt;
        /// <summary>
        /// 添加次卡金额
        /// </summary>		
        public decimal addamt
        {
            get { return _addamt; }
            set
            {
                _addamt = value;
                RaisePropertyChanged("addamt");
            }
        }

        /// <summary>
        /// 添加次数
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
                // surplus is derived from addnum and decnum and has no setter, so every change to
                // either input must raise it here for anything watching surplus to see the new
                // remainder.
                RaisePropertyChanged("surplus");
            }
        }

        /// <summary>
        /// 已消费次数
        /// </summary>
        private decimal _decnum;
        /// <summary>
        /// 已消费次数
        /// </summary>
        public decimal decnum
        {
            get { return _decnum; }
            set
            {
                _decnum = value;
                RaisePropertyChanged("decnum");
                // Raised for the same reason as in addnum, since surplus also depends on decnum.
                RaisePropertyChanged("surplus");
            }
        }

        /// <summary>
        /// 剩余次数（绑定属性）
        /// </summary>
        public virtual decimal surplus
        {
            get
            {
                // With nothing added the remainder is 0 whatever decnum holds. For example, addnum
                // 0 and decnum 2 gives 0, not -2.
                if (addnum == 0)
                {
                    return 0;
                }
                else if (decnum == 0)
                {
                    // This branch gives the same result the subtraction below would give. For
                    // example, addnum 10 and decnum 0 gives 10.
                    return addnum;
                }
                else
                {
                    // The difference is not clamped. For example, addnum 10 and decnum 4 gives 6,
                    // while addnum 3 and decnum 5 gives -2.
                    return addnum - decnum;
                }
            }
        }

        /// <summary>
        /// 退款次数
        /// </summary>
        private decimal _refundnum = 1;
        /// <summary>
        /// 退款次数
        /// </summary>
        public decimal refundnum
        {
            // The backing field starts at 1, so a new instance reports one refund count until
            // refundnum is set.
            get { return _refundnum; }
            set
            {
                _refundnum = value;
                RaisePropertyChanged("refundnum");
            }
        }

        /// <summary>
        /// 销售ID（用于退款）
        /// </summary>
        private string _saleid;
        /// <summary>
        /// 销售ID（用于退款）
        /// </summary>
        public string saleid
        {
            get { return _saleid; }
            set
            {
                _saleid = value;
                RaisePropertyChanged("saleid");
            }
        }
		
		/// <summary>
		/// Starts at 1 rather than at the int default of 0.
		/// </summary>
		private int _saleflag=1;
        /// <summary>
        /// 销售次数
        /// </summary>
        public int saleflag
        {
			get { return _saleflag; }
            set
            {
                // Only stores the value, so unlike the other properties a change to saleflag is
                // never passed to RaisePropertyChanged.
                _saleflag = value;
            }
        }


        private bool _sendflag;
        /// <summary>
        /// 是否送次卡
        /// </summary>
        public bool sendflag
        {
            get { return _sendflag; }
            set
            {
                _sendflag = value;
                RaisePropertyChanged("sendflag");
            }
        }

        /// <summary>
        /// 可以折扣
        /// </summary>
        private bool _discountflag;
        /// <summary>
        /// 可以折扣
        /// </summary>
        public bool discountflag
        {
            get { return _discountflag; }
            set
            {
                _discountflag = value;
                RaisePropertyChanged("discountflag");
            }
        }

        /// <summary>
        /// 组合次卡排序号
        /// </summary>
        private int _isort;
        /// <summary>
        /// 组合次卡排序号
        /// </summary>
        public int isort
        {
            get { return _isort; }
            set
            {
                _isort = value;
                RaisePropertyChanged("isort");
            }
        }

    }
}
