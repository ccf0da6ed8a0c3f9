/*
 * Turns one shot amount into three instruction strings, one per pump: the amount is adjusted for
 * dispenser accuracy, split into pump strokes, converted to volumes unless strokes are shown, and
 * each positive amount is joined with its pump's configured character.
 */
using System;

using JaltaVan.Deco.UDCP.Manual.Common;
using JaltaVan.Deco.UDCP.Config;

namespace JaltaVan.Deco.UDCP.Manual.Dispenser
{
	internal static partial class ManualInstruction
	{
		#region Internal Methods
		/// <summary>
		/// One instruction per pump, empty where a pump does nothing.
		/// </summary>
		internal static string[] GetPerPump(decimal ShotAmount)
		{
			ShotAmount = ApplyDispenserAccuracy(ShotAmount);

			int i;

			decimal[] Pump;
			string[] Instructions = new string[3];

			Pump = GetLocalUnit(ShotAmount);     //output in pump strokes

			if (CFGManual.ShowStrokes.Value == false)
			{
				Pump = ConvertToVolumes(Pump);
			}

			for (i = 0; i < 3; i++)
			{
				String Instruction = string.Empty;
				// A zero or negative amount leaves an empty string, so the array always holds
				// three entries.
				if (Pump[i] > 0)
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

					// Postfix puts the number first: 2.5 with character "A" gives "2.5 A",
					// otherwise "A 2.5".
					if (CFGManual.MRDNotation.Value == (int)CFGManual.MRDNotationType.Postfix)
					{
						Instruction = Culture.Decimal2OSCultureRound(Pump[i]) + " " + Instruction;
					}
					else
					{
						Instruction += " " + Culture.Decimal2OSCultureRound(Pump[i]);
					}
				}
				Instructions[i] = Instruction;
			} //for

			return Instructions;
		}
		#endregion
	} //ManualInstruction
} //NameSpace
