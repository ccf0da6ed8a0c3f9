using JaltaVan.Deco.UDCP.Error;

namespace JaltaVan.Deco.UDCP.Manual.Error
{
	/// <summary>
	/// This static class adds the protocol-specific dispenser error range to the error ranges.
	/// </summary>
	internal static class Errors
	{
		#region --- Init, Static Constructor ---

		/// <summary>
		/// Add the dispenser ranges to the error ranges
		/// </summary>
		internal static void Init()
		{
			// Call once at startup; adding the range again would register code 60 twice.
			ErrorRanges.Add(dspErrRange);
		}

		/// <summary>
		/// Initialize the dispenser error range.
		/// </summary>
		static Errors()
		{
			// Code 60 is the only dispenser-specific error and is listed next to its text; both
			// arrays must stay the same length.
			dspErrRange = new ErrorRange(
				new int[] { (int)DspErrors.ACCESS_DENIED },
				new string[] { "Access Denied" });
		}

		#endregion --- Init, Static Constructor ---

		#region --- Private Variables ---

		private static ErrorRange dspErrRange;

		#endregion --- Private Variables ---
	}
}
