/*
 * Key names used in the bravitra.cfg file. Normal, Bold, Italic and Underline match the style
 * words named for the FontStyle section and the FontType members.
 */
namespace BraviTra.Plot.Common.Enums
{
    /// <summary>
    /// keys of bravitra.cfg file
    /// </summary>
    internal enum ConfigurationFileKey
    {
        LDFPath,
        SymPath,
        AutoMapSelect,
        AutoPrint,
        ImagePath,
        NamePrefix,
        NamingMode,
        Format,
        Resolution,
        Compression,
        QueryName,
        QueryFilter,
        QuerySort,
        UseSpatialFilter,
        AutoDisplayOn,
        QuerySingleStep,
        SkipDefinedVars,
        Normal,
        Bold,
        Italic,
        Underline,
    }
}
