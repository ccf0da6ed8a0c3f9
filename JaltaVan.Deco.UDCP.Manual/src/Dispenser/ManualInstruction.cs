/*
 * Turns one canister's shot amount into the instruction text shown to the operator. GetTotalAmount
 * and GetPerPumpMax first snap the amount to the dispenser's dose grid and then scale it by the
 * shot correction factor. GetTotalAmount shows a single rounded total, while GetPerPumpMax splits
 * the amount greedily over up to three pump sizes and formats one text per pump. Every setting is
 * read from CFGManual on each call.
 */
using System;

using JaltaVan.Deco.UDCP.Manual.Common;
using JaltaVan.Deco.UDCP.Config;
using JaltaVan.Deco.UDCP.Logging;

namespace JaltaVan.Deco.UDCP.Manual.Dispenser
{
	internal static partial class ManualInstruction
	{
		#region Internal Methods
		internal static string GetTotalAmount(decimal ShotAmount)
		{
			ShotAmount = ApplyDispenserAccuracy(ShotAmount);

			// Math.Round without a mode rounds half to even, so 2.125 at two digits gives 2.12,
			// unlike the away-from-zero rounding used for pump 3.
			decimal TotalAmount = Math.Round(ShotsToLocalUnit(ShotAmount), CFGManual.ShotNumDigits);
			string Instruction = Culture.Decimal2OSCultureRound(TotalAmount);

			if (!String.IsNullOrEmpty(CFGManual.ShotUnit))
			{
				Instruction += " " + String.Format("({0})", CFGManual.ShotUnit);
			}

			return Instruction;
		}

		internal static string GetPerCanister(decimal ShotAmount)
		{
			// The pumps' instructions on one line, those of unused pumps left out.
			string PerPumpText = String.Join(" ", Array.FindAll(GetPerPump(ShotAmount), Instruction => Instruction != string.Empty));

			// The unit is added once, after the whole joined line, not after each pump.
			if (!String.IsNullOrEmpty(CFGManual.ShotUnit))
			{
				PerPumpText += " " + String.Format("({0})", CFGManual.ShotUnit);
			}

			return PerPumpText;
		}

		internal static string[] GetPerPumpMax(decimal ShotAmount)
		{
			ShotAmount = ApplyDispenserAccuracy(ShotAmount);

			decimal[] Pump;
			string[] Pumps;
			int i;

			// Entries for pumps that get no share stay null, and the dispenser loop skips them
			// with IsNullOrEmpty.
			Pumps = new String[3];

			Pump = GetLocalUnit(ShotAmount);
			// Unless strokes are shown, stroke counts become volumes, e.g. 3 strokes of a 2-unit
			// pump show as 6.
			if (CFGManual.ShowStrokes.Value == false)
			{
				Pump = ConvertToVolumes(Pump);
			}

			for (i = 0; i < 3; i++)
			{
				String Instruction = "";
				if (Pump[i] > 0)
				{
					decimal numberValue;

					if (CFGManual.DrawUnitsOnly.Value == true)
					{
						numberValue = Math.Round(Pump[i], 0);
					}
					else
					{
						numberValue = Pump[i];
					}

					// The pump letter is left out when full pumps are displayed or letters are
					// hidden, leaving only the number.
					if (CFGManual.DisplayFullPump.Value == false && CFGManual.HidePumpLetters.Value == false)
					{
						switch (i)
						{
							case 0:
								Instruction = CFGManual.Pump1Char.Value;
								break;
							case 1:
								Instruction = CFGManual.Pump2Char.Value;
								break;
							case 2:
								Instruction = CFGManual.Pump3Char.Value;
								break;
						} //switch
					}


					if (CFGManual.MRDNotation.Value == (int)CFGManual.MRDNotationType.Postfix)
					{
						{
							Instruction = Culture.Decimal2OSCultureRound(numberValue) + " " + Instruction;
						}
					}
					else
					{
						// With no letter, the prefix form starts with a space before the number.
						Instruction += " " + Culture.Decimal2OSCultureRound(numberValue);
					}

					
					if (CFGManual.UseCounterNotation.Value)
						Instruction += "*"; // this is added because the TPT driver got dispense messages, not job formatted one

					Pumps[i] = Instruction;
				}
			} //for

			return Pumps;
		}

		#endregion
		#region Private Methods
		/// <summary>
		/// Splits a volume greedily from the largest pump down. For example, volume 7.3 with sizes
		/// 2, 1 and 0.25 and Pumps = 3 gives 3 strokes (rest 1.3), then 1 stroke (rest 0.3), then
		/// 1.2 strokes of the smallest pump. Pump 1 is used only with three pumps and pump 2 only
		/// with two or more. A zero volume leaves all three counts at zero.
		/// </summary>
		private static decimal[] GetLocalUnit(decimal ShotAmount)
		{
			decimal Volume;

			decimal[] Pump = new decimal[3];

			Pump[0] = 0;
			Pump[1] = 0;
			Pump[2] = 0;

			Volume = ShotsToLocalUnit(ShotAmount);

			if (Volume > 0)
			{
				//Pump 1
				if (CFGManual.Pumps.Value == 3 &&
					CFGManual.Pump1Size.Value > 0)
				{
					Log.Write(new LogEntry(LogLevel.Info, "DBG", "GETPERPUMP", "Before PL: " + Volume.ToString()));
					// Floor keeps only whole strokes here, and the remainder passes on to the next
					// smaller pump.
					Pump[0] = Math.Floor(Volume / CFGManual.Pump1Size.Value);
					Volume %= CFGManual.Pump1Size.Value;

					Log.Write(new LogEntry(LogLevel.Info, "DBG", "GETPERPUMP", "After PL: " + Volume.ToString() + " PL: " + Pump[0].ToString()));
				}

				//Pump 2
				if (CFGManual.Pumps.Value >= 2 &&
					CFGManual.Pump2Size.Value > 0)
				{
					Log.Write(new LogEntry(LogLevel.Info, "DBG", "GETPERPUMP", "Before PM: " + Volume.ToString()));
					Pump[1] = Math.Floor(Volume / CFGManual.Pump2Size.Value);
					Volume %= CFGManual.Pump2Size.Value;

					Log.Write(new LogEntry(LogLevel.Info, "DBG", "GETPERPUMP", "After PM: " + Volume.ToString() + " PM: " + Pump[1].ToString()));
				}

				//Pump 3
				if (CFGManual.Pump3Size.Value > 0)
				{
					Log.Write(new LogEntry(LogLevel.Info, "DBG", "GETPERPUMP", "Before PS: " + Volume.ToString()));
					Log.Write(new LogEntry(LogLevel.Info, "DBG", "GETPERPUMP", "Before PS (size): " + CFGManual.Pump3Size.Value.ToString()));
					Log.Write(new LogEntry(LogLevel.Info, "DBG", "GETPERPUMP", "Before PS (numdgt): " + CFGManual.ShotNumDigits.ToString()));

					// The smallest pump takes whatever is left as a fraction, rounded to
					// ShotNumDigits, so it is the only pump that can get a non-whole count.
					Pump[2] = Math.Round(Volume / CFGManual.Pump3Size.Value, CFGManual.ShotNumDigits, MidpointRounding.AwayFromZero);
					Log.Write(new LogEntry(LogLevel.Info, "DBG", "GETPERPUMP", "After PS: " + Volume.ToString() + " PS: " + Pump[2].ToString()));
				}
			} //if

			return Pump;
		}

		/// <summary>
		/// Changes the given array in place and returns the same array.
		/// </summary>
		private static decimal[] ConvertToVolumes(decimal[] Pump)
		{
			Pump[0] = Pump[0] * CFGManual.Pump1Size.Value;
			Pump[1] = Pump[1] * CFGManual.Pump2Size.Value;
			Pump[2] = Pump[2] * CFGManual.Pump3Size.Value;

			return Pump;
		}

		private static decimal ShotsToLocalUnit(decimal Shots)
		{
			Shots = Shots * CFGManual.ShotCorrection.Value;
			return Shots;
		}

		/// <summary>
		/// Snaps shots to multiples of MinDoseFraction, with a floor at MinDoseAmount. For amount
		/// 0.5 and fraction 0.2, the threshold is ceil(2.5)=3, then 0.6, then (0.6+0.5)/2 = 0.55.
		/// So 0.4 becomes 0.5, and 0.73 becomes 3.65, rounded to 4, giving 0.8. A zero fraction
		/// makes the decimal division throw.
		/// </summary>
		private static decimal ApplyDispenserAccuracy(decimal Shots)
		{
			decimal MinShot = CFGManual.MinDoseAmount.Value / CFGManual.MinDoseFraction.Value;
			MinShot = Math.Ceiling(MinShot);
			MinShot = MinShot * CFGManual.MinDoseFraction.Value;
			MinShot = (MinShot + CFGManual.MinDoseAmount.Value) / 2;

			if (Shots < MinShot)
			{
				Shots = CFGManual.MinDoseAmount.Value;
			}
			else
			{
				Shots = Shots / CFGManual.MinDoseFraction.Value;
				Shots = Math.Round(Shots, 0, MidpointRounding.AwayFromZero);
				Shots = Shots * CFGManual.MinDoseFraction.Value;
			}

			return Shots;
		}

		#endregion //Private Methods
	} //ManualInstruction
} //NameSpace
