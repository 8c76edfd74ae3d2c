using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading.Tasks;

namespace Enterprise.Tests.DralaLio
{
    /// <summary>
    /// Starts a Python stand-in from stubs/ on a free loopback port (it prints "PORT n" first) and stops it.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        private readonly Process process;
        public int Port { get; }
        public string Url => "http://127.0.0.1:" + Port;

        public StandIn(string script, string args = "")
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/', '\\'));
            }
            var info = new ProcessStartInfo("python3", "\"" + Path.Combine(dir, "stubs", script) + "\" --port 0 " + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            process = Process.Start(info);
            process.ErrorDataReceived += (s, e) => { };
            process.BeginErrorReadLine();
            Task<string> first = process.StandardOutput.ReadLineAsync();
            if (!first.Wait(TimeSpan.FromSeconds(15)) || first.Result == null || !first.Result.StartsWith("PORT "))
            {
                Dispose();
                throw new InvalidOperationException("stand-in " + script + " did not start");
            }
            Port = int.Parse(first.Result.Substring(5));
        }

        public void Dispose()
        {
            try
            {
                if (!process.HasExited) process.Kill();
                process.WaitForExit(5000);
            }
            catch (InvalidOperationException) { }
            process.Dispose();
        }

        /// <summary>
        /// A PNG with a coloured block (the picture's subject) on white.
        /// </summary>
        public static byte[] Picture(Color color, int left, int top, int width, int height)
        {
            using (var bitmap = new Bitmap(64, 64))
            {
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    using (var brush = new SolidBrush(color)) g.FillRectangle(brush, left, top, width, height);
                }
                var stream = new MemoryStream();
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }
    }
}
