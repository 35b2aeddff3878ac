/*
 * Holds the editable attributes of an arc drawn between two points with a signed radius, and moves
 * them to and from a numbered input dialog. Each attribute has a fixed field number from 1 to 8.
 * InitializeDialog, the length and precision lookups, the reader and the per-field check all use
 * that numbering, so it must stay the same in every one of them.
 * ReadAndValidatePropertyValuesFromDialog reads and checks the fields in ascending order, then
 * checks the geometry as a whole, and returns the number of the first field at fault or 0.
 * Validate runs the same checks on the values already held, and TryCalculateCenter supplies the
 * geometric part of both.
 */
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.UI;
using System;
using System.Linq;

namespace BraviTra.Plot.BusinessLogic.LdfObjectDefinition
{
    internal class Arc
    {
        /// <summary>
        /// Passed together with each error number to the translator's message display.
        /// </summary>
        private const int ArcErrorMessageBaseIndex = 1550;
        /// <summary>
        /// Upper bound of both field loops; it must match the highest field number that the reader
        /// and the dialog setup handle.
        /// </summary>
        private const int AttributeCount = 8;

        private readonly ITranslator mTranslator;
        private readonly ITargetSystem mTargetSystem;

        [Vb6Reference("SetDefaults, Class_Initialize, SetInitDefaults")]
        public Arc(ITranslator translator, ITargetSystem targetSystem)
        {
            mTranslator = translator ?? throw new ArgumentNullException(nameof(translator));
            mTargetSystem = targetSystem ?? throw new ArgumentNullException(nameof(targetSystem));

            // An arc can only be created once the target system reports its layout as saved;
            // otherwise construction throws.
            if (!mTargetSystem.LayoutSaved)
            {
                throw new ArgumentException($"Target system not ready. Layout not saved!");
            }

            // Only line weight and line type get explicit defaults. Coordinates and Radius start
            // at 0, so a new arc fails Validate at field 8 until a radius is set.
            LineWeightIndex = 1;
            LineTypeIndex = 0;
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

        /// <summary>
        /// Signed: the sign picks on which side of the chord the centre lies, and validation
        /// refuses 0.
        /// </summary>
        [Vb6Reference("Rln")]
        public double Radius { get; set; }

        public static int MaximalNumberOfAttributes => AttributeCount;

        [Vb6Reference("FldLen")]
        public int InputFieldLength(int attributeNumber) => (attributeNumber >= 1 && attributeNumber <= 3) ? 3 : 9;

        [Vb6Reference("FldPrec")]
        public int InputFieldPrecision(uint attributeNumber) => (attributeNumber >= 4 && attributeNumber <= 8) ? 3 : 0;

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
            getDataDialog.SetValueToInputField(8, Radius, InputFieldPrecision(8));
        }

        [Vb6Reference("Center")]
        public bool TryCalculateCenter(out double centerY, out double centerX)
        {
            // Starts from the chord midpoint and shifts it along the chord's perpendicular.
            // Example: start (Y 0, X 0), end (Y 6, X 0), Radius 5 gives chord 6 and factor 25/36 -
            // 0.25 = 0.444, whose root is 0.667. The centre is then Y 3, X 0 - 0.667 * 6 = -4,
            // which is 5 from both ends; Radius -5 gives X +4 instead.
            centerY = (StartPointCoordinateY + EndPointCoordinateY) / 2;
            centerX = (StartPointCoordinateX + EndPointCoordinateX) / 2;
            double deltaY = EndPointCoordinateY - StartPointCoordinateY;
            double deltaX = EndPointCoordinateX - StartPointCoordinateX;
            double chordLength = Math.Sqrt(Math.Pow(deltaY, 2) + Math.Pow(deltaX, 2));
            // Coincident end points give no chord and so no centre; the outputs still hold the
            // midpoint when false is returned.
            if (chordLength <= 0) { return false; }
            // Only the magnitude enters the distance; the sign is used below to choose the side.
            double radius = Math.Abs(Radius);
            double centerOffsetFactor = Math.Pow(radius, 2) / Math.Pow(chordLength, 2) - 0.25d;
            // A radius slightly shorter than half the chord is treated as exactly half the chord,
            // which puts the centre at the chord midpoint. The tolerance of -1.0 is applied to the
            // factor times the chord length, so it scales with the chord; beyond it the arc cannot
            // be built.
            if (centerOffsetFactor < 0d)
            {
                // Example with chord 6: radius 2 gives factor -0.139 and product -0.83, so it is
                // accepted and the centre is the midpoint. Radius 1.5 gives -0.1875 and -1.125, so
                // it is refused.
                if (centerOffsetFactor * chordLength < -1.0d) { return false; }
                centerOffsetFactor = 0d;
            }
            // The root times the coordinate differences is the centre's offset from the midpoint,
            // whose length works out to sqrt(r² - c²/4).
            centerOffsetFactor = Math.Sqrt(centerOffsetFactor);
            // A positive radius moves the centre by (+deltaX, -deltaY) times the factor and a
            // negative radius by the opposite vector, so the two signs give mirror centres across
            // the chord.
            if (Radius > 0d)
            {
                centerY += centerOffsetFactor * deltaX;
                centerX -= centerOffsetFactor * deltaY;
            }
            else
            {
                centerY -= centerOffsetFactor * deltaX;
                centerX += centerOffsetFactor * deltaY;
            }
            return true;
        }

        [Vb6Reference("ChkGetVars")]
        public int ReadAndValidatePropertyValuesFromDialog(IDlgGetData getDataDialog)
        {
            // Stops at the first field that cannot be read or that fails its check, and returns
            // that field number; properties read before it keep their new values.
            for (int attributeIndex = 1; attributeIndex <= MaximalNumberOfAttributes; attributeIndex++)
            {
                if (!ReadPropertyValuesFromDialog(getDataDialog, attributeIndex)) { return attributeIndex; }
                if (!PropertyValueValidation(attributeIndex)) { return attributeIndex; }
            }
            // Reached only after all 8 fields passed; returns 0, 6 or 8.
            return ValidateGeometricalDefinition();
        }

        [Vb6Reference("ChkVars")]
        public bool Validate()
        {
            // Same checks without reading the dialog, for values set through the properties; any
            // failure still shows its message.
            for (int attributeIndex = 1; attributeIndex <= MaximalNumberOfAttributes; attributeIndex++)
            {
                if (!PropertyValueValidation(attributeIndex)) { return false; }
            }
            return ValidateGeometricalDefinition() == 0;
        }

        [Vb6Reference("ChkVal")]
        private bool PropertyValueValidation(int attributeNumber)
        {
            switch (attributeNumber)
            {
                case 3:
                    {
                        // Line types of 128 and above are refused; fields 1 and 2 have no check
                        // here.
                        if (LineTypeIndex >= 128) { ShowErrorMessage(1); return false; }
                        break;
                    }
                case 4:
                    {
                        // Y coordinates are bounded by the layout width and X coordinates by its
                        // depth, both inclusive. Start point errors use message 2 and end point
                        // errors message 3.
                        if (StartPointCoordinateY < 0 || StartPointCoordinateY > mTargetSystem.LayoutWidth) { ShowErrorMessage(2); return false; }
                        break;
                    }
                case 5:
                    {
                        if (StartPointCoordinateX < 0 || StartPointCoordinateX > mTargetSystem.LayoutDepth) { ShowErrorMessage(2); return false; }
                        break;
                    }
                case 6:
                    {
                        if (EndPointCoordinateY < 0 || EndPointCoordinateY > mTargetSystem.LayoutWidth) { ShowErrorMessage(3); return false; }
                        break;
                    }
                case 7:
                    {
                        if (EndPointCoordinateX < 0 || EndPointCoordinateX > mTargetSystem.LayoutDepth) { ShowErrorMessage(3); return false; }
                        break;
                    }
                case 8:
                    {
                        // Message 5 is shared with the geometric radius checks below.
                        if (Radius == 0) { ShowErrorMessage(5); return false; }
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

            // Fields 1 to 3 are parsed as integers and all others as doubles; a field that cannot
            // be read leaves its property unchanged.
            int[] integerFieldIndexList = new[] { 1, 2, 3 };

            if (integerFieldIndexList.Contains(inputFieldIndex))
            {
                propertyValueRead = getDataDialog.TryGetValueFromInputField(inputFieldIndex, ref integerValue);
            }
            else
            {
                propertyValueRead = getDataDialog.TryGetValueFromInputField(inputFieldIndex, ref doubleValue);
            }

            if (propertyValueRead)
            {
                switch (inputFieldIndex)
                {
                    case 1: LineWeightIndex = integerValue; break;
                    case 2: ColorIndex = integerValue; break;
                    case 3: LineTypeIndex = integerValue; break;
                    case 4: StartPointCoordinateY = doubleValue; break;
                    case 5: StartPointCoordinateX = doubleValue; break;
                    case 6: EndPointCoordinateY = doubleValue; break;
                    case 7: EndPointCoordinateX = doubleValue; break;
                    case 8: Radius = doubleValue; break;
                    // Numbers outside 1 to 8 are reported as unread even when the dialog parsed
                    // them.
                    default: propertyValueRead = false; break;
                }
            }

            return propertyValueRead;
        }

        private void ShowErrorMessage(int errorNumber)
        {
            mTranslator.ShowErrorMessage(ArcErrorMessageBaseIndex, errorNumber);
        }

        [Vb6Reference("ChkDef")]
        private int ValidateGeometricalDefinition()
        {
            // Equal end points are blamed on field 6, the first end point field.
            if ((StartPointCoordinateY == EndPointCoordinateY) && (StartPointCoordinateX == EndPointCoordinateX))
            {
                ShowErrorMessage(4);
                return 6;
            }

            // A zero radius and a radius too short for the chord both report field 8 with message
            // 5.
            if (Radius == 0) { ShowErrorMessage(5); return 8; }

            if (!TryCalculateCenter(out _, out _))
            {
                ShowErrorMessage(5);
                return 8;
            }

            return 0;
        }
    }
}
