/*
 * Gives the two page orientations for the Pdf code; Portrait is zero, so it is the default.
 */
namespace BraviTra.Plot.Common.IO.Pdf
{
    internal enum PdfPageOrientation
    {
        Portrait,
        Landscape
    }
}
