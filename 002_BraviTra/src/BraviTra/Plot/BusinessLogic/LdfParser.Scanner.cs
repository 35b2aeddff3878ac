/*
 * Turns the in-memory layout file text into tokens for a recursive-descent parser and disposes the
 * parser's resources. NextCharacter reads one character at a time, passes it through mTranslator,
 * folds line breaks into a single '\r' and tracks row and column. NextSymbol skips blanks, commas
 * and nested comments, then hands off to AnyString, AnyNumber, AnyVariable or AnyIdentifier. All
 * of them write their results into the shared mImportedLayoutControlData (CurrentSymbol,
 * CurrentStringValue, CurrentNumberValue and others), where the caller reads them. Once that
 * object's ErrorCode leaves Ok, NextCharacter returns only 0, so every scanning loop stops as if
 * input had ended. The Get helpers below call NextSymbol and report failure through a ref
 * ErrorCode while returning false or 0.
 */
using System;
using BraviTra.Plot.BusinessLogic.Model;
using BraviTra.Plot.BusinessLogic.Parsing.Enums;
using BraviTra.Plot.BusinessLogic.Parsing.Model;
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.Common.Extensions;
using BraviTra.Plot.Common.Math;
using BraviTra.Plot.ResourceAccess.GeoSystemAccess;
using BraviTra.Plot.Common.ErrorHandling;
using log4net.Config;
using System.Reflection;

namespace BraviTra.Plot.BusinessLogic {
    /// <summary>
    /// Ldfparse
    /// </summary>
    internal partial class LdfParser : IParser, IDisposable {
        /// <summary>
        /// log4net Logging
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Parsing Symbols
        /// **************************************************************************
        /// <summary>
        /// Parses a single arbitrary Symbol. This Function exclusively deals with Symbols
        /// that are not part of a Block
        /// </summary>
        /// **************************************************************************/
        [Vb6Reference("NextSym")]
        private void NextSymbol() {
            // Both are reset before scanning, so the token builders can append to
            // CurrentStringValue without clearing it. A character that no branch below recognises
            // leaves the symbol as No.
            mImportedLayoutControlData.CurrentStringValue = string.Empty;
            mImportedLayoutControlData.CurrentSymbol = SymbolType.No;

            while (true) {
                // While no error is pending, the error position follows the scan, so it ends up at
                // the first character of the token. Once an error is set, the position where it
                // occurred is kept.
                if (mImportedLayoutControlData.ErrorCode == ErrorCode.Ok) {
                    mImportedLayoutControlData.ErrorColumn = mImportedLayoutControlData.CurrentColumn;
                    mImportedLayoutControlData.ErrorRow = mImportedLayoutControlData.CurrentRow;
                }

                // A character value of 0 is how NextCharacter signals end of input or a pending
                // error.
                if (mImportedLayoutControlData.CurrentCharacter == 0) {
                    mImportedLayoutControlData.CurrentSymbol = SymbolType.EndOfFile;
                    return;
                }

                if (mImportedLayoutControlData.CurrentCharacter == CharExtensions.ConvertCharacterToNumber('\t')) {
                    NextCharacter();
                } else if (mImportedLayoutControlData.CurrentCharacter == CharExtensions.ConvertCharacterToNumber('\r')) {
                    NextCharacter();
                } else if (mImportedLayoutControlData.CurrentCharacter == CharExtensions.ConvertCharacterToNumber(' ')) {
                    NextCharacter();
                } else if (mImportedLayoutControlData.CurrentCharacter == CharExtensions.ConvertCharacterToNumber(',')) {
                    NextCharacter();
                } else if (mImportedLayoutControlData.CurrentCharacter == CharExtensions.ConvertCharacterToNumber('/')) {
                    NextCharacter();
                    // The '/' has been consumed, so a lone slash returns Divide with the following
                    // character already current, which is the lookahead the next call expects.
                    if (mImportedLayoutControlData.CurrentCharacter == CharExtensions.ConvertCharacterToNumber('*')) {
                        Comment();
                    } else {
                        mImportedLayoutControlData.CurrentSymbol = SymbolType.Divide;
                        return;
                    }
                } else {
                    // Leaves the skip loop on the first character that can start a token.
                    break;
                }
            }

            if (mImportedLayoutControlData.CurrentCharacter == CharExtensions.ConvertCharacterToNumber('\'')) {
                AnyString();
            } else if (mImportedLayoutControlData.CurrentCharacter == CharExtensions.ConvertCharacterToNumber('=')) {
                mImportedLayoutControlData.CurrentSymbol = SymbolType.Assignment;
                NextCharacter();
            } else if (mImportedLayoutControlData.CurrentCharacter == CharExtensions.ConvertCharacterToNumber('?')) {
                mImportedLayoutControlData.CurrentSymbol = SymbolType.Input;
                NextCharacter();
            } else if (mImportedLayoutControlData.CurrentCharacter == CharExtensions.ConvertCharacterToNumber('(')) {
                mImportedLayoutControlData.CurrentSymbol = SymbolType.OpenBracket;
                NextCharacter();
            } else if (mImportedLayoutControlData.CurrentCharacter == CharExtensions.ConvertCharacterToNumber(')')) {
                mImportedLayoutControlData.CurrentSymbol = SymbolType.CloseBracket;
                NextCharacter();
            } else if (mImportedLayoutControlData.CurrentCharacter == CharExtensions.ConvertCharacterToNumber(';')) {
                mImportedLayoutControlData.CurrentSymbol = SymbolType.EndOfLine;
                NextCharacter();
            } else if (mImportedLayoutControlData.CurrentCharacter == CharExtensions.ConvertCharacterToNumber('+')) {
                mImportedLayoutControlData.CurrentSymbol = SymbolType.Plus;
                NextCharacter();
            } else if (mImportedLayoutControlData.CurrentCharacter == CharExtensions.ConvertCharacterToNumber('-')) {
                mImportedLayoutControlData.CurrentSymbol = SymbolType.Minus;
                NextCharacter();
            } else if (mImportedLayoutControlData.CurrentCharacter == CharExtensions.ConvertCharacterToNumber('*')) {
                mImportedLayoutControlData.CurrentSymbol = SymbolType.Multiply;
                NextCharacter();
            } else if (mImportedLayoutControlData.CurrentCharacter >= CharExtensions.ConvertCharacterToNumber('0') && mImportedLayoutControlData.CurrentCharacter <= CharExtensions.ConvertCharacterToNumber('9')) {
                AnyNumber();
            } else if (mImportedLayoutControlData.CurrentCharacter == CharExtensions.ConvertCharacterToNumber(NumberId) || mImportedLayoutControlData.CurrentCharacter == CharExtensions.ConvertCharacterToNumber(StringId)) { // vb6: 36 $
                AnyVariable();
            } else if (mImportedLayoutControlData.CurrentCharacter >= CharExtensions.ConvertCharacterToNumber('A') && mImportedLayoutControlData.CurrentCharacter <= CharExtensions.ConvertCharacterToNumber('Z')
                    || mImportedLayoutControlData.CurrentCharacter >= CharExtensions.ConvertCharacterToNumber('a') && mImportedLayoutControlData.CurrentCharacter <= CharExtensions.ConvertCharacterToNumber('z')) {
                AnyIdentifier();
            } else {
                // An unrecognised character is consumed and the symbol stays No, so callers see no
                // token instead of an error.
                NextCharacter();
            }
        }

        /// <summary>
        /// Gathers ASCII letters only (no digits or underscores) and resolves the word against
        /// mExistingIds.
        /// </summary>
        private void AnyIdentifier() {
            AddCurrentCharacterToCurrentString();

            while (true) {
                NextCharacter();
                if ((mImportedLayoutControlData.CurrentCharacter >= CharExtensions.ConvertCharacterToNumber('A') && mImportedLayoutControlData.CurrentCharacter <= CharExtensions.ConvertCharacterToNumber('Z')) ||
                    (mImportedLayoutControlData.CurrentCharacter >= CharExtensions.ConvertCharacterToNumber('a') && mImportedLayoutControlData.CurrentCharacter <= CharExtensions.ConvertCharacterToNumber('z'))) {
                    AddCurrentCharacterToCurrentString();
                } else {
                    break;
                }
            }

            mImportedLayoutControlData.CurrentSymbol = SymbolType.Identifier;
            mImportedLayoutControlData.CurrentIdentifier = IdentifierType.DefineId;
            // CurrentIdentifier starts at DefineId and goes up by one for each entry that does not
            // match. The enum value therefore encodes the position of the match: a match at index
            // 2 gives DefineId + 2. The comparison is ordinal, so it is case-sensitive.
            foreach (string existingId in mExistingIds) {
                if (existingId.Equals(mImportedLayoutControlData.CurrentStringValue, StringComparison.Ordinal)) {
                    return;
                }

                mImportedLayoutControlData.CurrentIdentifier = mImportedLayoutControlData.CurrentIdentifier + 1;
            }

            // No entry matched, so the symbol stays Identifier but an error is recorded. Later
            // NextCharacter calls then return 0.
            SetError(ErrorCode.UnknownIdentifier, mImportedLayoutControlData.CurrentStringValue);
        }

        [Vb6Reference("AnyVar")]
        private void AnyVariable() {
            // The prefix character stays part of the name, and it also sets CurrentVariableType.
            AddCurrentCharacterToCurrentString();

            if (mImportedLayoutControlData.CurrentCharacter == CharExtensions.ConvertCharacterToNumber(NumberId)) {
                mImportedLayoutControlData.CurrentVariableType = VariableType.NumberType;
            } else if (mImportedLayoutControlData.CurrentCharacter == CharExtensions.ConvertCharacterToNumber(StringId)) {
                mImportedLayoutControlData.CurrentVariableType = VariableType.String;
            }

            while (true) {
                NextCharacter();
                // Names may hold ASCII letters, underscore and the byte values 128 to 253, which
                // lets variable names use accented characters.
                if ((mImportedLayoutControlData.CurrentCharacter >= CharExtensions.ConvertCharacterToNumber('A') && mImportedLayoutControlData.CurrentCharacter <= CharExtensions.ConvertCharacterToNumber('Z')) ||
                    mImportedLayoutControlData.CurrentCharacter == CharExtensions.ConvertCharacterToNumber('_') ||
                    (mImportedLayoutControlData.CurrentCharacter >= CharExtensions.ConvertCharacterToNumber('a') && mImportedLayoutControlData.CurrentCharacter <= CharExtensions.ConvertCharacterToNumber('z')) ||
                    (mImportedLayoutControlData.CurrentCharacter >= 128 && mImportedLayoutControlData.CurrentCharacter <= 253)) {
                    AddCurrentCharacterToCurrentString();

                } else if (mImportedLayoutControlData.CurrentCharacter >= CharExtensions.ConvertCharacterToNumber('0') &&
                           mImportedLayoutControlData.CurrentCharacter <= CharExtensions.ConvertCharacterToNumber('9') &&
                           mImportedLayoutControlData.CurrentStringValue.Length > 1) {
                    AddCurrentCharacterToCurrentString();
                } else {
                    break;
                }
            }

            mImportedLayoutControlData.CurrentSymbol = SymbolType.VariableName;
        }

        private void AnyNumber() {
            bool afterDecimalPoint = false;
            // CurrentPrecisionValue counts the digits after the decimal point: "12.50" gives 2,
            // and "7" gives 0.
            mImportedLayoutControlData.CurrentPrecisionValue = 0;

            AddCurrentCharacterToCurrentString();

            while (true)
            {
                NextCharacter();
                if (mImportedLayoutControlData.CurrentCharacter >= CharExtensions.ConvertCharacterToNumber('0') &&
                    mImportedLayoutControlData.CurrentCharacter <= CharExtensions.ConvertCharacterToNumber('9')) {
                    AddCurrentCharacterToCurrentString();
                    if (afterDecimalPoint) {
                        mImportedLayoutControlData.CurrentPrecisionValue = mImportedLayoutControlData.CurrentPrecisionValue + 1;
                    }
                } else {
                    // Each '.' is appended and switches on precision counting. The text is then
                    // left to StringToReal to accept or reject. There is no sign here: a leading
                    // '-' arrives as a separate Minus symbol.
                    if (mImportedLayoutControlData.CurrentCharacter == CharExtensions.ConvertCharacterToNumber('.')) {
                        AddCurrentCharacterToCurrentString();
                        afterDecimalPoint = true;
                    } else {
                        break;
                    }
                }
            }

            bool isOk = false;
            mImportedLayoutControlData.CurrentSymbol = SymbolType.Number;
            // The token is marked as Number before conversion. A text StringToReal rejects still
            // yields this symbol, with the failure reported through SetError.
            mImportedLayoutControlData.CurrentNumberValue = mImportedLayoutControlData.CurrentStringValue.StringToReal(ref isOk);
            if (!isOk) {
                SetError(ErrorCode.Number, mImportedLayoutControlData.CurrentStringValue);
            }
        }

        /// <summary>
        /// Called while the opening quote is current; the quote is skipped and never becomes part
        /// of the value. Reaching end of input ends the string without an error.
        /// </summary>
        private void AnyString() {
            while (true) {
                NextCharacter();
                if (mImportedLayoutControlData.CurrentCharacter == 0) {
                    break;
                }

                // A doubled quote stands for one literal quote: 'it''s' gives it's. A single quote
                // ends the string, and the character after it is already current for the next
                // token.
                if (mImportedLayoutControlData.CurrentCharacter == CharExtensions.ConvertCharacterToNumber('\'')) {
                    NextCharacter();
                    if (mImportedLayoutControlData.CurrentCharacter != CharExtensions.ConvertCharacterToNumber('\'')) {
                        break;
                    }

                    AddCurrentCharacterToCurrentString();
                } else {
                    AddCurrentCharacterToCurrentString();
                }
            }

            mImportedLayoutControlData.CurrentSymbol = SymbolType.String;
        }

        private void AddCurrentCharacterToCurrentString() {
            // Each character is held as a single byte (see NextCharacter) and is turned back into
            // text with Encoding.Default, the same encoding used when the byte was produced.
            mImportedLayoutControlData.CurrentStringValue += System.Text.Encoding.Default.GetString(new[] { (byte)mImportedLayoutControlData.CurrentCharacter });
        }

        private void Comment() {
            int commentDepth = 1;

            NextCharacter();
            while (true) {
                if (mImportedLayoutControlData.CurrentCharacter == 0) {
                    break;
                }

                if (mImportedLayoutControlData.CurrentCharacter == CharExtensions.ConvertCharacterToNumber('*')) {
                    NextCharacter();
                    if (mImportedLayoutControlData.CurrentCharacter == CharExtensions.ConvertCharacterToNumber('/')) {
                        NextCharacter();
                        commentDepth -= 1;
                        if (commentDepth == 0) {
                            break;
                        }
                    }
                } else if (mImportedLayoutControlData.CurrentCharacter == CharExtensions.ConvertCharacterToNumber('/')) {
                    NextCharacter();
                    if (mImportedLayoutControlData.CurrentCharacter == CharExtensions.ConvertCharacterToNumber('*')) {
                        NextCharacter();
                        commentDepth += 1;
                    }
                } else {
                    NextCharacter();
                }
            }
        }

        [Vb6Reference("NextCh")]
        private void NextCharacter() {
            // Once an error is recorded, the input is no longer read; returning 0 makes every
            // caller treat the rest of the file as ended.
            if (mImportedLayoutControlData.ErrorCode != ErrorCode.Ok) {
                mImportedLayoutControlData.CurrentCharacter = 0;
            } else {
                int previousCharacter = mImportedLayoutControlData.CurrentCharacter;

                string importedCharacter = String.Empty;
                ErrorProofActionExecuter.ExecuteAndIgnoreErrors(() => importedCharacter = this.ReadInput(1));

                // End of input is checked after the read, so when it reports true the character
                // just read is discarded and 0 becomes current.
                if (ErrorProofActionExecuter.ExecuteAsOnErrorResumeNext(() => this.EndOfFileInput())) {
                    mImportedLayoutControlData.CurrentCharacter = 0;
                } else {
                    
                   // The read text is converted by mTranslator, and only the first byte of its
                   // Encoding.Default form is kept as the current character.
                   ErrorProofActionExecuter.ExecuteAndIgnoreErrors(() => mImportedLayoutControlData.CurrentCharacter = System.Text.Encoding.Default.GetBytes(mTranslator.ConvertFromLdf(importedCharacter))[0]);

                    if (mImportedLayoutControlData.CurrentCharacter == CharExtensions.ConvertCharacterToNumber('\r')) {
                        mImportedLayoutControlData.CurrentColumn = 1;
                    } else if (mImportedLayoutControlData.CurrentCharacter == CharExtensions.ConvertCharacterToNumber('\n')) {
                        if (previousCharacter == CharExtensions.ConvertCharacterToNumber('\r')) {
                            ErrorProofActionExecuter.ExecuteAndIgnoreErrors(() => importedCharacter = this.ReadInput(1));

                            if (ErrorProofActionExecuter.ExecuteAsOnErrorResumeNext(() => this.EndOfFileInput())) {
                                mImportedLayoutControlData.CurrentCharacter = 0;
                            } else {
                                ErrorProofActionExecuter.ExecuteAndIgnoreErrors(() => mImportedLayoutControlData.CurrentCharacter = System.Text.Encoding.Default.GetBytes(mTranslator.ConvertFromLdf(importedCharacter))[0]);
                                mImportedLayoutControlData.CurrentRow = mImportedLayoutControlData.CurrentRow + 1;
                            }
                        } else {
                            mImportedLayoutControlData.CurrentCharacter = CharExtensions.ConvertCharacterToNumber('\r');
                            mImportedLayoutControlData.CurrentColumn = 1;
                            mImportedLayoutControlData.CurrentRow = mImportedLayoutControlData.CurrentRow + 1;
                        }
                    } else {
                        mImportedLayoutControlData.CurrentColumn = mImportedLayoutControlData.CurrentColumn + 1;
                    }
                }
            }
        }

        [Vb6Reference("EofInput")]
        private bool EndOfFileInput() {

            // True when the read position has reached or passed the content length.
            return mImportFilePosition >= mLdfFileContent.Length;
        }

        private string ReadInput(int numberOfCharactersToRead) {

            // The "+ 1" makes the count of remaining characters include the one at
            // mImportFilePosition. Requests larger than what is left are clamped, and once nothing
            // remains the result is an empty string and the position stays put.
            int numberOfCharactersLeft = mLdfFileContent.Length - mImportFilePosition + 1;

            if (numberOfCharactersToRead >= numberOfCharactersLeft) {
                numberOfCharactersToRead = numberOfCharactersLeft;
            }

            if (numberOfCharactersToRead > 0) {
                string result = mLdfFileContent.ExtractSubstring(mImportFilePosition, numberOfCharactersToRead);
                mImportFilePosition = mImportFilePosition + numberOfCharactersToRead;

                return result;

            }

            return string.Empty;
        }

        [Vb6Reference("GetId")]
        private bool GetIdentifier(ref ErrorCode errorCode) {
            // Only the kind of symbol decides the result: an identifier that is not in the known
            // list still returns true, and its error is recorded separately through SetError.
            NextSymbol();
            if (mImportedLayoutControlData.CurrentSymbol == SymbolType.Identifier) {
                return true;
            }

            errorCode = ErrorCode.NoIdentifier;
            return false;
        }

        #endregion

        [Vb6Reference("FindListIdx")]
        private int FindListIndex(string name) {
            // Exact, case-sensitive match on Name. The result is -1 when no entry has that name.
            return mImportedLayoutControlData.ImportedData.SelectionList.FindIndex(listItem => listItem.Name == name);
        }

        [Vb6Reference("iGetCard")]
        private int ParseVariableToMaxIntegerValue65535(ref ErrorCode errorCode) // vb6 Card
        {
            // Reads a number, rounds it to a whole value with Vb6Math.Round, and accepts 0 to
            // 65535 inclusive. For example, 70000 sets Domain. A return of 0 can mean a failure as
            // well as a real zero, so callers must check errorCode.
            Variable variable = new Variable(VariableType.NumberType);
            if (ParseNumberVariable(variable, ref errorCode) && variable.NumberValue != null) {
                variable.NumberValue = Vb6Math.Round(variable.NumberValue.Value, 0);
                if (variable.NumberValue.Value >= 0 && variable.NumberValue.Value <= 65535) {
                    return System.Convert.ToInt32(variable.NumberValue);
                }

                errorCode = ErrorCode.Domain;
            }

            return 0;
        }

        [Vb6Reference("GetCoordId")]
        private bool GetCoordinateIds(ref ErrorCode errorCode) // vb6 Coord
        {
            if (GetIdentifier(ref errorCode)) {
                // Only the X or Y coordinate identifiers pass; any other known identifier gives
                // WrongIdentifier. If no identifier was read, GetIdentifier has already set
                // NoIdentifier.
                if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.YId || mImportedLayoutControlData.CurrentIdentifier == IdentifierType.XId) {
                    return true;
                }

                errorCode = ErrorCode.WrongIdentifier;
            }

            return false;
        }

        [Vb6Reference("GetCoord")]
        private double GetCoordinate(int attributeNumber, ref ErrorCode errorCode) {
            // Expects '=' first. NoUserInput is evaluated only after '=' has been found, and the
            // value is read only if it succeeds. Any failure returns 0, with the reason left in
            // errorCode.
            if (GetEqualSymbol(ref errorCode) && NoUserInput(attributeNumber, ref errorCode)) {
                return GetDouble(ref errorCode);
            }
            return 0;
        }

        private double GetDouble(ref ErrorCode errorCode) {
            Variable numberVariable = new Variable(VariableType.NumberType);
            // Returns the number held by the variable GetNumericVariable fills, or 0 when that
            // call fails.
            if (GetNumericVariable(ref numberVariable, ref errorCode)) {
                return numberVariable.NumberValue.Value;
            }

            return 0;
        }

        [Vb6Reference("GetDblAttr")]
        private bool GetDoubleAttribute(int attributeNumber, ref double value, ref ErrorCode errorCode) {
            // Returns true as soon as '=' and NoUserInput succeed. Whether the number itself could
            // be read shows only in errorCode, with value set to 0 in that case.
            if (GetEqualSymbol(ref errorCode) && NoUserInput(attributeNumber, ref errorCode)) {
                value = GetDouble(ref errorCode);
                return true;
            }

            return false;
        }

        #region Dispose

        protected virtual void Dispose(bool disposing) {
            // The disposedValue guard makes repeated Dispose calls do nothing. Managed fields are
            // cleared only when disposing is true; the finalizer path just sets the flag.
            if (!disposedValue) {
                if (disposing) {
                    mImportFilePosition = 0;
                    mQueryItem = null;
                    mTranslator = null;
                    if (mTargetSystem != null) {
                        // The target system is cleared before it is disposed and then released,
                        // and the null check lets this branch be skipped when no target system was
                        // set.
                        mTargetSystem.ClearApp();
                        mTargetSystem.Dispose();
                        mTargetSystem = null;
                    }
                }

                disposedValue = true;
            }
        }

        ~LdfParser() {
            // Runs only if Dispose() was never called, and then releases no managed objects.
            this.Dispose(false);
        }

        // This code added to correctly implement the disposable pattern.
        [Vb6Reference("Class_Terminate")]
        public void Dispose() {
            // do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            // Explicit disposal has already done the cleanup, so the finalizer is removed from the
            // queue.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
