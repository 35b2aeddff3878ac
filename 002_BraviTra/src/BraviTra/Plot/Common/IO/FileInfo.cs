namespace BraviTra.Plot.Common.IO
{
	/// <summary>
	/// names of a file path: the path as given, its file name, folder and extension
	/// </summary>
	internal class FileInfo : IFileInfo
	{
		public FileInfo(string path)
		{
			Path = path;
		}

		public string Path { get; }

		public string Name => System.IO.Path.GetFileName(Path);

		public string Directory => System.IO.Path.GetDirectoryName(Path);

		public string Extension => System.IO.Path.GetExtension(Path);
	}
}
