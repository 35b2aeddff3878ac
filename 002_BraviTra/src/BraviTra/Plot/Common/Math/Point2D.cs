namespace BraviTra.Plot.Common.Math
{
    /// <summary>
    /// A point of the plane. Like the transformation structs, it takes Y before X.
    /// </summary>
    internal struct Point2D
    {
        public Point2D(double y, double x)
        {
            Y = y;
            X = x;
        }

        public double Y { get; }

        public double X { get; }
    }
}
