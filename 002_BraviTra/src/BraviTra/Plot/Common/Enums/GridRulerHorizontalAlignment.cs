namespace BraviTra.Plot.Common.Enums
{
	/// <summary>
	/// horizontal ruler alignment
	/// </summary>
	internal enum GridRulerHorizontalAlignment
	{
		/// <summary>
		/// The values are -1, 0 and 1, with Centered as the zero default.
		/// </summary>
		Left = -1,

		Centered = 0,

		Right = 1
	}
}
