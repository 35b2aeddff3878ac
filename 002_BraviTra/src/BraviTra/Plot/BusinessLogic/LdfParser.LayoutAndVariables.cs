/*
 * Applies single attribute statements from a layout definition to the object being imported, and
 * gathers the values of parameter variables before an import continues. DefineLayout and
 * DefineCenterCoords branch on the keyword already held in
 * mImportedLayoutControlData.CurrentIdentifier, consume any sub-keyword, the equals sign and the
 * value, and store the value on RawObject cast to the expected type. Every step passes one
 * ErrorCode by reference, so a later step sees an earlier failure and the caller gets the first
 * problem found. ClearAttribute has to run before a Define method, because it puts an object of
 * the matching type into RawObject and resets the per-attribute input state. DefineItemList builds
 * selection-list entries across several statements, and GetParameterVariables with SetVariables
 * asks for or validates the values of variables marked for input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BraviTra.Plot.BusinessLogic;
using BraviTra.Plot.BusinessLogic.LdfObjectDefinition;
using BraviTra.Plot.BusinessLogic.Parsing;
using BraviTra.Plot.BusinessLogic.Parsing.Enums;
using BraviTra.Plot.BusinessLogic.Parsing.Model;
using BraviTra.Plot.Common;
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.Common.Enums;
using BraviTra.Plot.UI;
using BraviTra.Plot.BusinessLogic.Model;

namespace BraviTra.Plot.BusinessLogic
{
    /// <summary>
    /// The based on VB6 created LDF parser.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    internal partial class LdfParser : IParser, IDisposable
    {
        /// <summary>
        /// Sets the definition of the plot objects.
        /// </summary>
        /// <returns>The error code.</returns>
        [Vb6Reference("DefLayout")]
        private ErrorCode DefineLayout()
        {
            // Starts as Ok, and every helper below can overwrite it through its ref parameter, so
            // the value returned is whatever the last failing helper reported.
            ErrorCode result = ErrorCode.Ok;

            // Numbers the layout attribute being set and is passed to NoUserInput: 0 is the name,
            // 1 and 2 the dimensions, 3 to 7 the pen widths, 8 to 12 the pen colors, 13 to 15 the
            // symbol codes, 16 and 17 the font codes, and 18 and 19 the font sizes.
            int attributeIndex = 0;
            // The as cast gives null when RawObject is not a Layout, for example when
            // ClearAttribute did not create one for this object; the property assignments below
            // would then throw a NullReferenceException.
            Layout currentObject = mImportedLayoutControlData.ImportedData.RawObject as Layout;
            // The name form has no sub-keyword: the equals sign follows the keyword directly, and
            // the attribute index is 0.
            if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.NameId)
            {
                if (GetEqualSymbol(ref result))
                {
                    if (NoUserInput(0, ref result))
                    {
                        // GetString returns an empty string when no string value could be read, so
                        // a failed read clears the name, and result carries the error.
                        currentObject.LayoutName = GetString(ref result);
                    }
                }
            }
            else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.DimensionId)
            {
                // GetIdentifier reads the sub-keyword and replaces CurrentIdentifier with it, so
                // from here on the checks test the sub-keyword and not the outer keyword.
                if (GetIdentifier(ref result))
                {
                    if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.YId)
                    {
                        // Y selects index 1, which is stored as the width below; X selects index
                        // 2, which is stored as the height.
                        attributeIndex = 1;
                    }
                    else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.XId)
                    {
                        attributeIndex = 2;
                    }
                    else
                    {
                        // Any other sub-keyword ends the statement before the equals sign is read,
                        // because every later step is guarded by result being Ok.
                        result = ErrorCode.WrongIdentifier;
                    }

                    if (result == ErrorCode.Ok)
                    {
                        // The && short-circuits, so NoUserInput is called only after an equals
                        // sign was found; if it returns false, no value is read and the attribute
                        // keeps its earlier value.
                        if (GetEqualSymbol(ref result) && NoUserInput(attributeIndex, ref result))
                        {
                            if (attributeIndex == 1)
                            {
                                // GetPositive returns 0 for a rejected value, so a width of -5
                                // stores 0 here, and result becomes Domain.
                                currentObject.LayoutWidthInMm = GetPositive(ref result);
                            }
                            else if (attributeIndex == 2)
                            {
                                currentObject.LayoutHeightInMm = GetPositive(ref result);
                            }
                        }
                    }
                }
            }
            else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.PenwidthId)
            {
                // Pen width sub-keywords WINFRAME, GRIDSYM, GRIDLABEL, NORTHSYM and TITLETEXT map
                // to indexes 3 to 7 in that order, and each stores into the matching line weight
                // index.
                if (GetIdentifier(ref result))
                {
                    if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.WinframeId)
                    {
                        attributeIndex = 3;
                    }
                    else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.GridsymId)
                    {
                        attributeIndex = 4;
                    }
                    else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.GridlabelId)
                    {
                        attributeIndex = 5;
                    }
                    else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.NorthsymId)
                    {
                        attributeIndex = 6;
                    }
                    else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.TitletextId)
                    {
                        attributeIndex = 7;
                    }
                    else
                    {
                        result = ErrorCode.WrongIdentifier;
                    }

                    if (result == ErrorCode.Ok)
                    {
                        if (GetEqualSymbol(ref result) && NoUserInput(attributeIndex, ref result))
                        {
                            if (attributeIndex == 3)
                            {
                                // The value goes through ParseVariableToMaxIntegerValue255, which
                                // reports its own errors through result.
                                currentObject.PlotWindowBorderLineWeightIndex = 
                                    ParseVariableToMaxIntegerValue255(ref result);
                            }
                            else if (attributeIndex == 4)
                            {
                                currentObject.GridSymbolLineWeightIndex = ParseVariableToMaxIntegerValue255(ref result);
                            }
                            else if (attributeIndex == 5)
                            {
                                currentObject.GridRulerLineWeightIndex = ParseVariableToMaxIntegerValue255(ref result);
                            }
                            else if (attributeIndex == 6)
                            {
                                currentObject.NorthSymbolLineWeightIndex = 
                                    ParseVariableToMaxIntegerValue255(ref result);
                            }
                            else if (attributeIndex == 7)
                            {
                                currentObject.TitleTextLineWeightIndex = ParseVariableToMaxIntegerValue255(ref result);
                            }
                        }
                    }
                }
            }
            else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.PencolorId)
            {
                // Pen color statements are accepted only when the target system's LDF version is
                // not 0; for version 0 they fail as WrongIdentifier, the same code an unknown
                // keyword gets.
                if (mTargetSystem.CurrentLdfVersion == 0)
                {
                    result = ErrorCode.WrongIdentifier;
                }
                else
                {
                    // Uses the same five sub-keywords as the pen width branch, shifted to indexes
                    // 8 to 12, and stores into the color index properties.
                    if (GetIdentifier(ref result))
                    {
                        if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.WinframeId)
                        {
                            attributeIndex = 8;
                        }
                        else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.GridsymId)
                        {
                            attributeIndex = 9;
                        }
                        else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.GridlabelId)
                        {
                            attributeIndex = 10;
                        }
                        else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.NorthsymId)
                        {
                            attributeIndex = 11;
                        }
                        else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.TitletextId)
                        {
                            attributeIndex = 12;
                        }
                        else
                        {
                            result = ErrorCode.WrongIdentifier;
                        }

                        if (result == ErrorCode.Ok)
                        {
                            if (GetEqualSymbol(ref result) && NoUserInput(attributeIndex, ref result))
                            {
                                if (attributeIndex == 8)
                                {
                                    currentObject.PlotWindowBorderColorIndex = 
                                        ParseVariableToMaxIntegerValue255(ref result);
                                }
                                else if (attributeIndex == 9)
                                {
                                    currentObject.GridSymbolColorIndex = ParseVariableToMaxIntegerValue255(ref result);
                                }
                                else if (attributeIndex == 10)
                                {
                                    currentObject.GridRulerColorIndex = ParseVariableToMaxIntegerValue255(ref result);
                                }
                                else if (attributeIndex == 11)
                                {
                                    currentObject.NorthSymbolColorIndex = 
                                        ParseVariableToMaxIntegerValue255(ref result);
                                }
                                else if (attributeIndex == 12)
                                {
                                    currentObject.TitleTextColorIndex = ParseVariableToMaxIntegerValue255(ref result);
                                }
                            }
                        }
                    }
                }
            }
            else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.SymcodeId)
            {
                // GRIDSYMA sets GridSymbol1Code, GRIDSYMB sets GridSymbol2Code, and NORTHSYM sets
                // NorthSymbolCode, at indexes 13 to 15.
                if (GetIdentifier(ref result))
                {
                    if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.GridsymaId)
                    {
                        attributeIndex = 13;
                    }
                    else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.GridsymbId)
                    {
                        attributeIndex = 14;
                    }
                    else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.NorthsymId)
                    {
                        attributeIndex = 15;
                    }
                    else
                    {
                        result = ErrorCode.WrongIdentifier;
                    }

                    if (result == ErrorCode.Ok)
                    {
                        if (GetEqualSymbol(ref result) && NoUserInput(attributeIndex, ref result))
                        {
                            if (attributeIndex == 13)
                            {
                                currentObject.GridSymbol1Code = ParseVariableToMaxIntegerValue255(ref result);
                            }
                            else if (attributeIndex == 14)
                            {
                                currentObject.GridSymbol2Code = ParseVariableToMaxIntegerValue255(ref result);
                            }
                            else if (attributeIndex == 15)
                            {
                                currentObject.NorthSymbolCode = ParseVariableToMaxIntegerValue255(ref result);
                            }
                        }
                    }
                }
            }
            else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.FontcodeId)
            {
                // Font codes exist only for the grid label and the title text, at indexes 16 and
                // 17.
                if (GetIdentifier(ref result))
                {
                    if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.GridlabelId)
                    {
                        attributeIndex = 16;
                    }
                    else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.TitletextId)
                    {
                        attributeIndex = 17;
                    }
                    else
                    {
                        result = ErrorCode.WrongIdentifier;
                    }

                    if (result == ErrorCode.Ok)
                    {
                        if (GetEqualSymbol(ref result) && NoUserInput(attributeIndex, ref result))
                        {
                            // The else branch covers index 17, because only 16 or 17 can reach
                            // this point with result still Ok.
                            if (attributeIndex == 16)
                            {
                                currentObject.GridRulerFontType = ParseVariableToMaxIntegerValue255(ref result);
                            }
                            else
                            {
                                currentObject.TitleTextFontType = ParseVariableToMaxIntegerValue255(ref result);
                            }
                        }
                    }
                }
            }
            else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.FontsizeId)
            {
                // Font sizes are read with GetPositive, so zero is accepted and negative values
                // give Domain; grid label is index 18 and title text index 19.
                if (GetIdentifier(ref result))
                {
                    if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.GridlabelId)
                    {
                        attributeIndex = 18;
                    }
                    else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.TitletextId)
                    {
                        attributeIndex = 19;
                    }
                    else
                    {
                        result = ErrorCode.WrongIdentifier;
                    }

                    if (result == ErrorCode.Ok)
                    {
                        if (GetEqualSymbol(ref result) && NoUserInput(attributeIndex, ref result))
                        {
                            // As with font codes, the else branch stands for index 19.
                            if (attributeIndex == 18)
                            {
                                currentObject.GridRulerFontSizeInMm = GetPositive(ref result);
                            }
                            else 
                            {
                                currentObject.TitleTextFontSizeInMm = GetPositive(ref result);
                            }
                        }
                    }
                }
            }
            else
            {
                // A keyword that has no meaning for a layout object is reported here without any
                // further tokens being consumed.
                result = ErrorCode.WrongIdentifier;
            }

            return result;
        }

        /// <summary>
        /// Sets the definition of the center coordinates.
        /// </summary>
        /// <returns>The error code.</returns>
        private ErrorCode DefineCenterCoords()
        {
            // Follows the same result-threading pattern as DefineLayout, but most keywords here
            // take their value right after the equals sign, and the attribute indexes run from 0
            // to 11.
            ErrorCode result = ErrorCode.Ok;

            // Requires ClearAttribute to have put a CenterCoords into RawObject; otherwise the
            // cast yields null and the first assignment throws.
            CenterCoords currentObject = mImportedLayoutControlData.ImportedData.RawObject as CenterCoords;
            // The plot window index is the one value here read with the 65535-limited parser; the
            // other integers use the 255-limited one.
            if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.WinidId)
            {
                if (GetEqualSymbol(ref result))
                {
                    if (NoUserInput(0, ref result))
                    {
                        currentObject.PlotWindowIndex = ParseVariableToMaxIntegerValue65535(ref result);
                    }
                }
            }
            else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.PenwidthId)
            {
                if (GetEqualSymbol(ref result))
                {
                    if (NoUserInput(1, ref result))
                    {
                        currentObject.LineWeightIndex = ParseVariableToMaxIntegerValue255(ref result);
                    }
                }
            }
            else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.PencolorId)
            {
                if (mTargetSystem.CurrentLdfVersion == 0)
                {
                    result = ErrorCode.WrongIdentifier;
                }
                else
                {
                    if (GetEqualSymbol(ref result))
                    {
                        if (NoUserInput(2, ref result))
                        {
                            currentObject.ColorIndex = ParseVariableToMaxIntegerValue255(ref result);
                        }
                    }
                }
            }
            else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.PositionId)
            {
                // GetCoordinateIds leaves Y or X in CurrentIdentifier; Y is stored with attribute
                // index 3 and X with index 4. If neither is present, nothing is stored here and
                // result keeps whatever GetCoordinateIds set.
                if (GetCoordinateIds(ref result))
                {
                    if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.YId)
                    {
                        currentObject.ReferencePointCoordinateY = GetCoordinate(3, ref result);
                    }
                    else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.XId)
                    {
                        currentObject.ReferencePointCoordinateX = GetCoordinate(4, ref result);
                    }
                }
            }
            else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.TextalignId)
            {
                if (GetIdentifier(ref result))
                {
                    // Starts at -1 and becomes 5 for horizontal or 6 for vertical alignment; only
                    // those two values ever reach NoUserInput.
                    int attributeIndex = -1;
                    if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.HorizontalId)
                    {
                        attributeIndex = 5;
                    }
                    else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.VerticalId)
                    {
                        attributeIndex = 6;
                    }
                    else
                    {
                        result = ErrorCode.WrongIdentifier;
                    }

                    if (result == ErrorCode.Ok)
                    {
                        if (GetEqualSymbol(ref result) && NoUserInput(attributeIndex, ref result))
                        {
                            // The alignment value must already be the current symbol at this
                            // point, since this branch does not call NextSymbol itself; a value
                            // that is not an identifier gives NoIdentifier.
                            if (mImportedLayoutControlData.CurrentSymbol == SymbolType.Identifier)
                            {
                                // Horizontal alignment accepts only LEFT, MID and RIGHT. For index
                                // 6 the chain falls through to the vertical keywords, so a
                                // vertical statement with LEFT ends in WrongIdentifier.
                                if (attributeIndex == 5)
                                {
                                    if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.LeftId)
                                    {
                                        currentObject.HorizontalAlignment = HorizontalTextAlignment.Left;
                                    }
                                    else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.MidId)
                                    {
                                        currentObject.HorizontalAlignment = HorizontalTextAlignment.Middle;
                                    }
                                    else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.RightId)
                                    {
                                        currentObject.HorizontalAlignment = HorizontalTextAlignment.Right;
                                    }
                                    else
                                    {
                                        result = ErrorCode.WrongIdentifier;
                                    }
                                }
                                else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.TopId)
                                {
                                    // Vertical alignment accepts TOP, CAP, HALF, BASE and BOTTOM;
                                    // a horizontal keyword such as MID is not matched here and
                                    // gives WrongIdentifier.
                                    currentObject.VerticalAlignment = VerticalTextAlignment.Top;
                                }
                                else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.CapId)
                                {
                                    currentObject.VerticalAlignment = VerticalTextAlignment.Cap;
                                }
                                else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.HalfId)
                                {
                                    currentObject.VerticalAlignment = VerticalTextAlignment.Half;
                                }
                                else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.BaseId)
                                {
                                    currentObject.VerticalAlignment = VerticalTextAlignment.Base;
                                }
                                else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.BottomId)
                                {
                                    currentObject.VerticalAlignment = VerticalTextAlignment.Bottom;
                                }
                                else
                                {
                                    result = ErrorCode.WrongIdentifier;
                                }
                            }
                            else
                            {
                                result = ErrorCode.NoIdentifier;
                            }
                        }
                    }
                }
            }
            else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.FontcodeId)
            {
                if (GetEqualSymbol(ref result))
                {
                    if (NoUserInput(7, ref result))
                    {
                        currentObject.FontType = ParseVariableToMaxIntegerValue255(ref result);
                    }
                }
            }
            else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.FontsizeId)
            {
                if (GetEqualSymbol(ref result))
                {
                    if (NoUserInput(8, ref result))
                    {
                        // GetPositive lets 0 through and turns a negative size into 0 with Domain
                        // in result.
                        currentObject.FontSizeInMillimeter = GetPositive(ref result);
                    }
                }
            }
            else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.AngleId)
            {
                if (GetEqualSymbol(ref result))
                {
                    if (NoUserInput(9, ref result))
                    {
                        // The angle is in gon, where 400 is a full turn, so the stored range is 0
                        // up to just under 400.
                        currentObject.FontOrientationInGon = GetPositive(ref result);
                        // Checking result first keeps a failed read, which returns 0, away from
                        // the range test.
                        if (result == ErrorCode.Ok)
                        {
                            // 401 is rejected with Domain, but the value stays stored on the
                            // object; the caller has to act on result.
                            if (currentObject.FontOrientationInGon > 400)
                            {
                                result = ErrorCode.Domain;
                            }
                            else if (currentObject.FontOrientationInGon == 400)
                            {
                                // 400 is folded to 0 because both name the same direction; 399.5
                                // is kept unchanged.
                                currentObject.FontOrientationInGon = 0;
                            }
                        }
                    }
                }
            }
            else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.PatternId)
            {
                if (GetEqualSymbol(ref result))
                {
                    if (NoUserInput(10, ref result))
                    {
                        // Pattern and Format below are both free strings; GetString turns a failed
                        // read into an empty string, and result carries the error.
                        currentObject.Pattern = GetString(ref result);
                    }
                }
            }
            else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.CoordinateFormatId)
            {
                if (GetEqualSymbol(ref result))
                {
                    if (NoUserInput(11, ref result))
                    {
                        currentObject.Format = GetString(ref result);
                    }
                }
            }
            else
            {
                result = ErrorCode.WrongIdentifier;
            }

            return result;
        }

        /// <summary>
        /// Gets a positive value.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <returns>The read value.</returns>
        private double GetPositive(ref ErrorCode errorCode)
        {
            // A fresh number variable is passed by reference to GetNumericVariable, which fills it
            // or replaces it with the value that was read.
            var numberVariable = new Variable(VariableType.NumberType);
            if (GetNumericVariable(ref numberVariable, ref errorCode))
            {
                // A missing number is handled like a negative one; zero is accepted, so the name
                // overstates the rule slightly and the accepted range is 0 and up.
                if (numberVariable.NumberValue.HasValue && numberVariable.NumberValue >= 0)
                {
                    return numberVariable.NumberValue.Value;
                }

                // Domain is set only when the read itself succeeded; if GetNumericVariable failed,
                // its own error code stays in place.
                errorCode = ErrorCode.Domain;
            }

            // Returns 0 on both kinds of failure, so a caller can only tell a real 0 from a
            // failure by looking at errorCode.
            return 0;
        }

        /// <summary>
        /// Gets a string.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <returns>The string.</returns>
        [Vb6Reference("GetStr")]
        private string GetString(ref ErrorCode errorCode)
        {
            // Same pattern as GetPositive, but with no range check: any string that
            // GetStringVariable delivers is passed on.
            var stringVariable = new Variable(VariableType.String);
            if (GetStringVariable(ref stringVariable, ref errorCode))
            {
                return stringVariable.StringValue;
            }

            // An empty string on failure lets callers assign the result without a null check;
            // errorCode tells whether the read worked.
            return string.Empty;
        }

        /// <summary>
        /// Defines the item list.
        /// </summary>
        /// <returns>The error code.</returns>
        [Vb6Reference("DefItemList")]
        private ErrorCode DefineItemList()
        {
            ErrorCode result = ErrorCode.Ok;

            // Starts as the last entry in the list, which is the entry being built when a list
            // definition is already open; it is null for an empty list.
            ListItem currentItem = mImportedLayoutControlData.ImportedData.SelectionList.LastOrDefault();
            // The first statement of a new list definition appends a new ListItem and opens the
            // definition; with MaxSelectionListCount entries already present it reports
            // ListLimitExceeded, and the rest of the method is skipped because the flag stays
            // false.
            if (!mImportedLayoutControlData.IsSelectionListDefined)
            {
                if (mImportedLayoutControlData.ImportedData.SelectionList.Count < MaxSelectionListCount)
                {
                    mImportedLayoutControlData.IsSelectionListDefined = true;
                    currentItem = new ListItem();
                    mImportedLayoutControlData.ImportedData.SelectionList.Add(currentItem);
                }
                else
                {
                    result = ErrorCode.ListLimitExceeded;
                }
            }
            
            if (mImportedLayoutControlData.IsSelectionListDefined)
            {
                if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.NameId)
                {
                    if (GetEqualSymbol(ref result))
                    {
                        // Reads the next token directly rather than through GetString, so the name
                        // has to be a literal string token.
                        NextSymbol();
                        if (mImportedLayoutControlData.CurrentSymbol == SymbolType.String)
                        {
                            // Position of the entry being built. FindListIndex counts as a
                            // duplicate only when it finds the name at an earlier position: with
                            // three entries, a hit at 0 gives ListItemExists, while a hit at 2 is
                            // the entry itself.
                            int index = mImportedLayoutControlData.ImportedData.SelectionList.Count - 1;
                            currentItem.Name = mImportedLayoutControlData.CurrentStringValue;
                            int existingListIndex = FindListIndex(currentItem.Name);
                            if (existingListIndex > -1 && existingListIndex < index)
                            {
                                result = ErrorCode.ListItemExists;
                            }
                        }
                        else
                        {
                            result = ErrorCode.NoString;
                        }
                    }
                }
                else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.SourceId)
                {
                    // SOURCE takes an identifier value: STATIC or QUERY sets the list source mode,
                    // and anything else gives WrongIdentifier.
                    if (GetEqualSymbol(ref result) && GetIdentifier(ref result))
                    {
                        if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.StaticId)
                        {
                            currentItem.Source = ListSourceMode.Static;
                        }
                        else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.QueryId)
                        {
                            currentItem.Source = ListSourceMode.Query;
                        }
                        else
                        {
                            result = ErrorCode.WrongIdentifier;
                        }
                    }
                }
                else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.ItemsId)
                {
                    if (GetEqualSymbol(ref result))
                    {
                        // Collects every string token up to the end of the line, so ITEMS = "A"
                        // "B" adds two elements. Elements are appended, so a second ITEMS
                        // statement for the same entry extends the existing list.
                        NextSymbol();
                        while (result == ErrorCode.Ok)
                        {
                            if (mImportedLayoutControlData.CurrentSymbol == SymbolType.EndOfLine)
                            {
                                // Reaching the end of the line with no elements at all is an
                                // error; after at least one string it ends the loop normally.
                                if (currentItem.ElementText.Count == 0)
                                {
                                    result = ErrorCode.NoString;
                                }
                                break;
                            }
                            else if (mImportedLayoutControlData.CurrentSymbol == SymbolType.String)
                            {
                                currentItem.ElementText.Add(mImportedLayoutControlData.CurrentStringValue);
                            }
                            else
                            {
                                // Any token that is neither a string nor the end of the line stops
                                // collection and fails the whole statement.
                                result = ErrorCode.NoString;
                                break;
                            }

                            // Advances only after a string was stored; both exit paths above leave
                            // the loop before reaching this line.
                            NextSymbol();
                        }
                    }
                }
                else
                {
                    result = ErrorCode.WrongIdentifier;
                }

                // On any failure the partly built entry is taken out of the list and the
                // definition is closed, so the next list statement starts a new entry instead of
                // adding to a broken one.
                if (result != ErrorCode.Ok)
                {
                    mImportedLayoutControlData.ImportedData.SelectionList.Remove(currentItem);
                    mImportedLayoutControlData.IsSelectionListDefined = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Clears the attributes.
        /// </summary>
        [Vb6Reference("ClrAtr")]
        private void ClearAttribute()
        {
            // Replaces RawObject with a new object whose type matches ObjectId; a Layout is built
            // from the current scale, and every other type from the target system. For any other
            // ObjectId, RawObject is left as it was.
            if (mImportedLayoutControlData.ImportedData.ObjectId == IdentifierType.LayoutId)
            {
                mImportedLayoutControlData.ImportedData.RawObject = new Layout(mTranslator, mTargetSystem.CurrentScale);
            }
            else if (mImportedLayoutControlData.ImportedData.ObjectId == IdentifierType.PlotwinId)
            {
                mImportedLayoutControlData.ImportedData.RawObject = 
                    new PlotWindow(mTranslator, mTargetSystem);
            }
            else if (mImportedLayoutControlData.ImportedData.ObjectId == IdentifierType.NorthsymId)
            {
                mImportedLayoutControlData.ImportedData.RawObject = 
                    new NorthSymbol(mTranslator, mTargetSystem);
            }
            else if (mImportedLayoutControlData.ImportedData.ObjectId == IdentifierType.UsersymId)
            {
                mImportedLayoutControlData.ImportedData.RawObject = 
                    new UserSymbol(mTranslator, mTargetSystem);
            }
            else if (mImportedLayoutControlData.ImportedData.ObjectId == IdentifierType.TitletextId)
            {
                mImportedLayoutControlData.ImportedData.RawObject =
                    new TitleText(mTranslator, mTargetSystem);
            }
            else if (mImportedLayoutControlData.ImportedData.ObjectId == IdentifierType.LineId)
            {
                mImportedLayoutControlData.ImportedData.RawObject = 
                    new Line(mTranslator, mTargetSystem);
            }
            else if (mImportedLayoutControlData.ImportedData.ObjectId == IdentifierType.ArcId)
            {
                mImportedLayoutControlData.ImportedData.RawObject = 
                    new Arc(mTranslator, mTargetSystem);
            }
            else if (mImportedLayoutControlData.ImportedData.ObjectId == IdentifierType.HeaderId)
            {
                mImportedLayoutControlData.ImportedData.RawObject = 
                    new Header(mTranslator, mTargetSystem);
            }
            else if (mImportedLayoutControlData.ImportedData.ObjectId == IdentifierType.CenterCoordsId)
            {
                mImportedLayoutControlData.ImportedData.RawObject =
                    new CenterCoords(mTranslator, mTargetSystem);
            }

            // Resets every attribute to no input and clears its prompt text, so input requests
            // from the previous object do not carry over.
            foreach (AttributeInfo info in mImportedLayoutControlData.ImportedData.InputInformationAttributes)
            {
                info.AttributeInputMode = InputMode.None;
                info.InputRequestPromptText = string.Empty;
            }
        }

        /// <summary>
        /// Gets the variables given in the parameter list.
        /// </summary>
        /// <param name="data">The imported data of the current object.</param>
        /// <returns><c>True</c> if the variables are set, otherwise <c>False</c>.</returns>
        [Vb6Reference("GetVars")]
        private bool GetParameterVariables(ImportedData data)
        {
            // Stays false unless the dialog is accepted, validation passes, or there is nothing to
            // ask for.
            bool areVariablesSet = false;

            // The first pass records whether any variable is marked for input and gives such
            // variables a default prompt when they have none: the trimmed name, prefixed with
            // NumberId or StringId by type. For example, a number variable named " Depth " gets
            // NumberId + "Depth".
            bool requestInput = false;
            foreach (Variable currentVariable in data.ParameterVariables)
            {
                if (currentVariable.State == VariableState.Input)
                {
                    requestInput = true;
                    if (string.IsNullOrEmpty(currentVariable.RequestPromptText))
                    {
                        currentVariable.RequestPromptText = currentVariable.Name.Trim();
                        if (currentVariable.Type == VariableType.NumberType)
                        {
                            currentVariable.RequestPromptText = NumberId + currentVariable.RequestPromptText;
                        }
                        else if (currentVariable.Type == VariableType.String)
                        {
                            currentVariable.RequestPromptText = StringId + currentVariable.RequestPromptText;
                        }
                    }
                }
            }

            // The dialog is built only when at least one variable is marked for input; otherwise
            // the method returns true at once.
            if (requestInput)
            {
                DlgGetData getDataDialog = new DlgGetData(mTranslator);

                getDataDialog.SetDialogTitle(VariableRequestPromptBaseIndex);
                // Rows are numbered from 1 and only over input variables, so the third input
                // variable gets row 3 even when other variables come between them.
                int fieldIndex = 0;
                // Reset so that it now records whether any row leaves readOnly true; that decides
                // below whether the dialog is shown or the values are only validated.
                requestInput = false;
                foreach (Variable currentVariable in data.ParameterVariables)
                {
                    if (currentVariable.State == VariableState.Input)
                    {
                        fieldIndex += 1;

                        bool readOnly = true;
                        // readOnly becomes false only on the first run, when the configuration's
                        // SkipVariables is set and the variable is a string with a non-blank
                        // value; every other row keeps it true.
                        if (mImportedLayoutControlData.IsFirstRun
                            && mTargetSystem.CurrentApplicationConfiguration.SkipVariables
                            && currentVariable.Type == VariableType.String
                            && !string.IsNullOrEmpty(currentVariable.StringValue.Trim()))
                        {
                            readOnly = false;
                        }

                        if (readOnly)
                        {
                            requestInput = true;
                        }

                        // A ListIndex of -1 means the variable has no selection list; any other
                        // value indexes data.SelectionList for the combo box entries.
                        bool hasComboBox = currentVariable.ListIndex != -1;
                        getDataDialog.InitializeInputFieldRow(fieldIndex,
                            currentVariable.RequestPromptText,
                            readOnly,
                            VariableFieldLength(currentVariable.RequestPromptText),
                            hasComboBox);

                        if (hasComboBox)
                        {
                            // GetListItemString supplies the text shown for the variable, and the
                            // entry's ElementText supplies the choices.
                            string elementString = GetListItemString(currentVariable);
                            getDataDialog.SetValuesToComboBox(fieldIndex, 
                                elementString, 
                                data.SelectionList[currentVariable.ListIndex].ElementText);
                        }
                        else if (currentVariable.Type == VariableType.NumberType)
                        {
                            // Number fields are filled with the variable's precision; strings and
                            // any other type get plain text, the latter an empty field.
                            getDataDialog.SetValueToInputField(fieldIndex, currentVariable.NumberValue.Value, currentVariable.Precision);
                        }
                        else if (currentVariable.Type == VariableType.String)
                        {
                            getDataDialog.SetValueToInputField(fieldIndex, currentVariable.StringValue);
                        }
                        else
                        {
                            getDataDialog.SetValueToInputField(fieldIndex, string.Empty);
                        }
                    }
                }

                if (requestInput)
                {
                    // The dialog is shown again until it returns a result other than Cancel or
                    // NoAbortOfImportProcess reports an abort. In the abort case the method
                    // returns false.
                    do
                    {
                        // Any result other than Cancel counts as accepted. SetVariables is not
                        // called in this path, unlike the validation branch below.
                        if (getDataDialog.ExtendedEdit(this, null) != DialogEditResult.Cancel)
                        {
                            areVariablesSet = true;
                            break;
                        }
                    }
                    while (NoAbortOfImportProcess());
                }
                else
                {
                    // Without showing the dialog, the prefilled rows are checked by
                    // ValidateUserInput; a return of 0 counts as success, and SetVariables then
                    // rebuilds the input variables.
                    if (ValidateUserInput(getDataDialog, data, true) == 0)
                    {
                        areVariablesSet = true;
                        SetVariables(data);
                    }
                }

                // Both paths close the dialog, whether or not the values were accepted.
                getDataDialog.Close();
                getDataDialog = null;
            }
            else
            {
                areVariablesSet = true;
            }

            return areVariablesSet;
        }

        /// <summary>
        /// Sets the variables.
        /// </summary>
        /// <param name="data">The imported data of the current object.</param>
        [Vb6Reference("SetVars")]
        private void SetVariables(ImportedData data)
        {
            // Uses an index because input variables are replaced in place in
            // data.ParameterVariables.
            for (int i = 0; i < data.ParameterVariables.Count; i++)
            {
                var currentVariable = data.ParameterVariables[i];
                if (currentVariable.State == VariableState.Input)
                {
                    var errorCode = ErrorCode.Ok;
                    // The replacement starts as a string with the same name, holding the
                    // variable's RequestPromptText, and is then converted to the original
                    // variable's type.
                    var newVariable = new Variable(VariableType.String);
                    newVariable.Name = currentVariable.Name;
                    newVariable.StringValue = currentVariable.RequestPromptText;
                    newVariable.AssignLock = true;
                    // A failed conversion only sets the local errorCode to Conversion.
                    if (!newVariable.ConvertTo(currentVariable.Type, ref errorCode))
                    {
                        errorCode = ErrorCode.Conversion;
                    }

                    // The new variable goes into the list whether or not the conversion succeeded,
                    // so an Input variable leaves here as a new object of its original type.
                    data.ParameterVariables[i] = newVariable;
                }
            }
        }
    }
}
