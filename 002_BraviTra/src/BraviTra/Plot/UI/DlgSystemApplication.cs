/*
 * Lets the user place and turn a plot window's frame on a GeoMedia map, either by typing centre
 * coordinates and an angle in gon or by dragging on the map. InitializeWindowLocate takes the
 * application, map window and plot window, copies the plot window's centre and angle into a
 * working WindowPosition, and draws three geometries through a geometry edit service: the centre
 * point, a base line and the rest of the rectangle. EditDialog and ResumeEdit show the form
 * modally. Locate hides the form so that left-button drags move the frame and right-button drags
 * rotate it, and an Escape key-up from the map view events object brings it back through
 * ResumeEdit. Only OK and Home write the working values back to the plot window, and a run that
 * ends without being suspended tears the session down through ExitWindowLocate.
 */
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BraviTra.Plot.Common;
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.Common.Enums;
using BraviTra.Plot.Common.Extensions;
using BraviTra.Plot.Common.Geometry;
using BraviTra.Plot.Common.Math;
using BraviTra.Plot.ResourceAccess;
using BraviTra.Plot.BusinessLogic;
using BraviTra.Plot.BusinessLogic.LdfObjectDefinition;
using GeoSystemAccess = BraviTra.Plot.ResourceAccess.GeoSystemAccess;
using Intergraph.GeoMedia.GeoMedia;
using Intergraph.GeoMedia.GMControls;
using Intergraph.GeoMedia.MapviewLib;
using Intergraph.GeoMedia.PBasic;
using Intergraph.GeoMedia.PClient;
using Intergraph.GeoMedia.PView;
using log4net;

namespace BraviTra.Plot.UI
{
    internal class DlgSystemApplication : Form
    {
		private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// String ids for this dialog's texts count from this base: the title is at the base
		/// itself, and the labels and the Locate, Reset and Zoom buttons are at base + 1 to base +
		/// 6.
		/// </summary>
		private const int SystemApplicationDialogBaseIndex = 20400;
		/// <summary>
		/// Help topic index passed to mTranslator.ShowHelp by the Help button.
		/// </summary>
		private const int SystemApplicationDialogHelpIndex = 328;

        /// <summary>
        /// Result reported by EditDialog. Each run starts at Cancel; only Locate and OK set Ok, and
        /// Home sets Home, so any other end of a run reports Cancel.
        /// </summary>
        private DialogEditResult mDialogResult;
        /// <summary>
        /// True while Locate has hidden the dialog so the user can drag on the map. EditDialog and
        /// ResumeEdit then return without tearing down the session.
        /// </summary>
        private bool mSuspendEdit;
		/// <summary>
		/// True only while ResumeEdit's ShowDialog runs. FormClosed uses it to deactivate the
		/// import command when the user closes a resumed dialog.
		/// </summary>
		private bool mDoResume;
		/// <summary>
		/// Set by InternalClose before OK, Cancel and Home close the form. FormClosing then skips
		/// the abort question, and FormClosed leaves the teardown to the code after ShowDialog.
		/// </summary>
		private bool mIsInternalClose;

        /// <summary>
        /// Idle, Moving or Rotating, changed only through SetStatus. StartLocate acts only from
        /// Idle, while UpdateLocate, StopLocate and AbortLocate act only outside it.
        /// </summary>
        private WindowEditState mWindowEditState;
        /// <summary>
        /// Working centre and angle that the dialog fields and map drags edit. They reach the plot
        /// window only through RetrieveDataFromDialog, on OK or Home.
        /// </summary>
        private WindowPosition mWindowPosition;

        /// <summary>
        /// Edit service, scratch points and styles for the drawn frame. It is created for each
        /// session in InitializeWindowLocate and disposed by ExitWindowLocate and Dispose.
        /// </summary>
        private PositionControlData mPositionControl;
        private ITranslator mTranslator;
        private IApplicationConfiguration mApplicationConfiguration;

        private IPlotWindow mPlotWindow;
        private Intergraph.GeoMedia.GeoMedia.Application mGeoMediaApplication;
        private MapWindow mMapWindow;
        
        private GMMapView mMapView;

		public DlgSystemApplication(ITranslator translator)
		{
            // Every text below comes from the translator, so a null one is refused at once.
            mTranslator = translator ?? throw new ArgumentNullException();

            // The events object lives as long as the form and is handed out through EventControl.
            // Its handlers are attached here, before InitializeComponent, and detached only in
            // Dispose.
            mMapviewEvents = new MapviewEvents();
            mMapviewEvents.KeyUp += MapviewEvents_KeyUp;
			mMapviewEvents.MouseDown += MapviewEvents_MouseDown;
			mMapviewEvents.MouseMove += MapviewEvents_MouseMove;
			mMapviewEvents.MouseUp += MapviewEvents_MouseUp;

			InitializeComponent();

			// Replaces the placeholder texts set in InitializeComponent. Ids 2030 to 2033 serve
			// the OK, Cancel, Help and Home buttons; the rest count from
			// SystemApplicationDialogBaseIndex.
			Text = mTranslator.LoadString(SystemApplicationDialogBaseIndex);
			OkayButton.Text = mTranslator.LoadString(2030);
			CancelSystemApplicationButton.Text = mTranslator.LoadString(2031);
			CommandHelp.Text = mTranslator.LoadString(2032);
			CommandHome.Text = mTranslator.LoadString(2033);
			LabelWindow.Text = mTranslator.LoadString(SystemApplicationDialogBaseIndex + 1);
			LabelCoordinates.Text = mTranslator.LoadString(SystemApplicationDialogBaseIndex + 2);
			LabelAngle.Text = mTranslator.LoadString(SystemApplicationDialogBaseIndex + 3);
			CommandLocate.Text = mTranslator.LoadString(SystemApplicationDialogBaseIndex + 4);
			CommandReset.Text = mTranslator.LoadString(SystemApplicationDialogBaseIndex + 5);
			CommandMapZoom.Text = mTranslator.LoadString(SystemApplicationDialogBaseIndex + 6);
		}

        /// <summary>
        /// Runs the dialog modally for a session set up by InitializeWindowLocate. ShowDialog
        /// returns either when the form closes or when Locate hides it. If Locate hid it, suspended
        /// is set true, the session stays alive for the map mouse handlers and Ok is returned.
        /// Otherwise the session is torn down and the result of OK, Home or Cancel is returned.
        /// </summary>
        [Vb6Reference("Edit")]
		public DialogEditResult EditDialog(ref bool suspended)
        {
            Log.Info($"Start editing with setting mSuspendEdit ({mSuspendEdit}) to false.");

			// The flags are reset on every run so nothing from an earlier run leaks in.
			// mDialogResult starts at Cancel for closes that set no result.
			mDialogResult = DialogEditResult.Cancel;
            mSuspendEdit = false;
            mDoResume = false;
            mIsInternalClose = false;

			CommandLocate.Focus();

			ShowDialog();
			mDoResume = false;
            suspended = mSuspendEdit;

            if (mSuspendEdit)
            {
                Log.Debug($"mSuspendEdit ({mSuspendEdit}) ==> return dialogResult ({mDialogResult}).");
                return mDialogResult;
            }

		    // Only a real close ends the session here. ExitWindowLocate saves the dialog position
		    // and releases the map, the plot window and the geometry objects.
		    ExitWindowLocate();
			return mDialogResult;
        }

        /// <summary>
        /// Shows the dialog again after Locate hid it; MapviewEvents_KeyUp calls this on Escape. A
        /// drag still in progress is cancelled first, and the fields are refreshed with the values
        /// the drags produced. After a real close the import command is restarted with Deactivate
        /// then Activate for OK, or resumed with ResumeCommand(true) for Home and
        /// ResumeCommand(false) for any other result. If Locate hides the form again, the method
        /// returns at once and waits for the next Escape.
        /// </summary>
        [Vb6Reference("ResumeEdit")]
        public void ResumeEdit()
        {
            Log.Info("Start resuming editing.");

            // Undoes an unfinished move or rotation so the geometries match mWindowPosition before
            // the fields are filled from it.
            if (mWindowEditState != WindowEditState.Idle)
            {
                AbortLocate();
            }

            // Rewrites the title, the size label and the three fields from mWindowPosition, which
            // StopLocate updates after each drag.
            InitializeDialog();

            mDialogResult = DialogEditResult.Cancel;

            Log.Debug($"mSuspendEdit ({mSuspendEdit}) set false");
            mSuspendEdit = false;
            mIsInternalClose = false;
            // Tells FormClosed that a user close in this run must also deactivate the import
            // command.
            mDoResume = true;
            // A dialog run starts without a result, as on Windows; Mono keeps the last run's, and
            // would then close the dialog when Locate hides it.
            DialogResult = DialogResult.None;

            ShowDialog();
            mDoResume = false;

            if (mSuspendEdit)
            {
                Log.Debug($"mSuspendEdit ({mSuspendEdit}) return without exit window locate.");
                return;
            }

            ExitWindowLocate();

            Log.Debug($"mDialogResult ({mDialogResult}).");

            if (mDialogResult == DialogEditResult.Ok)
            {
                GeoSystemAccess.LdfImportCommand.LdfImportCommandInstance.Deactivate();
                GeoSystemAccess.LdfImportCommand.LdfImportCommandInstance.Activate();
            }
            else if (mDialogResult == DialogEditResult.Home)
            {
                GeoSystemAccess.LdfImportCommand.LdfImportCommandInstance.ResumeCommand(true);
            }
            else
            {
                GeoSystemAccess.LdfImportCommand.LdfImportCommandInstance.ResumeCommand(false);
            }
        }

        /// <summary>
        /// Ends the session only when the given map view is the one this dialog works on, compared
        /// by window handle through IsWrongMapView. Other views are ignored.
        /// </summary>
        public void Disconnect(GMMapView mapView)
        {
            Log.Info("Disconnecting mapView.");
            if (IsWrongMapView(mapView.Dispatch))
            {			    
                return;
            }
            ExitWindowLocate();
        }

        /// <summary>
        /// Sets the given map window's pointer to 458, the number SetStatus uses for Idle.
        /// SetStatus then re-applies the status text of the current state and, on the dialog's own
        /// map window, its pointer.
        /// </summary>
        [Vb6Reference("UpdateStatus")]
        public void UpdateStatus(MapWindow mapWindow)
        {
            if (mapWindow != null)
            {
                mapWindow.SetMousePointer(458);
            }

            SetStatus(mWindowEditState);
        }

        /// <summary>
        /// Ratio between world coordinates and the values the map geometries use: the nominal map
        /// scale denominator times StorageToPaperScale. For example, a denominator of 1000 and a
        /// StorageToPaperScale of 0.001 give 1. With no map view or coordinate system, or a product
        /// of zero or less, the ratio is 1, so callers can always divide by it.
        /// </summary>
        [Vb6Reference("StorageToPaperUnits")]
        private double  WorldCoordinatesToPaperUnitsRatio()
        {
            double paperUnits = 1;

            if (mMapView != null)
            {
                var coordSystemCollection = mMapView.CoordSystemsMgr.CoordSystem;

                if (coordSystemCollection != null)
                {
                    paperUnits = coordSystemCollection.RefSpaceMgr.PaperSpace.NominalMapScaleDenominator;
                    paperUnits *= coordSystemCollection.StorageToPaperScale;

                    if (paperUnits <= 0)
                    {
                        paperUnits = 1;
                    }
                }
            }

            return paperUnits;
        }

        /// <summary>
        /// Fills mPositionControl for a new session with three scratch points at Z 0, the geometry
        /// edit service tied to mMapView, a handle style and two line styles. It returns false as
        /// soon as any object can't be obtained, and InitializeWindowLocate then draws nothing.
        /// </summary>
        [Vb6Reference("InitGeometry")]
        private bool InitializeGeometry()
        {
            // Three separate points are needed because rotation reads and writes all of them: the
            // centre of rotation, the press point and the last mouse point.
            GeoMediaServiceWrapper<point>.TryGetObject(mGeoMediaApplication, "GeoMedia.Point", out var centerCoordinates);
            GeoMediaServiceWrapper<point>.TryGetObject(mGeoMediaApplication, "GeoMedia.Point", out var startCoordinates);
			GeoMediaServiceWrapper<point>.TryGetObject(mGeoMediaApplication, "GeoMedia.Point", out var currentCoordinates);

			mPositionControl.CenterCoordinates = centerCoordinates;
            mPositionControl.StartCoordinates = startCoordinates;
            mPositionControl.CurrentCoordinates = currentCoordinates;

            if (mPositionControl.CenterCoordinates == null || 
                mPositionControl.StartCoordinates == null ||
                mPositionControl.CurrentCoordinates == null)
            {
                return false;
            }

            // All geometry here is planar, so Z is held at 0.
            mPositionControl.CenterCoordinates.Z = 0;
            mPositionControl.StartCoordinates.Z = 0;
            mPositionControl.CurrentCoordinates.Z = 0;

            if (!GeoMediaServiceWrapper<GeometryEditService>.TryGetObject(mGeoMediaApplication, "GeoMedia.GeometryEditService", out var geometryEditService))
            {
                return false;
            }

            mPositionControl.GeometryEditService = geometryEditService;
            // Binds the edit service to this dialog's map view, where AppendGeometry and the move
            // calls act.
            mPositionControl.GeometryEditService.MapView = mMapView;

            GeoMediaServiceWrapper<HandleStyle>.TryGetObject(mGeoMediaApplication, "GeoMedia.HandleStyle", out var handleStyle);

			mPositionControl.HandleStyle = handleStyle;

            if (mPositionControl.HandleStyle == null)
            {
                return false;
            }

            // Keypoint handles are drawn in the view's highlight colour; the other numeric
            // settings are passed through as they stand.
            mPositionControl.HandleStyle.Color = mMapView.HighlightColor;
            mPositionControl.HandleStyle.HandleMode = 0;
            mPositionControl.HandleStyle.HandleShape = 0;
            mPositionControl.HandleStyle.Size = 4;
            mPositionControl.HandleStyle.StyleUnits = 2;

            GeoMediaServiceWrapper<LinearStyle>.TryGetObject(mGeoMediaApplication, "GeoMedia.LinearStyle", out var geometryStyle);
            GeoMediaServiceWrapper<LinearStyle>.TryGetObject(mGeoMediaApplication, "GeoMedia.LinearStyle", out var baseStyle);

            mPositionControl.GeometryStyle = geometryStyle;
            mPositionControl.BaseStyle = baseStyle;

            if (mPositionControl.GeometryStyle == null || mPositionControl.BaseStyle == null)
            {
                return false;
            }

            mPositionControl.GeometryStyle.StyleUnits = 1;
            mPositionControl.GeometryStyle.LineStyle = 0;
            mPositionControl.GeometryStyle.Mode = 0;
            mPositionControl.GeometryStyle.ForeColor = mMapView.SelectColor;
            // Without a configuration, ForeWidth is left as the style object had it.
            if (mApplicationConfiguration != null)
            {
                // The width is the configured pen width for the plot window's line weight,
                // multiplied by 100000.0.
                mPositionControl.GeometryStyle.ForeWidth = mApplicationConfiguration.PenWidth(mPlotWindow.LineWeightIndex) * 100000.0;
            }

			mPositionControl.BaseStyle.StyleUnits = 1;
            mPositionControl.BaseStyle.LineStyle = 0;
            mPositionControl.BaseStyle.Mode = 0;
            mPositionControl.BaseStyle.ForeColor = mMapView.HighlightColor;
            // The base line gets the same width as the frame but the highlight colour instead of
            // the select colour, which sets it apart.
            mPositionControl.BaseStyle.ForeWidth = mPositionControl.GeometryStyle.ForeWidth;

            return true;
        }

        /// <summary>
        /// Draws the frame for mWindowPosition as three geometries appended in a fixed order: the
        /// centre point at index 1, then the base line, then the rest of the rectangle. RotateTo,
        /// StartLocate and StopLocate find them by these positions (1, GeometryCount - 1 and
        /// GeometryCount), so callers clear the service with RemoveAllGeometries before calling
        /// this again. Half sizes come from the plot window size in mm, where 0.0005 is 0.5 ×
        /// 0.001. For example, scale 500 and a side of 270 mm give 0.0005 × 500 × 270 = 67.5 world
        /// units.
        /// </summary>
        private void AddGeometry()
        {
			double paperUnits = WorldCoordinatesToPaperUnitsRatio();

			double scale = mPlotWindow.WindowScale;
			double centerYWorld = mWindowPosition.WorldCoordinatesY;
			double centerXWorld = mWindowPosition.WorldCoordinatesX;
			double rectHalfHeightWorld = 0.0005 * scale * System.Math.Abs(mPlotWindow.TopRightCornerPlanCoordinateYInMm - mPlotWindow.BottomLeftCornerPlanCoordinateYInMm);
			double rectHalfWidthWorld = 0.0005 * scale * System.Math.Abs(mPlotWindow.TopRightCornerPlanCoordinateXInMm - mPlotWindow.BottomLeftCornerPlanCoordinateXInMm);

            point point = null;
            PolylineGeometry polylineGeometry = null, rectangle = null;

            PointGeometry pointGeometry = null;

            // If any object is missing, nothing is drawn and the method returns without an error.
            if (!GeoMediaServiceWrapper<point>.TryGetObject(mGeoMediaApplication, "GeoMedia.Point", out point) ||
                !GeoMediaServiceWrapper<PolylineGeometry>.TryGetObject(mGeoMediaApplication, "GeoMedia.PolylineGeometry", out polylineGeometry) ||
                !GeoMediaServiceWrapper<PolylineGeometry>.TryGetObject(mGeoMediaApplication, "GeoMedia.PolylineGeometry", out rectangle) ||
                !GeoMediaServiceWrapper<PointGeometry>.TryGetObject(mGeoMediaApplication, "GeoMedia.PointGeometry", out pointGeometry))
            {
                return;
            }

            point.Z = 0;
            // Dialog Y goes into the map's X and dialog X into the map's Y. StopLocate and
            // CommandMapZoom use the same swap, so it must be kept in all three places.
            pointGeometry.Origin.X = centerYWorld / paperUnits;
            pointGeometry.Origin.Y = centerXWorld / paperUnits;
            pointGeometry.Origin.Z = 0;

            int geometryIndex = mPositionControl.GeometryEditService.AppendGeometry(pointGeometry, mPositionControl.GeometryStyle);
            mPositionControl.GeometryEditService.SelectAllKeypoints(geometryIndex, mPositionControl.HandleStyle);

            // The base line runs along one side of the frame, from (Y - half height, X - half
            // width) to (Y + half height, X - half width), given in the map's X, Y order.
            point.X = (centerYWorld - rectHalfHeightWorld) / paperUnits;
            point.Y = (centerXWorld - rectHalfWidthWorld) / paperUnits;
            polylineGeometry.Points.Add(point);

            point.X = (centerYWorld + rectHalfHeightWorld) / paperUnits;
            point.Y = (centerXWorld - rectHalfWidthWorld) / paperUnits;
            polylineGeometry.Points.Add(point);

            point.X = centerYWorld / paperUnits;
            point.Y = centerXWorld / paperUnits;
            // Converts gon to radians: 400 gon is a full turn, so 100 gon gives π × 100 / 200 =
            // π/2. The line is turned about the centre, as the rectangle is below.
            RotateGeometry(polylineGeometry, point, Vb6Math.PI * mWindowPosition.RotationAngleInGon / 200.0);

            geometryIndex = mPositionControl.GeometryEditService.AppendGeometry(polylineGeometry, mPositionControl.BaseStyle);
            mPositionControl.GeometryEditService.SelectAllKeypoints(geometryIndex, mPositionControl.HandleStyle);

            // These four corners continue from the base line's end around the frame to its start,
            // so the base line and rectangle together close the outline.
            point.X = (centerYWorld + rectHalfHeightWorld) / paperUnits;
            point.Y = (centerXWorld - rectHalfWidthWorld) / paperUnits;
            rectangle.Points.Add(point);

            point.X = (centerYWorld + rectHalfHeightWorld) / paperUnits;
            point.Y = (centerXWorld + rectHalfWidthWorld) / paperUnits;
            rectangle.Points.Add(point);

            point.X = (centerYWorld - rectHalfHeightWorld) / paperUnits;
            point.Y = (centerXWorld + rectHalfWidthWorld) / paperUnits;
            rectangle.Points.Add(point);

            point.X = (centerYWorld - rectHalfHeightWorld) / paperUnits;
            point.Y = (centerXWorld - rectHalfWidthWorld) / paperUnits;
            rectangle.Points.Add(point);

            point.X = centerYWorld / paperUnits;
            point.Y = centerXWorld / paperUnits;
            RotateGeometry(rectangle, point, Vb6Math.PI * mWindowPosition.RotationAngleInGon / 200.0);

            geometryIndex = mPositionControl.GeometryEditService.AppendGeometry(rectangle, mPositionControl.GeometryStyle);
            mPositionControl.GeometryEditService.SelectAllKeypoints(geometryIndex, mPositionControl.HandleStyle);

            point = null;
            polylineGeometry = null;
            rectangle = null;
            pointGeometry = null;
        }

		/// <summary>
		/// Passes 20000 and the given number to mTranslator.ShowErrorMessage. This dialog uses 11
		/// for a missing field, 12 for text that isn't a number and 13 for an angle out of range.
		/// </summary>
		private void ShowErrorMessage(int errorNumber)
        {
			mTranslator.ShowErrorMessage(20000, errorNumber);
		}

        /// <summary>
        /// Writes the value with the given number of decimals through FormatNumber and right-aligns
        /// it. A null text box only shows error 11.
        /// </summary>
        [Vb6Reference("SetFldDbl")]
        private void SetDoubleValueToInputField(TextBox textBox, double value, int precision)
        {
            if (textBox == null)
            {
                ShowErrorMessage(11);
                return;
            }

            textBox.Text = value.FormatNumber(precision);
            textBox.TextAlign = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Parses the text with double.TryParse under the current culture. The value is assigned
        /// only on success, so callers can pre-load it with a fallback, as RetrieveDataFromDialog
        /// does. A showError of false suppresses the message for unparsable text, but not for a
        /// null box.
        /// </summary>
        [Vb6Reference("GetFldDbl")]
        private bool TryGetDoubleValueFromInputField(TextBox textBox, ref double value, bool showError = true)
        {
            if (textBox == null)
            {
                ShowErrorMessage(11);
                return false;
            }

            if (!double.TryParse(textBox.Text, out double parsedValue))
            {
                if (showError)
                {
                    ShowErrorMessage(12);
                }

                return false;
            }

            value = parsedValue;
            return true;
        }

        /// <summary>
        /// Stores the state before anything else, so mWindowEditState is updated even when no
        /// application or translator is set. The status bar text id is 20500 plus the state's enum
        /// value. The pointer numbers are passed to SetMousePointer as they stand, with 458 for
        /// every state other than Moving and Rotating.
        /// </summary>
        [Vb6Reference("SetStatus")]
        private void SetStatus(WindowEditState state)
        {
            mWindowEditState = state;

            if (mGeoMediaApplication == null || mTranslator == null)
            {
                return;
            }

            mGeoMediaApplication.SetStatusBar(mTranslator.LoadString(20500 + (int)state), 1);

            if (mMapWindow != null)
            {
                if (state == WindowEditState.Moving)
                {
                    mMapWindow.SetMousePointer(350);
                }
                else if (state == WindowEditState.Rotating)
                {
                    mMapWindow.SetMousePointer(437);
                }
                else
                {
                    mMapWindow.SetMousePointer(458);
                }
            }
        }

        /// <summary>
        /// Refreshes the title with the map window's caption, the size label and the three fields
        /// from mWindowPosition; coordinates show 3 decimals and the angle shows 4. Without a
        /// translator or map window nothing changes, and without a plot window the label is left
        /// empty.
        /// </summary>
        [Vb6Reference("InitDlg")]
        private void InitializeDialog()
        {
			Log.Debug("InitializeDialog");
			if (mTranslator == null || mMapWindow == null)
            {
                return;
            }
            Text = mTranslator.LoadString(SystemApplicationDialogBaseIndex) + " - " + mMapWindow.Caption;
            LabelWindow.Text = string.Empty;
            if (mPlotWindow != null)
            {
       			double ySizeInMm = mPlotWindow.TopRightCornerPlanCoordinateYInMm - mPlotWindow.BottomLeftCornerPlanCoordinateYInMm;
       			ySizeInMm = Vb6Math.AbsoluteIntValue(ySizeInMm);
           
				double xSizeInMm = mPlotWindow.TopRightCornerPlanCoordinateXInMm - mPlotWindow.BottomLeftCornerPlanCoordinateXInMm;
				xSizeInMm = Vb6Math.AbsoluteIntValue(xSizeInMm);

				// The label shows the plot window's number and its Y by X size in mm.
				LabelWindow.Text = string.Format("{0} {1}:  {2} x {3} mm", mTranslator.LoadString(SystemApplicationDialogBaseIndex + 1), mPlotWindow.WindowIndex, ySizeInMm,
					xSizeInMm);
			}
			else
			{
				Log.Debug("InitializeDialog: PlotWindow is null");
			}

			SetDoubleValueToInputField(TextBoxCoordinateY, mWindowPosition.WorldCoordinatesY, 3);
            SetDoubleValueToInputField(TextBoxCoordinateX, mWindowPosition.WorldCoordinatesX, 3);
            SetDoubleValueToInputField(TextBoxAngle, mWindowPosition.RotationAngleInGon, 4);
        }

		/// <summary>
		/// Places the dialog at the saved position but keeps it inside the application window. A
		/// coordinate outside or on the edge of the application's range, or one that would push the
		/// dialog's far edge to or past that range, is replaced by the application's left or top.
		/// For example, Left 0, Width 1000, a dialog width of 576 and a saved x of 500 give a right
		/// edge of 1076, so x becomes 0.
		/// </summary>
		[Vb6Reference("FormPos")]
		private void PositionDialog(int x, int y)
		{
			int newX = x;
			int newY = y;

			// Get the properties of the application window
			int xMin = mGeoMediaApplication.Left;
			int yMin = mGeoMediaApplication.Top;
			int xMax = xMin + mGeoMediaApplication.Width;
			int yMax = yMin + mGeoMediaApplication.Height;

			if (newX >= xMax || newX <= xMin)
			{
				newX = xMin;
			}

			if (newY >= yMax || newY <= yMin)
			{
				newY = yMin;
			}

			int rightX = newX + Width;
			int bottomY = newY + Height;

			if (rightX >= xMax)
			{
                newX = xMin;
            }
			if (bottomY >= yMax)
			{
                newY = yMin;
            }

			Location = new System.Drawing.Point(newX, newY);
		}

		/// <summary>
		/// Starts a session and must run before EditDialog. It ends any earlier session, restores
		/// the saved dialog position, copies the plot window's centre and angle into a new
		/// WindowPosition, fills the fields and draws the frame. A null application, map window,
		/// map view or plot window ends it early, leaving the earlier session cleared and no plot
		/// window or geometry in place.
		/// </summary>
		[Vb6Reference("InitWinLocate")]
        public void InitializeWindowLocate(Intergraph.GeoMedia.GeoMedia.Application application, IApplicationConfiguration applicationConfiguration, MapWindow mapWindow,  IPlotWindow plotWindow)
        {
            Log.Info("Start initializing window locate");
			// Called first so that an earlier session's dialog position is saved and its geometry
			// objects released before anything is overwritten.
			ExitWindowLocate();

            if (application == null)
            {
                return;
            }

            mGeoMediaApplication = application;
			mApplicationConfiguration = applicationConfiguration;
			if (mApplicationConfiguration != null)
			{
				int x = 0;
				int y = 0;
				// The form's Name is the key for the saved position, and ExitWindowLocate writes
				// under the same key. With no saved position the dialog is centred on its parent.
				if (mApplicationConfiguration.ReadWindowPosition(Name, ref x, ref y))
				{
					StartPosition = FormStartPosition.Manual;
					PositionDialog(x, y);
				}
				else
				{
					StartPosition = FormStartPosition.CenterParent;
				}
			}

            if (mapWindow == null || mapWindow.MapView == null || plotWindow == null)
            {
                return;
            }

            mPlotWindow = plotWindow;
            mMapWindow = mapWindow;
            // If the map view isn't a GMMapView, mMapView stays null: the zoom button then does
            // nothing and IsWrongMapView rejects every view.
            mMapView = mMapWindow.MapView as GMMapView;
            
            mPositionControl = new PositionControlData();
            mWindowPosition = new WindowPosition();
            mWindowPosition.WorldCoordinatesY = mPlotWindow.WindowMiddlePointWorldCoordinateY;
            mWindowPosition.WorldCoordinatesX = mPlotWindow.WindowMiddlePointWorldCoordinateX;
            mWindowPosition.RotationAngleInGon = mPlotWindow.RotationAngleOfSituationInGon;
         
            // A new session always starts idle, whatever state an earlier one ended in.
            mWindowEditState = WindowEditState.Idle;

            InitializeDialog();
            mMapWindow.Activate();
         
            // The frame is drawn only when every GeoMedia object could be obtained.
            if (InitializeGeometry())
            {
                AddGeometry();
            }
        }

        /// <summary>
        /// Ends the session: disposes the geometry objects, saves the dialog's location under its
        /// Name when a configuration is set, and clears every session reference. A second call
        /// finds everything null and only logs. mWindowEditState and the dialog flags are left as
        /// they are.
        /// </summary>
        [Vb6Reference("ExitWinLocate")]
        private void ExitWindowLocate()
        {
            Log.Info("Start exit window locate");

            mPositionControl?.Dispose();

            mMapView = null;

			// The location is saved before mApplicationConfiguration is cleared below; reversing
			// the order would lose it.
			if (mApplicationConfiguration != null)
			{
				mApplicationConfiguration.WriteWindowPosition(Name, Location.X, Location.Y);
			}
			mMapWindow = null;
            mPlotWindow = null;

			mApplicationConfiguration = null;
            mPositionControl = null;
            mWindowPosition = null;
            mGeoMediaApplication = null;

			Log.Info("End exit window locate");
		}

        /// <summary>
        /// Asks the translator's abort question, and a no keeps the dialog open. Without a
        /// translator the dialog closes at once. The result stays Cancel from the start of the run.
        /// </summary>
        [Vb6Reference("CancelButton_Click")]
        private void CancelSystemApplicationButton_Click(object sender, EventArgs e)
        {
            Log.Info("[UserAction] cancel clicked.");
			if (mTranslator != null && !mTranslator.ShowAbortMessage())
            {
                return;
            }

            InternalClose();
        }

		/// <summary>
		/// Setting the flag before Close tells FormClosing not to ask again and FormClosed not to
		/// tear down; EditDialog or ResumeEdit do that after ShowDialog returns.
		/// </summary>
		private void InternalClose()
		{
			mIsInternalClose = true;
			Close();
		}

		/// <summary>
		/// A failing help call is logged and swallowed so the dialog stays usable.
		/// </summary>
		[Vb6Reference("CmdHelp_Click")]
        private void CommandHelp_Click(object sender, EventArgs e)
        {
            Log.Info("[UserAction] Help clicked.");
			try
			{
                mTranslator.ShowHelp(SystemApplicationDialogHelpIndex);
			}
			catch(Exception ex)
			{
                Log.Error($"ShowHelp failed: {ex}");
			}
        }

		/// <summary>
		/// Hides the dialog so the user can drag the frame on the map. Hiding ends ShowDialog, and
		/// mSuspendEdit makes EditDialog report suspended and keep the session. The result is set
		/// to Ok, which EditDialog returns. Nothing happens without an edit service.
		/// </summary>
		[Vb6Reference("CmdLocate_Click")]
        private void CommandLocate_Click(object sender, EventArgs e)
        {
            Log.Info($"[UserAction] Start positioning with valid control {mPositionControl != null}");
            if (mPositionControl?.GeometryEditService == null)
            {
                return;
            }

			Log.Debug($"mSuspendEdit ({mSuspendEdit}) set to true");
            mSuspendEdit = true;
            mDialogResult = DialogEditResult.Ok;
            Visible = false;

            // Re-applies the current state's status text and map pointer now that the map takes
            // the input.
            SetStatus(mWindowEditState);
        }

        /// <summary>
        /// Turns each point of the polyline about anchorPoint by rotationAngle radians and writes
        /// the new values back into the points the collection yields. For example, (1, 0) turned
        /// about (0, 0) by π/2 gives (0, 1).
        /// </summary>
        private void RotateGeometry(PolylineGeometry original, point anchorPoint, double rotationAngle)
        {
            var cosAngle = System.Math.Cos(rotationAngle);
            var sinAngle = System.Math.Sin(rotationAngle);

            foreach (point p in original.Points)
            {
                double x = p.X - anchorPoint.X;
                double y = p.Y - anchorPoint.Y;

                p.X = anchorPoint.X + x * cosAngle - y * sinAngle;
                p.Y = anchorPoint.Y + x * sinAngle + y * cosAngle;
            }
        }

        /// <summary>
        /// Turns the base line and frame by the angle between the last mouse point and the new one,
        /// as seen from CenterCoordinates, then stores the new point as CurrentCoordinates. The two
        /// polylines are taken off the end of the service, rotated and appended again in the same
        /// order, so the centre point at index 1 is never touched. AbortLocate passes
        /// StartCoordinates, which turns the frame back to where the drag began.
        /// </summary>
        private void RotateTo(point point)
        {
            // get rid of former rotation, rectangle and base
            PolylineGeometry frameRectangle = mPositionControl.GeometryEditService.GetGeometry(mPositionControl.GeometryEditService.GeometryCount) as PolylineGeometry;
            mPositionControl.GeometryEditService.RemoveGeometry(mPositionControl.GeometryEditService.GeometryCount);
            PolylineGeometry baseLine = mPositionControl.GeometryEditService.GetGeometry(mPositionControl.GeometryEditService.GeometryCount) as PolylineGeometry;
            // The base line is appended again with BaseStyle, and the frame goes back last with
            // GeometryStyle, which keeps the order the other methods depend on.
            mPositionControl.GeometryEditService.RemoveGeometry(mPositionControl.GeometryEditService.GeometryCount);

            //get rotation angle
            double angle = Vb6Math.Arctangens2(point.X - mPositionControl.CenterCoordinates.X, point.Y - mPositionControl.CenterCoordinates.Y)
                - Vb6Math.Arctangens2(mPositionControl.CurrentCoordinates.X - mPositionControl.CenterCoordinates.X, 
                    mPositionControl.CurrentCoordinates.Y - mPositionControl.CenterCoordinates.Y);
            
            // The difference of two directions can reach a full turn either way; folding it into
            // -π..π keeps a step across the ±π seam small. For example, 3.0 minus -3.0 is 6.0,
            // which is above π, so the angle becomes 6.0 - 2π ≈ -0.283.
            if (angle < -Vb6Math.PI)
            {
                angle += mPiTimesTwo;
            }
            else if (angle > Vb6Math.PI)
            {
                angle -= mPiTimesTwo;
            }

            //rotate pointset and rectangle
            RotateGeometry(frameRectangle, mPositionControl.CenterCoordinates, angle);
            RotateGeometry(baseLine, mPositionControl.CenterCoordinates, angle);		    
            // CurrentCoordinates follows the mouse, so the next call turns the frame only by the
            // new step.
            mPositionControl.CurrentCoordinates.X = point.X;
            mPositionControl.CurrentCoordinates.Y = point.Y;

		    //build up new rotation, rectangle and base
			int geometryIndex = mPositionControl.GeometryEditService.AppendGeometry(baseLine, mPositionControl.BaseStyle);
            mPositionControl.GeometryEditService.SelectAllKeypoints(geometryIndex, mPositionControl.HandleStyle);
            geometryIndex = mPositionControl.GeometryEditService.AppendGeometry(frameRectangle, mPositionControl.GeometryStyle);
            mPositionControl.GeometryEditService.SelectAllKeypoints(geometryIndex, mPositionControl.HandleStyle);

            baseLine = null;
            frameRectangle = null;
        }

        /// <summary>
        /// Begins a drag, but only from Idle; a press while a drag runs is ignored. Moving hands
        /// the press point to the edit service's BeginMove. Rotating takes the centre from the
        /// point geometry at index 1 and records the press point as both start and current
        /// position, and RotateTo turns the frame on later moves. SetStatus then switches the
        /// state, which lets UpdateLocate and StopLocate act.
        /// </summary>
        private void StartLocate(WindowEditState windowState, double worldCoordinateX, double worldCoordinateY, double worldCoordinateZ)
        {
            if (mPositionControl.GeometryEditService == null)
            {
                return;
            }

            if (mWindowEditState == WindowEditState.Idle)
            {
                GeoMediaServiceWrapper<point>.TryGetObject(mGeoMediaApplication, "GeoMedia.Point", out var point);

				point.X = worldCoordinateX;
                point.Y = worldCoordinateY;
                point.Z = worldCoordinateZ;

                if (windowState == WindowEditState.Moving)
                {
                    mPositionControl.GeometryEditService.BeginMove(point);
                }
                else if (windowState == WindowEditState.Rotating)
                {
                    //get center of geometry
                    PointGeometry centerGeometry = mPositionControl.GeometryEditService.GetGeometry(1) as PointGeometry;
                    mPositionControl.CenterCoordinates.X = centerGeometry.Origin.X;
                    mPositionControl.CenterCoordinates.Y = centerGeometry.Origin.Y;

					//remember start and current rotation position
					mPositionControl.StartCoordinates.Y = worldCoordinateY;
                    mPositionControl.StartCoordinates.X = worldCoordinateX;
                    mPositionControl.CurrentCoordinates.Y = worldCoordinateY;
                    mPositionControl.CurrentCoordinates.X = worldCoordinateX;

					centerGeometry = null;
                }

                SetStatus(windowState);
                point = null;
            }
        }

        /// <summary>
        /// Ends a drag and copies its outcome into mWindowPosition. For a move, the centre is read
        /// back from geometry 1 and multiplied by the paper ratio, which undoes AddGeometry's
        /// division and swap. For a rotation, a last RotateTo follows the release point and the
        /// base line's direction then gives the angle. The fields are not refreshed here;
        /// ResumeEdit does that when the dialog returns.
        /// </summary>
        private void StopLocate(double worldCoordinateX, double worldCoordinateY, double worldCoordinateZ)
        {
            if (mPositionControl.GeometryEditService == null)
            {
                return;
            }

            if (mWindowEditState != WindowEditState.Idle)
            {
                GeoMediaServiceWrapper<point>.TryGetObject(mGeoMediaApplication, "GeoMedia.Point", out var point);

				point.X = worldCoordinateX;
                point.Y = worldCoordinateY;
                point.Z = worldCoordinateZ;

                //finalize geo locate and get world coordinates back
                if (mWindowEditState == WindowEditState.Moving)
                {
                    mPositionControl.GeometryEditService.EndMove(point);

                    double paperUnits = WorldCoordinatesToPaperUnitsRatio();
                    PointGeometry localPointGeometry = mPositionControl.GeometryEditService.GetGeometry(1) as PointGeometry;
                    
                    mWindowPosition.WorldCoordinatesY = paperUnits * localPointGeometry.Origin.X;
                    mWindowPosition.WorldCoordinatesX = paperUnits * localPointGeometry.Origin.Y;
                    
                    localPointGeometry = null;
                }
                else if (mWindowEditState == WindowEditState.Rotating)
                {
                    RotateTo(point);
                    // GeometryCount - 1 is the base line, because RotateTo appends it just before
                    // the frame.
                    PolylineGeometry baseLine = mPositionControl.GeometryEditService.GetGeometry(mPositionControl.GeometryEditService.GeometryCount - 1) as PolylineGeometry;

                    double angle = Vb6Math.Arctangens2(baseLine.Points.Item(2).X - baseLine.Points.Item(1).X,
                        baseLine.Points.Item(2).Y - baseLine.Points.Item(1).Y);
			        // Converts radians to gon with ×200/π, then folds the result into 0..400. For
			        // example, -π/2 gives -100 gon, which becomes 300.
			        angle = angle / Vb6Math.PI * 200.0;

                    if (angle < 0)
                    {
                        angle += 400.0;
                    }
                    else if (angle >= 400.0)
                    {
                        angle -= 400.0;
                    }

                    mWindowPosition.RotationAngleInGon = angle;
                    baseLine = null;
                }

                SetStatus(WindowEditState.Idle);

                point = null;
            }
        }

        /// <summary>
        /// Cancels a running drag: a move through CancelMove, a rotation by turning back to the
        /// press point with RotateTo. mWindowPosition keeps its values in both cases, and the state
        /// then returns to Idle.
        /// </summary>
        private void AbortLocate()
        {
            Log.Debug($"Starting AbortLocate with valid position control {mPositionControl != null} and {mWindowEditState}");

			if (mPositionControl.GeometryEditService == null)
			{
				return;
			}

			if (mWindowEditState != WindowEditState.Idle)
			{
				if (mWindowEditState == WindowEditState.Moving)
				{
					mPositionControl.GeometryEditService.CancelMove();
				}
				else if (mWindowEditState == WindowEditState.Rotating)
				{
					RotateTo(mPositionControl.StartCoordinates);
				}

				SetStatus(WindowEditState.Idle);
			}
		}

        /// <summary>
        /// Follows the mouse during a drag, moving through the edit service or turning through
        /// RotateTo. In Idle it does nothing.
        /// </summary>
        private void UpdateLocate(double worldCoordinateX, double worldCoordinateY, double worldCoordinateZ)
        {
            if (mPositionControl.GeometryEditService == null)
            {
                return;
            }

            if (mWindowEditState != WindowEditState.Idle)
            {
                GeoMediaServiceWrapper<point>.TryGetObject(mGeoMediaApplication, "GeoMedia.Point", out var point);

				point.X = worldCoordinateX;
                point.Y = worldCoordinateY;
                point.Z = worldCoordinateZ;

                if (mWindowEditState == WindowEditState.Moving)
                {
                    mPositionControl.GeometryEditService.Move(point);
                }
                else if (mWindowEditState == WindowEditState.Rotating)
                {
                    RotateTo(point);
                }

                point = null;
            }
        }

        /// <summary>
        /// True when either dispatch is missing or the window handles differ; the hwnd property is
        /// read late-bound through dynamic.
        /// </summary>
        [Vb6Reference("IsWrongMv")]
        private bool IsWrongMapView(dynamic mapViewDispatch)
        {
            return mapViewDispatch == null || mMapView == null || mapViewDispatch.hwnd != mMapView.HWnd;
        }

        /// <summary>
        /// Zooms the map to a square around the frame centre, sized to half the plot window's
        /// longer side in world units plus 10 %. For example, 200 × 270 mm at scale 500 give 0.001
        /// × 0.5 × 500 × 270 = 67.5, then 74.25, so the view spans the centre ± 74.25 divided by
        /// the paper ratio. Dialog Y is passed as the map's X, as in AddGeometry.
        /// </summary>
        [Vb6Reference("CmdMapZoom_Click")]
        private void CommandMapZoom_Click(object sender, EventArgs e)
        {
            Log.Info("[UserAction] Zoom clicked.");

			if (mMapView == null || mPlotWindow == null)
            {
                return;
            }

            double diffY = System.Math.Abs(mPlotWindow.TopRightCornerPlanCoordinateYInMm - mPlotWindow.BottomLeftCornerPlanCoordinateYInMm);
            double diffX =  System.Math.Abs(mPlotWindow.TopRightCornerPlanCoordinateXInMm - mPlotWindow.BottomLeftCornerPlanCoordinateXInMm);
            double max = diffX;
            if (diffY > diffX)
            {
              max = diffY;
            }

            max = 0.001 * 0.5 * mPlotWindow.WindowScale * max;
            max *= 1.1;
            double paperUnits = WorldCoordinatesToPaperUnitsRatio();

            // diffY and diffX are reused here for the centre in map units.
            diffY = mWindowPosition.WorldCoordinatesY / paperUnits;
            diffX = mWindowPosition.WorldCoordinatesX / paperUnits;
            max /= paperUnits;
            mMapView.ZoomArea(diffY - max, diffX - max, 0.0, diffY + max, diffX + max, 0.0);
            mMapView.Refresh();

            if (mMapWindow != null)
            {
                Log.Debug("Activating map window.");
                mMapWindow.Activate();
            }
        }

        /// <summary>
        /// Returns the working values to those stored in the plot window, which OK or Home last
        /// wrote, and redraws the frame from scratch.
        /// </summary>
        [Vb6Reference("CmdReset_Click")]
        private void CommandReset_Click(object sender, EventArgs e)
        {
            Log.Info("[UserAction] Reset clicked.");

			if (mPlotWindow == null)
            {
                return;
            }

            mWindowPosition.WorldCoordinatesY = mPlotWindow.WindowMiddlePointWorldCoordinateY;
            mWindowPosition.WorldCoordinatesX = mPlotWindow.WindowMiddlePointWorldCoordinateX;
            mWindowPosition.RotationAngleInGon = mPlotWindow.RotationAngleOfSituationInGon;

			InitializeDialog();

            if (mPositionControl.GeometryEditService == null)
            {
                return;
            }

            mPositionControl.GeometryEditService.RemoveAllGeometries();
            AddGeometry();
        }

		/// <summary>
		/// Key code 27 is Escape; it brings the hidden dialog back through ResumeEdit.
		/// </summary>
		private void MapviewEvents_KeyUp(object sender, KeyUpDownArgs e)
		{
			if (e.KeyCode == 27)
			{
                Log.Info("[UserAction] Esc button pressed");
				ResumeEdit();
            }
		}

        /// <summary>
        /// There is no view check here: StopLocate acts only outside Idle, and only a MouseDown on
        /// this dialog's view can leave Idle.
        /// </summary>
        private void MapviewEvents_MouseUp(object sender, MouseArgs e)
        {
            Log.Info("[UserAction] StopLocate by MouseUp");
            StopLocate(e.WorldX, e.WorldY, e.WorldZ);
		}

		private void MapviewEvents_MouseMove(object sender, MouseArgs e)
		{
            // As with MouseUp, only a drag started on this view gets through.
            UpdateLocate(e.WorldX, e.WorldY, e.WorldZ);
		}

		/// <summary>
		/// The left button starts a move and the right button a rotation. Presses on other views
		/// and with other buttons are ignored.
		/// </summary>
		private void MapviewEvents_MouseDown(object sender, MouseArgs e)
		{
            Log.Info("[UserAction] MouseDown to start locate");
			if (IsWrongMapView(e.MapviewDispatch))
            {
                Log.Debug($"Wrong map view.");
                return;
            }

            if (e.Button == ButtonType.LeftMouseButton)
			{
                Log.Debug($"[UserAction] Start moving.");
                StartLocate(WindowEditState.Moving, e.WorldX, e.WorldY, e.WorldZ);	
			}
			else if (e.Button == ButtonType.RightMouseButton)
			{
                Log.Debug($"[UserAction] Start rotating.");
                StartLocate(WindowEditState.Rotating, e.WorldX, e.WorldY, e.WorldZ);
			}
		}

        /// <summary>
        /// Selects all the text when the field gets focus, so typing replaces it.
        /// </summary>
        [Vb6Reference("FldYCoord_GotFocus")]
        private void TextBoxCoordinateY_GotFocus(object sender, EventArgs e)
        {
            TextBoxCoordinateY.SelectionStart = 0;
            TextBoxCoordinateY.SelectionLength = TextBoxCoordinateY.Text.Length;
        }

        /// <summary>
        /// Accepts a new Y only when it parses; otherwise Cancel keeps the focus in the field. On
        /// success the fields are rewritten in their formatted form and the frame is redrawn at the
        /// new centre.
        /// </summary>
        [Vb6Reference("FldYCoord_Validate")]
        private void TextBoxCoordinateY_Validating(object sender, CancelEventArgs e)
        {
            double coordinate = 0;
            if (!TryGetDoubleValueFromInputField(TextBoxCoordinateY, ref coordinate))
            {
                e.Cancel = true;
                return;
            }

            mWindowPosition.WorldCoordinatesY = coordinate;

            InitializeDialog();

            if (mPositionControl.GeometryEditService == null)
            {
                return;
            }

            mPositionControl.GeometryEditService.RemoveAllGeometries();
            AddGeometry();
        }

        [Vb6Reference("FldXCoord_GotFocus")]
        private void TextBoxCoordinateX_GotFocus(object sender, EventArgs e)
        {
            TextBoxCoordinateX.SelectionStart = 0;
            TextBoxCoordinateX.SelectionLength = TextBoxCoordinateX.Text.Length;
        }

        /// <summary>
        /// Works like the Y field, for X.
        /// </summary>
        [Vb6Reference("FldXCoord_Validate")]
        private void TextBoxCoordinateX_Validating(object sender, CancelEventArgs e)
        {
            double coordinate = 0;
            if (!TryGetDoubleValueFromInputField(TextBoxCoordinateX, ref coordinate))
            {
                e.Cancel = true;
                return;
            }

            mWindowPosition.WorldCoordinatesX = coordinate;

            InitializeDialog();

            if (mPositionControl.GeometryEditService == null)
            {
                return;
            }
            mPositionControl.GeometryEditService.RemoveAllGeometries();
            AddGeometry();
        }

        [Vb6Reference("FldAngle_GotFocus")]
        private void TextBoxAngle_GotFocus(object sender, EventArgs e)
        {
            TextBoxAngle.SelectionStart = 0;
            TextBoxAngle.SelectionLength = TextBoxAngle.Text.Length;
        }

        /// <summary>
        /// Angles in gon must lie in 0..400. Because 400 is the same direction as 0, it is stored
        /// as 0, and the field is then rewritten from the stored value.
        /// </summary>
        [Vb6Reference("FldAngle_Validate")]
        private void TextBoxAngle_Validating(object sender, CancelEventArgs e)
        {
            double angle = 0;
            if (!TryGetDoubleValueFromInputField(TextBoxAngle, ref angle))
            {
                e.Cancel = true;
                return;
            }

            if (angle < 0 || angle > 400.0)
            {
                ShowErrorMessage(13);
                e.Cancel = true;
                return;
            }

            if (angle == 400.0)
            {
                angle = 0;
            }

            mWindowPosition.RotationAngleInGon = angle;

            InitializeDialog();

            if (mPositionControl.GeometryEditService == null)
            {
                return;
            }

            mPositionControl.GeometryEditService.RemoveAllGeometries();
            AddGeometry();
        }

        [Vb6Reference("Form_Activate")]
        private void DlgSystemApplication_Activated(object sender, EventArgs e)
        {
            // Each activation puts the focus on Locate.
            CommandLocate.Focus();
        }

        #region IDisposable Support
            /// <summary>
            /// Guards Dispose so its cleanup runs only once.
            /// </summary>
            private bool _disposedValue = false; 
        #endregion

        ~DlgSystemApplication()
        {
            // On the finalizer path only the event hookup is released, not the managed objects.
            Dispose(false);
        }

        /// <summary>
        /// The geometry objects and components are released only when disposing is true; the map
        /// view events are unhooked and disposed on both paths. After the first call the guard
        /// skips all of this, while base.Dispose still runs every time.
        /// </summary>
        [Vb6Reference("Form_Terminate")]
        protected override void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    Log.Info($"Disposing with position control object {mPositionControl != null} and components {components != null}");
                    mPositionControl?.Dispose();
					if (components != null)
                    {
                        components.Dispose();
                        // mTranslator is cleared only when components exist; FormClosing then asks
                        // no question.
                        mTranslator = null;
                    }
                }
                if (mMapviewEvents != null)
                {
                    mMapviewEvents.KeyUp -= MapviewEvents_KeyUp;
                    mMapviewEvents.MouseDown -= MapviewEvents_MouseDown;
                    mMapviewEvents.MouseMove -= MapviewEvents_MouseMove;
                    mMapviewEvents.MouseUp -= MapviewEvents_MouseUp;
                }
                mMapviewEvents?.Dispose();
                _disposedValue = true;
            }
            base.Dispose(disposing);
		}

		/// <summary>
		/// Commits the fields to the plot window. Each value starts as the plot window's own, and
		/// TryGetDoubleValueFromInputField overwrites it only on success. With showError true (OK),
		/// the first bad field gets the focus and false is returned, so the dialog stays open. With
		/// showError false (Home), a bad field keeps the plot window's value, an out-of-range angle
		/// falls back to it, and true is always returned. Without a plot window nothing is written
		/// and the result is true.
		/// </summary>
		[Vb6Reference("RetrieveData")]
		private bool RetrieveDataFromDialog(bool showError)
		{
			Log.Debug("RetrieveDataFromDialog");

			if (mPlotWindow != null)
			{
				double yCoordinate = mPlotWindow.WindowMiddlePointWorldCoordinateY;
				double xCoordinate = mPlotWindow.WindowMiddlePointWorldCoordinateX;
				double rotationAngleInGon = mPlotWindow.RotationAngleOfSituationInGon;
				Log.Debug($"RetrieveDataFromDialog: X: {xCoordinate} Y: {yCoordinate} rotationAngleInGon: {rotationAngleInGon}");

				if (!TryGetDoubleValueFromInputField(TextBoxCoordinateY, ref yCoordinate, showError))
				{
					Log.Debug($"RetrieveDataFromDialog: Failed to get coordinate data for Y.");

					if (showError)
					{
						TextBoxCoordinateY.Focus();
						return false;
					}
				}

				if (!TryGetDoubleValueFromInputField(TextBoxCoordinateX, ref xCoordinate, showError))
				{
					Log.Debug($"RetrieveDataFromDialog: Failed to get coordinate data for X.");

					if (showError)
					{
						TextBoxCoordinateX.Focus();
						return false;
					}
				}

				if (!TryGetDoubleValueFromInputField(TextBoxAngle, ref rotationAngleInGon, showError))
				{
					Log.Debug($"RetrieveDataFromDialog: Failed to get coordinate data for angle.");
					if (showError)
					{
						TextBoxAngle.Focus();
						return false;
					}
				}
				else if (rotationAngleInGon < 0 || rotationAngleInGon > 400.0)
				{
					Log.Debug($"RetrieveDataFromDialog: Rotation angle not ok.");
					if (showError)
					{
						ShowErrorMessage(13);
						TextBoxAngle.Focus();
						return false;
					}
					rotationAngleInGon = mPlotWindow.RotationAngleOfSituationInGon;
				}
				else if (rotationAngleInGon == 400.0)
				{
					// 400 gon and 0 gon are the same direction, so 400 is stored as 0, as in the
					// angle field's validation.
					rotationAngleInGon = 0;
				}

				mPlotWindow.WindowMiddlePointWorldCoordinateY = yCoordinate;
				mPlotWindow.WindowMiddlePointWorldCoordinateX = xCoordinate;
				mPlotWindow.RotationAngleOfSituationInGon = rotationAngleInGon;
			}
			else
			{
				Log.Debug("RetrieveDataFromDialog: mPlotWindow is null");
			}
			
			Log.Debug("RetrieveDataFromDialog: returning with true.");
			return true;
		}

		/// <summary>
		/// RetrieveDataFromDialog(false) reaches none of its false returns, so Home always commits
		/// what it can and closes with result Home. ResumeEdit then resumes the import command with
		/// true.
		/// </summary>
		[Vb6Reference("CmdHome_Click")]
		private void CommandHome_Click(object sender, EventArgs e)
        {
            Log.Info("[UserAction] Go Home clicked.");

            if (!RetrieveDataFromDialog(false))
            {
				return;
            }

			mDialogResult = DialogEditResult.Home;
            InternalClose();
        }

        /// <summary>
        /// Unlike Home, OK refuses bad input and keeps the dialog open with focus on the first bad
        /// field. After an OK, ResumeEdit restarts the import command.
        /// </summary>
        [Vb6Reference("OKButton_Click")]
        private void OkayButton_Click(object sender, EventArgs e)
        {
            Log.Info("[UserAction] Ok clicked.");

            if (!RetrieveDataFromDialog(true))
            {
                Log.Debug($"Did not retrieve data from dialog.");
                return;
            }

            mDialogResult = DialogEditResult.Ok;
            InternalClose();
        }

		[Vb6Reference("Form_QueryUnload")]
        private void DlgSystemApplication_FormClosing(object sender, FormClosingEventArgs e)
        {
            Log.Info("Form is closing, without cleanup in this function.");

			// The translator is null only after Dispose has cleared it; the close then goes ahead
			// without a question.
			if (mTranslator == null)
            {
                return;
            }

			// Internal closes from OK, Cancel and Home set mIsInternalClose, so only a close by
			// the user, such as the window's close button, asks for confirmation here. Hiding the
			// dialog for locating (mSuspendEdit) is no close, though Mono raises this event for it.
			if (e.CloseReason == CloseReason.UserClosing && !mIsInternalClose && !mSuspendEdit && !mTranslator.ShowAbortMessage())
			{
				// A no to the abort question cancels the close and leaves the dialog open.
				e.Cancel = true;
			}
		}

		/// <summary>
		/// A close that didn't come through InternalClose, such as one from the window's close
		/// button, ends the session here. In a resumed run it also deactivates the import command.
		/// </summary>
		[Vb6Reference("Form_Unload")]
        private void DlgSystemApplication_FormClosed(object sender, FormClosedEventArgs e)
        {
            Log.Info("Form closed");
			if (!mIsInternalClose)
            {
                ExitWindowLocate();
                if (mDoResume)
                {
                    Log.Debug("Deactivate command instance.");
					GeoSystemAccess.LdfImportCommand.LdfImportCommandInstance.Deactivate();
                }
            }
        }

		#region windows forms
		/// <summary>
		/// Designer layout. The placeholder texts here are replaced by translated ones in the
		/// constructor and in InitializeDialog.
		/// </summary>
		private void InitializeComponent()
		{
			this.LabelWindow = new System.Windows.Forms.Label();
			this.LabelCoordinates = new System.Windows.Forms.Label();
			this.LabelAngle = new System.Windows.Forms.Label();
			this.TextBoxCoordinateY = new System.Windows.Forms.TextBox();
			this.TextBoxCoordinateX = new System.Windows.Forms.TextBox();
			this.TextBoxAngle = new System.Windows.Forms.TextBox();
			this.OkayButton = new System.Windows.Forms.Button();
			this.CancelSystemApplicationButton = new System.Windows.Forms.Button();
			this.CommandHome = new System.Windows.Forms.Button();
			this.CommandHelp = new System.Windows.Forms.Button();
			this.CommandLocate = new System.Windows.Forms.Button();
			this.CommandReset = new System.Windows.Forms.Button();
			this.CommandMapZoom = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// LabelWindow
			// 
			this.LabelWindow.Location = new System.Drawing.Point(11, 10);
			this.LabelWindow.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.LabelWindow.Name = "LabelWindow";
			this.LabelWindow.Size = new System.Drawing.Size(344, 30);
			this.LabelWindow.TabIndex = 12;
			this.LabelWindow.Text = "fenetre de dessin 1: 200 x 270 mm";
			// 
			// LabelCoordinates
			// 
			this.LabelCoordinates.Location = new System.Drawing.Point(11, 48);
			this.LabelCoordinates.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.LabelCoordinates.Name = "LabelCoordinates";
			this.LabelCoordinates.Size = new System.Drawing.Size(344, 31);
			this.LabelCoordinates.TabIndex = 10;
			this.LabelCoordinates.Text = "labelCoordinates";
			// 
			// LabelAngle
			// 
			this.LabelAngle.Location = new System.Drawing.Point(11, 165);
			this.LabelAngle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.LabelAngle.Name = "LabelAngle";
			this.LabelAngle.Size = new System.Drawing.Size(344, 33);
			this.LabelAngle.TabIndex = 11;
			this.LabelAngle.Text = "labelAngle";
			// 
			// TextBoxCoordinateY
			// 
			this.TextBoxCoordinateY.Location = new System.Drawing.Point(11, 83);
			this.TextBoxCoordinateY.Margin = new System.Windows.Forms.Padding(4);
			this.TextBoxCoordinateY.Name = "TextBoxCoordinateY";
			this.TextBoxCoordinateY.Size = new System.Drawing.Size(344, 29);
			this.TextBoxCoordinateY.TabIndex = 3;
			this.TextBoxCoordinateY.GotFocus += new System.EventHandler(this.TextBoxCoordinateY_GotFocus);
			this.TextBoxCoordinateY.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxCoordinateY_Validating);
			// 
			// TextBoxCoordinateX
			// 
			this.TextBoxCoordinateX.Location = new System.Drawing.Point(11, 120);
			this.TextBoxCoordinateX.Margin = new System.Windows.Forms.Padding(4);
			this.TextBoxCoordinateX.Name = "TextBoxCoordinateX";
			this.TextBoxCoordinateX.Size = new System.Drawing.Size(344, 29);
			this.TextBoxCoordinateX.TabIndex = 4;
			this.TextBoxCoordinateX.GotFocus += new System.EventHandler(this.TextBoxCoordinateX_GotFocus);
			this.TextBoxCoordinateX.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxCoordinateX_Validating);
			// 
			// TextBoxAngle
			// 
			this.TextBoxAngle.Location = new System.Drawing.Point(11, 202);
			this.TextBoxAngle.Margin = new System.Windows.Forms.Padding(4);
			this.TextBoxAngle.Name = "TextBoxAngle";
			this.TextBoxAngle.Size = new System.Drawing.Size(344, 29);
			this.TextBoxAngle.TabIndex = 5;
			this.TextBoxAngle.GotFocus += new System.EventHandler(this.TextBoxAngle_GotFocus);
			this.TextBoxAngle.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxAngle_Validating);
			// 
			// OkayButton
			// 
			this.OkayButton.Location = new System.Drawing.Point(388, 10);
			this.OkayButton.Margin = new System.Windows.Forms.Padding(4);
			this.OkayButton.Name = "OkayButton";
			this.OkayButton.Size = new System.Drawing.Size(164, 50);
			this.OkayButton.TabIndex = 6;
			this.OkayButton.Text = "Ok";
			this.OkayButton.UseVisualStyleBackColor = true;
			this.OkayButton.Click += new System.EventHandler(this.OkayButton_Click);
			// 
			// CancelSystemApplicationButton
			// 
			this.CancelSystemApplicationButton.Location = new System.Drawing.Point(388, 68);
			this.CancelSystemApplicationButton.Margin = new System.Windows.Forms.Padding(4);
			this.CancelSystemApplicationButton.Name = "CancelSystemApplicationButton";
			this.CancelSystemApplicationButton.Size = new System.Drawing.Size(164, 50);
			this.CancelSystemApplicationButton.TabIndex = 7;
			this.CancelSystemApplicationButton.Text = "A&nnulla";
			this.CancelSystemApplicationButton.UseVisualStyleBackColor = true;
			this.CancelSystemApplicationButton.Click += new System.EventHandler(this.CancelSystemApplicationButton_Click);
			// 
			// CommandHome
			// 
			this.CommandHome.Location = new System.Drawing.Point(388, 126);
			this.CommandHome.Margin = new System.Windows.Forms.Padding(4);
			this.CommandHome.Name = "CommandHome";
			this.CommandHome.Size = new System.Drawing.Size(164, 50);
			this.CommandHome.TabIndex = 8;
			this.CommandHome.Text = "Ri&cominciare";
			this.CommandHome.UseVisualStyleBackColor = true;
			this.CommandHome.Click += new System.EventHandler(this.CommandHome_Click);
			// 
			// CommandHelp
			// 
			this.CommandHelp.Location = new System.Drawing.Point(388, 181);
			this.CommandHelp.Margin = new System.Windows.Forms.Padding(4);
			this.CommandHelp.Name = "CommandHelp";
			this.CommandHelp.Size = new System.Drawing.Size(164, 50);
			this.CommandHelp.TabIndex = 9;
			this.CommandHelp.Text = "&Aiuto";
			this.CommandHelp.UseVisualStyleBackColor = true;
			this.CommandHelp.Click += new System.EventHandler(this.CommandHelp_Click);
			// 
			// CommandLocate
			// 
			this.CommandLocate.Location = new System.Drawing.Point(11, 267);
			this.CommandLocate.Margin = new System.Windows.Forms.Padding(4);
			this.CommandLocate.Name = "CommandLocate";
			this.CommandLocate.Size = new System.Drawing.Size(164, 50);
			this.CommandLocate.TabIndex = 0;
			this.CommandLocate.Text = "&Posiziona";
			this.CommandLocate.UseVisualStyleBackColor = true;
			this.CommandLocate.Click += new System.EventHandler(this.CommandLocate_Click);
			// 
			// CommandReset
			// 
			this.CommandReset.Location = new System.Drawing.Point(191, 267);
			this.CommandReset.Margin = new System.Windows.Forms.Padding(4);
			this.CommandReset.Name = "CommandReset";
			this.CommandReset.Size = new System.Drawing.Size(164, 50);
			this.CommandReset.TabIndex = 1;
			this.CommandReset.Text = "&Ripristina";
			this.CommandReset.UseVisualStyleBackColor = true;
			this.CommandReset.Click += new System.EventHandler(this.CommandReset_Click);
			// 
			// CommandMapZoom
			// 
			this.CommandMapZoom.Location = new System.Drawing.Point(388, 267);
			this.CommandMapZoom.Margin = new System.Windows.Forms.Padding(4);
			this.CommandMapZoom.Name = "CommandMapZoom";
			this.CommandMapZoom.Size = new System.Drawing.Size(164, 50);
			this.CommandMapZoom.TabIndex = 2;
			this.CommandMapZoom.Text = "&Mostra";
			this.CommandMapZoom.UseVisualStyleBackColor = true;
			this.CommandMapZoom.Click += new System.EventHandler(this.CommandMapZoom_Click);
			// 
			// DlgSystemApplication
			// 
			this.AcceptButton = this.OkayButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(560, 326);
			this.Controls.Add(this.CommandMapZoom);
			this.Controls.Add(this.CommandReset);
			this.Controls.Add(this.CommandLocate);
			this.Controls.Add(this.CommandHelp);
			this.Controls.Add(this.CommandHome);
			this.Controls.Add(this.CancelSystemApplicationButton);
			this.Controls.Add(this.OkayButton);
			this.Controls.Add(this.TextBoxAngle);
			this.Controls.Add(this.TextBoxCoordinateX);
			this.Controls.Add(this.TextBoxCoordinateY);
			this.Controls.Add(this.LabelAngle);
			this.Controls.Add(this.LabelCoordinates);
			this.Controls.Add(this.LabelWindow);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgSystemApplication";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "DlgSystemApplication";
			this.Activated += new System.EventHandler(this.DlgSystemApplication_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgSystemApplication_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DlgSystemApplication_FormClosed);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Gives callers the events object whose key and mouse events drive this dialog's map
		/// handlers.
		/// </summary>
		public MapviewEvents EventControl => mMapviewEvents;
		private MapviewEvents mMapviewEvents;
        /// <summary>
        /// Used by RotateTo to fold angle differences into -π..π.
        /// </summary>
        private readonly double mPiTimesTwo = Vb6Math.PI * 2;
        private readonly double mPiDividedByTwo = Vb6Math.PI * 0.5;
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label LabelWindow;
        private System.Windows.Forms.Label LabelCoordinates;
		private System.Windows.Forms.TextBox TextBoxCoordinateY;
		private System.Windows.Forms.TextBox TextBoxCoordinateX;
        private System.Windows.Forms.TextBox TextBoxAngle;
		private System.Windows.Forms.Button OkayButton;
		private System.Windows.Forms.Button CancelSystemApplicationButton;
		private System.Windows.Forms.Button CommandHome;
		private System.Windows.Forms.Button CommandHelp;
		private System.Windows.Forms.Button CommandLocate;
		private System.Windows.Forms.Button CommandReset;
		private System.Windows.Forms.Button CommandMapZoom;
		private System.Windows.Forms.Label LabelAngle;
		#endregion
	}
}
