using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using Xunit;

namespace Enterprise.Tests.ComBusiness
{
    public class BarCodeTests : ComBusinessDb
    {
        /// <summary>
        /// Scale labels: prefix 22, five-digit product code, then weight in grams (type 0) or weight and amount in fen (type 2).
        /// </summary>
        private static void LoadScaleSettings(string barSelType)
        {
            SetParam(Sid, "DigitalScaleBarCodeId", "22", Constants.SYS_PARAMETER);
            SetParam(Sid, "DigitalScaleBarSelType", barSelType, Constants.SYS_PARAMETER);
            SetParam(Sid, "DigitalScaleWeightPrecision", "10.000", Constants.SYS_PARAMETER);
            SetParam(Sid, "DigitalScaleAmountPrecision", "100.00", Constants.SYS_PARAMETER);
            SetParam(Sid, "DigitalScaleNumsPrecision", "0", Constants.SYS_PARAMETER);
            SetParam(Sid, "bStartCheckBit", "0", Constants.SYS_sysElecParam);
            AddProduct("P1", "12345", "12345", "苹果", 30m, 1);
            AddProduct("P2", "200001", "6901234567892", "矿泉水", 2m);
            LoginAndLoadSettings();
        }

        [Theory]
        [InlineData("6901234567892", EnumBarcode.ProductCode)]
        [InlineData("134567890123456789", EnumBarcode.PayCode)]
        [InlineData("2212345001505", EnumBarcode.BarCode)]
        [InlineData("2299999001505", EnumBarcode.ProductCode)]   // scale length, product unknown
        [InlineData("CA0123456789ABCDEFGH", EnumBarcode.ChaoAIPayCode)]
        [InlineData("", EnumBarcode.None)]
        public void GetCodeType_ClassifiesScannedCodes(string code, EnumBarcode expected)
        {
            LoadScaleSettings("0");
            Assert.Equal(expected, new BarCodeBusiness().GetCodeType(code));
        }

        [Fact]
        public void WeightLabel_BecomesSaleLineOfTheProduct()
        {
            LoadScaleSettings("0");
            string msg;
            t_sale_detail_Model line = new BarCodeBusiness().JudgeElecProduct(null, "2212345001505", out msg);
            Assert.NotNull(line);
            line = new DetailBusiness().DetailCalc(line);   // as the till does when it adds the line
            Assert.Equal("P1", line.productid);
            Assert.Equal(0.15m, line.qty);
            Assert.Equal(30m, line.rrprice);
            Assert.Equal(4.5m, line.rramt);
        }

        [Fact]
        public void WeightAndAmountLabel_TakesTheLabelAmount()
        {
            LoadScaleSettings("2");
            string msg;
            t_sale_detail_Model line = new BarCodeBusiness().JudgeElecProduct(null, "221234500250123456", out msg);
            Assert.NotNull(line);
            line = new DetailBusiness().DetailCalc(line);
            Assert.Equal(0.25m, line.qty);
            Assert.Equal(123.45m, line.rramt);
            Assert.Equal(493.8m, line.rrprice);
        }

        [Fact]
        public void UnknownScaleProduct_GivesNoLine()
        {
            LoadScaleSettings("0");
            string msg;
            Assert.Null(new BarCodeBusiness().JudgeElecProduct(null, "2299999001505", out msg));
        }

        [Fact]
        public void UnknownBarcode_FindsNoProduct()
        {
            LoadScaleSettings("0");
            Assert.Equal("P2", new BarCodeBusiness().GetProductModel("6901234567892").productid);
            Assert.Null(new BarCodeBusiness().GetProductModel("6909999999999"));
        }
    }
}
