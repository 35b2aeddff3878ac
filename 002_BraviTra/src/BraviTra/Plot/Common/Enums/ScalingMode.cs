namespace BraviTra.Plot.Common.Enums
{
	/// <summary>
	/// MapSheet symbol, geotext and TemplateDefinition scaling mode
	/// </summary>
	internal enum ScalingMode
	{
		/// <summary>
		/// GM5 is 0, so an unset mode selects the oldest scaling variant.
		/// </summary>
		GM5, // geomedia version 5.1 SP4
		GM6, // geomedia version 6.0
		GM61 // geomedia version 6.1
	}
}
