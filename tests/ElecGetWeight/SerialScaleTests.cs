using System;
using System.Reflection;
using System.Text;
using global::ElecGetWeight.BaseGetWeight;
using global::SeviceLayer.InterfaceService;
using Xunit;

namespace Enterprise.Tests.ElecGetWeight
{
    /// <summary>
    /// Job 1: weight from a serial scale (pty stand-in, stubs/serial_scale) through AutoInitElecDev, and the
    /// frame rules of the text (GetBalWeight) and hex (GetPackBalWeight) parsers.
    /// </summary>
    [Collection("ElecGetWeight")]
    public class SerialScaleTests
    {
        private static void ClosePort(ElecGetWeightUnit unit)
        {
            var port = (System.IO.Ports.SerialPort)typeof(ElecGetWeightUnit).GetField("serialPort", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(unit);
            if (port != null)
            {
                port.Close();
            }
        }

        [Theory]
        [InlineData("02", "BaoYingDa", "BaoYingDa", "1.25", "52")]      // text model; its poll command is "R"
        [InlineData("HCW-15KA", "厉衡", "LiHeng", "2.5", null)]          // hex (pack) model
        public void AutoInitElecDev_ReadsWeightFromSerialScale(string elecName, string protocol, string scaleModel, string weight, string pollHex)
        {
            ScaleStandIn.MapTtyShim();
            using (var standIn = new ScaleStandIn())
            {
                string port = standIn.StartSerialScale(scaleModel, weight);
                ElecSaveWeight.GlobalCurrWeight = 0m;
                var unit = new ElecGetWeightUnit(ScaleStandIn.Param(elecName, port, protocol));
                try
                {
                    Assert.True(unit.AutoInitElecDev());
                    decimal expected = decimal.Parse(weight);
                    Assert.True(ScaleStandIn.Wait(() => ElecSaveWeight.GlobalCurrWeight == expected, 5000), "weight read: " + ElecSaveWeight.GlobalCurrWeight);
                    if (pollHex != null)
                    {
                        Assert.True(ScaleStandIn.Wait(() => standIn.ScaleReceived.Contains(pollHex), 2000));
                    }
                }
                finally
                {
                    ClosePort(unit);
                }
            }
        }

        private static ElecGetWeightUnit TextParser(string protocol, string stabilizeMode = "0")
        {
            var param = ScaleStandIn.Param("电子秤", "COM1", protocol);
            param.GetWeightStabilizeMode = stabilizeMode;
            return new ElecGetWeightUnit(param);
        }

        [Fact]
        public void BaoYingDa_FrameSplitOverChunks_IsKeptAndParsed()
        {
            var unit = TextParser("BaoYingDa");
            decimal w;
            Assert.Equal(0, unit.GetBalWeight("\x01\x02 0003", out w));
            Assert.Equal(0, unit.GetBalWeight(".75ST,NT\x03\x04", out w));
            // the buffered frame is parsed when the next chunk arrives
            Assert.Equal(1, unit.GetBalWeight("\x01\x02 ", out w));
            Assert.Equal(3.75m, w);
        }

        [Theory]
        [InlineData("0", "ST,NT", 1)]
        [InlineData("0", "US,NT", 2)]      // unstable: weight handed out, code 2
        [InlineData("1", "ST,NT", 2)]      // stabilize mode 1 needs ST,NT,GS
        [InlineData("1", "ST,NT,GS", 1)]
        public void BaoYingDa_Stability(string stabilizeMode, string status, int expectedCode)
        {
            var unit = TextParser("BaoYingDa", stabilizeMode);
            decimal w;
            unit.GetBalWeight("\x01\x02 0001.50" + status + "\x03\x04", out w);
            Assert.Equal(expectedCode, unit.GetBalWeight("\x01", out w));
            Assert.Equal(1.50m, w);
        }

        [Fact]
        public void Kuncheng19_StableFrame_DefaultMode_GivesWeight()
        {
            var unit = TextParser("Kuncheng19");
            decimal w;
            Assert.Equal(0, unit.GetBalWeight("ST,GS,+0001.50 kg\r\n", out w));
            // the buffered frame is parsed when the next chunk arrives
            Assert.Equal(1, unit.GetBalWeight("S", out w));
            Assert.Equal(1.50m, w);
        }

        [Fact]
        public void DaHongHui4_FrameSplitOverChunks_IsKeptAndParsed()
        {
            var unit = TextParser("DaHongHui4");
            decimal w;
            Assert.Equal(0, unit.GetBalWeight("0\r\n1234", out w));
            Assert.Equal(0, unit.GetBalWeight("5", out w));
            // the buffered frame is parsed when the next chunk arrives
            Assert.Equal(1, unit.GetBalWeight("0", out w));
            Assert.Equal(12.345m, w);
        }

        private static string LiHengFrame(int grams, bool negative, bool badBcc)
        {
            byte[] f = { 0x01, 0x01, 0x07, 0x82, 0x00, (byte)(negative ? 1 : 0), (byte)(grams >> 16), (byte)(grams >> 8), (byte)grams, 0 };
            for (int i = 2; i <= 8; i++)
            {
                f[9] ^= f[i];
            }
            if (badBcc)
            {
                f[9] ^= 0xFF;
            }
            var sb = new StringBuilder();
            foreach (byte b in f)
            {
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        [Theory]
        [InlineData(1234, false, false, 1, 1.234)]
        [InlineData(500, true, false, 1, -0.5)]
        [InlineData(1234, false, true, 0, 0)]        // bad BCC: no reading
        public void LiHeng_ChecksumAndSign(int grams, bool negative, bool badBcc, int expectedCode, double expectedWeight)
        {
            var unit = new ElecGetWeightUnit(ScaleStandIn.Param("HCW-15KA", "COM1", "厉衡"));
            string hex = LiHengFrame(grams, negative, badBcc);
            decimal w;
            Assert.Equal(expectedCode, unit.GetPackBalWeight(hex, new byte[hex.Length / 2], out w));
            Assert.Equal((decimal)expectedWeight, w);
        }

        [Fact]
        public void LiHeng_FrameSplitOverChunks_IsKeptAndParsed()
        {
            var unit = new ElecGetWeightUnit(ScaleStandIn.Param("HCW-15KA", "COM1", "厉衡"));
            string hex = LiHengFrame(2500, false, false);
            decimal w;
            Assert.Equal(0, unit.GetPackBalWeight(hex.Substring(0, 10), new byte[5], out w));
            Assert.Equal(1, unit.GetPackBalWeight(hex.Substring(10), new byte[5], out w));
            Assert.Equal(2.5m, w);
        }

        [Fact]
        public void DingJian_WeightDigitsAfterHeader_AreParsed()
        {
            var unit = new ElecGetWeightUnit(ScaleStandIn.Param("电子秤", "COM1", "顶尖电子计价"));
            string hex = "02000F" + "30312E3235";     // 02 00 0F, then "01.25"
            decimal w;
            Assert.Equal(1, unit.GetPackBalWeight(hex, new byte[hex.Length / 2], out w));
            Assert.Equal(1.25m, w);
        }

        [Theory]
        [InlineData("双星I型", "303030303030303030303030303055|000600")]     // header split over two reads
        [InlineData("上向", "303030303030303030303030303030" + "55AA46" + "30")]
        [InlineData("凯贝宣", "303030303030303030303030303030" + "2E202020")]
        public void HeaderTooNearBufferEnd_GivesNoReading(string protocol, string chunks)
        {
            var unit = new ElecGetWeightUnit(ScaleStandIn.Param("电子秤", "COM1", protocol));
            decimal w;
            foreach (string chunk in chunks.Split('|'))
            {
                // not a zero weight marked usable: the caller waits for more data
                Assert.Equal(0, unit.GetPackBalWeight(chunk, new byte[chunk.Length / 2], out w));
            }
        }

    }
}
