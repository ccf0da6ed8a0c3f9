using System;
using System.Windows.Forms;
using System.Threading;

using JaltaVan.Deco.UDCP.Interface;
using JaltaVan.Deco.UDCP.Logging;
using JaltaVan.Deco.UDCP.Manual.Common;
using JaltaVan.Deco.UDCP.Config;
using JaltaVan.Deco.UDCP.Error;

namespace JaltaVan.Deco.UDCP.Manual.Dispenser
{
	/// <summary>
	/// All dispenser functions which are defined in the interface will be executed (via events) in this class
	/// </summary>
	internal static class Dispenser
	{
		private static SyncEvents _SyncEvents;
		private static Thread trdDispenser;

		#region --- Public Functions ---

		/// <summary>
		/// Starts the server thread
		/// </summary>
		internal static void Start()
		{
			_SyncEvents = new SyncEvents();

			// start server thread to read user input
			trdDispenser = new Thread(new ThreadStart(Loop));
			trdDispenser.IsBackground = true;
			trdDispenser.Start();
		}

		/// <summary>
		/// Stop the server thread
		/// </summary>
		internal static void Close()
		{
			// The exit event has the lowest index, so WaitAny returns it ahead of the command set
			// next when both are signalled.
			_SyncEvents.ExitThreadEvent.Set();
			DoCommand();

			// Join only returns once the thread has taken the exit event and aborted.
			trdDispenser.Join();
		}

		/// <summary>
		/// Trigger the execution of the dispenser command event.
		/// </summary>
		internal static void DoCommand()
		{
			_SyncEvents.Command.Set();
		}

		/// <summary>
		/// Force the Dispenser thread to execute the abort dialog event.
		/// </summary>
		internal static void Abort()
		{
			_SyncEvents.Abort.Set();
		}

		/// <summary>
		/// Force the Dispenser thread to execute the confirm dialog event.
		/// </summary>
		internal static void Confirm()
		{
			_SyncEvents.Confirm.Set();
		}

		#endregion --- Public Functions ---

		#region --- Internal Functions ---

		/// <summary>
		/// Trigger the execution of the command.
		/// </summary>
		internal static void Reset()
		{
			DoCommand();
		}

		#endregion --- Internal Functions ---

		#region --- Private Functions ---

		/// <summary>
		/// Servers Loop
		/// </summary>
		private static void Loop()
		{
			Config.Culture.SetInternalCulture();

			while (true)
			{
				// Abort and confirm arriving outside a dialog are consumed here and ignored; only
				// a command starts work.
				switch (GetEvent(Timeout.Infinite))
				{
					case SyncEvents.COMMAND:

						// read command
						switch (UDCP.Callback.CMD.Command)
						{
								#region CommandType.Reset
							case CommandType.RESET:
								UDCP.Callback.OnReset((int)UDCPResult.E_OK);
								break;
								#endregion

								#region CommandType.HardReset
							case CommandType.HARD_RESET:
								UDCP.Callback.OnHardReset((int)UDCPResult.E_OK);
								break;
								#endregion 

								#region CommandType.Dispense
							case CommandType.DISPENSE:
								Dispense();
								break;
								#endregion

								#region CommandType.Purge
							case CommandType.PURGE:
								Purge();
								break;
								#endregion

								#region CommandType.Clean
							case CommandType.CLEAN:
								Clean();
								break;
								#endregion

								#region CommandType.FillCanister_Prepare
							case CommandType.FILLCANISTER_PREPARE:
								FillCanister_Prepare();
								break;
								#endregion
						}
						break;
				}
			} //while
		} //Loop

		/// <summary>
		/// Waits for the Events
		/// </summary>
		/// <param name="Timeout">Timeout in milliseconds</param>
		/// <returns>received event</returns>
		private static int GetEvent(int Timeout)
		{
			// Index returned matches SyncEvents: 0 exit, 1 command, 2 abort, 3 confirm, or
			// WaitTimeout. With -1 the wait never times out.
			int Event = WaitHandle.WaitAny(_SyncEvents.EventArray, Timeout, false);

			if (Event == SyncEvents.EXIT_THREAD)
			{
				// Exit ends the dispenser thread from inside itself, so the loop has no other way
				// out.
				trdDispenser.Abort();
			}

			return Event;
		} //GetEvent

		private static void Dispense()
		{
			int nEvent;
			int nCanister, nLine, nPump;
			DispenseParameters DispenseCommand;
			bool AbortConditionAvailable = false;
			int Quantity = UDCP.Callback.CMD.Quantity;
			decimal[] DispensedLiquid;
			string[] Instructions;

			//Init Liquid
			DispensedLiquid = new decimal[CFGManual.CanisterCount.Value];
			for (nCanister = 0; nCanister < CFGManual.CanisterCount.Value; nCanister++)
			{
				DispensedLiquid[nCanister] = 0;
			}

			do
			{
				//*** Fill Can

				if (UDCP.Callback.SendMessage(new PlaceManualCanMessage(UDCP.Callback.CMD.CanType, UDCP.Callback.CMD.CanContent, UDCP.Callback.CMD.BaseName, UDCP.Callback.CMD.ProductName), 2))
				{
					nEvent = GetEvent(ReplyTimeout);
				}
				else
				{
					// If the can dialog could not be shown, it counts as confirmed and dispensing
					// goes ahead.
					nEvent = SyncEvents.CONFIRM;
				}

				// A timeout is treated as a user abort, and the dialog still open is closed by the
				// cancel message below.
				if (nEvent == WaitHandle.WaitTimeout)
				{
					nEvent = SyncEvents.ABORT;
					AbortConditionAvailable = true;
				}
				else if (nEvent == SyncEvents.CONFIRM)
				{
					AbortConditionAvailable = false;

					//Loop through the dispense lines
					for (nLine = 0; nLine < UDCP.Callback.CMD.DispenseCount && nEvent != SyncEvents.ABORT; nLine++)
					{
						DispenseCommand = UDCP.Callback.CMD.GetDispenseCommand(nLine);

						//Loop through the canisters
						for (nCanister = 0; nCanister < CFGManual.CanisterCount.Value && nEvent != SyncEvents.ABORT; nCanister++)
						{
							//Only Process the Canisters that have to dispense
							if (DispenseCommand.Amount[nCanister] > 0)
							{
								switch (CFGManual.MessageTrigger.Value)
								{
									case 0:
										nEvent = SendDispenseInstruction(nCanister, ManualInstruction.GetTotalAmount(DispenseCommand.ShotAmount[nCanister]));
										break;
									case 1:
										nEvent = SendDispenseInstruction(nCanister, ManualInstruction.GetPerCanister(DispenseCommand.ShotAmount[nCanister]));
										break;
									case 2:
										Instructions = ManualInstruction.GetPerPump(DispenseCommand.ShotAmount[nCanister]);
										// Per-pump mode shows up to three dialogs per canister,
										// one per pump with a non-empty text; an abort stops the
										// rest.
										for (nPump = 0; nPump < 3 && nEvent != SyncEvents.ABORT; nPump++)
										{
											if (!String.IsNullOrEmpty(Instructions[nPump]))
											{
												nEvent = SendDispenseInstruction(nCanister, Instructions[nPump]);
											}
										}
										break;
									case 3:
										Instructions = ManualInstruction.GetPerPumpMax(DispenseCommand.ShotAmount[nCanister]);
										for (nPump = 0; nPump <= Instructions.GetUpperBound(0) && nEvent != SyncEvents.ABORT; nPump++)
										{
											if (!String.IsNullOrEmpty(Instructions[nPump]))
											{
												nEvent = SendDispenseInstruction(nCanister, Instructions[nPump]);
											}
										}
										break;
								} //switch

								// handle the results
								if (nEvent == SyncEvents.CONFIRM)
								{
									AbortConditionAvailable = false;
									// The full amount is counted only after the last dialog for
									// this canister was confirmed; an abort part way counts
									// nothing for it.
									DispensedLiquid[nCanister] += DispenseCommand.Amount[nCanister];
								}
								else if (nEvent == WaitHandle.WaitTimeout)
								{
									nEvent = SyncEvents.ABORT;
									AbortConditionAvailable = true;
								}
							}
						} //for
					} //for
				}

				// Quantity repeats the whole can sequence, for example 3 cans runs it three times;
				// zero or less still runs once.
				Quantity--;
			}
			while (Quantity > 0 && nEvent != SyncEvents.ABORT);

			if (AbortConditionAvailable)
			{
				UDCP.Callback.SendMessage(new CancelMessage(), 5);
			}

			// post process events
			switch (nEvent)
			{
				case SyncEvents.ABORT:
					// Result 5 reports a user abort, still with the amounts confirmed so far.
					UDCP.Callback.OnDispense((int)UDCPResult.E_ABORTED, DispensedLiquid);
					break;
				default:
					UDCP.Callback.OnDispense((int)UDCPResult.E_OK, DispensedLiquid);
					break;
			} //switch
		} //Dispense

		/// <summary>
		/// Shows one dispense instruction for a canister, either by canister or by colorant.
		/// </summary>
		/// <param name="Canister">zero based canister index</param>
		/// <param name="Instruction">instruction text</param>
		/// <returns>received event</returns>
		private static int SendDispenseInstruction(int Canister, string Instruction)
		{
			JaltaVan.Deco.UDCP.Interface.Message DispenseMessage;

			if (CFGManual.ShowCanisters.Value)
			{
				DispenseMessage = new ManualDispenseCanisterMessage(Canister + 1, Instruction);
			}
			else
			{
				DispenseMessage = new ManualDispenseColorantMessage(Canister + 1, UDCPInterface.CanisterConfig[Canister].Colorant.Value, Instruction);
			}

			if (UDCP.Callback.SendMessage(DispenseMessage, 3))
			{
				return GetEvent(ReplyTimeout);
			}

			// A dialog that could not be shown counts as confirmed.
			return SyncEvents.CONFIRM;
		}

		private static void Purge()
		{
			int nEvent = 0;
			int i;
			bool AbortConditionAvailable = false;
			decimal[] PurgedLiquid;

			//Init Liquid
			PurgedLiquid = new decimal[CFGManual.CanisterCount.Value];
			for (i = 0; i < CFGManual.CanisterCount.Value; i++)
			{
				PurgedLiquid[i] = 0;
			}

			if (UDCP.Callback.SendMessage(new ManualPurgeMessage(), 2))
			{
				nEvent = GetEvent(ReplyTimeout);
				if (nEvent == WaitHandle.WaitTimeout) 
				{
					nEvent = SyncEvents.ABORT;
					AbortConditionAvailable = true;
				}
				else
				{
					AbortConditionAvailable = false;
				}
			}
			else
			{
				// If the purge dialog is not shown, the purge reports success.
				nEvent = SyncEvents.CONFIRM;
			}

			if (AbortConditionAvailable)
			{
				UDCP.Callback.SendMessage(new CancelMessage(), 5);
			}

			// event handling
			switch (nEvent)
			{
				case SyncEvents.ABORT:
					UDCP.Callback.OnPurge((int)UDCPResult.E_ABORTED, PurgedLiquid);
					break;
				default:
					UDCP.Callback.OnPurge((int)UDCPResult.E_OK, PurgedLiquid);
					break;
			}
		}

		private static void Clean()
		{
			int nEvent = 0;
			int i;
			bool AbortConditionAvailable = false;

			//Init Liquid
			bool[] aCansActivated;
			aCansActivated = new bool[CFGManual.CanisterCount.Value];
			for (i=0;i<CFGManual.CanisterCount.Value;i++)
			{
				// Canister flags are copied so the reply holds the selection as it was at the
				// start.
				aCansActivated[i] = UDCP.Callback.CMD.Canisters[i];
			}

			if (UDCP.Callback.SendMessage(new ManualCleanMessage(), 2))
			{
				nEvent = GetEvent(ReplyTimeout);
				if (nEvent == WaitHandle.WaitTimeout) 
				{
					nEvent = SyncEvents.ABORT;
					AbortConditionAvailable = true;
				}
				else
				{
					AbortConditionAvailable = false;
				}
			}
			else
			{
				nEvent = SyncEvents.CONFIRM;
			}

			if (AbortConditionAvailable)
			{
				UDCP.Callback.SendMessage(new CancelMessage(), 5);
			}

			// event handling
			switch (nEvent)
			{
				case SyncEvents.ABORT:
					UDCP.Callback.OnClean((int)UDCPResult.E_ABORTED, aCansActivated);
					break;
				default:
					UDCP.Callback.OnClean((int)UDCPResult.E_OK, aCansActivated);
					break;
			}
		}

		private static void FillCanister_Prepare()
		{
			UDCP.Callback.OnFillCanister_Prepare((int)UDCPResult.E_OK);
		}
		#endregion --- Private Functions ---

		/// <summary>The Reply timeout is the maximum time given to the user to read a message (set to infinite)</summary>
		private static int ReplyTimeout = Timeout.Infinite;
	} //Dispenser class
} //namespace
