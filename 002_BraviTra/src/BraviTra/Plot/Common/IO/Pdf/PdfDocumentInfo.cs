namespace BraviTra.Plot.Common.IO.Pdf
{
	/// <summary>
	/// properties of a new pdf document
	/// </summary>
	internal class PdfDocumentInfo
	{
		/// <summary>
		/// The pdf file to write; an existing file is overwritten.
		/// </summary>
		public string FileName { get; set; }

		public string Title { get; set; }
	}
}
