/*
 * Holds the application settings. An interface exposes them as properties and index-based lookups
 * for fonts, pens, sort fields, symbols, plot window names and render file names. It also declares
 * file load and save, an initial check against an application path, and window position storage.
 * The classes in the nested Configuration namespace are plain property bags that group the same
 * kinds of settings, with int-keyed dictionaries for indexed entries and a separate object for
 * image rendering values. They carry no logic, so any range or consistency rule must be kept by
 * the code that fills them.
 */
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.Common.Enums;
using BraviTra.Plot.ResourceAccess.GeoSystemAccess;
using BraviTra.Plot.UI;
using log4net;
using System.Collections.Generic;
using System.Xml.Schema;

namespace BraviTra.Plot.BusinessLogic
{
    /// <summary>
    /// Indexed settings are reached through methods that take an int and return one value per call,
    /// so callers never hold the underlying collections.
    /// </summary>
    interface IApplicationConfiguration
    {
        bool AutoDisplay { get; set; }
        bool AutoMap { get; }
        OutputMode AutoOutput { get; set; }
        string ConfigurationFileName { get; }
        bool FontBold(int index);
        bool FontItalic(int index);
        bool FontUnderline(int index);
        string FontName(int index);
        int PenColor(int index);
        double PenWidth(int index);
        string PlotWindowName(int id);
        string QueryName { get; set; }
        bool SingleStep { get; set; }
        bool SpatialFilter { get; set; }
        string QueryFilter { get; set; }
        string QuerySort { get; set; }
        int RenderResolution { get; set; }
        ImageFormat RenderFormat { get; set;  }
        string RenderNamePrefix { get; set; }
        NameMode RenderNamingMode { get; set; }
        string RenderPath { get; set; }
        int RenderQuality { get; set; }
        bool QuerySortOrderIsDesc(int index);
        string QuerySortFieldName(int index);
        string RenderFileName(int position, string suffix);
        bool SkipVariables { get; set; }
        string LDFDirectoryPath { get; set; }
        string SymbolFileName(int symbolNumber);
        double SymbolSize(int symbolNumber);

        bool LoadConfigurationFromFile(string fileName);
        bool SaveConfigurationToFile(string fileName);

        bool InitCheck(string appPath);

        /// <summary>
        /// The coordinates are passed by ref, so the caller must assign them before the call; the
        /// bool result comes back separately from the values written into them.
        /// </summary>
        bool ReadWindowPosition(string windowName, ref int xPosition, ref int yPosition);
        void WriteWindowPosition(string windowName, int xPosition, int yPosition);
    }
}

namespace BraviTra.Plot.BusinessLogic.Configuration
{
    /// <summary>
    /// Every dictionary property starts as an empty dictionary. The strings and RenderParameter
    /// start as null, and the bools and the enum start at their default values, so readers must
    /// check those before use.
    /// </summary>
    class ConfigurationTable
    {
        public string LDFDirectoryPath
        {
            get;
            set;
        }

        public bool AutoMapWindowAssignment
        {
            get;
            set;
        }

        public OutputMode AutoOutput
        {
            get;
            set;
        }

        /// <summary>
        /// Keyed by int, while each value also carries its own WindowIndex; nothing in these
        /// classes keeps the key and that index equal.
        /// </summary>
        public Dictionary<int, PlotWindowInformation> PlotWindowInformation
        {
            get;
            set;
        } = new Dictionary<int, PlotWindowInformation>();

        public Dictionary<int, SymbolInformation> SymbolInformation
        {
            get;
            set;
        } = new Dictionary<int, SymbolInformation>();

        /// <summary>
        /// Has no initializer, so this stays null until a RenderParameter is assigned.
        /// </summary>
        public RenderParameter RenderParameter
        {
            get;
            set;
        }

        public string QueryName
        {
            get;
            set;
        }

        public string QueryFilter
        {
            get;
            set;
        }

        /// <summary>
        /// Each int key maps to one field name plus a descending flag.
        /// </summary>
        public Dictionary<int, SortCriteria> QuerySort
        {
            get;
            set;
        } = new Dictionary<int, SortCriteria>();

        public bool UseSpatialFilter
        {
            get;
            set;
        }

        public bool AutoLegendEntriesDisplayOn
        {
            get;
            set;
        }

        public Dictionary<int, FontInformation> FontInformation
        {
            get;
            set;
        } = new Dictionary<int, FontInformation>();

        public Dictionary<int, double> LineWidthIndex
        {
            get;
            set;
        } = new Dictionary<int, double>();

        public Dictionary<int, int> LineType
        {
            get;
            set;
        } = new Dictionary<int, int>();

        public Dictionary<int, int> ColorLut
        {
            get;
            set;
        } = new Dictionary<int, int>();

        public bool SingleStepRequest
        {
            get;
            set;
        }

        public bool SkipForDefinedVariables
        {
            get;
            set;
        }

        public string SymbolPathName
        {
            get;
            set;
        }
    }

    class FontInformation
    {
        public string FontName
        {
            get;
            set;
        }

        public BraviTra.Plot.Common.Enums.FontType FontStyle
        {
            get;
            set;
        }
    }

    class PlotWindowInformation
    {
        public int WindowIndex
        {
            get;
            set;
        }

        public string WindowName
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Groups the image output values; resolution and quality are plain ints with no range check in
    /// this class.
    /// </summary>
    class RenderParameter
    {
        public string ImageFileOutputPath
        {
            get;
            set;
        }

        public NameMode ImageFileNamingMode
        {
            get;
            set;
        }

        public string ImageFileNamePrefix
        {
            get;
            set;
        }

        public ImageFormat ImageFileFormat
        {
            get;
            set;
        }

        public int ImageResolutionInDpi
        {
            get;
            set;
        }

        public int ImageQuality
        {
            get;
            set;
        }
    }

    class SortCriteria
    {
        public string FieldName
        {
            get;
            set;
        }

        public bool OrderDesc
        {
            get;
            set;
        }
    }

    class SymbolInformation
    {
        public string SymbolFileName
        {
            get;
            set;
        }

        public double SymbolSizeInM
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The only public class here; it pairs a window name with the upper-left pixel coordinates as
    /// ints.
    /// </summary>
    public class WindowPosition
    {
        public string Name { get; set; }
        public int LeftUpperPixelCoordinateX { get; set; }
        public int LeftUpperPixelCoordinateY { get; set; }
    }
}
