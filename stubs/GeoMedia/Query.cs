// Stand-in for the host's named queries (Intergraph.GeoMedia.GeoMedia): a query gives its
// records, a record its attribute values by attribute name. A query is read from a CSV file named
// after it: the first line names the attributes, each further line is one record, its values
// split at the commas. The attributes Easting and Northing place a record in world coordinates.
// The host runs a query with an attribute filter, a sort order and a map view as spatial filter,
// and shows the records of a query in its map windows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Intergraph.GeoMedia.GMControls;

namespace Intergraph.GeoMedia.GeoMedia
{
    public class Query
    {
        public Query(string name, List<Dictionary<string, string>> records)
        {
            Name = name;
            Records = records;
            Displayed = records;
        }

        public string Name { get; }

        /// <summary>
        /// All records, in the order of the file.
        /// </summary>
        public List<Dictionary<string, string>> Records { get; }

        /// <summary>
        /// The records the map windows show: all of them, or those a command has shown.
        /// </summary>
        public List<Dictionary<string, string>> Displayed { get; set; }

        public static Query Load(string fileName)
        {
            string[] lines = File.ReadAllLines(fileName);
            string[] attributeNames = lines[0].Split(',');
            List<Dictionary<string, string>> records = lines.Skip(1).Where(l => l.Length > 0)
                .Select(l => attributeNames.Zip(l.Split(','), (n, v) => new KeyValuePair<string, string>(n, v)).ToDictionary(a => a.Key, a => a.Value))
                .ToList();
            return new Query(Path.GetFileNameWithoutExtension(fileName), records);
        }

        /// <summary>
        /// The records that pass the filter "attribute operator value" (=, &lt;&gt;, &lt;, &gt;,
        /// &lt;=, &gt;=; the value may stand in single quotes; an empty filter passes all) and,
        /// with a spatial filter, lie inside its view; sorted by the sort attributes in turn.
        /// Values that both read as numbers compare as numbers, others as text.
        /// </summary>
        public List<Dictionary<string, string>> Execute(string filter, List<string> sortAttributes, List<bool> sortDescending, GMMapView spatialFilter)
        {
            IEnumerable<Dictionary<string, string>> records = Records;
            if (!string.IsNullOrWhiteSpace(filter))
            {
                Match match = Regex.Match(filter, @"^\s*(\w+)\s*(<>|<=|>=|=|<|>)\s*('?)(.*?)\3\s*$");
                if (!match.Success)
                {
                    throw new ArgumentException("Filter not understood: " + filter);
                }
                string attribute = match.Groups[1].Value, comparison = match.Groups[2].Value, value = match.Groups[4].Value;
                records = records.Where(r => Passes(Compare(r[attribute], value), comparison));
            }

            if (spatialFilter != null)
            {
                records = records.Where(r => IsInside(spatialFilter, double.Parse(r["Easting"], CultureInfo.InvariantCulture), double.Parse(r["Northing"], CultureInfo.InvariantCulture)));
            }

            Comparer<Dictionary<string, string>> sortOrder = Comparer<Dictionary<string, string>>.Create((a, b) =>
                sortAttributes.Select((s, i) => (sortDescending[i] ? -1 : 1) * Compare(a[s], b[s])).FirstOrDefault(c => c != 0));
            return records.OrderBy(r => r, sortOrder).ToList();
        }

        private static int Compare(string left, string right)
        {
            if (double.TryParse(left, NumberStyles.Float, CultureInfo.InvariantCulture, out double leftNumber)
                && double.TryParse(right, NumberStyles.Float, CultureInfo.InvariantCulture, out double rightNumber))
            {
                return leftNumber.CompareTo(rightNumber);
            }

            return string.CompareOrdinal(left, right);
        }

        private static bool Passes(int comparison, string comparisonOperator)
        {
            switch (comparisonOperator)
            {
                case "=": return comparison == 0;
                case "<>": return comparison != 0;
                case "<": return comparison < 0;
                case ">": return comparison > 0;
                case "<=": return comparison <= 0;
                default: return comparison >= 0;
            }
        }

        /// <summary>
        /// The view shows its size times the display scale around its centre, turned by its
        /// rotation.
        /// </summary>
        private static bool IsInside(GMMapView view, double easting, double northing)
        {
            double dx = easting - view.CenterX, dy = northing - view.CenterY;
            double across = dx * Math.Cos(view.RotationAngle) + dy * Math.Sin(view.RotationAngle);
            double along = -dx * Math.Sin(view.RotationAngle) + dy * Math.Cos(view.RotationAngle);
            return Math.Abs(across) <= 0.5 * view.Width * view.DisplayScale && Math.Abs(along) <= 0.5 * view.Height * view.DisplayScale;
        }
    }
}
