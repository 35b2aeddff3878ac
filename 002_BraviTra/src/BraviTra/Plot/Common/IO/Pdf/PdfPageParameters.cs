namespace BraviTra.Plot.Common.IO.Pdf
{
	/// <summary>
	/// size and orientation of the page that takes the image
	/// </summary>
	internal class PdfPageParameters
	{
		/// <summary>
		/// The page size in millimetres, given upright: the width is the shorter side and
		/// Landscape turns the page, e.g. 297 x 420 Landscape is an A3 page 420 wide.
		/// </summary>
		public double WidthInMm { get; set; }

		public double HeightInMm { get; set; }

		public PdfPageOrientation Orientation { get; set; }
	}
}
