using BraviTra.Plot.Common.Attributes;

namespace BraviTra.Plot.BusinessLogic.Parsing.Enums
{
    /// <summary>
    /// The input mode in which the parser is currently switched on.
    /// </summary>
    enum InputMode
    {
        /// <summary>
        /// The parser is not(!) in input mode.
        /// </summary>
        [Vb6Reference("NoI")]
        None,

        /// <summary>
        /// The parser is in the "fixed" input section.
        /// </summary>
        [Vb6Reference("FixedI")]
        Fixed,

        /// <summary>
        /// The parser is in the "user-defined" input section.
        /// </summary>
        [Vb6Reference("UserI")]
        User
    }
}
