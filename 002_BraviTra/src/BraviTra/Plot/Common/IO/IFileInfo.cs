namespace BraviTra.Plot.Common.IO
{
	/// <summary>
	/// Generic Interface for FileInfo Class
	/// </summary>
	internal interface IFileInfo
	{
		/// <summary>
		/// All four members are get-only views of the same file.
		/// </summary>
		string Path { get; }

		string Name { get; }

		string Directory { get; }

		string Extension { get; }
	}
}
