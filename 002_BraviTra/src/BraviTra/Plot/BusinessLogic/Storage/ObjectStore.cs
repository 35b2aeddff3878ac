using System.Collections.Generic;
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.BusinessLogic.LdfObjectDefinition;

namespace BraviTra.Plot.BusinessLogic.Storage
{
    [Vb6Reference("ObjStoreT")]
    class ObjectStore
    {
        public ObjectStore()
        {
            MapWindowIndices = new List<int>();
            ImportedPlotWindowObjects = new List<IPlotWindow>();
            ImportedUserSymbolObjects = new List<UserSymbol>();
            ImportedNorthSymbolObjects = new List<NorthSymbol>();
            ImportedTitleTextObjects = new List<TitleText>();
            ImportedLineObjects = new List<Line>();
            ImportedArcObjects = new List<Arc>();
            ImportedCenterCoordsObjects = new List<CenterCoords>();
        }

        [Vb6Reference("LDFVersion")]
        public int CurrentLdfVersion { get; set; }

        [Vb6Reference("SaveState")]
        public SaveState CurrentSaveState { get; set; }

        [Vb6Reference("SaveIdx")]
        public int CurrentSaveIndex { get; set; }

        /// <summary>
        /// Indexes of the map window list; where they got "stored"
        /// </summary>
        [Vb6Reference("mapwinidx")]
        public List<int> MapWindowIndices { get; set; }

        [Vb6Reference("layoutobj")]
        public Layout ImportedLayoutObject { get; set; }

        [Vb6Reference("plotwinobj")]
        public List<IPlotWindow> ImportedPlotWindowObjects { get; set; }

        [Vb6Reference("usersymobj")]
        public List<UserSymbol> ImportedUserSymbolObjects { get; set; }

        [Vb6Reference("northsymobj")]
        public List<NorthSymbol> ImportedNorthSymbolObjects { get; set; }

        [Vb6Reference("titletextobj")]
        public List<TitleText> ImportedTitleTextObjects { get; set; }

        [Vb6Reference("lineobj")]
        public List<Line> ImportedLineObjects { get; set; }

        [Vb6Reference("arcobj")]
        public List<Arc> ImportedArcObjects { get; set; }

        public List<CenterCoords> ImportedCenterCoordsObjects { get; set; }
    }
}
