/*
 * Carries the parameters for a bank QR-code payment. The setters turn values into fixed-width
 * fields: amount becomes twelve zero-padded digits with no decimal point, and lqrpay and platid
 * are padded on the right with spaces.
 */
using System;

namespace Models.DtoModels
{
    /// <summary>
    /// 建设银行二维码参数类
    /// </summary>
    public class CCBPayParmDto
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
            // A null value throws here, because IndexOf is called on it.
            set
            {
                if (value.IndexOf('.') < 0)
                {
                    value += ".00";
                }
                // Pads one decimal digit to two, so "5.5" becomes "5.50" and then "000000000550".
                if (value.Substring(value.IndexOf('.') + 1).Length ==1)
                {
                    value += "0";
                }
                _amount = value.Replace(".", "").PadLeft(12, '0');
            }
        }

        private string _lqrpay;
        public string lqrpay
        {
            get { return _lqrpay; }
            set { _lqrpay = value.PadRight(37); }
        }

        private string _platid;
        public string platid
        {
            get { return _platid; }
            set { _platid = value.PadRight(4); }
        }

        public string merord { get; set; }
    }
}
