namespace BraviTra.Plot.Common.Enums
{
	/// <summary>
	/// border codes used when clipping against a rectangle
	/// </summary>
	internal enum ClipBorderCode
	{
		/// <summary>
		/// Each value is a single bit, so the codes for a point outside two borders can be ORed
		/// together; for example, Left | Top = 9.
		/// </summary>
		Left = 1,
		Right = 2,
		Bottom = 4,
		Top = 8
	}
}
