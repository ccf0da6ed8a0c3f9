using System.Diagnostics;
using System.IO;

namespace JaltaVan.Deco.UDCP.Config
{
	/// <summary>
	/// Finds the process that started the current process.
	/// </summary>
	public static class ParentProcess
	{
		/// <summary>
		/// Returns the parent of the current process. The parent's id is the fourth field of
		/// /proc/&lt;id&gt;/stat, counted after the command name in brackets, which may hold spaces.
		/// </summary>
		public static Process FindParentProcess()
		{
			string Stat = File.ReadAllText("/proc/" + Process.GetCurrentProcess().Id.ToString() + "/stat");
			string[] Fields = Stat.Substring(Stat.LastIndexOf(')') + 2).Split(' ');
			return Process.GetProcessById(int.Parse(Fields[1]));
		}
	}
}
