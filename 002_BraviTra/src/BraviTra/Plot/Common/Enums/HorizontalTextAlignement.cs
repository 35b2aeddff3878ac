/*
 * Lists the horizontal text alignments, tagging each one with a Vb6Reference name.
 */
using BraviTra.Plot.Common.Attributes;

namespace BraviTra.Plot.Common.Enums
{
    public enum HorizontalTextAlignement
    {
        /// <summary>
        /// Left is zero, so it is the enum's default value.
        /// </summary>
        [Vb6Reference("TitleText.LeftP")]
        Left = 0,
        [Vb6Reference("TitleText.MidP")]
        Middle = 1,
        [Vb6Reference("TitleText.RightP")]
        Right = 2
    }
}
