/*
 * Holds one user symbol's attributes (line weight, color, reference point, symbol code,
 * orientation) and moves them to and from a dialog whose input fields are numbered 1 to 6.
 * InitializeDialog fills the fields from the properties. ReadAndValidatePropertyValuesFromDialog
 * reads them back field by field, checks each one and stops at the first failure. Validate runs
 * the same checks on the current values without a dialog. Errors are reported through the
 * translator, and construction requires a target system whose layout has been saved.
 */
using System;
using System.Linq;
using BraviTra.Plot.Common.Attributes;

namespace BraviTra.Plot.BusinessLogic.LdfObjectDefinition
{
    internal class UserSymbol
    {
        private const int UserSymbolErrorMessageBaseIndex = 1350;
        /// <summary>
        /// Upper bound of both field loops; the read and validation switches and the length and
        /// precision lookups must cover the same numbers.
        /// </summary>
        private const int AttributeCount = 6;

        private readonly ITranslator mTranslator;
        private readonly ITargetSystem mTargetSystem;

        [Vb6Reference("SetDefaults, SetInitDefaults, Class_Initialize")]
        public UserSymbol(ITranslator translator, ITargetSystem targetSystem)
        {
            mTranslator = translator ?? throw new ArgumentNullException("translator");
            mTargetSystem = targetSystem ?? throw new ArgumentNullException("targetSystem");

            // Construction fails with ArgumentException before any defaults are set if the layout
            // is unsaved.
            if (!mTargetSystem.LayoutSaved)
            {
                throw new ArgumentException("Target system not ready. Layout not saved!");
            }

            // Only these two get non-zero defaults; color, reference point and orientation start
            // at 0.
            LineWeightIndex = 1;
            SymbolCode = 1;
        }

        #region public members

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

        [Vb6Reference("SymOri")]
        public double SymbolOrientationInGon { get; set; }

        public static int MaximalNumberOfAttributes => AttributeCount;

        /// <summary>
        /// Fields 3 and 4 (reference point) allow 9 characters and field 6 (orientation) allows 6;
        /// every other number, including the integer fields 1, 2 and 5, falls back to 3.
        /// </summary>
        [Vb6Reference("FldLen")]
        public int InputFieldLength(int attributeNumber)
        {
            switch (attributeNumber)
            {
                case 3:
                case 4:
                    return 9;

                case 6:
                    return 6;

                default:
                    return 3;
            }
        }

        /// <summary>
        /// Coordinates get 3 decimals, orientation 2, and integer fields 0.
        /// </summary>
        [Vb6Reference("FldPrec")]
        public int InputFieldPrecision(int attributeNumber)
        {
            if (attributeNumber == 3 ||
                attributeNumber == 4)
            {
                return 3;
            }
            else if (attributeNumber == 6)
            {
                return 2;
            }
            else
            {
                return 0;
            }
        }

        [Vb6Reference("InstVars")]
        public void InitializeDialog(ref BraviTra.Plot.UI.IDlgGetData getDataDialog)
        {
            // Field numbers here must match the cases in ReadPropertyValuesFromDialog so that a
            // dialog round trip writes each value back to the same property.
            getDataDialog.SetValueToInputField(1, LineWeightIndex);
            getDataDialog.SetValueToInputField(2, ColorIndex);
            getDataDialog.SetValueToInputField(3, ReferencePointCoordinateY, InputFieldPrecision(3));
            getDataDialog.SetValueToInputField(4, ReferencePointCoordinateX, InputFieldPrecision(4));
            getDataDialog.SetValueToInputField(5, SymbolCode);
            getDataDialog.SetValueToInputField(6, SymbolOrientationInGon, InputFieldPrecision(6));
        }

        [Vb6Reference("ChkGetVars")]
        public int ReadAndValidatePropertyValuesFromDialog(BraviTra.Plot.UI.IDlgGetData getDataDialog)
        {
            // Each field is read and then checked before the next one is read. A failure at field
            // i returns i, but the properties read before it stay assigned.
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

            // Zero means every field was read and accepted.
            return 0;
        }

        /// <summary>
        /// Same checks as the dialog path. Because of the orientation rule, this can also rewrite
        /// 400 gon to 0.
        /// </summary>
        [Vb6Reference("ChkVars")]
        public bool Validate()
        {
            for (int i = 1; i <= MaximalNumberOfAttributes; i++)
            {
                if (!PropertyValueValidation(i))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region private methods

        [Vb6Reference("GetVal")]
        private bool ReadPropertyValuesFromDialog(BraviTra.Plot.UI.IDlgGetData getDataDialog, int inputFieldIndex)
        {
            bool propertyValueRead = false;
            int intValue = 0;
            double doubleValue = 0.0;

            // Fields 1, 2 and 5 are parsed as integers and all others as doubles; an index outside
            // 1..6 is read as a double and then rejected by the default case.
            if (new int[] { 1, 2, 5 }.Contains(inputFieldIndex))
            {
                propertyValueRead = getDataDialog.TryGetValueFromInputField(inputFieldIndex, ref intValue);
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
                        LineWeightIndex = intValue;
                        break;

                    case 2:
                        ColorIndex = intValue;
                        break;

                    case 3:
                        ReferencePointCoordinateY = doubleValue;
                        break;

                    case 4:
                        ReferencePointCoordinateX = doubleValue;
                        break;

                    case 5:
                        SymbolCode = intValue;
                        break;

                    case 6:
                        SymbolOrientationInGon = doubleValue;
                        break;

                    default:
                        propertyValueRead = false;
                        break;
                }
            }

            return propertyValueRead;
        }

        [Vb6Reference("ChkVal")]
        private bool PropertyValueValidation(int attributeNumber)
        {
            switch (attributeNumber)
            {
                case 3:
                    // Bounds are inclusive: with a LayoutWidth of 420, a Y of 420 passes and 420.1
                    // fails with message 1.
                    if (ReferencePointCoordinateY < 0 || ReferencePointCoordinateY > mTargetSystem.LayoutWidth)
                    {
                        ShowErrorMessage(1);
                        return false;
                    }
                    break;

                case 4:
                    if (ReferencePointCoordinateX < 0 || ReferencePointCoordinateX > mTargetSystem.LayoutDepth)
                    {
                        ShowErrorMessage(1);
                        return false;
                    }
                    break;

                case 6:
                    // Accepts 0 to 400 inclusive, then maps 400 to 0, so the stored angle ends up
                    // in [0, 400); fields 1, 2 and 5 are not range-checked.
                    if (SymbolOrientationInGon < 0 || SymbolOrientationInGon > 400)
                    {
                        ShowErrorMessage(2);
                        return false;
                    }
                    else if (SymbolOrientationInGon == 400) // User input 400 gon to define 0 [gon].
                    {
                        SymbolOrientationInGon = 0;
                    }
                    break;

                default:
                    break;
            }

            return true;
        }

        /// <summary>
        /// Errors go out as a base index plus a local number; for example, a bad orientation calls
        /// the translator with (1350, 2).
        /// </summary>
        private void ShowErrorMessage(int errorNumber)
        {
            mTranslator.ShowErrorMessage(UserSymbolErrorMessageBaseIndex, errorNumber);
        }

        #endregion
    }
}
