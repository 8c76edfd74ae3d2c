/*
 * Holds one bank row: scoping ids, bank id, business code, name, account details, last payment
 * amount, a type code, remark, sort key, status and audit stamps. Unlike the advert models, no
 * field has an initializer and no property is virtual. A new instance therefore holds null
 * strings, zero numbers and default(DateTime) until each property is assigned. Every setter stores
 * its value and then calls RaisePropertyChanged with the property name, accepting any value.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// 银行模型
    /// </summary>
    [Serializable]
    public class t_bi_bank_Model : NotificationObject
    {
        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public t_bi_bank_Model() { }
        #endregion

        #region [ 属性 ]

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
        /// bankid starts as null, not empty, so callers must test for null before calling string
        /// members on a fresh instance.
        /// </summary>
        private string _bankid;
        /// <summary>
        /// 银行编号
        /// </summary>
        public string bankid
        {
            get { return _bankid; }
            set
            {
                _bankid = value;
                this.RaisePropertyChanged("bankid");
            }
        }

        private string _code;
        /// <summary>
        /// 业务代码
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
        /// 收银口名称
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

        private string _bankaccount;
        /// <summary>
        /// 银行账号
        /// </summary>
        public string bankaccount
        {
            get { return _bankaccount; }
            set
            {
                // The account is held as a string, so leading zeros and long digit runs are kept
                // as entered, with no format check.
                _bankaccount = value;
                this.RaisePropertyChanged("bankaccount");
            }
        }

        private string _bankname;
        /// <summary>
        /// 银行账户
        /// </summary>
        public string bankname
        {
            get { return _bankname; }
            set
            {
                _bankname = value;
                this.RaisePropertyChanged("bankname");
            }
        }

        /// <summary>
        /// decimal keeps amounts exact in base ten, so 0.1 plus 0.2 stays 0.3; no sign or range
        /// check applies, so a negative amount is stored too.
        /// </summary>
        private decimal _amt;
        /// <summary>
        /// 上次交款金额
        /// </summary>
        public decimal amt
        {
            get { return _amt; }
            set
            {
                _amt = value;
                this.RaisePropertyChanged("amt");
            }
        }

        /// <summary>
        /// Starts at 0, the first code in the list above, so an unset row reads as that type rather
        /// than as none.
        /// </summary>
        private int _banktype;
        /// <summary>
        /// 银行类型：0-微信；1-支付宝；2-现金1;3-现金2;4-打印.
        /// </summary>
        public int banktype
        {
            get { return _banktype; }
            set
            {
                _banktype = value;
                this.RaisePropertyChanged("banktype");
            }
        }

        private string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string remark
        {
            get { return _remark; }
            set
            {
                _remark = value;
                this.RaisePropertyChanged("remark");
            }
        }

        /// <summary>
        /// Starts at 0 for every new row, and nothing here keeps values unique, so two rows can
        /// share the same position.
        /// </summary>
        private int _isort;
        /// <summary>
        /// 排序
        /// </summary>
        public int isort
        {
            get { return _isort; }
            set
            {
                _isort = value;
                this.RaisePropertyChanged("isort");
            }
        }

        /// <summary>
        /// Starts at 0, not 1 as in the advert models, so a new bank object carries the first
        /// listed code until status is set.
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

        /// <summary>
        /// With no initializer, createtime starts at default(DateTime), equal to DateTime.MinValue,
        /// which is how an unset stamp can be recognised.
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
