namespace BraviTra.Plot.UI
{
	/// <summary>
	/// error numbers of the main dialog, added to its error message base index
	/// </summary>
	internal static class ErrorState
	{
		public const int FileInvalidPath = 1;
		public const int CouldNotLoadConfig = 2;
		public const int CouldNotSaveConfig = 3;
		public const int CouldNotAccessAttributeDbs = 4;
	}
}
