using System.Runtime.InteropServices;

namespace BraviTra.Plot
{
	/// <summary>
	/// the native helper library GEOS_ET
	/// </summary>
	internal static class NativeMethods
	{
		private const string GeosEt = "GEOS_ET";

		/// <summary>
		/// Nonzero when the pipes could be redirected.
		/// </summary>
		[DllImport(GeosEt)]
		public static extern int GEOS_ET_RedirectPipes();

		[DllImport(GeosEt)]
		public static extern void GEOS_ET_HtmlHelp(int helpIndex);

		/// <summary>
		/// The culture identifier (LCID) of the dialog language.
		/// </summary>
		[DllImport(GeosEt)]
		public static extern int GEOS_ET_Translator_GetDialogLocale();
	}
}
