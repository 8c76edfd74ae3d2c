/*
 * Provides SM2 signing, SM4 decryption and SM3 hashing on top of BouncyCastle. Signing parses a
 * hex private scalar and binds it to domain parameters built once from a named curve. It then
 * signs the UTF-8 bytes with SM3 as the digest and converts the DER signature into a fixed 64-byte
 * r-then-s block, returned as hex. Decryption and hashing touch no shared state.
 */
using System;
using System.Text;
using System.IO;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Asn1.GM;
using Org.BouncyCastle.Crypto.Signers;
using Org.BouncyCastle.Crypto.Digests;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Utilities;
using Org.BouncyCastle.Utilities.Encoders;
using Org.BouncyCastle.Asn1;
using log4net;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Crypto;
 

namespace SeviceLayer.InterfaceService
{
    public class EasyGmUtils
    {

        private static X9ECParameters ecParams = GMNamedCurves.GetByName("UNREADABLE_CURVE_NAME");

        /// <summary>
        /// Built once at type initialisation from the curve, generator and order, and reused by
        /// every private key that getPrivatekeyFromD creates.
        /// </summary>
        private static ECDomainParameters ecDomainParameters = new ECDomainParameters(ecParams.Curve, ecParams.G, ecParams.N);

        public const string SM2_KEY_TITLE = "3059301306072a8648ce3d020106082a811ccf5501822d03420004";

        public const string USER_ID = "1234567812345678";

        public static string SingOrderGenerateSmSign(string str, String privateKey)
        {

            // The key string is read as base 16; a string with non-hex characters throws here, and
            // nothing in this method catches it.
            AsymmetricKeyParameter privateK = getPrivatekeyFromD(new Org.BouncyCastle.Math.BigInteger(privateKey, 16));

            byte[] plainText = Encoding.UTF8.GetBytes(str);

            SM2Signer sm2Signer = new SM2Signer(new SM3Digest());

            // Wrapping the key in ParametersWithRandom supplies the random source the signer needs
            // for its per-signature nonce, so signing the same text twice gives different
            // signatures.
            ICipherParameters pubKeyParameters = new ParametersWithRandom(privateK);

            sm2Signer.Init(true, pubKeyParameters);

            sm2Signer.BlockUpdate(plainText, 0, plainText.Length);

            // GenerateSignature returns a DER sequence of r and s; the transform turns it into 64
            // raw bytes, so the hex result is always 128 characters.
            return Hex.ToHexString(SM2SignTransform(sm2Signer.GenerateSignature()));

        }
        /// <summary>
        /// SM4对称加密算法使用ECB模式、PKCS7Padding填充
        /// </summary>
        /// <param name="base64Content">要解密的字符串</param>
        /// <param name="key">解密的密钥</param>
        /// <returns></returns>
        public static string SM4Decrypt(string base64Content, string key)
        {
            try
            {
                var keyBytes = Encoding.UTF8.GetBytes(key);
                var encryptBytes = Convert.FromBase64String(base64Content);
                //获取SM4的ECB模式、PKCS7Padding填充解密引擎
                var cipher = CipherUtilities.GetCipher("UNREADABLE_CIPHER_NAME");
                var param = new KeyParameter(keyBytes);
                cipher.Init(false, param);
                // GetOutputSize gives an upper bound that still counts the padding; outLen tracks
                // the bytes actually written once DoFinal strips it, and only those are decoded.
                var resultBytes = new byte[cipher.GetOutputSize(encryptBytes.Length)];
                var outLen = cipher.ProcessBytes(encryptBytes, 0, encryptBytes.Length, resultBytes, 0);
                outLen += cipher.DoFinal(resultBytes, outLen);
                return Encoding.UTF8.GetString(resultBytes, 0, outLen);
            }
            catch (Exception ex)
            {
                // Failures such as invalid Base64, a key whose UTF-8 form has the wrong length for
                // SM4, or bad padding come back as this prefixed message instead of an exception.
                // Callers must inspect the text to tell a failure from plaintext.
                return "UNREADABLE_ERROR_PREFIX" + ex.Message;
            }
        }
        /// <summary>
        /// 使用 SM3 进行消息摘要操作
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string Sm3AndBase64Encode(string input)
        {
            byte[] md = Encoding.UTF8.GetBytes(input); ;
            SM3Digest digest = new SM3Digest();
            // SM3 produces 32 bytes, which Base64 encodes to 44 characters.
            byte[] hash = new byte[digest.GetDigestSize()];
            digest.BlockUpdate(md, 0, md.Length);
            digest.DoFinal(hash, 0);
            return Convert.ToBase64String(hash);
        }

        /// <summary>
        /// 去除BigInterger返回值中多余的首位0
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        private static Byte[] RemoveLeadingZeroByte(Org.BouncyCastle.Math.BigInteger b)
        {
            // ToByteArray gives signed big-endian bytes, so a 32-byte value whose top bit is set
            // gains a leading zero and comes out as 33 bytes.
            Byte[] array = b.ToByteArray();
            if (array.Length == 32)
            {
                return array;
            }

            if (array.Length == 33 && array[0] == 0)
            {
                return Arrays.CopyOfRange(array, 1, 33);
            }

            // A smaller value is right-aligned after leading zeros; a 31-byte array is copied to
            // offset 1 of the 32-byte buffer.
            if (array.Length < 32)
            {
                Byte[] tmp = new Byte[32];
                Arrays.Fill(tmp, (Byte)0);
                Buffer.BlockCopy(array, 0, tmp, 32 - array.Length, array.Length);
                return tmp;
            }
            // Any other length, or 33 bytes with a nonzero first byte, cannot fit in 32 bytes and
            // is rejected.
            throw new ArgumentException("UNREADABLE_LENGTH_ERROR" + Hex.ToHexString(array));
        }

        /// <summary>
        ///  The order of bytes are: r,s
        ///  Each number are encoded using unsigned, big-endian form.
        /// </summary>
        /// <param name="signData"></param>
        /// <returns></returns>
        private static byte[] SM2SignTransform(byte[] signData)
        {
            Asn1Sequence seq = Asn1Sequence.GetInstance(signData);
            byte[] r = RemoveLeadingZeroByte(DerInteger.GetInstance(seq[0]).Value);
            byte[] s = RemoveLeadingZeroByte(DerInteger.GetInstance(seq[1]).Value);

            // r fills bytes 0 to 31 and s bytes 32 to 63; both were normalised to 32 bytes, so
            // neither copy overruns its half.
            byte[] result = new byte[64];
            Buffer.BlockCopy(r, 0, result, 0, r.Length);
            Buffer.BlockCopy(s, 0, result, 32, s.Length);
            return result;
        }

        private static byte[] PlainSignTransformM2Der(byte[] sm2SignData)
        {
            if (sm2SignData.Length != 64)
            {
                throw new ArgumentException("UNREADABLE_SIGN_LENGTH_ERROR");
            }
            Org.BouncyCastle.Math.BigInteger n1 = new Org.BouncyCastle.Math.BigInteger(1, Arrays.CopyOfRange(sm2SignData, 0, 32));
            Org.BouncyCastle.Math.BigInteger n2 = new Org.BouncyCastle.Math.BigInteger(1, Arrays.CopyOfRange(sm2SignData, 32, 64));

            Asn1EncodableVector vector = new Asn1EncodableVector();
            vector.Add(new DerInteger(n1));
            vector.Add(new DerInteger(n2));

            try
            {
                return new DerSequence(vector).GetEncoded("UNREADABLE_ENCODING");
            }
            catch (IOException)
            {
                return null;
            }
        }


        public static ECPrivateKeyParameters getPrivatekeyFromD(Org.BouncyCastle.Math.BigInteger d)
        {
            return new ECPrivateKeyParameters(d, ecDomainParameters);
        }
    }
}
