using System;
using System.IO;
using System.Text;
using global::SeviceLayer;
using Xunit;

namespace Enterprise.Tests.SeviceLayer
{
    public class LogTests
    {
        private static string LogFile(string sub)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", sub, DateTime.Now.ToString("yyyy-MM-dd") + ".log");
        }

        private static string Read(string file)
        {
            return File.Exists(file) ? File.ReadAllText(file, Encoding.UTF8) : "";
        }

        [Fact]
        public void NotesToFile_AppendsToTodaysLog()
        {
            string msg = "连接代码数据库有问题 " + Guid.NewGuid();
            Log4NetService.NotesToFile(msg);
            Assert.Contains(msg, Read(LogFile("")));
        }

        [Theory]
        [InlineData("是", true)]
        [InlineData("否", false)]
        [InlineData(null, false)]
        public void NotesToFile3_WritesScaleLogOnlyWhenSwitchedOn(string flag, bool written)
        {
            string msg = "电子秤型号：" + Guid.NewGuid();
            Log4NetService.NotesToFile3(msg, flag);
            Assert.Equal(written, Read(LogFile("Elec")).Contains(msg));
        }
    }
}
