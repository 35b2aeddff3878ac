namespace BraviTra.Plot.Common.Enums
{
    /// <summary>
    /// supported image format
    /// </summary>
    public enum ImageFormat
    {
        /// <summary>
        /// PDF is listed alongside the raster formats. IPdfAdaptor builds a one-page PDF from a
        /// single image.
        /// </summary>
        BMP,
        JPG,
        TIF,
        FAX,
        PDF
    }
}
