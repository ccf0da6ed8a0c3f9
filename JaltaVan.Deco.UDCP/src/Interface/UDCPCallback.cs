/*
 * Handles the events sent back when a device command finishes. Most handlers store a result code
 * through clsRESULT, clear the busy flag in UDCPFileIO, and then call IAutoClean.Schedule, in that
 * order. Dispense and purge first subtract the amounts from the canisters, and clean first resets
 * the dirty flags and logs which canisters were cleaned. OnAutoClean only hands its result to
 * IAutoClean.OnFinish, without these steps. The command object and auto-cleaner are static, so
 * every instance shares them.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using JaltaVan.Deco.UDCP.Files;
using JaltaVan.Deco.UDCP.Logging;
using JaltaVan.Deco.UDCP.Config;
using JaltaVan.Deco.UDCP.Maintenance;

namespace JaltaVan.Deco.UDCP.Interface
{
	/// <summary>
	/// Implementation for script callbacks (UDCP events)
	/// </summary>
	internal class UDCPCallback: IUDCPCallback
	{
		private static clsCMD _CMD;
		private static IAutoClean _AutoCleaner;

		/// <summary>
		/// Runs once before first use, so CMD and AutoCleaner return the same objects from every
		/// instance.
		/// </summary>
		static UDCPCallback()
		{
			_CMD = new clsCMD();
			_AutoCleaner = new IAutoClean();
		}

		public void OnReset(int ResultCode)
		{
			clsRESULT.Write(ResultCode);
			UDCPFileIO.ClearBusyFlag();
			IAutoClean.Schedule();
		}

		public void OnHardReset(int ResultCode)
		{
			clsRESULT.Write(ResultCode);
			UDCPFileIO.ClearBusyFlag();
			IAutoClean.Schedule();
		}

		public void OnGetFeatures(int FeatureCode, string[] FeatureTexts)
		{
			clsRESULT.FeatureTexts = FeatureTexts;
			// Feature texts are stored before Write, and the FEATURES and NO_VERSION flags go with
			// the code.
			clsRESULT.Write(clsRESULT.SUCCESS, FeatureCode, clsRESULT.FEATURES, clsRESULT.NO_VERSION);
			UDCPFileIO.ClearBusyFlag();
			IAutoClean.Schedule();
		}

		public void OnGetCanisterSize()
		{
			clsRESULT.Write(clsRESULT.SUCCESS);
			UDCPFileIO.ClearBusyFlag();
			IAutoClean.Schedule();
		}

		public void OnGetPumpCount(int PumpCount)
		{
			clsRESULT.Write(clsRESULT.SUCCESS, PumpCount);
			UDCPFileIO.ClearBusyFlag();
			IAutoClean.Schedule();
		}

		public void OnDispense(int ResultCode, decimal[] DispenseAmount)
		{
			// The amounts are taken off the canister levels before the result is written and the
			// busy flag is cleared.
			ICanisters.Substract(DispenseAmount);
			clsRESULT.Write(ResultCode);
			UDCPFileIO.ClearBusyFlag();
			IAutoClean.Schedule();
		}

		public void OnPurge(int ResultCode, decimal[] PurgeAmount)
		{
			ICanisters.Substract(PurgeAmount);
			clsRESULT.Write(ResultCode);
			UDCPFileIO.ClearBusyFlag();
			IAutoClean.Schedule();
		}

		public void OnClean(int ResultCode, bool[] Cleaned)
		{
			// Only canisters flagged true in Cleaned have their dirty flag reset, and the same
			// array is used for the log text.
			ICanisters.ResetDirtyFlag(Cleaned);
			Log.Write(new LogEntry(LogEntry.Types.Info, "CLEAN", "FINISHED", "Canisters: " + Log.GetCanistersString(Cleaned)));
			clsRESULT.Write(ResultCode);
			UDCPFileIO.ClearBusyFlag();
			IAutoClean.Schedule();
		}

		public void OnGetCanisterCount(int CanisterCount)
		{
			clsRESULT.Write(clsRESULT.SUCCESS, CanisterCount);
			UDCPFileIO.ClearBusyFlag();
			IAutoClean.Schedule();
		}

		public void OnGetVersion(int Version, string[] VersionInfo)
		{
			clsRESULT.VersionInfo = VersionInfo;
			// Version info is stored before Write, with the VERSION and NO_FEATURES flags.
			clsRESULT.Write(clsRESULT.SUCCESS, Version, clsRESULT.NO_FEATURES, clsRESULT.VERSION);
			UDCPFileIO.ClearBusyFlag();
			IAutoClean.Schedule();
		}

		public void OnFillCanister_Prepare(int ResultCode)
		{
			clsRESULT.Write(ResultCode);
			UDCPFileIO.ClearBusyFlag();
			IAutoClean.Schedule();
		}

		public void OnCloseServiceWindow(int ResultCode)
		{
			clsRESULT.Write(ResultCode);
			UDCPFileIO.ClearBusyFlag();
			IAutoClean.Schedule();
		}

		public void OnAutoClean(int ResultCode, bool[] Cleaned)
		{
			// Neither a result nor the busy flag is touched here; finishing the auto-clean is left
			// to IAutoClean.OnFinish.
			IAutoClean.OnFinish(ResultCode, Cleaned);
		}

		public clsCMD CMD
		{
			get{return _CMD;}
		}

		public bool SendMessage(Message Msg, int Level)
		{
			// Five sleeps of 50 ms delay each message by about 250 ms before it is sent.
			for (int i=0; i<5; i++)
			{
				Thread.Sleep(50);
			}

			// Write it.
			return clsMSG.Send(Msg, Level);
		}

		/// <summary>
		/// Returns the instance made in the static constructor, while Schedule and OnFinish are
		/// called on the type itself.
		/// </summary>
		public IAutoClean AutoCleaner
		{
			get{return _AutoCleaner;}
		}
	}
}
