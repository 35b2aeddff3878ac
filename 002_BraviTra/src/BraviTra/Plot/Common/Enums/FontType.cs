namespace BraviTra.Plot.Common.Enums
{
	/// <summary>
	/// available font styles in bravitra
	/// </summary>
	internal enum FontType
	{
		/// <summary>
		/// The values are 0, 1, 2 and 4. Bold and Italic are not separate bits (Bold | Italic = 3),
		/// so only Underline can be combined as a flag.
		/// </summary>
		Normal,
		Bold,
		Italic,
		Underline = 4
	}
}
