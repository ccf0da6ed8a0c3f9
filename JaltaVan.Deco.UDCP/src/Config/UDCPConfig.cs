using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;
using JaltaVan.Deco.UDCP.Logging;
namespace JaltaVan.Deco.UDCP.Config
{
	/// <summary>
	/// Contains all UDCP driver configuration parameters.
	/// Parameters are read from and stored to the registry.
	/// </summary>
	public static class UDCPConfig
	{
		/// <summary>
		/// Registry key for the Server executable.
		/// </summary>
        public static readonly UDCPVariable<string> Server = new UDCPVariable<string>("Server");
        /// <summary>
        /// Registry key for the Server UDCP version.
        /// </summary>
        public static readonly UDCPVariable<string> ServerUDCPVersion = new UDCPVariable<string>("ServerUDCPVersion");
        /// <summary>
        /// Registry key for the active UDCP Version.
        /// </summary>
        public static readonly UDCPVariable<string> ActiveVersion = new UDCPVariable<string>("ActiveVersion");

		/// <summary>
		/// Holds the family used as the expected value by Installed and as the registry default
		/// written by Init; SetDefaultFamily, Init and InstallUDCPDriver all overwrite it.
		/// </summary>
		private static string defaultDispenserFamily;

		/// <summary>
		/// Method to set the default dispenser family.
		/// </summary>
		/// <param name="DispenserFamily">The dispenser family value.</param>
		public static void SetDefaultFamily(string DispenserFamily)
		{
			defaultDispenserFamily = DispenserFamily;
		}
		/// <summary>
		/// Registry key for the driver executable.
		/// </summary>
		public static UDCPVariable<string> Driver;

		/// <summary>
		/// defaultClientUDCPVersion is the UDCP protocol version which the driver will set as default setting.
		/// </summary>
		public static string defaultClientUDCPVersion = "1";
		/// <summary>
		/// Registry key for the UDCP driver command path.
		/// </summary>
		public static UDCPVariable<string> CommandPath;
		/// <summary>
		/// Registry key for the UDCP driver dispenser family.
		/// </summary>
		public static UDCPVariable<string> DispenserFamily;
		/// <summary>
		/// Registry key for the client UDCP version value.
		/// </summary>
		public static UDCPVariable<string> ClientUDCPVersion;

		/// <summary>
		/// Contains all variables from the registry, which have a default value.
		/// Call this method to ensure, that those values are set for all cases.
		/// </summary>
		public static void Init(string DispenserFamily)
		{
			// The family must be stored before the variables are created, because SetDefault below
			// writes it to the registry when the DispenserFamily key is absent.
			defaultDispenserFamily = DispenserFamily;
			// These variables are recreated on every Init, so any cached value from an earlier
			// call is discarded and the next read goes to the registry again.
			Driver = new UDCPVariable<string>("Driver");
			CommandPath = new UDCPVariable<string>("CommandPath");
			UDCPConfig.DispenserFamily = new UDCPVariable<string>("DispenserFamily");
			ClientUDCPVersion = new UDCPVariable<string>("ClientUDCPVersion");

			// SetDefault only writes when the key is missing, so values already in the registry
			// are kept; an existing install is never overwritten here.
			Driver.SetDefault(Application.ExecutablePath);
			CommandPath.SetDefault(Path.Combine(Application.StartupPath, "Commands"));
			UDCPConfig.DispenserFamily.SetDefault(defaultDispenserFamily);
			ClientUDCPVersion.SetDefault(defaultClientUDCPVersion);
		}

        /// <summary>
        /// Installs the required client settings into the registry.
        /// </summary>
        /// <param name="CommandPath">The commands directory where the driver is installed.</param>
        /// <param name="DispenserFamily">The dispenser family value.</param>
		public static void InstallUDCPDriver(string CommandPath, string DispenserFamily)
		{
			//Ensure that the given Command path exists:
			if (!Directory.Exists(CommandPath))
			{
				// CreateDirectory also creates any missing parent folders, so a nested command
				// path can be given.
				Directory.CreateDirectory(CommandPath);
			}
			//Set default values for the client (and which must have been written to the registry by this call)
			UDCPConfig.CommandPath.Value = CommandPath;
			// The driver is always recorded as UDCP.exe next to the running program, whatever Init
			// stored as the default; Installed compares against this same path.
			Driver.Value = Path.Combine(Application.StartupPath, "UDCP.exe");
			ClientUDCPVersion.Value = defaultClientUDCPVersion;
			UDCPConfig.DispenserFamily.Value = DispenserFamily;
			// Kept in step with the registry value so that Installed reports true straight after
			// this call.
			defaultDispenserFamily = DispenserFamily;
		}

		/// <summary>
		/// Returns true if the correct installation parameters are set in the registry.
		/// </summary>
		public static bool Installed
		{
			get
			{
				// The driver path comparison ignores case, as Windows paths do; the version and
				// family comparisons are case sensitive.
				return Driver.Value.ToUpper() == Path.Combine(Application.StartupPath, "UDCP.exe").ToUpper()
					  && Directory.Exists(CommandPath.Value)
					  && ClientUDCPVersion.Value == defaultClientUDCPVersion
					  && DispenserFamily.Value == defaultDispenserFamily;
			}
		}
		/// <summary>
		/// Updates the UDCP settings after changing the path.
		/// </summary>
		public static void ChangeRunningApp()
		{
			// Must be called after CommandPath changes, otherwise the folder watcher keeps
			// watching the old folder.
			Files.FolderWatcher.Path = CommandPath.Value;
		}
		/// <summary>
		/// Returns true if the processname of the associated server executable can be found in the 
		/// currently running processes.
		/// </summary>
		public static bool ServerRunning
		{
			get
			{
				// Server is a readonly field initialised at type load, so this check does not fail
				// in the shown code.
				if (Server != null)
				{
                    // Process names have no extension, so "Server.exe" in the registry is matched
                    // as "Server".
                    String filename = Path.GetFileNameWithoutExtension(Server.Value);
                    // GetUpperBound(0) is -1 for an empty array, so this is true when at least one
                    // process with that name exists.
                    bool running = GetProcessesByName(filename).GetUpperBound(0) >= 0;
					if (!running)
                        Log.Write(new LogEntry(LogLevel.Low, "CONFIG", "INFO", "Server application is not running."));
					return running;
				}
				else
					return false;
			}
		}
		/// <summary>
		/// Returns true if the ProcessName of the parent process is the same as the server processname.
		/// </summary>
		public static bool LaunchedByServer
		{
			get
			{
                // Short-circuits: when the server is not running, the parent process is never
                // looked up and the result is false.
                bool result = ServerRunning;
				if (result)
				{
                    String filename = Path.GetFileNameWithoutExtension(Server.Value);
					Process Parent = ParentProcess.FindParentProcess();
					String ParentName = Parent.ProcessName;
					result = Array.Exists(GetProcessesByName(filename), Other => Other.Id == Parent.Id);
					if (!result)
                        Log.Write(new LogEntry(LogLevel.Low, "CONFIG", "INFO", $"Driver was not launched by Server application. Launching application: {ParentName}"));
				}
				return result;
			}
		}

		/// <summary>
		/// Returns True if an instance of the UDCP Driver is already running
		/// </summary>
		public static bool AlreadyRunning
		{
			get
			{
				Process CurrentProcess = Process.GetCurrentProcess();
				string CurrentName = CurrentProcess.ProcessName;
				Process[] UDCPProcessList = GetProcessesByName(CurrentName);
				// The current process is itself in the list, so more than one entry means another
				// instance with the same name is running.
				return UDCPProcessList.Length > 1;
            }
		}

		/// <summary>
		/// Returns the processes named Name. Under Mono another process that runs a managed program
		/// is named after the runtime, so it is also found by the program file on its command line.
		/// </summary>
		public static Process[] GetProcessesByName(string Name)
		{
			List<Process> Found = new List<Process>(Process.GetProcessesByName(Name));
			foreach (Process Other in Process.GetProcesses())
			{
				try
				{
					string[] Args = File.ReadAllText("/proc/" + Other.Id.ToString() + "/cmdline").Split('\0');
					string Program = Array.Find(Args, Arg => Arg.EndsWith(".exe", StringComparison.OrdinalIgnoreCase));
					if (Other.ProcessName.StartsWith("mono") && Program != null && Path.GetFileNameWithoutExtension(Program) == Name)
						Found.Add(Other);
				}
				catch (IOException)
				{
					// The process has ended, or this is no Linux host.
				}
			}
			return Found.ToArray();
		}

		/// <summary>
        /// Returns the version number of the UDCPLib.
		/// </summary>
		public static String UDCPLibraryVersion
		{
			get { return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
		}
	}
}
