using System;
using JaltaVan.Deco.UDCP.Files;
using JaltaVan.Deco.UDCP.Maintenance;


namespace JaltaVan.Deco.UDCP.Interface
{
	/// <summary>
	/// All possible commands.
	/// </summary>
	public enum CommandType
	{
		/// <summary>
		/// The order of these members sets their numeric values, so inserting or reordering changes
		/// any value stored or exchanged as a number.
		/// </summary>
		NONE,
		DISPENSE,
		RESET,
		HARD_RESET,
		MACHINE_INFO_FEATURES,
		MACHINE_INFO_CANISTERSIZE,
		MACHINE_INFO_PUMPCOUNT,
		MACHINE_INFO_CANISTERCOUNT,
		VERSION,
		PURGE,
		CLEAN,
		FILLCANISTER_PREPARE,
		FILLCANISTER_ADD,
		FILLCANISTER_SET,
		SETCOLORANT,
		SHOWSERVICEWINDOW
	}

	/// <summary>
	/// All possible Levels for Message Dialog.
	/// </summary>
	public enum DlgType
	{
		/// <summary>
		/// CANCEL is -1 so that it stays outside the range of the icon levels 0 to 4.
		/// </summary>
		CANCEL = -1,
		NO_ICON = 0,
		WARNING = 1,
		ERROR = 2,
		INFORMATION = 3,
		CONFIRMATION = 4,
		OkCancel = 5,
		DispenseAndCancel = 6,
		ConnectAndCancel = 7
	}

	/// <summary>
	/// All possible buttons on a message dialog.
	/// </summary>
	[Flags]
	public enum DlgButtons
	{
		/// <summary>
		/// Each button is a separate bit, so several can be combined with |, for example YES | NO
		/// is 0x0003.
		/// </summary>
		NONE = 0,
		YES = 0x0001,
		NO = 0x0002,
		OK = 0x0004,
		CANCEL = 0x0008,
		ABORT = 0x0010,
		RETRY = 0x0020,
		IGNORE = 0x0040,
		ALL = 0x0080,
		NOTOALL = 0x0100,
		YESTOALL = 0x0200,
		HELP = 0x0400,
		OkCancel = OK | CANCEL
	}

	/// <summary>
	/// DialogClosed Levels for MessageDialog.
	/// </summary>
	public enum DlgCode
	{
		CANCEL = 0
	}

	/// <summary>
	/// Interface for the Callback object.
	/// </summary>
	public interface IUDCPCallback
	{
		void OnReset(int ResultCode);
		void OnHardReset(int ResultCode);
		void OnGetFeatures(int FeatureCode, string[] FeatureTexts);
		void OnGetCanisterSize();
		void OnGetPumpCount(int PumpCount);
		void OnDispense(int ResultCode, decimal[] DispenseAmount);
		void OnPurge(int ResultCode, decimal[] PurgeAmount);
		void OnClean(int ResultCode, bool[] Cleaned);
		void OnGetCanisterCount( int CanisterCount );
		void OnGetVersion( int Version, string[] VersionInfo );
		void OnFillCanister_Prepare(int ResultCode);
		void OnCloseServiceWindow(int ResultCode);
		void OnAutoClean(int ResultCode, bool[] Cleaned);

		/// <summary>
		/// Gives the callback access to the current command data.
		/// </summary>
		clsCMD CMD { get; }
		/// <summary>
		/// Level is an int; DlgType gives the named values.
		/// </summary>
		bool SendMessage(Message Msg, int Level);
		IAutoClean AutoCleaner { get; }
	}

	/// <summary>
	/// Interface for IUDCPInterface.
	/// </summary>
	public interface IUDCPInterface
	{
		int CanisterCount { get; }
		decimal PurgeAmount { get; }

		/// <summary>
		/// Get Driver Instructions.
		/// </summary>
		void GetConfig();
		/// <summary>
		/// Perform a Dispense command.
		/// </summary>
		void Dispense();
		/// <summary>
		/// Requests soft reset of the dispenser.
		/// </summary>
		void Reset();
		/// <summary>
		/// Requests hard reset of the dispenser.
		/// </summary>
		void HardReset();
		/// <summary>
		/// Get a list of supported features.
		/// (Like Purging and Scrubbing)
		/// </summary>
		void GetFeatures();
		/// <summary>
		/// Get the maximum capacity of the canisters.
		/// </summary>
		void GetCanisterSize();
		/// <summary>
		/// Get the number of pumps.
		/// </summary>
		void GetPumpCount();
		/// <summary>
		/// Gets the number of supported canisters and last loaded colorants.
		/// </summary>
		void GetCanisterCount();
		/// <summary>
		/// Get the dispenser version number.
		/// </summary>
		void GetVersionInfo();
		/// <summary>
		/// Purge the dispenser (to maintain color accuracy after longer idle times).
		/// </summary>
		void Purge();
		/// <summary>
		/// Clean the Dispenser Pumps.
		/// </summary>
		void Clean();
		/// <summary>
		/// Start Fill Canister procedure.
		/// </summary>
		void FillCanister_Prepare();
		/// <summary>
		/// Shows the dispenser service screen.
		/// </summary>
		void ShowServiceWindow();
		/// <summary>
		/// Abort Current command.
		/// </summary>
		void Abort();
		/// <summary>
		/// Confirm Current command.
		/// </summary>
		void Confirm();
		/// <summary>
		/// Perform Auto Cleaning operation.
		/// </summary>
		void AutoClean();
		/// <summary>
		/// Service Aborted , do this command for exit.
		/// </summary>
		void AbortAutoClean();
	}
}
