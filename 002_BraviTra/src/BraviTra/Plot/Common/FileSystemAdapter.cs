using System;
using System.IO;
using System.Text;

namespace BraviTra.Plot.Common
{
	/// <summary>
	/// file system access; texts are read and written in the system default code page
	/// </summary>
	public class FileSystemAdapter : IFileSystemAdapter
	{
		/// <summary>
		/// Any exception, such as a locked file or a missing folder, becomes false; a file that
		/// does not exist gives true, since File.Delete does not throw for it.
		/// </summary>
		public bool DeleteFile(string filePath)
		{
			try
			{
				File.Delete(filePath);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public bool Exists(string filePath)
		{
			return File.Exists(filePath);
		}

		/// <summary>
		/// Read-only files count as absent unless the flag is set.
		/// </summary>
		public bool ExistsAttributeDependent(string filePath, bool considerReadOnlyFilesAsExisting = false)
		{
			return File.Exists(filePath)
				&& (considerReadOnlyFilesAsExisting || (File.GetAttributes(filePath) & FileAttributes.ReadOnly) == 0);
		}

		public string[] ReadAllLines(string filename)
		{
			return File.ReadAllLines(filename, Encoding.Default);
		}

		public string ReadAllText(string fileName)
		{
			return File.ReadAllText(fileName, Encoding.Default);
		}

		public bool TryWriteAllText(string fileName, string fileContent)
		{
			try
			{
				File.WriteAllText(fileName, fileContent, Encoding.Default);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public bool IsValidPath(string path)
		{
			return !string.IsNullOrWhiteSpace(path) && path.IndexOfAny(Path.GetInvalidPathChars()) < 0;
		}
	}
}
