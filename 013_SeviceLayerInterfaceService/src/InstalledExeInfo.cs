/*
 * Holds one installed program's name, version, install location and publisher. Each value may be
 * null, as GetInstalledExes fills them.
 */
using System;

namespace SeviceLayer.InterfaceService
{
	public class InstalledExeInfo
	{
		/// <summary>
		/// 已安装程序名
		/// </summary>
		public string Name { get; set; }
		public string Version { get; set; }
		public string InstallLocation { get; set; }
		public string Publisher { get; set; }
	}
}
