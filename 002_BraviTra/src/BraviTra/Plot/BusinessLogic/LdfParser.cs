/*
 * Loads a layout definition text file, parses it and stores what it defines in the target system.
 * LoadLayout checks that the target system is ready, takes the first query item, reads the file
 * into memory and calls ParseLdf, which resets the scanner state and runs DoParserLoop.
 * DoParserLoop primes the scanner with NextCharacter and NextSymbol, runs Block over all
 * statements, saves the store and repeats from the start of the file while the target system asks
 * for a restart. All parsing state, including the first recorded error, lives in
 * mImportedLayoutControlData. Dialog callbacks (ValidateInputFields, ResumeLoadOperation,
 * IsLoadingDone) re-enter the same state and can restart or continue parsing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using BraviTra.Plot.Common;
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.Common.Enums;
using BraviTra.Plot.Common.ErrorHandling;
using BraviTra.Plot.BusinessLogic.LdfObjectDefinition;
using BraviTra.Plot.BusinessLogic.Parsing.Enums;
using BraviTra.Plot.BusinessLogic.Parsing.Model;
using BraviTra.Plot.ResourceAccess.GeoSystemAccess;
using BraviTra.Plot.ResourceAccess.Identity;
using BraviTra.Plot.BusinessLogic.Model;
using BraviTra.Plot.UI;
using log4net;

namespace BraviTra.Plot.BusinessLogic
{
    internal partial class LdfParser : IParser, IDisposable
    {
        /// <summary>
        /// Base indices into the translator's string resources. A source error message is addressed
        /// as SourceErrorMessageBaseIndex plus the numeric error code.
        /// </summary>
        private const int SourceErrorDialogBaseIndex = 1001;
        private const int SourceErrorMessageBaseIndex = 1010;
        private const int InputErrorMessageBaseIndex = 1051;
        private const int LayoutInputRequestPromptBaseIndex = 1100;
        private const int PlotWindowInputRequestPromptBaseIndex = 1200;
        private const int NorthSymbolPromptBaseIndex = 1300;
        private const int UserSymbolPromptBaseIndex = 1301;
        private const int TitleTextPromptBaseIndex = 1400;
        private const int LinePromptBaseIndex = 1500;
        private const int ArcPromptBaseIndex = 1501;
        private const int VariableRequestPromptBaseIndex = 1600;
        private const int HeaderPromptBaseIndex = 1700;
        private const int CenterCoordsPromptBaseIndex = 1800;

        /// <summary>
        /// Month names are loaded at this index plus the month number, 1 to 12.
        /// </summary>
        private const int SystemMonthNameBaseIndex = 3000;

        /// <summary>
        /// Number of AttributeInfo slots the constructor adds to InputInformationAttributes, each
        /// starting with InputMode.None and empty text.
        /// </summary>
        private const int AttributeCount = 26;

        private const int MaximumParameterVariablesCount = 130;
        private const int MaximumPrecision = 32;
        private const int MinValueZero = 0;
        private const int MaxSelectionListCount = 32;
        private const int MaxScreenWidth = 78;
        private const char NumberId = '@';
        private const char StringId = '$';

        private readonly IApplicationConfiguration mApplicationConfiguration;
        private readonly IFileSystemAdapter mFileAdapter;
        private ITargetSystem mTargetSystem;
        private ITranslator mTranslator;

        /// <summary>
        /// Cursor over the target system's items: set by QueryFirstItem in LoadLayout and advanced
        /// by QueryNextItem in IsLoadingDone.
        /// </summary>
        private QueryItem mQueryItem;

        private ImportedLayoutControlData mImportedLayoutControlData;
        /// <summary>
        /// Whole layout file text, read in one piece by LoadLdfFile.
        /// </summary>
        private string mLdfFileContent;
        /// <summary>
        /// Read position in mLdfFileContent. ParseLdf and RestartParser set it back to 0 so
        /// scanning starts again at the beginning of the file.
        /// </summary>
        private int mImportFilePosition;

        /// <summary>
        /// Fixed word list built once by InitializeExistingIds; entries keep their exact casing,
        /// for example both "DIMENSION" and "Layout".
        /// </summary>
        private List<string> mExistingIds;

        private readonly IIdentityAccess mIdentityAccess;

        private bool disposedValue;

        public LdfParser(ITargetSystem targetSystem,
                         ITranslator translator,
                         IApplicationConfiguration applicationConfiguration,
                         IFileSystemAdapter fileAdapter,
                         IIdentityAccess identityAccess)
        {
            // Every dependency is required, and a null one fails construction at once rather than
            // at first use.
            mTargetSystem = targetSystem ?? throw new ArgumentNullException("targetSystem");
            mTranslator = translator ?? throw new ArgumentNullException("translator");
            mApplicationConfiguration = applicationConfiguration ?? throw new ArgumentNullException("applicationConfiguration");
            mFileAdapter = fileAdapter ?? throw new ArgumentNullException("fileAdapter");
            mIdentityAccess = identityAccess ?? throw new ArgumentNullException("identityAccess");

            // The word list and the attribute slots are created here once and are not rebuilt when
            // parsing restarts.
            InitializeExistingIds();

            mImportedLayoutControlData = new ImportedLayoutControlData();
            for (int i = 0; i < AttributeCount; i++)
            {
                AttributeInfo attr = new AttributeInfo(InputMode.None, string.Empty);
                mImportedLayoutControlData.ImportedData.InputInformationAttributes.Add(attr);
            }
        }

        private void InitializeExistingIds()
        {
            mExistingIds = new List<string>
            {
                "DEFINE", "ENDDEF", "NAME", "DIMENSION", "PENWIDTH",
                "SYMCODE", "FONTCODE", "FONTSIZE", "WINID",
                "POSITION", "ENDPOS", "WORLDPOS", "ANGLE", "SCALE",
                "FEATURES", "WINMODE", "DISTANCE", "LABELWIDTH", "LABELALIGN", "TEXTALIGN",
                "TEXT", "LINETYPE", "RADIUS", "Variable",
                "Layout", "PlotWin", "NorthSym", "UserSym", "TitleText", "Line", "Arc",
                "Y", "X", "WinFrame", "GridSym", "GridSymA", "GridSymB", "GridLabel",
                "LeftLabel", "RightLabel", "LowerLabel", "UpperLabel", "HideLn",
                "Full", "Selected", "Outer", "Center", "Inner", "Horizontal", "Vertical",
                "Left", "Mid", "Right", "Top", "Cap", "Half", "Base", "Bottom",
                "Header", "VERSION", "PENCOLOR", "CONVERSION",
                "Oem", "None", "Azeri", "ItemList",
                "SOURCE", "Static", "Query", "ITEMS", "CenterCoords", "PATTERN", "COORDINATEFORMATE"
            };
        }

        /// <summary>
        /// Loads a layout file.
        /// </summary>
        /// <param name="ldfName">Full path of file with layout.</param>
        /// <returns>True on success, false on failure.</returns>
        internal bool LoadLayout(string ldfName)
        {
            if (!IsInitialized())
            {
                return false;
            }

            if (!mTargetSystem.TestApplicationConfiguration(mTargetSystem.CurrentApplicationConfiguration))
            {
                return false;
            }

            // Stored for IsLoadingDone, which advances it with QueryNextItem.
            mQueryItem = mTargetSystem.QueryFirstItem();

            if (!LoadLdfFile(ldfName))
            {
                return false;
            }

            return ParseLdf();
        }

        [Vb6Reference("DoLoadLDF")]
        private bool ParseLdf()
        {
            // Each fresh parse starts with the OEM-conform transformation. A Header accepted in
            // ValidateInputFields can later replace it with the header's own type.
            mTranslator.InitializeTransformation(LdfTransformationType.OemConform);

            // Clears any earlier error so that SetError can record the first error of this run.
            SetError(ErrorCode.Ok);
            mImportFilePosition = 0;
            mImportedLayoutControlData.CurrentSymbol = SymbolType.No;
            mImportedLayoutControlData.CurrentColumn = 0;
            // Rows count from 1 and columns from 0. The error position fields stay 0 until an
            // error sets them.
            mImportedLayoutControlData.CurrentRow = 1;
            // Marks the first pass so that Block resets the store and creates the system
            // constants. RestartParser clears this flag.
            mImportedLayoutControlData.IsFirstRun = true;
            mImportedLayoutControlData.ErrorColumn = 0;
            mImportedLayoutControlData.ErrorRow = 0;

            return DoParserLoop();
        }

        [Vb6Reference("LoadImpFile")]
        private bool LoadLdfFile(string ldfName)
        {
            SetError(ErrorCode.Ok);
            try
            {
                if (mFileAdapter.Exists(ldfName))
                {
                    mLdfFileContent = mFileAdapter.ReadAllText(ldfName);
                }
                else
                {
                    SetError(ErrorCode.Open, ldfName);
                }
            }
            catch (Exception e)
            {
                Log.Warn(string.Format("Error while loading ldf file {0}. Error {1}", ldfName, e));
                SetError(ErrorCode.Read, ldfName);
            }

            ShowSourceErrorMessage();
            return mImportedLayoutControlData.ErrorCode == ErrorCode.Ok;
        }

        /// <summary>
        /// Only the first error after a reset to Ok is kept, and later calls do nothing until the
        /// code is Ok again. Recording an error also forces CurrentSymbol to EndOfFile, which ends
        /// the statement loop in Block. FinalCheck keeps the previous details unchanged.
        /// </summary>
        private void SetError(ErrorCode errorCode, string errorDetails = "")
        {
            if (errorCode == ErrorCode.Ok)
            {
                mImportedLayoutControlData.ErrorDetails = string.Empty;
                mImportedLayoutControlData.ErrorCode = ErrorCode.Ok;
            }
            else
            {
                if (mImportedLayoutControlData.ErrorCode == ErrorCode.Ok)
                {
                    mImportedLayoutControlData.ErrorCode = errorCode;
                    if (errorCode != ErrorCode.FinalCheck)
                    {
                        mImportedLayoutControlData.ErrorDetails = errorDetails;
                    }
                    mImportedLayoutControlData.CurrentSymbol = SymbolType.EndOfFile;
                }
            }
        }

        [Vb6Reference("SrcErr")]
        private void ShowSourceErrorMessage()
        {
            // FinalCheck is treated as silent here and is never shown as a source error. For
            // example, an error code with numeric value 3 would show message index 1013 together
            // with the stored details, column and row.
            if (mImportedLayoutControlData.ErrorCode != ErrorCode.Ok && mImportedLayoutControlData.ErrorCode != ErrorCode.FinalCheck)
            {
                mTranslator.ShowSourceErrorMessage(SourceErrorDialogBaseIndex, 
                                                   SourceErrorMessageBaseIndex + (int)mImportedLayoutControlData.ErrorCode,
                                                   mImportedLayoutControlData.ErrorDetails,
                                                   mImportedLayoutControlData.ErrorColumn,
                                                   mImportedLayoutControlData.ErrorRow);
            }
        }

        [Vb6Reference("ImpErr")]
        private void ShowImportError(int errorNumber)
        {
            mTranslator.ShowCriticalErrorMessage(InputErrorMessageBaseIndex, errorNumber);
        }

        [Vb6Reference("LoadDone")]
        public bool IsLoadingDone()
        {
            if (!IsInitialized())
            {
                return true;
            }

            // Each pass first waits for the pending save. Then it moves to the next query item and
            // parses the already loaded file text again for that item. A successful parse
            // continues with the next item. A failed parse, or no further item, ends loading with
            // true.
            while (true)
            {
                if (!mTargetSystem.SaveStoreDone)
                {
                    return false;
                }

                if (mTargetSystem.QueryNextItem(mQueryItem))
                {
                    if (ParseLdf())
                    {
                        continue;
                    }

                    return true;
                }
                break;
            }

            return true;
        }

        [Vb6Reference("LoadResume")]
        public bool ResumeLoadOperation(bool restart)
        {
            // With restart, the parser state is reset and the whole parse loop runs again.
            // Otherwise it reports whether the save is done, or whether the target system can
            // resume saving.
            if (!IsInitialized())
            {
                return false;
            }

            if (restart)
            {
                RestartParser();
                return DoParserLoop();
            }

            return mTargetSystem.SaveStoreDone || mTargetSystem.SaveStoreResume();
        }

        [Vb6Reference("FldDataValidate")]
        public int ValidateInputFields(IDlgGetData getDataDialog, DialogEditResult result)
        {
            // The result is the value returned by the edited object's validation, where 0 means
            // accepted. Every other path returns 0.
            int editResult;
            // When the dialog edits a definition object, the current identifier and the object's
            // type must both match, and the result must be Ok, before that object is validated and
            // saved. A match on only one of these falls through to the final return with 0.
            if (getDataDialog.CurrentlyEditedObject != null)
            {
                editResult = 0;
                // Home abandons the edit and starts parsing again from the beginning of the file
                // without saving.
                if (result == DialogEditResult.Home)
                {
                    RestartParser();
                    return editResult;
                }
                else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.LayoutId && getDataDialog.CurrentlyEditedObject is Layout layout && result == DialogEditResult.Ok)
                {
                    editResult = layout.ReadAndValidatePropertyValuesFromDialog(getDataDialog);
                    if (editResult == 0)
                    {
                        mTargetSystem.SaveLayout(layout);
                    }
                    return editResult;

                }
                else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.PlotwinId && getDataDialog.CurrentlyEditedObject is PlotWindow plotWindow && result == DialogEditResult.Ok)
                {
                    editResult = plotWindow.ReadAndValidatePropertyValuesFromDialog(getDataDialog);
                    if (editResult == 0)
                    {
                        mTargetSystem.SavePlotWindow(plotWindow);
                    }
                    return editResult;

                }
                else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.NorthsymId && getDataDialog.CurrentlyEditedObject is NorthSymbol northSymbol && result == DialogEditResult.Ok)
                {
                    editResult = northSymbol.ReadAndValidatePropertyValuesFromDialog(getDataDialog);
                    if (editResult == 0)
                    {
                        mTargetSystem.SaveNorthSymbol(northSymbol);
                    }
                    return editResult;
                }
                else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.UsersymId && getDataDialog.CurrentlyEditedObject is UserSymbol userSymbol && result == DialogEditResult.Ok)
                {
                    editResult = userSymbol.ReadAndValidatePropertyValuesFromDialog(getDataDialog);
                    if (editResult == 0)
                    {
                        mTargetSystem.SaveUserSymbol(userSymbol);
                    }
                    return editResult;

                }
                else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.TitletextId && getDataDialog.CurrentlyEditedObject is TitleText titleText && result == DialogEditResult.Ok)
                {
                    editResult = titleText.ReadAndValidatePropertyValuesFromDialog(getDataDialog);
                    // A title is saved only when it is valid and its text is not empty. An empty
                    // title is accepted but not stored.
                    if (editResult == 0 && !string.IsNullOrEmpty(titleText.Text))
                    {
                        mTargetSystem.SaveTitleText(titleText);
                    }
                    return editResult;
                }
                else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.LineId && getDataDialog.CurrentlyEditedObject is Line line && result == DialogEditResult.Ok)
                {
                    editResult = line.ReadAndValidatePropertyValuesFromDialog(getDataDialog);
                    if (editResult == 0)
                    {
                        mTargetSystem.SaveLine(line);
                    }
                    return editResult;
                }
                else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.ArcId && getDataDialog.CurrentlyEditedObject is Arc arc && result == DialogEditResult.Ok)
                {
                    editResult = arc.ReadAndValidatePropertyValuesFromDialog(getDataDialog);
                    if (editResult == 0)
                    {
                        mTargetSystem.SaveArc(arc);
                    }
                    return editResult;
                }
                else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.HeaderId && getDataDialog.CurrentlyEditedObject is Header header && result == DialogEditResult.Ok)
                {
                    editResult = header.ReadAndValidatePropertyValuesFromDialog(getDataDialog);
                    if (editResult == 0)
                    {
                        mTargetSystem.SaveHeader(header);
                        // The accepted header decides how the translator transforms text from here
                        // on, replacing the OemConform setting made in ParseLdf.
                        mTranslator.InitializeTransformation(header.LdfTransformationType);
                    }
                    return editResult;
                }
                else if (mImportedLayoutControlData.CurrentIdentifier == IdentifierType.CenterCoordsId && getDataDialog.CurrentlyEditedObject is CenterCoords centerCoords && result == DialogEditResult.Ok)
                {
                    editResult = centerCoords.ReadAndValidatePropertyValuesFromDialog(getDataDialog);
                    // Center coordinates with an empty pattern are accepted but not stored.
                    if (editResult == 0 && !string.IsNullOrEmpty(centerCoords.Pattern))
                    {
                        mTargetSystem.SaveCenterCoords(centerCoords);
                    }
                    return editResult;
                }
                return editResult;
            }

            // Without an edited object the dialog edits variable input. Ok applies the values only
            // when validation returns 0. Home validates with the flag false, applies the values
            // regardless of the result and restarts the parser.
            if (result == DialogEditResult.Ok)
            {
                editResult = ValidateUserInput(getDataDialog, mImportedLayoutControlData.ImportedData, true);
                if (editResult == 0)
                {
                    SetVariables(mImportedLayoutControlData.ImportedData);
                }
            }
            else if (result == DialogEditResult.Home)
            {
                editResult = ValidateUserInput(getDataDialog, mImportedLayoutControlData.ImportedData, false);
                SetVariables(mImportedLayoutControlData.ImportedData);
                RestartParser();
            }
            else
            {
                editResult = 0;
            }
            return editResult;
        }

        [Vb6Reference("SelectFile")]
        internal string SelectLdfFile()
        {
            // Returns null when the target system is not initialized. Otherwise it returns
            // whatever path the selection dialog reports.
            string selectedFile = null;
            if (!IsInitialized())
            {
                return selectedFile;
            }
            using (DlgMain dlg = new DlgMain(mTargetSystem, mTranslator, mApplicationConfiguration, mFileAdapter))
            {
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.Edit();
                selectedFile = dlg.GetLDFPath();
            }

            Log.Info("Selected LDF File " + selectedFile);
            return selectedFile;
        }

        [Vb6Reference("SysInit")]
        private bool IsInitialized()
        {
            return mTargetSystem.IsInitialized();
        }

        private bool DoParserLoop()
        {
            // The outcome is read from the error code in mImportedLayoutControlData after each
            // pass, not from the return values of the scanning steps.
            bool success = false;
            bool doIt = true;

            while (doIt)
            {
                Log.Debug("Start parser loop");

                doIt = false;
                // The scanner must be primed with a first character and symbol before Block reads
                // statements.
                ErrorProofActionExecuter.ExecuteAndIgnoreErrors(() => NextCharacter());
                ErrorProofActionExecuter.ExecuteAndIgnoreErrors(() => NextSymbol());
                ErrorProofActionExecuter.ExecuteAndIgnoreErrors(() => Block());

                if (mImportedLayoutControlData.ErrorCode == ErrorCode.Ok)
                {
                    // The store is saved only after an error-free parse. If the save fails,
                    // FinalCheck is assigned directly, bypassing SetError, so it overwrites the Ok
                    // code without touching CurrentSymbol or the details, and
                    // ShowSourceErrorMessage stays silent for it.
                    if (ErrorProofActionExecuter.ExecuteAsOnErrorResumeNext(() => mTargetSystem.SaveStore()))
                    {
                        Log.Debug("Proceed parser loop");
                        // The target system decides whether to parse the file again. A true result
                        // repeats the loop after RestartParser.
                        ErrorProofActionExecuter.ExecuteAndIgnoreErrors(() => doIt = mTargetSystem.Restart());
                    }
                    else
                    {
                        mImportedLayoutControlData.ErrorCode = ErrorCode.FinalCheck;
                    }
                }

                ShowSourceErrorMessage();

                // Recomputed on each pass, so only the last pass decides the return value.
                success = mImportedLayoutControlData.ErrorCode == ErrorCode.Ok;

                if (doIt)
                {
                    RestartParser();
                }
            }

            Log.Debug("End parser loop");
            return success;
        }

        /// <summary>
        /// Rewinds the scanner and clears the store and selection list for another pass over the
        /// same text. It does not touch ErrorCode, and it clears IsFirstRun so that Block keeps the
        /// existing parameter variables instead of recreating the system constants.
        /// </summary>
        private void RestartParser()
        {
            Log.Debug("Restart Parser");
            mImportFilePosition = 0;
            mImportedLayoutControlData.CurrentInterpreterState = InterpreterState.Idle;
            mImportedLayoutControlData.IsFirstRun = false;
            mTargetSystem.ResetStore();

            ResetLists();
            mImportedLayoutControlData.CurrentSymbol = SymbolType.No;
            mImportedLayoutControlData.CurrentColumn = 0;
            mImportedLayoutControlData.CurrentRow = 1;
            mImportedLayoutControlData.ErrorColumn = 0;
            mImportedLayoutControlData.ErrorRow = 0;
        }

        private void Block()
        {
            // On the first run the store is reset, the system constants fill parameter slots 0 to
            // 10, and the selection list is cleared before any statement runs.
            mImportedLayoutControlData.CurrentInterpreterState = InterpreterState.Idle;

            if (mImportedLayoutControlData.IsFirstRun)
            {
                mTargetSystem.ResetStore();
                CreateSystemConstants();
                ResetLists();
            }

            // The loop ends when the scanner reaches end of file or when SetError forces
            // EndOfFile.
            while (mImportedLayoutControlData.CurrentSymbol != SymbolType.EndOfFile)
            {
                Statement();

                // A position of 0 after a statement means reading has restarted at the beginning
                // of the text, so the scanner is primed again as in DoParserLoop.
                if (mImportFilePosition == 0)
                {
                    NextCharacter();
                    NextSymbol();
                }
                else
                {
                    // Otherwise each statement must end at an end of line, which is consumed, or
                    // at end of file. Anything else records NoTerm, and SetError then ends the
                    // loop.
                    if (mImportedLayoutControlData.CurrentSymbol == SymbolType.EndOfLine)
                    {
                        NextSymbol();
                    }
                    else if (mImportedLayoutControlData.CurrentSymbol != SymbolType.EndOfFile)
                    {
                        SetError(ErrorCode.NoTerm);
                    }
                }
            }
        }

        [Vb6Reference("MkSysConst")]
        private void CreateSystemConstants()
        {
            DateTime date = DateTime.Now;
            // The list is cleared first so that slots 0 to 10 are refilled in a fixed order on
            // every first run.
            mImportedLayoutControlData.ImportedData.ParameterVariables.Clear();

            // Day and month are written without leading zeros, and the year with two digits, all
            // separated by dots.
            CreateSystemStringConstant(0, "SYSDATE", date.ToString("d.M.yy"));
            // "H" is the 24-hour clock, so 14:05 becomes "14.05".
            CreateSystemStringConstant(1, "SYSTIME", date.ToString("H.mm"));
            CreateSystemNumericConstant(2, "SYSYEAR", date.Year, 0);
            CreateSystemNumericConstant(3, "SYSMONTH", date.Month, 0);
            CreateSystemNumericConstant(4, "SYSDAY", date.Day, 0);

            //month number + 3000 index is the name 
            CreateSystemStringConstant(5, "SYSMONTHNAME", mTranslator.LoadString(SystemMonthNameBaseIndex + date.Month));

            CreateSystemStringConstant(6, "SYSUSER", GetUser());
            CreateSystemStringConstant(7, "SYSLOGIN", GetLogin());
            // Constants 2, 3, 4 and 8 are numbers with precision 0. The others are strings.
            CreateSystemNumericConstant(8, "SYSSCALE", mTargetSystem.CurrentScale, 0);
            // These two hold literal placeholder text with percent signs, not coordinate values.
            CreateSystemStringConstant(9, "WINCENTERCOORD_E", "%WindowCenterCoordinateE%");
            CreateSystemStringConstant(10, "WINCENTERCOORD_N", "%WindowCenterCoordinateN%");
        }

        /// <summary>
        /// Fetches the parameter slot as the requested type and names it. Marking it ReadOnly
        /// distinguishes system constants from user variables.
        /// </summary>
        private void CreateSystemStringConstant(int parameterIndex, string name, string stringValue)
        {
            Variable parameterVariable = GetVariable(parameterIndex, VariableType.String);
            parameterVariable.TrySetValues(name, VariableState.ReadOnly, stringValue);
        }
        private void CreateSystemNumericConstant(int parameterIndex, string name, double numberValue, int precision = 0)
        {
            Variable parameterVariable = GetVariable(parameterIndex, VariableType.NumberType);
            parameterVariable.TrySetValues(name, VariableState.ReadOnly, numberValue, precision);
        }

        private string GetUser()
        {
            // Returns an empty string when no user is known, and otherwise prefers the trimmed
            // full name, falling back to the trimmed user name.
            UserInfo userInfo = mIdentityAccess.GetCurrentUser();
            if (userInfo == null)
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(userInfo.FullName))
            {
                return userInfo.UserName.Trim();
            }
            return userInfo.FullName.Trim();
        }

        private string GetLogin()
        {
            // Same lookup as GetUser, but always takes the trimmed user name, so SYSLOGIN and
            // SYSUSER differ only when a full name exists.
            UserInfo userInfo = mIdentityAccess.GetCurrentUser();
            if (userInfo == null)
            {
                return string.Empty;
            }
            return userInfo.UserName.Trim();
        }

        private void ResetLists()
        {
            // Only the selection list is cleared here, so parameter variables survive a restart.
            mImportedLayoutControlData.ImportedData.SelectionList.Clear();
        }
    }
}
