/*
 * Holds the attributes of a north symbol placed at a reference point in a plot window, and moves
 * them to and from a numbered input dialog of 6 fields. The dialog setup, the length and precision
 * lookups, the reader and the per-field check share the field numbers, so they must stay in step.
 * ReadAndValidatePropertyValuesFromDialog reads and checks each field in order and returns the
 * first failing number or 0, while Validate checks the held values and returns a flag. Only the
 * plot window and the reference point are checked; line weight, colour and symbol code are taken
 * as given.
 */
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.UI;
using System;
using System.Linq;

namespace BraviTra.Plot.BusinessLogic.LdfObjectDefinition
{
    internal class NorthSymbol
    {
        /// <summary>
        /// Passed together with each error number to the translator's message display.
        /// </summary>
        public const int NorthSymbolErrorMessageBaseIndex = 1350;
        private const int AttributeCount = 6;

        private readonly ITranslator mTranslator;
        private readonly ITargetSystem mTargetSystem;

        [Vb6Reference("SetDefaults, Class_Initialize")]
        public NorthSymbol(ITranslator translator, ITargetSystem targetSystem)
        {
            mTranslator = translator ?? throw new ArgumentNullException(nameof(translator));
            mTargetSystem = targetSystem ?? throw new ArgumentNullException(nameof(targetSystem));

            // Needs a saved layout and a plot window for index 0; if either is missing,
            // construction throws.
            if (!mTargetSystem.LayoutSaved)
            {
                throw new ArgumentException($"Target system not ready. Layout not saved!");
            }
            if (!mTargetSystem.PlotWindowExists(0))
            {
                throw new ArgumentException($"No plot window in layout found!");
            }

            // Window, line weight, colour and symbol come from the target system's defaults. The
            // reference point starts at 0,0, which passes the range checks whenever the layout
            // width and depth are not negative.
            PlotWindowIndex = mTargetSystem.FirstPlotWindowIndex;
            LineWeightIndex = mTargetSystem.DefaultNorthSymbolLineWeight;
            ColorIndex = mTargetSystem.DefaultNorthSymbolColor;
            SymbolCode = mTargetSystem.DefaultNorthSymbol;
        }

        [Vb6Reference("WinId")]
        public int PlotWindowIndex { get; set; }

        [Vb6Reference("lnwiidx")]
        public int LineWeightIndex { get; set; }

        [Vb6Reference("ColIdx")]
        public int ColorIndex { get; set; }

        [Vb6Reference("Ys")]
        public double ReferencePointCoordinateY { get; set; }

        [Vb6Reference("Xs")]
        public double ReferencePointCoordinateX { get; set; }

        [Vb6Reference("SymCode")]
        public int SymbolCode { get; set; }

        public static int MaximalNumberOfAttributes => AttributeCount;

        [Vb6Reference("FldLen")]
        public int InputFieldLength(int attributeNumber)
        {
            switch (attributeNumber)
            {
                // Field 1 gets 5 characters and the coordinates 9; fields 2, 3 and 6 and any other
                // number get 3.
                case 1: return 5;
                case 4:
                case 5: return 9;
            }
            return 3;
        }

        [Vb6Reference("FldPrec")]
        public int InputFieldPrecision(int attributeNumber)
        {
            // Only the coordinates carry 3 decimals.
            if (attributeNumber == 4 || attributeNumber == 5) { return 3; }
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
            getDataDialog.SetValueToInputField(6, SymbolCode);
        }

        [Vb6Reference("ChkGetVars")]
        public int ReadAndValidatePropertyValuesFromDialog(IDlgGetData getDataDialog)
        {
            // Stops at the first field that cannot be read or that fails its check, leaving
            // earlier fields updated, and returns its number; 0 means all 6 passed.
            for (int attributeIndex = 1; attributeIndex <= MaximalNumberOfAttributes; attributeIndex++)
            {
                if (!ReadPropertyValuesFromDialog(getDataDialog, attributeIndex)) { return attributeIndex; }
                if (!PropertyValueValidation(attributeIndex)) { return attributeIndex; }
            }
            return 0;
        }

        [Vb6Reference("ChkVars")]
        public bool Validate()
        {
            for (int attributeIndex = 1; attributeIndex <= MaximalNumberOfAttributes; attributeIndex++)
            {
                // Same per-field checks without touching the dialog; any failure still shows its
                // message.
                if (!PropertyValueValidation(attributeIndex)) { return false; }
            }
            return true;
        }

        [Vb6Reference("GetVal")]
        private bool ReadPropertyValuesFromDialog(IDlgGetData getDataDialog, int inputFieldIndex)
        {
            bool propertyValueRead = false;

            int integerValue = 0;
            double doubleValue = 0;

            // Everything not listed, including numbers outside 1 to 6, is read as a double;
            // numbers outside that range are then reported as unread.
            int[] integerFieldIndexList = new[] { 1, 2, 3, 6 };

            if (integerFieldIndexList.Contains(inputFieldIndex))
            {
                propertyValueRead = getDataDialog.TryGetValueFromInputField(inputFieldIndex, ref integerValue);
            }
            else
            {
                propertyValueRead = getDataDialog.TryGetValueFromInputField(inputFieldIndex, ref doubleValue);
            }

            // A field that cannot be read leaves its property unchanged.
            if (propertyValueRead)
            {
                switch (inputFieldIndex)
                {
                    case 1: PlotWindowIndex = integerValue; break;
                    case 2: LineWeightIndex = integerValue; break;
                    case 3: ColorIndex = integerValue; break;
                    case 4: ReferencePointCoordinateY = doubleValue; break;
                    case 5: ReferencePointCoordinateX = doubleValue; break;
                    case 6: SymbolCode = integerValue; break;
                    default: propertyValueRead = false; break;
                }
            }

            return propertyValueRead;
        }

        [Vb6Reference("ChkVal")]
        private bool PropertyValueValidation(int attributeNumber)
        {
            switch (attributeNumber)
            {
                case 1:
                    {
                        // Window 0 is refused before the target system is asked whether the window
                        // exists; both failures give message 3.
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
            }
            return true;
        }
        private void ShowErrorMessage(int errorNumber)
        {
            mTranslator.ShowErrorMessage(NorthSymbolErrorMessageBaseIndex, errorNumber);
        }
    }
}
