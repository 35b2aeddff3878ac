namespace BraviTra.Plot.Common.Enums
{
    /// <summary>
    /// naming mode for image files
    /// </summary>
    public enum NameMode
    {
        /// <summary>
        /// Enumerate is 0 and is the default naming mode.
        /// </summary>
        Enumerate,
        FromLayoutName
    }
}
