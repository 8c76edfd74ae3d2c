using System.Drawing;
using System.IO;
using DralaLio;
using DralaLio.Entity;
using Newtonsoft.Json;
using Xunit;

namespace Enterprise.Tests.DralaLio
{
    [Collection("DralaLio Baidu AIP")]
    public class ByDishDetectServiceTests
    {
        private readonly BaiduAipFixture aip;

        public ByDishDetectServiceTests(BaiduAipFixture aip)
        {
            this.aip = aip;
        }

        [Fact]
        public void DishService_AddsSearchesDetectsAndDeletesDishes()
        {
            // as 004 DishAutoInit does: init, then a fresh token into the cache
            ByDishDetectService.init("app-012", "ak-012", "sk-012");
            string token = ByDishDetectService.refreshToken();
            Assert.False(string.IsNullOrWhiteSpace(token));
            ByDishDetectService.setToken(token);
            ByDishDetectService.AIWeightPrintInit(aip.Server.Url + "/");

            byte[] pork = StandIn.Picture(Color.Brown, 8, 16, 40, 30);
            byte[] greens = StandIn.Picture(Color.Green, 20, 4, 20, 50);
            string porkFile = Path.GetTempFileName();
            string greensFile = Path.GetTempFileName();
            File.WriteAllBytes(porkFile, pork);
            File.WriteAllBytes(greensFile, greens);
            try
            {
                dishAddResult added = ByDishDetectService.dishAdd(new dishBriefInfo { id = "1001", name = "红烧肉" }, porkFile);
                Assert.False(string.IsNullOrEmpty(added.cont_sign));
                Assert.Equal(0, ByDishDetectService.dishAdd(new dishBriefInfo { id = "1002", name = "青菜" }, greensFile).error_code);

                DishDetectInfo byFile = ByDishDetectService.dishSearch(porkFile);
                Assert.Equal("红烧肉", JsonConvert.DeserializeObject<dishBriefInfo>(byFile.result[0].brief).name);
                DishDetectInfo byBytes = ByDishDetectService.dishSearch(greens);
                Assert.Equal("1002", JsonConvert.DeserializeObject<dishBriefInfo>(byBytes.result[0].brief).id);

                FaceLocation box = ByDishDetectService.object_detect(greens).result;
                Assert.Equal(new double[] { 20, 4, 20, 50 }, new double[] { box.left, box.top, box.width, box.height });

                Assert.Equal("红烧肉", ByDishDetectService.byingredient(pork).result[0].name);

                Assert.Equal(added.cont_sign, ByDishDetectService.dishDelete("", added.cont_sign).cont_sign);
                Assert.DoesNotContain(ByDishDetectService.dishSearch(porkFile).result, d => d.cont_sign == added.cont_sign);
            }
            finally
            {
                File.Delete(porkFile);
                File.Delete(greensFile);
            }
        }

        [Fact]
        public void RefreshToken_IsEmpty_WhenTheServerRefusesTheKeys_AndInitKeepsKeysGivenWhole()
        {
            ByDishDetectService.init("app-012", "ak-012", "wrong-secret");
            Assert.Equal("", ByDishDetectService.refreshToken());
            // a partial set is ignored: the refused keys stay
            ByDishDetectService.init("app-012", "ak-012", " ");
            Assert.Equal("", ByDishDetectService.refreshToken());
            ByDishDetectService.init("app-012", "ak-012", "sk-012");
            Assert.NotEqual("", ByDishDetectService.refreshToken());
        }

        [Fact]
        public void DishCalls_GiveTheirEmptyResults_WhenNothingCanBeSent()
        {
            Assert.Null(ByDishDetectService.dishSearch(Path.Combine(Path.GetTempPath(), "no-such-dish.png")));
            Assert.Null(ByDishDetectService.dishSearch((byte[])null));
            Assert.Null(ByDishDetectService.dishDelete("", "").cont_sign);
        }
    }
}
