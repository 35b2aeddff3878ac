using BraviTra.Plot.Common.Attributes;

namespace BraviTra.Plot.BusinessLogic.Parsing.Enums
{
	/// <summary>
	/// defines the type of a variable in LDF files
	/// </summary>
	internal enum VariableType
	{
		/// <summary>
		/// NumberType is value 0 and is therefore the default variable type.
		/// </summary>
		[Vb6Reference("NumberVT")]
		NumberType,

		[Vb6Reference("StringVT")]
		String
	}
}
