/*
 * Reads a command file that starts with @RUN and ends with @END, with one @-tag line per parameter
 * or command in between. Each line is checked, and the values are stored in the fields that the
 * read-only properties expose. Parse resets all state through Clear first, so a driver must
 * already be set, because Clear sizes the canister flags from the driver's canister count.
 * Dispense lines (@CNX, @CNT) add amounts, and accuracy lines (@ACX, @ACT) set accuracies, in one
 * local DispenseParameters, which each dispense line copies into a fixed ten-slot queue. @EXT
 * lines choose a single command type. Execute then dispatches the stored command type to the
 * driver or to the canister configuration, and the parse outcome code goes to
 * clsRESULT.ResultCode.
 */
using System;
using System.IO;
using JaltaVan.Deco.UDCP.Error;
using JaltaVan.Deco.UDCP.Logging;

namespace JaltaVan.Deco.UDCP.Files
{
	using UDCP = JaltaVan.Deco.UDCP;

	public class clsCMD
	{
		#region === Constants =====================================================================
		private const string OPTIONAL = "*UNK";
		private const int MAXDISPENSE = 10;
		#endregion
		
		#region === Private class members =========================================================
		/// <summary>
		/// Command type set by the last command-setting line of the file; it stays NONE when the
		/// file holds only parameter lines, which Parse then rejects.
		/// </summary>
		private UDCP.Interface.CommandType	_Command					= UDCP.Interface.CommandType.NONE;
		/// <summary>
		/// Preallocated slots that DispenseEnqueue copies into, so the same objects are reused
		/// across parses instead of being replaced.
		/// </summary>
		private UDCP.Interface.DispenseParameters[]	_DispenseQueue		= new Interface.DispenseParameters[MAXDISPENSE];
		/// <summary>
		/// Number of filled queue slots, from 0 up to MAXDISPENSE.
		/// </summary>
		private int							_DispenseCount;
		private int							_UnitType;
		private int							_Canister;
		/// <summary>
		/// Per-canister selection for PURGE and CLEAN, indexed by canister number minus one; Clear
		/// reallocates it.
		/// </summary>
		private bool[]						_Canisters;
		private string						_Colorant;
		private decimal						_Amount;
		private string						_Password;
		private decimal						_MeteringUnit;
		private decimal						_Fraction;
		private int							_Quantity;
		private string						_ProductName;
		private string						_BaseName;
		private string						_CanType;
		private string						_CanContent;
		private int							_CanHeight;
		private int							_ShelfPreposition;
		private int							_ShelfPosition;
		private int							_ShelfPostposition;
		private int							_Punch;
		#endregion

		#region === Private properties =============================================================
		/// <summary>
		/// The driver handed in by UDCP.SetDriver.
		/// </summary>
		private static UDCP.Interface.IUDCPInterface Driver
		{
			// Read on every use, so Clear and the range checks always use the canister count of
			// the driver currently set.
			get { return UDCP.UDCP.Driver; }
		}
		#endregion
		
		#region === Public properties ==============================================================
		public UDCP.Interface.CommandType Command
		{
			get { return _Command; }
		}
		public int DispenseCount
		{
			get { return _DispenseCount; }
		}
		public int UnitType
		{
			get { return _UnitType; }
		}
		/// <summary>
		/// Holds the 1-based canister number from a FILLCANISTER or SETCANCOLNAME line; after a
		/// PURGE or CLEAN list it is -1, and the selection is in Canisters instead.
		/// </summary>
		public int Canister
		{
			get { return _Canister; }
		}
		public bool[] Canisters
		{
			get { return _Canisters; }
		}
		public string Colorant
		{
			get { return _Colorant; }
		}
		public decimal Amount
		{
			get { return _Amount; }
		}
		public string Password
		{
			get { return _Password; }
		}
		public decimal MeteringUnit
		{
			get { return _MeteringUnit; }
		}
		public decimal Fraction
		{
			get { return _Fraction; }
		}
		public int Quantity
		{
			get { return _Quantity; }
		}
		public string ProductName
		{
			get { return _ProductName; }
		}
		public string BaseName
		{
			get { return _BaseName; }
		}
		public string CanType
		{
			get { return _CanType; }
		}
		public string CanContent
		{
			get { return _CanContent; }
		}
		public int CanHeight
		{
			get { return _CanHeight; }
		}
		public int ShelfPreposition
		{
			get { return _ShelfPreposition; }
		}
		public int ShelfPosition
		{
			get { return _ShelfPosition; }
		}
		public int ShelfPostposition
		{
			get { return _ShelfPostposition; }
		}
		public int Punch
		{
			get { return _Punch; }
		}
		#endregion
		
		#region === Constructor ====================================================================
		/// <summary>
		/// Fills every queue slot once; Clear later empties them in place rather than creating new
		/// ones.
		/// </summary>
		public clsCMD()
		{
			for (int CmdCount = 0; CmdCount < MAXDISPENSE; CmdCount++)
			{
				_DispenseQueue[CmdCount] = new UDCP.Interface.DispenseParameters();
			}
		}
		#endregion
		
		#region === Private methods =================================================================
		private void Clear()
		{
			_Command =UDCP.Interface.CommandType.NONE;
			_Canister = -1;
			_UnitType = 0;
			_Canister = 0;
			_Colorant = "";
			_Amount = 0M;
			_Password = "";
			_MeteringUnit = 1M;
			_Fraction = 1M;
			_Quantity = 1;
			_ProductName = "";
			_BaseName = "";
			_CanType = "";
			_CanContent = "";
			_CanHeight = -1;
			_ShelfPreposition = -1;
			_ShelfPosition = 0;
			_ShelfPostposition = -1;
			_Punch = 0;

			_DispenseCount = 0;
			// Needs a driver to be set; the array length follows the driver's canister count at
			// the time of this call.
			_Canisters = new bool[Driver.CanisterCount];
			for (int CanCount = 0; CanCount < Driver.CanisterCount; CanCount++)
			{
				_Canisters[CanCount] = false;
			}

			// Resets every slot, including ones filled by an earlier file, before DispenseCount
			// restarts at zero.
			for (int CmdCount = 0; CmdCount < MAXDISPENSE; CmdCount++)
			{
				_DispenseQueue[CmdCount].Clear();
			}
		}
		#endregion
		
		#region === Public methods =================================================================
		/// <summary>
		/// Returns the slot at index i without checking it against DispenseCount; entries 0 to
		/// DispenseCount-1 hold the parsed dispenses, and an index outside 0 to 9 throws
		/// IndexOutOfRangeException.
		/// </summary>
		public UDCP.Interface.DispenseParameters GetDispenseCommand(int i)
		{
			return _DispenseQueue[i];
		}
		#endregion
		
		#region === Internal methods ===============================================================
		/// <summary>
		/// Copies the amount, shot and accuracy arrays into the next free slot, so the caller can
		/// reset and reuse its own DispenseParameters; once all ten slots are full it returns false
		/// without copying.
		/// </summary>
		internal bool DispenseEnqueue(UDCP.Interface.DispenseParameters DispenseCommand)
		{
			if (_DispenseCount == MAXDISPENSE)
			{
				return false;
			}
			
			DispenseCommand.Amount.CopyTo(_DispenseQueue[_DispenseCount].Amount, 0);
			DispenseCommand.ShotAmount.CopyTo(_DispenseQueue[_DispenseCount].ShotAmount, 0);
			DispenseCommand.Accuracy.CopyTo(_DispenseQueue[_DispenseCount].Accuracy, 0);

// Raised only after the copy, so DispenseCount always equals the number of filled slots.
_DispenseCount++;	
			return true;
		}

		/// <summary>
		/// Dispatches the command left by Parse. FILLCANISTER_ADD, FILLCANISTER_SET and SETCOLORANT
		/// change only the canister configuration, so their result code is written and the busy
		/// flag cleared here, and auto-clean is scheduled again. The other commands are passed to
		/// the driver.
		/// </summary>
		internal void Execute()
		{
			Log.Write(new LogEntry(LogEntry.Severity.Debug2, "COMMAND", "EXECUTE", _Command.ToString()));
			// Abort potential pending cleaning action
			Maintenance.IAutoClean.Abort();

			switch (_Command)
			{
				// With no command, the busy flag is cleared here because no driver call follows.
				case UDCP.Interface.CommandType.NONE:
					UDCPFileIO.ClearBusyFlag();
					break;

				// The last dosed amounts are cleared before the driver dispenses, and PURGE does
				// the same.
				case UDCP.Interface.CommandType.DISPENSE:
					UDCP.Config.ICanisters.ClearLastDosedAmount();
					Driver.Dispense();
					break;
				
				case UDCP.Interface.CommandType.RESET:
					Driver.Reset();
					break;
				
				case UDCP.Interface.CommandType.HARD_RESET:
					Driver.HardReset();
					break;
					
				case UDCP.Interface.CommandType.MACHINE_INFO_FEATURES:
					Driver.GetFeatures();
					break;
					
				case UDCP.Interface.CommandType.MACHINE_INFO_CANISTERSIZE:
					Driver.GetCanisterSize();
					break;
				
				case UDCP.Interface.CommandType.MACHINE_INFO_PUMPCOUNT:
					Driver.GetPumpCount();
					break;
				
				case UDCP.Interface.CommandType.MACHINE_INFO_CANISTERCOUNT:
					Driver.GetCanisterCount();
					break;
				
				case UDCP.Interface.CommandType.VERSION:
					Driver.GetVersionInfo();
					break;
				
				case UDCP.Interface.CommandType.PURGE:
					UDCP.Config.ICanisters.ClearLastDosedAmount();
					Driver.Purge();
					break;
				        
				case UDCP.Interface.CommandType.CLEAN:
					Driver.Clean();
					break;

				case UDCP.Interface.CommandType.FILLCANISTER_PREPARE:
					Driver.FillCanister_Prepare();
					break;
				
				case UDCP.Interface.CommandType.FILLCANISTER_ADD:
					// Adding to or setting contents needs no hardware action, so the outcome code
					// is written straight away.
					if (Config.ICanisters.Add(_Canister, _Amount))
					{
						clsRESULT.Write(clsRESULT.SUCCESS);
					}
					else
					{
						clsRESULT.Write(clsRESULT.PARAMETER_OUT_OF_RANGE);
					}
					UDCPFileIO.ClearBusyFlag();
					
					// Re-arms the auto-clean that was aborted at the start of Execute.
					Maintenance.IAutoClean.Schedule();
					break;

				case UDCP.Interface.CommandType.FILLCANISTER_SET:
					if (UDCP.Config.ICanisters.Set(_Canister, _Amount))
					{
						clsRESULT.Write(clsRESULT.SUCCESS);
					}
					else
					{
						clsRESULT.Write(clsRESULT.PARAMETER_OUT_OF_RANGE);
					}
					UDCPFileIO.ClearBusyFlag();
					
					Maintenance.IAutoClean.Schedule();
					break;
				
				case UDCP.Interface.CommandType.SETCOLORANT:
					if (UDCP.Config.ICanisters.SetColorant(_Canister, _Colorant))
					{
						clsRESULT.Write(clsRESULT.SUCCESS);
					}
					else
					{
						clsRESULT.Write(clsRESULT.PARAMETER_OUT_OF_RANGE);
					}
					UDCPFileIO.ClearBusyFlag();
					
					Maintenance.IAutoClean.Schedule();
					break;

				case UDCP.Interface.CommandType.SHOWSERVICEWINDOW:
					Driver.ShowServiceWindow();
					break;
			}
		}
		
		internal bool Parse()
		{
			string	LineString;
			int		ParamCount;
			bool	Success = false;
			bool	HaveUnitAmount = false;
			// Holds the code of the check that failed; it stays SUCCESS when every line passes.
			int		Result = clsRESULT.SUCCESS;
			string[]	Param;
			int		Canister;
			decimal	Amount;

			Clear();
			// One working set shared by all dispense and accuracy lines; @ACX and @ACT values
			// stored here reach the queue only when a later @CNX or @CNT line is enqueued.
			UDCP.Interface.DispenseParameters Dispense = new UDCP.Interface.DispenseParameters();
			
			try
			{
				// Counts lines between @RUN and @END so that an empty command body can be
				// rejected.
				int Lines = 0;
				using (StreamReader sr = new StreamReader(UDCPFileIO.GetUDCPFile(UDCPFileIO.enumFiles.CMD_DAT)))
				{
					Success = true;
					// The first line is compared upper-cased, so @run is accepted too; a wrong
					// first line skips the loop and fails the parse.
					Success &= (LineString = sr.ReadLine()).ToUpper() == "@RUN";
					Log.Write(new LogEntry(LogEntry.Severity.Debug3, "CMD.DAT", "PARSE", LineString));
					while (Success && LineString != null)
					{
						LineString = sr.ReadLine();
						Log.Write(new LogEntry(LogEntry.Severity.Debug3, "CMD.DAT", "PARSE", LineString));
						// @END also matches in any case, but a file with no lines between @RUN and
						// @END fails.
						if (LineString.ToUpper() == "@END")
						{
							Success = Lines > 0;
							break;
						}
					
						Lines++;
						// Param[0] is the tag and Param[1] onward are its arguments.
						Param = Common.Split(LineString, " ", "\"", true);
						
						// Tags must be @ plus three characters; the switch below compares them
						// case-sensitively, so any other spelling falls to E_UNKNOWN_COMMAND.
						Success =  Param[0].StartsWith("@") && Param[0].Length == 4;
						if (!Success)
						{
							break;
						}
						
						// Upper bound, not length: this is the number of arguments after the tag,
						// e.g. "@UNT 30 48" gives 2.
						ParamCount = Param.GetUpperBound(0);

						// Parameter lines only store values; only @CNX, @CNT and @EXT set
						// _Command, and a later command line overwrites the type set by an earlier
						// one.
						switch (Param[0])
						{
							// Parameter WGH = UnitType
							case "@WGH":
								// The assignment inside the condition records each check in
								// Success, so the while loop stops after the first line that fails
								// one.
								if  (Success = (ParamCount == 1))
								{
									if (Success = Common.IsInteger(Param[1]))
									{
										_UnitType = Convert.ToInt32(Param[1]);
										// Only 0 and 1 are accepted.
										if ((Success = (_UnitType == 0 || _UnitType == 1)))
										{
											// Success: dummy statement
										}
										else
										{
											Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
										}
									}
									else
									{
										Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
									}
								}
								else
								{
									Result = clsRESULT.PARAMETERS_COUNT;
								}
								break;
		
							// Parameter UNT = Meterinunit, Fraction
							case "@UNT":
								if (Success = (ParamCount == 2))
								{
									if (Success = Common.IsNumeric(Param[1]))
									{
										if (Success = Common.IsNumeric(Param[2]))
										{
											// Both values are stored before the range check, but a
											// zero or negative value still fails the parse.
											_MeteringUnit = Convert.ToDecimal(Param[1]);
											_Fraction = Convert.ToDecimal(Param[2]);
											// Lets @CNT pass a converted amount to FindColorant;
											// @UNT must come before the dispense lines for its
											// unit to apply, because they convert at once.
											HaveUnitAmount = true;
											if ((Success = _MeteringUnit > 0 && _Fraction > 0))
											{
												// Success: dummy statement
											}
											else
											{
												Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
											}
										}
										else
										{
											Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
										}
									}
									else
									{
										Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
									}
								}
								else
								{
									Result = clsRESULT.PARAMETERS_COUNT;
								}
								break;
		
							// Parameter LQT = Quantity
							case "@LQT":
								if (Success = (ParamCount == 1))
								{
									if (Success = Common.IsInteger(Param[1]))
									{
										// Must be at least 1.
										_Quantity = Convert.ToInt32(Param[1]);
										if ((Success = _Quantity > 0))
										{
											// Success: dummy statement
										}
										else
										{
											Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
										}
									}
									else
									{
										Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
									}
								}
								else
								{
									Result = clsRESULT.PARAMETERS_COUNT;
								}
								break;

							// Parameter PRD = ProductName
							case "@PRD":
								if (Success = (ParamCount == 1))
								{
									_ProductName = Param[1];
								}
								else
								{
									Result = clsRESULT.PARAMETERS_COUNT;
								}
								break;
							
							// Parameter BAS = BaseName
							case "@BAS":
								if (Success = (ParamCount == 1))
								{
									_BaseName = Param[1];
								}
								else
								{
									Result = clsRESULT.PARAMETERS_COUNT;
								}
								break;
						
							// Parameter CAN = CanType, CanContent, CanHeight
							case "@CAN":
								// All three arguments are optional, and *UNK in any position keeps
								// that field's default, e.g. "@CAN *UNK 1000 *UNK" sets only
								// CanContent.
								if (Success = (ParamCount >= 0 && ParamCount <= 3))
								{
									if (ParamCount >= 1)
									{
										// Parameter CanType is optional
										if (Param[1] != OPTIONAL)
										{
											_CanType = Param[1];
										}
										if (ParamCount >= 2)
										{
											// Parameter CanContent is optional
											if (Success = (Param[2] == OPTIONAL || Common.IsNumeric(Param[2])))
											{
												if (Param[2] != OPTIONAL)
												{
													// CanContent must be numeric but is kept as the text
													// given.
													_CanContent = Param[2];
												}
												if (ParamCount == 3)
												{
													// Parameter CanHeight is optional
													if ( (Success = (Param[3] == OPTIONAL || Common.IsInteger(Param[3]))) )
													{
														if (Param[3] != OPTIONAL)
														{
															_CanHeight = Convert.ToInt32(Param[3]);
														}
													}
													else
													{
														Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
													}
												}
											}
											else
											{
												Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
											}
										}
									}
								}
								else
								{
									Result = clsRESULT.PARAMETERS_COUNT;
								}
								break;

							case "@CNX":
								// The shifts clear the lowest bit, which leaves ParamCount
								// unchanged only when it is even: "@CNX 2 1.5 4 3" (count 4)
								// passes and a count of 3 does not. At least one pair is required.
								if ( ParamCount == (ParamCount >> 1) << 1)  // Must be pairs of Canister No and Amount
								{
									Success = ParamCount >= 2;
								}
								else
								{
									Success = false;
								}
								if (Success)
								{
									// Each pair is a 1-based canister number followed by an amount
									// in shots; the number becomes a 0-based index.
									for (int i = 1; (i < ParamCount) && Success != false; i += 2)
									{
										if (Success = (Common.IsInteger(Param[i]) && Common.IsNumeric(Param[i + 1])))
										{
											Canister = Convert.ToInt32(Param[i]) - 1;
											Amount = Convert.ToDecimal(Param[i + 1]);
											// The canister must exist, be enabled and get a
											// positive amount; Enabled, Contents and Minimum take
											// the 1-based number.
											if (Success = (Canister >= 0 && Canister < Driver.CanisterCount
											            && Config.ICanisters.Enabled(Canister + 1)
											            && Amount > 0))
											{
												// The amount is converted to millilitres with the
												// current @UNT values and must leave at least the
												// canister's minimum; e.g. contents 500, minimum 100
												// and 24 shots at 30/48 (15 ml) leave 485 and pass.
												Success = (Config.ICanisters.Contents(Canister + 1) - ShotsToMilliLiters(Amount) >= Config.ICanisters.Minimum(Canister + 1));
												if (Success)
												{
													// Create shot amount for shot counters (scale 1)
													Dispense.Amount[Canister] += ShotsToMilliLiters(Amount);
													// Adding rather than assigning means a canister
													// listed twice in one line gets both amounts summed.
													Dispense.ShotAmount[Canister] += Amount;
												}
												else
												{
													Result = clsRESULT.OVERDOSE;
												}
											}
											else
											{
												Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
											}
										}
										else
										{
											Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
										}
									}
									
									if (Success)
									{
										// A full queue fails the parse with PARAMETERS_COUNT.
										if ((Success = DispenseEnqueue(Dispense)))
										{
											_Command = UDCP.Interface.CommandType.DISPENSE;
											// Resets the working set before the next dispense line
											// adds to it.
											Dispense.ResetAmount();
										}
										else
										{
											Result = clsRESULT.PARAMETERS_COUNT;
										}
									}
								}
								else
								{
									Result = clsRESULT.PARAMETERS_COUNT;
								}
								break;

							case "@CNT":
								// Same even-count rule as @CNX, here with pairs of colorant name
								// and amount.
								if (ParamCount == (ParamCount >> 1) << 1)  // Must be pairs of ColorantName and Amount
								{
									Success = ParamCount >= 2;
								}
								else
								{
									Success = false;
								}
								if (Success)
								{
									for (int i = 1; (i < ParamCount) && Success != false; i += 2)
									{
										if (Success = Common.IsNumeric(Param[i + 1]))
										{
											Amount = Convert.ToDecimal(Param[i + 1]);
											if (HaveUnitAmount)
											{
												// After an @UNT line, FindColorant receives the
												// amount in millilitres; without one it receives -1.
												// Its 1-based result becomes an index.
												Canister = Config.ICanisters.FindColorant(Param[i], ShotsToMilliLiters(Amount)) - 1;
											}
											else
											{
												Canister = Config.ICanisters.FindColorant(Param[i], -1) - 1;
											}
											// Here only the index range and a positive amount are
											// checked.
											if (Success = (Canister >= 0 && Canister < Driver.CanisterCount && Amount > 0))
											{
												// Create shot amount for shot counters (scale 1)
												Dispense.Amount[Canister] += ShotsToMilliLiters(Amount);
												Dispense.ShotAmount[Canister] += Amount;
											}
											else
											{
												Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
											}
										}
										else
										{
											Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
										}
									}
									
									if (Success)
									{
										if ((Success = DispenseEnqueue(Dispense)))
										{
											_Command = UDCP.Interface.CommandType.DISPENSE;
											Dispense.ResetAmount();
										}
										else
										{
											Result = clsRESULT.PARAMETERS_COUNT;
										}
									}
								}
								else
								{
									Result = clsRESULT.PARAMETERS_COUNT;
								}
								break;

							// Parameter @ACX Canister
							// Gets priority over a colorant statement in case both are given
							case "@ACX":
								// Pairs of 1-based canister number and accuracy; zero is a valid
								// accuracy.
								if ( ParamCount == (ParamCount >> 1) << 1)  // Must be pairs of Canister and Accuracy
								{
									Success = ParamCount >= 2;
								}
								else
								{
									Success = false;
								}
								if (Success)
								{
									for (int i = 1; i < ParamCount && Success != false; i += 2)
									{
										if (Success = (Common.IsInteger(Param[i]) && Common.IsNumeric(Param[i + 1])))
										{
											Canister = Convert.ToInt32(Param[i]) - 1;
											Amount = Convert.ToDecimal(Param[i + 1]);
											if ((Success = ( Canister >= 0 && Canister < Driver.CanisterCount && Amount >= 0 )))
											{
												// Assigned, not added, so a later accuracy for the
												// same canister replaces the earlier one.
												Dispense.Accuracy[Canister] = Amount;
											}
											else
											{
												Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
											}
										}
										else
										{
											Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
										}
									}
								}
								else
								{
									Result = clsRESULT.PARAMETERS_COUNT;
								}
								break;

							// Parameter @ACT Colorant
							// Gets priority over a colorant statement in case both are given
							case "@ACT":
								if ( ParamCount == (ParamCount >> 1) << 1)  // Must be pairs of Colorant and Accuracy
								{
									Success = ParamCount >= 2;
								}
								else
								{
									Success = false;
								}
								if (Success)
								{
									for (int i = 1; i < ParamCount && Success != false; i += 2)
									{
										if (Success = Common.IsNumeric(Param[i + 1]))
										{
											Amount = Convert.ToDecimal(Param[i + 1]);
											// Colorant names are looked up with -1 as the amount
											// argument, the same call @CNT makes before any @UNT
											// line.
											Canister = Config.ICanisters.FindColorant(Param[i], -1) - 1;
											if ((Success = ( Canister >= 0 && Canister < Driver.CanisterCount && Amount >= 0 )))
											{
												Dispense.Accuracy[Canister] = Amount;
											}
											else
											{
												Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
											}
										}
										else
										{
											Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
										}
									}
								}
								else
								{
									Result = clsRESULT.PARAMETERS_COUNT;
								}
								break;
								
							// Parameter @SHL
							case "@SHL":
								// Three integer shelf values, with no range check.
								if (Success = (ParamCount == 3))
								{
									if (Success = (Common.IsInteger(Param[1]) && Common.IsInteger(Param[2]) && Common.IsInteger(Param[3])))
									{
										_ShelfPreposition = Convert.ToInt32(Param[1]);
										_ShelfPosition = Convert.ToInt32(Param[2]);
										_ShelfPostposition = Convert.ToInt32(Param[3]);
									}
									else
									{
										Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
									}
								}
								else
								{
									Result = clsRESULT.PARAMETERS_COUNT;
								}
								break;

							// Parameter @PNC = Punch
							case "@PNC":
								if (Success = (ParamCount == 1))
								{
									if (Success = Common.IsInteger(Param[1]))
									{
										_Punch = Convert.ToInt32(Param[1]);
									}
									else
									{
										Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
									}
								}
								else
								{
									Result = clsRESULT.PARAMETERS_COUNT;
								}
								break;

							// Parameter @EXT = ExtCommand
							case "@EXT":
								if (Success = (ParamCount >= 1))
								{
									// The sub-command word is compared case-sensitively.
									switch (Param[1])
									{
										case "RESET":
											// "@EXT RESET" gives RESET and "@EXT RESET HARD" gives
											// HARD_RESET; any other second word fails as out of
											// range, and three or more arguments fail as a count
											// error.
											if (ParamCount == 1)
											{
												_Command = UDCP.Interface.CommandType.RESET;
											}
											else if (ParamCount == 2 && Param[2] == "HARD")
											{
												_Command = UDCP.Interface.CommandType.HARD_RESET;
											}
											else if (ParamCount >= 3)
											{
												Result = clsRESULT.PARAMETERS_COUNT;
												Success = false;
											}
											else
											{
												Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
												Success = false;
											}
											break;
										
										case "MACHINE_INFO":
											if (Success = (ParamCount == 2))
											{
												switch (Param[2])
												{
													case "FEATURES":
														_Command = UDCP.Interface.CommandType.MACHINE_INFO_FEATURES;
														break;
													
													case "CANISTERSIZE":
														_Command = UDCP.Interface.CommandType.MACHINE_INFO_CANISTERSIZE;
														break;
													
													case "PUMPCOUNT":
														_Command = UDCP.Interface.CommandType.MACHINE_INFO_PUMPCOUNT;
														break;
													
													case "CANISTERCOUNT":
														_Command = UDCP.Interface.CommandType.MACHINE_INFO_CANISTERCOUNT;
														break;
													
													default:
														Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
														Success = false;
														break;
												}
											}
											else
											{
												Result = clsRESULT.PARAMETERS_COUNT;
											}
											break;
										
										case "VERSION":
											if (Success = (ParamCount == 1))
											{
												_Command = UDCP.Interface.CommandType.VERSION;
											}
											else
											{
												Result = clsRESULT.PARAMETERS_COUNT;
											}
											break;
										
										case "PURGE":
											// Canister numbers start at Param[2]; the driver's
											// purge amount drives the level check, while CLEAN
											// passes -1 to skip it.
											if ((Success = ParseCanisterList(Param, ParamCount, Driver.PurgeAmount, out Result)))
											{
												_Command = UDCP.Interface.CommandType.PURGE;
											}
											break;
										
										case "PURGECOL":
											// Same as PURGE but with colorant names, each of which
											// may select several canisters.
											if ((Success = ParseColorantList(Param, ParamCount, Driver.PurgeAmount, out Result)))
											{
												_Command = UDCP.Interface.CommandType.PURGE;
											}
											break;
										
										case "CLEAN":
											if ((Success = ParseCanisterList(Param, ParamCount, -1, out Result)))
											{
												_Command = UDCP.Interface.CommandType.CLEAN;
											}
											break;
										
										case "CLEANCOL":
											if ((Success = ParseColorantList(Param, ParamCount, -1, out Result)))
											{
												_Command = UDCP.Interface.CommandType.CLEAN;
											}
											break;
										
										case "FILLCANISTER":
											if (Param[2] == "PREPARE")
											{
												if (Success = (ParamCount == 3))
												{
													if (Success = (Common.IsInteger(Param[3])))
													{
														_Command = UDCP.Interface.CommandType.FILLCANISTER_PREPARE;
														_Canister = Convert.ToInt32(Param[3]);

														// PREPARE accepts 0 as well as any canister number;
														// only a nonzero number must be enabled.
														if ((Success = (_Canister <= Driver.CanisterCount && _Canister >= 0)))
														{
															if (_Canister > 0)
															{
																if (!(Success = Config.ICanisters.Enabled(_Canister)))
																{
																	Result = clsRESULT.CANISTER_NOT_ENABLED;
																}
															}
														}
														else
														{
															Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
														}
													}
													else
													{
														Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
													}
												}
												else
												{
													Result = clsRESULT.PARAMETERS_COUNT;
												}
											}
											else if (Param[2] == "ADD")
											{
												if (Success = (ParamCount == 4))
												{
													if ((Success = ( Common.IsInteger(Param[3]) && Common.IsNumeric(Param[4]) )))
													{
														_Command = UDCP.Interface.CommandType.FILLCANISTER_ADD;
														_Canister = Convert.ToInt32(Param[3]);
														_Amount = Convert.ToDecimal(Param[4]);

														// ADD needs a canister from 1 to CanisterCount and
														// leaves the amount unchecked here; Execute passes
														// it to ICanisters.Add, whose return decides the
														// result code.
														if ((Success = (_Canister > 0 && _Canister <= Driver.CanisterCount)))
														{
															// Dummy statement
														}
														else
														{
															Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
														}
													}
													else
													{
														Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
													}
												}
												else
												{
													Result = clsRESULT.PARAMETERS_COUNT;
												}
											}
											else if (Param[2] == "SET")
											{
												if (Success = ParamCount == 4)
												{
													if ((Success = (Common.IsInteger(Param[3]) && Common.IsNumeric(Param[4]) )))
													{
														_Command = UDCP.Interface.CommandType.FILLCANISTER_SET;
														_Canister = Convert.ToInt32(Param[3]);
														_Amount = Convert.ToDecimal(Param[4]);
														// SET also requires a positive amount.
														if ((Success = (_Canister > 0 && _Canister <= Driver.CanisterCount && _Amount > 0)))
														{
															// Dummy statement
														}
														else
														{
															Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
														}
													}
													else
													{
														Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
													}
												}
												else
												{
													Result = clsRESULT.PARAMETERS_COUNT;
												}
											}
											else
											{
												// An unknown FILLCANISTER sub-word is reported as an
												// unknown command.
												Result = (int)UDCPResult.E_UNKNOWN_COMMAND;
												Success = false;
											}
											break;

										case "SETCANCOLNAME":
											if ((Success = ParamCount == 3))
											{
												// "@EXT SETCANCOLNAME 3 NAME" sets the colorant of
												// canister 3 to NAME; canister 0 is accepted as
												// well.
												if ((Success = (Common.IsInteger(Param[2]))))
												{
													_Command = UDCP.Interface.CommandType.SETCOLORANT;
													_Canister = Convert.ToInt32(Param[2]);
													_Colorant = Param[3];
													if ((Success = (_Canister >= 0 && _Canister <= Driver.CanisterCount)))
													{
														// Dummy statement
													}
													else
													{
														Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
													}
												}
												else
												{
													Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
												}
											}
											else
											{
												Result = clsRESULT.PARAMETERS_COUNT;
											}
											break;
		
										case "SHOWSERVICEWINDOW":
											// Accepts no argument, or a password as the one
											// argument at Param[2].
											if ((Success = ParamCount <= 2))
											{
												_Command = UDCP.Interface.CommandType.SHOWSERVICEWINDOW;
												if (ParamCount == 2)
												{
													_Password = Param[2];
												}
											}
											else
											{
												Result = clsRESULT.PARAMETERS_COUNT;
											}
											break;
										
										default:
											Result = (int)UDCPResult.E_UNKNOWN_COMMAND;
											Success = false;
											break;
									}
								}
								else
								{
									Result = clsRESULT.PARAMETERS_COUNT;
								}
								break;
									
							// Error
							default:
								Result = (int)UDCPResult.E_UNKNOWN_COMMAND;
								Success = false;
								break;
						}
					}
					sr.Close();
					
					// Check that the file end tag is included
					Success &= LineString.ToUpper() == "@END";
					
					// Determine result in case of success
					if (Success && _Command == UDCP.Interface.CommandType.NONE)
					{
						Result = clsRESULT.NO_EXECUTABLE_ACTION_FOUND;
						Success = false;
					}

					// Update results received from the parser
					clsRESULT.ResultCode = Result;
				}
			}
			catch
			{
				Success = false;
			}
			
			return Success;
		}

		public decimal ShotsToMilliLiters(decimal Amount)
		{
			Amount *= _MeteringUnit;      // Scale is 1 for sample shot meters
			Amount /= _Fraction;
			
			return Amount;
		}

		/// <summary>
		/// The inverse, Amount × Fraction ÷ MeteringUnit, so 15 gives back 24 with the same units.
		/// </summary>
		public decimal MillilitersToShots(decimal Amount)
		{
 			Amount *= _Fraction;
			Amount /= _MeteringUnit;      // Scale is 1 for sample shot meters
			
			return Amount;
		}

		/// <summary>
		/// Fills _Canisters from 1-based canister numbers starting at Param[2]. A single 0 selects
		/// every enabled canister with no level check. Otherwise each canister must be in range,
		/// enabled, not listed twice and, when PurgeAmount is above zero, keep at least its minimum
		/// after the purge. Leaves _Canister at -1.
		/// </summary>
		private bool ParseCanisterList(string[] Param, int ParamCount, decimal PurgeAmount, out int Result)
		{
			Result = clsRESULT.SUCCESS;
			bool Success = false;

			// Only a single argument equal to 0 selects all; "@EXT PURGE 0 3" goes to the list
			// branch, where 0 fails the range check.
			if (ParamCount == 2 && Common.IsInteger(Param[2]) && Convert.ToInt32(Param[2]) == 0)
			{
				// All canisters are emptied
				_Canister = 0;
				Success = true;
				for (int i = 0; i < Driver.CanisterCount; i++)
				{
					// Disabled canisters stay unselected.
					_Canisters[i] = Config.ICanisters.Enabled(i + 1);
				}
			}
			else
			{
				// Clears the flags first so the duplicate test below sees only this list.
				for (int i = 0; i < Driver.CanisterCount; i++)
				{
					_Canisters[i] = false;
				}
				// An empty list fails.
				Success = ParamCount >= 2;
				for (int i = 2; i <= ParamCount && Success != false; i++)
				{
					if (!(Success = Common.IsInteger(Param[i])))
					{
						Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
					}
					else
					{
						_Canister = Convert.ToInt32(Param[i]);
						if (!(Success = _Canister > 0 && _Canister <= Driver.CanisterCount))
						{
							Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
						}
						else
						{
							if (!(Success = Config.ICanisters.Enabled(_Canister)))
							{
								Result = clsRESULT.CANISTER_NOT_ENABLED;
							}
							else
							{
								// A PurgeAmount of zero or below skips the level check, which
								// CLEAN uses by passing -1.
								if (!(Success = PurgeAmount <= 0 || Config.ICanisters.Contents(_Canister) - PurgeAmount >= Config.ICanisters.Minimum(_Canister)))
								{
									Result = clsRESULT.OVERDOSE;
								}
								else
								{
									// A canister already flagged in this list counts as a
									// duplicate and fails as out of range.
									if (!(Success = !_Canisters[_Canister - 1]))
									{
										Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
									}
									else
									{
										_Canisters[_Canister - 1] = true;
									}
								}
							}
						}
					}
				}
			}
			
			// Resets Canister after the loop used it as scratch, whichever branch ran.
			_Canister = -1;
			return Success;
		}	

		/// <summary>
		/// Marks every canister matching each colorant name from Param[2] on. The same canister
		/// matched by two names is reported as OVERDOSE. With no names, the result is success with
		/// no canister marked.
		/// </summary>
		private bool ParseColorantList(string[] Param, int ParamCount, decimal PurgeAmount, out int Result)
		{
			Result = clsRESULT.SUCCESS;
			bool Success = true;
			bool[] Cols;

			// Starts from an empty selection so conflicts are judged within this list only.
			for (int i = 0; i < Driver.CanisterCount; i++)
			{
				_Canisters[i] = false;
			}
			for (int i = 2; i <= ParamCount && Success != false; i++)
			{
				// Only the range of FindColorant's result is checked; the canisters actually
				// marked come from FindColorants.
				_Canister = Config.ICanisters.FindColorant(Param[i], PurgeAmount);
				if (!(Success = _Canister >= 0 && _Canister <= Driver.CanisterCount))
				{
					Result = clsRESULT.PARAMETER_OUT_OF_RANGE;
				}
				else
				{
					Cols = Config.ICanisters.FindColorants(Param[i], PurgeAmount);
					for (int Can = 0; Can < Driver.CanisterCount && Success; Can++)
					{
						// Non-short-circuit OR so both flags are always read; the loop stops at the
						// first conflict, so a later canister cannot set Success back to true.
						if (!(Success = !_Canisters[Can] | !Cols[Can]))
						{
							Result = clsRESULT.OVERDOSE;
						}
						else
						{
							// Merges this name's canisters into the selection, e.g. names matching
							// {1,2} and {3} leave canisters 1 to 3 marked.
							_Canisters[Can] |= Cols[Can];
						}
					}				
				}
			}

			// As in ParseCanisterList, Canister is left at -1.
			_Canister = -1;
			return Success;
		}	
		#endregion
	}
}
