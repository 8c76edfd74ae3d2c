using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

namespace Enterprise.Tests.Solteza
{
    /// <summary>
    /// SOLTEZA.exe run as a process (MainForm ends it with Environment.Exit) in a temp folder of its own.
    /// </summary>
    public partial class SoltezaTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "solteza-" + Guid.NewGuid().ToString("N"));

        public SoltezaTests()
        {
            Directory.CreateDirectory(dir);
            File.Copy(typeof(SOLTEZA.MainForm).Assembly.Location, Path.Combine(dir, "SOLTEZA.exe"));
        }

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private static string RunScript()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            while (d != null && !File.Exists(Path.Combine(d, "stubs/scale_udp/run-solteza.sh"))) d = Path.GetDirectoryName(d);
            Assert.NotNull(d);
            return Path.Combine(d, "stubs/scale_udp/run-solteza.sh");
        }

        private static Process Start(string file, string args)
        {
            var psi = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            var p = Process.Start(psi);
            p.OutputDataReceived += (s, e) => { };
            p.ErrorDataReceived += (s, e) => { };
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            return p;
        }

        [Fact]
        public void DeletesHotkeysAndRecordsOnEveryScaleThenWritesFlag0AndExits()
        {
            File.WriteAllText(Path.Combine(dir, "Sys.ini"), "[Scale]\nIP=198.51.100.2,198.51.100.3\n");
            Directory.CreateDirectory(Path.Combine(dir, "DeleteFiles"));
            File.WriteAllText(Path.Combine(dir, "DeleteFiles/hotkeys.txt"), "1;7;0;8\n2;9;0;x\n");
            Directory.CreateDirectory(Path.Combine(dir, "logs"));
            File.WriteAllText(Path.Combine(dir, "logs/plu.txt"), "10001;苹果;5.00\n10002;香蕉;3.50\n");

            var p = Start("bash", "\"" + RunScript() + "\" \"" + dir + "\"");
            Assert.True(p.WaitForExit(90000), "SOLTEZA did not end");
            Assert.Equal(0, p.ExitCode);

            string ini = File.ReadAllText(Path.Combine(dir, "Sys.ini"), Encoding.UTF8);
            Assert.Contains("[Result]\nFlag=0\nMsg=素材删除素材表数据完成", ini.Replace("\r", ""));
            var got = File.ReadAllLines(Path.Combine(dir, "scale_received.txt"), Encoding.UTF8);
            // line i gives key slot i (field 1) and slot 118 + i (field 3); 118 is slot 54 of row 1
            var row1 = Enumerable.Repeat("0", 64).ToArray();
            row1[54] = "8";
            foreach (string scale in new[] { "198.51.100.2", "198.51.100.3" })
            {
                var req = got.Where(l => l.StartsWith(scale + " ")).Select(l => l.Split(new[] { ' ' }, 3)[2]).ToList();
                Assert.Contains("!CB0000:7,9," + string.Join(",", Enumerable.Repeat("0", 62)), req);
                Assert.Contains("!CB0001:" + string.Join(",", row1), req);
                Assert.Contains(req, r => r.StartsWith("!CB0003:"));
                Assert.Contains("!JM0000:0:10001;苹果;5.00", req);
                Assert.Contains("!JM0001:0:10002;香蕉;3.50", req);
            }
        }

        [Fact]
        public void WithoutSysIniShowsTheErrorAndWritesFlag1()
        {
            string ini = Path.Combine(dir, "Sys.ini");
            var p = Start("mono", "\"" + Path.Combine(dir, "SOLTEZA.exe") + "\"");
            try
            {
                string text = "";
                for (int i = 0; i < 300 && !text.Contains("Flag=1"); i++)
                {
                    Thread.Sleep(100);
                    if (File.Exists(ini)) text = File.ReadAllText(ini, Encoding.UTF8);
                }
                Assert.Contains("[Result]\nFlag=1\nMsg=配置文件不存在", text.Replace("\r", ""));
                // the window stays open with the error until 关闭
                Assert.False(p.HasExited);
            }
            finally
            {
                if (!p.HasExited) p.Kill();
                p.WaitForExit();
            }
        }
    }
}
