using System.Collections.Generic;
using System.Linq;
using System.Text;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using global::Models.PrintModels;
using Xunit;

namespace Enterprise.Tests.Receipts
{
    /// <summary>
    /// Layout rules of the sale receipt: paper width, wrapping of long names, member and discount lines.
    /// </summary>
    public class LayoutTests : ReceiptDb
    {
        private static string[] PrintAndRead(MemberInfoModel member, List<t_sale_payway_Model> pays, params string[] settings)
        {
            using (var printer = DeviceStandIn.Serial("COM5"))
            {
                PrintSettings(new[] { "PrnPort", printer.Port }.Concat(settings).ToArray());
                Assert.Equal(EnumPrinterStatus.Normal, PrnModelBusiness.PrnTickInfoThread(Master(), Details(), pays ?? Pays(), member, CommBusiness.sysPrnParam, new PrnSendModel(), 0));
                // text lines only, without the size/bold marks and the command lines
                return printer.WaitFor("[CUT]").Split('\n').Select(c => c.Replace("[2x]", "").Replace("[b]", "").TrimEnd())
                    .Where(c => c.Length > 0 && !c.StartsWith("[")).ToArray();
            }
        }

        private static int Width(string line)
        {
            return Encoding.GetEncoding("gb2312").GetByteCount(line);
        }

        /// <summary>58 mm paper holds 32 characters a line, 80 mm 48: the shared header line and the pay lines fill it.</summary>
        [Theory]
        [InlineData("32")]
        [InlineData("48")]
        public void PaperWidth_SetsTheLineWidth(string width)
        {
            int w = int.Parse(width);
            string[] lines = PrintAndRead(null, null, "PrnWordWidth", width, "ProductNumsWidth", (w / 3 - 1).ToString(), "ProductPriceWidth", (w / 3 - 1).ToString(), "ProductAmountWidth", (w / 3 - 1).ToString());
            string shared = lines.First(c => c.StartsWith("机号:01"));
            Assert.True(shared.EndsWith(" 收银员:1001 张三") && Width(shared) == w, shared);
            Assert.Equal(new string('-', w - 2), lines.First(c => c.StartsWith("---")));
            Assert.Equal(w, Width(lines.First(c => c.StartsWith("现金"))));
            Assert.True(lines.All(c => Width(c) <= w));
        }

        [Fact]
        public void LongName_WrapsInItsColumn_OtherColumnsStayOnTheFirstLine()
        {
            string[] lines = PrintAndRead(null, null, "ProductNameLine", "0", "ProductNameWidth", "8", "ProductNumsWidth", "6", "ProductPriceWidth", "8", "ProductAmountWidth", "10");
            int first = System.Array.IndexOf(lines, "矿泉水    3.00    2.50      7.50");
            Assert.True(first > 0);
            Assert.Equal(new[] { "矿泉水    3.00    2.50      7.50", "进口有机  1.00   20.00     20.00", "特级初榨", "橄榄油礼", "盒装", "------------------------------" },
                lines.Skip(first).Take(6).ToArray());
        }

        /// <summary>No chunk is wider than maxLength (a CJK character counts 2): the overflowing character starts the next chunk.</summary>
        [Fact]
        public void SplitStringByLength_ChunksStayWithinMaxLength()
        {
            Assert.Equal(new[] { "abcde", "fg" }, PrnModelBusiness.SplitStringByLength("abcdefg", 5));
            Assert.Equal(new[] { "特级", "初榨", "橄榄", "油" }, PrnModelBusiness.SplitStringByLength("特级初榨橄榄油", 5));
        }

        [Fact]
        public void MemberAndDiscountLines()
        {
            var member = new MemberInfoModel { vipno = "V0001", vipname = "王五", nowmoney = 50m, nowpoint = 12m };
            var pays = new List<t_sale_payway_Model>
            {
                new t_sale_payway_Model { payid = "03", payname = "储值卡", payamt = 27.5m, rramt = 27.5m, vipno = "V0001", vipnowmoney = 22.5m }
            };
            string[] lines = PrintAndRead(member, pays, "PMEVipCardNo", "1", "PMEVipName", "1", "PMEVipCardYe", "1", "PMEVipPayInfo", "1", "PMETotalYh", "1", "PrnYhDetail", "1");
            Assert.Contains("      1.00     20.00     20.00\n  原价:25.00           优惠:5.00\n------------------------------\n会员卡号:V0001\n会员姓名:王五\n储卡余额:50.00\n",
                string.Join("\n", lines));
            Assert.Contains("总金额:27.50\n优惠:5.00\n储值卡                     27.50\n卡号:V0001 余额:22.50\n", string.Join("\n", lines));
        }
    }
}
