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
        public void Sm2Sign_VerifiesWithThePublicKey_AndSm3AndSm4Work()
        {
            var curve = GMNamedCurves.GetByName("sm2p256v1");
            var domain = new ECDomainParameters(curve.Curve, curve.G, curve.N);
            var d = new Org.BouncyCastle.Math.BigInteger("3945208F7B2144B13F36E38AC6D39F95889393692860B51A42FB81EF4DF7C5B8", 16);
            string text = "appid=1&secret=2&sign=3&timestamp=4";

            string sign = EasyGmUtils.SingOrderGenerateSmSign(text, d.ToString(16));
            Assert.Equal(128, sign.Length);
            byte[] raw = Hex.Decode(sign);
            var der = new DerSequence(new DerInteger(new Org.BouncyCastle.Math.BigInteger(1, raw, 0, 32)), new DerInteger(new Org.BouncyCastle.Math.BigInteger(1, raw, 32, 32))).GetEncoded();
            var verifier = new SM2Signer(new SM3Digest());
            verifier.Init(false, new ECPublicKeyParameters(domain.G.Multiply(d).Normalize(), domain));
            byte[] msg = Encoding.UTF8.GetBytes(text);
            verifier.BlockUpdate(msg, 0, msg.Length);
            Assert.True(verifier.VerifySignature(der));

            // SM3("abc") from GB/T 32905
            Assert.Equal(Convert.ToBase64String(Hex.Decode("66c7f0f462eeedd9d1f2d46bdc10e4e24167c4875cf2f7a2297da02b8f4ba8e0")), EasyGmUtils.Sm3AndBase64Encode("abc"));

            string key = "1234567890abcdef";
            var cipher = CipherUtilities.GetCipher("SM4/ECB/PKCS7Padding");
            cipher.Init(true, new KeyParameter(Encoding.UTF8.GetBytes(key)));
            string encrypted = Convert.ToBase64String(cipher.DoFinal(Encoding.UTF8.GetBytes("{\"signKey\":\"签名密钥\"}")));
            Assert.Equal("{\"signKey\":\"签名密钥\"}", EasyGmUtils.SM4Decrypt(encrypted, key));
        }

        [Fact]
        public void Sm4Decrypt_WithWrongKey_ReturnsErrorTextInsteadOfThrowing()
        {
            string result = EasyGmUtils.SM4Decrypt("AAAAAAAAAAAAAAAAAAAAAA==", "short");
            Assert.NotNull(result);
            Assert.NotEqual("", result);
        }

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
