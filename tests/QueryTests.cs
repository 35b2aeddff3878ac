using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BraviTra.Plot.UI;
using Intergraph.GeoMedia.GeoMedia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The LDF import with a query, run through the command on the host stand-in whose query
    /// Parcels holds the records of data/Parcels.csv. The dialogs are answered in turn, each when
    /// it comes to the front.
    /// </summary>
    [Collection("Host")]
    public class QueryTests : HostRun
    {
        public QueryTests()
        {
            mQueries.Add(Query.Load(Data("Parcels.csv")));
        }

        /// <summary>
        /// Runs the command with the configuration's [Common] lines and the LDF file, and gives the
        /// texts of each sheet.
        /// </summary>
        private List<string> Import(string ldfFile, string configuration, params Step[] dialogs)
        {
            WriteConfiguration(configuration);
            WriteLdf(ldfFile);
            RunCommand(new[] { Ok }.Concat(dialogs).ToArray());

            return Sheets().Select(sheet => string.Join(" ", Drawn(sheet).Cast<Intergraph.GeoMedia.GMLayout.TextBox>().Select(t => t.Text))).ToList();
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
            List<string> sheets = Import("ownerlist.ldf", string.Empty, On<DlgGetData>(f =>
            {
                ComboBox selection = Find<ComboBox>(f, "Selection1");
                offered = selection.Items.Cast<string>().ToList();
                selection.SelectedItem = "Keller";
                Click(f, "OkayButton");
            }));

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
            Assert.Empty(Import("series.ldf", "QueryName = Parcels\r\nQueryFilter = Area > 5000\r\n", Answer(DialogResult.OK)));
        }
    }
}
