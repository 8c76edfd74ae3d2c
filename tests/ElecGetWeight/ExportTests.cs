using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Xml;
using global::ElecGetWeight.BaseGetWeight;
using global::Models.DBModels;
using global::Models.DeviceModels;
using NPOI.HSSF.UserModel;
using Xunit;

namespace Enterprise.Tests.ElecGetWeight
{
    /// <summary>
    /// Job 4: the product file for a scale format (ElecExportProc as 002's export screen calls it, and each
    /// branch of ElecExportFile).
    /// </summary>
    [Collection("ElecGetWeight")]
    public class ExportTests : IDisposable
    {
        // the code joins the application folder and the file name without a separator
        private static readonly string AppDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
        private static readonly Encoding Gb2312 = Encoding.GetEncoding("GB2312");
        private readonly ScaleStandIn standIn = new ScaleStandIn();
        private readonly string[] appFiles = { "silow.txt", "樂水TXT.txt", "开始.csv", "hotkey.txt", "temp-export-product-comment.txt" };

        public void Dispose()
        {
            foreach (string name in appFiles)
            {
                File.Delete(AppDir + name);
                File.Delete(name);
            }
            foreach (string side in new[] { "UT-6100", "dalvedex", "DZCGSA", "QADZCBQExcelY", "CSV", "T2" })
            {
                File.Delete(AppDir + side + "-silow.txt");
            }
            standIn.Dispose();
        }

        internal static ObservableCollection<t_bi_product_Model> Products()
        {
            return new ObservableCollection<t_bi_product_Model>
            {
                new t_bi_product_Model { code = "1001", name = "苹果", sellprice = 12.5m, pricetype = 0, unit = "斤", validday = 0, comment = "产地山东" },
                new t_bi_product_Model { code = "1002", name = "面包", sellprice = 6m, pricetype = 1, unit = "个", validday = 3 },
            };
        }

        private ElecGetWeightUnit Unit()
        {
            return new ElecGetWeightUnit(ScaleStandIn.Param("电子秤", "COM1", ""));
        }

        [Fact]
        public void ElecExportProc_WritesTheProductFileOfTheFormat()
        {
            var ret = Unit().ElecExportProc(new ElecDevItem { subelecformat = "UT-6100", downhotkey = true }, Products(), Path.Combine(standIn.Dir, "plu"), true);

            Assert.True(ret.DownloadSuccess);
            Assert.Equal("1001,苹果,12.50,公斤,7\r\n1002,面包,6.00,个,3\r\n", File.ReadAllText(Path.Combine(standIn.Dir, "plu.txt"), Gb2312));
            Assert.Equal(File.ReadAllText(Path.Combine(standIn.Dir, "plu.txt"), Gb2312), File.ReadAllText(AppDir + "UT-6100-silow.txt", Gb2312));
            Assert.Equal("1,1001\r\n2,1002\r\n", File.ReadAllText("hotkey.txt", Gb2312));
            Assert.Equal("1001,产地山东\r\n", File.ReadAllText("temp-export-product-comment.txt", Gb2312));
        }

        [Fact]
        public void ElecExportProc_WithoutFormatName_ExportsNothing()
        {
            var ret = Unit().ElecExportProc(new ElecDevItem { subelecformat = "确定" }, Products(), Path.Combine(standIn.Dir, "plu"), true);
            Assert.False(ret.DownloadSuccess);
            Assert.Equal("没有输入电表名称", ret.DownloadRetStr);
            Assert.False(File.Exists(Path.Combine(standIn.Dir, "plu.txt")));
        }

        [Fact]
        public void Tuote2_WritesAnXlsWorkbook()
        {
            var ret = Unit().ElecExportFile(new ElecDevItem { subelecformat = "托特2" }, Products(), Path.Combine(standIn.Dir, "plu.txt"));
            Assert.True(ret.DownloadSuccess);
            using (var stream = File.OpenRead(Path.Combine(standIn.Dir, "plu.xls")))
            {
                var sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                Assert.Equal("1001", sheet.GetRow(0).GetCell(0).StringCellValue);
                Assert.Equal("面包", sheet.GetRow(1).GetCell(1).StringCellValue);
                Assert.Equal("6.00", sheet.GetRow(1).GetCell(2).StringCellValue);
            }
        }

        [Theory]
        [InlineData("dalvedex", "silow.txt", "GB2312")]
        [InlineData("电子秤格式A", "silow.txt", "GB2312")]
        [InlineData("乔安电子秤标签Excel云", "樂水TXT.txt", "Default")]
        public void TextFormats_WriteTheFixedFileInTheAppFolder(string format, string fileName, string encoding)
        {
            var ret = Unit().ElecExportFile(new ElecDevItem { subelecformat = format }, Products(), Path.Combine(standIn.Dir, "plu"));
            Assert.True(ret.DownloadSuccess);
            Encoding enc = encoding == "GB2312" ? Gb2312 : Encoding.Default;
            Assert.StartsWith("1001,苹果,12.50,公斤,7\r\n", File.ReadAllText(AppDir + fileName, enc));
            Assert.False(File.Exists(Path.Combine(standIn.Dir, "plu.txt")));
        }

        [Fact]
        public void Csv_WritesTheTableToKaiShiCsv()
        {
            var ret = Unit().ElecExportFile(new ElecDevItem { subelecformat = "CSV" }, Products(), Path.Combine(standIn.Dir, "plu"));
            Assert.True(ret.DownloadSuccess);
            string[] lines = File.ReadAllLines(AppDir + "开始.csv");
            Assert.Equal(new[] { "编码,名称,单价,单位,保质天数", "1001,苹果,12.50,公斤,7", "1002,面包,6.00,个,3" }, lines);
        }

        [Fact]
        public void JwAuditTare_WritesRootRowXml()
        {
            var ret = Unit().ElecExportFile(new ElecDevItem { subelecformat = "JW-Audit（去皮秤）" }, Products(), Path.Combine(standIn.Dir, "plu.xml"));
            Assert.True(ret.DownloadSuccess);
            var doc = new XmlDocument();
            doc.Load(Path.Combine(standIn.Dir, "plu.txt"));
            XmlNodeList rows = doc.SelectNodes("/root/row");
            Assert.Equal(2, rows.Count);
            Assert.Equal("苹果", rows[0]["name"].InnerText);
            Assert.Equal("千克", rows[1]["unit"].InnerText);
        }

        [Fact]
        public void JwAudit_ElementNamesAreHidden_SoTheExportFails()
        {
            // ROWSET/ROW layout: its element names come from the hidden strings, which are not decoded
            var ret = Unit().ElecExportFile(new ElecDevItem { subelecformat = "JW-audit" }, Products(), Path.Combine(standIn.Dir, "plu.xml"));
            Assert.False(ret.DownloadSuccess);
            Assert.Equal("没有找到路径", ret.DownloadRetStr);
            Assert.False(File.Exists(Path.Combine(standIn.Dir, "plu.txt")));
        }

        [Fact]
        public void PromotionPrice_IsExportedWhenChosen()
        {
            var param = ScaleStandIn.Param("电子秤", "COM1", "");
            param.DigitalDownPromotePrice = "促销价";
            param.getPromotionPrice = p => p.code == "1001" ? new ElecDonwPromitonPriceModel { promPrice = 9.9m } : null;
            var ret = new ElecGetWeightUnit(param).ElecExportFile(new ElecDevItem { subelecformat = "UT-6100" }, Products(), Path.Combine(standIn.Dir, "plu"));
            Assert.True(ret.DownloadSuccess);
            Assert.Equal("1001,苹果,9.90,公斤,7\r\n1002,面包,6.00,个,3\r\n", File.ReadAllText(Path.Combine(standIn.Dir, "plu.txt"), Gb2312));
        }

        [Theory]
        [InlineData(" ", "7", 2, "电子称下载路径错误")]
        [InlineData("plu", "", 2, "电子称下载路径错误")]     // no shelf-life setting
        [InlineData("plu", "7", 0, "没有温馨提示")]          // nothing to export
        public void Refusals(string path, string retention, int productCount, string expected)
        {
            var param = ScaleStandIn.Param("电子秤", "COM1", "");
            param.DigitalScaleBarCodeRetention = retention;
            var products = Products();
            while (products.Count > productCount)
            {
                products.RemoveAt(0);
            }
            string target = path == " " ? path : Path.Combine(standIn.Dir, path);
            var ret = new ElecGetWeightUnit(param).ElecExportFile(new ElecDevItem { subelecformat = "UT-6100" }, products, target);
            Assert.False(ret.DownloadSuccess);
            Assert.Equal(expected, ret.DownloadRetStr);
            Assert.Empty(Directory.GetFiles(standIn.Dir));
        }
    }
}
