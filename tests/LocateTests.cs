/*
 * Checks how the import locates a plot window that has no world position. The locate dialog shows
 * the Overview's centre and angle. The user either types values in, or presses Locate, drags in
 * the Overview window and comes back to the dialog. Map steps fire only while no form is visible,
 * and they raise the window's protected mouse and key handlers by reflection. Each test reads the
 * single map frame's view from the first sheet.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BraviTra.Plot.UI;
using Intergraph.GeoMedia.GMControls;
using Intergraph.GeoMedia.GMLayout;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A plot window without world position, located through the command on the host stand-in:
    /// the map window "Overview" shows 2600000 / 1200000 at 1:1000 in 400 x 300 pixels, so 96
    /// pixels are 25.4 m. The dialogs and the map window are worked in turn, each step when its
    /// dialog is in front, a map step when the locate dialog is hidden.
    /// </summary>
    [Collection("Host")]
    public class LocateTests : HostRun
    {
        public LocateTests()
        {
            // Ties plot window 1 to Overview, whose 1:1000 view gives the pixel-to-metre rate that
            // the drag tests rely on.
            WriteConfiguration("[PlotWin]\r\n1 = Overview\r\n");
            WriteLdf("locate.ldf");
        }

        private static Step OnDialog(Action<Form> act) => On<DlgSystemApplication>(act);

        /// <summary>
        /// Matches only when no form is visible, that is while the locate dialog is hidden, and
        /// then drags in the Overview window.
        /// </summary>
        private Step InMap(MouseButtons button, params Point[] drag) => new Step { Matches = f => f == null, Act = f => DragAndEscape(mOverview.Window, button, drag) };

        /// <summary>
        /// Parsing with the current culture matches TypeIn, which writes the numbers the same way,
        /// so the decimal separators agree.
        /// </summary>
        private static double Value(Form form, string textBox) => double.Parse(Find<Control>(form, textBox).Text, CultureInfo.CurrentCulture);

        private static void TypeIn(Form form, double y, double x, double angle)
        {
            Find<Control>(form, "TextBoxCoordinateY").Text = y.ToString(CultureInfo.CurrentCulture);
            Find<Control>(form, "TextBoxCoordinateX").Text = x.ToString(CultureInfo.CurrentCulture);
            Find<Control>(form, "TextBoxAngle").Text = angle.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The handlers are protected members of Control, so they are found with non-public binding
        /// flags and invoked by reflection.
        /// </summary>
        private static void Raise(Control window, string handler, EventArgs e) => typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, new object[] { e });

        /// <summary>
        /// Presses the button at the first pixel, moves over the others, lets go at the last, and
        /// presses Esc.
        /// </summary>
        private static void DragAndEscape(Control window, MouseButtons button, Point[] drag)
        {
            Raise(window, "OnMouseDown", new MouseEventArgs(button, 1, drag[0].X, drag[0].Y, 0));
            foreach (Point point in drag.Skip(1))
            {
                Raise(window, "OnMouseMove", new MouseEventArgs(button, 0, point.X, point.Y, 0));
            }
            Raise(window, "OnMouseUp", new MouseEventArgs(button, 1, drag.Last().X, drag.Last().Y, 0));
            Raise(window, "OnKeyUp", new KeyEventArgs(Keys.Escape));
        }

        /// <summary>
        /// Runs the command with locate.ldf picked in the main dialog until the run has ended, and
        /// gives the view of the sheet's map frame.
        /// </summary>
        private GMMapView Locate(params Step[] steps)
        {
            RunCommand(new[] { Ok }.Concat(steps).ToArray());

            // Sheets are indexed from 1. Single asserts exactly one smart frame, whose Object is
            // the view under test.
            return (GMMapView)Drawn(mLayout.Sheets[1]).OfType<SmartFrame2d>().Single().Object;
        }

        [Fact]
        public void APlotWindowWithoutWorldPositionIsDrawnAtTheCentreAndAngleTypedIn()
        {
            // The angle starts at -1, so a field that is never read fails the check against 0.
            double shownY = 0, shownX = 0, shownAngle = -1;
            GMMapView frame = Locate(OnDialog(f =>
            {
                shownY = Value(f, "TextBoxCoordinateY");
                shownX = Value(f, "TextBoxCoordinateX");
                shownAngle = Value(f, "TextBoxAngle");
                TypeIn(f, 2600123.5, 1200456.25, 50);
                Click(f, "OkayButton");
            }));

            Assert.Equal(new[] { 2600000.0, 1200000.0, 0 }, new[] { shownY, shownX, shownAngle });
            // The typed Y lands in CenterX and the typed X in CenterY. The rotation is in radians,
            // so multiplying by 200 / pi gives gon, 50 here.
            Assert.Equal(new[] { 2600123.5, 1200456.25, 50 }, new[] { frame.CenterX, frame.CenterY, Math.Round(frame.RotationAngle * 200 / Math.PI, 6) });
        }

        [Fact]
        public void AnAngleAbove400GonKeepsTheDialogWithItsMessage()
        {
            // 450 gon is refused with a message box; once it is answered the dialog comes back,
            // and 399.5 gon is accepted.
            GMMapView frame = Locate(
                OnDialog(f => { TypeIn(f, 2600000, 1200000, 450); Click(f, "OkayButton"); }),
                Answer(DialogResult.OK),
                OnDialog(f => { TypeIn(f, 2600000, 1200000, 399.5); Click(f, "OkayButton"); }));

            Assert.Equal(399.5, Math.Round(frame.RotationAngle * 200 / Math.PI, 6));
        }

        [Fact]
        public void ADragWithTheLeftButtonMovesTheFrame()
        {
            GMMapView frame = Locate(
                OnDialog(f => Click(f, "CommandLocate")),
                InMap(MouseButtons.Left, new Point(100, 200), new Point(150, 170), new Point(196, 152)),
                OnDialog(f => Click(f, "OkayButton")));

            // From (100, 200) to (196, 152) is 96 pixels right and 48 up. At 96 pixels to 25.4 m,
            // that is 25.4 m east and 12.7 m north.
            Assert.Equal(new[] { 2600025.4, 1200012.7, 0 }, new[] { Math.Round(frame.CenterX, 6), Math.Round(frame.CenterY, 6), frame.RotationAngle });
        }

        [Fact]
        public void ADragWithTheRightButtonTurnsTheFrameAboutItsCentre()
        {
            GMMapView frame = Locate(
                OnDialog(f => Click(f, "CommandLocate")),
                InMap(MouseButtons.Right, new Point(296, 150), new Point(268, 82), new Point(200, 54)),
                OnDialog(f => Click(f, "OkayButton")));

            // With the frame centre at pixel (200, 150), the drag turns from 96 pixels right of it
            // to 96 pixels above it, a quarter turn or 100 gon, while the centre stays put.
            Assert.Equal(new[] { 2600000.0, 1200000, 100 }, new[] { Math.Round(frame.CenterX, 6), Math.Round(frame.CenterY, 6), Math.Round(frame.RotationAngle * 200 / Math.PI, 6) });
        }

        [Fact]
        public void ASecondLocateTurnsTheFrameWhereTheFirstMovedIt()
        {
            GMMapView frame = Locate(
                OnDialog(f => Click(f, "CommandLocate")),
                InMap(MouseButtons.Left, new Point(100, 200), new Point(196, 152)),
                OnDialog(f => Click(f, "CommandLocate")),
                InMap(MouseButtons.Right, new Point(392, 102), new Point(364, 34), new Point(296, 6)),
                OnDialog(f => Click(f, "OkayButton")));

            // The first drag moves the centre 96 right and 48 up, to pixel (296, 102). The second
            // drag starts 96 pixels right of that point and ends 96 above it, so it turns 100 gon
            // about the moved centre.
            Assert.Equal(new[] { 2600025.4, 1200012.7, 100 }, new[] { Math.Round(frame.CenterX, 6), Math.Round(frame.CenterY, 6), Math.Round(frame.RotationAngle * 200 / Math.PI, 6) });
        }

        [Fact]
        public void ResetBringsBackTheStartValues()
        {
            double movedY = 0;
            GMMapView frame = Locate(
                OnDialog(f => Click(f, "CommandLocate")),
                InMap(MouseButtons.Left, new Point(200, 150), new Point(296, 150)),
                OnDialog(f => { movedY = Value(f, "TextBoxCoordinateY"); Click(f, "CommandReset"); Click(f, "OkayButton"); }));

            // A drag 96 pixels right shows 2600025.4 in the dialog, and Reset puts the start
            // centre back before OK.
            Assert.Equal(2600025.4, movedY);
            Assert.Equal(new[] { 2600000.0, 1200000.0 }, new[] { frame.CenterX, frame.CenterY });
        }
    }
}
