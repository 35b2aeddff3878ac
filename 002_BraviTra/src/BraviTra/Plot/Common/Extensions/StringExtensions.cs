using System.Globalization;

namespace BraviTra.Plot.Common.Extensions
{
	/// <summary>
	/// string functions in the manner of their VB6 counterparts
	/// </summary>
	internal static class StringExtensions
	{
		/// <summary>
		/// Like Substring, but positions and lengths beyond the end of the text are cut back to it,
		/// so the result may be shorter or empty instead of an exception.
		/// </summary>
		public static string ExtractSubstring(this string value, int startIndex)
		{
			return value.ExtractSubstring(startIndex, value.Length);
		}

		public static string ExtractSubstring(this string value, int startIndex, int length)
		{
			if (startIndex >= value.Length || length <= 0)
			{
				return string.Empty;
			}

			if (length > value.Length - startIndex)
			{
				length = value.Length - startIndex;
			}

			return value.Substring(startIndex, length);
		}

		/// <summary>
		/// Reads a number with a decimal point, independent of the current culture. isOk tells
		/// whether the text was a number; if not, the result is 0.
		/// </summary>
		public static double StringToReal(this string value, ref bool isOk)
		{
			double result;
			isOk = double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result);
			return isOk ? result : 0;
		}
	}
}
