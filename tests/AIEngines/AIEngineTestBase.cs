using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using Enterprise.Tests.ComBusiness;
using Xunit;

namespace Enterprise.Tests.AIEngines
{
    /// <summary>
    /// A fresh database and logged-in store (ComBusinessDb), fresh engine objects in BYAIBusiness (as at program
    /// start) and the engine chosen by the AIPosType setting as InitParameter loads it.
    /// </summary>
    public abstract class AIEngineTestBase : ComBusinessDb
    {
        protected AIEngineTestBase()
        {
            // BYAIBusiness is touched only in NewEngines, so its type initialiser runs after Register
            WpfForMono.Register();
            CommBusiness.GlobalCurrWeight = 0;
            NewEngines();
        }

        private static void NewEngines()
        {
            BYAIBusiness.ProductByAIClick = false;
            BYAIBusiness.BZAIService = new BZAIService();
            BYAIBusiness.CZLAIService = new CZLAIService();
            BYAIBusiness.ShiFangAIService = new ShiFangAIService();
            BYAIBusiness.SanQingNiaoAIService = new SanQingNiaoAIService();
        }

        /// <summary>AI switched on for the till and engine <paramref name="aiPosType"/> chosen, then the settings load.</summary>
        protected static void UseEngine(string aiPosType, params string[] codeValues)
        {
            SetParam(Sid, "AIPosFlag", "1", Constants.SYS_PARAMETER);
            SetParam(Sid, "AIPosType", aiPosType, Constants.SYS_PARAMETER);
            for (int i = 0; i + 1 < codeValues.Length; i += 2)
            {
                SetParam(0, codeValues[i], codeValues[i + 1], "");
            }
            LoginAndLoadSettings();
        }

        protected static t_bi_product_Model Product(string productid, string code, string name, int pricetype = 4) =>
            new t_bi_product_Model { productid = productid, code = code, barcode = "69" + code, name = name, pricetype = pricetype, sellprice = 12.8m };

        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public static bool Listening(int port)
        {
            try
            {
                using (var c = new TcpClient())
                {
                    c.Connect(IPAddress.Loopback, port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public static bool WaitUntil(Func<bool> condition, int seconds = 15)
        {
            var until = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > until) return false;
                Thread.Sleep(50);
            }
            return true;
        }

        /// <summary>
        /// Copies the built exe stand-ins of <paramref name="folder"/> (stubs/ai_engines/bin/BZAI or CZLAI) to the
        /// folder of the path the engine starts; returns that folder (the caller deletes it).
        /// </summary>
        protected static string InstallExe(string folder, string exePath)
        {
            string target = Path.GetDirectoryName(exePath.Replace('\\', '/'));
            Directory.CreateDirectory(target);
            foreach (string f in Directory.GetFiles(Path.Combine(StubsDir(), "ai_engines", "bin", folder)))
            {
                File.Copy(f, Path.Combine(target, Path.GetFileName(f)), true);
            }
            return target;
        }

        public static string StubsDir()
        {
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                if (Directory.Exists(Path.Combine(dir.FullName, "stubs", "ai_engines"))) return Path.Combine(dir.FullName, "stubs");
            }
            throw new DirectoryNotFoundException("stubs/ai_engines");
        }
    }

    /// <summary>
    /// stubs/ai_engines/ai_engines.py for one engine on a free loopback port, with its tray (the weight in grams
    /// the simulated camera sees on the scale) in a temp file. The exe stand-ins find the same tray through
    /// AI_TRAY_FILE.
    /// </summary>
    public sealed class EngineStandIn : IDisposable
    {
        private readonly Process process;
        public readonly string TrayFile = Path.Combine(Path.GetTempPath(), "ai-tray-" + Guid.NewGuid().ToString("N"));
        public int Port { get; }
        public int FtpPort { get; }
        /// <summary>"code grams" of each sample the stand-in has kept.</summary>
        public readonly System.Collections.Generic.List<string> Samples = new System.Collections.Generic.List<string>();

        /// <summary>Waits until the stand-in has kept the sample (studies sent from a task arrive later).</summary>
        public void WaitForSample(string codeAndGrams)
        {
            Assert.True(AIEngineTestBase.WaitUntil(() => { lock (Samples) return Samples.Contains(codeAndGrams); }), "no sample " + codeAndGrams);
        }

        public EngineStandIn(string engine, string args = "")
        {
            Tray = 0;
            var info = new ProcessStartInfo("python3", "\"" + Path.Combine(AIEngineTestBase.StubsDir(), "ai_engines", "ai_engines.py") + "\" " + engine +
                " --port 0 --tray \"" + TrayFile + "\" " + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            process = Process.Start(info);
            process.ErrorDataReceived += (s, e) =>
            {
                if (e.Data != null && e.Data.StartsWith("SAMPLE ")) lock (Samples) Samples.Add(e.Data.Substring(7));
            };
            process.BeginErrorReadLine();
            Port = ReadNumber("PORT ");
            if (args.Contains("--ftp-port")) FtpPort = ReadNumber("FTP ");
        }

        private int ReadNumber(string prefix)
        {
            Task<string> line = process.StandardOutput.ReadLineAsync();
            if (!line.Wait(TimeSpan.FromSeconds(15)) || line.Result == null || !line.Result.StartsWith(prefix))
            {
                Dispose();
                throw new InvalidOperationException("ai_engines.py did not start");
            }
            return int.Parse(line.Result.Substring(prefix.Length));
        }

        /// <summary>Grams on the tray.</summary>
        public int Tray
        {
            set { File.WriteAllText(TrayFile, value.ToString()); }
        }

        public void Dispose()
        {
            try
            {
                if (process != null && !process.HasExited) process.Kill();
                process?.WaitForExit(5000);
            }
            catch (InvalidOperationException) { }
            process?.Dispose();
            File.Delete(TrayFile);
        }
    }
}
