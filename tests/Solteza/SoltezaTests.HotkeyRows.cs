using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace Enterprise.Tests.Solteza
{
    /// <summary>
    /// SOLTEZA's hotkey rows: the last row sends only the indexes it holds.
    /// </summary>
    public partial class SoltezaTests
    {
        [Fact]
        public void LastHotkeyRow_CarriesOnlyItsOwnIndexes()
        {
            File.WriteAllText(Path.Combine(dir, "Sys.ini"), "[Scale]\nIP=198.51.100.2\n");
            Directory.CreateDirectory(Path.Combine(dir, "DeleteFiles"));
            // 74 lines: field 3 of line i is slot 118 + i, so lines 10-73 fill row 2 (slots 128-191) and row 3 has none
            File.WriteAllLines(Path.Combine(dir, "DeleteFiles/hotkeys.txt"), Enumerable.Range(0, 74).Select(i => i + ";" + (i + 1) + ";0;" + (1000 + i)));
            Directory.CreateDirectory(Path.Combine(dir, "logs"));
            File.WriteAllText(Path.Combine(dir, "logs/plu.txt"), "10001;苹果;5.00\n");

            var p = Start("bash", "\"" + RunScript() + "\" \"" + dir + "\"");
            Assert.True(p.WaitForExit(90000), "SOLTEZA did not end");
            Assert.Equal(0, p.ExitCode);

            var req = File.ReadAllLines(Path.Combine(dir, "scale_received.txt"), Encoding.UTF8).Select(l => l.Split(new[] { ' ' }, 3)[2]).ToList();
            Assert.Contains("!CB0002:" + string.Join(",", Enumerable.Range(1010, 64)), req);
            Assert.Contains("!CB0003:" + string.Join(",", Enumerable.Repeat("0", 64)), req);
        }
    }
}
