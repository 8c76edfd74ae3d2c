using System.Security.Cryptography;
using System.Text;

namespace SeviceLayer.InterfaceService
{
    /// <summary>
    /// 加密帮助类
    /// </summary>
    public class EncryptionUtils
    {
        /// <summary>
        /// md5加密（UTF-8），返回32位大写十六进制
        /// </summary>
        public static string Md5(string input)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(input ?? ""));
                StringBuilder builder = new StringBuilder();
                for (int i = 0; i < hash.Length; i++)
                {
                    builder.Append(hash[i].ToString("X2"));
                }
                return builder.ToString();
            }
        }

        /// <summary>
        /// 带密钥的md5：对 内容+密钥 取md5
        /// </summary>
        public static string MD5Encrypt(string text, string key)
        {
            return Md5(text + key);
        }
    }
}
