// Stand-in for the vendor AI camera program "yutooaisdk.exe" (not obtainable). 010 AlviTra's
// CyraTroAiGrpcService starts it as  <workPath>yutooaisdk.exe -p <port> -c <vendorCode> -k <vendorKey>
// and talks gRPC to it on 127.0.0.1:<port>. This exe serves the same contract (015's .proto files,
// service YoYo.YuTooAiPb.V1.YoYoAiPublic) on 127.0.0.1:<port> and runs until it is killed.
// Its state (synced PLUs, study samples, activation, camera area) lives in <exe dir>/yutooaisdk_data/.
using System;
using System.IO;
using System.Threading;
using EvdaRen.FenneBex;
using Grpc.Core;

namespace YuTooAiSdkStandIn
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port = 0;
            string vendorCode = null;
            string vendorKey = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "-p": int.TryParse(args[i + 1], out port); break;
                    case "-c": vendorCode = args[i + 1]; break;
                    case "-k": vendorKey = args[i + 1]; break;
                }
            }
            if (port <= 0 || port > 65535)
            {
                Console.Error.WriteLine("参数错误: -p <port>");
                return 2;
            }
            if (string.IsNullOrWhiteSpace(vendorCode) || string.IsNullOrWhiteSpace(vendorKey))
            {
                Console.Error.WriteLine("参数错误: -c <vendorCode> -k <vendorKey>");
                return 3;
            }

            string dataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "yutooaisdk_data");
            var service = new AiPublicService(dataDir, vendorCode);
            Server server = new Server
            {
                Services = { YoYoAiPublic.BindService(service) },
                Ports = { new ServerPort("127.0.0.1", port, ServerCredentials.Insecure) }
            };
            try
            {
                server.Start();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("端口 " + port + " 监听失败: " + ex.Message);
                return 4;
            }
            Console.Error.WriteLine("yutooaisdk stand-in listening on 127.0.0.1:" + port);

            // 一直运行到被结束；父进程（启动它的程序）退出后也退出，不留孤儿进程。
            int parent = ParentPid();
            while (parent <= 1 || Directory.Exists("/proc/" + parent) || !Directory.Exists("/proc"))
            {
                Thread.Sleep(1000);
            }
            server.KillAsync().Wait(2000);
            return 0;
        }

        private static int ParentPid()
        {
            try
            {
                // /proc/self/stat: "pid (comm) state ppid ..."
                string stat = File.ReadAllText("/proc/self/stat");
                string[] f = stat.Substring(stat.LastIndexOf(')') + 2).Split(' ');
                return int.Parse(f[1]);
            }
            catch
            {
                return 0;
            }
        }
    }
}
