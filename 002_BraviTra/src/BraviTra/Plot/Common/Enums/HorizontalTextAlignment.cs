using BraviTra.Plot.Common.Attributes;

namespace BraviTra.Plot.Common.Enums
{
	/// <summary>
	/// defines the horizontal alignment of title text
	/// </summary>
	public enum HorizontalTextAlignment
	{
		/// <summary>
		/// Left is 0 and is the default. The order follows the legacy LeftP, MidP and RightP
		/// constants.
		/// </summary>
		[Vb6Reference("TitleText.LeftP")]
		Left,

		[Vb6Reference("TitleText.MidP")]
		Middle,

		[Vb6Reference("TitleText.RightP")]
		Right
	}
}
