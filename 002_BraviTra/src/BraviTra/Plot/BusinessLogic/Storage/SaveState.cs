using BraviTra.Plot.Common.Attributes;

namespace BraviTra.Plot.BusinessLogic.Storage
{
	/// <summary>
	/// save object operation is a step by step riper process. save state indicates the current step
	/// this enum is ordered by each section creating the order of storing ldf native objects
	/// </summary>
	internal enum SaveState
	{
		/// <summary>
		/// Idle is -1, so it sorts before every save step. The steps that follow rise one by one in
		/// storing order; insert new steps in sequence and keep the values consecutive.
		/// </summary>
		[Vb6Reference("IdleS")]
		Idle = -1,

		Initialized = 0,
		PrepareLayoutSetup = 1,
		DrawPlotWindow = 2,
		DrawUserSymbol = 3,
		DrawNorthSymbol = 4,
		DrawText = 5,
		DrawLine = 6,
		DrawArc = 7,
		DrawCenterCoords = 8
	}
}
