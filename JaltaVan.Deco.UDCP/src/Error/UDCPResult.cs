namespace JaltaVan.Deco.UDCP.Error
{
	/// <summary>
	/// Default interface for Dispenser software, the DAT files contain to
	/// following ResultCodes as a result of a Command Instruction.
	/// </summary>
	public enum UDCPResult
	{
		/// <summary>
		/// No error
		/// </summary>
		E_OK = 0,
		/// <summary>
		/// Command sequence not known by dispenser.
		/// </summary>
		E_UNKNOWN_COMMAND = 1,
		/// <summary>
		/// Nr of Parameter &lt;&gt; NrOfParam in Sequence.
		/// </summary>
		E_INVALID_NR_OF_PARAMETERS = 2,
		/// <summary>
		/// No command defined on Immd file.
		/// </summary>
		E_COMMAND_MISSING = 3,
		/// <summary>
		/// Too high a dosing amount given.
		/// </summary>
		E_PARAM_VALUE_RANGE = 4,
		/// <summary>
		/// Dispenser aborted results
		/// </summary>
		E_ABORTED = 5,
		/// <summary>
		/// DispenserSoftware doesn't put datafile in directory.
		/// </summary>
		NO_CMD_DAT = 32,
		/// <summary>
		/// DispenserSoftware doesn't put abort file in dir.
		/// </summary>
		NO_ABORT_DAT = 33,
		/// <summary>
		/// Our result files don't reach DispserSoftware.
		/// </summary>
		NO_REPLY_DAT = 34,
		/// <summary>
		/// Old command isn't finished, new one is ignored.     Except for ,hard reset'.
		/// </summary>
		DISPENSER_BUSY = 35,
		/// <summary>
		/// Problems understanding our reply file.
		/// </summary>
		SYNTAX_ERROR_REPLY_DAT = 36,
		/// <summary>
		/// canister is empty.
		/// </summary>
		CANISTER_EMPTY = 37,
		/// <summary>
		/// canister is disabled.
		/// </summary>
		CANISTER_DISABLED = 38
	}
}
