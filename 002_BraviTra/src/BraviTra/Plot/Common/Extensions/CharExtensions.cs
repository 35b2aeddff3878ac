using System.Text;

namespace BraviTra.Plot.Common.Extensions
{
	internal static class CharExtensions
	{
		/// <summary>
		/// The character code in the system default code page (VB6 Asc), as one byte.
		/// </summary>
		public static byte ConvertCharacterToNumber(this char character)
		{
			return Encoding.Default.GetBytes(new[] { character })[0];
		}
	}
}
