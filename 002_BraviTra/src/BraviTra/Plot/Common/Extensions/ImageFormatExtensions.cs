using BraviTra.Plot.Common.Enums;

namespace BraviTra.Plot.Common.Extensions
{
	internal static class ImageFormatExtensions
	{
		/// <summary>
		/// The file extension of the format, without the dot, e.g. "jpg".
		/// </summary>
		public static string ToFileExtension(this ImageFormat imageFormat)
		{
			return imageFormat.ToString().ToLowerInvariant();
		}
	}
}
