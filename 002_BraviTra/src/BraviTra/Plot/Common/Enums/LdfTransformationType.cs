namespace BraviTra.Plot.Common.Enums
{
    /// <summary>
    /// coordinate transformation type for ldf-files
    /// </summary>
    public enum LdfTransformationType
    {
        /// <summary>
        /// OemConform is 0, so an unset value selects OemConform, not None.
        /// </summary>
        OemConform,
        None,
        AzeriConform
    }
}
