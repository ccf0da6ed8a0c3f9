using System;
using System.Threading;

using JaltaVan.Deco.UDCP.Config;
using JaltaVan.Deco.UDCP.Logging;
using JaltaVan.Deco.UDCP.Files;
using JaltaVan.Deco.UDCP.Error;

namespace JaltaVan.Deco.UDCP.Maintenance
{
    /// <summary>
    /// All state is static, so every instance shares one schedule. OFF -&gt; SwitchOn -&gt;
    /// SUSPENDED -&gt; Schedule -&gt; WAITING -&gt; BUSY -&gt; OnFinish -&gt; SUSPENDED. Abort
    /// returns WAITING or BUSY to SUSPENDED.
    /// </summary>
    public class IAutoClean
    {
        private enum enumStatus { OFF, SUSPENDED, ABORTING, WAITING, BUSY };
        private static volatile IAutoClean.enumStatus _Status = IAutoClean.enumStatus.OFF;
        private static EventWaitHandle _AbortReady;
        private static bool[] _Canisters;
        private static Thread trdAutoClean;
        /// <summary>
        /// 300000 ms is five minutes, used until SwitchOn sets another delay.
        /// </summary>
        private static int _Delay = 300000;

        public bool[] Canisters
        {
            get
            {
                return _Canisters;
            }
        }

        static IAutoClean()
        {
            // Starts unsignalled. Abort blocks on it until OnFinish signals the end of the run.
            _AbortReady = new AutoResetEvent(false);
        }

        /// <summary>
        /// Enable autoclean handling.
        /// </summary>
        public void SwitchOn(Int32 Delay)
        {
            // Delay is in milliseconds. Nothing is scheduled until Schedule is called.
            _Delay = Delay;
            _Status = IAutoClean.enumStatus.SUSPENDED;
        }

        /// <summary>
        /// Switch off Autoclean handling. Aborts AutoClean in progress or delayed scheduled clean run.
        /// </summary>
        public void SwitchOff()
        {
            // Abort runs first so a pending or running clean has ended before the status becomes
            // OFF.
            Abort();
            _Status = IAutoClean.enumStatus.OFF;
        }

        /// <summary>
        /// Schedule a Autoclean run when conditions are met. This method is always called when a canisters
        /// is dosed or when tints are dosed. If conditions are met an autoclean is scheduled. 
        /// First the scheduled delay is waited before the Autoclean is actually starting. 
        /// The delay allows for batch dosing with autoclean at endsystems.
        /// DOSE -> Check clean condition -> Reset clean condition -> WAIT -> Run Autoclean.
        /// </summary>
        internal static void Schedule()
        {
            //Abort if disabled (SelfTest) 
            if (_Status != IAutoClean.enumStatus.SUSPENDED)
                return;

            // Only dirty canisters trigger a run. WAITING makes further Schedule calls return, so
            // only one timer thread exists at a time.
            if (ICanisters.IsAnyDirty())
            {
                trdAutoClean = new Thread(new ParameterizedThreadStart(WaitAndFire));
                // A background thread does not keep the process alive while it waits.
                trdAutoClean.IsBackground = true;
                // WAITING is set before the start, so a short delay cannot set BUSY first.
                _Status = IAutoClean.enumStatus.WAITING;
                trdAutoClean.Start(_Delay);
                Log.Write.Invoke(new LogEntry(LogLevel.Info, "AUTOCLEAN", "SCHEDULED", "AutoClean to run in " + _Delay.ToString() + " ms"));
            }
        }

        /// <summary>
        /// To allow a canister position flush operation, we have to cancel a possible scheduled cleaning
        /// in advance- Otherwise, there wont be enough time to finish all previous procedures before the flush operation.
        /// Note that the canister position will still be reset to dirty when talking to the CM, 
        /// since on Microlab side there haven't been nothing 'cleaned' so the cleaning continues.
        /// </summary>
        internal static void Abort()
        {
            // Cleared before the status is read, so a run that finishes from here on still
            // signals the wait below.
            _AbortReady.Reset();
            if (_Status == IAutoClean.enumStatus.WAITING)
            {
                Log.Write.Invoke(new LogEntry(LogLevel.Info, "AUTOCLEAN", "CANCELLED", "AutoClean Cancelled."));
                trdAutoClean.Abort();
                // Join waits for the timer thread to end before the status returns to SUSPENDED.
                trdAutoClean.Join();
                _Status = IAutoClean.enumStatus.SUSPENDED;
            }
            else if (_Status == IAutoClean.enumStatus.BUSY)
            {
                // ABORTING must be set before the driver abort, so OnFinish signals _AbortReady
                // without logging the run as finished.
                _Status = IAutoClean.enumStatus.ABORTING;
                Log.Write.Invoke(new LogEntry(LogLevel.Info, "AUTOCLEAN", "ABORT", "Aborting AutoClean."));

                //Wait before aborting takes place, this is a blocking call
                UDCP.Driver.AbortAutoClean();
                // No timeout. This returns once OnFinish has run since the Reset above.
                _AbortReady.WaitOne();

                _Status = IAutoClean.enumStatus.SUSPENDED;
            }
        }

        /// <summary>
        /// Schedule Thread Delegate - Wait for delay and then actually start Autoclean. Getting canisters to Autoclean is done here,
        /// to get the latest modifications in canistercondition settings
        /// </summary>
        ///<param name="Delay">Variable type for thread delegate.</param>
        private static void WaitAndFire(object Delay)
        {
            Culture.SetInternalCulture();
            Thread.Sleep((Int32)Delay);
            _Status = IAutoClean.enumStatus.BUSY;
            // The dirty list is read after the delay, so canisters dosed during the wait are
            // included.
            _Canisters = ICanisters.GetDirtyCanisters();
            string Can = Log.GetCanistersString(_Canisters);
            Log.Write.Invoke(new LogEntry(LogLevel.Info, "AUTOCLEAN", "START", "Starting AutoClean, Canisters: " + Can));
            UDCP.Driver.AutoClean();
        }

        /// <summary>
        /// Event Handler - Driver Callback.
        /// Called by driver when autoclean finishes.
        /// Reset all dirty flags.
        /// </summary>
        ///<param name="ResultCode">The MicroLab Result code of the autoclean command</param>
        ///<param name="Cleaned"> A passed list of enabled and cleaned canisters</param>
        internal static void OnFinish(int ResultCode, Boolean[] Cleaned)
        {
            if (ResultCode != (int)UDCPResult.E_OK)
                ErrorQueue.Push(ResultCode);

            // Reset dirtyflag for all canisters that are selected for cleaning
            // also for those which are not in this list, unfortunately the driver is not always
            // using all enabled and dirty canisters
            // so we have to recheck again: if there are enabled and dirty canisters we shouldn't skip them
            ICanisters.ResetDirtyFlag(Cleaned);

            // add canister list to log entry
            string cans = "";
            // Cleaned needs at least CanisterCount elements. Numbers are 1-based: {true, false,
            // true} logs "1,3".
            for (int i = 0; i < UDCP.Driver.CanisterCount; i++)
            {
                if (Cleaned[i])
                {
                    if (cans != "")
                        cans = cans + ",";

                    cans = cans + (i + 1).ToString();
                }
            }
            cans = ", Cleaned canisters: " + cans;

            //Mode set by abort method. If a Abort was in progress then signal abort end.
            if (_Status == IAutoClean.enumStatus.ABORTING)
            {
                Log.Write.Invoke(new LogEntry(LogLevel.Info, "AUTOCLEAN", "ABORT", "AutoClean succesfully Aborted" + cans));
                // Returns without a FINISHED or FAILED entry. Abort sets SUSPENDED after it wakes.
                _AbortReady.Set();
                return;
            }
            else
            {
                _Status = IAutoClean.enumStatus.SUSPENDED;
                // A run that ended while Abort was reading BUSY still wakes it.
                _AbortReady.Set();
            }

            if (ResultCode == (int)UDCPResult.E_OK)
                Log.Write.Invoke(new LogEntry(LogLevel.Info, "AUTOCLEAN", "FINISHED", "AutoClean Finished" + cans));
            else
                Log.Write.Invoke(new LogEntry(LogLevel.Info, "AUTOCLEAN", "FAILED", "Error during AutoClean" + cans));
        }
    }
}
