using BraviTra.Plot.Common.Attributes;

namespace BraviTra.Plot.BusinessLogic.Parsing.Enums
{
    /// <summary>
    /// The state in which the parser is currently running.
    /// </summary>
    enum InterpreterState
    {
        /// <summary>
        /// The parser is in idle state at the moment.
        /// </summary>
        [Vb6Reference("idleState")]
        Idle,

        /// <summary>
        /// The parser in currently defining any of the object types.
        /// </summary>
        [Vb6Reference("objdefState")]
        ObjectDefinition,
    }
}
