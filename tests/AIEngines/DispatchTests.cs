using global::ComBusinessLayer.BaseBusiness;
using Xunit;

namespace Enterprise.Tests.AIEngines
{
    /// <summary>The engine BYAIBusiness dispatches to comes from the AIPosType setting, read when the settings load.</summary>
    public class DispatchTests : AIEngineTestBase
    {
        [Theory]
        [InlineData("1", EnumAIType.YouTu, "evdaren_sdk_x86.dll")]
        [InlineData("2", EnumAIType.CZLAI, "CraftCata.exe")]
        [InlineData("3", EnumAIType.BZAI, "bzaiweigh.exe")]
        [InlineData("4", EnumAIType.YouTuNew, "yutooaisdk.exe")]
        [InlineData("5", EnumAIType.ShiFang, "bycloudzm.exe")]
        [InlineData("6", EnumAIType.SanQingNiao, "sqnai.exe")]
        public void AIPosType_ChoosesTheEngine(string aiPosType, EnumAIType engine, string program)
        {
            UseEngine(aiPosType);

            Assert.Equal(engine, BYAIBusiness.GetAIPlatForm());
            Assert.EndsWith(program, BYAIBusiness.GetAIEXEFilePath());
        }

        [Fact]
        public void UnknownAIPosType_KeepsTheEngineChosenBefore_AndJobsItLacksAreRefused()
        {
            UseEngine("3");
            UseEngine("9");

            Assert.Equal(EnumAIType.BZAI, BYAIBusiness.GetAIPlatForm());
            Assert.Equal("未开放此功能", BYAIBusiness.Reset().Message);
            Assert.Equal("未开放此功能", BYAIBusiness.CorrectStudyData(null).Message);
        }
    }
}
