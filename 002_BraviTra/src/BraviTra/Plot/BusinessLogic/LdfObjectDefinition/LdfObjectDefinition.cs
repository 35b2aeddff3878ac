/*
 * Defines LDF plot objects that are edited through a dialog of numbered input fields. Each
 * constructor takes a translator and a target system, requires a saved layout and sets defaults.
 * InitializeDialog writes each property into its field, ReadAndValidatePropertyValuesFromDialog
 * reads and validates field 1, then field 2 and so on, returning the first failing field number or
 * 0, and Validate rechecks current values without a dialog. Field numbers are shared by the
 * length, precision, dialog, read and validation methods, so all of these must change together.
 */
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.Common.Enums;
using BraviTra.Plot.UI;
using System;
using System.Linq;

namespace BraviTra.Plot.BusinessLogic.LdfObjectDefinition
{
    /// <summary>
    /// Describes a plot window with plan corners, grid ruler settings and world position, plus the
    /// same dialog members TitleText and Line carry; those two classes have matching methods but do
    /// not declare this interface. Only the rotation angle and the window middle point can be set.
    /// </summary>
    interface IPlotWindow
    {
        double BottomLeftCornerPlanCoordinateXInMm { get; }
        double BottomLeftCornerPlanCoordinateYInMm { get; }
        int ColorIndex { get; }
        double DistanceBetweenCenterToBottomGridRuler { get; }
        double DistanceBetweenCenterToLeftGridRuler { get; }
        double DistanceBetweenCenterToRightGridRuler { get; }
        double DistanceBetweenCenterToTopGridRuler { get; }
        bool DrawBottomGridRuler { get; }
        bool DrawFrameBorder { get; }
        bool DrawGrid { get; }
        bool DrawLeftGridRuler { get; }
        bool DrawNorthSymbol { get; }
        bool DrawRightGridRuler { get; }
        bool DrawTopGridRuler { get; }
        GridRulerAlignment GridRulerAlignment { get; }
        double GridRulerWidthInMm { get; }
        bool HideLineOnConflict { get; }
        double HidingDistanceOnLineConflict { get; }
        int LineWeightIndex { get; }
        double RotationAngleOfSituationInGon { get; set; }
        double TopRightCornerPlanCoordinateXInMm { get; }
        double TopRightCornerPlanCoordinateYInMm { get; }
        int WindowIndex { get; }
        double WindowMiddlePointWorldCoordinateX { get; set; }
        double WindowMiddlePointWorldCoordinateY { get; set; }
        DisplayMode WindowMode { get; }
        int WindowScale { get; }

        void InitializeDialog(ref IDlgGetData getDataDialog);
        int InputFieldLength(int attributeNumber);
        int InputFieldPrecision(int attributeNumber);
        bool IsPositioningComplete();
        int ReadAndValidatePropertyValuesFromDialog(IDlgGetData getDataDialog);
        bool Validate();
    }

    /// <summary>
    /// Field numbers: 1 line weight, 2 color, 3 reference Y, 4 reference X, 5 horizontal and 6
    /// vertical alignment, 7 font type, 8 font size, 9 orientation, 10 text.
    /// </summary>
    class TitleText
    {
        /// <summary>
        /// Error numbers passed with this base: 1 reference point outside the layout, 2 orientation
        /// outside 0 to 400, 3 font size not above 0.
        /// </summary>
        private const int TitleTextErrorMessageBaseIndex = 1450;
        /// <summary>
        /// Also serves as the field number of Text, which InitializeDialog and the read step use
        /// directly, so changing the count moves the text field.
        /// </summary>
        private const int AttributeCount = 10;

        private readonly ITranslator mTranslator;
        private readonly ITargetSystem mTargetSystem;

        /// <summary>
        /// The null checks run before LayoutSaved is read, so a null target gives
        /// ArgumentNullException rather than NullReferenceException. Line weight, color, font type
        /// and size come from the target defaults; the reference point and orientation stay 0 and
        /// Text stays null.
        /// </summary>
        [Vb6Reference("SetDefaults, SetInitDefaults, Class_Initialize")]
        public TitleText(ITranslator translator, ITargetSystem targetSystem)
        {
            mTranslator = translator ?? throw new ArgumentNullException(nameof(translator));
            mTargetSystem = targetSystem ?? throw new ArgumentNullException(nameof(targetSystem));
            if (!mTargetSystem.LayoutSaved)
            {
                throw new ArgumentException("Target system not ready. Layout not saved!");
            }

            this.LineWeightIndex = mTargetSystem.DefaultTitleLineWeight;
            this.ColorIndex = mTargetSystem.DefaultTitleColor;
            this.FontType = mTargetSystem.DefaultFontType;
            this.FontSizeInMillimeter = mTargetSystem.DefaultFontSizeInMillimeter;
            this.HorizontalAlignment = HorizontalTextAlignment.Left;
            this.VerticalAlignment = VerticalTextAlignment.Base;
        }

        [Vb6Reference("lnwiidx")]
        public int LineWeightIndex { get; set; }

        [Vb6Reference("ColIdx")]
        public int ColorIndex { get; set; }

        [Vb6Reference("yt")]
        public double ReferencePointCoordinateY { get; set; }

        [Vb6Reference("xt")]
        public double ReferencePointCoordinateX { get; set; }

        [Vb6Reference("HorPos")]
        public HorizontalTextAlignment HorizontalAlignment { get; set; }

        [Vb6Reference("VerPos")]
        public VerticalTextAlignment VerticalAlignment { get; set; }

        [Vb6Reference("TFontTyp")]
        public int FontType { get; set; }

        [Vb6Reference("TFontSize")]
        public double FontSizeInMillimeter { get; set; }

        [Vb6Reference("TFontOri")]
        public double FontOrientationInGon { get; set; }

        [Vb6Reference("TextBuf")]
        public string Text { get; set; }

        /// <summary>
        /// Static, so the loops use the same upper bound of 10 for every instance.
        /// </summary>
        public static int MaximalNumberOfAttributes
        {
            get
            {
                return AttributeCount;
            }
        }

        /// <summary>
        /// Gives the dialog width of each field: line weight, color and font type 3, coordinates 9,
        /// alignments 1, font size and orientation 6. For example, field 4 returns 9, while field
        /// 10 (the text) and any unknown number fall through to 64.
        /// </summary>
        [Vb6Reference("FldLen")]
        public int InputFieldLength(int attributeNumber)
        {
            switch (attributeNumber)
            {
                case 1:
                // Fallthrough intended!
                case 2:
                    return 3;

                case 3:
                // Fallthrough intended!
                case 4:
                    return 9;

                case 5:
                // Fallthrough intended!
                case 6:
                    return 1;

                case 7:
                    return 3;

                case 8:
                // Fallthrough intended!
                case 9:
                    return 6;
            }

            return 64;
        }

        /// <summary>
        /// Number of decimals for the real fields: coordinates 3, font size and orientation 2;
        /// integer fields, the text and unknown numbers get 0.
        /// </summary>
        [Vb6Reference("FldPrec")]
        public int InputFieldPrecision(int attributeNumber)
        {
            switch (attributeNumber)
            {
                case 3:
                // Fallthrough intended!
                case 4:
                    return 3;

                case 8:
                // Fallthrough intended!
                case 9:
                    return 2;
            }

            return 0;
        }

        /// <summary>
        /// Real values are passed with their InputFieldPrecision, so the shown decimals match the
        /// precision table, and the alignment enums go in as their int values; the dialog reference
        /// itself is never reassigned.
        /// </summary>
        [Vb6Reference("InstVars")]
        public void InitializeDialog(ref IDlgGetData getDataDialog)
        {
            getDataDialog.SetValueToInputField(1, LineWeightIndex);
            getDataDialog.SetValueToInputField(2, ColorIndex);
            getDataDialog.SetValueToInputField(3, ReferencePointCoordinateY, InputFieldPrecision(3));
            getDataDialog.SetValueToInputField(4, ReferencePointCoordinateX, InputFieldPrecision(4));
            getDataDialog.SetValueToInputField(5, (int)HorizontalAlignment);
            getDataDialog.SetValueToInputField(6, (int)VerticalAlignment);
            getDataDialog.SetValueToInputField(7, FontType);
            getDataDialog.SetValueToInputField(8, FontSizeInMillimeter, InputFieldPrecision(8));
            getDataDialog.SetValueToInputField(9, FontOrientationInGon, InputFieldPrecision(9));
            getDataDialog.SetValueToInputField(AttributeCount, Text);
        }

        /// <summary>
        /// Reads and validates one field at a time, so properties before a failing field are
        /// already updated and later ones keep their old values. For example, with font size 0
        /// entered, fields 1 to 7 pass, field 8 is read as 0, validation shows error 3 and 8 is
        /// returned, leaving fields 9 and 10 unread. Returns 0 only when all ten pass, which cannot
        /// clash with a field number because numbering starts at 1.
        /// </summary>
        [Vb6Reference("ChkGetVars")]
        public int ReadAndValidatePropertyValuesFromDialog(IDlgGetData getDataDialog)
        {
            for (int attributeIndex = 1; attributeIndex <= MaximalNumberOfAttributes; attributeIndex++)
            {
                if (!ReadPropertyValuesFromDialog(getDataDialog, attributeIndex))
                {
                    return attributeIndex;
                }

                if (!PropertyValueValidation(attributeIndex))
                {
                    return attributeIndex;
                }
            }

            return 0;
        }

        /// <summary>
        /// Stops at the first failure, after that check has shown its error message. It can also
        /// change values: orientation 400 becomes 0 and the text is trimmed.
        /// </summary>
        [Vb6Reference("ChkVars")]
        public bool Validate()
        {
            for (int attributeIndex = 1; attributeIndex <= MaximalNumberOfAttributes; attributeIndex++)
            {
                if (!PropertyValueValidation(attributeIndex))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Only fields 3, 4, 8, 9 and 10 have checks; every other field number returns true.
        /// </summary>
        [Vb6Reference("ChkVal")]
        private bool PropertyValueValidation(int attributeNumber)
        {
            switch (attributeNumber)
            {
                case 3:
                    // Y is checked against LayoutWidth, inclusive at both ends: with a width of
                    // 420, 0 and 420 pass while 420.1 shows error 1.
                    if (ReferencePointCoordinateY < 0 || ReferencePointCoordinateY > mTargetSystem.LayoutWidth)
                    {
                        ShowErrorMessage(1);
                        return false;
                    }

                    break;

                case 4:
                    // X is checked against LayoutDepth instead, with the same inclusive bounds and
                    // error number.
                    if (ReferencePointCoordinateX < 0 || ReferencePointCoordinateX > mTargetSystem.LayoutDepth)
                    {
                        ShowErrorMessage(1);
                        return false;
                    }

                    break;

                case 8:
                    // Zero is rejected as well as negatives: 0.01 passes, while 0 shows error 3.
                    if (FontSizeInMillimeter <= 0)
                    {
                        ShowErrorMessage(3);
                        return false;
                    }

                    break;

                case 9:
                    // Accepts 0 to 400 gon inclusive, then stores 400 as 0 so a full turn equals
                    // no turn: 399.9 stays, while 400.5 and -0.1 show error 2.
                    if (FontOrientationInGon < 0 || FontOrientationInGon > 400)
                    {
                        ShowErrorMessage(2);
                        return false;
                    }
                    else if (FontOrientationInGon == 400)
                    {
                        FontOrientationInGon = 0;
                    }

                    break;

                case 10:
                    // The text is stored trimmed, so validation also changes the value; Validate
                    // trims it too. A text never given stays null.
                    Text = Text?.Trim();
                    break;
            }

            return true;
        }

        /// <summary>
        /// Chooses the typed TryGetValueFromInputField overload by field number and copies the
        /// value into its property only when the read succeeds. A failed read therefore leaves the
        /// old value and returns false, and a number outside 1 to 10 returns false without asking
        /// the dialog.
        /// </summary>
        [Vb6Reference("GetVal")]
        private bool ReadPropertyValuesFromDialog(IDlgGetData getDataDialog, int inputFieldIndex)
        {
            bool inputFieldRead = false;
            int integerValue = 0;
            double realValue = 0;
            string stringValue = string.Empty;
            // These lists decide which overload a field uses and must match the switch below and
            // the precision table.
            int[] integerInputFields = new int[] { 1, 2, 5, 6, 7 };
            int[] realInputFields = new int[] { 3, 4, 8, 9 };

            if (integerInputFields.Contains(inputFieldIndex))
            {
                inputFieldRead = getDataDialog.TryGetValueFromInputField(inputFieldIndex, ref integerValue);
            }
            else if (realInputFields.Contains(inputFieldIndex))
            {
                inputFieldRead = getDataDialog.TryGetValueFromInputField(inputFieldIndex, ref realValue);
            }
            else if (inputFieldIndex == AttributeCount)
            {
                inputFieldRead = getDataDialog.TryGetValueFromInputField(inputFieldIndex, ref stringValue);
            }
            else
            {
                inputFieldRead = false;
            }

            if (inputFieldRead)
            {
                switch (inputFieldIndex)
                {
                    case 1:
                        this.LineWeightIndex = integerValue;
                        break;

                    case 2:
                        this.ColorIndex = integerValue;
                        break;

                    case 3:
                        this.ReferencePointCoordinateY = realValue;
                        break;

                    case 4:
                        this.ReferencePointCoordinateX = realValue;
                        break;

                    case 5:
                        // A plain cast to an enum accepts any int, so the entered number is stored
                        // as is; PropertyValueValidation has no check for fields 5 and 6.
                        this.HorizontalAlignment = (HorizontalTextAlignment)integerValue;
                        break;

                    case 6:
                        this.VerticalAlignment = (VerticalTextAlignment)integerValue;
                        break;

                    case 7:
                        this.FontType = integerValue;
                        break;

                    case 8:
                        this.FontSizeInMillimeter = realValue;
                        break;

                    case 9:
                        this.FontOrientationInGon = realValue;
                        break;

                    case 10:
                        this.Text = stringValue;
                        break;

                    // Reached only if a type list above admits a number the switch does not
                    // handle; the read is then reported as failed.
                    default:
                        inputFieldRead = false;
                        break;
                }
            }

            return inputFieldRead;
        }

        /// <summary>
        /// Adds the class base index 1450, so callers pass only the error number.
        /// </summary>
        private void ShowErrorMessage(int errorNumber)
        {
            this.mTranslator.ShowErrorMessage(TitleTextErrorMessageBaseIndex, errorNumber);
        }
    }

    /// <summary>
    /// Field numbers: 1 line weight, 2 color, 3 line type, 4 start Y, 5 start X, 6 end Y, 7 end X;
    /// the field order differs from the property order.
    /// </summary>
    class Line
    {
        /// <summary>
        /// Errors with this base: 1 line type too large, 2 start point outside the layout, 3 end
        /// point outside, 4 start and end equal.
        /// </summary>
        private const int LineErrorMessageBaseIndex = 1550;
        private const int AttributeCount = 7;

        private readonly ITranslator mTranslator;
        private readonly ITargetSystem mTargetSystem;

        /// <summary>
        /// Sets line weight 1 and line type 0, while color and all four coordinates stay 0. A fresh
        /// Line therefore has equal start and end points and fails the length check with error 4
        /// until one of them changes.
        /// </summary>
        [Vb6Reference("Class_Initialize, SetDefaults, SetInitDefaults")]
        public Line(ITranslator translator, ITargetSystem targetSystem)
        {
            mTranslator = translator ?? throw new ArgumentNullException(nameof(translator));
            mTargetSystem = targetSystem ?? throw new ArgumentNullException(nameof(targetSystem));
            if (!mTargetSystem.LayoutSaved)
            {
                throw new ArgumentException("Target system not ready. Layout not saved!");
            }

            this.LineWeightIndex = 1;
            this.LineTypeIndex = 0;
        }

        [Vb6Reference("lnwiidx")]
        public int LineWeightIndex { get; set; }

        [Vb6Reference("LnIdx")]
        public int LineTypeIndex { get; set; }

        [Vb6Reference("ColIdx")]
        public int ColorIndex { get; set; }

        [Vb6Reference("Yln1")]
        public double StartPointCoordinateY { get; set; }

        [Vb6Reference("Xln1")]
        public double StartPointCoordinateX { get; set; }

        [Vb6Reference("Yln2")]
        public double EndPointCoordinateY { get; set; }

        [Vb6Reference("Xln2")]
        public double EndPointCoordinateX { get; set; }

        public static int MaximalNumberOfAttributes
        {
            get
            {
                return AttributeCount;
            }
        }

        /// <summary>
        /// Fields 1 to 3, the integer ones, are 3 wide; every other number, including 0 or 8, gets
        /// 9.
        /// </summary>
        [Vb6Reference("FldLen")]
        public int InputFieldLength(int attributeNumber)
        {
            if (attributeNumber >= 1 && attributeNumber <= 3)
            {
                return 3;
            }
            else
            {
                return 9;
            }
        }

        /// <summary>
        /// Coordinate fields 4 to 7 use 3 decimals; all other numbers give 0.
        /// </summary>
        [Vb6Reference("FldPrec")]
        public int InputFieldPrecision(int attributeNumber)
        {
            if (attributeNumber >= 4 && attributeNumber <= 7)
            {
                return 3;
            }
            else
            {
                return 0;
            }
        }

        [Vb6Reference("InstVars")]
        public void InitializeDialog(ref IDlgGetData getDataDialog)
        {
            getDataDialog.SetValueToInputField(1, LineWeightIndex);
            getDataDialog.SetValueToInputField(2, ColorIndex);
            getDataDialog.SetValueToInputField(3, LineTypeIndex);
            getDataDialog.SetValueToInputField(4, StartPointCoordinateY, InputFieldPrecision(4));
            getDataDialog.SetValueToInputField(5, StartPointCoordinateX, InputFieldPrecision(5));
            getDataDialog.SetValueToInputField(6, EndPointCoordinateY, InputFieldPrecision(6));
            getDataDialog.SetValueToInputField(7, EndPointCoordinateX, InputFieldPrecision(7));
        }

        /// <summary>
        /// Uses the same field-by-field read and validation as TitleText, then runs a length check
        /// once all seven fields pass. For example, a start of (10, 20) and an end of (10, 20) pass
        /// each field, but the length check shows error 4 and 6 is returned.
        /// </summary>
        [Vb6Reference("ChkGetVars")]
        public int ReadAndValidatePropertyValuesFromDialog(IDlgGetData getDataDialog)
        {
            for (int attributeIndex = 1; attributeIndex <= MaximalNumberOfAttributes; attributeIndex++)
            {
                if (!ReadPropertyValuesFromDialog(getDataDialog, attributeIndex))
                {
                    return attributeIndex;
                }

                if (!PropertyValueValidation(attributeIndex))
                {
                    return attributeIndex;
                }
            }

            return ValidateGeometricalLength();
        }

        /// <summary>
        /// Also fails on a zero-length line, after showing error 4.
        /// </summary>
        [Vb6Reference("ChkVars")]
        public bool Validate()
        {
            for (int attributeIndex = 1; attributeIndex <= MaximalNumberOfAttributes; attributeIndex++)
            {
                if (!PropertyValueValidation(attributeIndex))
                {
                    return false;
                }
            }

            return (ValidateGeometricalLength() == 0);
        }

        [Vb6Reference("ChkVal")]
        private bool PropertyValueValidation(int attributeNumber)
        {
            switch (attributeNumber)
            {
                case 3:
                    // Only an upper bound is tested: 127 passes and 128 shows error 1.
                    if (LineTypeIndex >= 128)
                    {
                        ShowErrorMessage(1);
                        return false;
                    }

                    break;

                case 4:
                    // As in TitleText, Y coordinates are bounded by LayoutWidth and X coordinates
                    // by LayoutDepth, inclusive at both ends; the start point reports error 2 and
                    // the end point error 3.
                    if (StartPointCoordinateY < 0 || StartPointCoordinateY > this.mTargetSystem.LayoutWidth)
                    {
                        ShowErrorMessage(2);
                        return false;
                    }

                    break;

                case 5:
                    if (StartPointCoordinateX < 0 || StartPointCoordinateX > this.mTargetSystem.LayoutDepth)
                    {
                        ShowErrorMessage(2);
                        return false;
                    }

                    break;

                case 6:
                    if (EndPointCoordinateY < 0 || EndPointCoordinateY > this.mTargetSystem.LayoutWidth)
                    {
                        ShowErrorMessage(3);
                        return false;
                    }

                    break;

                case 7:
                    if (EndPointCoordinateX < 0 || EndPointCoordinateX > this.mTargetSystem.LayoutDepth)
                    {
                        ShowErrorMessage(3);
                        return false;
                    }

                    break;
            }

            return true;
        }

        [Vb6Reference("GetVal")]
        private bool ReadPropertyValuesFromDialog(IDlgGetData getDataDialog, int inputFieldIndex)
        {
            bool inputFieldRead = false;
            int integerValue = 0;
            double realValue = 0;

            // Fields 1 to 3 are read as ints and every other number as a real, so a number above 7
            // still queries the dialog but is then dropped by the default case and returns false.
            if (inputFieldIndex >= 1 && inputFieldIndex <= 3)
            {
                inputFieldRead = getDataDialog.TryGetValueFromInputField(inputFieldIndex, ref integerValue);
            }
            else
            {
                inputFieldRead = getDataDialog.TryGetValueFromInputField(inputFieldIndex, ref realValue);
            }

            if (inputFieldRead)
            {
                switch (inputFieldIndex)
                {
                    case 1:
                        this.LineWeightIndex = integerValue;
                        break;

                    case 2:
                        this.ColorIndex = integerValue;
                        break;

                    case 3:
                        this.LineTypeIndex = integerValue;
                        break;

                    case 4:
                        this.StartPointCoordinateY = realValue;
                        break;

                    case 5:
                        this.StartPointCoordinateX = realValue;
                        break;

                    case 6:
                        this.EndPointCoordinateY = realValue;
                        break;

                    case 7:
                        this.EndPointCoordinateX = realValue;
                        break;

                    default:
                        inputFieldRead = false;
                        break;
                }
            }

            return inputFieldRead;
        }

        private void ShowErrorMessage(int errorNumber)
        {
            this.mTranslator.ShowErrorMessage(LineErrorMessageBaseIndex, errorNumber);
        }

        /// <summary>
        /// Compares the coordinates exactly, so 10.0 against 10.0001 already counts as a line. On a
        /// match it returns 6, the end-point Y field number, in place of a field number; 0 means
        /// the points differ.
        /// </summary>
        private int ValidateGeometricalLength()
        {
            if (StartPointCoordinateY == EndPointCoordinateY && StartPointCoordinateX == EndPointCoordinateX)
            {
                ShowErrorMessage(4);
                return 6;
            }

            return 0;
        }
    }
}
