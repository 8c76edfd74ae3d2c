using System;
using System.Data;
using System.IO;
using System.Text;
using global::NPOI.SS.UserModel;
using global::NPOI.XSSF.UserModel;
using global::SeviceLayer.InterfaceService;
using Xunit;

namespace Enterprise.Tests.SeviceLayer
{
    public class FileJobTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "sevicelayer-" + Guid.NewGuid().ToString("N"));

        public FileJobTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private static DataTable PluTable()
        {
            var table = new DataTable();
            table.Columns.Add("a");
            table.Columns.Add("b");
            table.Columns.Add("c", typeof(decimal));
            table.Rows.Add("PLU", "品名", 0m);
            table.Rows.Add("1001", "苹果", 12.5m);
            table.Rows.Add("1002", "香蕉", 3m);
            return table;
        }

        [Fact]
        public void ExportXls_ThenImport_GivesRowsBack()
        {
            string file = Path.Combine(dir, "plu.xls");
            ExcelService.ExportExcel(PluTable(), file);

            // the export has no header row, so the import takes the first exported row as the header
            DataTable imported = ExcelService.ExcelToDataTableHelper(file, null);
            Assert.Equal(new[] { "PLU", "品名", "0" }, new[] { imported.Columns[0].ColumnName, imported.Columns[1].ColumnName, imported.Columns[2].ColumnName });
            Assert.Equal(2, imported.Rows.Count);
            Assert.Equal(new object[] { "1001", "苹果", "12.5" }, imported.Rows[0].ItemArray);
        }

        [Fact]
        public void ExportXlsx_WritesOoxmlTextCellsInSize10()
        {
            string file = Path.Combine(dir, "plu.xlsx");
            ExcelService.ExportExcel(PluTable(), file);
            using (var fs = File.OpenRead(file))
            {
                var book = new XSSFWorkbook(fs);
                ICell cell = book.GetSheetAt(0).GetRow(2).GetCell(1);
                Assert.Equal(CellType.String, book.GetSheetAt(0).GetRow(1).GetCell(2).CellType);
                Assert.Equal("香蕉", cell.StringCellValue);
                Assert.Equal(10, cell.CellStyle.GetFont(book).FontHeightInPoints);
            }
        }

        [Fact]
        public void ImportXls_HeaderStartingInColumnB_KeepsValuesUnderTheirHeaders()
        {
            string file = Path.Combine(dir, "shifted.xls");
            var book = new global::NPOI.HSSF.UserModel.HSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            IRow header = sheet.CreateRow(0);
            header.CreateCell(1).SetCellValue("PLU");
            header.CreateCell(2).SetCellValue("品名");
            IRow row = sheet.CreateRow(1);
            row.CreateCell(1).SetCellValue("1001");
            row.CreateCell(2).SetCellValue("苹果");
            using (var fs = File.Create(file))
            {
                book.Write(fs);
            }

            DataTable imported = ExcelService.ExcelToDataTableHelper(file, null);
            Assert.Equal(new object[] { "1001", "苹果" }, imported.Rows[0].ItemArray);
        }

        [Theory]
        [InlineData("missing.xls")]
        [InlineData("plu.xlsx")]
        public void Import_MissingFileOrXlsx_ReturnsNull(string name)
        {
            if (name.EndsWith(".xlsx"))
            {
                ExcelService.ExportExcel(PluTable(), Path.Combine(dir, name));
            }
            Assert.Null(ExcelService.ExcelToDataTableHelper(Path.Combine(dir, name), null));
        }

        [Theory]
        [InlineData("托特2", "TT2")]
        [InlineData("大华ACS-30AB", "DHACS-30AB")]
        public void ChineseToSpell_GivesAsciiFileName(string name, string expected)
        {
            Assert.Equal(expected, ChineseToSpell.Convert(name));
        }

        [Fact]
        public void IniWriteValue_AddsAndRewritesKeys()
        {
            string ini = Path.Combine(dir, "IPMESSAGE.INI");
            var config = new INIFileService(ini);
            config.IniWriteValue("SCALING", "DOWNNUM", "");
            config.IniWriteValue("1", "SCALING_IP", "192.0.2.10");
            config.IniWriteValue("1", "Equipment_name", "收银秤");
            config.IniWriteValue("SCALING", "DOWNNUM", "1");
            config.IniWriteValue("1", "SCALING_IP", "192.0.2.11");

            Assert.Equal(new[] { "[SCALING]", "DOWNNUM=1", "[1]", "SCALING_IP=192.0.2.11", "Equipment_name=收银秤" },
                File.ReadAllLines(ini, Encoding.GetEncoding("GB2312")));
        }
    }
}
