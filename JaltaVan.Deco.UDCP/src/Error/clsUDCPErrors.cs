/*
 * Keeps the most recent error codes together with their time and text, and maps codes to readable
 * texts. Push looks the text up through ErrorRanges, logs it at high level, and then queues it
 * under a lock, dropping the oldest entry once more than ten are held. GetErrors copies the queue
 * into a fixed ten-slot array under the same lock. ErrorRanges builds its first range of library
 * codes in its static constructor. Further ranges are searched in the order they were added, the
 * first match wins, and an unknown code gives an empty text.
 */
using System;
using System.Collections.Generic;
using JaltaVan.Deco.UDCP.Logging;
using System.Collections;

namespace JaltaVan.Deco.UDCP.Error
{
	public static class ErrorQueue
	{
		/// <summary>
		/// This is also the length of the array that GetErrors returns.
		/// </summary>
		internal const int MAXERRORQUEUE = 10;

		struct ErrorStruct
		{
			public int ErrorCode;
			public DateTime Time;
			public String Text;
			public ErrorStruct(int ErrorCode, String Text)
			{
				this.ErrorCode = ErrorCode;
				// The entry is stamped with local time when it is created, before the lock is
				// taken.
				Time = DateTime.Now;
				this.Text = Text;
			}
		}

		static Queue<ErrorStruct> _ErrorQueue = new Queue<ErrorStruct>();
		static object thisLock = new object();

		public static void Push(int ErrorCode)
		{
			String ErrStr = ErrorRanges.GetErrorStr(ErrorCode);
			ErrorStruct errStruct = new ErrorStruct(ErrorCode, ErrStr);
			Log.Write(new LogEntry(LogLevel.High, "ERROR", "ERROR", "Code: " + ErrorCode.ToString() + ", Error: " + ErrStr));
			lock (thisLock)
			{
				_ErrorQueue.Enqueue(errStruct);
				// The entry is added first and the queue is trimmed after, so the count never
				// stays above ten; for example, the eleventh push removes the first entry.
				if (_ErrorQueue.Count > MAXERRORQUEUE)
				{
					_ErrorQueue.Dequeue();
				}
			}
		}

		internal static string[] GetErrors()
		{
			IEnumerator ieErrorQueue;
			String[] ErrorTexts;
			int i=0;

			lock (thisLock)
			{
				ieErrorQueue = _ErrorQueue.GetEnumerator();
				// The array always has ten slots, and slots past the number of queued errors stay
				// null.
				ErrorTexts = new String[MAXERRORQUEUE];

				while (ieErrorQueue.MoveNext())
				{
					// i is incremented before it is turned into text, so the first entry goes to
					// slot 0 but is labeled "Error1".
					ErrorTexts[i++] = ("Error" + i.ToString() + " = " + ((ErrorStruct)ieErrorQueue.Current).Time + ": " + ((ErrorStruct)ieErrorQueue.Current).Text);

				}
			}
			return ErrorTexts;
		}

	}

	public static class ErrorRanges
	{
		private static ArrayList ErrorRangesList;
		private static ErrorRange UDCPLibErrors;

		static ErrorRanges()
		{
			// The code array and the text array are paired by index, so an entry added to one must
			// be added to the other at the same position.
			int[] ErrorNrs ={ (int)UDCPResult.E_OK, 
					(int)UDCPResult.E_UNKNOWN_COMMAND,
					(int)UDCPResult.E_INVALID_NR_OF_PARAMETERS,
					(int)UDCPResult.E_COMMAND_MISSING,
					(int)UDCPResult.E_PARAM_VALUE_RANGE, 
					(int)UDCPResult.E_ABORTED,
					(int)UDCPResult.NO_CMD_DAT,
					(int)UDCPResult.NO_ABORT_DAT,
					(int)UDCPResult.NO_REPLY_DAT,
					(int)UDCPResult.DISPENSER_BUSY,
					(int)UDCPResult.SYNTAX_ERROR_REPLY_DAT,
					(int)UDCPResult.CANISTER_EMPTY,
					(int)UDCPResult.CANISTER_DISABLED };

			String[] ErrorStr = { "OK", 
					"Unknown Command", 
					"Invalid number of parameters", 
					"Command missing", 
					"Parameter value out of range", 
					"Command Aborted", 
					"CMD.DAT File expected.", 
					"ABORT.DAT File expected.", 
					"REPLY.DAT File expected.", 
					"Cannot process command, Dispenser is already busy.", 
					"Syntax Error in REPLY.DAT.", 
					"The Canister is empty, cannot execute command.",
					"The Canister is disabled, Cannot execute Command."};

			UDCPLibErrors = new ErrorRange(ErrorNrs, ErrorStr);

			ErrorRangesList = new ArrayList();
			Add(UDCPLibErrors);
		}

		public static String GetErrorStr(int ErrorCode)
		{
			foreach (ErrorRange Range in ErrorRangesList)
			{
				// Scans this range's codes by index and returns the text at the same index in
				// strErrors.
				for (int i = 0; i <= Range.Nr.GetUpperBound(0); i++)
				{
					if (ErrorCode == Range.Nr[i])
					{
						return Range.strErrors[i];
					}
				}
			}
			// An unknown code gives an empty text, which Push still logs and queues.
			return ("");
		}

		public static void Add(ErrorRange Range)
		{
			ErrorRangesList.Add(Range);
		}
	}
}
