namespace BraviTra.Plot
{
	internal static class Constants
	{
		/// <summary>
		/// Base index of the translator's resource texts: the abort dialog's title and text, and
		/// at CString + 1000 + LdfTransformationType the LDF transformation tables.
		/// </summary>
		public const int CString = 10000;
	}
}
