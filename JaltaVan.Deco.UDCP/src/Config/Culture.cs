/*
 * Switches the current thread to a fixed en-US culture so that numbers are stored and read the
 * same way on every system, and keeps a copy of the operating system culture for formatting
 * decimals back for display. Init captures the OS culture once and then switches.
 * SetInternalCulture runs Init on first use and otherwise only reapplies en-US, which each thread
 * needs because the culture is set per thread. The formatting methods use the thread's current
 * culture when the OS culture is en-US or was never captured.
 */
using System;
using System.Globalization;
using System.Threading;
namespace JaltaVan.Deco.UDCP.Config
{
	public static class Culture
	{
		// this constant is used as culture that all numbers are stored and read with
		private const string _InternalCulture = "en-US";	// used for internal calculation
																				// factors xx,xxxxx
		private const int _MaxDecimals = 5;					// max precission amount xx,xxxx1
		private static CultureInfo _OSCulture = null;				// culture of the running OS
		private static NumberFormatInfo _OSNumberInfo;				// number info of running OS

		public static bool IsIntCulture
		{
			get
			{
				// Before Init runs there is no saved OS culture, so it counts as matching the
				// internal one.
				if (_OSCulture == null) return true;
				return (_InternalCulture == _OSCulture.Name);
			}
		}

		public static string OSCulture
		{
			get
			{
				if (_OSCulture == null) return string.Empty;
				return _OSCulture.Name;
			}
		}

		public static void Init()
		{
			// The culture is cloned before the thread's culture is replaced, so the saved OS
			// culture keeps its own settings.
			_OSCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
			_OSNumberInfo = _OSCulture.NumberFormat;
			Thread.CurrentThread.CurrentCulture = new CultureInfo(_InternalCulture);
		}

		public static void SetInternalCulture()
		{
			if (_OSCulture == null) Init();
			else Thread.CurrentThread.CurrentCulture = new CultureInfo(_InternalCulture);
		}

		public static String Decimal2OSCulture(decimal i)
		{
			// Only the OS number format is applied; for example, 1234.5m gives "1234,5" under a
			// culture that uses a comma as the decimal separator.
			if (!IsIntCulture) return i.ToString(_OSNumberInfo);
			return i.ToString();
		}

		public static String Decimal2OSCultureRound(decimal i)
		{
			string s = string.Empty;
			Logging.Log.Write(new Logging.LogEntry(Logging.LogLevel.Info, "DBG", "Decimal2OSCultureRound", "Input amount: " + i.ToString()));

			if (!IsIntCulture)
			{
				Logging.Log.Write(new Logging.LogEntry(Logging.LogLevel.Info, "DBG", "Decimal2OSCultureRound", "Not Int Cult, _maxDecimals: " + _MaxDecimals.ToString()));
				Logging.Log.Write(new Logging.LogEntry(Logging.LogLevel.Info, "DBG", "Decimal2OSCultureRound", "Not Int Cult, _OSNumInfo: " + _OSNumberInfo.ToString()));
				// Rounds to five decimals with halves away from zero; for example, 1.234565m
				// becomes 1.23457m and -1.234565m becomes -1.23457m.
				decimal res = Math.Round(i, _MaxDecimals, MidpointRounding.AwayFromZero);
				s = res.ToString(_OSNumberInfo);
				Logging.Log.Write(new Logging.LogEntry(Logging.LogLevel.Info, "DBG", "Decimal2OSCultureRound", "Return amount: " + s));
				return s;
			}

			Logging.Log.Write(new Logging.LogEntry(Logging.LogLevel.Info, "DBG", "Decimal2OSCultureRound", "Int Cult, _maxDecimals: " + _MaxDecimals.ToString()));
			// Uses the same rounding, but formats with the thread's current culture, which is
			// en-US once SetInternalCulture has run on this thread.
			s = Math.Round(i, _MaxDecimals, MidpointRounding.AwayFromZero).ToString();
			Logging.Log.Write(new Logging.LogEntry(Logging.LogLevel.Info, "DBG", "Decimal2OSCultureRound", "Return amount: " + s));
			return s;
		}

	}
}
