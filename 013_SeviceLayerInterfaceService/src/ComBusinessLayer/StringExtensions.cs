using System.Text;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 小票排版：按显示宽度（汉字等全角字符占2，半角占1）截取并补齐字符串
    /// </summary>
    public static class StringExtensions
    {
        private static int CharWidth(char c)
        {
            return c > 0xFF ? 2 : 1;
        }

        /// <summary>
        /// 按宽度截取（超出的全角字符整个舍去），返回截取结果及其宽度
        /// </summary>
        private static string Cut(string s, int width, out int usedWidth)
        {
            StringBuilder sb = new StringBuilder();
            usedWidth = 0;
            foreach (char c in s ?? "")
            {
                int w = CharWidth(c);
                if (usedWidth + w > width)
                {
                    break;
                }
                sb.Append(c);
                usedWidth += w;
            }
            return sb.ToString();
        }

        private static string Pad(string pad, int count)
        {
            if (count <= 0 || string.IsNullOrEmpty(pad))
            {
                return "";
            }
            StringBuilder sb = new StringBuilder();
            while (sb.Length < count)
            {
                sb.Append(pad);
            }
            return sb.ToString(0, count);
        }

        /// <summary>
        /// 右对齐：不足宽度时在左边补 pad（如金额列、补零）
        /// </summary>
        public static string SubStringByCharLeft(this string s, int width, string pad = " ")
        {
            int used;
            string text = Cut(s, width, out used);
            return Pad(pad, width - used) + text;
        }

        /// <summary>
        /// 左对齐：不足宽度时在右边补 pad
        /// </summary>
        public static string SubStringByCharRight(this string s, int width, string pad = " ")
        {
            int used;
            string text = Cut(s, width, out used);
            return text + Pad(pad, width - used);
        }

        /// <summary>
        /// 居中：两边补 pad；补齐数为奇数时 mode=1 多出的一个补在左边，否则补在右边
        /// </summary>
        public static string SubStringByCharCenter(this string s, int width, string pad = " ", int mode = 0)
        {
            int used;
            string text = Cut(s, width, out used);
            int total = width - used;
            int left = mode == 1 ? total - total / 2 : total / 2;
            return Pad(pad, left) + text + Pad(pad, total - left);
        }
    }
}
