/*
 * Computes the ground length one scale-bar interval stands for, from a map scale, a bar width in
 * millimetres and an interval count, and picks metres or kilometres as the unit. Create is the
 * only way to build an instance. It returns null on non-positive input, and otherwise returns an
 * immutable object whose label methods multiply an interval index by the stored length.
 */
using System;
using System.Globalization;

namespace BraviTra.Plot.BusinessLogic
{
    /// <summary>
    /// Holds the value of a single scale-bar interval together with its unit name.
    /// Pure calculation logic - no Interop.GeoMedia references.
    /// </summary>
    internal class ScaleBarInterval
    {
        /// <summary>
        /// The comparison is strict, so an interval of exactly 500 m stays in metres.
        /// </summary>
        private const double KilometerThresholdInMeters = 500.0;
        private const double MillimeterPerMeter = 1000.0;
        private const double MeterPerKilometer = 1000.0;
        private const double WholeNumberTolerance = 1e-9;

        private ScaleBarInterval(double intervalLength, double intervalLengthInMeters, string unitName,
                                 double unitOfMeasureToMeters, int labelPrecision)
        {
            IntervalLength = intervalLength;
            IntervalLengthInMeters = intervalLengthInMeters;
            UnitName = unitName;
            UnitOfMeasureToMeters = unitOfMeasureToMeters;
            LabelPrecision = labelPrecision;
        }

        public double IntervalLength { get; }

        public double IntervalLengthInMeters { get; }

        public string UnitName { get; }

        public double UnitOfMeasureToMeters { get; }

        public int LabelPrecision { get; }

        public string Label(int intervalIndex)
        {
            double value = intervalIndex * IntervalLength;
            // Decimals are chosen per labelled value rather than taken from LabelPrecision, so
            // with a 0.625 km interval, index 0 gives "0" and index 4 gives "2.5".
            int decimals = IsWholeNumber(value) ? 0 : 1;
            return value.ToString("F" + decimals, CultureInfo.InvariantCulture);
        }

        public string LabelWithUnit(int intervalIndex)
        {
            return Label(intervalIndex) + " " + UnitName;
        }

        public static ScaleBarInterval Create(int windowScale, double barWidthInMm, int numberOfIntervals)
        {
            // Zero or negative inputs would give a zero, negative or infinite length, so no
            // interval is built.
            if (windowScale <= 0 || barWidthInMm <= 0.0 || numberOfIntervals <= 0)
            {
                return null;
            }

            // For example, a 100 mm bar with 4 intervals at scale 25000 gives 25 mm × 25000 / 1000
            // = 625 m, which exceeds the threshold and becomes 0.625 km.
            double intervalLengthInMeters = barWidthInMm / numberOfIntervals * windowScale / MillimeterPerMeter;

            string unitName;
            double unitOfMeasureToMeters;
            double intervalLength;
            if (intervalLengthInMeters > KilometerThresholdInMeters)
            {
                unitName = "km";
                unitOfMeasureToMeters = MeterPerKilometer;
                intervalLength = intervalLengthInMeters / MeterPerKilometer;
            }
            else
            {
                unitName = "m";
                unitOfMeasureToMeters = 1.0;
                intervalLength = intervalLengthInMeters;
            }

            int labelPrecision = IsWholeNumber(intervalLength) ? 0 : 1;

            return new ScaleBarInterval(intervalLength, intervalLengthInMeters, unitName, unitOfMeasureToMeters,
                                        labelPrecision);
        }

        private static bool IsWholeNumber(double value)
        {
            // The tolerance treats tiny floating-point drift such as 3.0000000001 as whole.
            return Math.Abs(value - Math.Round(value)) < WholeNumberTolerance;
        }
    }
}
