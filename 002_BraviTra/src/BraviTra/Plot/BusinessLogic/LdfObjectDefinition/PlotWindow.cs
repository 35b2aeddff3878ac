using System;
using System.Linq;
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.Common.Enums;

namespace BraviTra.Plot.BusinessLogic.LdfObjectDefinition
{
    /// <summary>
    /// This class represents a plot window within a layout.
    /// </summary>
    internal class PlotWindow : IPlotWindow
    {
        /// <summary>
        /// Base for translated messages. The error numbers passed to ShowErrorMessage are relative
        /// to it.
        /// </summary>
        private const int PlotWindowErrorMessageBaseIndex = 1250;
        /// <summary>
        /// This must equal the highest dialog field number. The read loops, the last field and the
        /// precision lookup all depend on it.
        /// </summary>
        private const int AttributeCount = 26;

        private readonly ITranslator mTranslator;
        private readonly ITargetSystem mTargetSystem;

        private double windowMiddlePointWorldCoordinateY;
        private double windowMiddlePointWorldCoordinateX;
        private double rotationAngleOfSituationInGon;
        private bool windowMiddlePointWorldCoordinateYHasBeenEdited;
        private bool windowMiddlePointWorldCoordinateXHasBeenEdited;
        private bool rotationAngleOfSituationInGonHasBeenEdited;

        /// <summary>
        /// Constructor for <see cref="PlotWindow"/> class. The plot window is initialized
        /// with the default values, which were read from the target system.
        /// </summary>
        /// <param name="translator">
        /// An object implementing the <see cref="ITranslator"/> interface that is used to give
        /// the user notifications.
        /// </param>
        /// <param name="targetSystem">
        /// An object implementing the <see cref="ITargetSystem"/> interface.
        /// </param>
        [Vb6Reference("SetDefaults, SetInitDefaults")]
        public PlotWindow(ITranslator translator, ITargetSystem targetSystem)
        {
            mTranslator = translator ?? throw new ArgumentNullException("translator");
            mTargetSystem = targetSystem ?? throw new ArgumentNullException("targetSystem");

            // A window can only be created on a saved layout. Otherwise construction fails, before
            // an index is taken.
            if (!mTargetSystem.LayoutSaved)
            {
                throw new ArgumentException("Target system not ready. Layout not saved!");
            }
            else
            {
                // 0 means that no free index is left. A window is never built with index 0.
                WindowIndex = mTargetSystem.GetFreeWindowIndex();

                if (WindowIndex == 0)
                {
                    throw new ApplicationException("Keine Fenster-Id verfügbar.");
                }
            }

            DrawFrameBorder = true;
            DrawGrid = true;
            DrawNorthSymbol = false;
            WindowMode = DisplayMode.FullWindow;
            GridRulerAlignment = GridRulerAlignment.Centered;
            HidingDistanceOnLineConflict = 0.8;

            LineWeightIndex = mTargetSystem.DefaultPlotWindowBorderLineWeight;
            ColorIndex = mTargetSystem.DefaultPlotWindowBorderColor;

            TopRightCornerPlanCoordinateYInMm = mTargetSystem.LayoutWidth;
            TopRightCornerPlanCoordinateXInMm = mTargetSystem.LayoutDepth;

            // Rounded to the same number of decimals the dialog field shows (3 for fields 8 and 9,
            // 4 for field 10), so reading an unchanged field back gives exactly this value and
            // does not count as an edit.
            windowMiddlePointWorldCoordinateY = Math.Round(mTargetSystem.CurrentWorldCoordinateY, InputFieldPrecision(8));
            windowMiddlePointWorldCoordinateX = Math.Round(mTargetSystem.CurrentWorldCoordinateX, InputFieldPrecision(9));
            rotationAngleOfSituationInGon = Math.Round(mTargetSystem.CurrentWorldRotationAngleInGon, InputFieldPrecision(10));
            WindowScale = mTargetSystem.CurrentScale;

            // Window index 0 is treated as the main window. Further windows get no grid and half
            // the sheet, so they do not cover the main window completely.
            if (mTargetSystem.PlotWindowExists(0)) // main window exists
            {
                DrawGrid = false;

                // Example: a 420 x 297 mm sheet becomes 210 x 148.5 mm. Sheets of 10 mm or less on
                // either side are not halved.
                if (TopRightCornerPlanCoordinateYInMm > 10 && TopRightCornerPlanCoordinateXInMm > 10) // subdivide layout
                {
                    TopRightCornerPlanCoordinateYInMm = TopRightCornerPlanCoordinateYInMm * 0.5;
                    TopRightCornerPlanCoordinateXInMm = TopRightCornerPlanCoordinateXInMm * 0.5;
                }
            }
            else // no main window exists
            {
                DrawNorthSymbol = true;

                if (TopRightCornerPlanCoordinateYInMm > 100 && TopRightCornerPlanCoordinateXInMm > 100) // larger layout
                {
                    DrawLeftGridRuler = true;
                    DrawRightGridRuler = true;
                    DrawBottomGridRuler = true;
                    DrawTopGridRuler = true;
                }
            }

            // This checks the size after any halving. Example: with no main window, 420 x 297
            // gives 30..390 by 30..267. With a main window it gives 210 x 148.5, then 30..180 by
            // 30..118.5. The 15 mm rulers then fall in the 30 mm margin.
            if (TopRightCornerPlanCoordinateYInMm > 100 && TopRightCornerPlanCoordinateXInMm > 100) // larger layout
            {
                // The bottom-left corner still has its default of 0 here, so this sets it to 30.
                BottomLeftCornerPlanCoordinateYInMm = BottomLeftCornerPlanCoordinateYInMm + 30;
                BottomLeftCornerPlanCoordinateXInMm = BottomLeftCornerPlanCoordinateXInMm + 30;
                TopRightCornerPlanCoordinateYInMm = TopRightCornerPlanCoordinateYInMm - 30;
                TopRightCornerPlanCoordinateXInMm = TopRightCornerPlanCoordinateXInMm - 30;

                DistanceBetweenCenterToLeftGridRuler = -15;
                DistanceBetweenCenterToRightGridRuler = 15;
                DistanceBetweenCenterToBottomGridRuler = -15;
                DistanceBetweenCenterToTopGridRuler = 15;
                GridRulerWidthInMm = 20;
            }

            // Line hiding is on by default only for scales below 1:4000.
            if (WindowScale < 4000)
            {
                HideLineOnConflict = true;
            }
        }

        #region IPlotWindow

        /// <summary>
        /// Gets or sets the plot window's index (ID).
        /// </summary>
        [Vb6Reference("WinId")]
        public int WindowIndex { get; set; }

        /// <summary>
        /// Gets or sets the line weigth index of the plot window frame border line.
        /// </summary>
        [Vb6Reference("LnWiIdx")]
        public int LineWeightIndex { get; set; }

        /// <summary>
        /// Gets or sets the color index of the plot window frame border line.
        /// </summary>
        [Vb6Reference("ColIdx")]
        public int ColorIndex { get; set; }

        /// <summary>
        /// Gets or sets the Y coordinate (in mm) of the plot window's bottom left corner.
        /// </summary>
        [Vb6Reference("Ymin")]
        public double BottomLeftCornerPlanCoordinateYInMm { get; set; }

        /// <summary>
        /// Gets or sets the X coordinate (in mm) of the plot window's bottom left corner.
        /// </summary>
        [Vb6Reference("Xmin")]
        public double BottomLeftCornerPlanCoordinateXInMm { get; set; }

        /// <summary>
        /// Gets or sets the Y coordinate (in mm) of the plot window's top right corner.
        /// </summary>
        [Vb6Reference("Ymax")]
        public double TopRightCornerPlanCoordinateYInMm { get; set; }

        /// <summary>
        /// Gets or sets the X coordinate (in mm) of the plot window's top right corner.
        /// </summary>
        [Vb6Reference("Xmax")]
        public double TopRightCornerPlanCoordinateXInMm { get; set; }

        /// <summary>
        /// Gets or sets the Y coordinate (in m) of the plot window's center point.
        /// </summary>
        [Vb6Reference("WYc")]
        public double WindowMiddlePointWorldCoordinateY
        {
            get => windowMiddlePointWorldCoordinateY;
            set
            {
                windowMiddlePointWorldCoordinateY = value;
                windowMiddlePointWorldCoordinateYHasBeenEdited = true;
            }
        }

        /// <summary>
        /// Gets or sets the X coordinate (in m) of the plot window's center point.
        /// </summary>
        [Vb6Reference("WXc")]
        public double WindowMiddlePointWorldCoordinateX
        {
            get => windowMiddlePointWorldCoordinateX;
            set
            {
                windowMiddlePointWorldCoordinateX = value;
                windowMiddlePointWorldCoordinateXHasBeenEdited = true;
            }
        }

        /// <summary>
        /// Gets or sets the rotation angle of the situation shown in the plot window, given
        /// as the angle from target north to grid north in gon
        /// </summary>
        [Vb6Reference("WPhi")]
        public double RotationAngleOfSituationInGon
        {
            get => rotationAngleOfSituationInGon;
            set
            {
                rotationAngleOfSituationInGon = value;
                rotationAngleOfSituationInGonHasBeenEdited = true;
            }
        }

        /// <summary>
        /// Gets or sets the scale of the situation shown in the plot window, e.g. with a value
        /// of 1000 the situation is shown at 1:1000.
        /// </summary>
        [Vb6Reference("WScale")]
        public int WindowScale { get; set; }

        /// <summary>
        /// Gets or sets, if a plot window frame border should be drawn.
        /// </summary>
        [Vb6Reference("FrameF")]
        public bool DrawFrameBorder { get; set; }

        /// <summary>
        /// Gets or sets, if a plot window grid should be drawn.
        /// </summary>
        [Vb6Reference("GridF")]
        public bool DrawGrid { get; set; }

        /// <summary>
        /// Gets or sets, if a left ruler of the plot window's grid should be drawn.
        /// </summary>
        [Vb6Reference("LeftLblF")]
        public bool DrawLeftGridRuler { get; set; }

        /// <summary>
        /// Gets or sets, if a right ruler of the plot window's grid should be drawn.
        /// </summary>
        [Vb6Reference("RightLblF")]
        public bool DrawRightGridRuler { get; set; }

        /// <summary>
        /// Gets or sets, if a lower ruler of the plot window's grid should be drawn.
        /// </summary>
        [Vb6Reference("LowerLblF")]
        public bool DrawBottomGridRuler { get; set; }

        /// <summary>
        /// Gets or sets, if a upper ruler of the plot window's grid should be drawn.
        /// </summary>
        [Vb6Reference("UpperLblF")]
        public bool DrawTopGridRuler { get; set; }

        /// <summary>
        /// Gets or sets, if a north symbol should be drawn in the plot window.
        /// </summary>
        [Vb6Reference("NorthSymF")]
        public bool DrawNorthSymbol { get; set; }

        /// <summary>
        /// Gets or sets, if lines in the plot window which would overlap with lines in other
        /// plot windows should be hidden.
        /// </summary>
        [Vb6Reference("HideLnF")]
        public bool HideLineOnConflict { get; set; }

        /// <summary>
        /// Gets or sets the mode of how the situation in the world coordinate system is shown
        /// in the plot window.
        /// </summary>
        [Vb6Reference("WinMode")]
        public DisplayMode WindowMode { get; set; }

        /// <summary>
        /// Gets or sets the distance (in mm) from the middle point of the plot window to the
        /// left ruler of the plot window's grid.
        /// </summary>
        [Vb6Reference("LeftDist")]
        public double DistanceBetweenCenterToLeftGridRuler { get; set; }

        /// <summary>
        /// Gets or sets the distance (in mm) from the middle point of the plot window to the
        /// right ruler of the plot window's grid.
        /// </summary>
        [Vb6Reference("RightDist")]
        public double DistanceBetweenCenterToRightGridRuler { get; set; }

        /// <summary>
        /// Gets or sets the distance (in mm) from the middle point of the plot window to the
        /// lower ruler of the plot window's grid.
        /// </summary>
        [Vb6Reference("LowerDist")]
        public double DistanceBetweenCenterToBottomGridRuler { get; set; }

        /// <summary>
        /// Gets or sets the distance (in mm) from the middle point of the plot window to the
        /// upper ruler of the plot window's grid.
        /// </summary>
        [Vb6Reference("UpperDist")]
        public double DistanceBetweenCenterToTopGridRuler { get; set; }

        /// <summary>
        /// Gets or sets the width of the grid rulers (in mm).
        /// </summary>
        [Vb6Reference("LblWidth")]
        public double GridRulerWidthInMm { get; set; }

        /// <summary>
        /// Gets or sets the alignment of the grid rulers.
        /// </summary>
        [Vb6Reference("LblAlign")]
        public GridRulerAlignment GridRulerAlignment { get; set; }

        /// <summary>
        /// Gets or sets the distance (in mm) from a line to a conflicting line beyond which the
        /// solitary lines should be hidden. Conflict, conflicting line and distance will be evaluated
        /// with respect to plot window / plot scale.
        /// </summary>
        [Vb6Reference("HideLnDist")]
        public double HidingDistanceOnLineConflict { get; set; }

        /// <summary>
        /// Gets the maximum number of attributes of a plot window.
        /// </summary>
        [Vb6Reference("MaxAttr")]
        public static int MaximalNumberOfAttributes => AttributeCount;

        /// <summary>
        /// Determines if the positioning of the plot window is complete.
        /// </summary>
        [Vb6Reference("Located")]
        public bool IsPositioningComplete()
        {
            // True only after all three setters have run since construction. Defaults copied from
            // the current view go to the backing fields, so they never count as positioned.
            // Re-entering the unchanged dialog value does not count either.
            return windowMiddlePointWorldCoordinateYHasBeenEdited &&
                windowMiddlePointWorldCoordinateXHasBeenEdited &&
                    rotationAngleOfSituationInGonHasBeenEdited;
        }

        /// <summary>
        /// Returns the maximum number of characters that should be entered in the input field with the
        /// <paramref name="attributeNumber"/> in the plot window input dialog.
        /// </summary>
        /// <param name="attributeNumber">The input field index in the plot window input dialog.</param>
        [Vb6Reference("FldLen")]
        public int InputFieldLength(int attributeNumber)
        {
            // Field numbers are 1-based and the same as in InitializeDialog. Numbers not listed,
            // including 26, get 4 characters.
            if (attributeNumber == 1)
            {
                return 5;
            }
            else if (attributeNumber == 2 || attributeNumber == 3)
            {
                return 3;
            }
            else if ((attributeNumber >= 4 && attributeNumber <= 7) || (attributeNumber >= 20 && attributeNumber <= 24))
            {
                return 9;
            }
            else if (attributeNumber == 8 || attributeNumber == 9)
            {
                return 14;
            }
            else if (attributeNumber == 10)
            {
                return 8;
            }
            else if (attributeNumber == 11)
            {
                return 10;
            }
            else if ((attributeNumber >= 12 && attributeNumber <= 19) || attributeNumber == 25)
            {
                return 1;
            }
            else
            {
                return 4;
            }
        }

        /// <summary>
        /// Returns the maximum number of decimals allowed in the input field with the
        /// <paramref name="attributeNumber"/> in the plot window input dialog.
        /// </summary>
        /// <param name="attributeNumber">The input field index in the plot window input dialog.</param>
        [Vb6Reference("FldPrec")]
        public int InputFieldPrecision(int attributeNumber)
        {
            // Integer and boolean fields get 0 decimals.
            if (attributeNumber >= 4 && attributeNumber <= 9)
            {
                return 3;
            }
            else if (attributeNumber == 10)
            {
                return 4;
            }
            else if (attributeNumber >= 20 && attributeNumber <= 24)
            {
                return 2;
            }
            else if (attributeNumber == AttributeCount)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Initializes the attributes of the plot window input dialog.
        /// </summary>
        /// <param name="getDataDialog">
        /// The plot window input dialog.
        /// </param>
        [Vb6Reference("InstVars")]
        public void InitializeDialog(ref BraviTra.Plot.UI.IDlgGetData getDataDialog)
        {
            // The field order here sets the numbers used by the read, validation and length
            // methods. Rulers are numbered left, bottom, right, top.
            getDataDialog.SetValueToInputField(1, WindowIndex);
            getDataDialog.SetValueToInputField(2, LineWeightIndex);
            getDataDialog.SetValueToInputField(3, ColorIndex);
            getDataDialog.SetValueToInputField(4, BottomLeftCornerPlanCoordinateYInMm, InputFieldPrecision(4));
            getDataDialog.SetValueToInputField(5, BottomLeftCornerPlanCoordinateXInMm, InputFieldPrecision(5));
            getDataDialog.SetValueToInputField(6, TopRightCornerPlanCoordinateYInMm, InputFieldPrecision(6));
            getDataDialog.SetValueToInputField(7, TopRightCornerPlanCoordinateXInMm, InputFieldPrecision(7));
            getDataDialog.SetValueToInputField(8, windowMiddlePointWorldCoordinateY, InputFieldPrecision(8));
            getDataDialog.SetValueToInputField(9, windowMiddlePointWorldCoordinateX, InputFieldPrecision(9));
            getDataDialog.SetValueToInputField(10, rotationAngleOfSituationInGon, InputFieldPrecision(10));
            getDataDialog.SetValueToInputField(11, WindowScale);
            getDataDialog.SetValueToInputField(12, DrawFrameBorder);
            getDataDialog.SetValueToInputField(13, DrawGrid);
            getDataDialog.SetValueToInputField(14, DrawLeftGridRuler);
            getDataDialog.SetValueToInputField(15, DrawBottomGridRuler);
            getDataDialog.SetValueToInputField(16, DrawRightGridRuler);
            getDataDialog.SetValueToInputField(17, DrawTopGridRuler);
            getDataDialog.SetValueToInputField(18, HideLineOnConflict);
            getDataDialog.SetValueToInputField(19, (int)WindowMode);
            getDataDialog.SetValueToInputField(20, DistanceBetweenCenterToLeftGridRuler, InputFieldPrecision(20));
            getDataDialog.SetValueToInputField(21, DistanceBetweenCenterToBottomGridRuler, InputFieldPrecision(21));
            getDataDialog.SetValueToInputField(22, DistanceBetweenCenterToRightGridRuler, InputFieldPrecision(22));
            getDataDialog.SetValueToInputField(23, DistanceBetweenCenterToTopGridRuler, InputFieldPrecision(23));
            getDataDialog.SetValueToInputField(24, GridRulerWidthInMm, InputFieldPrecision(24));
            getDataDialog.SetValueToInputField(25, (int)GridRulerAlignment);
            // The last field holds the hiding distance. Its precision is 1 decimal, because
            // InputFieldPrecision matches AttributeCount.
            getDataDialog.SetValueToInputField(AttributeCount, HidingDistanceOnLineConflict, InputFieldPrecision(AttributeCount));
        }

        /// <summary>
        /// Reads all attribut values from the plot window input dialog and validates them.
        /// </summary>
        /// <param name="getDataDialog">The plot window input dialog.</param>
        /// <returns>A non-zero value, if an error occured. The value is the plot window dialog input field's
        /// index with the wrong value entered. Zero is returned if no error occured.</returns>
        [Vb6Reference("ChkGetVars")]
        public int ReadAndValidatePropertyValuesFromDialog(BraviTra.Plot.UI.IDlgGetData getDataDialog)
        {
            // Each field is read and validated before the next one. The first failure returns its
            // 1-based field number, and earlier fields keep their new values. The cross-field
            // checks run only after all 26 fields pass.
            for (int i = 1; i <= MaximalNumberOfAttributes; i++)
            {
                if (!ReadPropertyValuesFromDialog(getDataDialog, i))
                {
                    return i;
                }

                if (!PropertyValueValidation(i))
                {
                    return i;
                }
            }

            // Returns 0, or the number of the field blamed by the cross-field check.
            return ValidateDimensions();
        }

        /// <summary>
        /// Validates all properties of the plot window.
        /// </summary>
        [Vb6Reference("ChkVars")]
        public bool Validate()
        {
            // Checks the current property values without the dialog. It has the same side effects
            // as the dialog path: a 400 gon angle becomes 0, and the corners may be swapped.
            for (int i = 1; i <= MaximalNumberOfAttributes; i++)
            {
                if (!PropertyValueValidation(i))
                {
                    return false;
                }
            }

            return ValidateDimensions() == 0;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Checks a plot window attribute value for its validity.
        /// </summary>
        /// <param name="attributeNumber">The index of the attribute to check.</param>
        /// <returns>False, if an error occured, otherwise True.</returns>
        [Vb6Reference("ChkVal")]
        private bool PropertyValueValidation(int attributeNumber)
        {
            switch (attributeNumber)
            {
                case 1:
                    // Index 0 is rejected, and so is an index already used by an existing window,
                    // including this window's own index if it is already registered.
                    if (WindowIndex == 0 || mTargetSystem.PlotWindowExists(WindowIndex))
                    {
                        ShowErrorMessage(1);
                        return false;
                    }
                    break;

                case 4:
                    // Corner values are checked one at a time against the sheet size in mm. The
                    // checks that corners differ and that rulers fit come later, in
                    // ValidateDimensions.
                    if (BottomLeftCornerPlanCoordinateYInMm < 0 || BottomLeftCornerPlanCoordinateYInMm > mTargetSystem.LayoutWidth)
                    {
                        ShowErrorMessage(2);
                        return false;
                    }
                    break;

                case 5:
                    if (BottomLeftCornerPlanCoordinateXInMm < 0 || BottomLeftCornerPlanCoordinateXInMm > mTargetSystem.LayoutDepth)
                    {
                        ShowErrorMessage(2);
                        return false;
                    }
                    break;

                case 6:
                    if (TopRightCornerPlanCoordinateYInMm < 0 || TopRightCornerPlanCoordinateYInMm > mTargetSystem.LayoutWidth)
                    {
                        ShowErrorMessage(2);
                        return false;
                    }
                    break;

                case 7:
                    if (TopRightCornerPlanCoordinateXInMm < 0 || TopRightCornerPlanCoordinateXInMm > mTargetSystem.LayoutDepth)
                    {
                        ShowErrorMessage(2);
                        return false;
                    }
                    break;

                // The accepted range is 0..400 gon inclusive. 400 is stored as 0 after this check,
                // which counts as an edit.
                case 10:
                    if (RotationAngleOfSituationInGon < 0 || RotationAngleOfSituationInGon > 400)
                    {
                        ShowErrorMessage(4);
                        return false;
                    }
                    else if (RotationAngleOfSituationInGon == 400) // User input 400 gon to define 0 [gon].
                    {
                        RotationAngleOfSituationInGon = 0;
                    }
                    break;

                case 11:
                    if (WindowScale <= 0)
                    {
                        ShowErrorMessage(5);
                        return false;
                    }
                    break;

                default:
                    break;
            }

            return true;
        }

        /// <summary>
        /// Reads and sets the plot window attribut values from the plot window's input dialog.
        /// </summary>
        /// <param name="getDataDialog">The plot window input dialog.</param>
        /// <param name="inputFieldIndex">Input field index in the plot window inpu dialog.</param>
        /// <returns>False, if an error occured, otherwise True.</returns>
        [Vb6Reference("GetVal")]
        private bool ReadPropertyValuesFromDialog(BraviTra.Plot.UI.IDlgGetData getDataDialog, int inputFieldIndex)
        {
            bool propertyValueRead = false;
            int intValue = 0;
            double doubleValue = 0.0;
            bool boolValue = false;

            // The field number decides the value type: 1, 2, 3, 11, 19 and 25 are integers, 12 to
            // 18 are booleans, and all others are doubles. This must match the switch below and
            // InitializeDialog.
            if (new int[] { 1, 2, 3, 11, 19, 25 }.Contains(inputFieldIndex))
            {
                propertyValueRead = getDataDialog.TryGetValueFromInputField(inputFieldIndex, ref intValue);
            }
            else if (inputFieldIndex >= 12 && inputFieldIndex <= 18)
            {
                propertyValueRead = getDataDialog.TryGetValueFromInputField(inputFieldIndex, ref boolValue);
            }
            else
            {
                propertyValueRead = getDataDialog.TryGetValueFromInputField(inputFieldIndex, ref doubleValue);
            }

            if (propertyValueRead)
            {
                switch (inputFieldIndex)
                {
                    case 1:
                        WindowIndex = intValue;
                        break;

                    case 2:
                        LineWeightIndex = intValue;
                        break;

                    case 3:
                        ColorIndex = intValue;
                        break;

                    case 4:
                        BottomLeftCornerPlanCoordinateYInMm = doubleValue;
                        break;

                    case 5:
                        BottomLeftCornerPlanCoordinateXInMm = doubleValue;
                        break;

                    case 6:
                        TopRightCornerPlanCoordinateYInMm = doubleValue;
                        break;

                    case 7:
                        TopRightCornerPlanCoordinateXInMm = doubleValue;
                        break;

                    case 8:
                        // Assigned only when the value differs, because the setter marks the
                        // coordinate as edited, and IsPositioningComplete depends on that mark.
                        if (WindowMiddlePointWorldCoordinateY != doubleValue)
                        {
                            WindowMiddlePointWorldCoordinateY = doubleValue;
                        }
                        break;

                    case 9:
                        if (WindowMiddlePointWorldCoordinateX != doubleValue)
                        {
                            WindowMiddlePointWorldCoordinateX = doubleValue;
                        }
                        break;

                    case 10:
                        if (RotationAngleOfSituationInGon != doubleValue)
                        {
                            RotationAngleOfSituationInGon = doubleValue;
                        }
                        break;

                    case 11:
                        WindowScale = intValue;
                        break;

                    case 12:
                        DrawFrameBorder = boolValue;
                        break;

                    case 13:
                        DrawGrid = boolValue;
                        break;

                    case 14:
                        DrawLeftGridRuler = boolValue;
                        break;

                    case 15:
                        DrawBottomGridRuler = boolValue;
                        break;

                    case 16:
                        DrawRightGridRuler = boolValue;
                        break;

                    case 17:
                        DrawTopGridRuler = boolValue;
                        break;

                    case 18:
                        HideLineOnConflict = boolValue;
                        break;

                    case 19:
                        // The value is cast to the enum without a range check.
                        WindowMode = (DisplayMode)intValue;
                        break;

                    case 20:
                        DistanceBetweenCenterToLeftGridRuler = doubleValue;
                        break;

                    case 21:
                        DistanceBetweenCenterToBottomGridRuler = doubleValue;
                        break;

                    case 22:
                        DistanceBetweenCenterToRightGridRuler = doubleValue;
                        break;

                    case 23:
                        DistanceBetweenCenterToTopGridRuler = doubleValue;
                        break;

                    case 24:
                        GridRulerWidthInMm = doubleValue;
                        break;

                    case 25:
                        GridRulerAlignment = (GridRulerAlignment)intValue;
                        break;

                    case AttributeCount:
                        HidingDistanceOnLineConflict = doubleValue;
                        break;

                    // Field numbers outside 1..26 count as read failures.
                    default:
                        propertyValueRead = false;
                        break;
                }
            }

            return propertyValueRead;
        }

        [Vb6Reference("ChkLblMinMax")]
        private bool IsGridRulerWithinLayoutDimension(double position, double distance, double layoutDimension)
        {
            // The ruler centre is position + distance, and half the ruler width must stay on the
            // sheet. Example: position 30, distance -15, width 20 needs 30 >= 15 + 10 = 25.
            if (position < -distance + 0.5 * GridRulerWidthInMm)
            {
                ShowErrorMessage(6);
                return false;
            }

            // Same rule at the far edge. Example: width 420, distance -15, ruler width 20 allows
            // positions up to 420 + 15 - 10 = 425.
            if (position > layoutDimension - distance - 0.5 * GridRulerWidthInMm)
            {
                ShowErrorMessage(6);
                return false;
            }

            return true;
        }

        private int ValidateDimensions()
        {
            // A window of zero width or depth is rejected, and the first corner field of that axis
            // is reported.
            if (BottomLeftCornerPlanCoordinateYInMm == TopRightCornerPlanCoordinateYInMm)
            {
                ShowErrorMessage(3);
                return 4;
            }

            if (BottomLeftCornerPlanCoordinateXInMm == TopRightCornerPlanCoordinateXInMm)
            {
                ShowErrorMessage(3);
                return 5;
            }

            // The field numbers returned here are those of the ruler distance fields 20 to 23, not
            // the corner fields.
            if (!IsGridRulerWithinLayoutDimension(BottomLeftCornerPlanCoordinateYInMm, DistanceBetweenCenterToLeftGridRuler, mTargetSystem.LayoutWidth))
            {
                return 20;
            }

            if (!IsGridRulerWithinLayoutDimension(BottomLeftCornerPlanCoordinateXInMm, DistanceBetweenCenterToBottomGridRuler, mTargetSystem.LayoutDepth))
            {
                return 21;
            }

            if (!IsGridRulerWithinLayoutDimension(TopRightCornerPlanCoordinateYInMm, DistanceBetweenCenterToRightGridRuler, mTargetSystem.LayoutWidth))
            {
                return 22;
            }

            if (!IsGridRulerWithinLayoutDimension(TopRightCornerPlanCoordinateXInMm, DistanceBetweenCenterToTopGridRuler, mTargetSystem.LayoutDepth))
            {
                return 23;
            }

            // The corners are put in order only after the ruler checks, which therefore see the
            // values as entered. After this step, bottom-left is never greater than top-right on
            // either axis.
            if (BottomLeftCornerPlanCoordinateYInMm > TopRightCornerPlanCoordinateYInMm)
            {
                double temp = TopRightCornerPlanCoordinateYInMm;
                TopRightCornerPlanCoordinateYInMm = BottomLeftCornerPlanCoordinateYInMm;
                BottomLeftCornerPlanCoordinateYInMm = temp;
            }

            if (BottomLeftCornerPlanCoordinateXInMm > TopRightCornerPlanCoordinateXInMm)
            {
                double temp = TopRightCornerPlanCoordinateXInMm;
                TopRightCornerPlanCoordinateXInMm = BottomLeftCornerPlanCoordinateXInMm;
                BottomLeftCornerPlanCoordinateXInMm = temp;
            }

            return 0;
        }

        private void ShowErrorMessage(int errorNumber)
        {
            mTranslator.ShowErrorMessage(PlotWindowErrorMessageBaseIndex, errorNumber);
        }

        #endregion
    }
}
