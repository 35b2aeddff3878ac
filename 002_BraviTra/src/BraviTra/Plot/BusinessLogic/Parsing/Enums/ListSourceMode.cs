using BraviTra.Plot.Common.Attributes;

namespace BraviTra.Plot.BusinessLogic.Parsing.Enums
{
	/// <summary>
	/// source mode of input lists
	/// </summary>
	internal enum ListSourceMode
	{
		/// <summary>
		/// Each Vb6Reference gives the legacy constant name for the member; keep these in step when
		/// renaming.
		/// </summary>
		[Vb6Reference("StaticLS")]
		Static,

		[Vb6Reference("QueryLS")]
		Query,
	}
}
