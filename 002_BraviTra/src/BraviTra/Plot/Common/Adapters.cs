namespace BraviTra.Plot.Common
{
    /// <summary>
    /// adapter to access file system
    /// </summary>
    public interface IFileSystemAdapter
    {
		bool DeleteFile(string filePath);
		bool Exists(string filePath);

		/// <summary>
		/// Exists the read only attribute dependend.
		/// </summary>
		/// <param name="filePath">The file path.</param>
		/// <param name="considerReadOnlyFilesAsExisting">If set to <c>true</c> read only files are considered as existing files, otherwise not.</param>
		/// <returns>
		///   <c>true</c> if the file exists, otherwise <c>false</c>.
		/// </returns>
		bool ExistsAttributeDependent(string filePath, bool considerReadOnlyFilesAsExisting = false);

        string[] ReadAllLines(string filename);
        string ReadAllText(string fileName);
        /// <summary>
        /// This follows the Try pattern: the bool reports whether the write succeeded, so callers
        /// must check it.
        /// </summary>
        bool TryWriteAllText(string fileName, string fileContent);
        bool IsValidPath(string path);
    }

	/// <summary>
	/// This datastructure is used when converting a layout world coordinate into a plot output
	/// coordinate. Due to the concept of rendering raster images using GeoMedia's render to
	/// raster image service, we need such a transformation.
	/// </summary>
	/// <remarks>
	/// The transformation is sort of an affine transformation, but it doesn't map parallel lines
	/// to parallel lines, due to non-raster batch output mode. Instead one direction stays
	/// scaling-and-translating while the other direction into non-uniform direction with
	/// non-constant scaling factor is converted.
	/// The transformation is done as follows:
	///
	/// x_output = TranslationX + CoefficientA * x_layout
	/// y_output = TranslationY + CoefficientB * y_layout
	/// </remarks>
	internal struct LayoutToWorldCoordinateTransformation
	{
		/// <summary>
		/// The fields are declared Y before X, so initialise them by name, not by position. For
		/// example, TranslationX 100 and CoefficientA 0.5 map x_layout 40 to 100 + 0.5 * 40 = 120.
		/// </summary>
		public double TranslationY;
		public double TranslationX;
		public double CoefficientA;
		public double CoefficientB;
	}

	/// <summary>
	/// This datastructure is used when converting a layout world coordinate into a plot output
	/// coordinate. Due to the concept of rendering raster images using GeoMedia's render to
	/// raster image service, we need such a transformation.
	/// </summary>
	/// <remarks>
	/// The transformation is sort of an affine transformation, but it doesn't map parallel lines
	/// to parallel lines, due to non-raster batch output mode. Instead one direction stays
	/// scaling-and-translating while the other direction into non-uniform direction with
	/// non-constant scaling factor is converted.
	/// The transformation is done as follows:
	///
	/// x_output = TranslationX + CoefficientA * x_layout
	/// y_output = TranslationY + CoefficientB * y_layout
	/// </remarks>
	internal struct WorldToLayoutCoordinateTransformation
	{
		/// <summary>
		/// This has the same shape as LayoutToWorldCoordinateTransformation but is a separate type,
		/// so the two directions cannot be swapped unnoticed. A default instance has zero
		/// coefficients and maps every point onto the translation.
		/// </summary>
		public double TranslationY;
		public double TranslationX;
		public double CoefficientA;
		public double CoefficientB;
	}
}
