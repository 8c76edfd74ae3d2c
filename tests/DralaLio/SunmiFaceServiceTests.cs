using System;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Net;
using ComBusinessLayer.BaseBusiness;
using DralaLio;
using SeviceLayer.DbService;
using Xunit;

namespace Enterprise.Tests.DralaLio
{
    /// <summary>
    /// The Sunmi stand-in (stubs/sunmi-face) checks every signed POST; SunmiFaceHttpRequestService's fixed base
    /// address goes to it through the WebRequest prefix hook (ServerRedirect). The secret_id comes from the
    /// aiFaceSecret parameter in the local database (DbHelper's Data/CGFS.db3, made from the base schema when missing).
    /// </summary>
    public sealed class SunmiFixture : IDisposable
    {
        public StandIn Server { get; }

        public SunmiFixture()
        {
            Server = new StandIn("sunmi-face/sunmi_server.py", "--key YOUR_VIP_KEY --secret YOUR_SIGN_SECRET");
            WebRequest.RegisterPrefix("https://demo.example:88/", new ServerRedirect(Server.Url));
        }

        public static void SetSecret(string value)
        {
            DbHelper.ExecuteSql("delete from t_bi_parameter where sid=@sid and code='aiFaceSecret'", new[] { new SQLiteParameter("@sid", CommBusiness.GetSID()) });
            if (value != null)
            {
                DbHelper.ExecuteSql("insert into t_bi_parameter(sid, spid, code, value) values(@sid, 0, 'aiFaceSecret', @value)",
                    new[] { new SQLiteParameter("@sid", CommBusiness.GetSID()), new SQLiteParameter("@value", value) });
            }
        }

        public void Dispose()
        {
            SetSecret(null);
            Server.Dispose();
        }
    }

    [Collection("CGFS database")]
    public class SunmiFaceServiceTests : IClassFixture<SunmiFixture>
    {
        private static string WriteFace(Color color)
        {
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, StandIn.Picture(color, 10, 10, 30, 40));
            return file;
        }

        [Fact]
        public void SunmiFaceService_KeepsMemberFacesInTheShopGroup()
        {
            SunmiFixture.SetSecret("secret-012");
            var service = new SunmiFaceService();
            string first = WriteFace(Color.Red), second = WriteFace(Color.Blue);
            try
            {
                string groupId = service.GetGroupId("会员人脸");
                Assert.StartsWith("shop_", groupId);
                Assert.Equal(groupId, service.GetGroupId("会员人脸"));

                var added = service.AddFace("会员人脸", "张三", first);
                Assert.True(added.Success);
                string faceId = added.Data.ToString();

                var replaced = service.UpdateSunmiMemberFace(faceId, "会员人脸", "张三", second);
                Assert.True(replaced.Success);
                Assert.NotEqual(faceId, replaced.Data.ToString());
                Assert.False(service.DeleteFace(faceId, groupId));
                Assert.True(service.DeleteFace(replaced.Data.ToString(), groupId));
            }
            finally
            {
                File.Delete(first);
                File.Delete(second);
            }
        }

        [Fact]
        public void UpdateFace_Fails_WithoutTheSecretParameter()
        {
            SunmiFixture.SetSecret(null);
            var result = new SunmiFaceService().UpdateSunmiMemberFace("", "会员人脸", "李四", "");
            Assert.False(result.Success);
            Assert.Equal("获取商米要求未找到", result.Message);
        }

        [Fact]
        public void AddFace_Fails_WhenTheServiceRefusesTheFace()
        {
            // no image file: the service answers with an error (code 40001) instead of "OK"; AddFace's comparison of
            // the numeric code with a message text then throws, so its catch gives the answer
            SunmiFixture.SetSecret("secret-012");
            var result = new SunmiFaceService().AddFace("会员人脸", "王五", "");
            Assert.False(result.Success);
            Assert.StartsWith("添加人脸出错", result.Message);
        }
    }
}
