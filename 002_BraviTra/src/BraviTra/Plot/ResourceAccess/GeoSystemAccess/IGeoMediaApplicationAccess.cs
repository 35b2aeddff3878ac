using System.Collections.Generic;

using BraviTra.Plot.BusinessLogic;
using BraviTra.Plot.BusinessLogic.LdfObjectDefinition;

namespace BraviTra.Plot.ResourceAccess.GeoSystemAccess
{
	/// <summary>
	/// provides access to the geosystem
	/// </summary>
	internal interface IGeoMediaApplicationAccess
	{
		/// <summary>
		/// The window handle is exposed as a 32-bit int.
		/// </summary>
		int MainApplicationWindowHandle { get; }
		bool IsInitialized();
		bool TestConfiguration(IApplicationConfiguration applicationConfiguration);
		bool DoQuery(QueryItem queryItem);

		bool LocatePlotWindow(IPlotWindow plotWindow, int mapIndex);

		/// <summary>
		/// The layout size is given in millimetres. SaveState lists the same drawing steps in this
		/// order: prepare, plot window, user symbol, north symbol, text, line, arc, centre
		/// coordinates.
		/// </summary>
		bool Prepare(string layoutName, double layoutWidthInMm, double layoutHeightInMm);
		bool DrawPlotWindow(Layout importedLayoutObject, IPlotWindow plotWindow, int mapIndex);
		bool DrawUserSymbol(UserSymbol userSymbol);
		/// <summary>
		/// The window angle and integer scale of the plot window are passed in together with the
		/// north symbol.
		/// </summary>
		bool DrawNorthSymbolAndScaleBar(NorthSymbol northSymbol, double windowAngle, int windowScale);
		bool DrawTitleText(TitleText titleText);
		bool DrawCenterCoords(CenterCoords centerCoords);
		bool DrawLine(Line line);
		bool DrawArc(Arc arc);
		void Complete();
		int GetScale();

		/// <summary>
		/// elementText is passed by ref and receives the text of the queried column.
		/// </summary>
		int ExecuteDirectQuery(string query, string columnName, ref List<string> elementText);
		bool OperationSuspended { get; }
		bool DoRestart { get; set; }

		IApplicationConfiguration CurrentConfiguration { get; }

		bool NextQueryResult(QueryItem queryItem);

		int GetMapWindowIndex(PlotWindow plotWindow);

		/// <summary>
		/// Like the transformation structs, this puts Y before X; note the out parameter order.
		/// </summary>
		void GetWorldPositionOfMapMiddlePoint(out double coordinateY, out double coordinateX);

		/// <summary>
		/// angle is passed by ref, so the caller supplies the variable that receives the angle.
		/// </summary>
		void GetAngle(ref double angle);

		/// <summary>
		/// Resets the actual multi view query back to its original (configured) mode.
		/// </summary>
		void ClearDisplayQuery();

		/// <summary>
		/// Returns query features of all queried mapwindows.
		/// </summary>
		/// <returns>List of features.</returns>
		List<string> GetQueryList();
	}
}
