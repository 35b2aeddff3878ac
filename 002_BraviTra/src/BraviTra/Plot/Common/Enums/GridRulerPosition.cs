namespace BraviTra.Plot.Common.Enums
{
    /// <summary>
	/// GridAndRuler position representation
	/// Note: Please do not change the values
	/// </summary>
	internal enum GridRulerPosition
    {
        /// <summary>
        /// Each value is a single bit, so positions can be combined; for example, Left | Right = 5.
        /// The summary forbids changing these values.
        /// </summary>
        Left = 1,

        Bottom = 2,

        Right = 4,

        Top = 8
    }
}
