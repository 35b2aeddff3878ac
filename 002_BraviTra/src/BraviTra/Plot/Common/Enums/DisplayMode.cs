namespace BraviTra.Plot.Common.Enums
{
	/// <summary>
	/// enum to parameterize display
	/// </summary>
	internal enum DisplayMode
	{
		/// <summary>
		/// FullWindow is 0 and is the default display mode.
		/// </summary>
		FullWindow,
		Selected
	}
}
