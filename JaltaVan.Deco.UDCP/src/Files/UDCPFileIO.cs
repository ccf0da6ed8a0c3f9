/*
 * Runs a file-based handshake in the command folder, where data files such as cmd.dat are paired
 * with .sig signal files and a busy.flg marker, and a file's presence acts as the flag. Folder
 * watcher events arrive here; each handler reapplies the internal culture and logs the event.
 * Creation of a command or reply signal starts a thread that checks for the matching data file,
 * parses it, deletes both files, and then executes or pushes an error to ErrorQueue. An abort
 * signal deletes its files and calls the driver's Abort. Deletion of msg.sig releases the wait
 * handle used by WaitForMessageCleared.
 */
using System;
using System.IO;
using JaltaVan.Deco.UDCP.Config;
using JaltaVan.Deco.UDCP.Logging;
using JaltaVan.Deco.UDCP.Error;
using System.Threading;

namespace JaltaVan.Deco.UDCP.Files
{
	internal static class UDCPFileIO
	{
		#region Events

		internal static void FileChanged(object source, FileSystemEventArgs e)
		{
			// The culture is per thread and watcher events may arrive on another thread, so each
			// handler sets it before doing any work.
			Culture.SetInternalCulture();
			Log.Write(new LogEntry(5, "FOLDER", "FILE CHANGED", "File: " + e.FullPath));
		}

		internal static void FileCreated(object source, FileSystemEventArgs e)
		{
			Culture.SetInternalCulture();
			Log.Write(new LogEntry(5, "FOLDER", "FILE CREATED", "File: " + e.FullPath));
			HandleNewFile(e.FullPath);
		}

		internal static void FileDeleted(object source, FileSystemEventArgs e)
		{
			Culture.SetInternalCulture();
			Log.Write(new LogEntry(5, "FOLDER", "FILE DELETED", "File: " + e.FullPath));
			HandleDeleteFile(e.FullPath);
		}

		internal static void FileRenamed(object source, RenamedEventArgs e)
		{
			Culture.SetInternalCulture();
			Log.Write(new LogEntry(5, "FOLDER", "FILE RENAMED", "Old name: " + e.OldFullPath + ", New name: " + e.FullPath));
			// A rename is handled as deletion of the old name followed by creation of the new one,
			// so renaming a file to cmd.sig starts a command.
			HandleDeleteFile(e.OldFullPath);
			HandleNewFile(e.FullPath);
		}
		#endregion

		#region File Names
		/// <summary>
		/// The values index strFiles, so the two must keep the same order; UNKNOWN sits one past
		/// the last name.
		/// </summary>
		internal enum enumFiles
		{
			CMD_DAT,
			CMD_SIG,
			BUSY_FLG,
			RESULT_DAT,
			RESULT_SIG,
			ABORT_DAT,
			ABORT_SIG,
			MSG_DAT,
			MSG_SIG,
			REPLY_DAT,
			REPLY_SIG,
			UNKNOWN
		};

		private static string[] strFiles = new string[] 
		{
			"cmd.dat",
			"cmd.sig",
			"busy.flg",
			"result.dat",
			"result.sig",
			"abort.dat",
			"abort.sig",
			"msg.dat",
			"msg.sig",
			"reply.dat",
			"reply.sig"
		};
		#endregion

		#region File IO stuff
		internal static string GetUDCPFile(enumFiles FileNum)
		{
			// Joins with a backslash, so paths take the Windows form.
			return UDCPConfig.CommandPath + "\\" + strFiles[(int)FileNum]; 
		}

		internal static void ClearBusyFlag()
		{
			DeleteFile(enumFiles.BUSY_FLG);
		}

		internal static void ClearCommand()
		{
			DeleteFile(enumFiles.CMD_DAT);
		}

		internal static void ClearAbort()
		{
			DeleteFile(enumFiles.ABORT_DAT);
		}

		internal static void ClearReply()
		{
			DeleteFile(enumFiles.REPLY_DAT);
		}

		internal static void ClearCommandFlag()
		{
			DeleteFile(enumFiles.CMD_SIG);
		}

		internal static void ClearAbortFlag()
		{
			DeleteFile(enumFiles.ABORT_SIG);
		}

		internal static void ClearReplyFlag()
		{
			DeleteFile(enumFiles.REPLY_SIG);
		}

		internal static void ClearMessageFlag()
		{
			DeleteFile(enumFiles.MSG_SIG);
		}

		internal static void ClearResultFlag()
		{
			DeleteFile(enumFiles.RESULT_SIG);
		}

		internal static void SetBusyFlag()
		{
			CreateFile(enumFiles.BUSY_FLG);
		}

		internal static void SetResultFlag()
		{
			CreateFile(enumFiles.RESULT_SIG);
		}

		internal static void SetMessageFlag()
		{
			CreateFile(enumFiles.MSG_SIG);
		}

		internal static bool BusyFlag()
		{
			return FileExists(enumFiles.BUSY_FLG);
		}

		internal static bool ResultFlag()
		{
			return FileExists(enumFiles.RESULT_SIG);
		}

		internal static bool MessageFlag()
		{
			return FileExists(enumFiles.MSG_SIG);
		}

		internal static bool CommandFlag()
		{
			return FileExists(enumFiles.CMD_SIG);
		}

		internal static bool AbortFlag()
		{
			return FileExists(enumFiles.ABORT_SIG);
		}
		#endregion

		#region Async handlers
		private static void HandleNewFile(string FullPath)
		{
			string s = Path.GetFileName(FullPath).ToLower();
			bool isUnknownFile = false;

			switch (GetUDCPFileEnum(s))
			{
				case enumFiles.CMD_DAT:

					// A new cmd.dat is only reported when it arrives while busy with a command
					// signal present; in every case the command runs only when cmd.sig appears.
					if (BusyFlag() == true && CommandFlag() == true)
					{
						ErrorQueue.Push((int)UDCPResult.DISPENSER_BUSY);
					}

					break;

				case enumFiles.CMD_SIG:
					// This is a foreground thread, so a running command keeps the process alive
					// until it finishes, while the abort and reply threads are background threads.
					Thread CommandThread = new Thread(new ThreadStart(ProcessCommandFile));
					CommandThread.IsBackground = false;
					CommandThread.Start();
					break;

				case enumFiles.ABORT_SIG:
					Thread AbortThread = new Thread(new ThreadStart(ProcessAbortFile));
					AbortThread.IsBackground = true;
					AbortThread.Start();
					break;

				case enumFiles.REPLY_SIG:
					Thread ReplyThread = new Thread(new ThreadStart(ProcessReplyFile));
					ReplyThread.IsBackground = true;
					ReplyThread.Start();
					break;

				case enumFiles.UNKNOWN:
					isUnknownFile = true;
					break;
			}

			if (isUnknownFile)
				Log.Write(new LogEntry(5, "UDCP", "UNSUPPORTED FILE CREATED", "File: " + FullPath));
		}

		private static void ProcessCommandFile()
		{
			Culture.SetInternalCulture();
			// A busy.flg left by an earlier command causes the new command to be refused, and
			// cmd.dat and cmd.sig stay in place.
			if (BusyFlag() == true)
			{
				ErrorQueue.Push((int)UDCPResult.DISPENSER_BUSY);
			}
			else
			{
				if (File.Exists(GetUDCPFile(enumFiles.CMD_DAT)))
				{
					// busy.flg is created before parsing, so a second command signal arriving in
					// the meantime is refused.
					SetBusyFlag();

					// The result is reset before parsing, so a failed parse writes a result built
					// from defaults.
					clsRESULT.SetToDefault();
					bool Success = UDCP.Callback.CMD.Parse();
					// Both command files are deleted after Parse has read them, whether or not
					// parsing succeeded.
					ClearCommand();
					ClearCommandFlag();

					// On success, busy.flg is not cleared here.
					if (Success)
						UDCP.Callback.CMD.Execute();
					else
					{
						clsRESULT.Write();
						ClearBusyFlag();
					}
				}
				else
				{
					ErrorQueue.Push((int)UDCPResult.NO_CMD_DAT);
					ClearCommandFlag();
				}
			}
		}

		private static void ProcessReplyFile()
		{
			Culture.SetInternalCulture();
			if (File.Exists(GetUDCPFile(enumFiles.REPLY_DAT)))
			{
				// Parse must read reply.dat before the next lines delete it.
				bool Success = clsREPLY.Parse();
				ClearReply();
				ClearReplyFlag();

				if (Success)
					clsREPLY.Execute();
				else
					ErrorQueue.Push((int)UDCPResult.SYNTAX_ERROR_REPLY_DAT);
			}
			else
			{
				ErrorQueue.Push((int)UDCPResult.NO_REPLY_DAT);
				ClearReplyFlag();
			}
		}

		private static void ProcessAbortFile()
		{
			Culture.SetInternalCulture();
			// Unlike a command, an abort is not refused when busy.flg exists.
			if (File.Exists(GetUDCPFile(enumFiles.ABORT_DAT)))
			{
				ClearAbort();
				ClearAbortFlag();
				UDCP.Driver.Abort();
			}
			else
			{
				ErrorQueue.Push((int)UDCPResult.NO_ABORT_DAT);
				ClearAbortFlag();
			}
		}

		private static void HandleDeleteFile(string FullPath)
		{
			string s = Path.GetFileName(FullPath).ToLower();
			bool isUnknownFile = false;

			switch (GetUDCPFileEnum(s))
			{
				case enumFiles.UNKNOWN:
					isUnknownFile = true;
					break;

				case enumFiles.MSG_SIG:
					// As an AutoResetEvent, this releases one waiting thread and then resets
					// itself.
					_MessageSignalCleared.Set();
					break;
			}

			if (isUnknownFile)
				Log.Write(new LogEntry(5, "UDCP", "UNSUPPORTED FILE DELETED", "File: " + FullPath));
		}

		#region Message file handling
		static EventWaitHandle _MessageSignalCleared = new AutoResetEvent(false);

		internal static void WaitForMessageCleared()
		{
			// Drops any deletion seen before this call, then, unless msg.sig is gone already, waits
			// up to 3000 ms for the server to delete it, otherwise removes it here.
			_MessageSignalCleared.Reset();
			if (MessageFlag() && !_MessageSignalCleared.WaitOne(3000, false))
			{
				ClearMessageFlag();
				Log.Write(new LogEntry(LogLevel.Low, "FOLDER", "Message signal deleted", "File was not deleted in time by the server."));
			}
		} 
		#endregion
		#endregion

		#region  Internal Routines

		private static enumFiles GetUDCPFileEnum(string FileName)
		{
			int i;

			// A linear, case-sensitive search, which is why callers lower-case the name first;
			// with no match i ends one past the last index and casts to UNKNOWN, for example
			// "foo.txt" gives 11.
			for (i = strFiles.GetLowerBound(0); (i <= strFiles.GetUpperBound(0) && (strFiles[i] != FileName)); i++);
			return (enumFiles)i;
		}

		private static void DeleteFile(enumFiles FileNum)
		{
			try
			{
				string s = GetUDCPFile(FileNum);
				if (File.Exists(s)) File.Delete(s);
			}
			catch (Exception f)
			{
				// Any failure while building the path, checking or deleting is rethrown with the
				// original exception as the inner exception.
				throw new Exception("Error Deleting File.", f);
			}
		}

		private static void CreateFile(enumFiles FileNum)
		{
			// Opening a StreamWriter creates the file or empties an existing one, so closing it
			// right away leaves a zero-length flag file.
			StreamWriter sw = new StreamWriter(GetUDCPFile(FileNum));
			sw.Close();
		}

		private static bool FileExists(enumFiles FileNum)
		{
			return File.Exists(GetUDCPFile(FileNum));
		}
		#endregion
	}
}
