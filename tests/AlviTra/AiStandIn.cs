using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AlviTra;
using Models;
using Xunit;

namespace Enterprise.Tests.AlviTra
{
    /// <summary>
    /// A private copy of the yutooaisdk.exe stand-in (stubs/yutooaisdk, built by its build.sh) in a
    /// temp folder, handed to CyraTroAiGrpcService.RunProcess as the work path; ends what it started.
    /// </summary>
    public sealed class AiStandIn : IDisposable
    {
        public readonly string WorkPath;
        public readonly CyraTroAiGrpcService Service = new CyraTroAiGrpcService();
        public readonly YOYOAIDelegateFunc Delegates = new YOYOAIDelegateFunc();
        public int Connects;

        public AiStandIn()
        {
            string built = FindBuiltStandIn();
            WorkPath = Path.Combine(Path.GetTempPath(), "yutooaisdk-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(WorkPath);
            // the Windows and macOS gRPC natives are not needed here
            foreach (string f in Directory.GetFiles(built).Where(f => !f.EndsWith(".dylib") && !Path.GetFileName(f).StartsWith("grpc_csharp_ext.")))
            {
                File.Copy(f, WorkPath + Path.GetFileName(f));
            }
            Delegates.GrpcConnectedEvent = () => Interlocked.Increment(ref Connects);
        }

        /// <summary>RunProcess as the programs call it; it returns once the channel is Ready.</summary>
        public void Run(string vendorCode = "V001", string vendorKey = "K001")
        {
            var run = Task.Run(() => Service.RunProcess(vendorCode, vendorKey, WorkPath, Delegates));
            if (!run.Wait(TimeSpan.FromSeconds(60)))
            {
                throw new TimeoutException("yutooaisdk stand-in did not come up from " + WorkPath);
            }
            // RunProcess returns when the channel is Ready; the client is set just before GrpcConnectedEvent
            Assert.True(WaitUntil(() => Connects > 0), "GrpcConnectedEvent not raised");
        }

        /// <summary>Ids of the stand-in processes started from this work path (Mono runs them as "mono").</summary>
        public List<int> Pids()
        {
            var pids = new List<int>();
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                int pid;
                if (!int.TryParse(Path.GetFileName(dir), out pid)) continue;
                try
                {
                    if (File.ReadAllText(dir + "/cmdline").Contains(WorkPath + "yutooaisdk.exe")) pids.Add(pid);
                }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
            return pids;
        }

        public void KillStandIn()
        {
            foreach (int pid in Pids())
            {
                try
                {
                    using (var p = System.Diagnostics.Process.GetProcessById(pid))
                    {
                        p.Kill();
                        p.WaitForExit(5000);
                    }
                }
                catch (ArgumentException) { }
                catch (InvalidOperationException) { }
            }
        }

        public static bool WaitUntil(Func<bool> condition, int seconds = 30)
        {
            var until = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > until) return false;
                Thread.Sleep(50);
            }
            return true;
        }

        public void Dispose()
        {
            try { Service.UnInit(); } catch (Exception) { }
            KillStandIn();
            try { Directory.Delete(WorkPath, true); } catch (Exception) { }
        }

        private static string FindBuiltStandIn()
        {
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string built = Path.Combine(dir.FullName, "stubs", "yutooaisdk", "bin", "Debug");
                if (File.Exists(Path.Combine(built, "yutooaisdk.exe"))) return built;
            }
            throw new FileNotFoundException("stubs/yutooaisdk/bin/Debug/yutooaisdk.exe not built (run stubs/yutooaisdk/build.sh)");
        }
    }
}
