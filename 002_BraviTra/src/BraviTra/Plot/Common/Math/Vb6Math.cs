using System.Globalization;

namespace BraviTra.Plot.Common.Math
{
	/// <summary>
	/// arithmetic in the manner of VB6
	/// </summary>
	internal static class Vb6Math
	{
		public const double PI = System.Math.PI;

		/// <summary>
		/// The angle of the direction (x, y) from the x axis, counter-clockwise, in radians from
		/// -PI to PI. Note the order: x first.
		/// </summary>
		public static double Arctangens2(double x, double y)
		{
			return System.Math.Atan2(y, x);
		}

		/// <summary>
		/// Rounds like VB6 Round: a midpoint goes to the even digit, e.g. 2.5 gives 2.
		/// </summary>
		public static double Round(double value, int digits)
		{
			return System.Math.Round(value, digits);
		}

		/// <summary>
		/// The value rounded to the given number of decimals, with group separators of the current
		/// culture.
		/// </summary>
		public static string RoundFormatted(double value, int digits)
		{
			return Round(value, digits).ToString("N" + digits, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// The product assigned to an integer the way VB6 does: rounded.
		/// </summary>
		public static int Multiply(int value, float factor)
		{
			return (int)System.Math.Round(value * factor);
		}

		public static double Subtract(double value, double subtrahend1, double subtrahend2)
		{
			return value - subtrahend1 - subtrahend2;
		}

		/// <summary>
		/// VB6 Abs(Int(value)): the integer part, rounded down, without its sign.
		/// </summary>
		public static int AbsoluteIntValue(double value)
		{
			return (int)System.Math.Abs(System.Math.Floor(value));
		}
	}
}
