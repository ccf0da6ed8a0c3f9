/*
 * Defines the operator dialogs that the dispenser thread sends through the callback. Each
 * constructor fixes a dialog code, a dialog type and OK/Cancel buttons. Where needed, it builds
 * Params as fields joined by Delimiter.
 */
using System;

using JaltaVan.Deco.UDCP.Interface;
using JaltaVan.Deco.UDCP.Logging;

namespace JaltaVan.Deco.UDCP.Manual.Dispenser
{
	/// <summary>
	/// Set the message in with CanType cannot be empty
	/// </summary>
	class PlaceManualCanMessage : Message
	{
		/// <summary>
		/// With all four values empty, the dialog stays PLACE_CAN1 with no parameters. Otherwise it
		/// becomes PLACE_CAN2 with three fields: the can type (or the content when the type is
		/// empty), the base name and the product name. Empty fields still keep their delimiters, so
		/// positions stay fixed.
		/// </summary>
		public PlaceManualCanMessage(string CanType, string CanContent, string BaseName, string ProductName)
			: base((int)extDlgCode.PLACE_CAN1, DlgType.OkCancel, DlgButtons.OkCancel)
		{
			if (!String.IsNullOrEmpty(CanType) || !String.IsNullOrEmpty(CanContent) || !String.IsNullOrEmpty(BaseName) || !String.IsNullOrEmpty(ProductName))
			{
				Code = (int)extDlgCode.PLACE_CAN2;

				// cantype, basename and productname
				base.Params = String.Empty;
				if (!String.IsNullOrEmpty(CanType))
				{
					base.Params += CanType;
				}
				else if (!String.IsNullOrEmpty(CanContent))
				{
					base.Params += CanContent;
				}

				base.Params += Delimiter;
				if (!String.IsNullOrEmpty(BaseName))
				{
					base.Params += BaseName;
				}

				base.Params += Delimiter;
				if (!String.IsNullOrEmpty(ProductName))
				{
					base.Params += ProductName;
				}
			}
		}
	} //PlaceManualCanMessage class

	class ManualDispenseCanisterMessage : Message
	{
		/// <summary>
		/// The canister number arrives already one-based from the dispenser.
		/// </summary>
		public ManualDispenseCanisterMessage(int Canister, string Instruction) 
			: base((int)extDlgCode.DISPENSE_MANUAL_CANISTER, DlgType.DispenseAndCancel, DlgButtons.OkCancel)
		{
			Params = Canister.ToString() + Delimiter + Instruction;
		}
	} //ManualDispenseCanisterMessage

	class ManualDispenseColorantMessage : Message
	{
		public ManualDispenseColorantMessage(int Canister, string Colorant, string Instruction)
			: base((int)extDlgCode.DISPENSE_MANUAL_COLORANT, DlgType.DispenseAndCancel, DlgButtons.OkCancel)
		{
			// Three fields in order: the canister number, the colorant and the instruction text.
			Params = Canister.ToString() + Delimiter + Colorant + Delimiter + Instruction;
		}
	} //ManualDispenseColorantMessage

	class ManualPurgeMessage : Message
	{
		public ManualPurgeMessage()
			: base((int)extDlgCode.MANUAL_PURGE, DlgType.ConnectAndCancel, DlgButtons.OkCancel)
		{
		}
	} //ManualPurgeMessage

    class ManualCleanMessage : Message
    {
		public ManualCleanMessage() 
			: base((int)extDlgCode.MANUAL_CLEAN, DlgType.ConnectAndCancel, DlgButtons.OkCancel)
		{
		}
    }
}
