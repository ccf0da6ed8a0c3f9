/*
 * Public entry point that sets up logging, takes the driver implementation, starts watching the
 * command folder, and runs a thread that ends the process once the server is gone. StartLog or
 * NoLog must run first so that Log.Write is set. SetDriver must come before InitParser, which
 * calls Driver.GetConfig before reading UDCPConfig.CommandPath and starting the watcher.
 * StartServerCheck then starts the monitoring thread.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using JaltaVan.Deco.UDCP.Files;
using JaltaVan.Deco.UDCP.Config;
using JaltaVan.Deco.UDCP.Logging;
using JaltaVan.Deco.UDCP.Interface;

namespace JaltaVan.Deco.UDCP
{
	public static class UDCP
	{
		private static Thread trdServerChecker;
		/// <summary>
		/// Time between two checks that the server still runs, in milliseconds.
		/// </summary>
		private const int SERVERCHECKINTERVAL = 3000;
		internal static IUDCPInterface Driver = null;

		#region "Start, Open Log, Init etc"

		public static void StartLog()
		{
			// These keys are read without logging because the log is not open yet; the defaults
			// are a file beside the executable, a size of 1000000 and level Low.
			string logFile = (string)RegistryIO.ReadDriverKeyNoLogging("LogFile", Path.Combine(Application.StartupPath, "udcpdriver.log"));
			int logSize = (int)RegistryIO.ReadDriverKeyNoLogging("LogSize", 1000000);
			int logLevel = (int)RegistryIO.ReadDriverKeyNoLogging("LogLevel", LogLevel.Low);

			// A log that fails to open throws, so no entry is written.
			if (!Log.CreateLog(logFile, logLevel, logSize)) throw new Exception("Error Opening Log.");
			Log.Write(new LogEntry(LogLevel.Info, "********", "", ""));
			Log.Write(new LogEntry(LogLevel.Info, "LOG", "LOG OPENED", ""));

		}

		public static void NoLog()
		{
			Log.NoLog();
		}

		public static void SetDriver(IUDCPInterface IDriver)
		{
			Driver = IDriver;
		}
		#endregion

		#region "Init and Server Checker"
		public static void InitParser()
		{
			Driver.GetConfig();
			FolderWatcher.Start(UDCPConfig.CommandPath.Value, "*.*", 
				new FileSystemEventHandler(UDCPFileIO.FileChanged),
				new FileSystemEventHandler(UDCPFileIO.FileCreated),
				new FileSystemEventHandler(UDCPFileIO.FileDeleted),
				new RenamedEventHandler(UDCPFileIO.FileRenamed));
			// Leftover signal files and busy.flg are removed so that a stale state does not refuse
			// the first new command.
			UDCPFileIO.ClearCommandFlag();
			UDCPFileIO.ClearMessageFlag();
			UDCPFileIO.ClearReplyFlag();
			UDCPFileIO.ClearResultFlag();
			UDCPFileIO.ClearBusyFlag();
		}

		public static void StartServerCheck()
		{
			trdServerChecker = new Thread(new ThreadStart(ServerChecker));
			// A background thread, so it does not keep the process alive on its own.
			trdServerChecker.IsBackground = true;
			trdServerChecker.Start();
		}

		/// <summary>
		/// Checks every few seconds that the server which started the driver still runs, and ends
		/// the driver once it does not.
		/// </summary>
		private static void ServerChecker()
		{
			// The loop sleeps before its first check, so a stopped server is noticed within about
			// 3000 ms.
			do
			{
				Thread.Sleep(SERVERCHECKINTERVAL);
			}
			while (UDCPConfig.ServerRunning);

			Log.Write(new LogEntry(LogLevel.High, "UDCP", "SERVER CHECK", "Server application " + UDCPConfig.Server.Value + " is not running, driver ends."));
			// Ends the whole process with exit code 0, including any foreground command thread.
			Environment.Exit(0);
		}
		#endregion

		public static void SetMessageLevel(int Level)
		{
			clsMSG.SetMessageLevel(Level);
		}

		/// <summary>
		/// UDCPFileIO parses and executes commands through this object's CMD member.
		/// </summary>
		public static IUDCPCallback Callback = new UDCPCallback();
	}
}
