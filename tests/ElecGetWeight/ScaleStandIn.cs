using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using global::Models.DeviceModels;

namespace Enterprise.Tests.ElecGetWeight
{
    /// <summary>
    /// The stand-ins of stubs/scale_dll and stubs/serial_scale as the tests use them: a log file per test
    /// (ELEC_STUB_LOG), the weight the vendor DLLs hand out (ELEC_STUB_WEIGHT), the scales that answer on
    /// the network (ELEC_STUB_SCALES), and the pty scale process.
    /// </summary>
    internal sealed class ScaleStandIn : IDisposable
    {
        public static readonly string BinDir = AppDomain.CurrentDomain.BaseDirectory;

        public readonly string Dir;
        public readonly string LogFile;
        private Process scaleProcess;
        private string scaleOutput = "";

        public ScaleStandIn()
        {
            Dir = Path.Combine(Path.GetTempPath(), "elecscale-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            LogFile = Path.Combine(Dir, "stub.log");
            Environment.SetEnvironmentVariable("ELEC_STUB_LOG", LogFile);
            Environment.SetEnvironmentVariable("ELEC_STUB_WEIGHT", null);
            Environment.SetEnvironmentVariable("ELEC_STUB_SCALES", null);
        }

        public string Log
        {
            get { return File.Exists(LogFile) ? File.ReadAllText(LogFile) : ""; }
        }

        public static ElectronicParam Param(string elecName, string port, string protocol)
        {
            return new ElectronicParam
            {
                ElecName = elecName,
                ElecPort = port,
                ElecBaud = "9600",
                PortType = "com",
                ElecInitDLL = "0",
                WeightUnit = "公斤",
                WeightAuto = "手动",
                GetWeightStabilizeMode = "0",
                ElecComLog = "否",
                ElecBusinessGetWeightCom = protocol,
                DigitalScaleBarCodeRetention = "7",
                DigitalDownPromotePrice = "零售价",
                DigitalScaleUnit = "公斤",
                DigitalScaleBarCodeType = "EAN-13",
                DigitalScaleBarCodeId = "21",
            };
        }

        [DllImport("__Internal")]
        private static extern void mono_dllmap_insert(IntPtr assembly, string dll, string func, string tdll, string tfunc);

        private static bool ttyShimMapped;

        /// <summary>
        /// Lets Mono's SerialPort open a pty: MonoPosixHelper's modem-line calls go to libttyshim.so.
        /// </summary>
        public static void MapTtyShim()
        {
            if (ttyShimMapped)
            {
                return;
            }
            string shim = Path.Combine(BinDir, "libttyshim.so");
            mono_dllmap_insert(IntPtr.Zero, "MonoPosixHelper", "set_signal", shim, "set_signal");
            mono_dllmap_insert(IntPtr.Zero, "MonoPosixHelper", "get_signals", shim, "get_signals");
            ttyShimMapped = true;
        }

        /// <summary>
        /// Starts the pty scale; returns the port path (a link to the pty) once it exists.
        /// </summary>
        public string StartSerialScale(string model, string weights, string flag = null)
        {
            string link = Path.Combine(Dir, "COM3");
            var psi = new ProcessStartInfo(Path.Combine(BinDir, "scale"), "\"" + link + "\" " + model + " " + weights + (flag == null ? "" : " " + flag))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            scaleProcess = Process.Start(psi);
            scaleProcess.OutputDataReceived += (s, e) => { if (e.Data != null) { lock (this) { scaleOutput += e.Data + "\n"; } } };
            scaleProcess.BeginOutputReadLine();
            Wait(() => File.Exists(link), 5000);
            return link;
        }

        /// <summary>What the program sent to the scale, as hex lines.</summary>
        public string ScaleReceived
        {
            get { lock (this) { return scaleOutput; } }
        }

        public static bool Wait(Func<bool> done, int timeoutMs)
        {
            var sw = Stopwatch.StartNew();
            while (!done())
            {
                if (sw.ElapsedMilliseconds > timeoutMs)
                {
                    return false;
                }
                Thread.Sleep(20);
            }
            return true;
        }

        public void Dispose()
        {
            if (scaleProcess != null && !scaleProcess.HasExited)
            {
                scaleProcess.Kill();
                scaleProcess.WaitForExit(2000);
            }
            Environment.SetEnvironmentVariable("ELEC_STUB_LOG", null);
            Environment.SetEnvironmentVariable("ELEC_STUB_WEIGHT", null);
            Environment.SetEnvironmentVariable("ELEC_STUB_SCALES", null);
            try
            {
                Directory.Delete(Dir, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
