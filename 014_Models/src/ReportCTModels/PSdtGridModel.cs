/*
 * Holds one member card activity row for a grid, with card number, name, payment method, amount
 * and a numeric type. The type's display text is not stored; showtypename's getter computes it
 * from the type code, so the type field drives that column. Setters store values and raise a
 * notification named after the property.
 */
using System;

namespace Models.ReportCTModels
{
    [Serializable]
    public class PSdtGridModel : NotificationObject
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        private string _code;
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string code
        {
            get { return _code; }
            set { _code = value; RaisePropertyChanged("code"); }
        }
        /// <summary>
        /// 会员姓名
        /// </summary>
        private string _name;
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("name"); }
        }
        /// <summary>
        /// 支付方式
        /// </summary>
        private string _payname;
        /// <summary>
        /// 支付方式
        /// </summary>
        public string payname
        {
            get { return _payname; }
            set { _payname = value; RaisePropertyChanged("payname"); }
        }
        /// <summary>
        /// 充值金额
        /// </summary>
        private decimal _rramt;
        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal rramt
        {
            get { return _rramt; }
            set { _rramt = value; RaisePropertyChanged("rramt"); }
        }
        /// <summary>
        /// 类型
        /// </summary>
        private int _type;
        /// <summary>
        /// 类型
        /// </summary>
        public int type
        {
            get { return _type; }
            set { _type = value; RaisePropertyChanged("type"); }
        }
        /// <summary>
        /// 充值类型
        /// </summary>
        private string _showtypename = "";

        /// <summary>
        /// 充值类型
        /// </summary>
        public string showtypename
        {
            get
            {
                // Maps the type code to a fixed label. Codes 0 through 5 each have their own text,
                // so type 2 yields the third label and type 3 the fourth. Any other code, such as
                // -1 or 6, gives an empty string.
                switch (_type)
                {
                    case 0:
                        return "充金额";
                    case 1:
                        return "充积分";
                    case 2:
                        return "充次数";
                    case 3:
                        return "消费";
                    case 4:
                        return "返点";
                    case 5:
                        return "预付款";
                    default:
                        return "";
                }
            }
            // Assigning showtypename does not change what the getter returns. It only stores the
            // value and raises a notification, which makes bindings read the label derived from
            // type again.
            set { _showtypename = value; RaisePropertyChanged("showtypename"); }
        }
    }
}
