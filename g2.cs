using System; using System.Diagnostics;
class G { static void Main(string[] a) { foreach (var p in Process.GetProcesses()) if (p.ProcessName.Contains("ython") || p.ProcessName.Contains("Craft")) Console.WriteLine(p.Id + " " + p.ProcessName); } }
