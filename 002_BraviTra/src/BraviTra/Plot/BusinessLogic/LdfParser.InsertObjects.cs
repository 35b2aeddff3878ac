/*
 * Turns parsed layout-file records into plot objects. Each object insert builds a fresh object and
 * copies from the parsed raw object only the attributes the file marks as other than None. If any
 * attribute is marked User, it opens the input dialog; otherwise it validates the object and saves
 * it through the target system. A layout can be inserted only while none is saved yet, and the
 * plot window, north symbol, center coordinate, user symbol and title text inserts refuse to run
 * without one. Failures show a numbered import message and return false; the other helpers read
 * parameter values back from a dialog, size input fields and check selection lists.
 */
using BraviTra.Plot.BusinessLogic.LdfObjectDefinition;
using BraviTra.Plot.BusinessLogic.Parsing;
using BraviTra.Plot.BusinessLogic.Parsing.Enums;
using BraviTra.Plot.BusinessLogic.Parsing.Model;
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.Common.Enums;
using BraviTra.Plot.Common.Extensions;
using BraviTra.Plot.Common.Math;
using BraviTra.Plot.UI;
using log4net;
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace BraviTra.Plot.BusinessLogic
{
    internal partial class LdfParser : IParser, IDisposable
    {
        #region Private Methods

        /// <summary>
        ///		Returns the index of the first invalid Item if there are any, 0 otherwise.
        /// </summary>
        [Vb6Reference("ChkGetVars")]
        private int ValidateUserInput(IDlgGetData getDataDialog, ImportedData data, bool showError = true)
        {
            // The index counts only variables in the Input state and starts at 1, so it matches
            // the dialog row of that variable. For example, with variables in the states Input,
            // other, Input, a failure on the third variable returns 2. Zero stays free to mean
            // that every row passed.
            int currentInputIndex = 0;
            // invalidIndex is set to the current row before any check runs, so every early return
            // below reports the row under test.
            int invalidIndex = 0;
            foreach (Variable currentVariable in data.ParameterVariables)
            {
                if (currentVariable.State == VariableState.Input)
                {
                    currentInputIndex++;
                    invalidIndex = currentInputIndex;
                    // The stored prompt text is the starting value passed by reference, and the
                    // dialog read may replace it with what was selected or typed for this row.
                    string text = currentVariable.RequestPromptText;
                    // A ListIndex other than -1 marks a variable offered as a selection list, so
                    // its value comes from the selected list item rather than from a free input
                    // field.
                    if (currentVariable.ListIndex != -1)
                    {
                        // A failed read from the dialog fails the row even when showError is
                        // false; only the empty and numeric checks below depend on showError.
                        if (!getDataDialog.TryGetTextOfSelectedItem(currentInputIndex, ref text, false))
                        {
                            return invalidIndex;
                        }
                    }
                    else
                    {
                        // Variables with ListIndex -1 are read from the free input field of their
                        // row instead.
                        if (!getDataDialog.TryGetValueFromInputField(currentInputIndex, ref text))
                        {
                            return invalidIndex;
                        }
                    }

                    // With showError false, an empty value passes this check and is stored as the
                    // new prompt text like any other entry.
                    if (showError && String.IsNullOrEmpty(text))
                    {
                        ShowImportError(16); // List item wasn't selected
                        return invalidIndex;
                    }

                    // Input Value of Variable has been typed into Dialog - set new RequestPromptText
                    currentVariable.RequestPromptText = text;

                    // Only number variables get the numeric check. StringToReal reports through
                    // its ref flag whether the stored text parses, and its returned value is not
                    // kept here.
                    if (currentVariable.Type == VariableType.NumberType)
                    {
                        bool valid = false;
                        currentVariable.RequestPromptText.StringToReal(ref valid);
                        if (showError && !valid)
                        {
                            ShowImportError(17); // Value is not numeric
                            return invalidIndex;
                        }
                    }
                }
            }
            // Reaching this point means every Input variable was read from the dialog and, when
            // showError is set, passed the empty and numeric checks; each one's RequestPromptText
            // now holds the entered value.
            return 0;
        }

        [Vb6Reference("GetListItemStr")]
        private string GetListItemString(Variable currentVariable)
        {
            // Number variables are rounded and formatted to their own Precision. A number variable
            // must carry a NumberValue, because reading .Value of an empty nullable throws
            // InvalidOperationException.
            if (currentVariable.Type == VariableType.NumberType)
            {
                return Vb6Math.RoundFormatted(currentVariable.NumberValue.Value, currentVariable.Precision);
            }
            else if (currentVariable.Type == VariableType.String)
            {
                return currentVariable.StringValue;
            }
            // Variable types other than number and string produce no list text at all.
            return String.Empty;
        }

        [Vb6Reference("VarFldLen")]
        private int VariableFieldLength(string requestPromptText)
        {
            int result = 0;
            int promptTextLength = requestPromptText.Length;
            // The field width comes from the first run of consecutive '#' characters in the
            // prompt. For example, "Scale ####" gives 4, and "## to ###" gives 2 because
            // Regex.Match returns only the first run.
            String expression = @"#+";
            Match match = Regex.Match(requestPromptText, expression);
            if (match.Success)
            {
                result = match.Length;
            }
            else
            {
                // With no '#' marker the field takes the screen width left after the prompt text,
                // and is never narrower than 1. For example, with MaxScreenWidth 78 and a
                // 30-character prompt the field is 48 wide.
                result = MaxScreenWidth - promptTextLength;
                if (result < 1)
                {
                    result = 1;
                }
            }
            return result;
        }

        [Vb6Reference("InsItemList")]
        private bool InsertItemList(ImportedData data)
        {
            // Checks the most recently added selection list entry and returns true when it can be
            // used. An error message goes with every false return except a failed query, which
            // returns false silently.
            bool result = false;
            if (mImportedLayoutControlData.IsSelectionListDefined)
            {
                // The flag is cleared before the size check, so the size limit is checked once per
                // defined list even when that check fails.
                mImportedLayoutControlData.IsSelectionListDefined = false;
                // The list must hold at least one entry and fewer than MaxSelectionListCount
                // entries. If the limit were 20, counts 1 to 19 would pass, while 0 and 20 both
                // raise error 19.
                if (data.SelectionList.Count <= 0 || data.SelectionList.Count >= MaxSelectionListCount)
                {
                    ShowImportError(19);
                    return result;
                }
            }
            // Last() throws on an empty list, so when the flag was not set the list must already
            // contain an entry.
            ListItem listItem = data.SelectionList.Last();
            if (listItem.Source == ListSourceMode.Query)
            {
                // A query entry needs exactly two element texts: the source name first, then the
                // column name. Both are trimmed and stored on the item before the query runs.
                if (listItem.ElementText.Count != 2)
                {
                    ShowImportError(20);
                    return result;
                }
                listItem.SourceName = listItem.ElementText[0].Trim();
                listItem.SourceColumnName = listItem.ElementText[1].Trim();
                // queryReturnData starts as the item's element text list and is passed to
                // ExecuteDirectQuery by reference. A zero result marks the item unusable, and no
                // import message is shown for that here.
                var queryReturnData = listItem.ElementText;
                if (mTargetSystem.ExecuteDirectQuery(listItem.SourceName, listItem.SourceColumnName, ref queryReturnData) == 0)
                {
                    return result;
                }
            }
            else if (listItem.Source == ListSourceMode.Static)
            {
                // A static list must name at least one element, and an empty one raises error 21.
                // Sources other than Query and Static pass without any check.
                if (listItem.ElementText.Count < 1)
                {
                    ShowImportError(21);
                    return result;
                }
            }

            result = true;
            return result;
        }

        [Vb6Reference("InsLayout")]
        private bool InsertLayout(ImportedData data)
        {
            // Only one layout may be inserted; a target system that already reports a saved layout
            // refuses the import with error 1.
            bool isInserted = false;
            if (mTargetSystem.LayoutSaved)
            {
                ShowImportError(1); // The layout is already set up!
                return isInserted;
            }
            // Starts from the current scale, so attributes the file leaves out keep the defaults of a
            // new Layout.
            Layout layout = new Layout(mTranslator, mTargetSystem.CurrentScale);
            // hasUserInput only ever turns true inside the loop, so the choice between the dialog
            // and the direct save is made once all positions have been visited.
            bool hasUserInput = false;
            // Positions are fixed: 0 is the name; 1 and 2 the width and height in mm; 3 to 7 line
            // weights; 8 to 12 colors; 13 to 15 symbol codes; 16 and 17 font types; 18 and 19 font
            // sizes in mm. Any position past 19 gets a prompt and its User mark but copies
            // nothing.
            for (int i = 0; i < Layout.MaximalNumberOfAttributes; i++)
            {
                AttributeInfo atr = data.InputInformationAttributes[i];
                if (String.IsNullOrEmpty(atr.InputRequestPromptText))
                {
                    // A missing prompt is loaded from the string table at
                    // LayoutInputRequestPromptBaseIndex plus the position, so attribute 5 reads
                    // base + 5. Trailing whitespace is then trimmed.
                    atr.InputRequestPromptText = mTranslator.LoadString(LayoutInputRequestPromptBaseIndex + i);
                    atr.InputRequestPromptText = atr.InputRequestPromptText.TrimEnd();
                }

                // Attributes the file leaves out are not copied; the object keeps its default value
                // for them.
                if (atr.AttributeInputMode != InputMode.None)
                {
                    // RawObject must be a Layout whenever an attribute is copied, because the
                    // as-cast yields null for any other type and the copy below would then throw.
                    Layout importedLayout = data.RawObject as Layout;
                    if (i == 0)
                    {
                        layout.LayoutName = importedLayout.LayoutName;
                    }
                    else if (i == 1)
                    {
                        layout.LayoutWidthInMm = importedLayout.LayoutWidthInMm;
                    }
                    else if (i == 2)
                    {
                        layout.LayoutHeightInMm = importedLayout.LayoutHeightInMm;
                    }
                    else if (i == 3)
                    {
                        layout.PlotWindowBorderLineWeightIndex = importedLayout.PlotWindowBorderLineWeightIndex;
                    }
                    else if (i == 4)
                    {
                        layout.GridSymbolLineWeightIndex = importedLayout.GridSymbolLineWeightIndex;
                    }
                    else if (i == 5)
                    {
                        layout.GridRulerLineWeightIndex = importedLayout.GridRulerLineWeightIndex;
                    }
                    else if (i == 6)
                    {
                        layout.NorthSymbolLineWeightIndex = importedLayout.NorthSymbolLineWeightIndex;
                    }
                    else if (i == 7)
                    {
                        layout.TitleTextLineWeightIndex = importedLayout.TitleTextLineWeightIndex;
                    }
                    else if (i == 8)
                    {
                        layout.PlotWindowBorderColorIndex = importedLayout.PlotWindowBorderColorIndex;
                    }
                    else if (i == 9)
                    {
                        layout.GridSymbolColorIndex = importedLayout.GridSymbolColorIndex;
                    }
                    else if (i == 10)
                    {
                        layout.GridRulerColorIndex = importedLayout.GridRulerColorIndex;
                    }
                    else if (i == 11)
                    {
                        layout.NorthSymbolColorIndex = importedLayout.NorthSymbolColorIndex;
                    }
                    else if (i == 12)
                    {
                        layout.TitleTextColorIndex = importedLayout.TitleTextColorIndex;
                    }
                    else if (i == 13)
                    {
                        layout.GridSymbol1Code = importedLayout.GridSymbol1Code;
                    }
                    else if (i == 14)
                    {
                        layout.GridSymbol2Code = importedLayout.GridSymbol2Code;
                    }
                    else if (i == 15)
                    {
                        layout.NorthSymbolCode = importedLayout.NorthSymbolCode;
                    }
                    else if (i == 16)
                    {
                        layout.GridRulerFontType = importedLayout.GridRulerFontType;
                    }
                    else if (i == 17)
                    {
                        layout.TitleTextFontType = importedLayout.TitleTextFontType;
                    }
                    else if (i == 18)
                    {
                        layout.GridRulerFontSizeInMm = importedLayout.GridRulerFontSizeInMm;
                    }
                    else if (i == 19)
                    {
                        layout.TitleTextFontSizeInMm = importedLayout.TitleTextFontSizeInMm;
                    }

                    // Any attribute marked User switches the whole object to dialog entry. Fixed
                    // attributes are copied but do not open the dialog.
                    if (atr.AttributeInputMode == InputMode.User)
                    {
                        hasUserInput = true;
                    }
                }
            }

            // In this branch the method never calls SaveLayout itself; the result only tells
            // whether the dialog ended with something other than Cancel.
            if (hasUserInput)
            {
                IDlgGetData dlgGetData = new DlgGetData(mTranslator);
                if (dlgGetData != null)
                {
                    // The title comes from the base index itself, the same string table range the
                    // row prompts are loaded from.
                    dlgGetData.SetDialogTitle(LayoutInputRequestPromptBaseIndex);

                    for (int i = 0; i < Layout.MaximalNumberOfAttributes; i++)
                    {
                        var atr = data.InputInformationAttributes[i];
                        // Dialog rows are numbered from 1, so attribute i fills row i + 1. A row
                        // is editable only for User attributes, and its width is the layout's own
                        // InputFieldLength for that row.
                        dlgGetData.InitializeInputFieldRow(i + 1, atr.InputRequestPromptText, atr.AttributeInputMode == InputMode.User, layout.InputFieldLength(i + 1));
                    }

                    // InitializeDialog runs only after every row has been set up, and it receives
                    // the dialog by reference.
                    layout.InitializeDialog(ref dlgGetData);
                    // The dialog is shown again until it returns something other than Cancel, or
                    // until NoAbortOfImportProcess ends the loop.
                    do
                    {
                        // ExtendedEdit receives both this parser and the layout being edited, and
                        // any result other than Cancel counts as an insert.
                        if (dlgGetData.ExtendedEdit(this, layout) != DialogEditResult.Cancel)
                        {
                            isInserted = true;
                            break;
                        }
                    } while (NoAbortOfImportProcess());
                    // The dialog is closed on both outcomes, whether an edit was confirmed or the
                    // abort ended the loop.
                    dlgGetData.Close();
                    dlgGetData = null;
                }
                else
                {
                    ShowImportError(2);
                }
            }
            else if(layout.Validate())
            {
                // Without any User attribute no dialog is shown. The layout is saved only when
                // Validate accepts it, and a rejected layout returns false without an import
                // message from this method.
                isInserted = true;
                mTargetSystem.SaveLayout(layout);
            }

            // False here covers three cases: a layout already existed, the dialog was abandoned,
            // or validation failed.
            return isInserted;
        }

        [Vb6Reference("InsPlotWin")]
        private bool InsertPlotWindow(ImportedData data)
        {
            // A saved layout is required (error 3). The plot window is then built against the
            // target system, and a constructor exception is logged in full and reported as error 4
            // rather than passed on.
            bool isInserted = false;
            if (!mTargetSystem.LayoutSaved)
            {
                ShowImportError(3); //No layout is defined!
                return isInserted;
            }
            PlotWindow plotWindow = null;
            try
            {
                plotWindow = new PlotWindow(mTranslator, mTargetSystem);
            }
            catch(Exception ex)
            {
                Log.Error($"Creation of PlotWindow failed. Error: {ex}");
                ShowImportError(4); // Plot window couldn't get defined!
                return isInserted;
            }

            bool hasUserInput = false;
            // Positions: 0 window index, 1 line weight, 2 color, 3 to 6 plan corners in mm with Y
            // before X, 7 and 8 world middle point Y then X, 9 rotation in gon, 10 scale, 11 to 16
            // frame, grid and four ruler switches, 17 line hiding, 18 mode, 19 to 22 ruler
            // distances, 23 ruler width, 24 alignment, 25 hiding distance.
            for (int i = 0; i < PlotWindow.MaximalNumberOfAttributes; i++)
            {
                AttributeInfo atr = data.InputInformationAttributes[i];
                if (String.IsNullOrEmpty(atr.InputRequestPromptText))
                {
                    // Plot window prompts use PlotWindowInputRequestPromptBaseIndex plus the
                    // position with no extra offset, the same scheme as the layout.
                    atr.InputRequestPromptText = mTranslator.LoadString(PlotWindowInputRequestPromptBaseIndex + i).TrimEnd();
                }

                if (atr.AttributeInputMode != InputMode.None)
                {
                    // RawObject must be a PlotWindow whenever an attribute is copied; any other
                    // type makes the as-cast null.
                    PlotWindow importedPlotWindow = data.RawObject as PlotWindow;
                    if (i == 0)
                    {
                        plotWindow.WindowIndex = importedPlotWindow.WindowIndex;
                    }
                    else if (i == 1)
                    {
                        plotWindow.LineWeightIndex = importedPlotWindow.LineWeightIndex;
                    }
                    else if (i == 2)
                    {
                        plotWindow.ColorIndex = importedPlotWindow.ColorIndex;
                    }
                    else if (i == 3)
                    {
                        plotWindow.BottomLeftCornerPlanCoordinateYInMm = importedPlotWindow.BottomLeftCornerPlanCoordinateYInMm;
                    }
                    else if (i == 4)
                    {
                        plotWindow.BottomLeftCornerPlanCoordinateXInMm = importedPlotWindow.BottomLeftCornerPlanCoordinateXInMm;
                    }
                    else if (i == 5)
                    {
                        plotWindow.TopRightCornerPlanCoordinateYInMm = importedPlotWindow.TopRightCornerPlanCoordinateYInMm;
                    }
                    else if (i == 6)
                    {
                        plotWindow.TopRightCornerPlanCoordinateXInMm = importedPlotWindow.TopRightCornerPlanCoordinateXInMm;
                    }
                    else if (i == 7)
                    {
                        plotWindow.WindowMiddlePointWorldCoordinateY = importedPlotWindow.WindowMiddlePointWorldCoordinateY;
                    }
                    else if (i == 8)
                    {
                        plotWindow.WindowMiddlePointWorldCoordinateX = importedPlotWindow.WindowMiddlePointWorldCoordinateX;
                    }
                    else if (i == 9)
                    {
                        plotWindow.RotationAngleOfSituationInGon = importedPlotWindow.RotationAngleOfSituationInGon;
                    }
                    else if (i == 10)
                    {
                        plotWindow.WindowScale = importedPlotWindow.WindowScale;
                    }
                    else if (i == 11)
                    {
                        plotWindow.DrawFrameBorder = importedPlotWindow.DrawFrameBorder;
                    }
                    else if (i == 12)
                    {
                        plotWindow.DrawGrid = importedPlotWindow.DrawGrid;
                    }
                    else if (i == 13)
                    {
                        plotWindow.DrawLeftGridRuler = importedPlotWindow.DrawLeftGridRuler;
                    }
                    else if (i == 14)
                    {
                        plotWindow.DrawBottomGridRuler = importedPlotWindow.DrawBottomGridRuler;
                    }
                    else if (i == 15)
                    {
                        plotWindow.DrawRightGridRuler = importedPlotWindow.DrawRightGridRuler;
                    }
                    else if (i == 16)
                    {
                        plotWindow.DrawTopGridRuler = importedPlotWindow.DrawTopGridRuler;
                    }
                    else if (i == 17)
                    {
                        plotWindow.HideLineOnConflict = importedPlotWindow.HideLineOnConflict;
                    }
                    else if (i == 18)
                    {
                        plotWindow.WindowMode = importedPlotWindow.WindowMode;
                    }
                    else if (i == 19)
                    {
                        plotWindow.DistanceBetweenCenterToLeftGridRuler = importedPlotWindow.DistanceBetweenCenterToLeftGridRuler;
                    }
                    else if (i == 20)
                    {
                        plotWindow.DistanceBetweenCenterToBottomGridRuler = importedPlotWindow.DistanceBetweenCenterToBottomGridRuler;
                    }
                    else if (i == 21)
                    {
                        plotWindow.DistanceBetweenCenterToRightGridRuler = importedPlotWindow.DistanceBetweenCenterToRightGridRuler;
                    }
                    else if (i == 22)
                    {
                        plotWindow.DistanceBetweenCenterToTopGridRuler = importedPlotWindow.DistanceBetweenCenterToTopGridRuler;
                    }
                    else if (i == 23)
                    {
                        plotWindow.GridRulerWidthInMm = importedPlotWindow.GridRulerWidthInMm;
                    }
                    else if (i == 24)
                    {
                        plotWindow.GridRulerAlignment = importedPlotWindow.GridRulerAlignment;
                    }
                    else if (i == 25)
                    {
                        plotWindow.HidingDistanceOnLineConflict = importedPlotWindow.HidingDistanceOnLineConflict;
                    }

                    // A Fixed attribute is copied but leaves the decision unchanged; only a User
                    // attribute routes the whole plot window through the dialog.
                    if (atr.AttributeInputMode == InputMode.User)
                    {
                        hasUserInput = true;
                    }
                }
            }

            if (hasUserInput)
            {
                IDlgGetData dlgGetData = new DlgGetData(mTranslator);
                if (dlgGetData != null)
                {
                    dlgGetData.SetDialogTitle(PlotWindowInputRequestPromptBaseIndex);
                    for (int i = 0; i < PlotWindow.MaximalNumberOfAttributes; i++)
                    {
                        // Row i + 1 is editable only for User attributes, and its width is the
                        // plot window's own InputFieldLength for that row.
                        dlgGetData.InitializeInputFieldRow(i + 1, data.InputInformationAttributes[i].InputRequestPromptText, data.InputInformationAttributes[i].AttributeInputMode == InputMode.User, plotWindow.InputFieldLength(i + 1));
                    }

                    // Rows must exist before the plot window initializes the dialog, the same
                    // order as for the layout.
                    plotWindow.InitializeDialog(ref dlgGetData);
                    do
                    {
                        // The Cancel and retry loop works as for the layout. No SavePlotWindow
                        // call is made on this path, so a confirmed dialog only sets the return
                        // value.
                        if (dlgGetData.ExtendedEdit(this, plotWindow) != DialogEditResult.Cancel)
                        {
                            isInserted = true;
                            break;
                        }
                    } while (NoAbortOfImportProcess());
                    dlgGetData.Close();
                    dlgGetData = null;
                }
                else
                {
                    ShowImportError(2);
                }
            }
            else if (plotWindow.Validate())
            {
                // The direct path saves through SavePlotWindow only after Validate succeeds.
                // Returning here gives the same value the final return would.
                isInserted = true;
                mTargetSystem.SavePlotWindow(plotWindow);
                return isInserted;
            }

            return isInserted;
        }

        [Vb6Reference("InsNorthSym")]
        private bool InsertNorthSymbol(ImportedData data)
        {
            // The north symbol requires a saved layout (error 3), and a failing constructor is
            // logged and reported as error 4.
            bool isInserted = false;
            if (!mTargetSystem.LayoutSaved)
            {
                ShowImportError(3); //No layout is defined!
                return isInserted;
            }
            NorthSymbol northSymbol = null;
            try
            {
                northSymbol = new NorthSymbol(mTranslator, mTargetSystem);
            }
            catch (Exception ex)
            {
                Log.Error($"Creation of NorthSymbol failed. Error: {ex}");
                ShowImportError(4); // NorthSymbol couldn't get defined!
                return isInserted;
            }

            bool hasUserInput = false;
            // Positions: 0 plot window index, 1 line weight, 2 color, 3 and 4 the reference point
            // with Y before X, 5 the symbol code.
            for (int i = 0; i < NorthSymbol.MaximalNumberOfAttributes; i++)
            {
                AttributeInfo atr = data.InputInformationAttributes[i];
                if (String.IsNullOrEmpty(atr.InputRequestPromptText))
                {
                    // North symbol prompts start two entries past NorthSymbolPromptBaseIndex, so
                    // attribute 0 reads base + 2 and attribute 5 reads base + 7, while the dialog
                    // title uses the base entry itself.
                    atr.InputRequestPromptText = mTranslator.LoadString(NorthSymbolPromptBaseIndex + i + 2).TrimEnd();
                }

                if (atr.AttributeInputMode != InputMode.None)
                {
                    NorthSymbol importedNorthSymbol = data.RawObject as NorthSymbol;
                    // RawObject must be a NorthSymbol whenever an attribute is copied.
                    if (i == 0)
                    {
                        northSymbol.PlotWindowIndex = importedNorthSymbol.PlotWindowIndex;
                    }
                    else if (i == 1)
                    {
                        northSymbol.LineWeightIndex = importedNorthSymbol.LineWeightIndex;
                    }
                    else if (i == 2)
                    {
                        northSymbol.ColorIndex = importedNorthSymbol.ColorIndex;
                    }
                    else if (i == 3)
                    {
                        northSymbol.ReferencePointCoordinateY = importedNorthSymbol.ReferencePointCoordinateY;
                    }
                    else if (i == 4)
                    {
                        northSymbol.ReferencePointCoordinateX = importedNorthSymbol.ReferencePointCoordinateX;
                    }
                    else if (i == 5)
                    {
                        northSymbol.SymbolCode = importedNorthSymbol.SymbolCode;
                    }

                    // One User attribute is enough to send the whole north symbol through the
                    // dialog.
                    if (atr.AttributeInputMode == InputMode.User)
                    {
                        hasUserInput = true;
                    }
                }
            }

            if (hasUserInput)
            {
                IDlgGetData dlgGetData = new DlgGetData(mTranslator);
                if (dlgGetData != null)
                {
                    // The title is read at the base index, two entries before the first row
                    // prompt.
                    dlgGetData.SetDialogTitle(NorthSymbolPromptBaseIndex);
                    for (int i = 0; i < NorthSymbol.MaximalNumberOfAttributes; i++)
                    {
                        dlgGetData.InitializeInputFieldRow(i + 1, data.InputInformationAttributes[i].InputRequestPromptText, data.InputInformationAttributes[i].AttributeInputMode == InputMode.User, northSymbol.InputFieldLength(i + 1));
                    }

                    northSymbol.InitializeDialog(ref dlgGetData);
                    do
                    {
                        // A confirmed dialog only sets the return value here, because
                        // SaveNorthSymbol is called solely on the direct path below.
                        if (dlgGetData.ExtendedEdit(this, northSymbol) != DialogEditResult.Cancel)
                        {
                            isInserted = true;
                            break;
                        }
                    } while (NoAbortOfImportProcess());
                    dlgGetData.Close();
                    dlgGetData = null;
                }
                else
                {
                    ShowImportError(2);
                }
            }
            else if (northSymbol.Validate())
            {
                // A north symbol rejected by Validate returns false without an import message from
                // this method.
                isInserted = true;
                mTargetSystem.SaveNorthSymbol(northSymbol);
            }

            return isInserted;
        }

        private bool InsertCenterCoords(ImportedData importedData)
        {
            // Center coordinates follow the same steps: a saved layout is required (error 3), and
            // a failing constructor is logged and reported as error 4.
            bool isInserted = false;
            if (!mTargetSystem.LayoutSaved)
            {
                ShowImportError(3); //No layout is defined!
                return isInserted;
            }
            CenterCoords centerCoords = null;
            try
            {
                centerCoords = new CenterCoords(mTranslator, mTargetSystem);
            }
            catch (Exception ex)
            {
                Log.Error($"Creation of CenterCoordsId failed. Error: {ex}");
                ShowImportError(4); // CenterCoordsId couldn't get defined!
                return isInserted;
            }

            bool hasUserInput = false;
            // Positions: 0 plot window index, 1 line weight, 2 color, 3 and 4 the reference point
            // Y then X, 5 and 6 horizontal and vertical alignment, 7 font type, 8 font size in mm,
            // 9 font orientation in gon, 10 pattern, 11 format.
            for (int i = 0; i < CenterCoords.MaximalNumberOfAttributes; i++)
            {
                AttributeInfo atr = importedData.InputInformationAttributes[i];
                if (String.IsNullOrEmpty(atr.InputRequestPromptText))
                {
                    // Center coordinate prompts start one entry past CenterCoordsPromptBaseIndex,
                    // so attribute 0 reads base + 1 and attribute 11, the format, reads base + 12.
                    atr.InputRequestPromptText = mTranslator.LoadString(CenterCoordsPromptBaseIndex + i + 1).TrimEnd();
                }

                if (atr.AttributeInputMode != InputMode.None)
                {
                    // RawObject must be a CenterCoords whenever an attribute is copied.
                    CenterCoords importedCenterCoords = importedData.RawObject as CenterCoords;
                    if (i == 0)
                    {
                        centerCoords.PlotWindowIndex = importedCenterCoords.PlotWindowIndex;
                    }
                    else if (i == 1)
                    {
                        centerCoords.LineWeightIndex = importedCenterCoords.LineWeightIndex;
                    }
                    else if (i == 2)
                    {
                        centerCoords.ColorIndex = importedCenterCoords.ColorIndex;
                    }
                    else if (i == 3)
                    {
                        centerCoords.ReferencePointCoordinateY = importedCenterCoords.ReferencePointCoordinateY;
                    }
                    else if (i == 4)
                    {
                        centerCoords.ReferencePointCoordinateX = importedCenterCoords.ReferencePointCoordinateX;
                    }
                    else if (i == 5)
                    {
                        centerCoords.HorizontalAlignment = importedCenterCoords.HorizontalAlignment;
                    }
                    else if (i == 6)
                    {
                        centerCoords.VerticalAlignment = importedCenterCoords.VerticalAlignment;
                    }
                    else if (i == 7)
                    {
                        centerCoords.FontType = importedCenterCoords.FontType;
                    }
                    else if (i == 8)
                    {
                        centerCoords.FontSizeInMillimeter = importedCenterCoords.FontSizeInMillimeter;
                    }
                    else if (i == 9)
                    {
                        centerCoords.FontOrientationInGon = importedCenterCoords.FontOrientationInGon;
                    }
                    else if (i == 10)
                    {
                        centerCoords.Pattern = importedCenterCoords.Pattern;
                    }
                    else if (i == 11)
                    {
                        centerCoords.Format = importedCenterCoords.Format;
                    }
                    // Each attribute marked User switches the center coordinates to dialog entry,
                    // even if all the others are Fixed.
                    if (atr.AttributeInputMode == InputMode.User)
                    {
                        hasUserInput = true;
                    }
                }
            }

            if (hasUserInput)
            {
                IDlgGetData dlgGetData = new DlgGetData(mTranslator);
                if (dlgGetData != null)
                {
                    // The title uses the base entry, the one just before the first row prompt.
                    dlgGetData.SetDialogTitle(CenterCoordsPromptBaseIndex);
                    for (int i = 0; i < CenterCoords.MaximalNumberOfAttributes; i++)
                    {
                        dlgGetData.InitializeInputFieldRow(i + 1, importedData.InputInformationAttributes[i].InputRequestPromptText, importedData.InputInformationAttributes[i].AttributeInputMode == InputMode.User, centerCoords.InputFieldLength(i + 1));
                    }

                    centerCoords.InitializeDialog(ref dlgGetData);
                    do
                    {
                        // No SaveCenterCoords call is made when the dialog path succeeds; the
                        // result only tells whether the dialog ended without Cancel.
                        if (dlgGetData.ExtendedEdit(this, centerCoords) != DialogEditResult.Cancel)
                        {
                            isInserted = true;
                            break;
                        }
                    } while (NoAbortOfImportProcess());
                    dlgGetData.Close();
                    dlgGetData = null;
                }
                else
                {
                    ShowImportError(2);
                }
            }
            else if (centerCoords.Validate())
            {
                // A validated object counts as inserted even when its Pattern is empty, but only a
                // non-empty Pattern is passed to SaveCenterCoords. For example, a record with all
                // attributes Fixed and no pattern returns true and saves nothing.
                isInserted = true;
                if (!String.IsNullOrEmpty(centerCoords.Pattern))
                {
                    mTargetSystem.SaveCenterCoords(centerCoords);
                }
            }

            return isInserted;
        }

        [Vb6Reference("InsUserSym")]
        private bool InsertUserSymbol(ImportedData data)
        {
            // The user symbol requires a saved layout (error 3), and a failing constructor is
            // logged and reported as error 4.
            bool isInserted = false;
            if (!mTargetSystem.LayoutSaved)
            {
                ShowImportError(3); //No layout is defined!
                return isInserted;
            }
            UserSymbol userSymbol = null;
            try
            {
                userSymbol = new UserSymbol(mTranslator, mTargetSystem);
            }
            catch(Exception ex)
            {
                Log.Error($"Creation of UserSymbol failed. Error: {ex}");
                ShowImportError(4); // UserSymbol couldn't get defined!
                return isInserted;
            }

            bool hasUserInput = false;
            // Positions: 0 line weight, 1 color, 2 and 3 the reference point with Y before X, 4
            // symbol code, 5 symbol orientation in gon. Unlike the north symbol, there is no plot
            // window index at position 0.
            for (int i = 0; i < UserSymbol.MaximalNumberOfAttributes; i++)
            {
                AttributeInfo atr = data.InputInformationAttributes[i];
                if (String.IsNullOrEmpty(atr.InputRequestPromptText))
                {
                    // User symbol prompts start two entries past UserSymbolPromptBaseIndex, so
                    // attribute 4, the symbol code, reads base + 6.
                    atr.InputRequestPromptText = mTranslator.LoadString(UserSymbolPromptBaseIndex + i + 2).TrimEnd();
                }

                if (atr.AttributeInputMode != InputMode.None)
                {
                    // RawObject must be a UserSymbol whenever an attribute is copied.
                    UserSymbol importedUserSymbol = data.RawObject as UserSymbol;
                    if (i == 0)
                    {
                        userSymbol.LineWeightIndex = importedUserSymbol.LineWeightIndex;
                    }
                    else if (i == 1)
                    {
                        userSymbol.ColorIndex = importedUserSymbol.ColorIndex;
                    }
                    else if (i == 2)
                    {
                        userSymbol.ReferencePointCoordinateY = importedUserSymbol.ReferencePointCoordinateY;
                    }
                    else if (i == 3)
                    {
                        userSymbol.ReferencePointCoordinateX = importedUserSymbol.ReferencePointCoordinateX;
                    }
                    else if (i == 4)
                    {
                        userSymbol.SymbolCode = importedUserSymbol.SymbolCode;
                    }
                    else if (i == 5)
                    {
                        userSymbol.SymbolOrientationInGon = importedUserSymbol.SymbolOrientationInGon;
                    }

                    if (atr.AttributeInputMode == InputMode.User)
                    {
                        hasUserInput = true;
                    }
                }
            }

            // The dialog path is taken as soon as one attribute is User; otherwise the symbol goes
            // straight to Validate.
            if (hasUserInput)
            {
                IDlgGetData dlgGetData = new DlgGetData(mTranslator);
                if (dlgGetData != null)
                {
                    dlgGetData.SetDialogTitle(UserSymbolPromptBaseIndex);
                    for (int i = 0; i < UserSymbol.MaximalNumberOfAttributes; i++)
                    {
                        dlgGetData.InitializeInputFieldRow(i + 1, data.InputInformationAttributes[i].InputRequestPromptText, data.InputInformationAttributes[i].AttributeInputMode == InputMode.User, userSymbol.InputFieldLength(i + 1));
                    }

                    userSymbol.InitializeDialog(ref dlgGetData);
                    do
                    {
                        // Any result other than Cancel ends the loop as an insert without calling
                        // SaveUserSymbol.
                        if (dlgGetData.ExtendedEdit(this, userSymbol) != DialogEditResult.Cancel)
                        {
                            isInserted = true;
                            break;
                        }
                    } while (NoAbortOfImportProcess());
                    dlgGetData.Close();
                    dlgGetData = null;
                }
                else
                {
                    ShowImportError(2);
                }
            }
            else if (userSymbol.Validate())
            {
                // The direct path saves only a user symbol that Validate accepts, and returns
                // false otherwise.
                isInserted = true;
                mTargetSystem.SaveUserSymbol(userSymbol);
            }

            return isInserted;
        }

        [Vb6Reference("InsTxt")]
        private bool InsertTitleText(ImportedData data)
        {
            // The title text requires a saved layout (error 3), and a failing constructor is
            // logged and reported as error 4.
            bool isInserted = false;
            if (!mTargetSystem.LayoutSaved)
            {
                ShowImportError(3); //No layout is defined!
                return isInserted;
            }
            TitleText titleText = null;
            try
            {
                titleText = new TitleText(mTranslator, mTargetSystem);
            }
            catch(Exception ex)
            {
                Log.Error($"Creation of TitleText failed. Error: {ex}");
                ShowImportError(4); // TitleText couldn't get defined!
                return isInserted;
            }

            bool hasUserInput = false;
            // Positions: 0 line weight, 1 color, 2 and 3 the reference point Y then X, 4 and 5
            // horizontal and vertical alignment, 6 font type, 7 font size in mm, 8 font
            // orientation in gon, 9 the text itself.
            for (int i = 0; i < TitleText.MaximalNumberOfAttributes; i++)
            {
                AttributeInfo atr = data.InputInformationAttributes[i];
                if (String.IsNullOrEmpty(atr.InputRequestPromptText))
                {
                    // Title text prompts start one entry past TitleTextPromptBaseIndex, so
                    // attribute 9, the text, reads base + 10.
                    atr.InputRequestPromptText = mTranslator.LoadString(TitleTextPromptBaseIndex + i + 1).TrimEnd();
                }

                if (atr.AttributeInputMode != InputMode.None)
                {
                    // RawObject must be a TitleText whenever an attribute is copied.
                    TitleText importedTitleText = data.RawObject as TitleText;
                    if (i == 0)
                    {
                        titleText.LineWeightIndex = importedTitleText.LineWeightIndex;
                    }
                    else if (i == 1)
                    {
                        titleText.ColorIndex = importedTitleText.ColorIndex;
                    }
                    else if (i == 2)
                    {
                        titleText.ReferencePointCoordinateY = importedTitleText.ReferencePointCoordinateY;
                    }
                    else if (i == 3)
                    {
                        titleText.ReferencePointCoordinateX = importedTitleText.ReferencePointCoordinateX;
                    }
                    else if (i == 4)
                    {
                        titleText.HorizontalAlignment = importedTitleText.HorizontalAlignment;
                    }
                    else if (i == 5)
                    {
                        titleText.VerticalAlignment = importedTitleText.VerticalAlignment;
                    }
                    else if (i == 6)
                    {
                        titleText.FontType = importedTitleText.FontType;
                    }
                    else if (i == 7)
                    {
                        titleText.FontSizeInMillimeter = importedTitleText.FontSizeInMillimeter;
                    }
                    else if (i == 8)
                    {
                        titleText.FontOrientationInGon = importedTitleText.FontOrientationInGon;
                    }
                    else if (i == 9)
                    {
                        titleText.Text = importedTitleText.Text;
                    }

                    // One User attribute, for instance the text at position 9, sends the whole
                    // title through the dialog.
                    if (atr.AttributeInputMode == InputMode.User)
                    {
                        hasUserInput = true;
                    }
                }
            }

            if (hasUserInput)
            {
                IDlgGetData dlgGetData = new DlgGetData(mTranslator);
                if (dlgGetData != null)
                {
                    // The title comes from the base entry, one before the first row prompt, as for
                    // the center coordinates.
                    dlgGetData.SetDialogTitle(TitleTextPromptBaseIndex);
                    for (int i = 0; i < TitleText.MaximalNumberOfAttributes; i++)
                    {
                        dlgGetData.InitializeInputFieldRow(i + 1, data.InputInformationAttributes[i].InputRequestPromptText, data.InputInformationAttributes[i].AttributeInputMode == InputMode.User, titleText.InputFieldLength(i + 1));
                    }
                    titleText.InitializeDialog(ref dlgGetData);
                    do
                    {
                        // A confirmed dialog only sets the return value; SaveTitleText is reached
                        // only on the direct path.
                        if (dlgGetData.ExtendedEdit(this, titleText) != DialogEditResult.Cancel)
                        {
                            isInserted = true;
                            break;
                        }
                    } while (NoAbortOfImportProcess());
                    dlgGetData.Close();
                    dlgGetData = null;
                }
                else
                {
                    ShowImportError(2);
                }
            }
            else if (titleText.Validate())
            {
                // A validated title counts as inserted even with empty Text, but it is saved only
                // when Text is non-empty, the same rule the center coordinates apply to Pattern.
                isInserted = true;
                if (!String.IsNullOrEmpty(titleText.Text))
                {
                    mTargetSystem.SaveTitleText(titleText);
                }
            }

            // False means no saved layout, a failed construction, an abandoned dialog or a failed
            // validation.
            return isInserted;
        }

        #endregion
    }
}
