using System;
using System.Text;

namespace SeviceLayer.InterfaceService
{
    /// <summary>
    /// 金额转中文读法（语音播报用），如 12.34 → 十二元三角四分，0.05 → 五分
    /// </summary>
    public class NumberConvertHelper
    {
        private const string Digits = "零一二三四五六七八九";
        private static readonly string[] Units = { "", "十", "百", "千" };
        private readonly decimal number;

        public NumberConvertHelper(decimal number)
        {
            this.number = number;
        }

        public override string ToString()
        {
            decimal value = Math.Round(number, 2, MidpointRounding.AwayFromZero);
            if (value < 0 || value >= 1000000000000m)
            {
                return "金额超出范围";
            }
            long yuan = (long)Math.Truncate(value);
            int cents = (int)((value - yuan) * 100);
            int jiao = cents / 10;
            int fen = cents % 10;
            StringBuilder sb = new StringBuilder();
            if (yuan > 0)
            {
                sb.Append(IntToChinese(yuan)).Append("元");
                if (jiao == 0 && fen > 0)
                {
                    sb.Append("零");
                }
            }
            if (jiao > 0)
            {
                sb.Append(Digits[jiao]).Append("角");
            }
            if (fen > 0)
            {
                sb.Append(Digits[fen]).Append("分");
            }
            if (sb.Length == 0)
            {
                sb.Append("零元");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 整数转中文：每四位一节（万、亿），中间的零读一次，10~19 读作"十几"
        /// </summary>
        private static string IntToChinese(long n)
        {
            string digits = n.ToString();
            int len = digits.Length;
            StringBuilder sb = new StringBuilder();
            bool zero = false;
            for (int i = 0; i < len; i++)
            {
                int d = digits[i] - '0';
                int pos = len - 1 - i;
                if (d == 0)
                {
                    zero = true;
                }
                else
                {
                    if (zero && sb.Length > 0)
                    {
                        sb.Append('零');
                    }
                    zero = false;
                    sb.Append(Digits[d]).Append(Units[pos % 4]);
                }
                if (pos % 4 == 0 && pos > 0)
                {
                    string group = digits.Substring(Math.Max(0, i - 3), i - Math.Max(0, i - 3) + 1);
                    if (group.Trim('0').Length > 0)
                    {
                        sb.Append(pos == 8 ? "亿" : "万");
                        zero = false;
                    }
                }
            }
            string result = sb.ToString();
            if (result.StartsWith("一十"))
            {
                result = result.Substring(1);
            }
            return result;
        }
    }
}
