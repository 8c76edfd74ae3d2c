namespace SeviceLayer.InterfaceService
{
	/// <summary>
	/// One entry per listed process, as filled by GetRunningExes.
	/// </summary>
	public class RunningExeInfo
	{
		/// <summary>
		/// 正在运行程序进程名称
		/// </summary>
		public string name { get; set; }
		/// <summary>
		/// 正在运行程序进程ID
		/// </summary>
		public int pid { get; set; }
		/// <summary>
		/// 正在运行程序进程路径
		/// </summary>
		public string path { get; set; }
		/// <summary>
		/// 正在运行程序占用内存
		/// </summary>
		public long memoryusage { get; set; }

		/// <summary>
		/// Starts as "", but GetRunningExes may overwrite it with null.
		/// </summary>
		public string description { get; set; } = "";
	}
}
