namespace BraviTra.Plot.Common
{
    /// <summary>
    /// A rectangle on the layout sheet, in millimetres, that drawing is clipped to.
    /// </summary>
    internal class LayoutWindowClipping
    {
        public double MinimumCoordinateYInMm { get; set; }

        public double MaximumCoordinateYInMm { get; set; }

        public double MinimumCoordinateXInMm { get; set; }

        public double MaximumCoordinateXInMm { get; set; }
    }
}
