using BraviTra.Plot.Common.Attributes;

namespace BraviTra.Plot.Common.IO.Pdf
{
	/// <summary>
	/// available error in pdf generation
	/// </summary>
	[Vb6Reference("PdfGen.PDFError")]
	internal enum PdfError
	{
		/// <summary>
		/// NoError is 0, so a default PdfError value means success.
		/// </summary>
		NoError,
		FileCreationError,
		FileAccessError,
		FileWriteError,
		ImageNotFound,
		InvalidImage,
		ImageReadError
	}
}
