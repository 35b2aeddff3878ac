// Stand-in for the GIS host program: it opens the main window with the map windows given on the
// command line and a layout window, with the queries of the CSV files in its Queries folder (see
// Query.cs of the GeoMedia stand-in), creates the LDF import command and activates it, as the
// host does when the user picks the command. When the command has ended it writes every sheet of
// the layout window, and what each holds, to standard output.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BraviTra.Plot.ResourceAccess.GeoSystemAccess;
using GeoMediaStandIn;
using Intergraph.GeoMedia.GeoMedia;
using Intergraph.GeoMedia.GMControls;

namespace GeoMediaHost
{
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: GeoMediaHost <map window>,<scale>,<centre easting>,<centre northing>,<rotation in degrees> ...");
                return 1;
            }

            using (Form mainWindow = new Form { Text = "GeoMedia", StartPosition = FormStartPosition.CenterScreen })
            {
                Intergraph.GeoMedia.GeoMedia.Application application = new Intergraph.GeoMedia.GeoMedia.Application(mainWindow);
                foreach (string mapWindowArgument in args)
                {
                    string[] values = mapWindowArgument.Split(',');
                    application.Windows.Add(new MapWindow(values[0], new GMMapView
                    {
                        DisplayScale = double.Parse(values[1], CultureInfo.InvariantCulture),
                        CenterX = double.Parse(values[2], CultureInfo.InvariantCulture),
                        CenterY = double.Parse(values[3], CultureInfo.InvariantCulture),
                        RotationAngle = double.Parse(values[4], CultureInfo.InvariantCulture) * Math.PI / 180.0
                    }));
                }
                application.ActiveWindow = application.Windows[0];
                // The map windows side by side; the mouse and the keys on them are map view events.
                foreach (MapWindow mapWindow in application.Windows)
                {
                    mapWindow.Window.Left = mainWindow.Controls.Count * mapWindow.Window.Width;
                    mainWindow.Controls.Add(mapWindow.Window);
                }
                mainWindow.AutoSize = true;
                foreach (string queryFile in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Queries"), "*.csv"))
                {
                    application.Queries.Add(Query.Load(queryFile));
                }
                LayoutWindow layoutWindow = new LayoutWindow("Layout", new LayoutApplication());
                application.Windows.Add(layoutWindow);

                mainWindow.Shown += (sender, e) =>
                {
                    LdfImportCommand command = new LdfImportCommand(application);
                    command.Activate();
                    // A run that waits for a plot window to be located goes on from the map
                    // windows; the host closes when the run has ended.
                    Timer runEnded = new Timer { Interval = 200 };
                    runEnded.Tick += (timerSender, timerArguments) =>
                    {
                        // Windows enables the main window again when a modal dialog is hidden, as
                        // the locate dialog is for Locate; Mono leaves it disabled, and then the
                        // map windows get no pointer.
                        if (!System.Windows.Forms.Application.OpenForms.Cast<Form>().Any(form => form.Modal))
                        {
                            mainWindow.Enabled = true;
                        }

                        if (!command.IsRunning)
                        {
                            runEnded.Stop();
                            mainWindow.Close();
                        }
                    };
                    runEnded.Start();
                };
                System.Windows.Forms.Application.Run(mainWindow);

                for (int i = 1; i <= layoutWindow.LayoutView.Sheets.Count; i++)
                {
                    Intergraph.GeoMedia.GMLayout.Sheet sheet = layoutWindow.LayoutView.Sheets[i];
                    Console.WriteLine(sheet);
                    for (int j = 1; j <= sheet.DrawingObjects.Count; j++)
                    {
                        Console.WriteLine("  " + sheet.DrawingObjects[j]);
                    }
                }
            }

            return 0;
        }
    }
}
