using System;
using Intergraph.GeoMedia.PBasic;
using Intergraph.GeoMedia.PClient;
using Intergraph.GeoMedia.PView;

namespace BraviTra.Plot.Common.Geometry
{
    /// <summary>
    /// What locating a plot window in the map works with: the host's edit service that shows and
    /// moves the frame, the styles of frame, base line and handles, and the points of a rotation.
    /// </summary>
    internal class PositionControlData : IDisposable
    {
        public point CenterCoordinates { get; set; }
        public point StartCoordinates { get; set; }
        public point CurrentCoordinates { get; set; }
        public GeometryEditService GeometryEditService { get; set; }
        public HandleStyle HandleStyle { get; set; }
        public LinearStyle GeometryStyle { get; set; }
        public LinearStyle BaseStyle { get; set; }

        /// <summary>
        /// Takes the frame out of the map.
        /// </summary>
        public void Dispose()
        {
            GeometryEditService?.RemoveAllGeometries();
        }
    }
}
