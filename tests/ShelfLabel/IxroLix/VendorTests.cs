using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using global::SeviceLayer;
using global::SeviceLayer.InterfaceService;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.ShelfLabel.IxroLix
{
    /// <summary>
    /// 003 PosMainViewModel's vendor logins (GetZhiKongToken, RegistXuLong / GetXuLongToken) and the sends that use
    /// their tokens or signs, as its send loop makes them, against the vendors' stand-in. The addresses are the
    /// settings ZhiKongLabelSendURL / BaoZiLabelSendURL.
    /// </summary>
    public class VendorTests : ShelfLabelDb
    {
        private string ZhiKongUrl => Vendors.Url + "/zhikong";

        /// <summary>GetZhiKongToken: public key, then the password encrypted under it; the token or null.</summary>
        private string ZhiKongLogin(string account, string password)
        {
            JObject key = JObject.Parse(HttpUtils.ZhiKonghttpGet(ZhiKongUrl + "/user/getErpPublicKey"));
            Assert.True((bool)key["success"]);
            string request = new JObject
            {
                ["account"] = account,
                ["password"] = new RSAHelper().Encrypt(password, key["data"].ToString()),
                ["loginType"] = 3
            }.ToString();
            JObject ret = JObject.Parse(HttpUtils.ZhiKonghttpPost(ZhiKongUrl + "/user/login", request, ""));
            return (bool)ret["success"] ? (string)JObject.Parse(ret["data"].ToString())["token"] : null;
        }

        [Fact]
        public void ZhiKong_LoginWithTheEncryptedPassword_GivesTheTokenTheImportNeeds()
        {
            string token = ZhiKongLogin("zkuser", "zkpwd");
            Assert.False(string.IsNullOrWhiteSpace(token));

            string items = new JObject { ["storeId"] = 1, ["unitName"] = 1, ["itemList"] = new JArray(new JObject { ["barCode"] = "6901", ["price"] = 5.5 }) }.ToString();
            Assert.True((bool)JObject.Parse(HttpUtils.ZhiKonghttpPost(ZhiKongUrl + "/item/batchImportItem", items, token))["success"]);
            Assert.False((bool)JObject.Parse(HttpUtils.ZhiKonghttpPost(ZhiKongUrl + "/item/batchImportItem", items, "stale"))["success"]);
            Assert.Equal("6901", (string)VendorState()["zhikong"].Single()["barCode"]);
        }

        [Fact]
        public void ZhiKong_WrongPassword_GivesNoToken()
        {
            Assert.Null(ZhiKongLogin("zkuser", "other"));
        }

        /// <summary>RegistXuLong / GetXuLongToken / RefreshXuLongToken share this body and sign.</summary>
        private JObject XuLong(string route, string account, string sid, string key)
        {
            string uid = account.SubStringByCharLeft(32, "0");
            string timestamp = CommBusiness.GetTimeStamp();
            JObject request = new JObject { ["uid"] = uid, ["sid"] = sid, ["timestamp"] = timestamp };
            request["sign"] = EncryptionUtils.Md5("sid=" + sid + "&key=" + key + "&uid=" + uid + "&timestamp=" + timestamp).ToLower();
            return JObject.Parse(HttpUtils.ZhiKonghttpPost(Vendors.Url + "/xulong/v2/sys/api/" + route, request.ToString(), ""));
        }

        [Theory]
        [InlineData("register")]
        [InlineData("tToken")]
        [InlineData("rToken")]
        public void XuLong_SignedWithTheStoreKey_GivesATokenTheGoodsEditTakes(string route)
        {
            JObject ret = XuLong(route, "12345", "88", "xl-key");
            Assert.Equal("200", ret["code"].ToString());
            string token = (string)JObject.Parse(ret["data"].ToString())["token"];

            string goods = new JArray(new JObject { ["barCode"] = "6901", ["salePrice"] = 5.5 }).ToString();
            Assert.Equal("200", JObject.Parse(HttpUtils.ZhiKonghttpPost(Vendors.Url + "/xulong/goods/goods/batch/edit", goods, token))["code"].ToString());
            Assert.Equal("6901", (string)VendorState()["xulong"].Single()["barCode"]);
        }

        [Fact]
        public void XuLong_WrongKey_IsRefused()
        {
            Assert.Equal("401", XuLong("tToken", "12345", "88", "other")["code"].ToString());
        }

        [Theory]
        [InlineData("yjt-secret", true)]
        [InlineData("other", false)]
        public void YiJieTong_BodySignedWithTheAppSecret_IsAccepted(string secret, bool accepted)
        {
            string body = new JArray(new JObject { ["bar_code"] = "6901", ["price1"] = "5.50" }).ToString();
            string sign = EncryptionUtils.Md5(secret + body).ToLower();

            JObject ret = JObject.Parse(HttpUtils.httpPostYiJieTong(Vendors.Url + "/yijietong", body, "application/json", "yjt-app", sign));

            Assert.Equal(accepted, (bool)ret["success"]);
        }
    }
}
