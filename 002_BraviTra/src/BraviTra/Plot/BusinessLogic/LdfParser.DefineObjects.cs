/*
 * Fills in the attributes of one imported layout object from the LDF statement being scanned. Each
 * Define method casts mImportedLayoutControlData.ImportedData.RawObject to its object type and
 * branches on CurrentIdentifier. For most attributes it then calls GetEqualSymbol, then
 * NoUserInput with the attribute's number, then a value reader such as
 * ParseVariableToMaxIntegerValue255, GetPositive, GetCoordinate or GetString. All steps report
 * through one ErrorCode passed by ref, and the && chains stop at the first step that returns
 * false, so later readers are skipped after a failure. An identifier a method does not handle
 * gives WrongIdentifier, and a pen colour is refused with WrongIdentifier while
 * mTargetSystem.CurrentLdfVersion is 0.
 */
using BraviTra.Plot.BusinessLogic.LdfObjectDefinition;
using BraviTra.Plot.BusinessLogic.Model;
using BraviTra.Plot.BusinessLogic.Parsing;
using BraviTra.Plot.BusinessLogic.Parsing.Enums;
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.Common.Enums;
using BraviTra.Plot.Common.Math;
using System;

namespace BraviTra.Plot.BusinessLogic
{
    internal partial class LdfParser : IParser, IDisposable
    {
        /// <summary>
        /// Handles one attribute of a Line: pen width, pen colour, start position, end position or
        /// line type. Unlike the other Define methods, the attribute numbers come from
        /// LdfLineIndices rather than literals, so the numbering must match that enum.
        /// </summary>
        [Vb6Reference("DefLine")]
        private ErrorCode DefineLine()
        {
            // Starts as Ok. The helpers below may overwrite it, and their false returns are what
            // make the && chains skip the value reader.
            ErrorCode errorCode = ErrorCode.Ok;
            // The caller must have stored a Line in RawObject. With any other type the as-cast
            // yields null, and the first property assignment below would throw a
            // NullReferenceException.
            Line line = mImportedLayoutControlData.ImportedData.RawObject as Line;
            if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.PenwidthId))
            {
                // GetEqualSymbol runs first, and NoUserInput only if it returned true. The weight
                // is parsed only when both return true, so a missing equal sign leaves
                // LineWeightIndex unchanged.
                if ((GetEqualSymbol(ref errorCode) && NoUserInput((int)LdfLineIndices.LineWeight, ref errorCode)))
                {
                    // The reader's result is assigned even when the reader itself sets an error
                    // code, so the returned ErrorCode, not the field, tells whether the value is
                    // usable.
                    line.LineWeightIndex = ParseVariableToMaxIntegerValue255(ref errorCode);
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.PencolorId))
            {
                // Pen colour is not accepted in LDF version 0. The identifier is reported as
                // WrongIdentifier before the equal sign is even read.
                if ((mTargetSystem.CurrentLdfVersion == 0))
                {
                    errorCode = ErrorCode.WrongIdentifier;
                }
                else if ((GetEqualSymbol(ref errorCode) && NoUserInput((int)LdfLineIndices.Color, ref errorCode)))
                {
                    line.ColorIndex = ParseVariableToMaxIntegerValue255(ref errorCode);
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.PositionId))
            {
                // GetCoordinateIds leaves the axis in CurrentIdentifier. Only YId and XId assign a
                // value; for any other result the coordinate stays as it was and errorCode keeps
                // whatever GetCoordinateIds set.
                if (GetCoordinateIds(ref errorCode))
                {
                    if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.YId))
                    {
                        // The LdfLineIndices entry tells GetCoordinate which attribute slot it is
                        // filling, and Y and X each have their own entry.
                        line.StartPointCoordinateY = GetCoordinate((int)LdfLineIndices.StartPointCoordinateY, ref errorCode);
                    }
                    else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.XId))
                    {
                        // Example: if GetCoordinateIds leaves XId current, only
                        // StartPointCoordinateX changes and StartPointCoordinateY keeps its
                        // earlier value. Setting both axes takes two position statements.
                        line.StartPointCoordinateX = GetCoordinate((int)LdfLineIndices.StartPointCoordinateX, ref errorCode);
                    }
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.EndposId))
            {
                // End position uses the same axis dispatch as the start position, with the
                // end-point indices.
                if (GetCoordinateIds(ref errorCode))
                {
                    if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.YId))
                    {
                        line.EndPointCoordinateY = GetCoordinate((int)LdfLineIndices.EndPointCoordinateY, ref errorCode);
                    }
                    else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.XId))
                    {
                        line.EndPointCoordinateX = GetCoordinate((int)LdfLineIndices.EndPointCoordinateX, ref errorCode);
                    }
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.LinetypeId))
            {
                if ((GetEqualSymbol(ref errorCode) && NoUserInput((int)LdfLineIndices.LineType, ref errorCode)))
                {
                    line.LineTypeIndex = ParseVariableToMaxIntegerValue255(ref errorCode);
                }
            }
            else
            {
                // Any other identifier is not a Line attribute.
                errorCode = ErrorCode.WrongIdentifier;
            }
            return errorCode;
        }

        /// <summary>
        /// Handles one attribute of a TitleText. The literal attribute numbers are 0 pen width, 1
        /// pen colour, 2 and 3 position Y and X, 4 and 5 horizontal and vertical alignment, 6 font
        /// code, 7 font size, 8 angle and 9 text.
        /// </summary>
        [Vb6Reference("DefTxt")]
        private ErrorCode DefineTitleText()
        {
            ErrorCode errorCode = ErrorCode.Ok;
            // RawObject must hold a TitleText here. Otherwise the cast gives null and the
            // assignments below throw.
            TitleText titleText = mImportedLayoutControlData.ImportedData.RawObject as TitleText;
            if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.PenwidthId))
            {
                if ((GetEqualSymbol(ref errorCode) && NoUserInput(0, ref errorCode)))
                {
                    titleText.LineWeightIndex = ParseVariableToMaxIntegerValue255(ref errorCode);
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.PencolorId))
            {
                if ((mTargetSystem.CurrentLdfVersion == 0))
                {
                    errorCode = ErrorCode.WrongIdentifier;
                }
                else if ((GetEqualSymbol(ref errorCode) && NoUserInput(1, ref errorCode)))
                {
                    titleText.ColorIndex = ParseVariableToMaxIntegerValue255(ref errorCode);
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.PositionId))
            {
                if (GetCoordinateIds(ref errorCode))
                {
                    if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.YId))
                    {
                        // Y takes attribute 2 and X attribute 3, the Y-before-X order that every
                        // literal-numbered object in this file follows.
                        titleText.ReferencePointCoordinateY = GetCoordinate(2, ref errorCode);
                    }
                    else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.XId))
                    {
                        titleText.ReferencePointCoordinateX = GetCoordinate(3, ref errorCode);
                    }
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.TextalignId))
            {
                // TEXTALIGN takes a second identifier before the equal sign. After GetIdentifier
                // succeeds, CurrentIdentifier should be HorizontalId or VerticalId, and that
                // choice decides which attribute is read.
                if (GetIdentifier(ref errorCode))
                {
                    // The value -1 is only ever kept together with a WrongIdentifier error. In
                    // that case the `errorCode == ErrorCode.Ok` test short-circuits, so NoUserInput never
                    // receives -1.
                    int attributeIndex = -1;
                    // Horizontal maps to attribute 4 and vertical to attribute 5. The same number
                    // is passed to NoUserInput and later picks which alignment keywords are
                    // accepted.
                    if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.HorizontalId))
                    {
                        attributeIndex = 4;
                    }
                    else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.VerticalId))
                    {
                        attributeIndex = 5;
                    }
                    else
                    {
                        errorCode = ErrorCode.WrongIdentifier;
                    }
                    if ((errorCode == ErrorCode.Ok) && GetEqualSymbol(ref errorCode) && NoUserInput(attributeIndex, ref errorCode))
                    {
                        // The value after the equal sign must itself be an identifier symbol. Any
                        // other symbol type gives NoIdentifier.
                        if ((mImportedLayoutControlData.CurrentSymbol == SymbolType.Identifier))
                        {
                            // Attribute 4 accepts only LeftId, MidId and RightId. Otherwise the
                            // attribute is 5 and only the five vertical keywords count. Example:
                            // TopId given for horizontal alignment ends in WrongIdentifier.
                            if ((attributeIndex == 4))
                            {
                                if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.LeftId))
                                {
                                    titleText.HorizontalAlignment = HorizontalTextAlignment.Left;
                                }
                                else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.MidId))
                                {
                                    titleText.HorizontalAlignment = HorizontalTextAlignment.Middle;
                                }
                                else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.RightId))
                                {
                                    titleText.HorizontalAlignment = HorizontalTextAlignment.Right;
                                }
                                else
                                {
                                    errorCode = ErrorCode.WrongIdentifier;
                                }
                            }
                            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.TopId))
                            {
                                titleText.VerticalAlignment = VerticalTextAlignment.Top;
                            }
                            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.CapId))
                            {
                                titleText.VerticalAlignment = VerticalTextAlignment.Cap;
                            }
                            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.HalfId))
                            {
                                titleText.VerticalAlignment = VerticalTextAlignment.Half;
                            }
                            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.BaseId))
                            {
                                titleText.VerticalAlignment = VerticalTextAlignment.Base;
                            }
                            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.BottomId))
                            {
                                titleText.VerticalAlignment = VerticalTextAlignment.Bottom;
                            }
                            else
                            {
                                errorCode = ErrorCode.WrongIdentifier;
                            }
                        }
                        else
                        {
                            errorCode = ErrorCode.NoIdentifier;
                        }
                    }
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.FontcodeId))
            {
                if ((GetEqualSymbol(ref errorCode) && NoUserInput(6, ref errorCode)))
                {
                    // The font code goes through the same 255-limited integer reader used for pen
                    // indices.
                    titleText.FontType = ParseVariableToMaxIntegerValue255(ref errorCode);
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.FontsizeId))
            {
                if ((GetEqualSymbol(ref errorCode) && NoUserInput(7, ref errorCode)))
                {
                    // Font size is read with GetPositive and stored as returned.
                    titleText.FontSizeInMillimeter = GetPositive(ref errorCode);
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.AngleId))
            {
                if ((GetEqualSymbol(ref errorCode) && NoUserInput(8, ref errorCode)))
                {
                    // Orientation is in gon, where 400 is a full turn, and the property is
                    // assigned before any check. Examples: 450 gives Domain, exactly 400 is folded
                    // to 0, and 399.5 is kept.
                    titleText.FontOrientationInGon = GetPositive(ref errorCode);
                    // The range check runs only when GetPositive succeeded. Otherwise its error is
                    // returned unchanged.
                    if ((errorCode == ErrorCode.Ok))
                    {
                        if ((titleText.FontOrientationInGon > 400))
                        {
                            errorCode = ErrorCode.Domain;
                        }
                        else if ((titleText.FontOrientationInGon == 400))
                        {
                            titleText.FontOrientationInGon = 0;
                        }
                    }
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.TextId))
            {
                if ((GetEqualSymbol(ref errorCode) && NoUserInput(9, ref errorCode)))
                {
                    // GetString supplies the text, and its result is stored whatever error code it
                    // sets, like the other readers.
                    titleText.Text = GetString(ref errorCode);
                }
            }
            else
            {
                errorCode = ErrorCode.WrongIdentifier;
            }

            return errorCode;
        }

        /// <summary>
        /// Handles one attribute of a UserSymbol, numbered 0 pen width, 1 pen colour, 2 and 3
        /// position Y and X, 4 symbol code and 5 angle.
        /// </summary>
        [Vb6Reference("DefUserSym")]
        private ErrorCode DefineUserSymbol()
        {
            ErrorCode errorCode = ErrorCode.Ok;
            // RawObject must hold a UserSymbol. Otherwise the cast gives null and the assignments
            // below throw.
            UserSymbol userSymbol = mImportedLayoutControlData.ImportedData.RawObject as UserSymbol;
            if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.PenwidthId))
            {
                if ((GetEqualSymbol(ref errorCode) && NoUserInput(0, ref errorCode)))
                {
                    userSymbol.LineWeightIndex = ParseVariableToMaxIntegerValue255(ref errorCode);
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.PencolorId))
            {
                if ((mTargetSystem.CurrentLdfVersion == 0))
                {
                    errorCode = ErrorCode.WrongIdentifier;
                }
                else if ((GetEqualSymbol(ref errorCode) && NoUserInput(1, ref errorCode)))
                {
                    userSymbol.ColorIndex = ParseVariableToMaxIntegerValue255(ref errorCode);
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.PositionId))
            {
                if (GetCoordinateIds(ref errorCode))
                {
                    if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.YId))
                    {
                        // Same position numbering as TitleText: Y is 2 and X is 3.
                        userSymbol.ReferencePointCoordinateY = GetCoordinate(2, ref errorCode);
                    }
                    else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.XId))
                    {
                        userSymbol.ReferencePointCoordinateX = GetCoordinate(3, ref errorCode);
                    }
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.SymcodeId))
            {
                if ((GetEqualSymbol(ref errorCode) && NoUserInput(4, ref errorCode)))
                {
                    // Symbol code uses the 255-limited integer reader.
                    userSymbol.SymbolCode = ParseVariableToMaxIntegerValue255(ref errorCode);
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.AngleId))
            {
                if ((GetEqualSymbol(ref errorCode) && NoUserInput(5, ref errorCode)))
                {
                    // Same gon handling as the title text angle: above 400 is a Domain error and
                    // exactly 400 becomes 0. The check runs only after a successful read.
                    userSymbol.SymbolOrientationInGon = GetPositive(ref errorCode);
                    if ((errorCode == ErrorCode.Ok))
                    {
                        if ((userSymbol.SymbolOrientationInGon > 400))
                        {
                            errorCode = ErrorCode.Domain;
                        }
                        else if ((userSymbol.SymbolOrientationInGon == 400))
                        {
                            userSymbol.SymbolOrientationInGon = 0;
                        }
                    }
                }
            }
            else
            {
                errorCode = ErrorCode.WrongIdentifier;
            }
            return errorCode;
        }

        /// <summary>
        /// Handles one attribute of a NorthSymbol. Its window id takes attribute 0, which shifts
        /// pen width, pen colour, position Y and X, and symbol code to 1 through 5.
        /// </summary>
        [Vb6Reference("DefNorthSym")]
        private ErrorCode DefineNorthSymbol()
        {
            ErrorCode errorCode = ErrorCode.Ok;
            // RawObject must hold a NorthSymbol. Otherwise the cast gives null and the assignments
            // below throw.
            NorthSymbol northSymbol = mImportedLayoutControlData.ImportedData.RawObject as NorthSymbol;
            if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.WinidId))
            {
                if ((GetEqualSymbol(ref errorCode) && NoUserInput(0, ref errorCode)))
                {
                    // The window index is read with the 65535-limited reader, not the 255 variant
                    // used for pen and symbol codes.
                    northSymbol.PlotWindowIndex = ParseVariableToMaxIntegerValue65535(ref errorCode);
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.PenwidthId))
            {
                if ((GetEqualSymbol(ref errorCode) && NoUserInput(1, ref errorCode)))
                {
                    northSymbol.LineWeightIndex = ParseVariableToMaxIntegerValue255(ref errorCode);
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.PencolorId))
            {
                // Pen colour is refused in LDF version 0, as for every object type in this file.
                if ((mTargetSystem.CurrentLdfVersion == 0))
                {
                    errorCode = ErrorCode.WrongIdentifier;
                }
                else if ((GetEqualSymbol(ref errorCode) && NoUserInput(2, ref errorCode)))
                {
                    northSymbol.ColorIndex = ParseVariableToMaxIntegerValue255(ref errorCode);
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.PositionId))
            {
                if (GetCoordinateIds(ref errorCode))
                {
                    if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.YId))
                    {
                        // Position Y and X are 3 and 4 here because attribute 0 is taken by the
                        // window id.
                        northSymbol.ReferencePointCoordinateY = GetCoordinate(3, ref errorCode);
                    }
                    else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.XId))
                    {
                        northSymbol.ReferencePointCoordinateX = GetCoordinate(4, ref errorCode);
                    }
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.SymcodeId))
            {
                if ((GetEqualSymbol(ref errorCode) && NoUserInput(5, ref errorCode)))
                {
                    northSymbol.SymbolCode = ParseVariableToMaxIntegerValue255(ref errorCode);
                }
            }
            else
            {
                errorCode = ErrorCode.WrongIdentifier;
            }
            return errorCode;
        }

        /// <summary>
        /// Handles one attribute of a PlotWindow. Numbering: 0 window id, 1 pen width, 2 pen
        /// colour, 3/4 POSITION Y/X, 5/6 ENDPOS Y/X, 7/8 world position Y/X, 9 angle, 10 scale, 11
        /// the feature list with 12 to 17 tied to it, 18 window mode, 19 to 22 ruler distances, 23
        /// ruler width, 24 ruler alignment and 25 hiding distance.
        /// </summary>
        private ErrorCode DefinePlotWindow()
        {
            ErrorCode errorCode = ErrorCode.Ok;
            // RawObject must hold a PlotWindow. Otherwise the cast gives null and the assignments
            // below throw.
            PlotWindow plotWindow = mImportedLayoutControlData.ImportedData.RawObject as PlotWindow;
            if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.WinidId))
            {
                if ((GetEqualSymbol(ref errorCode) && NoUserInput(0, ref errorCode)))
                {
                    // The window index uses the 65535-limited reader, like the north symbol's
                    // PlotWindowIndex.
                    plotWindow.WindowIndex = ParseVariableToMaxIntegerValue65535(ref errorCode);
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.PenwidthId))
            {
                if ((GetEqualSymbol(ref errorCode) && NoUserInput(1, ref errorCode)))
                {
                    plotWindow.LineWeightIndex = ParseVariableToMaxIntegerValue255(ref errorCode);
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.PencolorId))
            {
                if ((mTargetSystem.CurrentLdfVersion == 0))
                {
                    errorCode = ErrorCode.WrongIdentifier;
                }
                else if ((GetEqualSymbol(ref errorCode) && NoUserInput(2, ref errorCode)))
                {
                    plotWindow.ColorIndex = ParseVariableToMaxIntegerValue255(ref errorCode);
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.PositionId))
            {
                if (GetCoordinateIds(ref errorCode))
                {
                    if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.YId))
                    {
                        // POSITION fills the BottomLeftCorner properties and ENDPOS the
                        // TopRightCorner properties, each with its own Y and X attribute numbers.
                        plotWindow.BottomLeftCornerPlanCoordinateYInMm = GetCoordinate(3, ref errorCode);
                    }
                    else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.XId))
                    {
                        plotWindow.BottomLeftCornerPlanCoordinateXInMm = GetCoordinate(4, ref errorCode);
                    }
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.EndposId))
            {
                if (GetCoordinateIds(ref errorCode))
                {
                    if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.YId))
                    {
                        plotWindow.TopRightCornerPlanCoordinateYInMm = GetCoordinate(5, ref errorCode);
                    }
                    else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.XId))
                    {
                        plotWindow.TopRightCornerPlanCoordinateXInMm = GetCoordinate(6, ref errorCode);
                    }
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.WorldposId))
            {
                // World position is read through GetDoubleAttribute, which writes the number into
                // worldCoordinate and reports success by its return value. The property is
                // assigned only on true, so a failed read leaves the previous world coordinate in
                // place.
                if (GetCoordinateIds(ref errorCode))
                {
                    double worldCoordinate = 0;
                    if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.YId))
                    {
                        if (GetDoubleAttribute(7, ref worldCoordinate, ref errorCode))
                        {
                            plotWindow.WindowMiddlePointWorldCoordinateY = worldCoordinate;
                        }
                    }
                    else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.XId) && GetDoubleAttribute(8, ref worldCoordinate, ref errorCode))
                    {
                        // For X, the axis test and the read share one condition, so
                        // GetDoubleAttribute is called only when the axis really is XId.
                        plotWindow.WindowMiddlePointWorldCoordinateX = worldCoordinate;
                    }
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.AngleId))
            {
                if ((GetEqualSymbol(ref errorCode) && NoUserInput(9, ref errorCode)))
                {
                    // The rotation angle is stored exactly as GetPositive returns it.
                    plotWindow.RotationAngleOfSituationInGon = GetPositive(ref errorCode);
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.ScaleId))
            {
                if ((GetEqualSymbol(ref errorCode) && NoUserInput(10, ref errorCode)))
                {
                    // The result of GetPositive goes through Vb6Math.AbsoluteIntValue before being
                    // stored as WindowScale. This conversion happens even when GetPositive
                    // reported an error.
                    plotWindow.WindowScale = Vb6Math.AbsoluteIntValue(GetPositive(ref errorCode));
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.FeaturesId))
            {
                // The equal sign is tested apart from NoUserInput. That way the attribute update
                // after the flag list runs whenever errorCode is still Ok, whatever NoUserInput
                // returned.
                if (GetEqualSymbol(ref errorCode))
                {
                    if (NoUserInput(11, ref errorCode))
                    {
                        // All eight flags are cleared first, so the list is the complete set. A
                        // flag not named in this statement ends up false, even if an earlier
                        // FEATURES statement set it.
                        plotWindow.DrawFrameBorder = false;
                        plotWindow.DrawGrid = false;
                        plotWindow.DrawLeftGridRuler = false;
                        plotWindow.DrawBottomGridRuler = false;
                        plotWindow.DrawRightGridRuler = false;
                        plotWindow.DrawTopGridRuler = false;
                        plotWindow.DrawNorthSymbol = false;
                        plotWindow.HideLineOnConflict = false;
                        // Reads identifiers until end of line or the first error. Example:
                        // WinframeId then NorthsymId sets DrawFrameBorder and DrawNorthSymbol true
                        // and leaves the other six false, and an empty list leaves all eight
                        // false.
                        while ((errorCode == ErrorCode.Ok) && mImportedLayoutControlData.CurrentSymbol != SymbolType.EndOfLine)
                        {
                            if ((mImportedLayoutControlData.CurrentSymbol == SymbolType.Identifier))
                            {
                                if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.WinframeId))
                                {
                                    plotWindow.DrawFrameBorder = true;
                                }
                                else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.GridsymId))
                                {
                                    plotWindow.DrawGrid = true;
                                }
                                else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.LeftlabelId))
                                {
                                    plotWindow.DrawLeftGridRuler = true;
                                }
                                else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.LowerlabelId))
                                {
                                    plotWindow.DrawBottomGridRuler = true;
                                }
                                else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.RightlabelId))
                                {
                                    plotWindow.DrawRightGridRuler = true;
                                }
                                else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.UpperlabelId))
                                {
                                    plotWindow.DrawTopGridRuler = true;
                                }
                                else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.NorthsymId))
                                {
                                    plotWindow.DrawNorthSymbol = true;
                                }
                                else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.HidelnId))
                                {
                                    plotWindow.HideLineOnConflict = true;
                                }
                                else
                                {
                                    errorCode = ErrorCode.WrongIdentifier;
                                }
                                // NextSymbol advances only after a recognised flag. On an error
                                // the loop exits with the offending symbol still current.
                                if ((errorCode == ErrorCode.Ok))
                                {
                                    NextSymbol();
                                }
                            }
                            else if (mImportedLayoutControlData.CurrentSymbol != SymbolType.EndOfLine)
                            {
                                // Any symbol in the list that is neither an identifier nor end of
                                // line stops parsing with NoIdentifier.
                                errorCode = ErrorCode.NoIdentifier;
                            }
                        }
                    }
                    if ((errorCode == ErrorCode.Ok))
                    {
                        // Attributes 12 to 17 take the input mode of attribute 11, the FEATURES
                        // attribute, while each keeps its own prompt text. They therefore follow
                        // the feature list's input mode.
                        for (int attributeIndex = 12; attributeIndex <= 17; attributeIndex++)
                        {
                            UpdateAttributeInfo(attributeIndex, mImportedLayoutControlData.ImportedData.InputInformationAttributes[11].AttributeInputMode, mImportedLayoutControlData.ImportedData.InputInformationAttributes[attributeIndex].InputRequestPromptText);
                        }
                    }
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.WinmodeId))
            {
                // WINMODE takes an identifier value. FullId gives FullWindow and SelectedId gives
                // Selected; other identifiers are WrongIdentifier and non-identifiers
                // NoIdentifier.
                if ((GetEqualSymbol(ref errorCode) && NoUserInput(18, ref errorCode)))
                {
                    if ((mImportedLayoutControlData.CurrentSymbol == SymbolType.Identifier))
                    {
                        if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.FullId))
                        {
                            plotWindow.WindowMode = DisplayMode.FullWindow;
                        }
                        else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.SelectedId))
                        {
                            plotWindow.WindowMode = DisplayMode.Selected;
                        }
                        else
                        {
                            errorCode = ErrorCode.WrongIdentifier;
                        }
                    }
                    else
                    {
                        errorCode = ErrorCode.NoIdentifier;
                    }
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.DistanceId))
            {
                // DISTANCE names its target with a second identifier before the equal sign. Left,
                // lower, right and upper label select 19 to 22 and HidelnId selects 25; 23 and 24
                // belong to LABELWIDTH and LABELALIGN.
                if (GetIdentifier(ref errorCode))
                {
                    // Stays 0 only together with WrongIdentifier. The errorCode test below then
                    // stops before NoUserInput sees it.
                    int attributeIndex = 0;
                    if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.LeftlabelId))
                    {
                        attributeIndex = 19;
                    }
                    else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.LowerlabelId))
                    {
                        attributeIndex = 20;
                    }
                    else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.RightlabelId))
                    {
                        attributeIndex = 21;
                    }
                    else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.UpperlabelId))
                    {
                        attributeIndex = 22;
                    }
                    else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.HidelnId))
                    {
                        attributeIndex = 25;
                    }
                    else
                    {
                        errorCode = ErrorCode.WrongIdentifier;
                    }
                    if ((errorCode == ErrorCode.Ok) && GetEqualSymbol(ref errorCode) && NoUserInput(attributeIndex, ref errorCode))
                    {
                        // The same number picks the target property. Example: HidelnId gives 25,
                        // so the value goes to HidingDistanceOnLineConflict. Distances are read
                        // with GetDouble rather than GetPositive.
                        if ((attributeIndex == 19))
                        {
                            plotWindow.DistanceBetweenCenterToLeftGridRuler = GetDouble(ref errorCode);
                        }
                        else if ((attributeIndex == 20))
                        {
                            plotWindow.DistanceBetweenCenterToBottomGridRuler = GetDouble(ref errorCode);
                        }
                        else if ((attributeIndex == 21))
                        {
                            plotWindow.DistanceBetweenCenterToRightGridRuler = GetDouble(ref errorCode);
                        }
                        else if ((attributeIndex == 22))
                        {
                            plotWindow.DistanceBetweenCenterToTopGridRuler = GetDouble(ref errorCode);
                        }
                        else if ((attributeIndex == 25))
                        {
                            plotWindow.HidingDistanceOnLineConflict = GetDouble(ref errorCode);
                        }
                    }
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.LabelwidthId))
            {
                if ((GetEqualSymbol(ref errorCode) && NoUserInput(23, ref errorCode)))
                {
                    // Ruler width is read with GetPositive and stored as returned.
                    plotWindow.GridRulerWidthInMm = GetPositive(ref errorCode);
                }
            }
            else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.LabelalignId))
            {
                // LABELALIGN maps OuterId, CenterId and InnerId to Outside, Centered and Inside.
                // Other identifiers and non-identifier symbols fail as in WINMODE.
                if ((GetEqualSymbol(ref errorCode) && NoUserInput(24, ref errorCode)))
                {
                    if ((mImportedLayoutControlData.CurrentSymbol == SymbolType.Identifier))
                    {
                        if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.OuterId))
                        {
                            plotWindow.GridRulerAlignment = GridRulerAlignment.Outside;
                        }
                        else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.CenterId))
                        {
                            plotWindow.GridRulerAlignment = GridRulerAlignment.Centered;
                        }
                        else if ((mImportedLayoutControlData.CurrentIdentifier == IdentifierType.InnerId))
                        {
                            plotWindow.GridRulerAlignment = GridRulerAlignment.Inside;
                        }
                        else
                        {
                            errorCode = ErrorCode.WrongIdentifier;
                        }
                    }
                    else
                    {
                        errorCode = ErrorCode.NoIdentifier;
                    }
                }
            }
            else
            {
                // The identifier is not a plot window attribute.
                errorCode = ErrorCode.WrongIdentifier;
            }
            return errorCode;
        }
    }
}
