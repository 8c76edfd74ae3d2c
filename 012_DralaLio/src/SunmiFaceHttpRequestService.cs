/*
 * Sends signed form-encoded POST requests to a web API and returns the raw response body.
 * PostRequest adds a key, a timestamp and an 8-character nonce to the caller's dictionary.
 * PostDataSignature then sorts those fields by key, joins them with the secret and hashes the
 * result through MD5Encrypt. The resulting uppercase hex signature is sent along with the other
 * fields.
 */
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace DralaLio
{
    public class SunmiFaceHttpRequestService
    {
        static string url = "https://demo.example:88/SunmiFaceWebApi/";
        static string KEY = "YOUR_VIP_KEY";
        static string secret = "YOUR_SIGN_SECRET";

        public static string PostRequest(string methods, Dictionary<string, string> dic ,string imgUrl="") {
            try
            {
                RestClient client = new RestClient(url+ methods);
                client.Timeout = -1;
                RestRequest request = new RestRequest(Method.POST);
                request.AddHeader("Content-Type", "application/x-www-form-urlencoded");

                // These adds change the caller's dictionary, and Dictionary.Add throws if a key is
                // already present, so the same dictionary cannot be passed to a second call.
                dic.Add("vipKey", KEY);
                dic.Add("timestamp", ComBusinessLayer.BaseBusiness.CommBusiness.GetTenTimestamp());
                dic.Add("nonce", ComBusinessLayer.BaseBusiness.CommBusiness.GetRandomString(8));
                string signature = PostDataSignature(dic);
                dic.Add("signature", signature);

                foreach (var objDic in dic)
                {
                    request.AddParameter(objDic.Key, objDic.Value);
                }
                // The optional image is sent as a multipart file and is not covered by the
                // signature.
                if (!string.IsNullOrWhiteSpace(imgUrl))
                {
                    request.AddFile("image_file", imgUrl);
                }

                IRestResponse response = client.Execute(request);
                // The body is returned whatever the HTTP status is, so the caller must judge
                // success from the content.
                return response.Content;
            }
            catch (Exception)
            {
                throw;
            }
        }

        static string PostDataSignature(Dictionary<string, string> dic)
        {
            //把数组所有元素，按照“参数=参数值”的模式用“&”字符拼接成字符串
            var sortdic = dic.OrderBy(objDic=>objDic.Key);
            StringBuilder sb = new StringBuilder();
            // Example: {b=2, a=1} becomes "a=1&b=2&secret=…" before hashing; each pair brings its
            // own trailing "&".
            foreach (var objDic in sortdic)
            {
                if(objDic.Key== "signature")
                {
                    continue;
                }
                sb.Append(objDic.Key + "=" + objDic.Value + "&");
            }
            return MD5Encrypt(sb.ToString() + "secret=" + secret).ToUpper();
        }

        /// <summary>
        /// md5加密
        /// </summary>
        public static string MD5Encrypt(string input)
        {
            // A null or empty input returns null; inputs from PostDataSignature always contain
            // "secret=", so they are never empty.
            if (string.IsNullOrEmpty(input))
            {
                return null;
            }
            MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();
            byte[] str = provider.ComputeHash(Encoding.UTF8.GetBytes(input));
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < str.Length; i++)
            {
                // "X2" writes two uppercase hex digits per byte, so the 16-byte MD5 hash gives 32
                // characters.
                builder.Append(str[i].ToString("X2"));
            }
            return builder.ToString();
        }
    }
}
