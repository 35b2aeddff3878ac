using BraviTra.Plot.Common.Attributes;

namespace BraviTra.Plot.BusinessLogic.Parsing.Enums
{
	/// <summary>
	/// defines the state of a variable in LDF files
	/// </summary>
	internal enum VariableState
	{
		/// <summary>
		/// Undefined is value 0, so a newly created VariableState starts undefined.
		/// </summary>
		[Vb6Reference("UndefS")]
		Undefined,

		[Vb6Reference("ConstS")]
		ReadOnly,

		[Vb6Reference("VarS")]
		Modify,

		[Vb6Reference("InputS")]
		Input
	}
}
