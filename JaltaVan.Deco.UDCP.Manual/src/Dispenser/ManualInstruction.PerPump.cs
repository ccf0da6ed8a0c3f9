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

			decimal[] Temp;
			string[] Instructions = new string[3];

			Temp = GetLocalUnit(ShotAmount);     //output in pump strokes

			if (CFGManual.ShowStrokes.Value == false)
			{
				Temp = ConvertToVolumes(Temp);
			}

			for (i = 0; i < 3; i++)
			{
				String Instruction = string.Empty;
				if (Temp[i] > 0)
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

					if (CFGManual.MRDNotation.Value == (int)CFGManual.MRDNotationType.Postfix)
					{
						Instruction = Culture.Decimal2OSCultureRound(Temp[i]) + " " + Instruction;
					}
					else
					{
						Instruction += " " + Culture.Decimal2OSCultureRound(Temp[i]);
					}
				}
				Instructions[i] = Instruction;
			} //for

			return Instructions;
		}
		#endregion
	} //ManualInstruction
} //NameSpace
