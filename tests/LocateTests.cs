using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BraviTra.Plot.ResourceAccess;
using BraviTra.Plot.ResourceAccess.GeoSystemAccess;
using BraviTra.Plot.UI;
using GeoMediaStandIn;
using Intergraph.GeoMedia.GeoMedia;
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
    public class LocateTests : IDisposable
    {
        private class Step
        {
            public Func<Form, bool> Matches;
            public Action<Form> Act;
        }

        private readonly string mFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string mRegisteredConfiguration = string.Empty;
        private readonly MapWindow mMapWindow = new MapWindow("Overview", new GMMapView { DisplayScale = 1000, CenterX = 2600000, CenterY = 1200000 });

        public LocateTests()
        {
            Directory.CreateDirectory(mFolder);
            new RegistryAccess().TryReadConfigFile(ref mRegisteredConfiguration);
            string configuration = Path.Combine(mFolder, "locate.cfg");
            File.WriteAllText(configuration, "[Common]\r\nLDFPath = " + mFolder + "\r\n[PlotWin]\r\n1 = Overview\r\n");
            new RegistryAccess().WriteConfigurationFilePath(configuration);
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(LocateTests).Assembly.Location), "data", "locate.ldf"), Path.Combine(mFolder, "locate.ldf"));
        }

        public void Dispose()
        {
            new RegistryAccess().WriteConfigurationFilePath(mRegisteredConfiguration);
            Directory.Delete(mFolder, true);
        }

        private static Step OnDialog(Action<Form> act) => new Step { Matches = f => f is DlgSystemApplication, Act = act };

        private static Step OnMessage() => new Step { Matches = f => f != null && !(f is DlgMain || f is DlgSystemApplication), Act = f => f.DialogResult = DialogResult.OK };

        private Step InMap(MouseButtons button, params Point[] drag) => new Step { Matches = f => f == null, Act = f => DragAndEscape(mMapWindow.Window, button, drag) };

        private static Control Find(Form form, string name) => form.Controls.Find(name, true)[0];

        private static void Click(Form form, string button) => ((Button)Find(form, button)).PerformClick();

        private static double Value(Form form, string textBox) => double.Parse(Find(form, textBox).Text, CultureInfo.CurrentCulture);

        private static void TypeIn(Form form, double y, double x, double angle)
        {
            Find(form, "TextBoxCoordinateY").Text = y.ToString(CultureInfo.CurrentCulture);
            Find(form, "TextBoxCoordinateX").Text = x.ToString(CultureInfo.CurrentCulture);
            Find(form, "TextBoxAngle").Text = angle.ToString(CultureInfo.CurrentCulture);
        }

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
            Queue<Step> queue = new Queue<Step>(new[] { new Step { Matches = f => f is DlgMain, Act = f => Click(f, "OkayButton") } }.Concat(steps));
            LayoutApplication layout = new LayoutApplication();
            using (Form mainWindow = new Form())
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                var host = new Intergraph.GeoMedia.GeoMedia.Application(mainWindow);
                host.Windows.Add(mMapWindow);
                host.Windows.Add(new LayoutWindow("Layout", layout));
                host.ActiveWindow = mMapWindow;
                // The steps are posted to the main window, which needs its handle for that.
                IntPtr createdHandle = mainWindow.Handle;
                timer.Tick += (sender, e) =>
                {
                    Form front = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                    if (queue.Count > 0 && queue.Peek().Matches(front))
                    {
                        Step step = queue.Dequeue();
                        // Done after the tick, so that a dialog the step opens does not hold the timer.
                        mainWindow.BeginInvoke((Action)(() => step.Act(front)));
                    }
                };
                timer.Start();
                LdfImportCommand command = new LdfImportCommand(host);
                command.Activate();
                for (DateTime end = DateTime.Now.AddSeconds(30); command.IsRunning && DateTime.Now < end; Thread.Sleep(10))
                {
                    System.Windows.Forms.Application.DoEvents();
                }
                Assert.Empty(queue);
                Assert.False(command.IsRunning);
            }

            DrawingObjects drawn = layout.Sheets[1].DrawingObjects;
            return (GMMapView)Enumerable.Range(1, drawn.Count).Select(i => drawn[i]).OfType<SmartFrame2d>().Single().Object;
        }

        [Fact]
        public void APlotWindowWithoutWorldPositionIsDrawnAtTheCentreAndAngleTypedIn()
        {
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
            Assert.Equal(new[] { 2600123.5, 1200456.25, 50 }, new[] { frame.CenterX, frame.CenterY, Math.Round(frame.RotationAngle * 200 / Math.PI, 6) });
        }

        [Fact]
        public void AnAngleAbove400GonKeepsTheDialogWithItsMessage()
        {
            GMMapView frame = Locate(
                OnDialog(f => { TypeIn(f, 2600000, 1200000, 450); Click(f, "OkayButton"); }),
                OnMessage(),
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

            Assert.Equal(new[] { 2600025.4, 1200012.7, 0 }, new[] { Math.Round(frame.CenterX, 6), Math.Round(frame.CenterY, 6), frame.RotationAngle });
        }

        [Fact]
        public void ADragWithTheRightButtonTurnsTheFrameAboutItsCentre()
        {
            GMMapView frame = Locate(
                OnDialog(f => Click(f, "CommandLocate")),
                InMap(MouseButtons.Right, new Point(296, 150), new Point(268, 82), new Point(200, 54)),
                OnDialog(f => Click(f, "OkayButton")));

            Assert.Equal(new[] { 2600000.0, 1200000, 100 }, new[] { Math.Round(frame.CenterX, 6), Math.Round(frame.CenterY, 6), Math.Round(frame.RotationAngle * 200 / Math.PI, 6) });
        }

        [Fact]
        public void ResetBringsBackTheStartValues()
        {
            double movedY = 0;
            GMMapView frame = Locate(
                OnDialog(f => Click(f, "CommandLocate")),
                InMap(MouseButtons.Left, new Point(200, 150), new Point(296, 150)),
                OnDialog(f => { movedY = Value(f, "TextBoxCoordinateY"); Click(f, "CommandReset"); Click(f, "OkayButton"); }));

            Assert.Equal(2600025.4, movedY);
            Assert.Equal(new[] { 2600000.0, 1200000.0 }, new[] { frame.CenterX, frame.CenterY });
        }
    }
}
