using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BraviTra.Plot.ResourceAccess;
using BraviTra.Plot.ResourceAccess.GeoSystemAccess;
using BraviTra.Plot.UI;
using GeoMediaStandIn;
using Intergraph.GeoMedia.GeoMedia;
using Intergraph.GeoMedia.GMControls;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The LDF import with a query, run through the command on the host stand-in whose query
    /// Parcels holds the records of data/Parcels.csv. The dialogs are answered in turn, each when
    /// it comes to the front.
    /// </summary>
    public class QueryTests : IDisposable
    {
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string mRegisteredConfiguration = string.Empty;

        public QueryTests()
        {
            Directory.CreateDirectory(mFolder);
            new RegistryAccess().TryReadConfigFile(ref mRegisteredConfiguration);
        }

        public void Dispose()
        {
            new RegistryAccess().WriteConfigurationFilePath(mRegisteredConfiguration);
            Directory.Delete(mFolder, true);
        }

        private static string Data(string name) => Path.Combine(Path.GetDirectoryName(typeof(QueryTests).Assembly.Location), "data", name);

        private static void Click(Form form, string button) => ((Button)form.Controls.Find(button, true)[0]).PerformClick();

        /// <summary>
        /// Runs the command with the configuration's [Common] lines and the LDF file, and gives the
        /// texts of each sheet.
        /// </summary>
        private List<string> Import(string ldfFile, string configuration, params Action<Form>[] dialogs)
        {
            string configurationFile = Path.Combine(mFolder, "query.cfg");
            File.WriteAllText(configurationFile, "[Common]\r\nLDFPath = " + mFolder + "\r\n" + configuration);
            new RegistryAccess().WriteConfigurationFilePath(configurationFile);
            File.Copy(Data(ldfFile), Path.Combine(mFolder, ldfFile));

            Queue<Action<Form>> answers = new Queue<Action<Form>>(new Action<Form>[] { f => Click(f, "OkayButton") }.Concat(dialogs));
            LayoutApplication layout = new LayoutApplication();
            Form lastForm = null;
            using (Form mainWindow = new Form())
            using (Timer timer = new Timer { Interval = 100 })
            {
                var host = new Intergraph.GeoMedia.GeoMedia.Application(mainWindow);
                host.Windows.Add(new MapWindow("Overview", new GMMapView { DisplayScale = 1000, CenterX = 2600000, CenterY = 1200000 }));
                host.Windows.Add(new LayoutWindow("Layout", layout));
                host.ActiveWindow = host.Windows[0];
                host.Queries.Add(Query.Load(Data("Parcels.csv")));
                timer.Tick += (sender, e) =>
                {
                    Form front = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                    if (front != null && front != lastForm && answers.Count > 0)
                    {
                        lastForm = front;
                        answers.Dequeue()(front);
                    }
                };
                timer.Start();
                new LdfImportCommand(host).Activate();
                Assert.Empty(answers);
            }

            List<string> sheets = new List<string>();
            for (int i = 1; i <= layout.Sheets.Count; i++)
            {
                var drawn = layout.Sheets[i].DrawingObjects;
                sheets.Add(string.Join(" ", Enumerable.Range(1, drawn.Count).Select(j => ((Intergraph.GeoMedia.GMLayout.TextBox)drawn[j]).Text)));
            }
            return sheets;
        }

        [Fact]
        public void AQueryGivesOneSheetForEachRecordInItsSortOrder()
        {
            Assert.Equal(new[] { "102 Keller", "103 Meier", "101 Meier" }, Import("series.ldf", "QueryName = Parcels\r\nQuerySort = Area\r\n"));
        }

        [Fact]
        public void AnItemListFromAQueryOffersTheColumnsValues()
        {
            List<string> offered = null;
            List<string> sheets = Import("ownerlist.ldf", string.Empty, f =>
            {
                ComboBox selection = (ComboBox)f.Controls.Find("Selection1", true)[0];
                offered = selection.Items.Cast<string>().ToList();
                selection.SelectedItem = "Keller";
                Click(f, "OkayButton");
            });

            Assert.Equal(new[] { "Meier", "Keller", "Meier" }, offered);
            Assert.Equal(new[] { "Keller" }, sheets);
        }

        [Fact]
        public void TheFilterComparesNumbersAsNumbers()
        {
            Assert.Equal(new[] { "101 Meier" }, Import("series.ldf", "QueryName = Parcels\r\nQueryFilter = Area > 200\r\n"));
        }

        [Fact]
        public void EqualValuesAreSortedByTheNextSortAttribute()
        {
            Assert.Equal(new[] { "103 Meier", "101 Meier", "102 Keller" }, Import("series.ldf", "QueryName = Parcels\r\nQuerySort = -Owner, Area\r\n"));
        }

        [Fact]
        public void AQueryWithoutRecordsDrawsNothing()
        {
            // The LDF's attributes are then unknown variables: the source error is answered.
            Assert.Empty(Import("series.ldf", "QueryName = Parcels\r\nQueryFilter = Area > 5000\r\n", f => f.DialogResult = DialogResult.OK));
        }
    }
}
