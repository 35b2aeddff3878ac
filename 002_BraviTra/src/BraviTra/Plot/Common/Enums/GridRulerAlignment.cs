namespace BraviTra.Plot.Common.Enums
{
    /// <summary>
    /// the alignment between grid and ruler 
    /// e.g. grid lines start outside the ruler axes or at the center of the ruler
    /// or within (inside) the ruler 
    /// </summary>
    internal enum GridRulerAlignment
    {
        /// <summary>
        /// Outside is 0 and is therefore the default alignment.
        /// </summary>
        Outside,

        Centered,

        Inside
    }
}
