using System;
using System.Security.Cryptography;
using System.Text;
using global::Org.BouncyCastle.Asn1.GM;
using global::Org.BouncyCastle.Crypto;
using global::Org.BouncyCastle.Crypto.Digests;
using global::Org.BouncyCastle.Crypto.Generators;
using global::Org.BouncyCastle.Crypto.Parameters;
using global::Org.BouncyCastle.Crypto.Signers;
using global::Org.BouncyCastle.Asn1;
using global::Org.BouncyCastle.Pkcs;
using global::Org.BouncyCastle.Security;
using global::Org.BouncyCastle.Utilities.Encoders;
using global::Org.BouncyCastle.X509;
using global::SeviceLayer.InterfaceService;
using Xunit;

namespace Enterprise.Tests.SeviceLayer
{
    public class CryptoTests
    {
        [Fact]
        public void RsaAndMd5_MatchTheFrameworkAndJavaKeys()
        {
            var gen = new RsaKeyPairGenerator();
            gen.Init(new KeyGenerationParameters(new SecureRandom(), 1024));
            AsymmetricCipherKeyPair pair = gen.GenerateKeyPair();
            string javaPublic = Convert.ToBase64String(SubjectPublicKeyInfoFactory.CreateSubjectPublicKeyInfo(pair.Public).GetEncoded());
            string javaPrivate = Convert.ToBase64String(PrivateKeyInfoFactory.CreatePrivateKeyInfo(pair.Private).GetEncoded());

            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(RSAHelper.RSAPrivateKeyJava2DotNet(javaPrivate));
                string encrypted = new RSAHelper().Encrypt("ErpPassword123", javaPublic);
                Assert.Equal("ErpPassword123", Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(encrypted), false)));
            }

            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", EncryptionUtils.Md5("abc").ToUpper());
        }
    }
}
