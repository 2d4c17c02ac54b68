/*
 * String helpers for lenient parsing of input text. The numeric parsers use the invariant culture
 * and return 0 when parsing fails. Boolean parsing accepts a small fixed set of affirmative words.
 * Wildcard patterns become anchored regular expressions. Keyword checks ignore case.
 */
using System;
using System.Linq;
using Bentley.Interop.MicroStationDGN;
using System.Text.RegularExpressions;
using System.Globalization;

using peldabex.Utilities;

namespace peldabex.Extensions
{
	public static class StringExtensions
	{
		public static string MultiReplace(this string baseString, string newValue, params string[] oldValues)
		{
			// Each old value is replaced in turn on the result of the previous replacement.
			// "a.b/c" with "" for "." and "/" gives "abc".
			return oldValues.Aggregate(baseString, (current, replaceString) => current.Replace(replaceString, newValue));
		}

		public static bool ContainsAny(this string text, params string[] keywords)
		{
			foreach (string keyword in keywords)
			{
				if (text.IndexOf(keyword, StringComparison.InvariantCultureIgnoreCase) >= 0)
				{
					return true;
				}
			}
			return false;
		}

		public static string WildcardToRegex(this string value)
		{
			// Escaping first neutralises other regex characters. Then ? matches one character, *
			// matches any run and # matches one digit, so "A*#" becomes "^A.*\d$".
			return "^" + Regex.Escape(value).Replace(@"\?", ".").Replace(@"\*", ".*").Replace(@"\#", "\\d") + "$";
		}

		public static double cc_ToDouble(this string text)
		{
			return cc_ToDouble(text, out _);
		}

		public static double cc_ToDouble(this string text, out bool success)
		{
			// Commas become points, so "1,5" parses as 1.5. On failure the result is 0 and success
			// is false.
			success = double.TryParse(text.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out double number);
			return number;
		}

		public static bool cc_ToBool(this string text)
		{
			string textUpper = text.ToUpper();
			// Any other text, including empty text, returns false.
			if (textUpper == "TRUE" || textUpper == "1" || textUpper == "ON" || textUpper == "WAHR" || textUpper == "JA")
			{
				return true;
			}
			return false;
		}

		public static int cc_ToInt(this string text)
		{
			// The TryParse result is ignored, so unparsable text yields 0, which cannot be told
			// apart from "0".
			int.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out int number);
			return number;
		}

		public static long cc_ToLong(this string text)
		{
			long.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out long number);
			return number;
		}

		public static bool cc_IsNumbersOnly(this string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return false;
			}
			foreach (char c in text)
			{
				if (!char.IsNumber(c))
				{
					return false;
				}
			}
			return true;
		}

		public static string cc_GetNumbersInString(string text)
		{
			string result = "";
			// Only the first run of digits is returned: "ab12c34" gives "12", and text without
			// digits gives an empty string.
			for (int i = 0; i < text.Length; i++)
			{
				if (char.IsNumber(text[i]))
				{
					result += text[i];
				}
				else if (result.Length > 0)
				{
					break;
				}
			}
			return result;
		}

		public static int cc_BentleyAttributeToInt(this string input)
		{
			// A comma becomes a point before parsing, and a failed parse leaves 0. The keyword
			// checks match substrings without regard to case. The by-cell check runs last, so text
			// matching both keyword lists yields -2.
			int.TryParse(input.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out int weight);
			if (input.ContainsAny(Constants.ByLevelStrings)) weight = -1;
			if (input.ContainsAny(Constants.ByCellStrings)) weight = -2;
			return weight;
		}
	}
}
