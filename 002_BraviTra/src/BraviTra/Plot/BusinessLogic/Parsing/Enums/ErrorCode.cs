namespace BraviTra.Plot.BusinessLogic.Parsing.Enums
{
    /// <summary>
    /// All Error codes used in the <c>Parser</c> class
    /// </summary>
    enum ErrorCode
    {
        /// <summary>
        /// No error.
        /// </summary>
        Ok,

        /// <summary>
        /// File buffer full.
        /// </summary>
        Full,

        /// <summary>
        /// File open error.
        /// </summary>
        Open,

        /// <summary>
        /// File read error.
        /// </summary>
        Read,

        /// <summary>
        /// Invalid or missing number detected.
        /// </summary>
        Number,

        /// <summary>
        /// Invalid or missing identifier detected.
        /// </summary>
        UnknownIdentifier,

        /// <summary>
        /// Invalid or missing identifier detected.
        /// </summary>
        WrongIdentifier,

        /// <summary>
        /// Invalid or missing identifier detected.
        /// </summary>
        NoIdentifier,

        /// <summary>
        /// Invalid or missing '=' symbol detected.
        /// </summary>
        NoEqual,

        /// <summary>
        /// A terminating ';' symbol or a ')' symbol is expected.
        /// </summary>
        NoTerm,

        /// <summary>
        /// An unknown symbol was found.
        /// </summary>
        WrongSymbol,

        /// <summary>
        /// An unknown object-type was found.
        /// </summary>
        UnknownObject,

        /// <summary>
        /// Pattern matching error.
        /// </summary>
        NoMatch,

        /// <summary>
        /// Input value outside valid domain. 
        /// </summary>
        Domain,

        /// <summary>
        /// Numeric constant expected.
        /// </summary>
        NoNumber,

        /// <summary>
        /// String constant expected.
        /// </summary>
        NoString,

        /// <summary>
        /// Invalid conversion detected.
        /// </summary>
        Conversion,

        /// <summary>
        /// An unknown 'type' is used in a function/procedure call.
        /// </summary>
        UnknownType,

        /// <summary>
        /// A wrong 'type' is used in a function/procedure call.
        /// </summary>
        WrongType,

        /// <summary>
        /// Operator missing.
        /// </summary>
        NoOperator,

        /// <summary>
        /// Undefined variable.
        /// </summary>
        UnknownVariable,

        /// <summary>
        /// Too many variables.
        /// </summary>
        VariableLimitExceeded,

        /// <summary>
        /// Constant is reassigned.
        /// </summary>
        Constant,

        /// <summary>
        /// Input variable not assigned at it's process.
        /// </summary>
        InputVariableUndefined,

        /// <summary>
        /// Map/Set is full.
        /// </summary>
        ListLimitExceeded,

        /// <summary>
        /// Key or item exists already in Map/Set. This is an internal error.
        /// </summary>
        ListItemExists,

        /// <summary>
        /// Map/Set not available.
        /// </summary>
        NoListAvailable,

        /// <summary>
        /// Final check
        /// </summary>
        FinalCheck
    }
}
