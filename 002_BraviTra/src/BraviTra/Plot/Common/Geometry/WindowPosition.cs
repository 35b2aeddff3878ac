namespace BraviTra.Plot.Common.Geometry
{
    /// <summary>
    /// The world position of a plot window while it is located: its centre (Y easting, X
    /// northing) and its angle in gon.
    /// </summary>
    internal class WindowPosition
    {
        public double WorldCoordinatesY { get; set; }
        public double WorldCoordinatesX { get; set; }
        public double RotationAngleInGon { get; set; }
    }
}
