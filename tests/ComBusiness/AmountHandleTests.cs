using global::ComBusinessLayer.BaseBusiness;
using Xunit;

namespace Enterprise.Tests.ComBusiness
{
    public class AmountHandleTests : ComBusinessDb
    {
        public AmountHandleTests()
        {
            LoginAndLoadSettings();
        }

        /// <summary>
        /// The result is the amount cut off (negative when rounded up), with the sign of the amount.
        /// </summary>
        [Theory]
        [InlineData("0", 12.34, 0)]
        [InlineData("1", 12.34, 0.04)]     // 四舍五入到角
        [InlineData("1", 12.35, -0.05)]
        [InlineData("2", 12.5, -0.5)]      // 四舍五入到元
        [InlineData("3", 12.34, 0.04)]     // 抹分
        [InlineData("4", 12.34, 0.34)]     // 抹角
        [InlineData("4", -12.34, -0.34)]
        [InlineData("5", 12.34, -0.16)]    // 四舍五入到五角
        [InlineData("5", 12.2, 0.2)]
        [InlineData("6", 12.34, -0.06)]    // 进位到角
        [InlineData("7", 12.34, -0.66)]    // 进位到元
        [InlineData("7", 12.04, -0.96)]    // fen only
        [InlineData("8", 12.74, 0.24)]     // 抹零到五角
        [InlineData("9", 17.3, 2.3)]       // 抹零到五元
        [InlineData("9", 13.3, 3.3)]
        public void AmountHandle_CutsByTheChosenRule(string type, double amount, double cut)
        {
            Assert.Equal((decimal)cut, AmountHandleBusiness.AmountHandle((decimal)amount, type));
        }

        [Fact]
        public void AmountHandle_BySetting_UsesTheStoreSettingAndAmountRanges()
        {
            CommBusiness.systemParam.AmountHandle = "-1";
            Exec("insert into t_amount_set (spid, sid, startamt, endamt, opertype) values (@spid, @sid, 0, 50, 4)", P("@spid", Spid), P("@sid", Sid));
            Assert.Equal(0.34m, AmountHandleBusiness.AmountHandle(12.34m));
            Assert.Equal(0m, AmountHandleBusiness.AmountHandle(60.5m));      // no range covers it
        }

        [Fact]
        public void AmountHandle_BySetting_KeepsTheSignOfARefund()
        {
            CommBusiness.systemParam.AmountHandle = "-1";
            Exec("insert into t_amount_set (spid, sid, startamt, endamt, opertype) values (@spid, @sid, 0, 50, 4)", P("@spid", Spid), P("@sid", Sid));
            Assert.Equal(-0.34m, AmountHandleBusiness.AmountHandle(-12.34m));
        }
    }
}
