/*
 * Declares the target system that LDF objects are written into: read-only layout size, defaults
 * and current world position, query iteration and direct queries, and one Save method per object
 * type. It extends IDisposable, so its owner must dispose it. The TitleText and Line classes
 * refuse a target whose LayoutSaved is false, and they check coordinates against LayoutWidth and
 * LayoutDepth.
 */
using BraviTra.Plot.BusinessLogic.LdfObjectDefinition;
using BraviTra.Plot.ResourceAccess.GeoSystemAccess;
using System;
using System.Collections.Generic;

namespace BraviTra.Plot.BusinessLogic
{
    interface ITargetSystem : IDisposable
    {
        #region Properties
        /// <summary>
        /// In the shown validators LayoutDepth bounds X coordinates and LayoutWidth bounds Y
        /// coordinates, both inclusive and starting at 0.
        /// </summary>
        double LayoutDepth { get; }

        /// <summary>
        /// TitleText and Line constructors throw ArgumentException while this is false, so the
        /// layout must be saved before those objects are created.
        /// </summary>
        bool LayoutSaved { get; }

        double LayoutWidth { get; }

        int MainApplicationWindowHandle { get; }

        int DefaultTitleLineWeight { get; }

        int DefaultTitleColor { get; }

        int DefaultFontType { get; }

        double DefaultFontSizeInMillimeter { get; }

        int FirstPlotWindowIndex { get; }

        int DefaultNorthSymbolLineWeight { get; }

        int DefaultNorthSymbol { get; }

        int DefaultNorthSymbolColor { get; }

        int DefaultPlotWindowBorderLineWeight { get; }

        int DefaultPlotWindowBorderColor { get; }

        double CurrentWorldCoordinateY { get; }

        double CurrentWorldCoordinateX { get; }

        double CurrentWorldRotationAngleInGon { get; }

        int CurrentScale { get; }

        IApplicationConfiguration CurrentApplicationConfiguration { get; }

        bool SaveStoreDone { get; }

        int CurrentLdfVersion { get; }
        #endregion

        bool PlotWindowExists(int plotWindowIndex);

        void ClearDisplayQuery();

        List<string> GetQueryList();

        bool TestApplicationConfiguration(IApplicationConfiguration applicationConfiguration);

        int GetFreeWindowIndex();

        bool IsInitialized();

        QueryItem QueryFirstItem();

        bool QueryNextItem(QueryItem queryItem);

        bool Restart();

        bool SaveStore();

        void ResetStore();

        void SaveHeader(Header header);

        /// <summary>
        /// The list is passed by ref, so the implementation may replace the caller's list instance,
        /// not only add to it.
        /// </summary>
        int ExecuteDirectQuery(string query, string columnName, ref List<string> elementText);

        void SaveLayout(Layout layout);

        void SavePlotWindow(PlotWindow plotWindow);

        void SaveNorthSymbol(NorthSymbol northSymbol);

        void SaveUserSymbol(UserSymbol userSymbol);

        void SaveTitleText(TitleText titleText);

        void SaveLine(Line line);

        void SaveArc(Arc arc);

        void SaveCenterCoords(CenterCoords centerCoords);

        bool SaveStoreResume();

        void ClearApp();
    }
}
