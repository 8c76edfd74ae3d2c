using System.Text.RegularExpressions;

namespace SeviceLayer.InterfaceService
{
    public static class RegexHelper
    {
        /// <summary>
        /// 是否是小数
        /// </summary>
        /// <param name="input"></param>
        /// <param name="number">小数点后几位</param>
        /// <returns></returns>
        public static bool IsDecimal(string input, int number)
        {
            // Both parts are optional, so "", "." and "5." match, while leading zeros such as
            // "012" and any sign do not. With number 2, "1.234" fails.
            Regex reg = new Regex(@"^(0|[1-9][0-9]*)?(\.[0-9]{0," + number + "})?$");
            return reg.IsMatch(input);
        }

        /// <summary>
        /// 检测字符串的长度，为空返回True,在指定范围内返回True,否则返回False
        /// </summary>
        /// <param name="input"></param>
        /// <param name="minLen"></param>
        /// <param name="maxLen"></param>
        /// <returns></returns>
        public static bool CheckString(string input, int minLen, int maxLen)
        {
            // Null, empty or whitespace input passes before any length test, so a required field
            // needs its own check.
            if (string.IsNullOrWhiteSpace(input))
                return true;
            int num = input.Length;
            if (num < minLen || num > maxLen)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 含有汉字
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool CheckContainCn(string input)
        {
            string RegexText ="";
            return IsMatch(input, RegexText);
        }

        /// <summary>
        /// 字母数字
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool CheckAlphanumeric(string input)
        {
            string RegexText = "";
            return IsMatch(input, RegexText);
        }
        /// <summary>
        /// 正则表达式匹配是否成功
        /// </summary>
        /// <param name="input"></param>
        /// <param name="regText"></param>
        /// <returns></returns>
        public static bool IsMatch(string input, string regText)
        {
            var reg = new Regex(regText);
            // A null input makes Regex.IsMatch throw ArgumentNullException.
            return reg.IsMatch(input);
        }
        /// <summary>
        /// 是否是小数
        /// </summary>
        /// <param name="input"></param>
        /// <param name="digits">小数点后几位，默认为2位</param>
        /// <returns></returns>
        public static bool CheckDecimal(string input, string digits = "2")
        {
            // Unlike IsDecimal, the integer part is required and at least one digit must follow a
            // point: "0.5" matches, ".5" and "3." do not. digits goes into the pattern verbatim,
            // so it must be a positive integer string. Here \d also accepts non-ASCII Unicode
            // digits.
            string RegexText = @"^(0|[1-9][0-9]*)(\.\d{1," + digits + "})?$";
            return IsMatch(input, RegexText);
        }

        /// <summary>
        /// 是否是整数
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool CheckInteger(string input)
        {
            string RegexText = "";
            return IsMatch(input, RegexText);
        }

        /// <summary>
        /// 小数，包含负数
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool CheckDecimalContainNegative(string input)
        {
            string RegexText = "";
            return IsMatch(input, RegexText);
        }


    }
}
