using BraviTra.Plot.Common.Enums;

namespace BraviTra.Plot.UI
{
    /// <summary>
    /// Placement of the labels of one grid ruler.
    /// </summary>
    internal class GridRulerDrawParameters
    {
        public double TextRotationAngle { get; set; }

        public double SinusInMm { get; set; }

        public double CosinusInMm { get; set; }

        public bool VerticalAlignment { get; set; }

        public GridRulerHorizontalAlignment GridRulerHorizontalAlignment { get; set; }
    }
}
