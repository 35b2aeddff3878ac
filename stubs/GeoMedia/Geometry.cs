// Stand-in for the host's geometry objects and the service that edits them in a map view
// (Intergraph.GeoMedia.PBasic: point, PointGeometry, PolylineGeometry; Intergraph.GeoMedia.PClient:
// GeometryEditService; Intergraph.GeoMedia.PView: HandleStyle, LinearStyle). The edit service
// keeps the geometries appended to it and moves those whose keypoints are selected; the styles
// are only kept, as the stand-in map window draws nothing.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Intergraph.GeoMedia.GMControls;
using Intergraph.GeoMedia.PView;

namespace Intergraph.GeoMedia.PBasic
{
    public class point
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }

    public class PointGeometry
    {
        public point Origin { get; } = new point();
    }

    public class PolylineGeometry
    {
        public Points Points { get; } = new Points();
    }

    public class Points : IEnumerable
    {
        private readonly List<point> mPoints = new List<point>();

        /// <summary>
        /// Adds a copy of the point, so one point can be refilled and added again.
        /// </summary>
        public void Add(point point)
        {
            mPoints.Add(new point { X = point.X, Y = point.Y, Z = point.Z });
        }

        /// <summary>
        /// Counted from 1.
        /// </summary>
        public point Item(int index)
        {
            return mPoints[index - 1];
        }

        public IEnumerator GetEnumerator()
        {
            return mPoints.GetEnumerator();
        }
    }
}

namespace Intergraph.GeoMedia.PClient
{
    using Intergraph.GeoMedia.PBasic;

    public class GeometryEditService
    {
        private readonly List<object> mGeometries = new List<object>();
        private readonly HashSet<object> mSelected = new HashSet<object>();
        private point mMoveStart;
        private point mMovedTo;

        public GMMapView MapView { get; set; }

        public int GeometryCount => mGeometries.Count;

        /// <summary>
        /// Returns the index of the geometry, counted from 1.
        /// </summary>
        public int AppendGeometry(object geometry, LinearStyle style)
        {
            mGeometries.Add(geometry);
            return mGeometries.Count;
        }

        public void SelectAllKeypoints(int index, HandleStyle handleStyle)
        {
            mSelected.Add(mGeometries[index - 1]);
        }

        public object GetGeometry(int index)
        {
            return mGeometries[index - 1];
        }

        public void RemoveGeometry(int index)
        {
            mSelected.Remove(mGeometries[index - 1]);
            mGeometries.RemoveAt(index - 1);
        }

        public void RemoveAllGeometries()
        {
            mSelected.Clear();
            mGeometries.Clear();
        }

        /// <summary>
        /// A move takes the selected geometries along with the pointer, from where it begins.
        /// </summary>
        public void BeginMove(point point)
        {
            mMoveStart = new point { X = point.X, Y = point.Y };
            mMovedTo = mMoveStart;
        }

        public void Move(point point)
        {
            MoveBy(point.X - mMovedTo.X, point.Y - mMovedTo.Y);
            mMovedTo = new point { X = point.X, Y = point.Y };
        }

        public void EndMove(point point)
        {
            Move(point);
        }

        /// <summary>
        /// Moves the geometries back to where the move began.
        /// </summary>
        public void CancelMove()
        {
            MoveBy(mMoveStart.X - mMovedTo.X, mMoveStart.Y - mMovedTo.Y);
        }

        private void MoveBy(double x, double y)
        {
            foreach (object geometry in mGeometries.Where(mSelected.Contains))
            {
                IEnumerable<point> points = geometry is PointGeometry pointGeometry ? new[] { pointGeometry.Origin } : ((PolylineGeometry)geometry).Points.Cast<point>();
                foreach (point point in points)
                {
                    point.X += x;
                    point.Y += y;
                }
            }
        }
    }
}

namespace Intergraph.GeoMedia.PView
{
    public class HandleStyle
    {
        public int Color { get; set; }
        public int HandleMode { get; set; }
        public int HandleShape { get; set; }
        public int Size { get; set; }
        public int StyleUnits { get; set; }
    }

    public class LinearStyle
    {
        public int StyleUnits { get; set; }
        public int LineStyle { get; set; }
        public int Mode { get; set; }
        public int ForeColor { get; set; }
        public double ForeWidth { get; set; }
    }
}
