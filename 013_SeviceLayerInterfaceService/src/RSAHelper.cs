using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using System;
using System.Text;

namespace SeviceLayer.InterfaceService
{
    /// <summary>
    /// RSA帮助类（Java 格式的 Base64 密钥）
    /// </summary>
    public class RSAHelper
    {
        /// <summary>
        /// 公钥加密：publicKey 为 Base64 的 X.509 公钥，PKCS#1 v1.5 填充，返回 Base64 密文
        /// </summary>
        public string Encrypt(string plain, string publicKey)
        {
            AsymmetricKeyParameter key = PublicKeyFactory.CreateKey(Convert.FromBase64String(publicKey));
            IAsymmetricBlockCipher cipher = new Pkcs1Encoding(new RsaEngine());
            cipher.Init(true, key);
            byte[] data = Encoding.UTF8.GetBytes(plain);
            byte[] result = cipher.ProcessBlock(data, 0, data.Length);
            return Convert.ToBase64String(result);
        }

        /// <summary>
        /// Java 的 PKCS#8 私钥（Base64）转为 .NET 的 XML 私钥
        /// </summary>
        public static string RSAPrivateKeyJava2DotNet(string privateKey)
        {
            RsaPrivateCrtKeyParameters key = (RsaPrivateCrtKeyParameters)PrivateKeyFactory.CreateKey(Convert.FromBase64String(privateKey));
            return string.Format("<RSAKeyValue><Modulus>{0}</Modulus><Exponent>{1}</Exponent><P>{2}</P><Q>{3}</Q><DP>{4}</DP><DQ>{5}</DQ><InverseQ>{6}</InverseQ><D>{7}</D></RSAKeyValue>",
                Convert.ToBase64String(key.Modulus.ToByteArrayUnsigned()),
                Convert.ToBase64String(key.PublicExponent.ToByteArrayUnsigned()),
                Convert.ToBase64String(key.P.ToByteArrayUnsigned()),
                Convert.ToBase64String(key.Q.ToByteArrayUnsigned()),
                Convert.ToBase64String(key.DP.ToByteArrayUnsigned()),
                Convert.ToBase64String(key.DQ.ToByteArrayUnsigned()),
                Convert.ToBase64String(key.QInv.ToByteArrayUnsigned()),
                Convert.ToBase64String(key.Exponent.ToByteArrayUnsigned()));
        }
    }
}
