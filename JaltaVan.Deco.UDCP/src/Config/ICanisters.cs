using System;
using System.Collections;
using JaltaVan.Deco.UDCP.Config;


namespace JaltaVan.Deco.UDCP.Config
{
	/// <summary>
	/// Contains the list of canisters and operations on them.
	/// </summary>
	public class ICanisters
	{
		/// <summary>
		/// Only the initial capacity of the list; the number of canisters in use comes from
		/// UDCP.Driver.CanisterCount.
		/// </summary>
		public const int MAXCANISTERS = 100;

		/// <summary>
		/// Static and replaced by every constructor call, so a new instance discards any canisters
		/// already added.
		/// </summary>
		protected static ArrayList CanisterList;

		public ICanisters()
		{
			CanisterList = new ArrayList(MAXCANISTERS);
		}

		internal static string GetCansStr()
		{
			string retVal = "";
			int i = 0;

			// Every canister up to CanisterCount must already be in the list, otherwise indexing
			// throws.
			for (i = 0; i < UDCP.Driver.CanisterCount; i++)
				retVal += ((ICanister)CanisterList[i]).ToString();

			return retVal;
		}

		/// <summary>
		/// Set content of canister.
		/// </summary>
		/// <param name="Canister">nummer n Canister.</param>
		/// <param name="ml">Content in ml.</param>
		/// <returns>TRUE on success.</returns>
		internal static bool Set(int Canister, decimal ml)
		{
			// Canister numbers are one-based from 1 to CanisterCount; list indices are one lower.
			if ((Canister > 0) && (Canister <= UDCP.Driver.CanisterCount))
				return ((ICanister)CanisterList[(Canister - 1)]).Set(ml);
			else
				return false;
		}


		/// <summary>
		/// Add or substract some amount of colorant.
		/// </summary>
		/// <param name="Canister">nummer n Canister.</param>
		/// <param name="ml">Add or Substract Amount of colorant in ml.</param>
		/// <returns>TRUE on success, or FALSE of nummer n Canister does not exist.</returns>
		internal static bool Add(int Canister, decimal ml)
		{
			if ((Canister > 0) && (Canister <= UDCP.Driver.CanisterCount))
				return ((ICanister)CanisterList[(Canister - 1)]).Add(ml);
			else
				return false;
		}


		/// <summary>
		/// Disable canister.
		/// </summary>
		/// <param name="Canister">nummer n Canister.</param>
		/// <returns>TRUE on success, or FALSE of nummer n Canister does not exist.</returns>
		internal static bool Disable(int Canister)
		{
			if ((Canister > 0) && (Canister <= UDCP.Driver.CanisterCount))
			{
				((ICanister)CanisterList[(Canister - 1)]).Enabled.Value = false;
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Returns True if canister is enabled.
		/// </summary>
		/// <param name="Canister">nummer n Canister.</param>
		/// <returns>True if canister is enabled.</returns>
		internal static bool Enabled( int Canister )
		{
			return ((Canister > 0) && (Canister <= UDCP.Driver.CanisterCount) && ((ICanister)CanisterList[(Canister-1)]).Enabled.Value);
		}


		/// <summary>
		/// Change colorant of canister.
		/// </summary>
		/// <param name="Canister">nummer n Canister.</param>
		/// <param name="Colorant">charged colorant.</param>
		/// <returns>TRUE on success, or FALSE of nummer n Canister does not exist.</returns>
		internal static bool SetColorant(int Canister, string Colorant)
		{
			if ((Canister > 0) && (Canister <= UDCP.Driver.CanisterCount))
			{
				((ICanister)CanisterList[(Canister - 1)]).Colorant.Value = Colorant;
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// No range check, unlike Set and Add: a number outside 1 to CanisterCount throws.
		/// </summary>
		internal static string GetColorant(int Canister)
		{
			return ((ICanister)CanisterList[(Canister - 1)]).Colorant.Value;
		}


		/// <summary>
		/// Approx. Content of canister.
		/// </summary>
		/// <param name="Canister">nummer n Canister.</param>
		/// <returns>Approx. Content of canister.</returns>
		internal static decimal Contents(int Canister)
		{
			return ((ICanister)CanisterList[(Canister - 1)]).ml.Value;
		}

		/// <summary>
		/// Minimum amount of colorant in canister before it is empty.
		/// </summary>
		/// <param name="Canister">nummer n Canister.</param>
		/// <returns>Minimum amount of colorant in canister before it is empty.</returns>
		internal static decimal Minimum(int Canister)
		{
			return ((ICanister)CanisterList[(Canister - 1)]).min_ml.Value;
		}

		/// <summary>
		/// Substract the Amount_ml from the canisters approximately. .
		/// </summary>
		/// <param name="Amount_ml">charged amount.</param>
		internal static void Substract(decimal[] Amount_ml)
		{
			// Amount_ml must have at least CanisterCount items; each is subtracted from the
			// matching canister by adding its negative.
			for (int i = 0; i < UDCP.Driver.CanisterCount; i++)
				((ICanister)CanisterList[i]).Add(-Amount_ml[i]);
		}

		internal static void ClearLastDosedAmount()
		{
			for (int i = 0; i < UDCP.Driver.CanisterCount; i++)
				((ICanister)CanisterList[i]).LastDosed_ul.Value = 0;
		}

		/// <summary>
		/// Reset DirtyFlags.
		/// </summary>
		/// <param name="Canister">nummer n Canister.</param>
		internal static void ResetDirtyFlag(int Canister)
		{
			((ICanister)CanisterList[(Canister - 1)]).Dirty.Value = false;
		}

		/// <summary>
		/// Reset DirtyFlags for Canister.
		/// </summary>
		/// <param name="Canisters">array of Booleans.</param>
		internal static void ResetDirtyFlag(bool[] Canisters)
		{
			// Canisters must have at least CanisterCount items.
			for (int i = 0; i < UDCP.Driver.CanisterCount; i++)
				if (Canisters[i] == true)
					((ICanister)CanisterList[i]).Dirty.Value = false;
		}



		/// <summary>
		/// Returns for each canister whether it is dirty and enabled.
		/// </summary>
		/// <returns>Array of dirty flags.</returns>
		internal static bool[] GetDirtyCanisters()
		{
			// Disabled canisters are always reported as not dirty.
			bool[] result = new bool[UDCP.Driver.CanisterCount];

			for (int i = 0; i < UDCP.Driver.CanisterCount; i++)
				result[i] = ((ICanister)CanisterList[i]).Dirty.Value && ((ICanister)CanisterList[i]).Enabled.Value;
			return result;
		}


		/// <summary>
		/// Test whether any canister has the DirtyFlag.
		/// </summary>
		/// <returns>TRUE if any enabled canister is dirty.</returns>
		internal static bool IsAnyDirty()
		{
			for (int i = 0; i < UDCP.Driver.CanisterCount; i++)
				if (((ICanister)CanisterList[i]).Dirty.Value && ((ICanister)CanisterList[i]).Enabled.Value)
					return true;
			return false;
		}


		/// <summary>
		/// Find canister for a specified colorant and amount.
		/// </summary>
		/// <param name="Colorant">colorant name.</param>
		/// <param name="Amount">volume.</param>
		/// <returns>Number of the canister, or -1 if none was found.</returns>
		internal static int FindColorant(string Colorant, decimal Amount)
		{
			int i;
			int result = -1;

			// The loop does not stop at the first match, so the highest-numbered matching canister
			// is returned.
			for (i = 0; i < UDCP.Driver.CanisterCount; i++) // assume only valid canisters
				if ((((ICanister)CanisterList[i]).Colorant.Value == Colorant) && ((ICanister)CanisterList[i]).Enabled.Value)
				{
					// An amount of zero or less skips the stock check, so any enabled canister
					// holding the colorant matches.
					if (Amount > 0)
					{
						// the canister has the colorant in it, but do we have enough colorant to dispence ?
						if (((ICanister)CanisterList[i]).ml.Value - Amount >= ((ICanister)CanisterList[i]).min_ml.Value)
						{
							result = i + 1;
						} // if
					} // if
					else
					{
						result = i + 1;
					} //else
				} //if

			return result;
		}

		/// <summary>
		/// Find colorants with enough volume for a given recepy.
		/// </summary>
		/// <param name="Colorant">colorant name.</param>
		/// <param name="Amount">volume.</param>
		/// <returns>For each canister whether it can supply the colorant.</returns>
		internal static bool[] FindColorants(string Colorant, decimal Amount)
		{
			int i;
			bool[] result = new bool[UDCP.Driver.CanisterCount];

			for (i = 0; i < UDCP.Driver.CanisterCount; i++)
			{
				// Unlike FindColorant, this reports every matching canister, so a caller can
				// spread an amount across several canisters.
				result[i] = (((ICanister)CanisterList[i]).Colorant.Value == Colorant) && ((ICanister)CanisterList[i]).Enabled.Value;
				{
					if (Amount > 0)
						result[i] = result[i] & (((ICanister)CanisterList[i]).ml.Value - Amount >= ((ICanister)CanisterList[i]).min_ml.Value);
				}
			}

			return result;
		}
	}
}
