/*
 * Holds one per-payment-method line of a shift handover as a bindable object. It carries flow
 * identifiers, the payment method, sale, payable and paid amounts, the transaction type and the
 * handover state. Setters store into backing fields and call RaisePropertyChanged with the
 * property's name. Two getters derive their result instead of returning their field: payableamt is
 * computed from saleamt and handoverflag, and itypedesc maps the numeric itype to a fixed label.
 * The itype setter also raises itypedesc, so a bound label follows the type.
 */
using System;
using System.Xml.Serialization;
namespace Models.DBModels
{
    /// <summary>
    /// 继承自INotifyPropertyChanged接口，作用于页面交互，
    /// 当数据源的属性的值产生变化时，通知客户端
    /// </summary>
    [Serializable]
    public class t_sale_jkd_detail_Model : NotificationObject
    {
        #region Model
        private int _id;
        private int _sid;
        private int _spid;
        private string _flowid;
        private string _flowno;
        private string _paywayid;
        private string _payway;
        private decimal _saleamt;
        private decimal _payableamt;
        private decimal _payamt;
        private int _itype;
        private string _remark;
        private int _handoverflag;
        /// <summary>
        /// Starts at 1, so new detail lines report "update" under the 0/1 convention on
        /// appupdateflag until cleared.
        /// </summary>
        private int _appupdateflag = 1;
        private string _itypedesc;
        /// <summary>
        /// Starts as an empty string rather than null, so payamttext can be shown directly on a new
        /// line.
        /// </summary>
        private string _payamttext = "";
        private decimal _giveamt;
        private decimal _salecnt;
        public int id
        {
            set { _id = value; RaisePropertyChanged("id"); }
            get { return _id; }
        }
        /// <summary>
        /// 门店ID
        /// </summary>
        public int sid
        {
            set { _sid = value; RaisePropertyChanged("sid"); }
            get { return _sid; }
        }
        /// <summary>
        /// 商户ID
        /// </summary>
        public int spid
        {
            set { _spid = value; RaisePropertyChanged("spid"); }
            get { return _spid; }
        }
        /// <summary>
        /// 交易流水ID
        /// </summary>
        public string flowid
        {
            set { _flowid = value; RaisePropertyChanged("flowid"); }
            get { return _flowid; }
        }
        /// <summary>
        /// 交易流水单号
        /// </summary>
        public string flowno
        {
            set { _flowno = value; RaisePropertyChanged("flowno"); }
            get { return _flowno; }
        }
        /// <summary>
        /// 付款方式ID
        /// </summary>
        public string paywayid
        {
            set { _paywayid = value; RaisePropertyChanged("paywayid"); }
            get { return _paywayid; }
        }
        /// <summary>
        /// 付款方式
        /// </summary>
        public string payway
        {
            set { _payway = value; RaisePropertyChanged("payway"); }
            get { return _payway; }
        }
        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal saleamt
        {
            set { _saleamt = value; RaisePropertyChanged("saleamt"); }
            get { return _saleamt; }
        }
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal payableamt
        {
            set { _payableamt = value; RaisePropertyChanged("payableamt"); }
            // The result depends only on handoverflag and saleamt, not on the value passed to the
            // setter: with saleamt 80.00 and handoverflag 1 it returns 80.00, and with
            // handoverflag 0 or 2 it returns 0.
            get { if (handoverflag == 1) { return _saleamt; } else { return decimal.Zero; } }
        }
        /// <summary>
        /// 交易入账金额
        /// </summary>
        public decimal payamt
        {
            set { _payamt = value; RaisePropertyChanged("payamt"); }
            get { return _payamt; }
        }
        /// <summary>
        /// 类型 1 消费 2 退货
        /// </summary>
        public int itype
        {
            // Also raises itypedesc, because that label is computed from _itype and has no
            // independent value.
            set { _itype = value; RaisePropertyChanged("itype"); RaisePropertyChanged("itypedesc"); }
            get { return _itype; }
        }
        /// <summary>
        /// 备注信息
        /// </summary>
        public string remark
        {
            set { _remark = value; RaisePropertyChanged("remark"); }
            get { return _remark; }
        }
        /// <summary>
        /// 交接班标志 0 尚未交接 1 已完成交接 2 此次交接记录
        /// </summary>
        public int handoverflag
        {
            // Of the three documented states, only 1 makes payableamt return the sale amount; 0
            // and 2 both make it return zero.
            set { _handoverflag = value; RaisePropertyChanged("handoverflag"); }
            get { return _handoverflag; }
        }
        /// <summary>
        /// 是否更新 0 否 1 是
        /// </summary>
        public virtual int appupdateflag
        {
            set { _appupdateflag = value; RaisePropertyChanged("appupdateflag"); }
            get { return _appupdateflag; }
        }
        /// <summary>
        /// 交易类型文本
        /// </summary>
        public string itypedesc
        {
            get
            {
                // Codes 1 to 11 each map to a fixed label (for example 2 gives "退货"); any other
                // value, including the default 0 of a new instance, gives an empty string.
                switch (_itype)
                {
                    case 1:
                        return "消费";
                    case 2:
                        return "退货";
                    case 3:
                        return "预收订金";
                    case 4:
                        return "收回订金";
                    case 5:
                        return "充值";
                    case 6:
                        return "销账";
                    case 7:
                        return "在线续费";
                    case 8:
                        return "退保证金";
                    case 9:
                        return "付押金";
                    case 10:
                        return "收押金";
                    case 11:
                        return "退订金";
                    default:
                        return "";
                }

            }
            // The assigned text is stored and notified, but the getter reads only _itype, so the
            // displayed label can only be changed through itype.
            set { _itypedesc = value; RaisePropertyChanged("itypedesc"); }
        }
        /// <summary>
        /// 付款类型
        /// </summary>
        public string payamttext
        {
            set { _payamttext = value; RaisePropertyChanged("payamttext"); }
            get { return _payamttext; }
        }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal giveamt
        {
            set { _giveamt = value; RaisePropertyChanged("giveamt"); }
            get { return _giveamt; }
        }
        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal salecnt
        {
            set { _salecnt = value; RaisePropertyChanged("salecnt"); }
            get { return _salecnt; }
        }
        #endregion Model

    }
} 
