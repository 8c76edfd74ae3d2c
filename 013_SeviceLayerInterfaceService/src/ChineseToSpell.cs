using System.Text;

namespace SeviceLayer.InterfaceService
{
    /// <summary>
    /// 汉字转拼音首字母（按 GB2312 一级汉字区位码划分），非汉字原样保留
    /// </summary>
    public class ChineseToSpell
    {
        /// <summary>
        /// 电子秤导出的输出文件名
        /// </summary>
        public static string sActExportElecOutputName { get; set; }

        //各声母首个汉字的 GB2312 区位码（两字节合成值）
        private static readonly int[] areaCode = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52698, 52698, 52980, 53689, 54481, 55290 };
        private static readonly string letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        public static string Convert(string chinese)
        {
            if (string.IsNullOrEmpty(chinese))
            {
                return "";
            }
            Encoding gb2312 = Encoding.GetEncoding("GB2312");
            StringBuilder sb = new StringBuilder();
            foreach (char c in chinese)
            {
                if (c < 128)
                {
                    sb.Append(c);
                    continue;
                }
                byte[] bytes = gb2312.GetBytes(c.ToString());
                if (bytes.Length < 2)
                {
                    continue;
                }
                int code = bytes[0] * 256 + bytes[1];
                for (int i = 0; i < 26; i++)
                {
                    if (code >= areaCode[i] && code < areaCode[i + 1] && areaCode[i] != areaCode[i + 1])
                    {
                        sb.Append(letters[i]);
                        break;
                    }
                }
            }
            return sb.ToString();
        }
    }
}
