using System.Threading;

namespace JaltaVan.Deco.UDCP.Manual.Dispenser
{
	/// <summary>
	/// This is to synchronize the functions (this is done by using event.
	/// </summary>
	class SyncEvents
	{
		#region --- Internal Constants ---

		internal const int EXIT_THREAD = 0;
		internal const int COMMAND = 1;
		internal const int ABORT = 2;
		internal const int CONFIRM = 3;

		#endregion --- Internal Constants ---

		#region --- Constructor ---

		/// <summary>
		/// Create the four different sync events.
		/// </summary>
		public SyncEvents()
		{
			// Exit is manual-reset so it stays set for every later wait, while the others reset
			// after one wait.
			_exitThreadEvent = new ManualResetEvent(false);
			_Command = new AutoResetEvent(false);
			_Abort = new AutoResetEvent(false);
			_Confirm = new AutoResetEvent(false);

			// Configure eventarray (index zero is waitqueue)
			_eventArray = new WaitHandle[4];
			_eventArray[EXIT_THREAD] = _exitThreadEvent;
			_eventArray[COMMAND] = _Command;
			_eventArray[ABORT] = _Abort;
			_eventArray[CONFIRM] = _Confirm;
		}

		#endregion --- Constructor ---

		#region --- public accessors

		internal EventWaitHandle ExitThreadEvent
		{
			get { return _exitThreadEvent; }
		}

		internal EventWaitHandle Command
		{
			get { return _Command; }
		}

		internal EventWaitHandle Abort
		{
			get { return _Abort; }
		}

		internal EventWaitHandle Confirm
		{
			get { return _Confirm; }
		}

		internal WaitHandle[] EventArray
		{
			get { return _eventArray; }
		}

		#endregion

		#region --- Private Variables ---

		// wait hand things for thread synchronization
		private static EventWaitHandle _exitThreadEvent;
		private static EventWaitHandle _Command;
		private static EventWaitHandle _Abort;
		private static EventWaitHandle _Confirm;

		// Event array
		private static WaitHandle[] _eventArray;

		#endregion --- Private Variables ---
	} //SyncEvents
} //Namespace
