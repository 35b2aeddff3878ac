/*
 * Declares the parser contract: checking dialog input fields for an edit result, resuming a load
 * with a restart flag, and reporting when loading is done.
 */
using BraviTra.Plot.Common.Enums;
using BraviTra.Plot.Common.Extensions;
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.UI;
using BraviTra.Plot.BusinessLogic.Parsing.Enums;
using System.Windows.Forms;

namespace BraviTra.Plot.BusinessLogic
{
    interface IParser
    {
        int ValidateInputFields(IDlgGetData getDataDialog, DialogEditResult result);
        bool ResumeLoadOperation(bool restart);
        bool IsLoadingDone();
    }
}
