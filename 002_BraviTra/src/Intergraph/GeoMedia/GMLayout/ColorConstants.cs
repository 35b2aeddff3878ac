/*
 * Color values in a 24-bit integer, with red in the low byte and blue in the third byte:
 * igRedColor is 0x0000FF and igBlueColor is 0xFF0000.
 */
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Intergraph.GeoMedia.GMLayout
{
    
    public enum ColorConstants
    {
        igDkMagentaColor = 8388736, // 0x00800080
        igDkRedColor = 128, // 0x00000080
        igDkYellowColor = 32896, // 0x00008080
        igDkGrayColor = 8421504, // 0x00808080
        igLtGrayColor = 12632256, // 0x00C0C0C0
        /// <summary>
        /// The only value with the high bit set, so it lies outside the 24-bit color range used by
        /// all other members.
        /// </summary>
        igBackgroundColor = -2147483648, // 0x80000000
        igBlackColor = 0,
        igBlueColor = 16711680, // 0x00FF0000
        igCyanColor = 16776960, // 0x00FFFF00
        igGreenColor = 65280, // 0x0000FF00
        igMagentaColor = 16711935, // 0x00FF00FF
        igRedColor = 255, // 0x000000FF
        igYellowColor = 65535, // 0x0000FFFF
        igWhiteColor = 16777215, // 0x00FFFFFF
        igDkBlueColor = 8388608, // 0x00800000
        igDkCyanColor = 8421376, // 0x00808000
        igDkGreenColor = 32768, // 0x00008000
    }
}
