namespace BraviTra.Plot.Common.IO
{
	/// <summary>
	/// folder access
	/// </summary>
	internal static class Directory
	{
		public static bool Exists(string path)
		{
			return System.IO.Directory.Exists(path);
		}

		/// <summary>
		/// The pattern is matched in this folder only, not in subfolders.
		/// </summary>
		public static string[] GetFiles(string path, string searchPattern)
		{
			return System.IO.Directory.GetFiles(path, searchPattern);
		}
	}
}
