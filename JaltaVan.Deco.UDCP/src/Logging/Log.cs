/*
 * Writes log entries through a Trace listener on an appended text file, filters them by level, and
 * rolls the file over to a .bak copy once its counted size reaches the limit. TRACE is defined so
 * that the Trace calls are kept in the build. CreateLog must run before logging, since it creates
 * the lock, the counters and the listener and then points Write at WriteLog. NoLog points Write at
 * a method that does nothing. Write stays null until one of the two has run.
 */
#define TRACE
using System;
using System.IO;
using System.Diagnostics;
using System.Security.Permissions;

namespace JaltaVan.Deco.UDCP.Logging
{
	public static class Log
	{
		private static object thisLock = null;
		private static int _level = LogLevel.Low;
		private static StreamWriter _traceFile = null;
		private static string _logFile = null;
		private static long LogSize = 0;
		private static long MaxSize = 0;
		private static int TraceListenerIndex = -1;

		internal static bool CreateLog(string fileName, int level, long maxSize)
		{
			try
			{
				// WriteLog locks on this object, so it depends on CreateLog having run.
				thisLock = new object();
				MaxSize = maxSize;
				_logFile = fileName;
				Level = level;

				FileIOPermission FilePermission;
				FilePermission = new FileIOPermission(FileIOPermissionAccess.AllAccess, _logFile);
				FilePermission.Demand();
				
				if (File.Exists(_logFile))
				{
					FileInfo file = new FileInfo(_logFile);
					// The count starts at the existing file's length, so text already in the file
					// counts toward the limit.
					LogSize = file.Length;
				}
				else LogSize = 0;
				
				_traceFile = File.AppendText(_logFile);

				TraceListenerIndex = Trace.Listeners.Add(new TextWriterTraceListener(_traceFile));

				Write = new dlgWrite(WriteLog);
				return true;
			}
			catch
			{
				// Any failure, including a denied permission, returns false and leaves Write as it
				// was.
				return false;
			}

		}

		internal static void NoLog()
		{
			Write = new dlgWrite(Dummy);
		}

		public delegate void dlgWrite(LogEntry Entry);
		public static dlgWrite Write = null;

		public static int Level
		{
			set
			{
				_level = value;
			}

			get
			{
				return _level;
			}

		}

		public static string FileName
		{
			get
			{
				return _logFile;
			}
		}

		public static string GetCanistersString(bool[] Canisters)
		{
			string CanisterString = "";

			// Turns flags into 1-based numbers; for example, {true, false, true} gives "1,3", and
			// no set flag gives "".
			for (int i = 0; i <= Canisters.GetUpperBound(0); i++)
			{
				if (Canisters[i])
				{
					if (CanisterString != "") CanisterString += ",";
					CanisterString += (i + 1).ToString();
				}
			}

			return CanisterString;

		}

		private static void WriteLog(LogEntry Entry)
		{
			string s;

			lock(thisLock)
			{
				// Entries whose level number is at or below the set level are written, so a higher
				// setting logs more.
				if (Entry.Level <= _level)
				{
					s = Entry.ToString(_level);
					Trace.WriteLine(s);
					Trace.Flush();
					// Counts characters without the line break, not bytes, so the size is
					// approximate.
					LogSize += s.Length;
				}
				
				// Checked on every call, even when the entry was filtered out.
				if (LogSize >= MaxSize)
				{
					// back_up the logfile
					String strBackup = Path.ChangeExtension(_logFile, ".bak");
					// delete old backup
					if (File.Exists(strBackup)) File.Delete(strBackup);
					// close trace
					Trace.Listeners.RemoveAt(TraceListenerIndex);
					_traceFile.Flush();
					_traceFile.Close();
					// move actual file to back up
					File.Move(_logFile, strBackup);
					// create new log file
					_traceFile = File.AppendText(_logFile);

					// create new trace with output to file
					TraceListenerIndex = Trace.Listeners.Add(new TextWriterTraceListener(_traceFile));
					// zero log-size
					LogSize = 0;

				}
			}
		}

		private static void Dummy(LogEntry Entry)
		{
		}
	}
}
