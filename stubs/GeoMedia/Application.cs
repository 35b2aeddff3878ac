// Stand-in for the host's application object and its windows (Intergraph.GeoMedia.GeoMedia):
// the main window, the map windows and the layout window that a command reaches through the
// application it is created with.
using System.Collections.Generic;
using System.Windows.Forms;
using Intergraph.GeoMedia.GMControls;

namespace Intergraph.GeoMedia.GeoMedia
{
    public partial class Application
    {
        private readonly Form mMainWindow;

        public Application(Form mainWindow)
        {
            mMainWindow = mainWindow;
        }

        /// <summary>
        /// Handle of the host's main window.
        /// </summary>
        public int HWnd => mMainWindow.Handle.ToInt32();

        /// <summary>
        /// The open windows: map windows and the layout window.
        /// </summary>
        public List<object> Windows { get; } = new List<object>();

        /// <summary>
        /// The named queries of the workspace.
        /// </summary>
        public List<Query> Queries { get; } = new List<Query>();

        public object ActiveWindow { get; set; }
    }

    public partial class MapWindow
    {
        public MapWindow(string caption, GMMapView mapView)
        {
            Caption = caption;
            MapView = mapView;
        }

        public string Caption { get; }

        /// <summary>
        /// The window's map view, a <see cref="GMMapView"/>.
        /// </summary>
        public object MapView { get; }
    }

    public class LayoutWindow
    {
        public LayoutWindow(string caption, GMLayout.Application layoutView)
        {
            Caption = caption;
            LayoutView = layoutView;
        }

        public string Caption { get; }

        /// <summary>
        /// The layout engine of the window, holding its sheets.
        /// </summary>
        public GMLayout.Application LayoutView { get; }
    }
}
