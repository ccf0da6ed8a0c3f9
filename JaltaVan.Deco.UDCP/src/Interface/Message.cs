/*
 * Holds a dialog message: a code, a dialog type and buttons, plus optional parameters kept as one
 * '?'-separated string.
 */
using System;

namespace JaltaVan.Deco.UDCP.Interface
{
	public class Message
	{
		#region === Public class members ========================================================
		public int		Code;
		public DlgType	Type;
		public DlgButtons	Buttons;
		#endregion
		#region === Protected class members =========================================================
		protected string	Params;
		#endregion
		
		#region === Properties =====================================================================
		protected string Delimiter
		{
			get { return "?"; }
		}
		
		/// <summary>
		/// Splits the stored string on '?', so "A?B" gives two entries; it returns null, not an
		/// empty array, when there are no parameters.
		/// </summary>
		public string[] Parameters
		{
			get
			{
				if (string.IsNullOrEmpty(Params))
				{
					return null;
				}
				else
				{
					return Params.Split(Delimiter[0]);
				}
			}
		}
		#endregion
		
		#region === Constructor ====================================================================
		public Message(int Code, DlgType Type, DlgButtons Buttons, string Parameters)
		{
			this.Code = Code;
			this.Type = Type;
			this.Buttons = Buttons;
			Params = Parameters;
		}
		
		public Message(int Code, DlgType Type, DlgButtons Buttons)
		{
			this.Code = Code;
			this.Type = Type;
			this.Buttons = Buttons;
			// An empty string makes Parameters return null for messages built with this
			// constructor.
			Params = string.Empty;
		}
		#endregion
	}
}
