/*
 * Sections of the bravitra.cfg file. Each member carries a Comment attribute that describes the
 * entry format of that section, usually written as a key = value pattern.
 */
using BraviTra.Plot.Common.Attributes;

namespace BraviTra.Plot.Common.Enums
{
	/// <summary>
	/// sections of bravitra.cfg file
	/// </summary>
	internal enum ConfigurationFileSection
	{
		[Comment("common configuration items like file paths, etc.")]
		Common,

		[Comment("parameters for rendering plot output to image files")]
		RenderPrm,

		/// <summary>
		/// Each entry maps a plot window id to the name of a map view.
		/// </summary>
		[Comment("plotwindow assignment: <window id> = <mapview name>")]
		PlotWin,

		/// <summary>
		/// Widths are given in millimetres, keyed by pen index.
		/// </summary>
		[Comment("penwidth: <index number> = <width in [mm]>")]
		PenWidth,

		[Comment("symbolname: <symbol number> = <name of symbolfile>")]
		SymbolName,

		[Comment("symbolsize: <symbol number> = <size in [mm]>")]
		SymbolSize,

		[Comment("fontname: <font number> = <name of font>")]
		FontName,

		[Comment("fontstyle: <font number> = <normal, bold, italic or underline>")]
		FontStyle,

		[Comment("linetype: <index number> = <number of linetype>")]
		LineType,

		/// <summary>
		/// Each entry holds three components, red, green and blue, each in the range 0..255.
		/// </summary>
		[Comment("color lookup-table: <index number> = <r, g, b color values (0..255)>")]
		ColorLut
	}
}
