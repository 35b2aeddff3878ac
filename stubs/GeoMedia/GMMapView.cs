// Stand-in for the host's map view control (Intergraph.GeoMedia.GMControls.GMMapView): what the
// view shows is given by its centre in world coordinates, its display scale, its rotation and its
// size on the screen.
using System;
using System.Globalization;

namespace Intergraph.GeoMedia.GMControls
{
    public partial class GMMapView
    {
        /// <summary>
        /// Easting of the view centre.
        /// </summary>
        public double CenterX { get; set; }

        /// <summary>
        /// Northing of the view centre.
        /// </summary>
        public double CenterY { get; set; }

        /// <summary>
        /// Scale denominator, e.g. 1000 for 1:1000.
        /// </summary>
        public double DisplayScale { get; set; }

        /// <summary>
        /// Counter-clockwise turn of the shown area in the world, in radians.
        /// </summary>
        public double RotationAngle { get; set; }

        /// <summary>
        /// Size of the view on the screen, in metres.
        /// </summary>
        public double Width { get; set; } = 0.4;

        public double Height { get; set; } = 0.3;

        public GMMapView Copy()
        {
            return (GMMapView)MemberwiseClone();
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "1:{0:0.###}, centre {1:0.###} / {2:0.###}, rotation {3:0.###} deg",
                DisplayScale, CenterX, CenterY, RotationAngle * 180.0 / Math.PI);
        }
    }
}
