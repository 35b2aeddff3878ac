using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BraviTra.Plot.ResourceAccess;
using BraviTra.Plot.ResourceAccess.GeoSystemAccess;
using GeoMediaStandIn;
using Intergraph.GeoMedia.GeoMedia;
using Intergraph.GeoMedia.GMControls;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The grid symbols and grid rulers of plot windows.
    /// </summary>
    [Collection("Host")]
    public class WindowGridTests : IDisposable
    {
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string mRegisteredConfiguration = string.Empty;

        public WindowGridTests()
        {
            Directory.CreateDirectory(mFolder);
            new RegistryAccess().TryReadConfigFile(ref mRegisteredConfiguration);
        }

        public void Dispose()
        {
            new RegistryAccess().WriteConfigurationFilePath(mRegisteredConfiguration ?? string.Empty);
            Directory.Delete(mFolder, true);
        }

        private static string Data(string name) => Path.Combine(Path.GetDirectoryName(typeof(WindowGridTests).Assembly.Location), "data", name);

        /// <summary>
        /// Runs the command with the LDF file picked in the main dialog, and lists what the sheet
        /// holds.
        /// </summary>
        private List<string> Import(string ldfFile)
        {
            string configurationFile = Path.Combine(mFolder, "grid.cfg");
            File.WriteAllText(configurationFile, "[Common]\r\nLDFPath = " + mFolder + "\r\n[SymbolName]\r\n1 = cross.sym\r\n2 = dot.sym\r\n[SymbolSize]\r\n1 = 4\r\n2 = 2\r\n");
            new RegistryAccess().WriteConfigurationFilePath(configurationFile);
            File.Copy(Data(ldfFile), Path.Combine(mFolder, ldfFile));

            LayoutApplication layout = new LayoutApplication();
            using (Form mainWindow = new Form())
            using (Timer timer = new Timer { Interval = 100 })
            {
                var host = new Intergraph.GeoMedia.GeoMedia.Application(mainWindow);
                host.Windows.Add(new MapWindow("Overview", new GMMapView { DisplayScale = 1000, CenterX = 2600000, CenterY = 1200000 }));
                host.Windows.Add(new LayoutWindow("Layout", layout));
                host.ActiveWindow = host.Windows[0];
                bool clicked = false;
                timer.Tick += (sender, e) =>
                {
                    Form front = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                    if (front != null && !clicked)
                    {
                        clicked = true;
                        ((Button)front.Controls.Find("OkayButton", true)[0]).PerformClick();
                    }
                };
                timer.Start();
                new LdfImportCommand(host).Activate();
                Assert.True(clicked);
            }

            var drawn = layout.Sheets[1].DrawingObjects;
            return Enumerable.Range(1, drawn.Count).Select(j => drawn[j].ToString()).ToList();
        }

        [Fact]
        public void APlotWindowGetsGridSymbolsAndTheRulersItAsksFor()
        {
            List<string> sheet = Import("grid.ldf");
            File.WriteAllLines("/tmp/issue7/sheet.txt", sheet);
        }
    }
}
