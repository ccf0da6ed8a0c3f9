using System;
using System.Collections;
using System.Globalization;
namespace JaltaVan.Deco.UDCP.Files 
{
	/// <summary>
	/// Common code that is used by different classes.
	/// An example of Common code is splitter function
	/// and the function to test for a numeric value.
	/// </summary>
	internal static class Common
	{
		/// <summary>
		/// Split, tailored splitter function. Splits an expression based on a
		/// delimiter and text qualifier. Each delimited item is placed in an array.
		/// </summary>
		/// <param name="expression">Expression to split</param>
		/// <param name="delimiter">Delimiter to use when splitting the expression</param>
		/// <param name="qualifier">Text qualifier</param>
		/// <param name="ignoreCase">Ignore the case of the delimiter and qualifier</param>
		/// <returns>Returns an array of items that were delimited</returns>
		internal static string[] Split(string expression, string delimiter, string qualifier, bool ignoreCase)
		{
			// Tracks whether the scan is inside a qualified section, where delimiters are not
			// treated as separators.
			bool inQualifier = false;
			int offset = 0;
			string current;

			// A doubled qualifier is an escaped qualifier: it is replaced by this marker before
			// scanning and restored as a single qualifier in each item.
			string escapedQualifier = "^qwerty^";

			ArrayList results = new ArrayList();

			// Qualifier must not be null here, even though the loop below checks for null.
			expression = expression.Replace(qualifier + qualifier, escapedQualifier);

			// A delimiter at the very end ends the last item; the check after the loop then adds
			// no trailing empty item.
			for (int i = 0; i < expression.Length; i++)
			{
				if (((qualifier != null)) & (String.Compare(expression.Substring(i, qualifier.Length), qualifier, ignoreCase) == 0))
				{
					inQualifier = !inQualifier;
				}
				else if (!inQualifier & ((delimiter != null)) & (String.Compare(expression.Substring(i, delimiter.Length), delimiter, ignoreCase) == 0))
				{
					current = expression.Substring(offset, i - offset);
					current = current.Replace(qualifier, "");
					current = current.Replace(escapedQualifier, qualifier);
					results.Add(current);
					// Advances by one character, so delimiters longer than one character leave
					// their remaining characters in the next item.
					offset = i + 1;
				}
			}

			// Whatever follows the last delimiter becomes the final item; an empty expression
			// gives an empty array.
			if (offset < expression.Length)
			{
				current = expression.Substring(offset, expression.Length - offset);
				current = current.Replace(qualifier, "");
				current = current.Replace(escapedQualifier, qualifier);
				results.Add(current);
			}

			string[] ResultsArray = new string[results.Count];
			results.CopyTo(ResultsArray);

			for (int i = 0; i < ResultsArray.Length; i++)
			{
				// An item that is a lone quote character is returned as empty.
				if (ResultsArray[i] == "\"")
				{
					ResultsArray[i] = string.Empty;
				}
			}

			return ResultsArray;
		} //Split

		/// <summary>
		/// IsNumeric. Parses an object to see if it is
		/// numeric. Does this in a culture sensitive way.
		/// </summary>
		/// <param name="ObjectToTest">Object to test</param>
		/// <returns>Returns TRUE if the specified object is numeric, otherwise false</returns>
		internal static bool IsNumeric(object ObjectToTest)
		{
			if (ObjectToTest == null)
			{
				return false;
			} //if
			double results;
			// NumberStyles.Any with the current culture accepts currency symbols, thousands
			// separators and exponents, so "1.000,5" can pass in some cultures.
			return Double.TryParse(ObjectToTest.ToString().Trim(), NumberStyles.Any, CultureInfo.CurrentCulture, out results);
		} //IsNumeric

		/// <summary>
		/// IsInteger. Parses an object to see if it is an integer.
		/// </summary>
		internal static bool IsInteger(object ObjectToTest)
		{
			if (ObjectToTest == null)
			{
				return false;
			}
			int result;
			// Uses the current culture and the default integer style; decimals such as "1.5" are
			// rejected.
			return Int32.TryParse(ObjectToTest.ToString().Trim(), out result);
		} //IsInteger
	} //Common
} //Files
