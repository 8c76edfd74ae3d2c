using System.Collections.Generic;
using System.Drawing;
using DralaLio;
using Newtonsoft.Json;
using Xunit;

namespace Enterprise.Tests.DralaLio
{
    /// <summary>
    /// ByFaceService opens the WPF face window (MainWindow), which does not run under Mono: these run the request
    /// checks and the window's register / search (FaceRecognize, called from its OK button) against the stand-in.
    /// </summary>
    [Collection("DralaLio Baidu AIP")]
    public class ByFaceServiceTests
    {
        public ByFaceServiceTests()
        {
            WpfForMono.Register();
        }

        private const string Request = "{\"appkey\":\"app-012\",\"apikey\":\"ak-012\",\"secretkey\":\"sk-012\",\"token\":\"member_7\",\"licenseInfo\":\"shop_7\"}";

        [Fact]
        public void FaceRegisterThenSearch_FindsTheRegisteredMember()
        {
            Assert.Equal("", ByFaceService.CheckData(Request));
            var json = JsonConvert.DeserializeObject<Dictionary<string, object>>(Request);
            // MainWindow(appid, apikey, secretkey, token, license, isRegister) builds its FaceHelper from the request.
            var helper = new FaceHelper(json["appkey"].ToString(), json["apikey"].ToString(), json["secretkey"].ToString());
            byte[] member = StandIn.Picture(Color.Green, 12, 8, 28, 44);
            byte[] stranger = StandIn.Picture(Color.Orange, 30, 30, 20, 20);

            Assert.True(FaceRecognize.Register(helper, member, json["licenseInfo"].ToString(), json["token"].ToString()));
            Assert.Equal("member_7", FaceRecognize.Search(helper, member, json["licenseInfo"].ToString()));
            Assert.Equal("", FaceRecognize.Search(helper, stranger, json["licenseInfo"].ToString()));
        }

        [Theory]
        [InlineData("{\"apikey\":\"k\",\"secretkey\":\"s\",\"token\":\"t\"}", "80")]
        [InlineData("{\"appkey\":\"a\",\"apikey\":\" \",\"secretkey\":\"s\",\"token\":\"t\"}", "85")]
        [InlineData("{\"appkey\":\"a\",\"apikey\":\"k\",\"secretkey\":null,\"token\":\"t\"}", "81")]
        [InlineData("{\"appkey\":\"a\",\"apikey\":\"k\",\"secretkey\":\"s\"}", "82")]
        [InlineData("{\"token\":\"t\"}", "80")]
        public void CheckData_NamesTheFirstMissingField(string request, string code)
        {
            var reply = JsonConvert.DeserializeObject<Dictionary<string, object>>(ByFaceService.CheckData(request));
            Assert.Equal(code, reply["errorCode"]);
        }

        [Theory]
        [InlineData("{\"appkey\":\"a\",\"apikey\":\"k\",\"secretkey\":\"s\",\"token\":\"t\"}", "85")]
        [InlineData("{\"appkey\":\"a\",\"apikey\":\"k\",\"secretkey\":\"s\",\"token\":\"t\",\"licenseInfo\":\"  \"}", "85")]
        [InlineData("null", "82")]
        public void FaceRegister_RefusesARequestWithoutLicence_BeforeOpeningTheWindow(string request, string code)
        {
            var reply = JsonConvert.DeserializeObject<Dictionary<string, object>>(ByFaceService.FaceRegister(request));
            Assert.Equal(code, reply["errorCode"]);
        }

        [Fact]
        public void FaceSearch_RefusesAnEmptyRequest()
        {
            var reply = JsonConvert.DeserializeObject<Dictionary<string, object>>(ByFaceService.FaceSearch("null"));
            Assert.Equal("84", reply["errorCode"]);
        }

        [Fact]
        public void Register_Fails_WhenTheServerFindsNoFace()
        {
            // An error reply (error_code 222202, no face in the picture) is not a registration.
            var helper = new FaceHelper("app-012", "ak-012", "sk-012");
            Assert.False(FaceRecognize.Register(helper, StandIn.Picture(Color.White, 0, 0, 64, 64), "shop_7", "member_8"));
        }
    }
}
