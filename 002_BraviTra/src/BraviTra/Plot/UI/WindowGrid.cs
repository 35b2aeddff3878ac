/*
 * Draws a map coordinate grid onto a GeoMedia layout sheet for one rotated and scaled plot window.
 * The constructor turns the window's scale, its rotation in gon, its layout rectangle and its
 * world centre into a pair of inverse affine transforms. It also copies the symbol, ruler and font
 * settings into a GridParameters record, and later calls reuse this state without reading the plot
 * window again. GenerateCoordinateSystem places two alternating symbols at each grid node that
 * fits inside the window, and DrawGridRulers draws captioned tick lines along one chosen edge
 * strip. Both work in layout millimetres, clip against LayoutWindowClipping rectangles and divide
 * positions by 1000 before handing them to the sheet.
 */
using System;
using System.Globalization;
using BraviTra.Plot.BusinessLogic.LdfObjectDefinition;
using BraviTra.Plot.BusinessLogic;
using BraviTra.Plot.Common;
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.Common.Math;
using BraviTra.Plot.Common.Enums;

namespace BraviTra.Plot.UI
{
  /// <summary>
  /// Point2D's first component Y is the horizontal layout axis, since the left ruler sits at
  /// minimum Y, and X is the vertical one, since the bottom ruler sits at minimum X. World points
  /// use the same order, with X as the north value. Every field is set in the constructor, and no
  /// sheet object is kept between calls.
  /// </summary>
  internal class WindowGrid
  {
    /// <summary>
    /// Spacing of grid nodes and ruler ticks on the sheet. Multiplied by mWindowScale it gives the
    /// world spacing, e.g. 100 mm at WindowScale 1000 becomes 100 world units.
    /// </summary>
    private const double GridDistanceInMm = 100.0;

    /// <summary>
    /// Maps layout mm to world coordinates: a rotation by mWindowRotationAngleInDegrees scaled by
    /// mWindowScale, with translations chosen so the layout window centre lands on the window's
    /// world middle point.
    /// </summary>
    private LayoutToWorldCoordinateTransformation mLayoutToWorldTransformation;

    /// <summary>
    /// Inverse of mLayoutToWorldTransformation: its coefficients are cos/scale and −sin/scale, so a
    /// point sent through both transforms comes back to itself up to rounding.
    /// </summary>
    private WorldToLayoutCoordinateTransformation mWorldToLayoutTransformation;

    /// <summary>
    /// Plot window rectangle in layout mm, from the plot window's corner coordinates. It is the
    /// base for the symbol clipping area, the ruler strips, the boundary string and the world
    /// extents.
    /// </summary>
    private LayoutWindowClipping mPlotWindowLayoutCoordinates;

    /// <summary>
    /// World units per layout mm, equal to 0.001 × the plot window's WindowScale. It scales both
    /// transforms and turns GridDistanceInMm and the ruler width into world distances.
    /// </summary>
    private double mWindowScale;

    /// <summary>
    /// Window rotation in degrees, brought into [0, 360) by the constructor's single wrap. It
    /// drives the transforms, the symbol rotation, the caption orientation and the choice of which
    /// world axis a ruler counts along.
    /// </summary>
    private double mWindowRotationAngleInDegrees;

    /// <summary>
    /// Holds the symbol files and sizes, ruler distances, width and alignment, pen and font
    /// settings, and the GridRulerPosition bit mask of shown rulers, all copied at construction.
    /// </summary>
    private GridParameters mGridParameters;

    /// <summary>
    /// Validates the inputs, then derives all state once. A missing window or configuration throws
    /// ArgumentNullException, and a null symbol name throws ArgumentException. An empty symbol name
    /// passes here; that symbol is then not drawn, because the sizing and drawing helpers skip
    /// empty paths. Pen and font indexes are resolved through the configuration here, not at
    /// drawing time.
    /// </summary>
    public WindowGrid(IPlotWindow plotWindow, BraviTra.Plot.BusinessLogic.IApplicationConfiguration applicationConfiguration, string symbol1Name, double symbol1SizeInM, string symbol2Name, double symbol2SizeInM, int lineWeightIndex, int lineColorIndex, int textColorIndex, double textSizeInM, double textSizeCorrectionFactorGm6, int textFontIndex)
    {
      if ((plotWindow == null))
      {
        throw new ArgumentNullException("PlotWindow not ready");
      }
      if ((applicationConfiguration == null))
      {
        throw new ArgumentNullException("ApplicationConfiguration not ready");
      }
      if ((symbol1Name == null))
      {
        throw new ArgumentException("Symbol1 not ready");
      }
      if ((symbol2Name == null))
      {
        throw new ArgumentException("Symbol2 not ready");
      }
      // Basic data
      this.mWindowScale = 0.001 * plotWindow.WindowScale;
      // Converts gon to degrees (400 gon = 360°, so the factor is 0.9) and reverses the turning
      // direction. For example, 100 gon gives (400 − 100) × 0.9 = 270°, and 0 gon gives 360°,
      // which the branch below wraps to 0.
      this.mWindowRotationAngleInDegrees = (400.0 - plotWindow.RotationAngleOfSituationInGon) * 0.9;
      // Only one 360° correction is applied, so the angle ends up in [0, 360) for inputs above
      // −400 gon and up to 800 gon.
      if ((this.mWindowRotationAngleInDegrees < 0.0))
      {
        this.mWindowRotationAngleInDegrees = (this.mWindowRotationAngleInDegrees + 360);
      }
      else
      {
        if ((this.mWindowRotationAngleInDegrees >= 360.0))
        {
          this.mWindowRotationAngleInDegrees = (this.mWindowRotationAngleInDegrees - 360);
        }
      }
      // Radians are needed by Math.Cos and Math.Sin for both transforms.
      double tRadianRotationAngle = (Vb6Math.PI * this.mWindowRotationAngleInDegrees / 180.0);
      this.mPlotWindowLayoutCoordinates = new LayoutWindowClipping();
      this.mPlotWindowLayoutCoordinates.MinimumCoordinateYInMm = plotWindow.BottomLeftCornerPlanCoordinateYInMm;
      this.mPlotWindowLayoutCoordinates.MaximumCoordinateYInMm = plotWindow.TopRightCornerPlanCoordinateYInMm;
      this.mPlotWindowLayoutCoordinates.MinimumCoordinateXInMm = plotWindow.BottomLeftCornerPlanCoordinateXInMm;
      this.mPlotWindowLayoutCoordinates.MaximumCoordinateXInMm = plotWindow.TopRightCornerPlanCoordinateXInMm;
      // Centre of the window in layout mm. It is the fixed point that both transforms tie to the
      // window's world middle point.
      Point2D tLayoutPlotWindowCenter = new Point2D((0.5 * (this.mPlotWindowLayoutCoordinates.MinimumCoordinateYInMm + this.mPlotWindowLayoutCoordinates.MaximumCoordinateYInMm)), (0.5 * (this.mPlotWindowLayoutCoordinates.MinimumCoordinateXInMm + this.mPlotWindowLayoutCoordinates.MaximumCoordinateXInMm)));
      // symbol and grid ruler parameters
      this.mGridParameters = new GridParameters();
      this.mGridParameters.GridSymbol1Name = symbol1Name;
      this.mGridParameters.GridSymbol1SizeInM = symbol1SizeInM;
      this.mGridParameters.GridSymbol2Name = symbol2Name;
      this.mGridParameters.GridSymbol2SizeInM = symbol2SizeInM;
      this.mGridParameters.DistanceToLeftGridRulerInMm = plotWindow.DistanceBetweenCenterToLeftGridRuler;
      this.mGridParameters.DistanceToRightGridRulerInMm = plotWindow.DistanceBetweenCenterToRightGridRuler;
      this.mGridParameters.DistanceToTopGridRulerInMm = plotWindow.DistanceBetweenCenterToTopGridRuler;
      this.mGridParameters.DistanceToBottomGridRulerInMm = plotWindow.DistanceBetweenCenterToBottomGridRuler;
      this.mGridParameters.GridRulerWidthInMm = plotWindow.GridRulerWidthInMm;
      this.mGridParameters.TextAlignment = plotWindow.GridRulerAlignment;
      this.mGridParameters.GridRulerLineWeight = applicationConfiguration.PenWidth(lineWeightIndex);
      this.mGridParameters.GridRulerLineColor = applicationConfiguration.PenColor(lineColorIndex);
      this.mGridParameters.FontColor = applicationConfiguration.PenColor(textColorIndex);
      this.mGridParameters.FontSizeInM = textSizeInM;
      this.mGridParameters.FontSizeCorrectionFactorGm6 = textSizeCorrectionFactorGm6;
      this.mGridParameters.FontName = applicationConfiguration.FontName(textFontIndex);
      this.mGridParameters.DisplayFontBold = applicationConfiguration.FontBold(textFontIndex);
      this.mGridParameters.DisplayFontItalic = applicationConfiguration.FontItalic(textFontIndex);
      this.mGridParameters.DisplayFontUnderlined = applicationConfiguration.FontUnderline(textFontIndex);
      // Builds a bit mask from the four Draw flags.
      // CalculateSymbolDisplayAreaWithinLayoutCoordinateSystem tests these bits to keep symbols
      // clear of shown rulers. DrawGridRulers does not read the mask, so callers choose which
      // rulers to draw.
      this.mGridParameters.GridRulersToDisplay = 0;
      if (plotWindow.DrawLeftGridRuler) this.mGridParameters.GridRulersToDisplay = (this.mGridParameters.GridRulersToDisplay | (int)GridRulerPosition.Left);
      if (plotWindow.DrawRightGridRuler) this.mGridParameters.GridRulersToDisplay = (this.mGridParameters.GridRulersToDisplay | (int)GridRulerPosition.Right);
      if (plotWindow.DrawBottomGridRuler) this.mGridParameters.GridRulersToDisplay = (this.mGridParameters.GridRulersToDisplay | (int)GridRulerPosition.Bottom);
      if (plotWindow.DrawTopGridRuler) this.mGridParameters.GridRulersToDisplay = (this.mGridParameters.GridRulersToDisplay | (int)GridRulerPosition.Top);
      this.mLayoutToWorldTransformation = new LayoutToWorldCoordinateTransformation();
      // Layout to world: worldY = TY + A·layoutY + B·layoutX and worldX = TX − B·layoutY +
      // A·layoutX. At angle 0 and scale 1 this is a pure shift: centre (150, 100) mm and world
      // middle (5000, 2000) give TY = 4850 and TX = 1900, so layout (250, 100) maps to (5100,
      // 2000).
      this.mLayoutToWorldTransformation.CoefficientA = (this.mWindowScale * Math.Cos((tRadianRotationAngle)));
      this.mLayoutToWorldTransformation.CoefficientB = (this.mWindowScale * Math.Sin((tRadianRotationAngle)));
      // The translations solve that formula for the centre, so substituting the layout centre
      // yields exactly the world middle point.
      this.mLayoutToWorldTransformation.TranslationY = (plotWindow.WindowMiddlePointWorldCoordinateY - (this.mLayoutToWorldTransformation.CoefficientA * (tLayoutPlotWindowCenter.Y)) - (this.mLayoutToWorldTransformation.CoefficientB * (tLayoutPlotWindowCenter.X)));
      this.mLayoutToWorldTransformation.TranslationX = (plotWindow.WindowMiddlePointWorldCoordinateX + this.mLayoutToWorldTransformation.CoefficientB * (tLayoutPlotWindowCenter.Y) - (this.mLayoutToWorldTransformation.CoefficientA * (tLayoutPlotWindowCenter.X)));
      this.mWorldToLayoutTransformation = new WorldToLayoutCoordinateTransformation();
      // World to layout uses the inverse rotation and 1/scale, with translations that send the
      // world middle point back to the layout centre. The two transforms must be changed together
      // or they stop being inverses.
      this.mWorldToLayoutTransformation.CoefficientA = (Math.Cos((tRadianRotationAngle)) / this.mWindowScale);
      this.mWorldToLayoutTransformation.CoefficientB = (-Math.Sin((tRadianRotationAngle)) / this.mWindowScale);
      this.mWorldToLayoutTransformation.TranslationY = ((tLayoutPlotWindowCenter.Y) - (this.mWorldToLayoutTransformation.CoefficientA * plotWindow.WindowMiddlePointWorldCoordinateY) - (this.mWorldToLayoutTransformation.CoefficientB * plotWindow.WindowMiddlePointWorldCoordinateX));
      this.mWorldToLayoutTransformation.TranslationX = ((tLayoutPlotWindowCenter.X) + this.mWorldToLayoutTransformation.CoefficientB * plotWindow.WindowMiddlePointWorldCoordinateY - (this.mWorldToLayoutTransformation.CoefficientA * plotWindow.WindowMiddlePointWorldCoordinateX));
    }

    /// <summary>
    /// Returns the normalized window rotation in degrees, the same angle DrawSymbol applies to
    /// every grid symbol.
    /// </summary>
    [Vb6Reference("MapAngle")]
    public double MapAngleInDegrees()
    {
      return this.mWindowRotationAngleInDegrees;
    }

    /// <summary>
    /// Applies the world-to-layout coefficients and returns layout mm, Y first. Every grid node and
    /// ruler tick passes through it before clipping and drawing.
    /// </summary>
    [Vb6Reference("W2Ltrans")]
    public Point2D TransformWorldToLayoutCoordinates(Point2D worldCoordinates)
    {
      double tLayoutCoordinateY = (this.mWorldToLayoutTransformation.TranslationY + this.mWorldToLayoutTransformation.CoefficientA * (worldCoordinates.Y) + this.mWorldToLayoutTransformation.CoefficientB * (worldCoordinates.X));
      double tLayoutCoordinateX = (this.mWorldToLayoutTransformation.TranslationX - this.mWorldToLayoutTransformation.CoefficientB * (worldCoordinates.Y) + this.mWorldToLayoutTransformation.CoefficientA * (worldCoordinates.X));
      return new Point2D(tLayoutCoordinateY, tLayoutCoordinateX);
    }

    /// <summary>
    /// Inverse of TransformWorldToLayoutCoordinates. It yields the world extents of the window and
    /// the ruler strips, and the corner values of the boundary string.
    /// </summary>
    [Vb6Reference("L2Wtrans")]
    public Point2D TransformLayoutToWorldCoordinates(Point2D layoutCoordinates)
    {
      double tWorldCoordinateY = (this.mLayoutToWorldTransformation.TranslationY + this.mLayoutToWorldTransformation.CoefficientA * (layoutCoordinates.Y) + this.mLayoutToWorldTransformation.CoefficientB * (layoutCoordinates.X));
      double tWorldCoordinateX = (this.mLayoutToWorldTransformation.TranslationX - this.mLayoutToWorldTransformation.CoefficientB * (layoutCoordinates.Y) + this.mLayoutToWorldTransformation.CoefficientA * (layoutCoordinates.X));
      return new Point2D(tWorldCoordinateY, tWorldCoordinateX);
    }

    /// <summary>
    /// Returns the four window corners in world coordinates, clockwise from top-left (min Y, max
    /// X), then top-right, bottom-right and bottom-left. Each corner is written as "Y,X", and
    /// corners are separated by ", ". Values are divided by storeToPaperMeasurementRatio when it is
    /// positive; zero or a negative ratio leaves them unscaled. E.g. ratio 1000 turns a world value
    /// of 5100 into 5.1.
    /// </summary>
    [Vb6Reference("MapCoordStr")]
    public string MapBoundaryString(double storeToPaperMeasurementRatio)
    {
      double tScaleFactor = 1;
      if ((storeToPaperMeasurementRatio > 0.0))
      {
        tScaleFactor = (tScaleFactor / storeToPaperMeasurementRatio);
      }
      return this.ConvertCoordinatesToString(tScaleFactor, this.mPlotWindowLayoutCoordinates.MinimumCoordinateYInMm, this.mPlotWindowLayoutCoordinates.MaximumCoordinateXInMm) + ", " + this.ConvertCoordinatesToString(tScaleFactor, this.mPlotWindowLayoutCoordinates.MaximumCoordinateYInMm, this.mPlotWindowLayoutCoordinates.MaximumCoordinateXInMm) + ", " + this.ConvertCoordinatesToString(tScaleFactor, this.mPlotWindowLayoutCoordinates.MaximumCoordinateYInMm, this.mPlotWindowLayoutCoordinates.MinimumCoordinateXInMm) + ", " + this.ConvertCoordinatesToString(tScaleFactor, this.mPlotWindowLayoutCoordinates.MinimumCoordinateYInMm, this.mPlotWindowLayoutCoordinates.MinimumCoordinateXInMm);
    }

    /// <summary>
    /// Places the grid symbols on the active sheet. Each symbol is first sized using a temporary
    /// test instance. Then the nodes of a world grid with spacing mWindowScale × 100 mm are visited
    /// row by row, and a symbol is drawn wherever it fits wholly into the clipping area. Nothing is
    /// drawn when that area is empty, and a null view throws ArgumentException.
    /// </summary>
    [Vb6Reference("DrawSymbols")]
    public void GenerateCoordinateSystem(Intergraph.GeoMedia.GMLayout.Application activeGeoMediaLayoutView)
    {
      if ((activeGeoMediaLayoutView == null))
      {
        throw new ArgumentException("activeGeoMediaLayoutView not ready");
      }
      // Calculate the size of symbols.
      double tGridSymbol1ScalingFactor;
      double tGridSymbol1DimensionInM;
      // Both symbols are measured before any drawing. An empty name yields factor 1 and dimension
      // 0, and DrawSymbol later skips that symbol.
      this.CalculateScalingFactorAndDimensionOfSymbol(this.mGridParameters.GridSymbol1Name, this.mGridParameters.GridSymbol1SizeInM, activeGeoMediaLayoutView, out tGridSymbol1ScalingFactor, out tGridSymbol1DimensionInM);
      double tGridSymbol2ScalingFactor;
      double tGridSymbol2DimensionInM;
      this.CalculateScalingFactorAndDimensionOfSymbol(this.mGridParameters.GridSymbol2Name, this.mGridParameters.GridSymbol2SizeInM, activeGeoMediaLayoutView, out tGridSymbol2ScalingFactor, out tGridSymbol2DimensionInM);
      // Calculate the display area of symbols.
      LayoutWindowClipping tGridSymbolClipping = new LayoutWindowClipping();
      // The area is the plot window minus the inner parts of the shown rulers. False means no area
      // is left.
      if (this.CalculateSymbolDisplayAreaWithinLayoutCoordinateSystem(tGridSymbolClipping))
      {
        // The dimension arrives in sheet units (layout mm × 0.001). Multiplying by 1000 returns to
        // mm and by 0.5 halves it, giving the half-size that IsItemPositionedWithinPlotWindow
        // keeps from each clipping edge; e.g. 0.009 becomes 4.5 mm.
        tGridSymbol1DimensionInM = (tGridSymbol1DimensionInM * 500);
        tGridSymbol2DimensionInM = (tGridSymbol2DimensionInM * 500);
        double tDistanceOfSymbolsInM = (this.mWindowScale * GridDistanceInMm);
        // Calculate the world coordinates of the bottom left and the top right corner of the intersecting area (symbol - plot window)
        Point2D tPlotWindowStartPointCoordinates;
        Point2D tPlotWindowEndPointCoordinates;
        // Gives the axis-aligned world box around the possibly rotated window, so the loops cover
        // every node the window can show. Nodes that fall outside the window are filtered later by
        // the clipping test.
        this.CalculatePlotWindowLimits(out tPlotWindowStartPointCoordinates, out tPlotWindowEndPointCoordinates);
        // We take into account the end and the starting symbols of the grid ruler from both coordinates and rotate these symbols into shape.
        double tStartPositionY = (tPlotWindowStartPointCoordinates.Y / tDistanceOfSymbolsInM);
        double tStartingPointOfSymbolsYvalue = (System.Math.Round(tStartPositionY, 0));
        if ((tStartPositionY < tStartingPointOfSymbolsYvalue))
        {
          tStartingPointOfSymbolsYvalue = (tStartingPointOfSymbolsYvalue - 1);
        }
        double tStartPositionX = (tPlotWindowStartPointCoordinates.X / tDistanceOfSymbolsInM);
        double tStartingPointOfSymbolsNorthValue = (System.Math.Round(tStartPositionX, 0));
        if ((tStartPositionX < tStartingPointOfSymbolsNorthValue))
        {
          tStartingPointOfSymbolsNorthValue = (tStartingPointOfSymbolsNorthValue - 1);
        }
        // Snapping the start to multiples of the spacing puts the nodes on round world
        // coordinates, wherever the window lies.
        tPlotWindowStartPointCoordinates = new Point2D((tStartingPointOfSymbolsYvalue * tDistanceOfSymbolsInM), (tStartingPointOfSymbolsNorthValue * tDistanceOfSymbolsInM));
        // We start to generate symbols
        tStartingPointOfSymbolsYvalue = (tPlotWindowStartPointCoordinates.Y);
        // Flipping this flag per row and tSymbol1Generate per column gives a checkerboard:
        // neighbouring nodes in either direction get different symbols, and the node at the
        // snapped start gets symbol 1.
        bool tAlternatingSymbolPattern = true;
        // The end tests are strict, so a node lying exactly on the box maximum is not visited.
        while ((tStartingPointOfSymbolsYvalue < tPlotWindowEndPointCoordinates.Y))
        {
          tStartingPointOfSymbolsNorthValue = (tPlotWindowStartPointCoordinates.X);
          bool tSymbol1Generate = tAlternatingSymbolPattern;
          while ((tStartingPointOfSymbolsNorthValue < tPlotWindowEndPointCoordinates.X))
          {
            Point2D tGridSymbolPointCoordinates;
            // The node's world position goes through IsItemPositionedWithinPlotWindow, which also
            // returns the layout position used for drawing. A symbol that would cross a clipping
            // edge is skipped, not cut.
            if (tSymbol1Generate)
            {
              // Symbol 1
              if (this.IsItemPositionedWithinPlotWindow(new Point2D(tStartingPointOfSymbolsYvalue, tStartingPointOfSymbolsNorthValue), tGridSymbol1DimensionInM, tGridSymbolClipping, out tGridSymbolPointCoordinates))
              {
                this.DrawSymbol(tGridSymbolPointCoordinates, this.mGridParameters.GridSymbol1Name, tGridSymbol1ScalingFactor, activeGeoMediaLayoutView);
              }
            }
            else
            {
              // Symbol 2
              if (this.IsItemPositionedWithinPlotWindow(new Point2D(tStartingPointOfSymbolsYvalue, tStartingPointOfSymbolsNorthValue), tGridSymbol2DimensionInM, tGridSymbolClipping, out tGridSymbolPointCoordinates))
              {
                this.DrawSymbol(tGridSymbolPointCoordinates, this.mGridParameters.GridSymbol2Name, tGridSymbol2ScalingFactor, activeGeoMediaLayoutView);
              }
            }
            // Get ready for the next iteration.
            tStartingPointOfSymbolsNorthValue = (tStartingPointOfSymbolsNorthValue + tDistanceOfSymbolsInM);
            tSymbol1Generate = !(tSymbol1Generate);
          }
          // The next row restarts at the snapped X start and begins with the other symbol.
          tStartingPointOfSymbolsYvalue = (tStartingPointOfSymbolsYvalue + tDistanceOfSymbolsInM);
          tAlternatingSymbolPattern = !(tAlternatingSymbolPattern);
        }
      }
    }

    /// <summary>
    /// Draws one ruler strip: tick lines at world coordinates that are multiples of mWindowScale ×
    /// 100 mm, each clipped to the strip and captioned with its coordinate. Text angle, offset and
    /// justification are fixed once per call in gridRulerDrawParameters. It returns without drawing
    /// when the strip is empty or the ruler width is not positive, and throws ArgumentException for
    /// a null view. Call it once for each ruler position to be drawn.
    /// </summary>
    [Vb6Reference("DrawLabels")]
    public void DrawGridRulers(GridRulerPosition rulerPosition, Intergraph.GeoMedia.GMLayout.Application activeGeoMediaLayoutView)
    {
      if ((activeGeoMediaLayoutView == null))
      {
        throw new ArgumentException("GeoMediaActiveLayoutSheet not ready");
      }
      // The caption mark spacing is the sheet spacing times the scale, the same as the symbol spacing.
      double tDistanceOfGridRulerCaptionMarksInM = (this.mWindowScale * GridDistanceInMm);
      GridRulerDrawParameters gridRulerDrawParameters;
      gridRulerDrawParameters = new GridRulerDrawParameters();
      LayoutWindowClipping tGridRulerClipping = new LayoutWindowClipping();
      // When the ruler strip is invalid, the ruler is not drawn.
      if (this.CalculateRulerExpansionInLayoutCoordinateSystem(rulerPosition, tGridRulerClipping))
      {
        // The caption angle depends on the window rotation and on whether the ruler is a side
        // ruler (Left or Right) or a top or bottom one.
        gridRulerDrawParameters.TextRotationAngle = this.CalculateCaptionOrientation(rulerPosition);
        // SinusInMm first holds the angle in radians. The next line reads it before the line after
        // overwrites it with the sine offset, so these three lines must stay in this order.
        // Afterwards CosinusInMm and SinusInMm are one font height in mm (FontSizeInM × 1000)
        // times cos and sin; e.g. 0.002 m at 0° gives 2 and 0.
        gridRulerDrawParameters.SinusInMm = (Vb6Math.PI * gridRulerDrawParameters.TextRotationAngle / 180.0);
        gridRulerDrawParameters.CosinusInMm = (this.mGridParameters.FontSizeInM * Math.Cos((gridRulerDrawParameters.SinusInMm)) * 1000);
        gridRulerDrawParameters.SinusInMm = (this.mGridParameters.FontSizeInM * Math.Sin((gridRulerDrawParameters.SinusInMm)) * 1000);
        // True for side rulers; DrawGridRuler picks its caption placement branch from this flag.
        gridRulerDrawParameters.VerticalAlignment = ((rulerPosition == GridRulerPosition.Left) || (rulerPosition == GridRulerPosition.Right));
        gridRulerDrawParameters.GridRulerHorizontalAlignment = GridRulerHorizontalAlignment.Centered;
        // For Inside, Left and Bottom rulers get Right justification, while Right and Top rulers
        // get Left. Outside is the reverse. Any other alignment value keeps Centered.
        if ((this.mGridParameters.TextAlignment == GridRulerAlignment.Inside))
        {
          if (((rulerPosition == GridRulerPosition.Left) || (rulerPosition == GridRulerPosition.Bottom)))
          {
            gridRulerDrawParameters.GridRulerHorizontalAlignment = GridRulerHorizontalAlignment.Right;
          }
          else
          {
            gridRulerDrawParameters.GridRulerHorizontalAlignment = GridRulerHorizontalAlignment.Left;
          }
        }
        else
        {
          if ((this.mGridParameters.TextAlignment == GridRulerAlignment.Outside))
          {
            if (((rulerPosition == GridRulerPosition.Left) || (rulerPosition == GridRulerPosition.Bottom)))
            {
              gridRulerDrawParameters.GridRulerHorizontalAlignment = GridRulerHorizontalAlignment.Left;
            }
            else
            {
              gridRulerDrawParameters.GridRulerHorizontalAlignment = GridRulerHorizontalAlignment.Right;
            }
          }
        }
      }
      else
      {
        // An unusable strip means this ruler is not drawn at all.
        return;
      }
      Point2D tWorldCoordinatesOfRulerStartPoint;
      Point2D tWorldCoordinatesOfRulerEndPoint;
      // Gives the world box of the strip; its extent along the ruler bounds the range of tick
      // values.
      this.CalculateRulerExpansionInWorldCoordinateSystem(out tWorldCoordinatesOfRulerStartPoint, out tWorldCoordinatesOfRulerEndPoint, tGridRulerClipping);
      //Check rotation angle of plot window
      bool tVerticalRulerTest = (this.mWindowRotationAngleInDegrees < 45.0 || this.mWindowRotationAngleInDegrees >= 135.0) && (this.mWindowRotationAngleInDegrees < 225.0 || this.mWindowRotationAngleInDegrees >= 315.0);
      // Half the ruler width in world units, e.g. 10 mm at scale 1 gives 5.
      double tHalfOfRulerWidthInM = (0.5 * (this.mGridParameters.GridRulerWidthInMm * this.mWindowScale));
      double tCaptionCoordinateValue;
      double tRulerMaximumLimit;
      // True for a side ruler when tVerticalRulerTest holds, and for a top or bottom ruler when it
      // does not. In that case the ticks mark world X (north) values and run along world Y, so the
      // box is widened in Y; otherwise they mark world Y values and the box is widened in X. E.g.
      // at angle 0 the Left ruler counts X values and the Bottom ruler counts Y values.
      if ((tVerticalRulerTest && ((rulerPosition == GridRulerPosition.Left) || (rulerPosition == GridRulerPosition.Right))) || !(tVerticalRulerTest || rulerPosition == GridRulerPosition.Left || rulerPosition == GridRulerPosition.Right))
      {
        // We have to expand the ruler beyond the plot window at both sides to draw grid ruler marks onto the boundary of the plot window.
        double tStartPosition = (tWorldCoordinatesOfRulerStartPoint.X / tDistanceOfGridRulerCaptionMarksInM);
        // Floors via rounding, as in GenerateCoordinateSystem, then converts back to a world
        // value. A start of 2033 with spacing 100 gives 20.33, then 20, then 2000, so the first
        // tick may lie before the strip; the clipping and full-width checks then drop it.
        tCaptionCoordinateValue = (System.Math.Round(tStartPosition, 0));
        if ((tStartPosition < tCaptionCoordinateValue))
        {
          tCaptionCoordinateValue = (tCaptionCoordinateValue - 1);
        }
        tCaptionCoordinateValue = (tCaptionCoordinateValue * tDistanceOfGridRulerCaptionMarksInM);
        tRulerMaximumLimit = tWorldCoordinatesOfRulerEndPoint.X;
        // Widening by half the ruler width on each side makes every tick line longer than the
        // strip is wide, so after clipping it can reach both long edges of the strip.
        tWorldCoordinatesOfRulerStartPoint = new Point2D(((tWorldCoordinatesOfRulerStartPoint.Y) - tHalfOfRulerWidthInM), tWorldCoordinatesOfRulerStartPoint.X);
        tWorldCoordinatesOfRulerEndPoint = new Point2D(((tWorldCoordinatesOfRulerEndPoint.Y) + tHalfOfRulerWidthInM), tWorldCoordinatesOfRulerEndPoint.X);
      }
      else
      {
        // The same snapping, along world Y.
        double tStartPosition = (tWorldCoordinatesOfRulerStartPoint.Y / tDistanceOfGridRulerCaptionMarksInM);
        tCaptionCoordinateValue = (System.Math.Round(tStartPosition, 0));
        if ((tStartPosition < tCaptionCoordinateValue))
        {
          tCaptionCoordinateValue = (tCaptionCoordinateValue - 1);
        }
        tCaptionCoordinateValue = (tCaptionCoordinateValue * tDistanceOfGridRulerCaptionMarksInM);
        tRulerMaximumLimit = tWorldCoordinatesOfRulerEndPoint.Y;
        tWorldCoordinatesOfRulerStartPoint = new Point2D((tWorldCoordinatesOfRulerStartPoint.Y), ((tWorldCoordinatesOfRulerStartPoint.X) - tHalfOfRulerWidthInM));
        tWorldCoordinatesOfRulerEndPoint = new Point2D((tWorldCoordinatesOfRulerEndPoint.Y), ((tWorldCoordinatesOfRulerEndPoint.X) + tHalfOfRulerWidthInM));
      }
      // We start to generate vertical grid ruler marks with a visible caption.
      if (((rulerPosition == GridRulerPosition.Left) || (rulerPosition == GridRulerPosition.Right)))
      {
        // We have to add Caption marks on the left and right ruler,
        while ((tCaptionCoordinateValue < tRulerMaximumLimit))
        {
          Point2D tLayoutRulerStartPoint;
          Point2D tLayoutRulerEndPoint;
          if (tVerticalRulerTest)
          {
            tLayoutRulerStartPoint = this.TransformWorldToLayoutCoordinates(new Point2D(tWorldCoordinatesOfRulerStartPoint.Y, tCaptionCoordinateValue));
            tLayoutRulerEndPoint = this.TransformWorldToLayoutCoordinates(new Point2D(tWorldCoordinatesOfRulerEndPoint.Y, tCaptionCoordinateValue));
          }
          else
          {
            tLayoutRulerStartPoint = this.TransformWorldToLayoutCoordinates(new Point2D(tCaptionCoordinateValue, tWorldCoordinatesOfRulerStartPoint.X));
            tLayoutRulerEndPoint = this.TransformWorldToLayoutCoordinates(new Point2D(tCaptionCoordinateValue, tWorldCoordinatesOfRulerEndPoint.X));
          }
          // CalculateLineClipping shortens the tick to the strip and returns false when the tick
          // misses the strip entirely.
          if (this.CalculateLineClipping(ref tLayoutRulerStartPoint, ref tLayoutRulerEndPoint, tGridRulerClipping))
          {
            // Ordering the ends by layout Y makes start the left end. DrawGridRuler relies on this
            // for Left and Right justification.
            if ((tLayoutRulerStartPoint.Y > tLayoutRulerEndPoint.Y))
            {
              Point2D tPointStore = tLayoutRulerEndPoint;
              tLayoutRulerEndPoint = tLayoutRulerStartPoint;
              tLayoutRulerStartPoint = tPointStore;
            }
            // After clipping, the ends lie on the strip edges. Only a tick reaching both long
            // edges, i.e. spanning the full ruler width, is drawn; ticks near the strip ends that
            // a short edge cuts are skipped.
            if ((tLayoutRulerStartPoint.Y <= tGridRulerClipping.MinimumCoordinateYInMm) && (tLayoutRulerEndPoint.Y >= tGridRulerClipping.MaximumCoordinateYInMm))
            {
              this.DrawGridRuler(tLayoutRulerStartPoint, tLayoutRulerEndPoint, tCaptionCoordinateValue, gridRulerDrawParameters, activeGeoMediaLayoutView);
            }
          }
          // Advancing by the spacing keeps every tick value a multiple of it.
          tCaptionCoordinateValue = (tCaptionCoordinateValue + tDistanceOfGridRulerCaptionMarksInM);
        }
      }
      else
      {
        // We have to add Caption marks on the top and bottom ruler
        while ((tCaptionCoordinateValue < tRulerMaximumLimit))
        {
          Point2D tLayoutRulerStartPoint;
          Point2D tLayoutRulerEndPoint;
          if (tVerticalRulerTest)
          {
            tLayoutRulerStartPoint = this.TransformWorldToLayoutCoordinates(new Point2D(tCaptionCoordinateValue, tWorldCoordinatesOfRulerStartPoint.X));
            tLayoutRulerEndPoint = this.TransformWorldToLayoutCoordinates(new Point2D(tCaptionCoordinateValue, tWorldCoordinatesOfRulerEndPoint.X));
          }
          else
          {
            tLayoutRulerStartPoint = this.TransformWorldToLayoutCoordinates(new Point2D(tWorldCoordinatesOfRulerStartPoint.Y, tCaptionCoordinateValue));
            tLayoutRulerEndPoint = this.TransformWorldToLayoutCoordinates(new Point2D(tWorldCoordinatesOfRulerEndPoint.Y, tCaptionCoordinateValue));
          }
          if (this.CalculateLineClipping(ref tLayoutRulerStartPoint, ref tLayoutRulerEndPoint, tGridRulerClipping))
          {
            if ((tLayoutRulerStartPoint.X > tLayoutRulerEndPoint.X))
            {
              Point2D tPointStore = tLayoutRulerEndPoint;
              tLayoutRulerEndPoint = tLayoutRulerStartPoint;
              tLayoutRulerStartPoint = tPointStore;
            }
            if ((tLayoutRulerStartPoint.X <= tGridRulerClipping.MinimumCoordinateXInMm) && (tLayoutRulerEndPoint.X >= tGridRulerClipping.MaximumCoordinateXInMm))
            {
              this.DrawGridRuler(tLayoutRulerStartPoint, tLayoutRulerEndPoint, tCaptionCoordinateValue, gridRulerDrawParameters, activeGeoMediaLayoutView);
            }
          }
          tCaptionCoordinateValue = (tCaptionCoordinateValue + tDistanceOfGridRulerCaptionMarksInM);
        }
      }
    }

    /// <summary>
    /// Maps one layout corner to world, scales it and formats it as "Y,X" with the invariant
    /// culture, so the decimal separator is a point; "G15" keeps up to 15 significant digits.
    /// </summary>
    private string ConvertCoordinatesToString(double scaleFactor, double y, double x, string decimalDigitsFormat = "{0:G15}")
    {
      Point2D tWorldCoordinates = this.TransformLayoutToWorldCoordinates(new Point2D(y, x));
      return (System.String.Format(CultureInfo.InvariantCulture, decimalDigitsFormat, (scaleFactor * tWorldCoordinates.Y)) + ("," + System.String.Format(CultureInfo.InvariantCulture, decimalDigitsFormat, (scaleFactor * tWorldCoordinates.X))));
    }

    /// <summary>
    /// Widens [lower, higher] to include the value. One call moves at most one limit, which
    /// suffices because both limits start at the same earlier point, so lower never exceeds higher.
    /// </summary>
    private void CheckAndUpdateIntervalLimits(double valueToCheck, ref double lowerIntervalLimit, ref double higherIntervalLimit)
    {
      if ((valueToCheck < lowerIntervalLimit))
      {
        lowerIntervalLimit = valueToCheck;
      }
      else
      {
        if ((valueToCheck > higherIntervalLimit))
        {
          higherIntervalLimit = valueToCheck;
        }
      }
    }

    /// <summary>
    /// Transforms all four window corners to world and keeps the minimum and maximum of each axis.
    /// Under rotation this box is larger than the window; a square turned by 45° gives a box about
    /// 1.41 times its side in each direction.
    /// </summary>
    private void CalculatePlotWindowLimits(out Point2D startCoordinates, out Point2D endCoordinates)
    {
      Point2D tCalculationPoint = this.TransformLayoutToWorldCoordinates(new Point2D(this.mPlotWindowLayoutCoordinates.MinimumCoordinateYInMm, this.mPlotWindowLayoutCoordinates.MinimumCoordinateXInMm));
      double tMinimumYvalue = tCalculationPoint.Y;
      double tMinimumXvalue = tCalculationPoint.X;
      double tMaximumYvalue = tCalculationPoint.Y;
      double tMaximumXvalue = tCalculationPoint.X;
      tCalculationPoint = this.TransformLayoutToWorldCoordinates(new Point2D(this.mPlotWindowLayoutCoordinates.MinimumCoordinateYInMm, this.mPlotWindowLayoutCoordinates.MaximumCoordinateXInMm));
      CheckAndUpdateIntervalLimits(tCalculationPoint.Y, ref tMinimumYvalue, ref tMaximumYvalue);
      CheckAndUpdateIntervalLimits(tCalculationPoint.X, ref tMinimumXvalue, ref tMaximumXvalue);
      tCalculationPoint = this.TransformLayoutToWorldCoordinates(new Point2D(this.mPlotWindowLayoutCoordinates.MaximumCoordinateYInMm, this.mPlotWindowLayoutCoordinates.MaximumCoordinateXInMm));
      CheckAndUpdateIntervalLimits(tCalculationPoint.Y, ref tMinimumYvalue, ref tMaximumYvalue);
      CheckAndUpdateIntervalLimits(tCalculationPoint.X, ref tMinimumXvalue, ref tMaximumXvalue);

      tCalculationPoint = this.TransformLayoutToWorldCoordinates(new Point2D(this.mPlotWindowLayoutCoordinates.MaximumCoordinateYInMm, this.mPlotWindowLayoutCoordinates.MinimumCoordinateXInMm));
      CheckAndUpdateIntervalLimits(tCalculationPoint.Y, ref tMinimumYvalue, ref tMaximumYvalue);
      CheckAndUpdateIntervalLimits(tCalculationPoint.X, ref tMinimumXvalue, ref tMaximumXvalue);
      startCoordinates = new Point2D(tMinimumYvalue, tMinimumXvalue);
      endCoordinates = new Point2D(tMaximumYvalue, tMaximumXvalue);
    }

    /// <summary>
    /// Returns whether a square of half-size symbolRadius around the node lies fully inside
    /// symbolClipping; touching an edge counts as inside. layoutCoordinates is set in either case.
    /// </summary>
    private bool IsItemPositionedWithinPlotWindow(Point2D worldCoordinates, double symbolRadius, LayoutWindowClipping symbolClipping, out Point2D layoutCoordinates)
    {
      layoutCoordinates = this.TransformWorldToLayoutCoordinates(worldCoordinates);
      if (((layoutCoordinates.Y - symbolRadius) < symbolClipping.MinimumCoordinateYInMm) || ((layoutCoordinates.Y + symbolRadius) > symbolClipping.MaximumCoordinateYInMm) || ((layoutCoordinates.X - symbolRadius) < symbolClipping.MinimumCoordinateXInMm) || ((layoutCoordinates.X + symbolRadius) > symbolClipping.MaximumCoordinateXInMm))
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Measures a symbol by placing a temporary copy at the window centre, reading its Range and
    /// deleting it again. The factor is symbolSizeInM divided by the extent of the X values. The
    /// dimension is the scaled mean of both extents, or the single positive extent, or 0. E.g.
    /// extents 0.004 (Y values) and 0.002 (X values) with size 0.006 give factor 3 and dimension 3
    /// × 0.003 = 0.009. A null or empty path, or Add returning null, leaves factor 1 and dimension
    /// 0.
    /// </summary>
    private void CalculateScalingFactorAndDimensionOfSymbol(string pathToSymbolFile, double symbolSizeInM, Intergraph.GeoMedia.GMLayout.Application activeGeoMediaLayoutView, out double symbolScalingFactor, out double symbolDimensionInM)
    {
      double tSymbolMinimumYvalue = 0;
      double tSymbolMinimumXvalue = 0;
      double tSymbolMaximumYvalue = 0;
      double tSymbolMaximumXvalue = 0;
      symbolScalingFactor = 1;
      symbolDimensionInM = 0;
      if (!System.String.IsNullOrEmpty(pathToSymbolFile))
      {
        Point2D tLayoutPlotWindowCenter = new Point2D((0.5 * (this.mPlotWindowLayoutCoordinates.MinimumCoordinateYInMm + this.mPlotWindowLayoutCoordinates.MaximumCoordinateYInMm)), (0.5 * (this.mPlotWindowLayoutCoordinates.MinimumCoordinateXInMm + this.mPlotWindowLayoutCoordinates.MaximumCoordinateXInMm)));
        // Positions are given to the sheet as layout mm × 0.001, so the Range it reports is in the
        // same sheet units.
        Intergraph.GeoMedia.GMLayout.Symbol2d tTestSymbol = activeGeoMediaLayoutView.ActiveSheet.Symbols.Add(0, pathToSymbolFile, (tLayoutPlotWindowCenter.Y * 0.001), (tLayoutPlotWindowCenter.X * 0.001), System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);
        if ((tTestSymbol != null))
        {
          tTestSymbol.Range(ref tSymbolMinimumYvalue, ref tSymbolMinimumXvalue, ref tSymbolMaximumYvalue, ref tSymbolMaximumXvalue);
          double tSymbolSizeX = System.Math.Abs((tSymbolMaximumYvalue - tSymbolMinimumYvalue));
          double tSymbolSizeY = System.Math.Abs((tSymbolMaximumXvalue - tSymbolMinimumXvalue));
          // A size of zero or less, or a symbol with no X extent, keeps the symbol's own size at
          // factor 1.
          if ((symbolSizeInM > 0) && (tSymbolSizeY > 0))
          {
            symbolScalingFactor = symbolSizeInM / tSymbolSizeY;
          }
          if ((tSymbolSizeX > 0))
          {
            if ((tSymbolSizeY > 0))
            {
              symbolDimensionInM = symbolScalingFactor * (0.5 * (tSymbolSizeX + tSymbolSizeY));
            }
            else
            {
              symbolDimensionInM = symbolScalingFactor * tSymbolSizeX;
            }
          }
          else
          {
            if ((tSymbolSizeY > 0))
            {
              symbolDimensionInM = symbolScalingFactor * tSymbolSizeY;
            }
          }
          // Removes the test copy, so only the drawn grid symbols remain on the sheet.
          tTestSymbol.Delete();
        }
      }
    }

    /// <summary>
    /// Shrinks a copy of the plot window so symbols stay clear of each shown ruler. Left and bottom
    /// distances count from the window's minimum edge, right and top ones from its maximum edge, as
    /// in CalculateHorizontalPositionsOfRulers. An edge moves only when the ruler's inner side lies
    /// inside the window. E.g. with width 10 mm, left distance 5 moves the left edge in by 10,
    /// right distance −5 moves the right edge in by 10, and left distance −20 changes nothing.
    /// Returns false when no area remains.
    /// </summary>
    private bool CalculateSymbolDisplayAreaWithinLayoutCoordinateSystem(LayoutWindowClipping symbolClipping)
    {
      double tGridRulerExpansionFromCenter = (0.5 * this.mGridParameters.GridRulerWidthInMm);
      symbolClipping.MinimumCoordinateYInMm = this.mPlotWindowLayoutCoordinates.MinimumCoordinateYInMm;
      symbolClipping.MinimumCoordinateXInMm = this.mPlotWindowLayoutCoordinates.MinimumCoordinateXInMm;
      symbolClipping.MaximumCoordinateYInMm = this.mPlotWindowLayoutCoordinates.MaximumCoordinateYInMm;
      symbolClipping.MaximumCoordinateXInMm = this.mPlotWindowLayoutCoordinates.MaximumCoordinateXInMm;
      if (((this.mGridParameters.GridRulersToDisplay & (int)GridRulerPosition.Left) != 0))
      {
        double tDistanceBetweenSymbolAndBorderInMm = (this.mGridParameters.DistanceToLeftGridRulerInMm + tGridRulerExpansionFromCenter);
        if ((tDistanceBetweenSymbolAndBorderInMm > 0))
        {
          symbolClipping.MinimumCoordinateYInMm = (symbolClipping.MinimumCoordinateYInMm + tDistanceBetweenSymbolAndBorderInMm);
        }
      }
      if (((this.mGridParameters.GridRulersToDisplay & (int)GridRulerPosition.Right) != 0))
      {
        double tDistanceBetweenSymbolAndBorderInMm = (this.mGridParameters.DistanceToRightGridRulerInMm - tGridRulerExpansionFromCenter);
        if ((tDistanceBetweenSymbolAndBorderInMm < 0))
        {
          symbolClipping.MaximumCoordinateYInMm = (symbolClipping.MaximumCoordinateYInMm + tDistanceBetweenSymbolAndBorderInMm);
        }
      }
      if (((this.mGridParameters.GridRulersToDisplay & (int)GridRulerPosition.Bottom) != 0))
      {
        double tDistanceBetweenSymbolAndBorderInMm = (this.mGridParameters.DistanceToBottomGridRulerInMm + tGridRulerExpansionFromCenter);
        if ((tDistanceBetweenSymbolAndBorderInMm > 0))
        {
          symbolClipping.MinimumCoordinateXInMm = (symbolClipping.MinimumCoordinateXInMm + tDistanceBetweenSymbolAndBorderInMm);
        }
      }
      if (((this.mGridParameters.GridRulersToDisplay & (int)GridRulerPosition.Top) != 0))
      {
        double tDistanceBetweenSymbolAndBorderInMm = (this.mGridParameters.DistanceToTopGridRulerInMm - tGridRulerExpansionFromCenter);
        if ((tDistanceBetweenSymbolAndBorderInMm < 0))
        {
          symbolClipping.MaximumCoordinateXInMm = (symbolClipping.MaximumCoordinateXInMm + tDistanceBetweenSymbolAndBorderInMm);
        }
      }
      if (((symbolClipping.MinimumCoordinateYInMm < symbolClipping.MaximumCoordinateYInMm) && (symbolClipping.MinimumCoordinateXInMm < symbolClipping.MaximumCoordinateXInMm)))
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Inserts the symbol at the layout position converted to sheet units, sets the scale only when
    /// it differs from 1, and rotates the symbol so it turns with the map. An empty path or a null
    /// result from Add draws nothing.
    /// </summary>
    private void DrawSymbol(Point2D layoutCoordinatesInMm, string pathToSymbolFile, double symbolScalingFactor, Intergraph.GeoMedia.GMLayout.Application activeGeoMediaLayoutView)
    {
      if (!System.String.IsNullOrEmpty(pathToSymbolFile))
      {
        Intergraph.GeoMedia.GMLayout.Symbol2d tSymbol = activeGeoMediaLayoutView.ActiveSheet.Symbols.Add(0, pathToSymbolFile, (layoutCoordinatesInMm.Y * 0.001), (layoutCoordinatesInMm.X * 0.001), System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);
        if ((tSymbol != null))
        {
          if ((symbolScalingFactor != 1))
          {
            tSymbol.ScaleFactor = symbolScalingFactor;
          }
          // The rotation is in radians about the insertion point, so the symbol keeps its node
          // position.
          tSymbol.Rotate((Vb6Math.PI * this.mWindowRotationAngleInDegrees / 180.0), (layoutCoordinatesInMm.Y * 0.001), (layoutCoordinatesInMm.X * 0.001));
          tSymbol = null;
        }
      }
    }

    /// <summary>
    /// Gives the strip's limits across the ruler. The centre is the window edge plus the ruler's
    /// distance (left and bottom from the minimum edge, right and top from the maximum edge),
    /// widened by half the ruler width each way. E.g. minimum Y 20, left distance 5 and width 10
    /// give 20 to 30. Returns false and leaves the refs unchanged for a width of zero or less, or
    /// for an unknown position.
    /// </summary>
    private bool CalculateHorizontalPositionsOfRulers(GridRulerPosition rulerPosition, ref double minimum, ref double maximum)
    {
      if ((this.mGridParameters.GridRulerWidthInMm <= 0))
      {
        return false;
      }
      double tRulerPositionYvalue;
      switch (rulerPosition)
      {
        case GridRulerPosition.Left:
          tRulerPositionYvalue = (this.mPlotWindowLayoutCoordinates.MinimumCoordinateYInMm + this.mGridParameters.DistanceToLeftGridRulerInMm);
          break;
        case GridRulerPosition.Bottom:
          tRulerPositionYvalue = (this.mPlotWindowLayoutCoordinates.MinimumCoordinateXInMm + this.mGridParameters.DistanceToBottomGridRulerInMm);
          break;
        case GridRulerPosition.Right:
          tRulerPositionYvalue = (this.mPlotWindowLayoutCoordinates.MaximumCoordinateYInMm + this.mGridParameters.DistanceToRightGridRulerInMm);
          break;
        case GridRulerPosition.Top:
          tRulerPositionYvalue = (this.mPlotWindowLayoutCoordinates.MaximumCoordinateXInMm + this.mGridParameters.DistanceToTopGridRulerInMm);
          break;
        default:
          return false;
      }
      double tHalfWidthOfGridRulerInMm = (0.5 * this.mGridParameters.GridRulerWidthInMm);
      minimum = (tRulerPositionYvalue - tHalfWidthOfGridRulerInMm);
      maximum = (tRulerPositionYvalue + tHalfWidthOfGridRulerInMm);
      return true;
    }

    /// <summary>
    /// Fills rulerClipping with the ruler strip in layout mm. Side rulers run from the window's
    /// minimum X up to its maximum X minus 1500 × FontSizeInM, i.e. 1.5 font heights in mm. Top and
    /// bottom rulers lose 1.5 font heights at both Y ends; e.g. a 0.002 m font trims 3 mm.
    /// CalculateHorizontalPositionsOfRulers then sets the limits across the ruler. Returns false
    /// when the trimmed length is not positive or the cross limits fail.
    /// </summary>
    private bool CalculateRulerExpansionInLayoutCoordinateSystem(GridRulerPosition rulerPosition, LayoutWindowClipping rulerClipping)
    {
      switch (rulerPosition)
      {
        case GridRulerPosition.Left:
          rulerClipping.MinimumCoordinateXInMm = this.mPlotWindowLayoutCoordinates.MinimumCoordinateXInMm;
          rulerClipping.MaximumCoordinateXInMm = this.mPlotWindowLayoutCoordinates.MaximumCoordinateXInMm - 1500 * this.mGridParameters.FontSizeInM;
          if ((rulerClipping.MaximumCoordinateXInMm > rulerClipping.MinimumCoordinateXInMm))
          {
            // The current values are only passed by ref as defaults; the helper overwrites them
            // when it succeeds.
            double tLowLimit = rulerClipping.MinimumCoordinateYInMm;
            double tHighLimit = rulerClipping.MaximumCoordinateYInMm;
            bool tReturnValue = this.CalculateHorizontalPositionsOfRulers(rulerPosition, ref tLowLimit, ref tHighLimit);
            rulerClipping.MinimumCoordinateYInMm = tLowLimit;
            rulerClipping.MaximumCoordinateYInMm = tHighLimit;
            return tReturnValue;
          }
          return false;
        case GridRulerPosition.Bottom:
          rulerClipping.MinimumCoordinateYInMm = this.mPlotWindowLayoutCoordinates.MinimumCoordinateYInMm + 1500 * this.mGridParameters.FontSizeInM;
          rulerClipping.MaximumCoordinateYInMm = this.mPlotWindowLayoutCoordinates.MaximumCoordinateYInMm - 1500 * this.mGridParameters.FontSizeInM;
          if ((rulerClipping.MaximumCoordinateYInMm > rulerClipping.MinimumCoordinateYInMm))
          {
            double tLowLimit = rulerClipping.MinimumCoordinateXInMm;
            double tHighLimit = rulerClipping.MaximumCoordinateXInMm;
            bool tReturnValue = this.CalculateHorizontalPositionsOfRulers(rulerPosition, ref tLowLimit, ref tHighLimit);
            rulerClipping.MinimumCoordinateXInMm = tLowLimit;
            rulerClipping.MaximumCoordinateXInMm = tHighLimit;
            return tReturnValue;
          }
          return false;
        case GridRulerPosition.Right:
          rulerClipping.MinimumCoordinateXInMm = this.mPlotWindowLayoutCoordinates.MinimumCoordinateXInMm;
          rulerClipping.MaximumCoordinateXInMm = this.mPlotWindowLayoutCoordinates.MaximumCoordinateXInMm - 1500 * this.mGridParameters.FontSizeInM;
          if ((rulerClipping.MaximumCoordinateXInMm > rulerClipping.MinimumCoordinateXInMm))
          {
            double tLowLimit = rulerClipping.MinimumCoordinateYInMm;
            double tHighLimit = rulerClipping.MaximumCoordinateYInMm;
            bool tReturnValue = this.CalculateHorizontalPositionsOfRulers(rulerPosition, ref tLowLimit, ref tHighLimit);
            rulerClipping.MinimumCoordinateYInMm = tLowLimit;
            rulerClipping.MaximumCoordinateYInMm = tHighLimit;
            return tReturnValue;
          }
          return false;
        case GridRulerPosition.Top:
          rulerClipping.MinimumCoordinateYInMm = this.mPlotWindowLayoutCoordinates.MinimumCoordinateYInMm + 1500 * this.mGridParameters.FontSizeInM;
          rulerClipping.MaximumCoordinateYInMm = this.mPlotWindowLayoutCoordinates.MaximumCoordinateYInMm - 1500 * this.mGridParameters.FontSizeInM;
          if ((rulerClipping.MaximumCoordinateYInMm > rulerClipping.MinimumCoordinateYInMm))
          {
            double tLowLimit = rulerClipping.MinimumCoordinateXInMm;
            double tHighLimit = rulerClipping.MaximumCoordinateXInMm;
            bool tReturnValue = this.CalculateHorizontalPositionsOfRulers(rulerPosition, ref tLowLimit, ref tHighLimit);
            rulerClipping.MinimumCoordinateXInMm = tLowLimit;
            rulerClipping.MaximumCoordinateXInMm = tHighLimit;
            return tReturnValue;
          }
          return false;
        default:
          return false;
      }
    }

    /// <summary>
    /// Builds the same four-corner world bounding box as CalculatePlotWindowLimits, here for the
    /// ruler strip.
    /// </summary>
    private void CalculateRulerExpansionInWorldCoordinateSystem(out Point2D startCoordinates, out Point2D endCoordinates, LayoutWindowClipping rulerClipping)
    {
      Point2D tCalculationPoint = this.TransformLayoutToWorldCoordinates(new Point2D(rulerClipping.MinimumCoordinateYInMm, rulerClipping.MinimumCoordinateXInMm));
      double tMinimumYvalue = tCalculationPoint.Y;
      double tMinimumXvalue = tCalculationPoint.X;
      double tMaximumYvalue = tCalculationPoint.Y;
      double tMaximumXvalue = tCalculationPoint.X;
      tCalculationPoint = this.TransformLayoutToWorldCoordinates(new Point2D(rulerClipping.MinimumCoordinateYInMm, rulerClipping.MaximumCoordinateXInMm));
      CheckAndUpdateIntervalLimits(tCalculationPoint.Y, ref tMinimumYvalue, ref tMaximumYvalue);
      CheckAndUpdateIntervalLimits(tCalculationPoint.X, ref tMinimumXvalue, ref tMaximumXvalue);
      tCalculationPoint = this.TransformLayoutToWorldCoordinates(new Point2D(rulerClipping.MaximumCoordinateYInMm, rulerClipping.MaximumCoordinateXInMm));
      CheckAndUpdateIntervalLimits(tCalculationPoint.Y, ref tMinimumYvalue, ref tMaximumYvalue);
      CheckAndUpdateIntervalLimits(tCalculationPoint.X, ref tMinimumXvalue, ref tMaximumXvalue);
      tCalculationPoint = this.TransformLayoutToWorldCoordinates(new Point2D(rulerClipping.MaximumCoordinateYInMm, rulerClipping.MinimumCoordinateXInMm));
      CheckAndUpdateIntervalLimits(tCalculationPoint.Y, ref tMinimumYvalue, ref tMaximumYvalue);
      CheckAndUpdateIntervalLimits(tCalculationPoint.X, ref tMinimumXvalue, ref tMaximumXvalue);
      startCoordinates = new Point2D(tMinimumYvalue, tMinimumXvalue);
      endCoordinates = new Point2D(tMaximumYvalue, tMaximumXvalue);
    }

    /// <summary>
    /// Returns the caption angle in degrees. For side rulers the window angle is reduced by
    /// multiples of 90 into [−45, 45), then made non-negative: 100° gives 10°, and 80° gives −10°,
    /// which becomes 350°. For top and bottom rulers the result lies in [45, 90) or [270, 315): 0°
    /// gives 270°, 60° stays 60°, and 100° gives 280°.
    /// </summary>
    private double CalculateCaptionOrientation(GridRulerPosition rulerPosition)
    {
      double tCaptionRotationAngleInDegrees;
      if ((rulerPosition == GridRulerPosition.Left) || (rulerPosition == GridRulerPosition.Right))
      {
        if ((this.mWindowRotationAngleInDegrees < 45))
        {
          tCaptionRotationAngleInDegrees = (this.mWindowRotationAngleInDegrees);
        }
        else
        {
          if ((this.mWindowRotationAngleInDegrees < 135))
          {
            tCaptionRotationAngleInDegrees = (this.mWindowRotationAngleInDegrees - 90);
          }
          else
          {
            if ((this.mWindowRotationAngleInDegrees < 225))
            {
              tCaptionRotationAngleInDegrees = (this.mWindowRotationAngleInDegrees - 180);
            }
            else
            {
              if ((this.mWindowRotationAngleInDegrees < 315))
              {
                tCaptionRotationAngleInDegrees = (this.mWindowRotationAngleInDegrees - 270);
              }
              else
              {
                tCaptionRotationAngleInDegrees = (this.mWindowRotationAngleInDegrees);
              }
            }
          }
        }
        if ((tCaptionRotationAngleInDegrees < 0))
        {
          tCaptionRotationAngleInDegrees = (tCaptionRotationAngleInDegrees + 360);
        }
      }
      else
      {
        if ((this.mWindowRotationAngleInDegrees < 45))
        {
          tCaptionRotationAngleInDegrees = (this.mWindowRotationAngleInDegrees + 270);
        }
        else
        {
          if ((this.mWindowRotationAngleInDegrees < 90))
          {
            tCaptionRotationAngleInDegrees = (this.mWindowRotationAngleInDegrees);
          }
          else
          {
            if ((this.mWindowRotationAngleInDegrees < 135))
            {
              tCaptionRotationAngleInDegrees = (this.mWindowRotationAngleInDegrees + 180);
            }
            else
            {
              if ((this.mWindowRotationAngleInDegrees < 180))
              {
                tCaptionRotationAngleInDegrees = (this.mWindowRotationAngleInDegrees - 90);
              }
              else
              {
                if ((this.mWindowRotationAngleInDegrees < 225))
                {
                  tCaptionRotationAngleInDegrees = (this.mWindowRotationAngleInDegrees + 90);
                }
                else
                {
                  if ((this.mWindowRotationAngleInDegrees < 270))
                  {
                    tCaptionRotationAngleInDegrees = (this.mWindowRotationAngleInDegrees - 180);
                  }
                  else
                  {
                    if ((this.mWindowRotationAngleInDegrees < 315))
                    {
                      tCaptionRotationAngleInDegrees = (this.mWindowRotationAngleInDegrees);
                    }
                    else
                    {
                      if ((this.mWindowRotationAngleInDegrees < 360))
                      {
                        tCaptionRotationAngleInDegrees = (this.mWindowRotationAngleInDegrees - 270);
                      }
                      else
                      {
                        tCaptionRotationAngleInDegrees = (this.mWindowRotationAngleInDegrees - 90);
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
      return tCaptionRotationAngleInDegrees;
    }

    /// <summary>
    /// Cohen–Sutherland region code of a point: 1 when left of minimum Y, 2 when right of maximum
    /// Y, 4 when below minimum X, 8 when above maximum X, and 0 inside or on the edge. E.g. a point
    /// left of and below the rectangle gives 5.
    /// </summary>
    private int GetBorderInformationOfPoint(Point2D coordinates, LayoutWindowClipping clipping)
    {
      int tCodeOfBoundaryPosition = 0;
      if ((coordinates.Y < clipping.MinimumCoordinateYInMm))
      {
        tCodeOfBoundaryPosition++;
      }
      else
      {
        if ((coordinates.Y > clipping.MaximumCoordinateYInMm))
        {
          tCodeOfBoundaryPosition = tCodeOfBoundaryPosition + 2;
        }
      }
      if ((coordinates.X < clipping.MinimumCoordinateXInMm))
      {
        tCodeOfBoundaryPosition = tCodeOfBoundaryPosition + 4;
      }
      else
      {
        if ((coordinates.X > clipping.MaximumCoordinateXInMm))
        {
          tCodeOfBoundaryPosition = tCodeOfBoundaryPosition + 8;
        }
      }
      return tCodeOfBoundaryPosition;
    }

    /// <summary>
    /// Cohen–Sutherland line clipping in place. Shared outside bits mean both ends are beyond one
    /// edge, so the line is rejected; code 0 at both ends accepts it. Otherwise an outside end,
    /// checked at start first, moves to its crossing with the first edge its code names (order 1,
    /// 2, 4, 8), which clears that bit, and is re-coded. E.g. rectangle Y 0–10, X 0–5 and line (−5,
    /// 2)–(15, 2): start moves to (0, 2), end to (10, 2), and the result is true.
    /// </summary>
    private bool CalculateLineClipping(ref Point2D startCoordinates, ref Point2D endCoordinates, LayoutWindowClipping clipping)
    {
      int tCheckValue = 0;
      int tStartPointCoordinateCode = this.GetBorderInformationOfPoint(startCoordinates, clipping);
      int tEndPointCoordinateCode = this.GetBorderInformationOfPoint(endCoordinates, clipping);
      while (true)
      {
        if (((tStartPointCoordinateCode & tEndPointCoordinateCode) != 0))
        {
          return false;
        }
        else
        {
          if (((tStartPointCoordinateCode | tEndPointCoordinateCode) == 0))
          {
            return true;
          }
          else
          {
            if ((tStartPointCoordinateCode == 0))
            {
              tCheckValue = tEndPointCoordinateCode;
            }
            else
            {
              tCheckValue = tStartPointCoordinateCode;
            }
            double tNewCoordinateY = 0;
            double tNewCoordinateX = 0;
            if (((1 & tCheckValue) != 0))
            {
              // The denominator cannot be zero here: equal Y values with the chosen end beyond
              // this edge would put both ends beyond it, which the shared-bit test already
              // rejected.
              tNewCoordinateX = (startCoordinates.X + (endCoordinates.X - startCoordinates.X) * (clipping.MinimumCoordinateYInMm - startCoordinates.Y) / (endCoordinates.Y - startCoordinates.Y));
              tNewCoordinateY = clipping.MinimumCoordinateYInMm;
            }
            else
            {
              if (((2 & tCheckValue) != 0))
              {
                tNewCoordinateX = (startCoordinates.X + (endCoordinates.X - startCoordinates.X) * (clipping.MaximumCoordinateYInMm - startCoordinates.Y) / (endCoordinates.Y - startCoordinates.Y));
                tNewCoordinateY = clipping.MaximumCoordinateYInMm;
              }
              else
              {
                if (((4 & tCheckValue) != 0))
                {
                  tNewCoordinateY = (startCoordinates.Y + (endCoordinates.Y - startCoordinates.Y) * (clipping.MinimumCoordinateXInMm - startCoordinates.X) / (endCoordinates.X - startCoordinates.X));
                  tNewCoordinateX = clipping.MinimumCoordinateXInMm;
                }
                else
                {
                  if (((8 & tCheckValue) != 0))
                  {
                    tNewCoordinateY = (startCoordinates.Y + (endCoordinates.Y - startCoordinates.Y) * (clipping.MaximumCoordinateXInMm - startCoordinates.X) / (endCoordinates.X - startCoordinates.X));
                    tNewCoordinateX = clipping.MaximumCoordinateXInMm;
                  }
                }
              }
            }
            if ((tCheckValue == tStartPointCoordinateCode))
            {
              startCoordinates = new Point2D(tNewCoordinateY, tNewCoordinateX);
              tStartPointCoordinateCode = this.GetBorderInformationOfPoint(startCoordinates, clipping);
            }
            else
            {
              endCoordinates = new Point2D(tNewCoordinateY, tNewCoordinateX);
              tEndPointCoordinateCode = this.GetBorderInformationOfPoint(endCoordinates, clipping);
            }
          }
        }
      }
    }

    /// <summary>
    /// Draws one tick as a sheet line in the ruler pen, then a caption text box beside it. The
    /// vector (−SinusInMm, CosinusInMm) points one font height up in the text's rotated frame, and
    /// (CosinusInMm, SinusInMm) one font height along the text. Inputs are layout mm, with start at
    /// the smaller coordinate as DrawGridRulers ordered them.
    /// </summary>
    [Vb6Reference("DrawLbl")]
    private void DrawGridRuler(Point2D startLayoutCoordinatesInMm, Point2D endLayoutCoordinatesInMm, double captionCoordinateValue, GridRulerDrawParameters gridRulerDrawParameters, Intergraph.GeoMedia.GMLayout.Application activeGeoMediaLayoutView)
    {
      // Sheet positions are layout mm × 0.001, as for symbols. Width and colour are set only when
      // the line and its style are returned.
      Intergraph.GeoMedia.GMLayout.Line2d tRulerMarkSegment = activeGeoMediaLayoutView.ActiveSheet.Lines2d.AddBy2Points((startLayoutCoordinatesInMm.Y * 0.001), (startLayoutCoordinatesInMm.X * 0.001), (endLayoutCoordinatesInMm.Y * 0.001), (endLayoutCoordinatesInMm.X * 0.001));
      if ((tRulerMarkSegment != null))
      {
        Intergraph.GeoMedia.GMLayout.LinearStyle tLinearStyleOfSegment = tRulerMarkSegment.LinearStyle;
        if ((tLinearStyleOfSegment != null))
        {
          tLinearStyleOfSegment.Width = this.mGridParameters.GridRulerLineWeight;
          tLinearStyleOfSegment.Color = ((Intergraph.GeoMedia.GMLayout.ColorConstants) (this.mGridParameters.GridRulerLineColor));
        }
        tRulerMarkSegment = null;
      }
      //Attach caption to each ruler mark
      Intergraph.GeoMedia.GMLayout.TextBox tText;
      Intergraph.GeoMedia.GMLayout.TextHorizontalJustificationConstants tHorizontalJustification;
      // Side rulers: Centered puts the caption one font height above the tick middle. Left starts
      // the caption one font height along the text from the start end, and Right ends it one font
      // height before the end end, both also raised one font height. At angle 0 with a 2 mm font,
      // Left anchors at start + (2, 2) mm.
      if (gridRulerDrawParameters.VerticalAlignment)
      {
        if ((gridRulerDrawParameters.GridRulerHorizontalAlignment == GridRulerHorizontalAlignment.Centered))
        {
          double tTextPositionY = 0.5 * (startLayoutCoordinatesInMm.Y + endLayoutCoordinatesInMm.Y) - gridRulerDrawParameters.SinusInMm;
          double tTextPositionX = 0.5 * (startLayoutCoordinatesInMm.X + endLayoutCoordinatesInMm.X) + gridRulerDrawParameters.CosinusInMm;
          tHorizontalJustification = Intergraph.GeoMedia.GMLayout.TextHorizontalJustificationConstants.igHorizontalTextCenter;
          tText = activeGeoMediaLayoutView.ActiveSheet.TextBoxes.Add((tTextPositionY * 0.001), (tTextPositionX * 0.001), System.Type.Missing);
        }
        else
        {
          if ((gridRulerDrawParameters.GridRulerHorizontalAlignment == GridRulerHorizontalAlignment.Left))
          {
            double tTextPositionY = startLayoutCoordinatesInMm.Y - gridRulerDrawParameters.SinusInMm + gridRulerDrawParameters.CosinusInMm;
            double tTextPositionX = startLayoutCoordinatesInMm.X + gridRulerDrawParameters.CosinusInMm + gridRulerDrawParameters.SinusInMm;
            tHorizontalJustification = Intergraph.GeoMedia.GMLayout.TextHorizontalJustificationConstants.igHorizontalTextLeft;
            tText = activeGeoMediaLayoutView.ActiveSheet.TextBoxes.Add((tTextPositionY * 0.001), (tTextPositionX * 0.001), System.Type.Missing);
          }
          else
          {
            double tTextPositionY = endLayoutCoordinatesInMm.Y - gridRulerDrawParameters.SinusInMm - gridRulerDrawParameters.CosinusInMm;
            double tTextPositionX = endLayoutCoordinatesInMm.X + gridRulerDrawParameters.CosinusInMm - gridRulerDrawParameters.SinusInMm;
            tHorizontalJustification = Intergraph.GeoMedia.GMLayout.TextHorizontalJustificationConstants.igHorizontalTextRight;
            tText = activeGeoMediaLayoutView.ActiveSheet.TextBoxes.Add((tTextPositionY * 0.001), (tTextPositionX * 0.001), System.Type.Missing);
          }
        }
      }
      else
      {
        if ((gridRulerDrawParameters.GridRulerHorizontalAlignment == GridRulerHorizontalAlignment.Centered))
        {
          double tTextPositionY = 0.5 * (startLayoutCoordinatesInMm.Y + endLayoutCoordinatesInMm.Y) - gridRulerDrawParameters.SinusInMm;
          double tTextPositionX = 0.5 * (startLayoutCoordinatesInMm.X + endLayoutCoordinatesInMm.X) + gridRulerDrawParameters.CosinusInMm;
          tHorizontalJustification = Intergraph.GeoMedia.GMLayout.TextHorizontalJustificationConstants.igHorizontalTextCenter;
          tText = activeGeoMediaLayoutView.ActiveSheet.TextBoxes.Add((tTextPositionY * 0.001), (tTextPositionX * 0.001), System.Type.Missing);
        }
        else
        {
          if ((gridRulerDrawParameters.GridRulerHorizontalAlignment == GridRulerHorizontalAlignment.Left))
          {
            // For text turned 270–315° the reading direction is reversed. The start end therefore
            // gets right justification and the along-text offset flips sign, so the caption still
            // extends away from the start end.
            if ((gridRulerDrawParameters.TextRotationAngle < 180))
            {
              double tTextPositionY = startLayoutCoordinatesInMm.Y - gridRulerDrawParameters.SinusInMm + gridRulerDrawParameters.CosinusInMm;
              double tTextPositionX = startLayoutCoordinatesInMm.X + gridRulerDrawParameters.CosinusInMm + gridRulerDrawParameters.SinusInMm;
              tHorizontalJustification = Intergraph.GeoMedia.GMLayout.TextHorizontalJustificationConstants.igHorizontalTextLeft;
              tText = activeGeoMediaLayoutView.ActiveSheet.TextBoxes.Add((tTextPositionY * 0.001), (tTextPositionX * 0.001), System.Type.Missing);
            }
            else
            {
              double tTextPositionY = startLayoutCoordinatesInMm.Y - gridRulerDrawParameters.SinusInMm - gridRulerDrawParameters.CosinusInMm;
              double tTextPositionX = startLayoutCoordinatesInMm.X + gridRulerDrawParameters.CosinusInMm - gridRulerDrawParameters.SinusInMm;
              tHorizontalJustification = Intergraph.GeoMedia.GMLayout.TextHorizontalJustificationConstants.igHorizontalTextRight;
              tText = activeGeoMediaLayoutView.ActiveSheet.TextBoxes.Add((tTextPositionY * 0.001), (tTextPositionX * 0.001), System.Type.Missing);
            }
          }
          else
          {
            if ((gridRulerDrawParameters.TextRotationAngle < 180))
            {
              double tTextPositionY = endLayoutCoordinatesInMm.Y - gridRulerDrawParameters.SinusInMm - gridRulerDrawParameters.CosinusInMm;
              double tTextPositionX = endLayoutCoordinatesInMm.X + gridRulerDrawParameters.CosinusInMm - gridRulerDrawParameters.SinusInMm;
              tHorizontalJustification = Intergraph.GeoMedia.GMLayout.TextHorizontalJustificationConstants.igHorizontalTextRight;
              tText = activeGeoMediaLayoutView.ActiveSheet.TextBoxes.Add((tTextPositionY * 0.001), (tTextPositionX * 0.001), System.Type.Missing);
            }
            else
            {
              double tTextPositionY = endLayoutCoordinatesInMm.Y - gridRulerDrawParameters.SinusInMm + gridRulerDrawParameters.CosinusInMm;
              double tTextPositionX = endLayoutCoordinatesInMm.X + gridRulerDrawParameters.CosinusInMm + gridRulerDrawParameters.SinusInMm;
              tHorizontalJustification = Intergraph.GeoMedia.GMLayout.TextHorizontalJustificationConstants.igHorizontalTextLeft;
              tText = activeGeoMediaLayoutView.ActiveSheet.TextBoxes.Add((tTextPositionY * 0.001), (tTextPositionX * 0.001), System.Type.Missing);
            }
          }
        }
      }
      if ((tText != null))
      {
        // Shows three decimals only when they matter. 1234.5 differs from its whole-number
        // rounding by 0.5 and prints with decimals, while 1200.0002 rounds to 1200 at both
        // precisions and prints as 1200. ToString uses the current culture here, unlike the
        // invariant format of MapBoundaryString.
        if ((System.Math.Abs(System.Math.Round(captionCoordinateValue, 3) - System.Math.Round(captionCoordinateValue, 0)) > 0.0005))
        {
          tText.Text = System.Math.Round(captionCoordinateValue, 3).ToString();
        }
        else
        {
          tText.Text = System.Math.Round(captionCoordinateValue, 0).ToString();
        }
        // Converts the angle to radians. The text is centred vertically on its anchor, so the
        // font-height offset is measured to the text's middle line.
        tText.RotationAngle = (Vb6Math.PI * (gridRulerDrawParameters.TextRotationAngle) / 180.0);
        tText.HorizontalJustification = tHorizontalJustification;
        tText.VerticalJustification = Intergraph.GeoMedia.GMLayout.TextVerticalJustificationConstants.igVerticalTextCenter;
        Intergraph.GeoMedia.GMLayout.TextEdit tTextEdit = tText.Edit;
        if ((tTextEdit != null))
        {
          // The whole text is selected before size, font, colour and style are set through the
          // edit object.
          tTextEdit.SetSelect(0, 0, Intergraph.GeoMedia.GMLayout.TextSelectConstants.igTextSelectAll);
          // The text size is the font size in m multiplied by FontSizeCorrectionFactorGm6.
          tTextEdit.TextSize = (this.mGridParameters.FontSizeInM * this.mGridParameters.FontSizeCorrectionFactorGm6);
          // An empty font name leaves the text box's current font unchanged.
          if ((!System.String.IsNullOrEmpty(this.mGridParameters.FontName)))
          {
            tTextEdit.Font = this.mGridParameters.FontName;
          }
          tTextEdit.Color = ((Intergraph.GeoMedia.GMLayout.ColorConstants) (this.mGridParameters.FontColor));
          tTextEdit.Bold = this.mGridParameters.DisplayFontBold;
          tTextEdit.Italic = this.mGridParameters.DisplayFontItalic;
          tTextEdit.UnderLine = this.mGridParameters.DisplayFontUnderlined;
          tTextEdit = null;
        }
        tText = null;
      }
    }
  }
}
