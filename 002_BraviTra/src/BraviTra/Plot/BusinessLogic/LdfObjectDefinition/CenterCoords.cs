/*
 * Holds the attributes of a text item whose pattern must carry placeholders for two window centre
 * coordinates, and moves them to and from a numbered input dialog of 12 fields. The dialog setup,
 * the length and precision lookups, the reader and the per-field check all share the same field
 * numbers. ReadAndValidatePropertyValuesFromDialog reads and checks each field in order and
 * returns the first failing number or 0. Validate checks the held values and returns a flag. The
 * two paths differ only in which message a bad pattern shows, and neither runs a whole-object
 * check after the fields.
 */
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.Common.Enums;
using BraviTra.Plot.UI;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace BraviTra.Plot.BusinessLogic.LdfObjectDefinition
{
    internal class CenterCoords
    {
        /// <summary>
        /// Passed together with each error number to the translator's message display.
        /// </summary>
        private const int CenterCoordsErrorMessageBaseIndex = 1850;
        private const int AttributeCount = 12;

        private readonly ITranslator mTranslator;
        private readonly ITargetSystem mTargetSystem;

        /// <summary>
        /// Placeholder tokens that field 11 must contain, both of them, for the pattern to pass.
        /// </summary>
        public const string WindowCenterCoordinateE = "%WindowCenterCoordinateE%";
        public const string WindowCenterCoordinateN = "%WindowCenterCoordinateN%";

        public CenterCoords(ITranslator translator, ITargetSystem targetSystem)
        {
            mTranslator = translator ?? throw new ArgumentNullException(nameof(translator));
            mTargetSystem = targetSystem ?? throw new ArgumentNullException(nameof(targetSystem));

            // Construction needs a saved layout and a plot window for index 0; if either is
            // missing, construction throws.
            if (!mTargetSystem.LayoutSaved)
            {
                throw new ArgumentException($"Target system not ready. Layout not saved!");
            }
            if (!mTargetSystem.PlotWindowExists(0))
            {
                throw new ArgumentException($"No plot window in layout found!");
            }

            // The window defaults to the target system's first plot window, which field 1 later
            // checks again.
            PlotWindowIndex = mTargetSystem.FirstPlotWindowIndex;

            // Line weight, colour and font use the target system's title defaults. Orientation and
            // reference point stay 0, and Pattern and Format stay null, so a new object fails
            // Validate no later than field 11 until both are set.
            LineWeightIndex = mTargetSystem.DefaultTitleLineWeight;
            ColorIndex = mTargetSystem.DefaultTitleColor;
            FontType = mTargetSystem.DefaultFontType;
            FontSizeInMillimeter = mTargetSystem.DefaultFontSizeInMillimeter;
            HorizontalAlignment = HorizontalTextAlignment.Left;
            VerticalAlignment = VerticalTextAlignment.Base;
        }

        [Vb6Reference("WinId")]
        public int PlotWindowIndex { get; set; }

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

        /// <summary>
        /// Validation accepts 0 to 400 inclusive and stores 400 as 0.
        /// </summary>
        [Vb6Reference("TFontOri")]
        public double FontOrientationInGon { get; set; }

        public string Pattern { get; set; }
        public string Format { get; set; }

        public static int MaximalNumberOfAttributes => AttributeCount;

        [Vb6Reference("FldLen")]
        public int InputFieldLength(int attributeNumber)
        {
            // Field 11 has no case and, like any number outside 1 to 12, falls through to 64
            // characters; field 12 gets 11.
            switch (attributeNumber)
            {
                case 1: return 5;
                case 2:
                case 3: return 3;
                case 4:
                case 5: return 9;
                case 6:
                case 7: return 1;
                case 8: return 3;
                case 9:
                case 10: return 6;
                case 12: return 11;
            }
            return 64;
        }

        [Vb6Reference("FldPrec")]
        public int InputFieldPrecision(int attributeNumber)
        {
            // Reference coordinates get 3 decimals, and font size and orientation get 2; every
            // other field gets 0.
            switch (attributeNumber)
            {
                case 4:
                case 5: return 3;
                case 9:
                case 10: return 2;
            }
            return 0;
        }

        [Vb6Reference("InstVars")]
        public void InitializeDialog(ref IDlgGetData getDataDialog)
        {
            getDataDialog.SetValueToInputField(1, PlotWindowIndex);
            getDataDialog.SetValueToInputField(2, LineWeightIndex);
            getDataDialog.SetValueToInputField(3, ColorIndex);
            getDataDialog.SetValueToInputField(4, ReferencePointCoordinateY, InputFieldPrecision(4));
            getDataDialog.SetValueToInputField(5, ReferencePointCoordinateX, InputFieldPrecision(5));
            getDataDialog.SetValueToInputField(6, (int)HorizontalAlignment);
            getDataDialog.SetValueToInputField(7, (int)VerticalAlignment);
            getDataDialog.SetValueToInputField(8, FontType);
            getDataDialog.SetValueToInputField(9, FontSizeInMillimeter, InputFieldPrecision(9));
            getDataDialog.SetValueToInputField(10, FontOrientationInGon, InputFieldPrecision(10));
            getDataDialog.SetValueToInputField(11, Pattern);
            getDataDialog.SetValueToInputField(12, Format);
        }

        [Vb6Reference("ChkGetVars")]
        public int ReadAndValidatePropertyValuesFromDialog(IDlgGetData getDataDialog)
        {
            // Returns the number of the first field that cannot be read or that fails, leaving
            // earlier fields updated; 0 means all 12 passed.
            for (int attributeIndex = 1; attributeIndex <= MaximalNumberOfAttributes; attributeIndex++)
            {
                if (!ReadPropertyValuesFromDialog(getDataDialog, attributeIndex)) { return attributeIndex; }
                // false selects message 7 for a bad pattern.
                if (!PropertyValueValidation(attributeIndex, false)) { return attributeIndex; }
            }
            return 0;
        }

        [Vb6Reference("ChkVars")]
        public bool Validate()
        {
            for (int attributeIndex = 1; attributeIndex <= MaximalNumberOfAttributes; attributeIndex++)
            {
                // true selects message 6 for a bad pattern; the loop stops at the first failure.
                if (!PropertyValueValidation(attributeIndex, true)) { return false; }
            }
            return true;
        }

        [Vb6Reference("ChkVal")]
        private bool PropertyValueValidation(int attributeNumber, bool checkRequestedForLdfCheck)
        {
            switch (attributeNumber)
            {
                case 1:
                    {
                        // Window 0 is refused outright before the target system is asked whether
                        // the window exists; both failures give message 3.
                        if (PlotWindowIndex == 0) { ShowErrorMessage(3); return false; }
                        if (!mTargetSystem.PlotWindowExists(PlotWindowIndex)) { ShowErrorMessage(3); return false; }
                        break;
                    }
                case 4:
                    {
                        // Y is bounded by the layout width and X by its depth, both inclusive, and
                        // either failure gives message 1.
                        if (ReferencePointCoordinateY < 0 || ReferencePointCoordinateY > mTargetSystem.LayoutWidth) { ShowErrorMessage(1); return false; }
                        break;
                    }
                case 5:
                    {
                        if (ReferencePointCoordinateX < 0 || ReferencePointCoordinateX > mTargetSystem.LayoutDepth) { ShowErrorMessage(1); return false; }
                        break;
                    }
                case 9:
                    {
                        // Font size must be strictly positive; alignments, font type, line weight
                        // and colour get no check here.
                        if (FontSizeInMillimeter <= 0) { ShowErrorMessage(4); return false; }
                        break;
                    }
                case 10:
                    {
                        if (FontOrientationInGon < 0 || FontOrientationInGon > 400) { ShowErrorMessage(2); return false; }
                        // A full turn is normalised to 0, so validating changes the stored value;
                        // a value such as 400.5 is already refused above.
                        if (FontOrientationInGon == 400) { FontOrientationInGon = 0; }
                        break;
                    }
                case 11:
                    {
                        // Pattern must contain both placeholders; it is trimmed only after it
                        // passes. A pattern never given fails.
                        if (Pattern != null && Pattern.Contains(WindowCenterCoordinateE) && Pattern.Contains(WindowCenterCoordinateN))
                        {
                            Pattern = Pattern.Trim();
                        }
                        else
                        {
                            // Only the message differs between the two callers.
                            if (checkRequestedForLdfCheck) { ShowErrorMessage(6); } else { ShowErrorMessage(7); }
                            return false;
                        }
                        break;
                    }
                case 12:
                    {
                        if (string.IsNullOrEmpty(Format)) { ShowErrorMessage(5); return false; }
                        // Format must be a 0, an optional non-zero separator, three 0s, another
                        // optional separator and three more 0s. For example, 0000000 and 0'000.000
                        // match, but 00000000 does not.
                        if (!Regex.IsMatch(Format, "^0[^0]?000[^0]?000$")) { ShowErrorMessage(5); return false; }
                        break;
                    }
            }
            return true;
        }

        [Vb6Reference("GetVal")]
        private bool ReadPropertyValuesFromDialog(IDlgGetData getDataDialog, int inputFieldIndex)
        {
            bool propertyValueRead = false;

            int integerValue = 0;
            double doubleValue = 0;
            string stringValue = string.Empty;

            // Fields 6 to 8 are read as integers even though 6 and 7 hold alignments. Fields 11
            // and above are read as strings, and field numbers below 1 read nothing.
            int[] integerFieldIndexList = new[] { 1, 2, 3, 6, 7, 8 };
            int[] doubleFieldIndexList = new[] { 4, 5, 9, 10 };

            if (integerFieldIndexList.Contains(inputFieldIndex))
            {
                propertyValueRead = getDataDialog.TryGetValueFromInputField(inputFieldIndex, ref integerValue);
            }
            else if (doubleFieldIndexList.Contains(inputFieldIndex))
            {
                propertyValueRead = getDataDialog.TryGetValueFromInputField(inputFieldIndex, ref doubleValue);
            }
            else if (inputFieldIndex >= 11)
            {
                propertyValueRead = getDataDialog.TryGetValueFromInputField(inputFieldIndex, ref stringValue);
            }
            else
            {
                propertyValueRead = false;
            }

            if (propertyValueRead)
            {
                switch (inputFieldIndex)
                {
                    case 1: PlotWindowIndex = integerValue; break;
                    case 2: LineWeightIndex = integerValue; break;
                    case 3: ColorIndex = integerValue; break;
                    case 4: ReferencePointCoordinateY = doubleValue; break;
                    case 5: ReferencePointCoordinateX = doubleValue; break;
                    case 6: HorizontalAlignment = (HorizontalTextAlignment)integerValue; break;
                    case 7: VerticalAlignment = (VerticalTextAlignment)integerValue; break;
                    case 8: FontType = integerValue; break;
                    case 9: FontSizeInMillimeter = doubleValue; break;
                    case 10: FontOrientationInGon = doubleValue; break;
                    case 11: Pattern = stringValue; break;
                    case 12: Format = stringValue; break;
                    // Field numbers above 12 are read as strings but reported as unread.
                    default: propertyValueRead = false; break;
                }
            }

            return propertyValueRead;
        }

        private void ShowErrorMessage(int errorNumber)
        {
            mTranslator.ShowErrorMessage(CenterCoordsErrorMessageBaseIndex, errorNumber);
        }
    }
}
