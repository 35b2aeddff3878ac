using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace BraviTra.Plot.Common.IO.Pdf
{
	/// <summary>
	/// pdf file generator on the PDFsharp library
	/// </summary>
	internal class PdfAdaptor : IPdfAdaptor
	{
		public void GenerateSinglePagePdf(string imagePath, PdfDocumentInfo documentInformation, PdfPageParameters pageParameters)
		{
			using (PdfDocument document = new PdfDocument())
			{
				document.Info.Title = documentInformation.Title;

				PdfPage page = document.AddPage();
				page.Width = XUnit.FromMillimeter(pageParameters.WidthInMm);
				page.Height = XUnit.FromMillimeter(pageParameters.HeightInMm);
				// Landscape swaps the width and the height of an upright page.
				page.Orientation = pageParameters.Orientation == PdfPageOrientation.Landscape ? PdfSharp.PageOrientation.Landscape : PdfSharp.PageOrientation.Portrait;

				// The image fills the whole page.
				using (XGraphics graphics = XGraphics.FromPdfPage(page))
				using (XImage image = XImage.FromFile(imagePath))
				{
					graphics.DrawImage(image, 0, 0, page.Width.Point, page.Height.Point);
				}

				document.Save(documentInformation.FileName);
			}
		}
	}
}
