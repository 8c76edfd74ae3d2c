using System.Text;

namespace SOLTEZA
{
    /// <summary>
    /// 数据转换
    /// </summary>
    public static class ScaleConverter
    {
        /// <summary>
        /// byte数组转十六进制字符串（大写，无分隔）
        /// </summary>
        public static string ByteArr2HexStr(byte[] bArr)
        {
            var sb = new StringBuilder(bArr.Length * 2);
            foreach (byte b in bArr)
            {
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }
    }
}
