/*
 * Describes one row of a stored-value member report: card and member identifiers, store, operation
 * type, bill, deposited, bonus, spent and available amounts, time, operator, memo, payment method
 * and salesperson. Every setter stores the value and then raises PropertyChanged with the
 * property's name, so a bound grid refreshes that column. No setter compares the old and new
 * values, so even an unchanged assignment notifies listeners.
 */
using System;

namespace Models.ReportCTModels
{
     /// <summary>
    /// 会员信息
    /// </summary>
    [Serializable]
    public class CTdtGridModel : NotificationObject
    {
        private string _vipno;
        /// <summary>
        /// 卡号
        /// </summary>
        public string vipno
        {
            get { return _vipno; }
            set
            {
                // The field is written before the notification, so handlers that read vipno see
                // the new value.
                _vipno = value;
                // The string must match the property name exactly. A renamed property with a stale
                // string would leave bound views showing the old value.
                this.RaisePropertyChanged("vipno");
            }
        }

        private string _vipid;
        /// <summary>
        /// 会员编号
        /// </summary>
        public string vipid
        {
            get { return _vipid; }
            set
            {
                _vipid = value;
                this.RaisePropertyChanged("vipid");
            }
        }

        /// <summary>
        /// sid is an int and reads 0 until it is set, while the string fields read null.
        /// </summary>
        private int _sid ;
        /// <summary>
        /// 门店编码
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

        private string _vipname;
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string vipname
        {
            get { return _vipname; }
            set
            {
                _vipname = value;
                this.RaisePropertyChanged("vipname");
            }
        }

        private string _name;
        /// <summary>
        /// 门店名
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
        /// opertype is a plain int; this class defines no mapping from its values to operations.
        /// </summary>
        private int _opertype ;
        /// <summary>
        /// 操作类型
        /// </summary>
        public int opertype
        {
            get { return _opertype; }
            set
            {
                _opertype = value;
                this.RaisePropertyChanged("opertype");
            }
        }

        private string _billno;
        /// <summary>
        /// 单据编号
        /// </summary>
        public string billno
        {
            get { return _billno; }
            set
            {
                _billno = value;
                this.RaisePropertyChanged("billno");
            }
        }


        /// <summary>
        /// The decimal amounts default to 0.
        /// </summary>
        private decimal _addmoney;
        /// <summary>
        /// 储值金额
        /// </summary>
        public decimal addmoney
        {
            get { return _addmoney; }
            set
            {
                _addmoney = value;
                 // Since RaisePropertyChanged is not virtual, calling it through base here behaves
                 // the same as calling it through this in the other setters.
                 base.RaisePropertyChanged("addmoney");
            }
        }

        private decimal _givemoney ;
        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal givemoney
        {
            get { return _givemoney; }
            set
            {
                _givemoney = value;
                this.RaisePropertyChanged("givemoney");
            }
        }

        private decimal _decmoney ;
        /// <summary>
        ///消费金额
        /// </summary>
        public decimal decmoney
        {
            get { return _decmoney; }
            set
            {
                _decmoney = value;
                this.RaisePropertyChanged("decmoney");
            }
        }

        /// <summary>
        /// endmoney is stored as given. Nothing here derives it from addmoney, givemoney or
        /// decmoney, so the four amounts stay consistent only if the caller sets them so.
        /// </summary>
        private decimal _endmoney;
        /// <summary>
        /// 可用金额
        /// </summary>
        public decimal endmoney
        {
            get { return _endmoney; }
            set
            {
                _endmoney = value;
                this.RaisePropertyChanged("endmoney");
            }
        }

        /// <summary>
        /// createtime reads DateTime.MinValue until it is assigned.
        /// </summary>
        private DateTime _createtime;
        /// <summary>
        /// 操作时间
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


        private string _opername;
        /// <summary>
        /// 操作人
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

        private string _memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            get { return _memo; }
            set
            {
                _memo = value;
                this.RaisePropertyChanged("memo");
            }
        }

        /// <summary>
        /// payid and payname are independent strings. Setting one does not update the other.
        /// </summary>
        private string _payid ;
        /// <summary>
        /// 支付方式
        /// </summary>
        public string payid
        {
            get { return _payid; }
            set
            {
                _payid = value;
                this.RaisePropertyChanged("payid");
            }
        }

        private string _payname;
        /// <summary>
        /// 支付方式名称
        /// </summary>
        public string payname
        {
            get { return _payname; }
            set
            {
                _payname = value;
                this.RaisePropertyChanged("payname");
            }
        }

        private string _salename;
        /// <summary>
        /// 销售员
        /// </summary>
        public string salename
        {
            get { return _salename; }
            set
            {
                _salename = value;
                this.RaisePropertyChanged("salename");
            }
        }
    }
}
