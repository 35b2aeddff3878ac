/*
 * Turns parsed LDF records into objects saved in the target system, and evaluates the numeric
 * expressions that supply their attribute values. InsertLine, InsertArc and InsertHeader follow
 * one pattern. Each checks a precondition on mTargetSystem, builds the object, fills empty prompts
 * from the translator and copies every attribute whose input mode is not None from data.RawObject.
 * It then either opens a DlgGetData edit loop, when any attribute is in User mode, or validates
 * and saves directly. The parsing side reads tokens through
 * mImportedLayoutControlData.CurrentSymbol, which NextSymbol advances: GetEqualSymbol and
 * NoUserInput advance before looking, NoUserInput records input modes via SetAttribute and
 * UpdateAttributeInfo, and ParseNumberVariable sums terms whose products and quotients
 * EvaluateInnerExpression computes. Variable names resolve through FindVariableIndex against
 * ImportedData.ParameterVariables, and errors travel through a shared ref ErrorCode that the loops
 * compare with Ok.
 */
using BraviTra.Plot.BusinessLogic.LdfObjectDefinition;
using BraviTra.Plot.BusinessLogic.Model;
using BraviTra.Plot.BusinessLogic.Parsing;
using BraviTra.Plot.BusinessLogic.Parsing.Enums;
using BraviTra.Plot.BusinessLogic.Parsing.Model;
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.Common.Enums;
using BraviTra.Plot.Common.Extensions;
using BraviTra.Plot.Common.Math;
using BraviTra.Plot.ResourceAccess.GeoSystemAccess;
using BraviTra.Plot.UI;
using log4net;
using System;

namespace BraviTra.Plot.BusinessLogic
{
    internal partial class LdfParser : IParser, IDisposable
    {
        #region Private Methods

        /// ------------------------------------------------------------
        /// <summary>
        /// Inserts a line into the targetsystem with attributes from the source file and dialoginput
        /// </summary>
        /// ------------------------------------------------------------
        [Vb6Reference("InsLine")]
        private bool InsertLine(ImportedData data)
        {
            // Stays false on each early exit: unsaved layout, failed construction, failed
            // Validate, or the user confirming the abort in the dialog loop.
            bool result = false;

            // A line can only be inserted after the layout has been saved; otherwise import error
            // 3 is shown and nothing is created.
            if (mTargetSystem.LayoutSaved == false)
            {
                ShowImportError(3);
            }
            else
            {
                Line line = null;
                // Any exception from the Line constructor is logged and reported as import error
                // 4, and the method returns false.
                try
                {
                    line = new Line(mTranslator, mTargetSystem);
                }
                catch (Exception e)
                {
                    Log.Error($"Creation of Line failed. Error: {e}");
                    ShowImportError(4);
                    return result;
                }

                bool needsInput = false;
                // One pass over the attribute slots fills default prompts and copies each
                // attribute the file gave a value for (mode other than None) into the new line,
                // while noting whether any slot waits for user input.
                for (int i = 0; i < Line.MaximalNumberOfAttributes; i++)
                {
                    AttributeInfo inputInformation = data.InputInformationAttributes[i];
                    if (string.IsNullOrEmpty(inputInformation.InputRequestPromptText))
                    {
                        // Line prompts start two strings after LinePromptBaseIndex, so slot 0 uses
                        // LinePromptBaseIndex + 2, slot 1 uses + 3 and so on; the base index
                        // itself is used as the dialog title.
                        inputInformation.InputRequestPromptText = mTranslator.LoadString(LinePromptBaseIndex + i + 2).TrimEnd();
                    }

                    if (inputInformation.AttributeInputMode != InputMode.None)
                    {
                        // data.RawObject must be a Line whenever some slot has a mode other than
                        // None, because the as cast gives null for any other object and the
                        // property reads below would then throw.
                        Line original = data.RawObject as Line;
                        // Slots that match none of the LdfLineIndices cases copy nothing but can
                        // still request user input.
                        switch (i)
                        {
                            case (int)LdfLineIndices.LineWeight:
                                line.LineWeightIndex = original.LineWeightIndex;
                                break;
                            case (int)LdfLineIndices.Color:
                                line.ColorIndex = original.ColorIndex;
                                break;
                            case (int)LdfLineIndices.LineType:
                                line.LineTypeIndex = original.LineTypeIndex;
                                break;
                            case (int)LdfLineIndices.StartPointCoordinateY:
                                line.StartPointCoordinateY = original.StartPointCoordinateY;
                                break;
                            case (int)LdfLineIndices.StartPointCoordinateX:
                                line.StartPointCoordinateX = original.StartPointCoordinateX;
                                break;
                            case (int)LdfLineIndices.EndPointCoordinateY:
                                line.EndPointCoordinateY = original.EndPointCoordinateY;
                                break;
                            case (int)LdfLineIndices.EndPointCoordinateX:
                                line.EndPointCoordinateX = original.EndPointCoordinateX;
                                break;
                        }

                        // User mode values are copied as well; a single User slot is enough to
                        // route the whole line through the dialog instead of the direct save.
                        if (inputInformation.AttributeInputMode == InputMode.User)
                        {
                            needsInput = true;
                        }
                    }
                }

                //Prompt the dialog if needed
                if (needsInput)
                {
                    IDlgGetData dialog = new DlgGetData(mTranslator);
                    if (dialog != null)
                    {
                        dialog.SetDialogTitle(LinePromptBaseIndex);
                        for (int i = 0; i < Line.MaximalNumberOfAttributes; ++i)
                        {
                            // Rows are numbered from 1, so slot i fills row i + 1, and only slots
                            // in User mode are marked editable.
                            dialog.InitializeInputFieldRow(i + 1,
                                data.InputInformationAttributes[i].InputRequestPromptText,
                                data.InputInformationAttributes[i].AttributeInputMode == InputMode.User,
                                line.InputFieldLength(i + 1),
                                false);
                        }
                        line.InitializeDialog(ref dialog);
                        // The dialog repeats until ExtendedEdit returns something other than Cancel or the user
                        // confirms the abort; saving on that path is left to ExtendedEdit.
                        do
                        {
                            if (dialog.ExtendedEdit(this, line) != DialogEditResult.Cancel)
                            {
                                result = true;
                                break;
                            }
                        } while (NoAbortOfImportProcess());
                        dialog.Close();
                        dialog = null;
                    }
                    else
                    {
                        ShowImportError(2);
                    }

                }
                else
                {
                    // Without user input the line is saved only if Validate passes; a line that
                    // fails validation is dropped with no message here and the method returns
                    // false.
                    if (line.Validate())
                    {
                        result = true;
                        mTargetSystem.SaveLine(line);
                    }
                }
            }

            return result;
        }

        /// ------------------------------------------------------------
        /// <summary>
        /// Inserts an arc into the targetsystem with attributes from the source file and dialoginput
        /// </summary>
        /// ------------------------------------------------------------
        [Vb6Reference("InsArc")]
        private bool InsertArc(ImportedData data)
        {
            // Follows the same steps as InsertLine, with a Radius slot added and prompts starting
            // one string earlier.
            bool result = false;

            if (mTargetSystem.LayoutSaved == false)
            {
                ShowImportError(3);
            }
            else
            {
                Arc arc;
                try
                {
                    arc = new Arc(mTranslator, mTargetSystem);
                }
                catch (Exception e)
                {
                    Log.Error($"Creation of Arc failed. Error: {e}");
                    ShowImportError(4);
                    return result;
                }

                bool needsInput = false;
                for (int i = 0; i < Arc.MaximalNumberOfAttributes; i++)
                {
                    AttributeInfo inputInformation = data.InputInformationAttributes[i];
                    if (string.IsNullOrEmpty(inputInformation.InputRequestPromptText))
                    {
                        // Arc prompts start one string after ArcPromptBaseIndex, so slot 0 uses
                        // ArcPromptBaseIndex + 1; the base index itself becomes the dialog title.
                        inputInformation.InputRequestPromptText = mTranslator.LoadString(ArcPromptBaseIndex + i + 1).TrimEnd();
                    }

                    if (inputInformation.AttributeInputMode != InputMode.None)
                    {
                        // data.RawObject must be an Arc whenever some slot has a mode other than
                        // None, since the as cast yields null otherwise.
                        Arc original = data.RawObject as Arc;

                        switch (i)
                        {
                            case (int)LdfArcIndices.LineWeight:
                                arc.LineWeightIndex = original.LineWeightIndex;
                                break;

                            case (int)LdfArcIndices.Color:
                                arc.ColorIndex = original.ColorIndex;
                                break;

                            case (int)LdfArcIndices.LineType:
                                arc.LineTypeIndex = original.LineTypeIndex;
                                break;

                            case (int)LdfArcIndices.StartPointCoordinateY:
                                arc.StartPointCoordinateY = original.StartPointCoordinateY;
                                break;

                            case (int)LdfArcIndices.StartPointCoordinateX:
                                arc.StartPointCoordinateX = original.StartPointCoordinateX;
                                break;

                            case (int)LdfArcIndices.EndPointCoordinateY:
                                arc.EndPointCoordinateY = original.EndPointCoordinateY;
                                break;

                            case (int)LdfArcIndices.EndPointCoordinateX:
                                arc.EndPointCoordinateX = original.EndPointCoordinateX;
                                break;

                            // Radius is the one slot an arc has beyond the slots it shares with a
                            // line.
                            case (int)LdfArcIndices.Radius:
                                arc.Radius = original.Radius;
                                break;
                        }

                        if (inputInformation.AttributeInputMode == InputMode.User)
                        {
                            needsInput = true;
                        }
                    }
                }

                // prompt the dialog if needed
                if (needsInput)
                {
                    IDlgGetData dialog = new DlgGetData(mTranslator);
                    if (dialog != null)
                    {
                        dialog.SetDialogTitle(ArcPromptBaseIndex);
                        for (int i = 0; i < Arc.MaximalNumberOfAttributes; ++i)
                        {
                            // As for lines, row numbers are slot + 1 and only User slots are
                            // editable.
                            dialog.InitializeInputFieldRow(i + 1,
                                data.InputInformationAttributes[i].InputRequestPromptText,
                                data.InputInformationAttributes[i].AttributeInputMode == InputMode.User,
                                arc.InputFieldLength(i + 1),
                                false);
                        }
                        arc.InitializeDialog(ref dialog);
                        do
                        {
                            if (dialog.ExtendedEdit(this, arc) != DialogEditResult.Cancel)
                            {
                                result = true;
                                break;
                            }
                        } while (NoAbortOfImportProcess());
                        dialog.Close();
                        dialog = null;
                    }
                    else
                    {
                        ShowImportError(2);
                    }

                }
                else
                {
                    // Direct path: the arc is saved only after Validate succeeds; otherwise the
                    // result stays false with no message.
                    if (arc.Validate())
                    {
                        result = true;
                        mTargetSystem.SaveArc(arc);
                        return result;
                    }
                }
            }
            return result;
        }

        /// ------------------------------------------------------------
        /// <summary>
        /// Inserts the header into the targetsystem with attributes from the source file and dialoginput
        /// </summary>
        /// ------------------------------------------------------------
        [Vb6Reference("InsHeader")]
        private bool InsertHeader(ImportedData data)
        {
            bool result = false;
            // A header is accepted only while CurrentLdfVersion is 0; any other version value
            // refuses it with import error 18.
            if (mTargetSystem.CurrentLdfVersion != 0)
            {
                ShowImportError(18);
                return result;
            }

            Header header;
            try
            {
                // Only ArgumentNullException from the constructor is caught and turned into import
                // error 4; any other exception leaves this method.
                header = new Header(mTranslator, mTargetSystem);
            }
            catch (ArgumentNullException e)
            {
                ShowImportError(4);
                Log.Error($"Creation of Header failed. Error: {e}");
                return result;
            }

            //init input field prompt strings if not set by user
            bool needsInput = false;
            for (int i = 0; i < Header.MaximalNumberOfAttributes; i++)
            {
                if (string.IsNullOrEmpty(data.InputInformationAttributes[i].InputRequestPromptText))
                {
                    // Header prompts use HeaderPromptBaseIndex + i with no offset, so slot 0
                    // shares its string index with the dialog title set below.
                    data.InputInformationAttributes[i].InputRequestPromptText = mTranslator.LoadString(HeaderPromptBaseIndex + i).TrimEnd();
                }

                if (data.InputInformationAttributes[i].AttributeInputMode != InputMode.None)
                {
                    // data.RawObject must be a Header when some slot has a mode other than None;
                    // only the LDF format version and the transformation type are copied, and
                    // other slots copy nothing.
                    Header original = data.RawObject as Header;
                    switch (i)
                    {
                        case (int)LdfHeaderIndices.LdfFormat:
                            header.LdfFormatVersion = original.LdfFormatVersion;
                            break;
                        case (int)LdfHeaderIndices.TransformationType:
                            header.LdfTransformationType = original.LdfTransformationType;
                            break;
                    }

                    //even the wrong attribute can be fixed
                    if (data.InputInformationAttributes[i].AttributeInputMode == InputMode.User)
                    {
                        needsInput = true;
                    }
                }
            }

            //prompt if needed
            if (needsInput)
            {
                IDlgGetData dialog = new DlgGetData(mTranslator);
                if (dialog != null)
                {
                    dialog.SetDialogTitle(HeaderPromptBaseIndex);
                    for (int i = 0; i < Header.MaximalNumberOfAttributes; ++i)
                    {
                        dialog.InitializeInputFieldRow(i + 1,
                            data.InputInformationAttributes[i].InputRequestPromptText,
                            data.InputInformationAttributes[i].AttributeInputMode == InputMode.User,
                            header.InputFieldLength(i + 1),
                            false);
                    }
                    header.InitializeDialog(ref dialog);
                    do
                    {
                        if (dialog.ExtendedEdit(this, header) != DialogEditResult.Cancel)
                        {
                            result = true;
                            break;
                        }
                    } while (NoAbortOfImportProcess());
                    dialog.Close();
                    dialog = null;

                }
                else
                {
                    ShowImportError(2);
                }

            }
            else
            {
                // On the direct path the header is saved first and the translator's transformation
                // is then initialized from its transformation type; the dialog path does neither
                // in this method.
                if (header.Validate())
                {
                    result = true;
                    mTargetSystem.SaveHeader(header);
                    mTranslator.InitializeTransformation(header.LdfTransformationType);
                    return result;
                }
            }
            return result;
        }


        [Vb6Reference("NoAbort")]
        private bool NoAbortOfImportProcess()
        {
            // Inverts the translator's abort question: true means the user declined to abort, so
            // the edit dialog is shown again.
            return !mTranslator.ShowAbortMessage();
        }

        /// ------------------------------------------------------------
        /// <summary>
        /// Continues the parsing only if the next symbol is an Equal sign '='
        /// </summary>
        /// <returns>true if next symbol is an equal sign, false otherwise</returns>
        /// ------------------------------------------------------------
        [Vb6Reference("GetEq")]
        private bool GetEqualSymbol(ref ErrorCode error)
        {
            // Advances one symbol before checking, so on success the current symbol is the '='
            // itself and the value is reached by the next advancing call, such as NoUserInput.
            NextSymbol();
            if (mImportedLayoutControlData.CurrentSymbol == SymbolType.Assignment)
            {
                return true;
            }
            else
            {
                // On failure no further symbol is consumed; only the error is set to NoEqual.
                error = ErrorCode.NoEqual;
                return false;
            }
        }

        /// ------------------------------------------------------------
        /// <summary>
        /// Expects an input parameter symbol '?'
        /// </summary>
        /// <param name="attributeNumber">the attribute to be init.</param>
        /// <returns>returns false if no user input is expected</returns>
        /// ------------------------------------------------------------
        [Vb6Reference("NoInp")]
        private bool NoUserInput(int attributeNumber, ref ErrorCode error)
        {
            // Advances past the previous symbol, normally '=', to see whether the value is a '?'
            // input marker.
            NextSymbol();
            if (mImportedLayoutControlData.CurrentSymbol == SymbolType.Input)
            {
                // After '?', an end of line means user input with the default prompt, while a
                // string supplies its own prompt text.
                NextSymbol();
                if (mImportedLayoutControlData.CurrentSymbol == SymbolType.EndOfLine)
                {
                    SetAttribute(attributeNumber, InputMode.User);
                }
                else if (mImportedLayoutControlData.CurrentSymbol == SymbolType.String)
                {
                    SetAttribute(attributeNumber, InputMode.User, mImportedLayoutControlData.CurrentStringValue);
                }
                else
                {
                    // Any other symbol after '?' is a WrongSymbol error, yet the method still
                    // returns false as for a valid input request, so callers must check error as
                    // well.
                    error = ErrorCode.WrongSymbol;
                }

                return false;
            }
            else
            {
                // No '?': the attribute takes a fixed value from the file, and the current symbol
                // stays on the first symbol of that value so a parser such as ParseNumberVariable
                // can start there without advancing. The empty default prompt clears any earlier
                // prompt, so the Insert methods later load the translator default for that slot.
                SetAttribute(attributeNumber, InputMode.Fixed);
                return true;
            }
        }

        /// ------------------------------------------------------------
        /// <summary>
        /// Parses a number variable and rounds it to an integer value between 0 and 255.
        /// </summary>
        /// <returns>the index of the attribute value</returns>
        /// ------------------------------------------------------------
        [Vb6Reference("iGetShCard")]
        private int ParseVariableToMaxIntegerValue255(ref ErrorCode error)
        {
            // Starts from a fresh number variable; ParseNumberVariable reads from the current
            // symbol without advancing first.
            Variable variable = new Variable(VariableType.NumberType);
            if (ParseNumberVariable(variable, ref error))
            {
                if (variable.NumberValue != null)
                {
                    // Rounded to zero decimals with Vb6Math.Round before the range check, so the
                    // check applies to the rounded value.
                    variable.NumberValue = Vb6Math.Round((double)variable.NumberValue, 0);
                    // 0 and 255 are both accepted; a value that rounds to 256 or to anything below
                    // 0 sets Domain.
                    if (variable.NumberValue >= 0 && variable.NumberValue <= 255)
                    {
                        return Convert.ToInt32(variable.NumberValue);
                    }
                    error = ErrorCode.Domain;
                }
            }


            // 0 is returned on every failure, and 0 is also a valid result, so only the error code
            // tells them apart.
            return 0;
        }

        /// ------------------------------------------------------------
        /// <summary>
        /// Parses a number variable
        /// </summary>
        /// <param name="variable"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        /// ------------------------------------------------------------
        [Vb6Reference("GetNumberVar")]
        public bool ParseNumberVariable(Variable variable, ref ErrorCode error)
        {
            // Only number variables can take an arithmetic result; other types fail at once with
            // WrongType.
            if (variable.Type != VariableType.NumberType)
            {
                error = ErrorCode.WrongType;
                return false;
            }


            // A variable whose state is not Modify is reported as Constant, and false is returned
            // without reading any symbol.
            if (variable.State != VariableState.Modify)
            {
                error = ErrorCode.Constant;
            }
            else if (mImportedLayoutControlData.CurrentSymbol != SymbolType.EndOfLine)
            {
                // The first term counts as added, so the sum builds on the value variable already
                // holds.
                SymbolType lastOperator = SymbolType.Plus;
                // expectNumber alternates between operand and operator positions. When the
                // expression opens with '+' or '-' it starts false, so that sign becomes the
                // operator for the first term; '- 3', for example, subtracts 3 from the variable's
                // value.
                bool expectNumber = (mImportedLayoutControlData.CurrentSymbol == SymbolType.Number) || (mImportedLayoutControlData.CurrentSymbol == SymbolType.VariableName);
                while (true)
                {
                    // End of line is the only exit that returns true, leaving the sum in variable.
                    if (mImportedLayoutControlData.CurrentSymbol == SymbolType.EndOfLine)
                    {
                        return true;
                    }
                    else if ((mImportedLayoutControlData.CurrentSymbol == SymbolType.Number) ||
                             (mImportedLayoutControlData.CurrentSymbol == SymbolType.VariableName))
                    {
                        Variable inner = new Variable(VariableType.NumberType);
                        // EvaluateInnerExpression consumes a whole product or quotient and stops
                        // on the following '+', '-' or end of line, so this loop does not call
                        // NextSymbol after a term.
                        if (expectNumber)
                        {
                            if (EvaluateInnerExpression(inner, ref error))
                            {
                                if (lastOperator == SymbolType.Plus)
                                {
                                    Add(variable, inner, ref error);
                                }
                                else if (lastOperator == SymbolType.Minus)
                                {
                                    Subtract(variable, inner, ref error);
                                }
                            }
                        }
                        else
                        {
                            // Two operands in a row, as in '3 4', are rejected with NoOperator.
                            error = ErrorCode.NoOperator;
                        }
                    }
                    else if ((mImportedLayoutControlData.CurrentSymbol == SymbolType.Plus) ||
                             (mImportedLayoutControlData.CurrentSymbol == SymbolType.Minus))
                    {
                        // Two operators in a row, as in '3 + - 4', are rejected with NoNumber.
                        if (expectNumber)
                        {
                            error = ErrorCode.NoNumber;
                        }
                        else
                        {
                            lastOperator = mImportedLayoutControlData.CurrentSymbol;
                            NextSymbol();
                        }
                    }
                    else
                    {
                        error = ErrorCode.NoNumber;
                    }

                    // Any non-Ok error ends the loop, so error must be Ok on entry or parsing
                    // stops after the first step.
                    if (error != ErrorCode.Ok)
                    {
                        break;
                    }
                    // Worked example with an LDF version above 1, '2 * 3 + 4': the first term
                    // evaluates to 6 and is added, '+' is stored, the term 4 is added, and end of
                    // line returns true with 10 added to the variable.
                    expectNumber = !expectNumber;

                }
            }
            else
            {
                // An expression that is empty from the start is a NoNumber error.
                error = ErrorCode.NoNumber;
            }

            // All error exits arrive here; the variable may already hold terms added before the
            // error occurred.
            return false;
        }

        /// ------------------------------------------------------------
        /// <summary>
        /// Evaluates an inner expression
        /// </summary>
        /// <param name="variable">the variable, which will be changed ( out parameter )</param>
        /// <param name="error">gives an error code ( out parameter )</param>
        /// <returns>true if okay, false if not</returns>
        /// ------------------------------------------------------------
        [Vb6Reference("EvalInnerExpr")]
        private bool EvaluateInnerExpression(Variable variable, ref ErrorCode error)
        {
            // Resets the term to number defaults, so any value the caller left in variable is
            // discarded.
            variable.SetToDefaultValues(VariableType.NumberType);
            // inSymbol holds the operator before the current operand: No for the first operand,
            // then Multiply or Divide.
            SymbolType inSymbol = SymbolType.No;
            while (true)
            {
                if (mImportedLayoutControlData.CurrentSymbol == SymbolType.Number)
                {
                    if (inSymbol == SymbolType.No)
                    {
                        // A first literal replaces both value and precision outright.
                        variable.NumberValue = mImportedLayoutControlData.CurrentNumberValue;
                        variable.Precision = mImportedLayoutControlData.CurrentPrecisionValue;
                    }
                    else
                    {
                        if (inSymbol == SymbolType.Multiply)
                        {
                            variable.NumberValue = variable.NumberValue * mImportedLayoutControlData.CurrentNumberValue;
                            // Multiplying sums the precisions, so factors with precision 1 and 2
                            // give 3, capped later at MaximumPrecision; dividing by a literal
                            // leaves precision unchanged.
                            variable.Precision += mImportedLayoutControlData.CurrentPrecisionValue;
                        }
                        else if (inSymbol == SymbolType.Divide)
                        {
                            // Dividing by a literal zero sets Domain and leaves the value as it
                            // was.
                            if (mImportedLayoutControlData.CurrentNumberValue == 0.0)
                            {
                                error = ErrorCode.Domain;
                            }
                            else
                            {

                                variable.NumberValue = variable.NumberValue / mImportedLayoutControlData.CurrentNumberValue;
                            }
                        }
                    }
                }
                else if (mImportedLayoutControlData.CurrentSymbol == SymbolType.VariableName)
                {
                    // Variable operands are looked up by name and combined through Add, Multiply
                    // or Divide, which convert a copy of the stored variable to the term's number
                    // type first.
                    int index = FindVariableIndex(mImportedLayoutControlData.CurrentStringValue);
                    if (index == -1)
                    {
                        error = ErrorCode.UnknownVariable;
                    }
                    else
                    {
                        if (inSymbol == SymbolType.No)
                        {
                            // For the first operand, Add onto the reset value places the
                            // variable's converted value in the term.
                            Add(variable, mImportedLayoutControlData.ImportedData.ParameterVariables[index], ref error);
                        }
                        else if (inSymbol == SymbolType.Multiply)
                        {
                            Multiply(variable, mImportedLayoutControlData.ImportedData.ParameterVariables[index], ref error);
                        }
                        else if (inSymbol == SymbolType.Divide)
                        {
                            Divide(variable, mImportedLayoutControlData.ImportedData.ParameterVariables[index], ref error);

                        }
                    }
                }
                else
                {
                    error = ErrorCode.NoNumber;
                }

                if (error != ErrorCode.Ok)
                {
                    break;
                }

                // The precision cap is applied after every operand, including those combined
                // through Multiply.
                if (variable.Precision > MaximumPrecision)
                {
                    variable.Precision = MaximumPrecision;
                }
                // Moves past the operand to see whether the term continues.
                NextSymbol();
                if (mImportedLayoutControlData.CurrentSymbol == SymbolType.Multiply ||
                    mImportedLayoutControlData.CurrentSymbol == SymbolType.Divide)
                {
                    // Multiplication and division are accepted only for LDF versions above 1; with
                    // CurrentLdfVersion 0 or 1 an operator here is a NoOperator error.
                    if (mTargetSystem.CurrentLdfVersion <= 1)
                    {
                        error = ErrorCode.NoOperator;
                        break;
                    }

                    // Stores the operator and moves onto the next operand; a '+' or '-' in that
                    // position falls to the else branch as NoNumber.
                    inSymbol = mImportedLayoutControlData.CurrentSymbol;
                    NextSymbol();
                    continue;
                }
                else
                {
                    // These three symbols end the term and stay current for ParseNumberVariable to
                    // handle.
                    if (mImportedLayoutControlData.CurrentSymbol == SymbolType.EndOfLine ||
                    mImportedLayoutControlData.CurrentSymbol == SymbolType.Plus ||
                     mImportedLayoutControlData.CurrentSymbol == SymbolType.Minus)
                    {
                        return true;
                    }

                    // Anything else after an operand, such as a second number, is NoOperator.
                    error = ErrorCode.NoOperator;
                    break;
                }
            }
            return false;
        }

        /// ------------------------------------------------------------
        /// <summary>
        /// Finds the index of the variable table with the specified name.
        /// </summary>
        /// <param name="variableName">the name of a variable</param>
        /// <returns>the index of the variable table</returns>
        /// ------------------------------------------------------------
        [Vb6Reference("FindVarIdx")]
        private int FindVariableIndex(string variableName)
        {
            // Remembers the first Undefined slot so that a variable created from the query item
            // can reuse it instead of growing the list.
            int firstUndefinedVariableIndex = -1;
            for (int itrIdx = 0; itrIdx < mImportedLayoutControlData.ImportedData.ParameterVariables.Count; itrIdx++)
            {
                Variable variable = mImportedLayoutControlData.ImportedData.ParameterVariables[itrIdx];
                // Undefined slots are never matched by name, whatever name they carry.
                if (variable.State == VariableState.Undefined)
                {
                    if (firstUndefinedVariableIndex == -1)
                    {
                        Log.Debug($"Undefined Variable found at index: {itrIdx}");
                        firstUndefinedVariableIndex = itrIdx;
                    }
                }
                else
                {
                    // The lookup name is cut with ExtractSubstring(1) before comparison and the
                    // stored name is trimmed; the comparison is ordinal and therefore
                    // case-sensitive.
                    string variableNameWithoutLeadingCharacter = variableName.ExtractSubstring(1);
                    if (variableNameWithoutLeadingCharacter.Equals(variable.Name.Trim(), StringComparison.Ordinal))
                    {
                        return itrIdx;
                    }
                }
            }

            // no variable found
            firstUndefinedVariableIndex = firstUndefinedVariableIndex != -1 ? firstUndefinedVariableIndex : mImportedLayoutControlData.ImportedData.ParameterVariables.Count;
            // Without a match, the target slot is the first Undefined one or, if there is none,
            // the position one past the end; a new variable is created only when mQueryItem is set
            // and has an attribute of this name.
            if (firstUndefinedVariableIndex >= 0 && mQueryItem != null)
            {
                string variableNameWithoutLeadingCharacter = variableName.ExtractSubstring(1);
                // Variables taken from the query item are strings; arithmetic later converts them
                // through ConvertTo.
                Variable variable = new Variable(BraviTra.Plot.BusinessLogic.Parsing.Enums.VariableType.String);
                variable.Name = variableNameWithoutLeadingCharacter;

                if (mQueryItem.TryFindAttribute(variableNameWithoutLeadingCharacter, out string attributeValue))
                {
                    variable.StringValue = attributeValue;
                    // Example: with 4 variables and none Undefined, the target is 4, so the new
                    // variable is appended and 4 returned; with slot 2 Undefined, slot 2 is
                    // replaced and 2 returned.
                    if (firstUndefinedVariableIndex == mImportedLayoutControlData.ImportedData.ParameterVariables.Count)
                    {
                        mImportedLayoutControlData.ImportedData.ParameterVariables.Add(variable);
                        return firstUndefinedVariableIndex;
                    }
                    mImportedLayoutControlData.ImportedData.ParameterVariables[firstUndefinedVariableIndex] = variable;
                    return firstUndefinedVariableIndex;
                }
            }

            // -1 means unknown; EvaluateInnerExpression turns it into UnknownVariable.
            return -1;
        }

        /// ------------------------------------------------------------
        /// <summary>
        /// Adds a variable to an other one.  Converts the second one into
        /// the type of the first.  The result is stored in the first one.
        /// </summary>
        /// <param name="a">the variable which gets changed</param>
        /// <param name="b">the variable which gets added</param>
        /// <param name="error">gives an error code ( out parameter )</param>
        /// <returns></returns>
        /// ------------------------------------------------------------
        [Vb6Reference("Add")]
        private bool Add(Variable a, Variable b, ref ErrorCode error)
        {
            // Conversion is done on bCopy, built from b by the Variable constructor, and only a is
            // assigned afterwards.
            Variable bCopy = new Variable(b);
            // If conversion fails, a is left unchanged and the outcome follows whatever error
            // ConvertTo set.
            if (bCopy.ConvertTo(a.Type, ref error))
            {
                if (a.Type == VariableType.NumberType)
                {
                    a.NumberValue = a.NumberValue + bCopy.NumberValue;
                    // A sum keeps the larger precision: 1.5 with precision 1 plus 2.25 with
                    // precision 2 yields 3.75 with precision 2.
                    if (bCopy.Precision > a.Precision)
                    {
                        a.Precision = bCopy.Precision;
                    }
                }
                else if (a.Type == VariableType.String)
                {
                    // For strings, addition concatenates; this is the only one of the four
                    // arithmetic helpers that accepts strings.
                    a.StringValue = a.StringValue + bCopy.StringValue;
                }
                else
                {
                    error = ErrorCode.UnknownType;
                }
            }

            // The result reflects the error value as a whole, so an error already set before the
            // call makes it return false even after a successful addition.
            return error == ErrorCode.Ok;
        }

        /// ------------------------------------------------------------
        /// <summary>
        ///  Subtracts a variable from an other one.  Converts the second one into
        /// the type of the first.  The result is stored in the first one.
        /// </summary>
        /// <param name="a">the variable which gets changed</param>
        /// <param name="b">the variable which gets subtracted</param>
        /// <param name="error">gives an error code ( out parameter )</param>
        /// <returns></returns>
        /// ------------------------------------------------------------
        [Vb6Reference("Subtr")]
        private bool Subtract(Variable a, Variable b, ref ErrorCode error)
        {
            // Same conversion step as Add; subtraction keeps the larger precision and refuses
            // strings with WrongType.
            Variable bCopy = new Variable(b);
            if (bCopy.ConvertTo(a.Type, ref error))
            {
                if (a.Type == VariableType.NumberType)
                {
                    a.NumberValue = a.NumberValue - bCopy.NumberValue;
                    if (bCopy.Precision > a.Precision)
                    {
                        a.Precision = bCopy.Precision;
                    }
                }
                else if (a.Type == VariableType.String)
                {
                    error = ErrorCode.WrongType;
                }
                else
                {
                    error = ErrorCode.UnknownType;
                }
            }
            return error == ErrorCode.Ok;
        }

        /// ------------------------------------------------------------
        /// <summary>
        ///  Multiplies a variable from an other one.  Converts the second one into
        /// the type of the first.  The result is stored in the first one.
        /// </summary>
        /// <param name="a">the variable which gets changed</param>
        /// <param name="b">the variable which gets multiplied</param>
        /// <param name="error">gives an error code ( out parameter )</param>
        /// <returns></returns>
        /// ------------------------------------------------------------
        [Vb6Reference("Mult")]
        private bool Multiply(Variable a, Variable b, ref ErrorCode error)
        {
            // Same conversion step as Add; strings are refused with WrongType.
            Variable bCopy = new Variable(b);
            if (bCopy.ConvertTo(a.Type, ref error))
            {
                if (a.Type == VariableType.NumberType)
                {
                    a.NumberValue *= bCopy.NumberValue;
                    // Unlike addition, precisions are summed here; EvaluateInnerExpression caps
                    // the total at MaximumPrecision.
                    a.Precision += bCopy.Precision;
                }
                else if (a.Type == VariableType.String)
                {
                    error = ErrorCode.WrongType;
                }
                else
                {
                    error = ErrorCode.UnknownType;
                }
            }
            return error == ErrorCode.Ok;
        }

        /// ------------------------------------------------------------
        /// <summary>
        /// Divides a variable by an other one.  Converts the second one into
        /// the type of the first.  The result is stored in the first one.
        /// </summary>
        /// <param name="a">the variable which gets changed</param>
        /// <param name="b">the variable which gets divided</param>
        /// <param name="error">gives an error code ( out parameter )</param>
        /// <returns></returns>
        /// ------------------------------------------------------------
        [Vb6Reference("FDiv")]
        private bool Divide(Variable a, Variable b, ref ErrorCode error)
        {
            // Same conversion step as Add; division never changes the precision of a.
            Variable bCopy = new Variable(b);
            if (bCopy.ConvertTo(a.Type, ref error))
            {
                if (a.Type == VariableType.NumberType)
                {

                    // A zero divisor sets Domain and leaves a unchanged.
                    if (bCopy.NumberValue == 0.0)
                    {
                        error = ErrorCode.Domain;
                    }
                    else
                    {
                        a.NumberValue = a.NumberValue / bCopy.NumberValue;
                    }
                }
                else if (a.Type == VariableType.String)
                {
                    error = ErrorCode.WrongType;
                }
                else
                {
                    error = ErrorCode.UnknownType;
                }
            }
            return error == ErrorCode.Ok;
        }

        /// ------------------------------------------------------------
        /// <summary>
        /// Sets an attribute with an input mode. Look VB6Prefix
        /// </summary>
        /// <param name="attributeNumber">
        /// 0 = LineWeight
        /// 1 = Color
        /// 2 = LineType
        /// 3 = x1
        /// 4 = y1
        /// 5 = x2
        /// 6 = y2
        /// 7 = Radius
        /// 8 = ObjectInfo
        /// 9 = BasePointX
        /// 10 = BasePointY
        /// 11 = BasePointHeight
        /// 12 = PropItems
        ///
        /// 13..AttributeCount = PropValue
        ///
        /// VB6Prefix
        /// 101 = Zusatznull
        /// 102 = Description
        /// 103 = Abszisse
        /// 104 = Ordinate
        /// 105 = Hoehe
        /// 106 = Brechzahl
        /// 107 = MPText
        /// 108 = ObjectInfo
        /// 109 = BasePointX
        /// 110 = BasePointY
        /// 111 = BasePointHeight
        /// 112 = AttributeName
        /// 113..AttributeCount = PropValue
        ///
        /// VB6PrefixOff
        /// 101 = InstrumentHeight
        /// 102 = MovePointHeight
        /// 103 = BackSighting
        /// 104 = AuxPointNo
        ///  </param>
        /// <param name="inputMode">input mode for the attribute</param>
        /// <param name="prompt">the prompt to be displayed for input at this attribute</param>
        /// ------------------------------------------------------------
        [Vb6Reference("SetAtr")]
        private void SetAttribute(int attributeNumber, InputMode inputMode, string prompt = "")
        {
            //" 26 die Anzahl der Attribute
            if (attributeNumber >= 0 && attributeNumber < AttributeCount)
            {
                // Attribute numbers outside 0 to AttributeCount - 1 are ignored with no error
                // reported.
                UpdateAttributeInfo(attributeNumber, inputMode, prompt);
            }
        }

        /// <summary>
        /// Gets the variable with the specified index. 
        /// If a variable with the specified index does not exist, a new one with the specified type
        /// is created and appended to the list.
        /// </summary>
        /// <param name="variableIndex">Index of the required variable</param>
        /// <param name="variableType">Type of the required variable</param>
        /// <returns>Reference to the required variable</returns>
        public Variable GetVariable(int variableIndex, VariableType variableType)
        {
            // An existing index returns the stored variable; otherwise exactly one new variable of
            // the requested type is appended at position Count, whatever variableIndex was.
            if (variableIndex < mImportedLayoutControlData.ImportedData.ParameterVariables.Count)
                return mImportedLayoutControlData.ImportedData.ParameterVariables[variableIndex];

            // With 3 variables, asking for index 5 returns a new variable stored at index 3.
            var v = new Variable(variableType);
            mImportedLayoutControlData.ImportedData.ParameterVariables.Add(v);
            return v;
        }

        /// ------------------------------------------------------------
        /// <summary>
        /// Sets the input mode for the specified attribute
        /// </summary>
        /// <param name="attributeNumber">Number of the attribute to be changed</param>
        /// <param name="inputMode">New input mode</param>
        /// <param name="prompt">Prompt to be displayed on input</param>
        /// ------------------------------------------------------------
        [Vb6Reference("UpdateAtrInfo")]
        private void UpdateAttributeInfo(int attributeNumber, InputMode inputMode, string prompt = "")
        {
            // Numbers beyond the list size are ignored, on top of the range check in SetAttribute.
            if (attributeNumber < mImportedLayoutControlData.ImportedData.InputInformationAttributes.Count)
            {
                AttributeInfo inputInformation = mImportedLayoutControlData.ImportedData.InputInformationAttributes[attributeNumber];
                inputInformation.AttributeInputMode = inputMode;
                // Mode and prompt are both overwritten on each call, so the last setting for an
                // attribute wins and an empty prompt leaves the default to the Insert methods.
                inputInformation.InputRequestPromptText = prompt;
            }
        }
        #endregion
    }
}
