/*
 * Attribute type codes passed to AttributeSet.Add. Most values match COM VARTYPE codes, for
 * example 8 for a BSTR string, and 8192 is the array flag.
 */
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Intergraph.GeoMedia.GMLayout
{
    
    public enum AttributeTypeConstants
    {
        igAttrTypeInteger = 2,
        igAttrTypeLong = 3,
        igAttrTypeSingle = 4,
        igAttrTypeDouble = 5,
        igAttrTypeCurrency = 6,
        igAttrTypeDate = 7,
        igAttrTypeString = 8,
        igAttrTypeBoolean = 11, // 0x0000000B
        igAttrTypeByte = 17, // 0x00000011
        igAttrTypeUnicode = 18, // 0x00000012
        igAttrTypeArray = 8192, // 0x00002000
        /// <summary>
        /// The igAttr members repeat igAttrType values, so each pair is one value under two names.
        /// </summary>
        igAttrCurrency = 6,
        igAttrDate = 7,
        igAttrString = 8,
        igAttrBoolean = 11, // 0x0000000B
        igAttrUniChar = 18, // 0x00000012
    }
}
