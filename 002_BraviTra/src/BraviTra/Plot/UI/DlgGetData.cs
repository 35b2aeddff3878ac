/*
 * Lets IDlgGetData callers close the dialog through the form's Close.
 */
namespace BraviTra.Plot.UI
{
    partial class DlgGetData
    {
        void IDlgGetData.Close()
        {
            // Resolves to Form.Close, not this explicit member, so no recursion.
            Close();
        }
    }
}
