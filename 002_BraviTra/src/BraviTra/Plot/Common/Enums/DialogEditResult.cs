using BraviTra.Plot.Common.Attributes;

namespace BraviTra.Plot.Common.Enums
{
    /// <summary>
    /// result of edit operation
    /// </summary>
    /// <remarks>value reflects the value of return variable from Dialog</remarks>
    [Vb6Reference("DlgGetData.EditResultT")]
    public enum DialogEditResult
    {
        /// <summary>
        /// The values mirror the dialog's return variable, so they must not be renumbered. Home is
        /// negative to keep it distinct from Cancel (0) and Ok (1).
        /// </summary>
        Cancel = 0,	// ESC, Abort
        Ok = 1,		// ok, return, continue
        Home = -1	// home
    }
}
