using System.Globalization;

namespace BraviTra.Plot.Common.Extensions
{
	internal static class DoubleExtensions
	{
		/// <summary>
		/// Like VB6 FormatNumber: the given number of decimals, with the group separators of the
		/// current culture.
		/// </summary>
		public static string FormatNumber(this double value, int digits)
		{
			return value.ToString("N" + digits, CultureInfo.CurrentCulture);
		}
	}
}
