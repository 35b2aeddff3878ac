using BraviTra.Plot.Common.Enums;

namespace BraviTra.Plot.UI
{
    /// <summary>
    /// Symbols, rulers, pen and font of the grid of one plot window.
    /// </summary>
    internal class GridParameters
    {
        public string GridSymbol1Name { get; set; }

        public double GridSymbol1SizeInM { get; set; }

        public string GridSymbol2Name { get; set; }

        public double GridSymbol2SizeInM { get; set; }

        public double DistanceToLeftGridRulerInMm { get; set; }

        public double DistanceToRightGridRulerInMm { get; set; }

        public double DistanceToTopGridRulerInMm { get; set; }

        public double DistanceToBottomGridRulerInMm { get; set; }

        public double GridRulerWidthInMm { get; set; }

        public GridRulerAlignment TextAlignment { get; set; }

        public double GridRulerLineWeight { get; set; }

        public int GridRulerLineColor { get; set; }

        public int FontColor { get; set; }

        public double FontSizeInM { get; set; }

        public double FontSizeCorrectionFactorGm6 { get; set; }

        public string FontName { get; set; }

        public bool DisplayFontBold { get; set; }

        public bool DisplayFontItalic { get; set; }

        public bool DisplayFontUnderlined { get; set; }

        /// <summary>
        /// Bit mask of the rulers to draw, with the values of <see cref="GridRulerPosition"/>.
        /// </summary>
        public int GridRulersToDisplay { get; set; }
    }
}
