/*
 * Collects the layout, plot windows, symbols, title texts, lines, arcs and center coordinates
 * handed to its Save methods in an ObjectStore, then replays them onto the application through
 * IGeoMediaApplicationAccess as a save that can be stopped and resumed. SaveStore starts the
 * replay, and SaveStoreResume works through the store's save state and index, handling one item
 * per loop pass. A failed step, a suspension or a restart request from the access object ends a
 * call early, and a later SaveStoreResume call continues from the stored position until
 * SaveStoreDone is true. The property getters expose defaults from the imported layout, which are
 * 0 while none is saved, and pass map position, scale and angle queries to the access object.
 * ResetStore and Dispose empty the store so that a new import can begin.
 */
using BraviTra.Plot.BusinessLogic.LdfObjectDefinition;
using BraviTra.Plot.BusinessLogic.Storage;
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.ResourceAccess.GeoSystemAccess;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BraviTra.Plot.BusinessLogic
{
    /// <summary>
    /// Holds two pieces of state: the access object that performs all drawing and map queries, and
    /// the ObjectStore that both the Save methods and the save loop read and write.
    /// </summary>
    internal class TargetSystem : ITargetSystem, IDisposable
    {
        //.....................................................................
        //
        // private fields

        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Set by the constructor and cleared to null by ClearApp and Dispose; after that, the
        /// members that check it for null return empty or default results.
        /// </summary>
        private IGeoMediaApplicationAccess mGeoMediaApplicationAccess;
        /// <summary>
        /// Shared by the Save methods, which append imported objects, and by SaveStoreResume, which
        /// reads them back by CurrentSaveIndex.
        /// </summary>
        private ObjectStore mObjectStore;

        /// <summary>
        /// Guards Dispose(bool) so that its cleanup runs at most once.
        /// </summary>
        private bool disposedValue = false;

        //.....................................................................
        //
        // constructor

        public TargetSystem(IGeoMediaApplicationAccess geoMediaApplicationAccess)
        {
            // A null access object is rejected here, so until ClearApp or Dispose runs, every
            // member can reach it.
            mGeoMediaApplicationAccess = geoMediaApplicationAccess ?? throw new ArgumentNullException(nameof(geoMediaApplicationAccess));
            // Idle means no save is in progress, so SaveStoreDone is true until SaveStore is
            // called.
            mObjectStore = new ObjectStore() { CurrentSaveState = SaveState.Idle };
        }

        //.....................................................................
        //
        // public properties

        public Int32 MainApplicationWindowHandle
        {
            get
            {
                return mGeoMediaApplicationAccess.MainApplicationWindowHandle;
            }
        }

        public Int32 CurrentScale
        {
            get
            {
                return mGeoMediaApplicationAccess.GetScale();
            }
        }

        public Boolean LayoutSaved
        {
            get
            {
                // True once SaveLayout has stored a layout, and until ResetStore clears it.
                return mObjectStore.ImportedLayoutObject != null;
            }
        }

        /// <summary>
        /// The depth is the layout height in millimetres; 0 signals that no layout has been saved
        /// yet.
        /// </summary>
        public Double LayoutDepth
        {
            get
            {
                if (mObjectStore.ImportedLayoutObject != null)
                {
                    return mObjectStore.ImportedLayoutObject.LayoutHeightInMm;
                }

                return 0;
            }
        }

        public Double LayoutWidth
        {
            get
            {
                if (mObjectStore.ImportedLayoutObject != null)
                {
                    return mObjectStore.ImportedLayoutObject.LayoutWidthInMm;
                }

                return 0;
            }
        }

        [Vb6Reference("DfltTitleWi")]
        public Int32 DefaultTitleLineWeight
        {
            get
            {
                // Like the other Default properties, this returns 0 rather than failing while no
                // layout is saved.
                if (mObjectStore.ImportedLayoutObject == null)
                {
                    return 0;
                }

                return mObjectStore.ImportedLayoutObject.TitleTextLineWeightIndex;
            }
        }

        [Vb6Reference("DfltTitleCol")]
        public Int32 DefaultTitleColor
        {
            get
            {
                if (mObjectStore.ImportedLayoutObject == null)
                {
                    return 0;
                }

                return mObjectStore.ImportedLayoutObject.TitleTextColorIndex;
            }
        }

        [Vb6Reference("DfltTFontTyp")]
        public Int32 DefaultFontType
        {
            get
            {
                if (mObjectStore.ImportedLayoutObject == null)
                {
                    return 0;
                }

                return mObjectStore.ImportedLayoutObject.TitleTextFontType;
            }
        }

        [Vb6Reference("DfltTFontSize")]
        public Double DefaultFontSizeInMillimeter
        {
            get
            {
                if (mObjectStore.ImportedLayoutObject == null)
                {
                    return 0;
                }

                return mObjectStore.ImportedLayoutObject.TitleTextFontSizeInMm;
            }
        }

        [Vb6Reference("FirstWinId")]
        public Int32 FirstPlotWindowIndex
        {
            get
            {
                // Stays 0 when the list is empty or holds only null entries. The first non-null
                // window seeds the value, and later windows replace it only when their index is
                // smaller. For indices 3, 1 and 2 the value goes 3, then 1, and 1 is returned.
                Int32 firstIndex = 0;

                foreach (IPlotWindow plotWindow in mObjectStore.ImportedPlotWindowObjects)
                {
                    if (plotWindow != null)
                    {
                        if (firstIndex == 0)
                        {
                            firstIndex = plotWindow.WindowIndex;
                        }
                        else
                        {
                            if (plotWindow.WindowIndex < firstIndex)
                            {
                                firstIndex = plotWindow.WindowIndex;
                            }
                        }
                    }
                }

                return firstIndex;
            }
        }

        [Vb6Reference("DfltNorthSymWi")]
        public int DefaultNorthSymbolLineWeight
        {
            get
            {
                if (mObjectStore.ImportedLayoutObject == null)
                {
                    return 0;
                }

                return mObjectStore.ImportedLayoutObject.NorthSymbolLineWeightIndex;
            }
        }

        [Vb6Reference("DfltNorthSymCol")]
        public int DefaultNorthSymbolColor
        {
            get
            {
                if (mObjectStore.ImportedLayoutObject == null)
                {
                    return 0;
                }

                return mObjectStore.ImportedLayoutObject.NorthSymbolColorIndex;
            }
        }

        [Vb6Reference("DfltNorthSym")]
        public int DefaultNorthSymbol
        {
            get
            {
                if (mObjectStore.ImportedLayoutObject == null)
                {
                    return 0;
                }

                return mObjectStore.ImportedLayoutObject.NorthSymbolCode;
            }
        }

        [Vb6Reference("DfltWinFrmWi")]
        public int DefaultPlotWindowBorderLineWeight
        {
            get
            {
                if (mObjectStore.ImportedLayoutObject != null)
                {
                    return mObjectStore.ImportedLayoutObject.PlotWindowBorderLineWeightIndex;
                }

                return 0;
            }
        }

        [Vb6Reference("DfltWinFrmCol")]
        public int DefaultPlotWindowBorderColor
        {
            get
            {
                if (mObjectStore.ImportedLayoutObject != null)
                {
                    return mObjectStore.ImportedLayoutObject.PlotWindowBorderColorIndex;
                }

                return 0;
            }
        }

        [Vb6Reference("YWorld")]
        public double CurrentWorldCoordinateY
        {
            get
            {
                Double northing, easting;

                // Each read asks the access object for the map middle point again. This property
                // returns the northing, and the X property below returns the easting.
                mGeoMediaApplicationAccess.GetWorldPositionOfMapMiddlePoint(out northing, out easting);

                return northing;
            }
        }

        [Vb6Reference("XWorld")]
        public double CurrentWorldCoordinateX
        {
            get
            {
                Double northing, easting;

                mGeoMediaApplicationAccess.GetWorldPositionOfMapMiddlePoint(out northing, out easting);

                return easting;
            }
        }

        [Vb6Reference("PhiWorld")]
        public double CurrentWorldRotationAngleInGon
        {
            get
            {
                Double result = 0;

                // The result starts at 0 and is passed by ref for the access object to fill.
                mGeoMediaApplicationAccess.GetAngle(ref result);

                return result;
            }
        }

        public IApplicationConfiguration CurrentApplicationConfiguration
        {
            get
            {
                return mGeoMediaApplicationAccess.CurrentConfiguration;
            }
        }

        public int CurrentLdfVersion
        {
            get
            {
                // Set by SaveHeader from the header's format version and reset to 0 by ResetStore.
                return mObjectStore.CurrentLdfVersion;
            }
        }

        //.....................................................................
        //
        // public methods

        [Vb6Reference("WinExists")]
        public bool PlotWindowExists(int plotWindowIndex)
        {
            // False whenever no plot window is imported. Otherwise index 0 matches any window, and
            // any other index must equal some window's WindowIndex. With windows 1 and 2, index 0
            // or 2 gives true and index 5 gives false.
            return (mObjectStore.ImportedPlotWindowObjects.Any() && (plotWindowIndex == 0 || mObjectStore.ImportedPlotWindowObjects.Any(p => p.WindowIndex == plotWindowIndex)));
        }

        [Vb6Reference("ClrDisplayQry")]
        public void ClearDisplayQuery()
        {
            // These null checks matter after ClearApp or Dispose, both of which drop the access
            // object.
            if (mGeoMediaApplicationAccess == null)
            {
                return;
            }

            mGeoMediaApplicationAccess.ClearDisplayQuery();
        }

        public List<string> GetQueryList()
        {
            if (mGeoMediaApplicationAccess == null)
            {
                return new List<string>();
            }

            return mGeoMediaApplicationAccess.GetQueryList();
        }

        public bool TestApplicationConfiguration(IApplicationConfiguration applicationConfiguration)
        {
            // False both when the access object is gone and when it rejects the configuration.
            if (mGeoMediaApplicationAccess != null && mGeoMediaApplicationAccess.TestConfiguration(applicationConfiguration))
            {
                return true;
            }

            return false;
        }

        [Vb6Reference("FreeWinId")]
        public int GetFreeWindowIndex()
        {
            // Ends one past the highest WindowIndex seen, or at 1 with no windows. For indices 1,
            // 3 and 2 the value becomes 2, then 4, and stays 4 because 4 is greater than 2. Gaps
            // below the highest index are not reused.
            int freeIndex = 1;

            foreach (IPlotWindow plotWindow in mObjectStore.ImportedPlotWindowObjects)
            {
                if (freeIndex <= plotWindow.WindowIndex)
                {
                    freeIndex = plotWindow.WindowIndex;
                    freeIndex++;
                }
            }

            return freeIndex;
        }

        public bool IsInitialized()
        {
            return mGeoMediaApplicationAccess.IsInitialized();
        }

        public QueryItem QueryFirstItem()
        {
            if (mGeoMediaApplicationAccess == null)
            {
                return null;
            }

            // DoQuery fills this new item. Null is returned both when the access object is gone
            // and when DoQuery returns false.
            QueryItem queryItem = new QueryItem();

            if (mGeoMediaApplicationAccess.DoQuery(queryItem))
            {
                return queryItem;
            }

            return null;
        }

        public bool SaveStore()
        {
            // Starting from Initialized at index 0 makes SaveStoreResume walk every save state
            // from the beginning, even if an earlier save was left part-way.
            mObjectStore.CurrentSaveState = SaveState.Initialized;
            mObjectStore.CurrentSaveIndex = 0;

            return SaveStoreResume();
        }

        [Vb6Reference("SaveHeader")]
        public void SaveHeader(Header header)
        {
            // Only the format version is kept from the header.
            mObjectStore.CurrentLdfVersion = header.LdfFormatVersion;
        }

        public bool Restart()
        {
            bool doRestart = false;

            if (mGeoMediaApplicationAccess == null)
            {
                return doRestart;
            }

            // The flag is read and then cleared, so a pending restart is reported to one caller
            // only.
            doRestart = mGeoMediaApplicationAccess.DoRestart;
            mGeoMediaApplicationAccess.DoRestart = false;

            return doRestart;
        }

        public void ResetStore()
        {
            // MapWindowIndices is cleared together with ImportedPlotWindowObjects so both lists
            // keep the same positions.
            mObjectStore.CurrentLdfVersion = 0;
            // Going back to Idle makes SaveStoreDone true and abandons any save that was
            // interrupted.
            mObjectStore.CurrentSaveState = SaveState.Idle;
            mObjectStore.CurrentSaveIndex = 0;

            // Without a layout, LayoutSaved is false and the layout-based defaults return 0.
            mObjectStore.ImportedLayoutObject = null;
            mObjectStore.ImportedPlotWindowObjects.Clear();
            mObjectStore.MapWindowIndices.Clear();
            mObjectStore.ImportedUserSymbolObjects.Clear();
            mObjectStore.ImportedNorthSymbolObjects.Clear();
            mObjectStore.ImportedTitleTextObjects.Clear();
            mObjectStore.ImportedLineObjects.Clear();
            mObjectStore.ImportedArcObjects.Clear();
            mObjectStore.ImportedCenterCoordsObjects.Clear();
        }

        /// <summary>
        /// Runs the save state machine from the stored CurrentSaveState and CurrentSaveIndex. Each
        /// loop pass handles the item at the current index for the current state, then moves the
        /// index on. Returns false when a locate, prepare or draw call fails, leaving the state and
        /// index unchanged. Returns true on a suspension or restart request from the access object,
        /// or when the machine reaches Idle.
        /// </summary>
        public bool SaveStoreResume()
        {
            bool returnResult = false;

            Log.Debug("Start SaveStoreResume.");

            while (mObjectStore.CurrentSaveState != SaveState.Idle)
            {
                // Only PrepareLayoutSetup keeps -1, so that state runs for a single pass: the
                // index goes from 0 to 1, which exceeds -1, and the state advances.
                int maxSaveIndex = -1;

                // Initialized locates each imported plot window on the map in turn, using the map
                // window index recorded for it when it was saved. With an empty list, the limit of
                // 2 makes this state spend three passes (indices 0, 1 and 2) doing nothing before
                // it advances.
                if (mObjectStore.CurrentSaveState == SaveState.Initialized)
                {
                    /****
                        LDF need at least two windows with index 1 and 2
                        Need set CurrentSaveIndex = 2 in next step
                    *****/
                    maxSaveIndex = (mObjectStore.ImportedPlotWindowObjects.Count > 0) ? mObjectStore.ImportedPlotWindowObjects.Count : 2;

                    Log.Debug(string.Format("SaveStoreResume: State Initialized ImportedPlotWindowObjects.Count: {0} and maxSaveIndex: {1}", mObjectStore.ImportedPlotWindowObjects.Count, maxSaveIndex));

                    // Indices at or past Count draw nothing and only advance the counter. These
                    // are reached on the last pass, or on every pass when the fallback limit of 2
                    // is used.
                    if (mObjectStore.CurrentSaveIndex < mObjectStore.ImportedPlotWindowObjects.Count)
                    {
                        if (mObjectStore.ImportedPlotWindowObjects[mObjectStore.CurrentSaveIndex] != null)
                        {
                            // MapWindowIndices is filled in step with ImportedPlotWindowObjects
                            // in SavePlotWindow, so the same position gives this window's map
                            // window index.
                            if (!mGeoMediaApplicationAccess.LocatePlotWindow(mObjectStore.ImportedPlotWindowObjects[mObjectStore.CurrentSaveIndex], mObjectStore.MapWindowIndices[mObjectStore.CurrentSaveIndex]))
                            {
                                Log.Debug(string.Format("SaveStoreResume: State Initialized exiting with returnResult: {0}. LocatePlotWindows returns false.", returnResult));

                                // Returning before the counter moves keeps this window as the
                                // current item, so the next SaveStoreResume call tries to locate
                                // it again.
                                return returnResult;
                            }

                            Log.Debug("Start SaveStoreResume, Initialized successful.");
                        }
                    }
                }
                else if (mObjectStore.CurrentSaveState == SaveState.PrepareLayoutSetup)
                {
                    Log.Debug("SaveStoreResume: State PrepareLayoutSetup");

                    // The layout name and its millimetre width and height are passed to Prepare in
                    // this single step.
                    Layout layout = mObjectStore.ImportedLayoutObject;

                    Log.Debug(string.Format("SaveStoreResume: State PrepareLayoutSetup LayoutName: {0} and Width/Height: {1} / {2}", layout.LayoutName, layout.LayoutWidthInMm, layout.LayoutHeightInMm));

                    if (!mGeoMediaApplicationAccess.Prepare(layout.LayoutName, layout.LayoutWidthInMm, layout.LayoutHeightInMm))
                    {
                        Log.Debug(string.Format("SaveStoreResume: State PrepareLayoutSetup exiting with returnResult: {0}. Prepare returns false.", returnResult));

                        return returnResult;
                    }

                    Log.Debug("Start SaveStoreResume, PrepareLayoutSetup successful.");
                }
                else if (mObjectStore.CurrentSaveState == SaveState.DrawPlotWindow)
                {
                    Log.Debug("SaveStoreResume: State DrawPlotWindow");

                    // Uses the same limit rule as Initialized: Count, or 2 when the list is empty.
                    maxSaveIndex = (mObjectStore.ImportedPlotWindowObjects.Count > 0) ? mObjectStore.ImportedPlotWindowObjects.Count : 2;

                    Log.Debug(string.Format("SaveStoreResume: State DrawPlotWindow ImportedPlotWindowObjects.Count: {0}, mObjectStore.CurrentSaveIndex: {1} and maxSaveIndex: {2}", mObjectStore?.ImportedPlotWindowObjects?.Count, mObjectStore?.CurrentSaveIndex, maxSaveIndex));

                    if (mObjectStore.CurrentSaveIndex < mObjectStore.ImportedPlotWindowObjects.Count)
                    {
                        if (mObjectStore.ImportedPlotWindowObjects[mObjectStore.CurrentSaveIndex] != null)
                        {
                            Log.Debug("Start SaveStoreResume, DrawPlotWindow first if passed.");
                            // Each plot window is drawn into the saved layout with the map window
                            // index stored at the same position.
                            if (!mGeoMediaApplicationAccess.DrawPlotWindow(mObjectStore.ImportedLayoutObject, mObjectStore.ImportedPlotWindowObjects[mObjectStore.CurrentSaveIndex], mObjectStore.MapWindowIndices[mObjectStore.CurrentSaveIndex]))
                            {
                                Log.Debug(string.Format("SaveStoreResume: State DrawPlotWindow exiting with returnResult: {0}. DrawPlotWindow returns false.", returnResult));

                                return returnResult;
                            }

                            Log.Debug("Start SaveStoreResume, DrawPlotWindow inner if successful.");
                        }
                    }

                    Log.Debug("Start SaveStoreResume, DrawPlotWindow end.");
                }
                else if (mObjectStore.CurrentSaveState == SaveState.DrawUserSymbol)
                {
                    Log.Debug("SaveStoreResume: State DrawUserSymbol");

                    // The user symbol, title text, line and arc states below all follow one
                    // pattern: the limit is Count (or 2 when empty), one item is drawn per pass,
                    // and a failed draw returns false with the position kept.
                    maxSaveIndex = (mObjectStore.ImportedUserSymbolObjects.Count > 0) ? mObjectStore.ImportedUserSymbolObjects.Count : 2;

                    if (mObjectStore.CurrentSaveIndex < mObjectStore.ImportedUserSymbolObjects.Count)
                    {
                        if (mObjectStore.ImportedUserSymbolObjects[mObjectStore.CurrentSaveIndex] != null)
                        {
                            if (!mGeoMediaApplicationAccess.DrawUserSymbol(mObjectStore.ImportedUserSymbolObjects[mObjectStore.CurrentSaveIndex]))
                            {
                                Log.Debug(string.Format("SaveStoreResume: exiting with returnResult: {0}. DrawUserSymbol returns false.", returnResult));

                                return returnResult;
                            }
                        }
                    }
                }
                else if (mObjectStore.CurrentSaveState == SaveState.DrawNorthSymbol)
                {
                    Log.Debug("SaveStoreResume: State DrawNorthSymbol");

                    maxSaveIndex = (mObjectStore.ImportedNorthSymbolObjects.Count > 0) ? mObjectStore.ImportedNorthSymbolObjects.Count : 2;

                    if (mObjectStore.CurrentSaveIndex < mObjectStore.ImportedNorthSymbolObjects.Count)
                    {
                        if (mObjectStore.ImportedNorthSymbolObjects[mObjectStore.CurrentSaveIndex] != null)
                        {
                            NorthSymbol northSymbol = mObjectStore.ImportedNorthSymbolObjects[mObjectStore.CurrentSaveIndex];

                            // Angle and scale come from the plot window whose WindowIndex equals
                            // the symbol's PlotWindowIndex; with no such window both are 0.
                            if (!mGeoMediaApplicationAccess.DrawNorthSymbolAndScaleBar(northSymbol, WindowAngle(northSymbol.PlotWindowIndex), WindowScale(northSymbol.PlotWindowIndex)))
                            {
                                Log.Debug(string.Format("SaveStoreResume: exiting with returnResult: {0}", returnResult));

                                return returnResult;
                            }
                        }
                    }
                }
                else if (mObjectStore.CurrentSaveState == SaveState.DrawText)
                {
                    Log.Debug("SaveStoreResume: State DrawText");

                    maxSaveIndex = (mObjectStore.ImportedTitleTextObjects.Count > 0) ? mObjectStore.ImportedTitleTextObjects.Count : 2;

                    if (mObjectStore.CurrentSaveIndex < mObjectStore.ImportedTitleTextObjects.Count)
                    {
                        if (mObjectStore.ImportedTitleTextObjects[mObjectStore.CurrentSaveIndex] != null)
                        {
                            if (!mGeoMediaApplicationAccess.DrawTitleText(mObjectStore.ImportedTitleTextObjects[mObjectStore.CurrentSaveIndex]))
                            {
                                Log.Debug(string.Format("SaveStoreResume: exiting with returnResult: {0}", returnResult));

                                return returnResult;
                            }
                        }
                    }
                }
                else if (mObjectStore.CurrentSaveState == SaveState.DrawLine)
                {
                    Log.Debug("SaveStoreResume: State DrawLine");
                    maxSaveIndex = (mObjectStore.ImportedLineObjects.Count > 0) ? mObjectStore.ImportedLineObjects.Count : 2;

                    if (mObjectStore.CurrentSaveIndex < mObjectStore.ImportedLineObjects.Count)
                    {
                        if (mObjectStore.ImportedLineObjects[mObjectStore.CurrentSaveIndex] != null)
                        {
                            if (!mGeoMediaApplicationAccess.DrawLine(mObjectStore.ImportedLineObjects[mObjectStore.CurrentSaveIndex]))
                            {
                                Log.Debug(string.Format("SaveStoreResume: exiting with returnResult: {0}", returnResult));

                                return returnResult;
                            }
                        }
                    }
                }
                else if (mObjectStore.CurrentSaveState == SaveState.DrawArc)
                {
                    Log.Debug("SaveStoreResume: State DrawArc");

                    maxSaveIndex = (mObjectStore.ImportedArcObjects.Count > 0) ? mObjectStore.ImportedArcObjects.Count : 2;

                    if (mObjectStore.CurrentSaveIndex < mObjectStore.ImportedArcObjects.Count)
                    {
                        if (mObjectStore.ImportedArcObjects[mObjectStore.CurrentSaveIndex] != null)
                        {
                            if (!mGeoMediaApplicationAccess.DrawArc(mObjectStore.ImportedArcObjects[mObjectStore.CurrentSaveIndex]))
                            {
                                Log.Debug(string.Format("SaveStoreResume: exiting with returnResult: {0}", returnResult));

                                return returnResult;
                            }
                        }
                    }
                }
                else if (mObjectStore.CurrentSaveState == SaveState.DrawCenterCoords)
                {
                    Log.Debug("SaveStoreResume: State DrawCenterCoords");

                    maxSaveIndex = (mObjectStore.ImportedCenterCoordsObjects.Count > 0) ? mObjectStore.ImportedCenterCoordsObjects.Count : 2;

                    if (mObjectStore.CurrentSaveIndex < mObjectStore.ImportedCenterCoordsObjects.Count)
                    {
                        if (mObjectStore.ImportedCenterCoordsObjects[mObjectStore.CurrentSaveIndex] != null)
                        {
                            CenterCoords centerCoords = mObjectStore.ImportedCenterCoordsObjects[mObjectStore.CurrentSaveIndex];

                            // Both coordinates stay 0 when no imported plot window has the
                            // PlotWindowIndex of these center coordinates; the first matching
                            // window wins.
                            double mapMiddlePointWorldCoordinateX = 0, mapMiddlePointWorldCoordinateY = 0;
                            for (int j = 0; j < mObjectStore.ImportedPlotWindowObjects.Count; j++)
                            {
                                if (mObjectStore.ImportedPlotWindowObjects[j] != null)
                                {
                                    IPlotWindow plotWindow = mObjectStore.ImportedPlotWindowObjects[j];

                                    /***
                                        Check CenterCoordinates are in window
                                    ***/
                                    if (centerCoords.PlotWindowIndex == plotWindow.WindowIndex)
                                    {
                                        mapMiddlePointWorldCoordinateY = plotWindow.WindowMiddlePointWorldCoordinateY;
                                        mapMiddlePointWorldCoordinateX = plotWindow.WindowMiddlePointWorldCoordinateX;

                                        break;
                                    }
                                }
                            }

                            // This is a custom numeric format in which each 0 is a digit
                            // placeholder and the spaces print as they stand. So 5432109.7 becomes
                            // "5 432 110" and 12345 becomes "0 012 345".
                            string formatter = "0 000 000";
                            if (!string.IsNullOrEmpty(centerCoords.Format))
                            {
                                // A format supplied by the center coordinates has its apostrophes,
                                // number signs, points and commas escaped with a backslash. .NET
                                // then prints them as literal characters instead of reading them
                                // as quote, digit, decimal or group markers.
                                formatter = centerCoords.Format.Replace("'", "\\'").Replace("#", "\\#").Replace(".", "\\.").Replace(",", "\\,");
                            }

                            // Only the two placeholders are replaced; any other text in Pattern is
                            // drawn as it stands. The pattern is put back after drawing, so a
                            // later save fills in the values of then.
                            string pattern = centerCoords.Pattern;
                            if (centerCoords.Pattern.Contains("%WindowCenterCoordinateE%"))
                            {
                                // The E placeholder receives the Y middle-point value, and the N
                                // placeholder below receives the X value.
                                centerCoords.Pattern = centerCoords.Pattern.Replace("%WindowCenterCoordinateE%", mapMiddlePointWorldCoordinateY.ToString(formatter));
                            }
                            if (centerCoords.Pattern.Contains("%WindowCenterCoordinateN%"))
                            {
                                centerCoords.Pattern = centerCoords.Pattern.Replace("%WindowCenterCoordinateN%", mapMiddlePointWorldCoordinateX.ToString(formatter));
                            }
                           
                            // The result is checked only after the restore, so even a failed draw
                            // leaves the placeholder pattern in place for a retry of this same
                            // item.
                            bool drawn = mGeoMediaApplicationAccess.DrawCenterCoords(centerCoords);
                            centerCoords.Pattern = pattern;
                            if (!drawn)
                            {
                                return returnResult;
                            }
                        }
                    }
                }
                else
                {
                    Log.Debug("SaveStoreResume: State Else, calling complete on mGeoMediaApplicationAccess and settings state to Idle.");
                    // Any state not handled above ends the save: Complete is called once and the
                    // state becomes Idle, which also ends the loop.
                    mGeoMediaApplicationAccess.Complete();

                    mObjectStore.CurrentSaveState = SaveState.Idle;
                }

                // Idle is skipped here, so a finished save does not move the index.
                if (mObjectStore.CurrentSaveState != SaveState.Idle)
                {
                    Log.Debug("SaveStoreResume: State Not Idle, increasing CurrentSaveIndex by one.");
                    mObjectStore.CurrentSaveIndex++;

                    // The test is "greater than", not "greater or equal", so each item state makes
                    // maxSaveIndex + 1 passes. With 3 lines, indices 0, 1 and 2 are drawn and
                    // index 3 draws nothing; once the index reaches 4, the state moves on.
                    if (mObjectStore.CurrentSaveIndex > maxSaveIndex)
                    {
                        Log.Debug(string.Format("SaveStoreResume: State Not Idle, CurrentSaveIndex {0} bigger than maxSaveIndex: {1}.", mObjectStore.CurrentSaveIndex, maxSaveIndex));

                        // Moves to the next SaveState value, so the order of the steps follows the
                        // order of the enum's values.
                        mObjectStore.CurrentSaveState++;
                        mObjectStore.CurrentSaveIndex = 0;
                    }
                }

                // Checked after every pass, once the position has moved on. A suspension therefore
                // returns true, and a later SaveStoreResume continues with the next item rather
                // than repeating this one.
                if (mGeoMediaApplicationAccess.OperationSuspended)
                {
                    returnResult = true;

                    Log.Debug(string.Format("SaveStoreResume: OperationSuspended: exiting with returnResult: {0}", returnResult));

                    return returnResult;
                }

                // A restart request also ends this call with true; the flag stays set until
                // Restart reads and clears it.
                if (mGeoMediaApplicationAccess.DoRestart)
                {
                    returnResult = true;

                    Log.Debug(string.Format("SaveStoreResume: DoRestart: exiting with returnResult: {0}", returnResult));

                    return returnResult;
                }
            }

            // Reached only when the loop finds Idle, including when SaveStoreResume is called with
            // no save in progress.
            returnResult = true;

            Log.Debug(string.Format("SaveStoreResume: exiting with returnResult: {0}", returnResult));

            return returnResult;
        }

        /// <summary>
        /// Returns the rotation angle in gon of the first non-null plot window whose WindowIndex
        /// matches, or 0 when none matches. It supplies the angle for north symbols.
        /// </summary>
        [Vb6Reference("WinAngle")]
        private double WindowAngle(int plotWindowIndex)
        {
            for (int i = 0; i < mObjectStore.ImportedPlotWindowObjects.Count; i++)
            {
                if (mObjectStore.ImportedPlotWindowObjects[i] != null)
                {
                    IPlotWindow plotWindow = mObjectStore.ImportedPlotWindowObjects[i];
                    if (plotWindowIndex == plotWindow.WindowIndex)
                    {
                        return plotWindow.RotationAngleOfSituationInGon;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Uses the same lookup as WindowAngle but returns the window's scale, or 0 when no window
        /// matches.
        /// </summary>
        private Int32 WindowScale(int plotWindowIndex)
        {
            for (int i = 0; i < mObjectStore.ImportedPlotWindowObjects.Count; i++)
            {
                if (mObjectStore.ImportedPlotWindowObjects[i] != null)
                {
                    IPlotWindow plotWindow = mObjectStore.ImportedPlotWindowObjects[i];
                    if (plotWindowIndex == plotWindow.WindowIndex)
                    {
                        return plotWindow.WindowScale;
                    }
                }
            }

            return 0;
        }

        [Vb6Reference("ExecDirectQuery")]
        public int ExecuteDirectQuery(string query, string columnName, ref List<string> elementText)
        {
            if (mGeoMediaApplicationAccess == null)
            {
                // Returns 0 without running the query when the access object has been dropped;
                // otherwise the result and elementText come from the access object.
                return 0;
            }

            return mGeoMediaApplicationAccess.ExecuteDirectQuery(query, columnName, ref elementText);
        }

        public void SaveLayout(Layout layout)
        {
            // Replaces any layout saved before; a null argument makes LayoutSaved false again.
            mObjectStore.ImportedLayoutObject = layout;
        }

        [Vb6Reference("SavePlotWin")]
        public void SavePlotWindow(PlotWindow plotWindow)
        {
            mObjectStore.ImportedPlotWindowObjects.Add(plotWindow);
            // The map window index is requested from the access object at save time rather than at
            // draw time, so it reflects the map windows present during the import.
            mObjectStore.MapWindowIndices.Add(mGeoMediaApplicationAccess.GetMapWindowIndex(plotWindow));
        }

        [Vb6Reference("SaveNorthSym")]
        public void SaveNorthSymbol(NorthSymbol northSymbol)
        {
            // Items are appended in call order, and SaveStoreResume draws each list in that same
            // order; the same holds for the Save methods below.
            mObjectStore.ImportedNorthSymbolObjects.Add(northSymbol);
        }

        [Vb6Reference("SaveUserSym")]
        public void SaveUserSymbol(UserSymbol userSymbol)
        {
            mObjectStore.ImportedUserSymbolObjects.Add(userSymbol);
        }

        public void SaveTitleText(TitleText titleText)
        {
            mObjectStore.ImportedTitleTextObjects.Add(titleText);
        }

        public void SaveLine(Line line)
        {
            mObjectStore.ImportedLineObjects.Add(line);
        }

        public void SaveArc(Arc arc)
        {
            mObjectStore.ImportedArcObjects.Add(arc);
        }

        public void SaveCenterCoords(CenterCoords centerCoords)
        {
            mObjectStore.ImportedCenterCoordsObjects.Add(centerCoords);
        }

        public bool SaveStoreDone
        {
            get
            {
                // True before any save, after a save has run to its end, and after ResetStore.
                // False while a save is suspended, waiting after a restart request, or stopped by
                // a failed step.
                return mObjectStore.CurrentSaveState == SaveState.Idle;
            }
        }

        public bool QueryNextItem(QueryItem queryItem)
        {
            // A null item is refused here rather than passed on to the access object.
            if (mGeoMediaApplicationAccess == null || queryItem == null)
            {
                return false;
            }

            if (mGeoMediaApplicationAccess.NextQueryResult(queryItem))
            {
                return true;
            }

            return false;
        }

        [Vb6Reference("ClrApp")]
        public void ClearApp()
        {
            if (mGeoMediaApplicationAccess == null)
            {
                return;
            }

            // Only the reference is dropped; the object store keeps its contents.
            mGeoMediaApplicationAccess = null;
        }

        #region IDisposable Support
        [Vb6Reference("Class_Terminate")]
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Only an explicit Dispose empties the store and releases the access object;
                    // the finalizer path (disposing false) just marks the object as disposed.
                    ResetStore();
                    mGeoMediaApplicationAccess = null;
                }

                disposedValue = true;
            }
        }

        ~TargetSystem()
        {
            // Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
            Dispose(false);
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
