/*
 * Drives the per-statement parsing of LDF layout text as a two-state machine kept in
 * mImportedLayoutControlData, which holds the current symbol, identifier, string value and the
 * object being built. Statement is the entry for each statement. While idle it opens a DEFOBJ
 * block and records its object kind. Inside a block it sends attribute lines to the matching
 * Define method or to DefineVariableAttribute, and on ENDDEF it hands the collected data to the
 * matching Insert method. DefineVariableAttribute evaluates assignments through GetNumericVariable
 * and GetStringVariable, which fold plus and minus expressions into one Variable, and errors
 * travel as ErrorCode values that Statement reports through SetError.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BraviTra.Plot.BusinessLogic.Model;
using BraviTra.Plot.BusinessLogic.Parsing;
using BraviTra.Plot.BusinessLogic.Parsing.Enums;
using BraviTra.Plot.BusinessLogic.Parsing.Model;
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.Common.Enums;
using BraviTra.Plot.Common.Extensions;

namespace BraviTra.Plot.BusinessLogic
{
    /// <summary>
    /// Class for handling LDF files
    /// </summary>
    /// <inheritdoc cref="IParser"/>
    internal partial class LdfParser : IParser, IDisposable
    {
        #region Parser state machine methods

        /// <summary>
        /// Analyzes and parses a LDF file or a string contains LDF text.
        /// </summary>
        [Vb6Reference("Stmt")]
        private void Statement()
        {
            // parseReturn stays Ok unless a branch below sets an error; its value alone decides at
            // the end whether the parser advances or reports through SetError.
            var parseReturn = ErrorCode.Ok;
            // Idle means no object block is open, so the only valid statement is DEFOBJ followed
            // by an object kind.
            if (mImportedLayoutControlData.CurrentInterpreterState == InterpreterState.Idle)
            {
                // Nothing from the previous block is left in RawObject when a new DEFOBJ is read.
                mImportedLayoutControlData.ImportedData.RawObject = null;

                // Start of an object definition -> DEFOBJ
                if (mImportedLayoutControlData.CurrentSymbol == SymbolType.Identifier &&
                    mImportedLayoutControlData.CurrentIdentifier == IdentifierType.DefineId)
                {
                    // Moves from the DEFOBJ keyword to the token that names the object kind.
                    NextSymbol();
                    if (mImportedLayoutControlData.CurrentSymbol == SymbolType.Identifier)
                    {
                        // The state switches to ObjectDefinition as soon as an identifier follows
                        // DEFOBJ, before the kind is checked, so it is also set when the checks
                        // below end in UnknownObject.
                        mImportedLayoutControlData.CurrentInterpreterState = InterpreterState.ObjectDefinition;
                        // VARIABLE part
                        if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.VariableId)
                        {
                            // A VARIABLE block records its kind but calls no ClearAttribute; its
                            // lines are variable assignments, and an identifier inside it gives
                            // WrongIdentifier.
                            mImportedLayoutControlData.ImportedData.ObjectId = mImportedLayoutControlData.CurrentIdentifier;
                        }
                        // ITEMLIST part
                        else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.ItemlistId)
                        {
                            // ITEMLIST blocks exist only for an LDF version above 1; with version
                            // 0 or 1 the kind is rejected as UnknownObject.
                            if (mTargetSystem.CurrentLdfVersion > 1)
                            {
                                mImportedLayoutControlData.ImportedData.ObjectId = mImportedLayoutControlData.CurrentIdentifier;
                            }
                            else
                            {
                                parseReturn = ErrorCode.UnknownObject;
                            }
                        }
                        else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.LayoutId
                                 || mImportedLayoutControlData.CurrentIdentifier == IdentifierType.PlotwinId
                                 || mImportedLayoutControlData.CurrentIdentifier == IdentifierType.NorthsymId
                                 || mImportedLayoutControlData.CurrentIdentifier == IdentifierType.UsersymId
                                 || mImportedLayoutControlData.CurrentIdentifier == IdentifierType.TitletextId
                                 || mImportedLayoutControlData.CurrentIdentifier == IdentifierType.LineId
                                 || mImportedLayoutControlData.CurrentIdentifier == IdentifierType.ArcId
                                 || mImportedLayoutControlData.CurrentIdentifier == IdentifierType.HeaderId
                                 || mImportedLayoutControlData.CurrentIdentifier == IdentifierType.CenterCoordsId
                        )
                        {
                            // For the graphic and header kinds ClearAttribute runs right after the
                            // kind is recorded, so the attribute state is reset before the first
                            // attribute line of the block.
                            mImportedLayoutControlData.ImportedData.ObjectId = mImportedLayoutControlData.CurrentIdentifier;
                            ClearAttribute();
                        }
                        else
                        {
                            // Any other identifier after DEFOBJ is not a known object kind.
                            parseReturn = ErrorCode.UnknownObject;
                        }
                    }
                    else
                    {
                        // DEFOBJ followed by a non-identifier, such as a number or string, ends
                        // here.
                        parseReturn = ErrorCode.UnknownIdentifier;
                    }
                }
                else
                {
                    // In idle state any statement that does not start with DEFOBJ is an error.
                    parseReturn = ErrorCode.UnknownIdentifier;
                }
            }
            else if (mImportedLayoutControlData.CurrentInterpreterState == InterpreterState.ObjectDefinition)
            {
                // Inside a block an identifier is either ENDDEF or the name of an attribute of the
                // open object kind.
                if (mImportedLayoutControlData.CurrentSymbol == SymbolType.Identifier)
                {
                    // End of the object definition -> ENDDEF
                    if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.EnddefId)
                    {
                        // Moves to the token after ENDDEF, which must repeat the kind given at
                        // DEFOBJ.
                        NextSymbol();
                        if (mImportedLayoutControlData.CurrentSymbol == SymbolType.Identifier)
                        {
                            // Idle is restored before the name check, so the block is closed even
                            // when the names differ or the insert step fails.
                            mImportedLayoutControlData.CurrentInterpreterState = InterpreterState.Idle;
                            // Example: DEFOBJ LINE closed by ENDDEF ARC gives NoMatch and nothing
                            // is inserted.
                            if (mImportedLayoutControlData.CurrentIdentifier != mImportedLayoutControlData.ImportedData.ObjectId)
                            {
                                parseReturn = ErrorCode.NoMatch;
                            }
                            else
                            {
                                // Each kind has its own insert step that takes the collected
                                // ImportedData; that step's result decides whether FinalCheck is
                                // reported.
                                var bParseOk = false;
                                if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.VariableId)
                                {
                                    // A VARIABLE block goes through GetParameterVariables with the
                                    // same collected data instead of an Insert method.
                                    bParseOk = GetParameterVariables(mImportedLayoutControlData.ImportedData);
                                }
                                else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.ItemlistId)
                                {
                                    bParseOk = InsertItemList(mImportedLayoutControlData.ImportedData);
                                }
                                else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.LayoutId)
                                {
                                    bParseOk = InsertLayout(mImportedLayoutControlData.ImportedData);
                                }
                                else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.PlotwinId)
                                {
                                    bParseOk = InsertPlotWindow(mImportedLayoutControlData.ImportedData);
                                }
                                else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.NorthsymId)
                                {
                                    bParseOk = InsertNorthSymbol(mImportedLayoutControlData.ImportedData);
                                }
                                else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.UsersymId)
                                {
                                    bParseOk = InsertUserSymbol(mImportedLayoutControlData.ImportedData);
                                }
                                else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.TitletextId)
                                {
                                    bParseOk = InsertTitleText(mImportedLayoutControlData.ImportedData);
                                }
                                else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.LineId)
                                {
                                    bParseOk = InsertLine(mImportedLayoutControlData.ImportedData);
                                }
                                else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.ArcId)
                                {
                                    bParseOk = InsertArc(mImportedLayoutControlData.ImportedData);
                                }
                                else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.HeaderId)
                                {
                                    bParseOk = InsertHeader(mImportedLayoutControlData.ImportedData);
                                }
                                else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.CenterCoordsId)
                                {
                                    bParseOk = InsertCenterCoords(mImportedLayoutControlData.ImportedData);
                                }
                                else
                                {
                                    // An ENDDEF whose kind has none of the insert steps above is
                                    // accepted without insertion.
                                    bParseOk = true;
                                }
                                if (!bParseOk)
                                {
                                    // FinalCheck is reported when the insert step rejects the
                                    // collected data.
                                    parseReturn = ErrorCode.FinalCheck;
                                }
                            }
                        }
                        else
                        {
                            // ENDDEF must be followed by an identifier naming the kind.
                            parseReturn = ErrorCode.UnknownIdentifier;
                        }
                    }
                    else if (mImportedLayoutControlData.ImportedData.ObjectId == IdentifierType.VariableId)
                    {
                        // There's no assignment to the variable
                        parseReturn = ErrorCode.WrongIdentifier;
                    }
                    // ITEMLIST part
                    else if (mImportedLayoutControlData.ImportedData.ObjectId == IdentifierType.ItemlistId)
                    {
                        // These branches pass the attribute identifier, still current, to the
                        // Define method of the open kind, and each method checks its own attribute
                        // names; if ObjectId matches none of them, parseReturn stays Ok and the
                        // line is passed over.
                        parseReturn = DefineItemList();
                    }
                    else if (mImportedLayoutControlData.ImportedData.ObjectId == IdentifierType.LayoutId)
                    {
                        parseReturn = DefineLayout();
                    }
                    else if (mImportedLayoutControlData.ImportedData.ObjectId == IdentifierType.PlotwinId)
                    {
                        parseReturn = DefinePlotWindow();
                    }
                    else if (mImportedLayoutControlData.ImportedData.ObjectId == IdentifierType.NorthsymId)
                    {
                        parseReturn = DefineNorthSymbol();
                    }
                    else if (mImportedLayoutControlData.ImportedData.ObjectId == IdentifierType.UsersymId)
                    {
                        parseReturn = DefineUserSymbol();
                    }
                    else if (mImportedLayoutControlData.ImportedData.ObjectId == IdentifierType.TitletextId)
                    {
                        parseReturn = DefineTitleText();
                    }
                    else if (mImportedLayoutControlData.ImportedData.ObjectId == IdentifierType.LineId)
                    {
                        parseReturn = DefineLine();
                    }
                    else if (mImportedLayoutControlData.ImportedData.ObjectId == IdentifierType.ArcId)
                    {
                        parseReturn = DefineArc();
                    }
                    else if (mImportedLayoutControlData.ImportedData.ObjectId == IdentifierType.HeaderId)
                    {
                        parseReturn = DefineHeader();
                    }
                    else if (mImportedLayoutControlData.ImportedData.ObjectId == IdentifierType.CenterCoordsId)
                    {
                        parseReturn = DefineCenterCoords();
                    }
                }
                else if (mImportedLayoutControlData.CurrentSymbol == SymbolType.VariableName)
                {
                    // Variable assignments are accepted in any open block, not only in VARIABLE
                    // blocks, because this branch does not check ObjectId.
                    parseReturn = DefineVariableAttribute();
                }
                else
                {
                    // Inside a block a line must start with an identifier or a variable name.
                    parseReturn = ErrorCode.UnknownIdentifier;
                }
            }
            // On success the parser moves past the last token of the statement unless it already
            // sits on an end of line; with mImportFilePosition at zero or below it does not
            // advance.
            if (parseReturn == ErrorCode.Ok)
            {
                if (mImportFilePosition > 0 && mImportedLayoutControlData.CurrentSymbol != SymbolType.EndOfLine)
                {
                    NextSymbol();
                }
            }
            else
            {
                // The token text that was current when the error arose is passed to SetError
                // together with the code.
                SetError(parseReturn, mImportedLayoutControlData.CurrentStringValue);
            }
        }


        /// <summary>
        /// Defines a variable attribute
        /// </summary>
        /// <returns>Error code</returns>
        [Vb6Reference("DefVarAttr")]
        private ErrorCode DefineVariableAttribute()
        {
            // functionReturn keeps the first error from the sub steps; later steps either check it
            // or are skipped by the enclosing if.
            var functionReturn = ErrorCode.Ok;
            // isAssignLock decides whether the parsed value is stored; it becomes true only for an
            // existing, assign-locked variable of the same type that is not read from user input.
            var isAssignLock = false;

            // A fresh Variable of the current token's type is built and, on success, stored in
            // place of any existing entry rather than changing that entry.
            var newVariable = new Variable( mImportedLayoutControlData.CurrentVariableType );
            // A result of -1 means the name is not yet a parameter variable.
            var index = FindVariableIndex(mImportedLayoutControlData.CurrentStringValue);

            if (index == -1)
            {
                // New names are refused once the list holds MaximumParameterVariablesCount
                // entries; redefining an existing name is not limited.
                if (mImportedLayoutControlData.ImportedData.ParameterVariables.Count >= MaximumParameterVariablesCount)
                {
                    return ErrorCode.VariableLimitExceeded;
                }
                // The stored name is the result of ExtractSubstring(1) on the token text, while
                // FindVariableIndex is given the full token text.
                newVariable.Name = mImportedLayoutControlData.CurrentStringValue.ExtractSubstring(1);
            }
            else
            {
                // ReadOnly variables cannot be redefined and return Constant before the equal sign
                // is read.
                if (mImportedLayoutControlData.ImportedData.ParameterVariables[index].State == VariableState.ReadOnly)
                {
                    return ErrorCode.Constant;
                }
                var variableOld = mImportedLayoutControlData.ImportedData.ParameterVariables[index];
                // Name and AssignLock carry over from the old entry whatever its type.
                newVariable.Name = variableOld.Name;
                newVariable.AssignLock = variableOld.AssignLock;
                // Values and the lock only carry over when the type is unchanged; a variable
                // redefined with another type starts with fresh values and is written even if it
                // was assign-locked.
                if (newVariable.Type == variableOld.Type)
                {
                    newVariable.Precision = variableOld.Precision;
                    newVariable.NumberValue = variableOld.NumberValue;
                    newVariable.StringValue = variableOld.StringValue;
                    isAssignLock = newVariable.AssignLock;
                }
            }
            // Without an equal sign after the name GetEqualSymbol sets the error and nothing is
            // stored.
            if (GetEqualSymbol(ref functionReturn))
            {
                // Moves to the first token of the value, which is either the Input symbol for a
                // user request or an expression.
                NextSymbol();

                // USER
                if (mImportedLayoutControlData.CurrentSymbol == SymbolType.Input)
                {
                    // An Input value clears the lock, so a user-request definition is stored even
                    // for an assign-locked variable.
                    isAssignLock = false;
                    NextSymbol();
                    
                    // List
                    if (mTargetSystem.CurrentLdfVersion > 1 && mImportedLayoutControlData.CurrentSymbol == SymbolType.OpenBracket)
                    {
                        // From LDF version 2 the Input symbol may be followed by a bracketed list
                        // name; it must be a string that FindListIndex knows, else
                        // NoListAvailable, and the closing bracket must follow.
                        NextSymbol();
                        if (mImportedLayoutControlData.CurrentSymbol == SymbolType.String)
                        {
                            newVariable.ListIndex = FindListIndex(mImportedLayoutControlData.CurrentStringValue);
                            if (newVariable.ListIndex == -1)
                            {
                                functionReturn = ErrorCode.NoListAvailable;
                            }
                            else
                            {
                                NextSymbol();
                                
                                if (mImportedLayoutControlData.CurrentSymbol == SymbolType.CloseBracket)
                                {
                                    NextSymbol();
                                }
                                else
                                {
                                    functionReturn = ErrorCode.WrongSymbol;
                                }
                            }
                        }
                        else
                        {
                            functionReturn = ErrorCode.WrongSymbol;
                        }
                    }

                    // After the Input symbol and any list, only an end of line or a prompt string
                    // may follow.
                    if (functionReturn == ErrorCode.Ok)
                    {
                        if (mImportedLayoutControlData.CurrentSymbol == SymbolType.EndOfLine || mImportedLayoutControlData.CurrentSymbol == SymbolType.String)
                        {
                            // Input state marks the variable for a value request; the string, if
                            // present, becomes the prompt text.
                            newVariable.State = VariableState.Input;
                            newVariable.Type = mImportedLayoutControlData.CurrentVariableType;
                            if (mImportedLayoutControlData.CurrentSymbol == SymbolType.String)
                            {
                                newVariable.RequestPromptText = mImportedLayoutControlData.CurrentStringValue;
                            }
                        }
                        else
                        {
                            functionReturn = ErrorCode.WrongSymbol;
                        }
                    }
                }
                else
                {
                    // reset the value of newVariable
                    newVariable.Precision = 0;
                    newVariable.NumberValue = 0;
                    newVariable.StringValue = string.Empty;
                    
                    if (newVariable.Type == VariableType.NumberType)
                    {
                        // Both evaluators add into newVariable starting from the zeroed values and
                        // require its state to be Modify; their boolean result is ignored here,
                        // only functionReturn counts.
                        GetNumericVariable(ref newVariable, ref functionReturn);
                    }
                    else if (newVariable.Type == VariableType.String)
                    {
                        // The string expression is built in the new object, so a reference to the
                        // same name inside it reads the value still stored in ParameterVariables.
                        GetStringVariable(ref newVariable, ref functionReturn);
                    }
                    else
                    {
                        // Types other than number and string cannot be assigned.
                        functionReturn = ErrorCode.UnknownType;
                    }
                }
                
                // An assign-locked variable of unchanged type is left as it was while the
                // statement still returns Ok.
                if (functionReturn == ErrorCode.Ok && !isAssignLock)
                {
                    if (index == -1)
                    {
                        mImportedLayoutControlData.ImportedData.ParameterVariables.Add(newVariable);
                    }
                    else
                    {
                        // Replacing the entry at its index keeps the variable's position in the
                        // list.
                        mImportedLayoutControlData.ImportedData.ParameterVariables[index] = newVariable;
                    }
                }
            }
            return functionReturn;
        }


        /// <summary>
        /// Gets the value of a string variable.
        /// </summary>
        /// <returns>
        /// True if the value of the string variable was read up to the end of the line.
        /// </returns>
        [Vb6Reference("GetStringVar")]
        private bool GetStringVariable(ref Variable newVariable, ref ErrorCode errorCode)
        {
            // Type and state are checked first, so a number variable or one not in Modify state
            // never reaches the expression loop.
            if (newVariable.Type != VariableType.String)
            {
                errorCode = ErrorCode.WrongType;
                return false;
            }
            if (newVariable.State != VariableState.Modify)
            {
                errorCode = ErrorCode.Constant;
                return false;
            }

            // An end of line straight after the equal sign means there is no value and gives
            // NoString.
            if (mImportedLayoutControlData.CurrentSymbol != SymbolType.EndOfLine)
            {
                // lastOperator starts as Plus so that the first operand is appended to the empty
                // string value.
                SymbolType lastOperator = SymbolType.Plus;
                // If the expression starts with an operator, expectOperand starts as false so that the
                // operator is accepted in the operator slot.
                bool expectOperand = mImportedLayoutControlData.CurrentSymbol == SymbolType.String ||
                              mImportedLayoutControlData.CurrentSymbol == SymbolType.VariableName;
                // Each pass handles one token, alternating between operand and operator slots by
                // flipping expectOperand, and stops at the end of line or on the first error.
                while (true)
                {
                    // Reaching the end of line is the only way to return true; an operator
                    // directly before it is accepted, because this check comes before any slot
                    // check.
                    if (mImportedLayoutControlData.CurrentSymbol == SymbolType.EndOfLine)
                    {
                        return true;
                    }
                    // Example: "ab" + "cd" appends ab, records Plus, appends cd and returns true
                    // with StringValue abcd.
                    if (mImportedLayoutControlData.CurrentSymbol == SymbolType.String)
                    {
                        if (expectOperand)
                        {
                            if (lastOperator == SymbolType.Plus)
                            {
                                newVariable.StringValue += mImportedLayoutControlData.CurrentStringValue;
                            }
                            else if (lastOperator == SymbolType.Minus)
                            {
                                // Minus before a string literal gives WrongType, as a literal
                                // cannot be subtracted from a string.
                                errorCode = ErrorCode.WrongType;
                            }
                        }
                        else
                        {
                            // Two operands in a row without an operator between them give
                            // NoOperator.
                            errorCode = ErrorCode.NoOperator;
                        }
                    }
                    else if (mImportedLayoutControlData.CurrentSymbol == SymbolType.VariableName)
                    {
                        if (expectOperand)
                        {
                            // Variable operands are combined with the stored entry through Add or
                            // Subtract, which report through the same errorCode.
                            int varIndex = FindVariableIndex(mImportedLayoutControlData.CurrentStringValue);
                            if (varIndex == -1)
                            {
                                errorCode = ErrorCode.UnknownVariable;
                            }
                            else if (lastOperator == SymbolType.Plus)
                            {
                                Add(newVariable, mImportedLayoutControlData.ImportedData.ParameterVariables[varIndex], ref errorCode);
                            }
                            else if (lastOperator == SymbolType.Minus)
                            {
                                Subtract(newVariable, mImportedLayoutControlData.ImportedData.ParameterVariables[varIndex], ref errorCode);
                            }
                        }
                        else
                        {
                            errorCode = ErrorCode.NoOperator;
                        }
                    }
                    else if (mImportedLayoutControlData.CurrentSymbol == SymbolType.Plus || mImportedLayoutControlData.CurrentSymbol == SymbolType.Minus)
                    {
                        if (expectOperand)
                        {
                            // An operator where an operand is due, such as two operators in a row,
                            // gives NoString.
                            errorCode = ErrorCode.NoString;
                        }
                        else
                        {
                            lastOperator = mImportedLayoutControlData.CurrentSymbol;
                        }
                    }
                    else
                    {
                        // Numbers and any other token type are not valid in a string expression.
                        errorCode = ErrorCode.NoString;
                    }
                    
                    if (errorCode != ErrorCode.Ok)
                    {
                        break;
                    }
                    
                    // The slot flips and the next token is read after every accepted token,
                    // operand or operator.
                    expectOperand = !expectOperand;
                    NextSymbol();
                }
            }
            else
            {
                errorCode = ErrorCode.NoString;
            }
            // Every error path ends here with false, and errorCode holds the reason.
            return false;
        }


        /// <summary>
        /// Calculates and gets the value of a numeric variable.
        /// </summary>
        /// <returns>
        /// True if the value of the numeric variable was read up to the end of the line.
        /// </returns>
        [Vb6Reference("GetNumberVar")]
        private bool GetNumericVariable(ref Variable newVariable, ref ErrorCode errorCode)
        {
            // Type and state are checked first, so a string variable or one not in Modify state
            // never reaches the expression loop.
            if (newVariable.Type != VariableType.NumberType)
            {
                errorCode = ErrorCode.WrongType;
                return false;
            }
            if (newVariable.State != VariableState.Modify)
            {
                errorCode = ErrorCode.Constant;
                return false;
            }

            if (mImportedLayoutControlData.CurrentSymbol != SymbolType.EndOfLine)
            {
                // The first operand is added to the zeroed NumberValue, because lastOperator
                // starts as Plus.
                SymbolType lastOperator = SymbolType.Plus;
                // A leading operator makes expectOperand false, so that operator is taken as
                // lastOperator; for -5 the loop records Minus, then passes 5 to Subtract against
                // the zeroed value.
                bool expectOperand = mImportedLayoutControlData.CurrentSymbol == SymbolType.Number ||
                           mImportedLayoutControlData.CurrentSymbol == SymbolType.VariableName;
                while (true)
                {
                    if (mImportedLayoutControlData.CurrentSymbol == SymbolType.EndOfLine)
                    {
                        return true;
                    }
                    // Numbers and variable names both start an operand, which
                    // EvaluateInnerExpression computes into a fresh temporary before it is added
                    // to or subtracted from the running value.
                    if (mImportedLayoutControlData.CurrentSymbol == SymbolType.Number ||
                        mImportedLayoutControlData.CurrentSymbol == SymbolType.VariableName)
                    {
                        if (expectOperand)
                        {
                            var tempResult = new Variable(VariableType.NumberType);
                            // If EvaluateInnerExpression returns false, neither Add nor Subtract
                            // runs and the loop goes on unless errorCode was set.
                            if (EvaluateInnerExpression(tempResult, ref errorCode))
                            {
                                if (lastOperator == SymbolType.Plus)
                                {
                                    Add(newVariable, tempResult, ref errorCode);
                                }
                                else if (lastOperator == SymbolType.Minus)
                                {
                                    Subtract(newVariable, tempResult, ref errorCode);
                                }
                            }
                        }
                        else
                        {
                            errorCode = ErrorCode.NoOperator;
                        }
                    }
                    else if (mImportedLayoutControlData.CurrentSymbol == SymbolType.Plus || mImportedLayoutControlData.CurrentSymbol == SymbolType.Minus)
                    {
                        if (expectOperand)
                        {
                            // An operator where an operand is due gives NoNumber.
                            errorCode = ErrorCode.NoNumber;
                        }
                        else
                        {
                            lastOperator = mImportedLayoutControlData.CurrentSymbol;
                            NextSymbol();
                        }
                    }
                    else
                    {
                        // Strings and other tokens are not valid in a numeric expression.
                        errorCode = ErrorCode.NoNumber;
                    }
                    
                    if (errorCode != ErrorCode.Ok)
                    {
                        break;
                    }

                    // The slot flips after each token; this method calls NextSymbol only in the
                    // operator branch, not for operand tokens.
                    expectOperand = !expectOperand;
                }
            }
            else
            {
                // An empty value after the equal sign gives NoNumber.
                errorCode = ErrorCode.NoNumber;
            }
            return false;
        }


        /// <summary>
        /// Defines the header
        /// </summary>
        /// <returns>
        /// Error code.
        /// </returns>
        [Vb6Reference("DefHeader")]
        private ErrorCode DefineHeader()
        {
            // Each call handles one attribute line of a HEADER block; the attribute name is the
            // current identifier.
            var functionReturn = ErrorCode.Ok;
            // The direct cast throws InvalidCastException if RawObject holds another type; a null
            // passes the cast and fails only at the first property write.
            var header = (LdfObjectDefinition.Header)mImportedLayoutControlData.ImportedData.RawObject;
            if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.VersionId)
            {
                // GetEqualSymbol and NoUserInput, given the header field index, must both succeed
                // before the value is read; either can set functionReturn.
                if (GetEqualSymbol(ref functionReturn) && NoUserInput((int)LdfHeaderIndices.LdfFormat, ref functionReturn))
                {
                    // The format version is read through ParseVariableToMaxIntegerValue255, which
                    // also reports through functionReturn.
                    header.LdfFormatVersion = ParseVariableToMaxIntegerValue255(ref functionReturn);
                }
            }
            else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.ConversionId)
            {
                if (GetEqualSymbol(ref functionReturn) && NoUserInput((int)LdfHeaderIndices.TransformationType, ref functionReturn))
                {
                    // The conversion value is a keyword, not a number: OemId selects OemConform,
                    // NoneId selects None, another identifier gives WrongIdentifier and a
                    // non-identifier gives NoIdentifier.
                    if (mImportedLayoutControlData.CurrentSymbol == SymbolType.Identifier)
                    {
                        if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.OemId)
                        {
                            header.LdfTransformationType = LdfTransformationType.OemConform;
                        }
                        else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.NoneId)
                        {
                            header.LdfTransformationType = LdfTransformationType.None;
                        }
                        else
                        {
                            functionReturn = ErrorCode.WrongIdentifier;
                        }
                    }
                    else
                    {
                        functionReturn = ErrorCode.NoIdentifier;
                    }
                }
            }
            else
            {
                // Any attribute other than version or conversion is refused in a header block.
                functionReturn = ErrorCode.WrongIdentifier;
            }
            return functionReturn;
        }


        /// <summary>
        /// Defines an arc
        /// </summary>
        /// <returns>Error code</returns>
        [Vb6Reference("DefArc")]
        private ErrorCode DefineArc()
        {
            var functionReturn = ErrorCode.Ok;
            // The as cast yields null if RawObject is not an Arc, and the property writes below
            // then throw NullReferenceException.
            var arc = mImportedLayoutControlData.ImportedData.RawObject as LdfObjectDefinition.Arc;

            // Each call handles one attribute line of an ARC block chosen by the current
            // identifier; each value read passes its field index from LdfArcIndices to NoUserInput
            // or GetCoordinate.
            if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.PenwidthId)
            {
                if (GetEqualSymbol(ref functionReturn) && NoUserInput((int)LdfArcIndices.LineWeight, ref functionReturn))
                {
                    arc.LineWeightIndex = ParseVariableToMaxIntegerValue255(ref functionReturn);
                }
            }
            else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.PencolorId)
            {
                // Pen colour is refused at LDF version 0 before the equal sign is read.
                if (mTargetSystem.CurrentLdfVersion == 0)
                {
                    functionReturn = ErrorCode.WrongIdentifier;
                }
                else if (GetEqualSymbol(ref functionReturn) && NoUserInput((int)LdfArcIndices.Color, ref functionReturn))
                {
                    arc.ColorIndex = ParseVariableToMaxIntegerValue255(ref functionReturn);
                }
            }
            else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.PositionId)
            {
                // After GetCoordinateIds succeeds the current identifier picks the axis; Y and X
                // each set their own start point field, and any other axis assigns nothing.
                if (GetCoordinateIds(ref functionReturn))
                {
                    if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.YId)
                    {
                        arc.StartPointCoordinateY = GetCoordinate((int)LdfArcIndices.StartPointCoordinateY, ref functionReturn);
                    }
                    else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.XId)
                    {
                        arc.StartPointCoordinateX = GetCoordinate((int)LdfArcIndices.StartPointCoordinateX, ref functionReturn);
                    }
                }
            }
            else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.EndposId)
            {
                // End position works like position but writes the end point fields.
                if (GetCoordinateIds(ref functionReturn))
                {
                    if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.YId)
                    {
                        arc.EndPointCoordinateY = GetCoordinate((int)LdfArcIndices.EndPointCoordinateY, ref functionReturn);
                    }
                    else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.XId)
                    {
                        arc.EndPointCoordinateX = GetCoordinate((int)LdfArcIndices.EndPointCoordinateX, ref functionReturn);
                    }
                }
            }
            else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.LinetypeId)
            {
                if (GetEqualSymbol(ref functionReturn) && NoUserInput((int)LdfArcIndices.LineType, ref functionReturn))
                {
                    arc.LineTypeIndex = ParseVariableToMaxIntegerValue255(ref functionReturn);
                }
            }
            else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.RadiusId)
            {
                if (GetEqualSymbol(ref functionReturn) && NoUserInput((int)LdfArcIndices.Radius, ref functionReturn))
                {
                    // The radius alone is read through GetDouble; the index fields use
                    // ParseVariableToMaxIntegerValue255.
                    arc.Radius = GetDouble(ref functionReturn);
                }
            }
            else
            {
                // Any other attribute name is refused in an arc block.
                functionReturn = ErrorCode.WrongIdentifier;
            }
            return functionReturn;
        }
        #endregion Parser state machine methods
    }
}
