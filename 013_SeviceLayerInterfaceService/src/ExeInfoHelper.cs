/*
 * Collects information from the local Windows machine. GetInstalledExes queries WMI's
 * Win32_Product class for installed products. GetRunningExes walks Process.GetProcesses and keeps
 * one entry per name and description. GetProcessUserName asks WMI for the owner of a single
 * process ID. The results fill InstalledExeInfo and RunningExeInfo objects, and failures become
 * defaults or fallback values instead of exceptions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;

namespace SeviceLayer.InterfaceService
{
	public static class ExeInfoHelper
	{
		/// <summary>
		/// 获取已安装的程序
		/// </summary>
		public static List<InstalledExeInfo> GetInstalledExes()
		{
			List<InstalledExeInfo> list = new List<InstalledExeInfo>();
			ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Product");
			foreach (ManagementObject managementObject in searcher.Get())
			{
				InstalledExeInfo exe = new InstalledExeInfo();
				// A WMI property that is null becomes a null string through ?., so each field of
				// InstalledExeInfo may be null.
				exe.Name = managementObject["Name"]?.ToString();
				exe.Version = managementObject["Version"]?.ToString();
				exe.InstallLocation = managementObject["InstallLocation"]?.ToString();
				exe.Publisher = managementObject["Publisher"]?.ToString();

				list.Add(exe);

			}
			return list;
		}
		/// <summary>
		/// 获取正在运行程序
		/// </summary>
		public static List<RunningExeInfo> GetRunningExes()
		{
			List<RunningExeInfo> list = new List<RunningExeInfo>();

			Process[] allProcesses = Process.GetProcesses();
			foreach (Process process in allProcesses)
			{
				try
				{
					var item = new RunningExeInfo();
					item.name = process.ProcessName;
					item.pid = process.Id;
					try
					{
						// Memory and module reads can throw, for example on processes the caller
						// cannot open. Each read has its own catch, so one failure does not lose
						// the other fields. On failure, memoryusage stays 0 and description keeps
						// its default "".
						item.memoryusage = process.WorkingSet64;

					}
					catch
					{

					}

					try
					{
						item.path = process.MainModule?.FileName;
						item.description = process.MainModule?.FileVersionInfo?.FileDescription;
					}
					catch (Exception)
					{
					}

					// A process is dropped only when an entry already listed has the same name and
					// an equal, non-null description. For example, a second process with the same
					// name and description "" is dropped, while one with a null description is
					// always added.
					if (!list.Any(c => c.name.Equals(item.name) && c.description != null && c.description.Equals(item.description)))
					{
						list.Add(item);
					}

				}
				catch (Exception)
				{

				}
			}
			return list;
		}
		/// <summary>
		/// 获取用户名
		/// </summary>
		/// <param name="pID"></param>
		/// <returns></returns>
		public static string GetProcessUserName(int pID)
		{


			string str = string.Empty;


			try
			{
				// The query selects by ID, and GetOwner runs on the first match only. The method
				// returns an empty string when nothing matches, and "SYSTEM" when any step throws.
				SelectQuery sq = new SelectQuery("Select * from Win32_Process Where ProcessID = " + pID.ToString());
				ManagementObjectSearcher searcher = new ManagementObjectSearcher(sq);


				foreach (ManagementObject disk in searcher.Get())
				{
					ManagementBaseObject mboOwner = null;
					// obtain in-parameters for the method
					ManagementBaseObject inParams = disk.GetMethodParameters("GetOwner");

					// Execute the method and obtain the return values.
					mboOwner = disk.InvokeMethod("GetOwner", inParams, null);
					str = Convert.ToString(mboOwner["User"]);
					break;
				}
			}
			catch
			{
				str = "SYSTEM";
			}

			return str;


		}
	}
}
