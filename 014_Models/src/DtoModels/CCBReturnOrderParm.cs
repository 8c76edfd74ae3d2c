/*
 * Carries refund parameters for the bank. The setters turn amount into twelve zero-padded digits
 * and pad platid with spaces to four characters.
 */
using System;

namespace Models.DtoModels
{
    /// <summary>
    /// 建行退款参数
    /// </summary>
    public class CCBReturnOrderParm
    {
        //01-消费  08-退款
        public string trantp { get; set; }

        private string _amount;
        public string amount
        {
            get
            {
                return _amount;
            }
            set
            {
                if (value.IndexOf('.') < 0)
                {
                    value += ".00";
                }
                // For example, "12" becomes "000000001200", while "12.5" becomes "000000000125".
                _amount = value.Replace(".", "").PadLeft(12, '0');
            }
        }

        //需退款的商户订单号
        public string merord { get; set; }

        private string _platid;
        public string platid
        {
            get { return _platid; }
            set { _platid = value.PadRight(4); }
        }
    }
}
