namespace BraviTra.Plot.BusinessLogic.Parsing
{
	/// <summary>
	/// attribute slots of a line, as the parser numbers them
	/// </summary>
	internal enum LdfLineIndices
	{
		LineWeight,
		Color,
		LineType,
		StartPointCoordinateY,
		StartPointCoordinateX,
		EndPointCoordinateY,
		EndPointCoordinateX
	}

	/// <summary>
	/// attribute slots of an arc, as the parser numbers them
	/// </summary>
	internal enum LdfArcIndices
	{
		LineWeight,
		Color,
		LineType,
		StartPointCoordinateY,
		StartPointCoordinateX,
		EndPointCoordinateY,
		EndPointCoordinateX,
		Radius
	}

	/// <summary>
	/// attribute slots of a header, as the parser numbers them
	/// </summary>
	internal enum LdfHeaderIndices
	{
		LdfFormat,
		TransformationType
	}
}
