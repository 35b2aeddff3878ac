namespace BraviTra.Plot.Common.IO.Pdf
{
	/// <summary>
	/// properties of a new pdf document (see IPdfAdaptor)
	/// </summary>
	internal class PdfDocumentInfo
	{
	}
}
