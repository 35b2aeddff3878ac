/*
 * Parser token kinds, each tagged with a Vb6Reference name. The members carry no explicit values,
 * so their numbers follow declaration order, from No = 0 to CloseBracket = 14.
 */
using BraviTra.Plot.Common.Attributes;

namespace BraviTra.Plot.BusinessLogic.Parsing.Enums
{
	/// <summary>
	/// parser symbol types
	/// </summary>
	internal enum SymbolType
	{
		/// <summary>
		/// Inserting or reordering members shifts the numbers of every later member, which matters
		/// wherever these values are stored or compared numerically.
		/// </summary>
		[Vb6Reference("noSym")]
		No,

		[Vb6Reference("eofSym")]
		EndOfFile,

		[Vb6Reference("eolSym")]
		EndOfLine,

		/// <summary>
		/// The reference name is eqSym, so an equals sign in the source maps to this member.
		/// </summary>
		[Vb6Reference("eqSym")]
		Assignment,

		[Vb6Reference("inputSym")]
		Input,

		[Vb6Reference("numberSym")]
		Number,

		[Vb6Reference("identifierSym")]
		Identifier,

		[Vb6Reference("stringSym")]
		String,

		[Vb6Reference("varnameSym")]
		VariableName,

		[Vb6Reference("plusSym")]
		Plus,

		[Vb6Reference("minusSym")]
		Minus,

		[Vb6Reference("multSym")]
		Multiply,

		[Vb6Reference("divSym")]
		Divide,

		[Vb6Reference("openbracketSym")]
		OpenBracket,

		[Vb6Reference("closebracketSym")]
		CloseBracket
	}
}
