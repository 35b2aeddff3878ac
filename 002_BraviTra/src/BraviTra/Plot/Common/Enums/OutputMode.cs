namespace BraviTra.Plot.Common.Enums
{
    /// <summary>
    /// available output modes
    /// </summary>
    public enum OutputMode
    {
        /// <summary>
        /// LayoutSheet is 0 and is the default output mode.
        /// </summary>
        LayoutSheet,
        Printer,
        ImageFile
    }
}
