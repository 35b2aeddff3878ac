using BraviTra.Plot.Common.IO.Pdf;

namespace BraviTra.Plot.Common.IO
{
	/// <summary>
	/// interface to the pdf file generator
	/// </summary>
	internal interface IPdfAdaptor
	{
		/// <summary>
		/// Generates a pdf file with one page containing the given <paramref name="imagePath" />
		/// <para>
		///	The filename has to be provided in the <paramref name="documentInformation" />
		/// </para>
		/// </summary>
		/// <param name="imagePath">path to image</param>
		/// <param name="documentInformation">properties of new pdf document</param>
		/// <param name="pageParameters">properties of newly inserted image</param>
		void GenerateSinglePagePdf(string imagePath, PdfDocumentInfo documentInformation, PdfPageParameters pageParameters);
	}
}
