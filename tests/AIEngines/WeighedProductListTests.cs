using System;
using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using Xunit;

namespace Enterprise.Tests.AIEngines
{
    /// <summary>
    /// The weighed products the AI engines are given (ProductDBBusiness), through the YouTu engine (AIPosType 1,
    /// the evdaren SDK stand-in): a price-type-4 product is synced, so its study is taken and it is recognised.
    /// </summary>
    public class WeighedProductListTests : AIEngineTestBase
    {
        private const string Key = "EVD-KEY-0001";
        private readonly string state = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "evdaren-" + Guid.NewGuid().ToString("N"));

        public WeighedProductListTests()
        {
            Environment.SetEnvironmentVariable("EVDAREN_STUB_KEY", Key);
            Environment.SetEnvironmentVariable("EVDAREN_STUB_STATE", state);
            Fresh();
        }

        // apart from the constructor, so that BYAIBusiness initialises after the base class's WPF resolver
        private static void Fresh()
        {
            BYAIBusiness.YOYOAISerivce.Stop();
            BYAIBusiness.YOYOAISerivce = new YOYOAISerivce();
        }

        public override void Dispose()
        {
            BYAIBusiness.YOYOAISerivce.Stop();
            System.IO.File.Delete(state);
            base.Dispose();
        }

        [Fact]
        public void PriceType4Product_IsSyncedToTheEngine_AndItsStudyIsTaken()
        {
            AddProduct("P004", "C04", "6904", "散装花生", 16m, 4);
            Exec("update t_bi_product set updatetime = @t", P("@t", DateTime.Now));
            UseEngine("1");
            CommBusiness.systemParam.StoreInfo.linkman = "王五";
            CommBusiness.systemParam.StoreInfo.linkmobile = "13900000003";
            Assert.True(BYAIBusiness.YOYOAISerivce.AIActive(Key).Success);
            Assert.True(BYAIBusiness.Init("0", null).Success);
            Assert.True(WaitUntil(() => DBBusiness.ParamBusiness.GetParameter(Sid, Constants.EVDARENLastSendPLUTime).value.StartsWith(DateTime.Now.Year.ToString())), "PLUs not synced");

            CommBusiness.GlobalCurrWeight = 0.5m;
            BYAIBusiness.Study(Product("P004", "C04", "散装花生", 4));

            Assert.Equal("C04", BYAIBusiness.YOYOAISerivce.Detect(505, 0, 1).PluList.Single().PluCode);
        }
    }
}
