using System;
using System.Drawing;
using System.Linq;
using DralaLio;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.DralaLio
{
    [Collection("DralaLio Baidu AIP")]
    public class FaceHelperTests
    {
        private static readonly byte[] Anna = StandIn.Picture(Color.Red, 10, 10, 30, 40);
        private static readonly byte[] Ben = StandIn.Picture(Color.Blue, 20, 5, 25, 50);

        private static int Code(object reply) => (int)((JObject)reply)["error_code"];

        [Fact]
        public void FaceHelper_KeepsGroupsUsersAndFaces_AndFindsUsersByFace()
        {
            var face = new FaceHelper("app-012", "ak-012", "sk-012");
            Assert.Equal(0, Code(face.GroupAdd("fh_shop")));
            Assert.Equal(0, Code(face.GroupAdd("fh_vip")));
            Assert.Equal(0, Code(face.UserAdd(Anna, "fh_shop", "anna", "QW5uYQ==")));
            Assert.Equal(0, Code(face.UserAdd(Ben, "fh_shop", "ben", "")));

            Assert.Equal(1, (int)((JObject)face.Detect(Anna))["result"]["face_num"]);
            JToken found = ((JObject)face.Search(Ben, "fh_shop", null, 1))["result"]["user_list"][0];
            Assert.Equal("ben", (string)found["user_id"]);
            Assert.Equal(100.0, (double)found["score"]);

            Assert.Equal(0, Code(face.UserUpdate(Convert.ToBase64String(Anna), "BASE64", "fh_shop", "ben", "")));
            JArray faces = (JArray)((JObject)face.FaceGetlist("fh_shop", "ben"))["result"]["face_list"];
            Assert.Single(faces);
            Assert.Equal(0, Code(face.FaceDelete("fh_shop", "ben", (string)faces[0]["face_token"])));
            Assert.Empty((JArray)((JObject)face.FaceGetlist("fh_shop", "ben"))["result"]["face_list"]);

            Assert.Equal(0, Code(face.UserCopy("anna", "fh_shop", "fh_vip")));
            Assert.Equal("fh_vip", (string)((JObject)face.UserGet("fh_vip", "anna"))["result"]["user_list"][0]["group_id"]);
            Assert.Equal(0, Code(face.UserDelete("fh_shop", "ben")));
            Assert.Equal(new[] { "anna" }, ((JObject)face.GroupGetusers("fh_shop"))["result"]["user_id_list"].Select(u => (string)u));
            Assert.Equal(0, Code(face.GroupDelete("fh_vip")));
            var groups = ((JObject)face.GroupGetlist(0, 100))["result"]["group_id_list"].Select(g => (string)g).ToList();
            Assert.Contains("fh_shop", groups);
            Assert.DoesNotContain("fh_vip", groups);

            Assert.Equal(100.0, (double)((JObject)face.Match(new[] { Convert.ToBase64String(Anna), Convert.ToBase64String(Anna) }))["result"]["score"]);
            Assert.Equal(0, Code(face.UserAdd(Anna, "fh_shop", "110101199001011234", "")));
            Assert.Equal(100.0, (double)((JObject)face.PersonVerify(Convert.ToBase64String(Anna), "BASE64", "110101199001011234", "安娜"))["result"]["score"]);
            Assert.Equal(0, Code(face.Faceverify(new[] { Convert.ToBase64String(Anna), Convert.ToBase64String(Ben) })));
            Assert.Equal(0, Code(face.VideoSessioncode()));
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        public void MatchAndFaceverify_NeedTwoImages(int count)
        {
            var face = new FaceHelper("app-012", "ak-012", "sk-012");
            string[] images = Enumerable.Repeat(Convert.ToBase64String(Anna), count).ToArray();
            Assert.Null(face.Match(images));
            Assert.Null(face.Faceverify(images));
        }
    }
}
