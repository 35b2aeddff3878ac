using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using BraviTra.Plot.BusinessLogic;
using BraviTra.Plot.BusinessLogic.LdfObjectDefinition;
using BraviTra.Plot.Common;
using BraviTra.Plot.Common.Enums;
using BraviTra.Plot.Common.Math;
using BraviTra.Plot.ResourceAccess;
using BraviTra.Plot.UI;
using GeoMediaStandIn;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The grid symbols and grid rulers of plot windows: an LDF imported through the command on
    /// the host stand-in, and the world and sheet coordinates and clipping they rest on.
    /// </summary>
    [Collection("Host")]
    public class WindowGridTests : HostRun
    {
        /// <summary>
        /// Runs the command with the LDF file picked in the main dialog, and lists what the sheet
        /// holds.
        /// </summary>
        private List<string> Import(string ldfFile)
        {
            WriteConfiguration("[SymbolName]\r\n1 = cross.sym\r\n2 = dot.sym\r\n[SymbolSize]\r\n1 = 4\r\n2 = 2\r\n");
            WriteLdf(ldfFile);
            RunCommand(Ok);

            return Drawn(mLayout.Sheets[1]).Select(o => o.ToString()).ToList();
        }

        /// <summary>
        /// The grid of a plot window (50, 40) - (300, 260) mm showing the world around 2600000 /
        /// 1200000 at 1:1000, with rulers 10 mm wide 10 mm outside its left and bottom edges, and
        /// symbols of 4 mm; drawn, when a sheet is given, with grid and both rulers.
        /// </summary>
        private WindowGrid Grid(double rotationInGon, LayoutApplication layout = null)
        {
            // Made without its constructor, which wants a saved layout; the grid reads only these.
            PlotWindow plotWindow = (PlotWindow)FormatterServices.GetUninitializedObject(typeof(PlotWindow));
            plotWindow.BottomLeftCornerPlanCoordinateYInMm = 50;
            plotWindow.BottomLeftCornerPlanCoordinateXInMm = 40;
            plotWindow.TopRightCornerPlanCoordinateYInMm = 300;
            plotWindow.TopRightCornerPlanCoordinateXInMm = 260;
            plotWindow.WindowMiddlePointWorldCoordinateY = 2600000;
            plotWindow.WindowMiddlePointWorldCoordinateX = 1200000;
            plotWindow.RotationAngleOfSituationInGon = rotationInGon;
            plotWindow.WindowScale = 1000;
            plotWindow.DrawLeftGridRuler = true;
            plotWindow.DrawBottomGridRuler = true;
            plotWindow.DistanceBetweenCenterToLeftGridRuler = -10;
            plotWindow.DistanceBetweenCenterToBottomGridRuler = -10;
            plotWindow.GridRulerWidthInMm = 10;
            ApplicationConfiguration configuration = new ApplicationConfiguration(new FileSystemAdapter(), new RegistryAccess());
            configuration.LoadConfigurationFromFile(WriteConfiguration(string.Empty));
            WindowGrid grid = new WindowGrid(plotWindow, configuration, "cross.sym", 0.004, "cross.sym", 0.004, 0, 0, 0, 0.002, 1, 0);
            if (layout != null)
            {
                layout.Sheets.Add("Grid", Type.Missing, Type.Missing, Type.Missing).Activate();
                grid.GenerateCoordinateSystem(layout);
                grid.DrawGridRulers(GridRulerPosition.Left, layout);
                grid.DrawGridRulers(GridRulerPosition.Bottom, layout);
            }
            return grid;
        }

        private static double[] Numbers(string text) => Regex.Matches(text, @"-?\d+(\.\d+)?").Cast<Match>().Select(m => double.Parse(m.Value, CultureInfo.InvariantCulture)).ToArray();

        [Fact]
        public void APlotWindowGetsGridSymbolsAndTheRulersItAsksFor()
        {
            List<string> sheet = Import("grid.ldf");

            // Every 100 m, i.e. every 100 mm at 1:1000, inside the frame (50, 40) - (300, 260) mm.
            Assert.Equal(new[] { "(75, 50)", "(75, 150)", "(75, 250)", "(175, 50)", "(175, 150)", "(175, 250)", "(275, 50)", "(275, 150)", "(275, 250)" },
                sheet.Where(s => s.StartsWith("symbol")).Select(s => Regex.Match(s, @" at (\(.*?\))").Groups[1].Value));
            Assert.Equal(new[]
            {
                "line (35, 50) - (45, 50)", "text \"1199900\"", "line (35, 150) - (45, 150)", "text \"1200000\"", "line (35, 250) - (45, 250)", "text \"1200100\"",
                "line (75, 25) - (75, 35)", "text \"2599900\"", "line (175, 25) - (175, 35)", "text \"2600000\"", "line (275, 25) - (275, 35)", "text \"2600100\""
            }, sheet.Where(s => s.StartsWith("line") || s.StartsWith("text")).Select(s => s.Substring(0, s.IndexOf(s.StartsWith("line") ? " mm" : " at"))));
            // The second window asks for none: two map frames, the symbols and the rulers are all.
            Assert.Equal(2 + 9 + 12, sheet.Count);
        }

        [Fact]
        public void SheetAndWorldCoordinatesFollowTheScaleAndTheTurnOfTheWindow()
        {
            // The world turned by 100 gon: 10 mm right of the centre is 10 m north, 10 mm up 10 m west.
            WindowGrid grid = Grid(100);

            Point2D centre = grid.TransformLayoutToWorldCoordinates(new Point2D(175, 150));
            Point2D right = grid.TransformLayoutToWorldCoordinates(new Point2D(185, 150));
            Point2D up = grid.TransformLayoutToWorldCoordinates(new Point2D(175, 160));
            Point2D back = grid.TransformWorldToLayoutCoordinates(new Point2D(2600000, 1200010));

            Assert.Equal(new[] { 2600000.0, 1200000, 2600000, 1200010, 2599990, 1200000, 185, 150 },
                new[] { centre.Y, centre.X, right.Y, right.X, up.Y, up.X, back.Y, back.X }.Select(v => Math.Round(v, 6)));
        }

        [Fact]
        public void InATurnedWindowSymbolsFillTheFrameAndRulerMarksSpanTheirStrip()
        {
            LayoutApplication layout = new LayoutApplication();
            WindowGrid grid = Grid(30, layout);
            List<string> sheet = Drawn(layout.ActiveSheet).Select(o => o.ToString()).ToList();

            // Each round world point whose 4 mm symbol lies wholly inside the frame, and no other.
            List<Point2D> expected = new List<Point2D>();
            for (double y = 2599700; y <= 2600300; y += 100)
            {
                for (double x = 1199700; x <= 1200300; x += 100)
                {
                    Point2D p = grid.TransformWorldToLayoutCoordinates(new Point2D(y, x));
                    if (p.Y >= 52 && p.Y <= 298 && p.X >= 42 && p.X <= 258)
                    {
                        expected.Add(p);
                    }
                }
            }
            List<double[]> symbols = sheet.Where(s => s.StartsWith("symbol")).Select(s => Numbers(s.Substring(s.IndexOf(" at ")))).OrderBy(n => Math.Round(n[0])).ThenBy(n => Math.Round(n[1])).ToList();
            Assert.Equal(expected.Count, symbols.Count);
            Assert.All(expected.OrderBy(p => Math.Round(p.Y)).ThenBy(p => Math.Round(p.X)).Zip(symbols, (p, n) => Math.Abs(p.Y - n[0]) + Math.Abs(p.X - n[1])), d => Assert.InRange(d, 0, 0.01));

            // A mark runs across its strip, left (35..45, 40..257) or bottom (53..297, 25..35),
            // along the world line of its label.
            List<string> marks = sheet.Where(s => s.StartsWith("line") || s.StartsWith("text")).ToList();
            Assert.Contains(marks, s => s.StartsWith("line") && Numbers(s)[0] < 50);
            Assert.Contains(marks, s => s.StartsWith("line") && Numbers(s)[1] < 40);
            for (int i = 0; i < marks.Count; i += 2)
            {
                double[] line = Numbers(marks[i]);
                double label = double.Parse(Regex.Match(marks[i + 1], "\"(.*?)\"").Groups[1].Value, CultureInfo.CurrentCulture);
                Point2D start = grid.TransformLayoutToWorldCoordinates(new Point2D(line[0], line[1]));
                Point2D end = grid.TransformLayoutToWorldCoordinates(new Point2D(line[2], line[3]));
                bool left = line[0] < 50;
                Assert.Equal(left ? new[] { 35.0, 45 } : new[] { 25.0, 35 }, new[] { left ? line[0] : line[1], left ? line[2] : line[3] }.OrderBy(v => v));
                Assert.All(left ? new[] { line[1], line[3] } : new[] { line[0], line[2] }, v => Assert.InRange(v, left ? 40 : 53, left ? 257 : 297));
                Assert.Equal(label, left ? start.X : start.Y, 2);
                Assert.Equal(label, left ? end.X : end.Y, 2);
            }
        }
    }
}
