/*
 * Vertical anchor of title text, each member tagged with its Vb6Reference name. Values run 0..4 in
 * declaration order, Base through Bottom.
 */
using BraviTra.Plot.Common.Attributes;

namespace BraviTra.Plot.Common.Enums
{
    /// <summary>
    /// defines the vertical alignment of title text
    /// </summary>
    internal enum VerticalTextAlignment
    {
        [Vb6Reference("TitleText.BaseP")]
        Base,

        [Vb6Reference("TitleText.HalfP")]
        Half,

        [Vb6Reference("TitleText.CapP")]
        Cap,

        [Vb6Reference("TitleText.TopP")]
        Top,

        [Vb6Reference("TitleText.BottomP")]
        Bottom
    }
}
