// Stand-in for what the host gives a command that works in a map window: the main window's
// place and status bar and the host objects made by ProgID (Intergraph.GeoMedia.GeoMedia.
// Application), the map window on the screen (MapWindow), the map view's handle, colours,
// coordinate system and zoom (Intergraph.GeoMedia.GMControls.GMMapView), and the events of all
// map views (Intergraph.GeoMedia.MapviewLib.MapviewEvents). The map window raises the mouse and
// key events on it as map view events, in world coordinates: X easting, Y northing, in metres,
// from the view's centre, scale and rotation at 96 pixels an inch. The stand-in stores in
// metres, so its coordinate system has storage and world units alike.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GeoMediaStandIn;
using Intergraph.GeoMedia.GMControls;
using Intergraph.GeoMedia.MapviewLib;
using Intergraph.GeoMedia.PBasic;
using Intergraph.GeoMedia.PClient;
using Intergraph.GeoMedia.PView;

namespace Intergraph.GeoMedia.GeoMedia
{
    public partial class Application
    {
        public int Left => mMainWindow.Left;
        public int Top => mMainWindow.Top;
        public int Width => mMainWindow.Width;
        public int Height => mMainWindow.Height;

        /// <summary>
        /// The stand-in's main window has no status bar.
        /// </summary>
        public void SetStatusBar(string text, int pane)
        {
        }

        public object CreateService(string progId)
        {
            switch (progId)
            {
                case "GeoMedia.Point": return new point();
                case "GeoMedia.PointGeometry": return new PointGeometry();
                case "GeoMedia.PolylineGeometry": return new PolylineGeometry();
                case "GeoMedia.GeometryEditService": return new GeometryEditService();
                case "GeoMedia.HandleStyle": return new HandleStyle();
                case "GeoMedia.LinearStyle": return new LinearStyle();
                default: throw new ArgumentException("No class " + progId, nameof(progId));
            }
        }
    }

    public partial class MapWindow
    {
        private MapViewWindow mWindow;

        /// <summary>
        /// The window on the screen that shows the map view.
        /// </summary>
        public Control Window => mWindow ?? (mWindow = new MapViewWindow((GMMapView)MapView));

        /// <summary>
        /// The stand-in keeps the default mouse pointer.
        /// </summary>
        public void SetMousePointer(int pointer)
        {
        }

        /// <summary>
        /// The map window takes the keys.
        /// </summary>
        public void Activate()
        {
            Window.Focus();
        }
    }
}

namespace Intergraph.GeoMedia.GMControls
{
    public partial class GMMapView
    {
        internal Control Window;

        public CoordSystemsMgr CoordSystemsMgr { get; } = new CoordSystemsMgr();

        public int HighlightColor { get; set; }

        public int SelectColor { get; set; }

        /// <summary>
        /// The handle of the map window that shows the view.
        /// </summary>
        public int HWnd => Window?.Handle.ToInt32() ?? 0;

        /// <summary>
        /// The view as late-bound object; it tells its window handle as hwnd.
        /// </summary>
        public object Dispatch => this;

        public int hwnd => HWnd;

        /// <summary>
        /// Shows the area: its middle at the centre, at the scale at which it fits into the window.
        /// </summary>
        public void ZoomArea(double x1, double y1, double z1, double x2, double y2, double z2)
        {
            CenterX = 0.5 * (x1 + x2);
            CenterY = 0.5 * (y1 + y2);
            if (Window != null)
            {
                DisplayScale = Math.Max(Math.Abs(x2 - x1) / Window.ClientSize.Width, Math.Abs(y2 - y1) / Window.ClientSize.Height) / MapViewWindow.MetresPerPixel;
            }
        }

        public void Refresh()
        {
            Window?.Invalidate();
        }
    }

    public class CoordSystemsMgr
    {
        public CoordSystem CoordSystem { get; } = new CoordSystem();
    }

    public class CoordSystem
    {
        public RefSpaceMgr RefSpaceMgr { get; } = new RefSpaceMgr();

        public double StorageToPaperScale => 1;
    }

    public class RefSpaceMgr
    {
        public PaperSpace PaperSpace { get; } = new PaperSpace();
    }

    public class PaperSpace
    {
        public double NominalMapScaleDenominator => 1;
    }
}

namespace Intergraph.GeoMedia.MapviewLib
{
    /// <summary>
    /// The events of all map views: an instance has them from its creation until it is disposed.
    /// </summary>
    public class MapviewEvents : IDisposable
    {
        private static readonly List<MapviewEvents> Receivers = new List<MapviewEvents>();

        public MapviewEvents()
        {
            lock (Receivers)
            {
                Receivers.Add(this);
            }
        }

        public event EventHandler<MouseArgs> MouseDown;
        public event EventHandler<MouseArgs> MouseMove;
        public event EventHandler<MouseArgs> MouseUp;
        public event EventHandler<KeyUpDownArgs> KeyUp;

        internal static MapviewEvents[] All
        {
            get
            {
                lock (Receivers)
                {
                    return Receivers.ToArray();
                }
            }
        }

        public void Dispose()
        {
            lock (Receivers)
            {
                Receivers.Remove(this);
            }
        }

        internal void RaiseMouseDown(MouseArgs e) => MouseDown?.Invoke(this, e);
        internal void RaiseMouseMove(MouseArgs e) => MouseMove?.Invoke(this, e);
        internal void RaiseMouseUp(MouseArgs e) => MouseUp?.Invoke(this, e);
        internal void RaiseKeyUp(KeyUpDownArgs e) => KeyUp?.Invoke(this, e);
    }

    public class MouseArgs
    {
        /// <summary>
        /// 1 left, 2 right, 4 middle.
        /// </summary>
        public int Button { get; set; }
        public double WorldX { get; set; }
        public double WorldY { get; set; }
        public double WorldZ { get; set; }
        public object MapviewDispatch { get; set; }
    }

    public class KeyUpDownArgs
    {
        public int KeyCode { get; set; }
    }
}

namespace GeoMediaStandIn
{
    internal class MapViewWindow : Control
    {
        public const double MetresPerPixel = 0.0254 / 96;

        private readonly GMMapView mMapView;

        public MapViewWindow(GMMapView mapView)
        {
            mMapView = mapView;
            mMapView.Window = this;
            Size = new Size(400, 300);
            BackColor = Color.White;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            MouseArgs args = ToMouseArgs(e);
            foreach (MapviewEvents receiver in MapviewEvents.All)
            {
                receiver.RaiseMouseDown(args);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            MouseArgs args = ToMouseArgs(e);
            foreach (MapviewEvents receiver in MapviewEvents.All)
            {
                receiver.RaiseMouseMove(args);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            MouseArgs args = ToMouseArgs(e);
            foreach (MapviewEvents receiver in MapviewEvents.All)
            {
                receiver.RaiseMouseUp(args);
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            KeyUpDownArgs args = new KeyUpDownArgs { KeyCode = (int)e.KeyCode };
            foreach (MapviewEvents receiver in MapviewEvents.All)
            {
                receiver.RaiseKeyUp(args);
            }
        }

        /// <summary>
        /// The pixel's offset from the window's middle, in metres at the view's scale, turned by
        /// the view's rotation and added to its centre.
        /// </summary>
        private MouseArgs ToMouseArgs(MouseEventArgs e)
        {
            double x = (e.X - 0.5 * ClientSize.Width) * MetresPerPixel * mMapView.DisplayScale;
            double y = (0.5 * ClientSize.Height - e.Y) * MetresPerPixel * mMapView.DisplayScale;
            double cos = Math.Cos(mMapView.RotationAngle);
            double sin = Math.Sin(mMapView.RotationAngle);
            return new MouseArgs
            {
                Button = (e.Button & MouseButtons.Left) != 0 ? 1 : (e.Button & MouseButtons.Right) != 0 ? 2 : (e.Button & MouseButtons.Middle) != 0 ? 4 : 0,
                WorldX = mMapView.CenterX + x * cos - y * sin,
                WorldY = mMapView.CenterY + x * sin + y * cos,
                MapviewDispatch = mMapView.Dispatch
            };
        }
    }
}
