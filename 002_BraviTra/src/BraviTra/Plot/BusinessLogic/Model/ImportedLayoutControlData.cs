using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.BusinessLogic.Parsing.Model;
using BraviTra.Plot.BusinessLogic.Parsing.Enums;

namespace BraviTra.Plot.BusinessLogic.Model
{
    [Vb6Reference("ImpCtlT")]
    class ImportedLayoutControlData
    {
        public ImportedLayoutControlData()
        {
            ImportedData = new ImportedData();
        }

        [Vb6Reference("ImpData")]
        public ImportedData ImportedData
        { get; set; }

        [Vb6Reference("ilistdef")]
        public bool IsSelectionListDefined
        { get; set; }

        [Vb6Reference("firstrun")]
        public bool IsFirstRun
        { get; set; }

        [Vb6Reference("col")]
        public int CurrentColumn
        { get; set; }

        [Vb6Reference("lin")]
        public int CurrentRow
        { get; set; }

        [Vb6Reference("state")]
        public InterpreterState CurrentInterpreterState
        { get; set; }

        #region Structure

        [Vb6Reference("CurrCh")]
        public int CurrentCharacter
        { get; set; }

        [Vb6Reference("CurrSym")]
        public SymbolType CurrentSymbol
        { get; set; }

        [Vb6Reference("CurrId")]
        public IdentifierType CurrentIdentifier
        { get; set; }

        [Vb6Reference("CurrStr")]
        public string CurrentStringValue
        { get; set; }

        [Vb6Reference("CurrNumber")]
        public double CurrentNumberValue
        { get; set; }

        [Vb6Reference("CurrPrec")]
        public int CurrentPrecisionValue
        { get; set; }

        [Vb6Reference("CurrVType")]
        public VariableType CurrentVariableType
        { get; set; }

        [Vb6Reference("ErrCode")]
        public ErrorCode ErrorCode
        { get; set; }

        [Vb6Reference("ErrStr")]
        public string ErrorDetails
        { get; set; }

        [Vb6Reference("ErrCol")]
        public int ErrorColumn
        { get; set; }

        [Vb6Reference("ErrLin")]
        public int ErrorRow
        { get; set; }

        #endregion
    }
}
