namespace BraviTra.Plot.Common.IO.Pdf
{
	/// <summary>
	/// properties of an image placed on a pdf page (see IPdfAdaptor)
	/// </summary>
	internal class PdfPageParameters
	{
	}
}
