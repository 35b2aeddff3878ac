using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using BraviTra.Plot.BusinessLogic.Configuration;
using BraviTra.Plot.Common;
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.Common.Enums;
using BraviTra.Plot.Common.Extensions;
using BraviTra.Plot.Common.IO;
using BraviTra.Plot.ResourceAccess;
using log4net;

namespace BraviTra.Plot.BusinessLogic
{
    /// <summary>
    /// Manages the configuration for BraviTra LDF
    /// </summary>
    // Note: Coding convention Hungarian application notation used
    // ReSharper disable once InconsistentNaming
    internal class ApplicationConfiguration : IApplicationConfiguration, IDisposable
    {
        private const string DefaultImageNamePrefix = "LDF";
        private const int DefaultImageQuality = 15;

        // ReSharper disable InconsistentNaming
        private const int MaxPlotWinEntries = 32;
        private const int MaxPenWidthIndex = 255;
        private const int MaxSymbolInfo = 255;
        private const int MaxFontInfo = 15;
        private const int MaxLineType = 127;
        private const int MaxColorLut = 255;

        private const int MinValueZero = 0;
        private const int MinValueOne = 1;

        // ReSharper restore InconsistentNaming

        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private ConfigurationTable mConfigurationTable;
        private string mConfigurationFileName;
        private string mDefaultSymbolPathName = string.Empty;

        private IFileSystemAdapter mFileAdapter;
        private IRegistryAccess mRegistryAccess;

        private Dictionary<string, ConfigurationFileSection> mSectionHeaders;
        private Dictionary<string, ConfigurationFileKey> mAttributeKeys;
        private Dictionary<ConfigurationFileSection, string> mSectionComments;

        private List<WindowPosition> mWindowPositions;

        private bool disposedValue;

        public ApplicationConfiguration(IFileSystemAdapter fileAdapter, IRegistryAccess registryAccess)
        {
            mFileAdapter = fileAdapter;
            mRegistryAccess = registryAccess;

            mSectionHeaders = new Dictionary<string, ConfigurationFileSection>();
            foreach (string name in Enum.GetNames(typeof(ConfigurationFileSection)))
            {
                // Headers are stored upper-cased in brackets. The loader upper-cases each header
                // line, so headers in the file are matched regardless of case.
                mSectionHeaders.Add("[" + name.ToUpper() + "]", (ConfigurationFileSection)Enum.Parse(typeof(ConfigurationFileSection), name));
            }

            mAttributeKeys = new Dictionary<string, ConfigurationFileKey>();
            foreach (string name in Enum.GetNames(typeof(ConfigurationFileKey)))
            {
                // Keys are stored upper-cased, and attribute names from the file are upper-cased
                // before lookup, so key names are matched regardless of case.
                mAttributeKeys.Add(name.ToUpper(), (ConfigurationFileKey)Enum.Parse(typeof(ConfigurationFileKey), name));
            }

            mSectionComments = new Dictionary<ConfigurationFileSection, string>();
            Type enumType = typeof(ConfigurationFileSection);
            foreach (ConfigurationFileSection section in Enum.GetValues(enumType).Cast<ConfigurationFileSection>())
            {
                CommentAttribute commentAttribute = (CommentAttribute)enumType.GetMember(section.ToString())[0].GetCustomAttributes(typeof(CommentAttribute), false).FirstOrDefault();

                string comment = commentAttribute != null ? commentAttribute.Comment : string.Empty;

                mSectionComments.Add(section, comment);
            }

            mWindowPositions = new List<WindowPosition>();
        }

        /// <summary>
        /// Gets or sets a value indicating whether the legend entries are automatically set.
        /// </summary>
        /// <value>
        ///   <c>true</c> if legend entries are set automatically; otherwise, <c>false</c>. 
        /// </value>
        [Vb6Reference("AutoDisp")]
        public bool AutoDisplay
        {
            get { return mConfigurationTable.AutoLegendEntriesDisplayOn; }
            set
            {
                mConfigurationTable.AutoLegendEntriesDisplayOn = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the map windows are auto assigned.
        /// </summary>
        /// <value>
        /// <c>true</c> if auto assigned; otherwise, <c>false</c>.
        /// </value>
        [Vb6Reference("AutoMap")]
        public bool AutoMap => mConfigurationTable.AutoMapWindowAssignment;

        /// <summary>
        /// Gets or sets the automatic print / auto output mode (LayoutSheet if the value is not defined).
        /// </summary>
        /// <value>
        /// The automatic print mode.
        /// </value>
        [Vb6Reference("AutoPrt")]
        public OutputMode AutoOutput
        {
            get
            {
                // The table can hold any integer cast to OutputMode, so undefined values fall back
                // to LayoutSheet here as well as in the setter.
                if (Enum.IsDefined(typeof(OutputMode), mConfigurationTable.AutoOutput))
                {
                    return mConfigurationTable.AutoOutput;
                }

                return OutputMode.LayoutSheet;
            }
            set
            {
                if (Enum.IsDefined(typeof(OutputMode), value))
                {
                    mConfigurationTable.AutoOutput = value;
                }
                else
                {
                    mConfigurationTable.AutoOutput = OutputMode.LayoutSheet;
                }
            }
        }

        /// <summary>
        /// Gets the name of the configuration file.
        /// </summary>
        /// <value>
        /// The name of the configuration file.
        /// </value>
        [Vb6Reference("FileName")]
        public string ConfigurationFileName => mConfigurationFileName;

        /// <summary>
        /// Gets or sets the name of the query.
        /// </summary>
        /// <value>
        /// The name of the query.
        /// </value>
        [Vb6Reference("QueryName")]
        public string QueryName
        {
            get { return mConfigurationTable.QueryName; }
            set { mConfigurationTable.QueryName = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [single step].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [single step]; otherwise, <c>false</c>.
        /// </value>
        [Vb6Reference("SingleStep")]
        public bool SingleStep
        {
            get { return mConfigurationTable.SingleStepRequest; }
            set { mConfigurationTable.SingleStepRequest = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [spatial filter] is used..
        /// </summary>
        /// <value>
        ///   <c>true</c> if [spatial filter]; otherwise, <c>false</c>.
        /// </value>
        [Vb6Reference("SpatialFltr")]
        public bool SpatialFilter
        {
            get { return mConfigurationTable.UseSpatialFilter; }
            set { mConfigurationTable.UseSpatialFilter = value; }
        }

        /// <summary>
        /// Gets or sets the query filter.
        /// </summary>
        /// <value>
        /// The query filter.
        /// </value>
        [Vb6Reference("QueryFilter")]
        public string QueryFilter
        {
            get { return mConfigurationTable.QueryFilter; }
            set { mConfigurationTable.QueryFilter=value; }
        }

        /// <summary>
        /// Gets or sets the sorting mode for the query.
        /// </summary>
        [Vb6Reference("QuerySort")]
        public string QuerySort
        {
            get { return QuerySortToString(); }
            // The setter parses straight into the live table using the same rules as the QuerySort
            // key in the file, after the fields set before are dropped.
            set { mConfigurationTable.QuerySort.Clear(); AssignQuerySortValues(ref mConfigurationTable, value); }
        }

        /// <summary>
        /// Gets or sets the render resolution (Basically the dots per inch of the generated image).
        /// </summary>
        /// <value>
        ///   The render resolution.
        /// </value>
        [Vb6Reference("RenderResolution")]
        public int RenderResolution
        {
            get { return mConfigurationTable.RenderParameter.ImageResolutionInDpi; }
            set
            {
                // The setter clamps to 72..2400 dpi. The loader instead skips out-of-range values,
                // leaving the default of 300.
                if (value < 72)
                {
                    mConfigurationTable.RenderParameter.ImageResolutionInDpi = 72;
                }
                else if (value > 2_400)
                {
                    mConfigurationTable.RenderParameter.ImageResolutionInDpi = 2_400;
                }
                else
                {
                    mConfigurationTable.RenderParameter.ImageResolutionInDpi = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the render image format (BMP, GIF, JPG, ...).
        /// </summary>
        /// <value>
        /// The render format.
        /// </value>
        [Vb6Reference("RenderFormat")]
        public ImageFormat RenderFormat
        {
            get { return mConfigurationTable.RenderParameter.ImageFileFormat; }
            set
            {
                // Only negative values are replaced; any non-negative value is stored as given.
                if ((int)value < 0)
                {
                    mConfigurationTable.RenderParameter.ImageFileFormat = ImageFormat.BMP;
                }
                else
                {
                    mConfigurationTable.RenderParameter.ImageFileFormat = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the render image name prefix.
        /// </summary>
        /// <value>
        /// The render image name prefix.
        /// </value>
        [Vb6Reference("RenderNamePrefix")]
        public string RenderNamePrefix
        {
            get { return mConfigurationTable.RenderParameter.ImageFileNamePrefix; }
            // The value must not be null, because Trim is called on it.
            set { mConfigurationTable.RenderParameter.ImageFileNamePrefix = value.Trim(); }
        }

        /// <summary>
        /// Gets or sets the render image name mode.
        /// </summary>
        /// <value>
        /// The render image name mode.
        /// </value>
        [Vb6Reference("RenderNamingMode")]
        public NameMode RenderNamingMode
        {
            get { return mConfigurationTable.RenderParameter.ImageFileNamingMode; }
            set
            {
                if ((int)value < 0)
                {
                    mConfigurationTable.RenderParameter.ImageFileNamingMode = NameMode.Enumerate;
                }
                else
                {
                    mConfigurationTable.RenderParameter.ImageFileNamingMode = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the render output path.
        /// </summary>
        /// <value>
        /// The render output path.
        /// </value>
        [Vb6Reference("RenderPath")]
        public string RenderPath
        {
            get { return mConfigurationTable.RenderParameter.ImageFileOutputPath; }
            set
            {
                // Null or empty keeps the previous path, but a whitespace-only value is trimmed
                // and stored as empty.
                if (!string.IsNullOrEmpty(value))
                {
                    mConfigurationTable.RenderParameter.ImageFileOutputPath = value.Trim();
                }
            }
        }

        /// <summary>
        /// Gets or sets the render quality. Value range from 1 = maximum compression (bad quality) to 200 = no compression
        /// Base value is 15 = no visible quality loss versus quaster performance.
        /// </summary>
        /// <value>
        ///   The render quality.
        /// </value>
        [Vb6Reference("RenderQuality")]
        public int RenderQuality
        {
            get { return mConfigurationTable.RenderParameter.ImageQuality; }
            set
            {
                // The setter clamps to 1..200. The loader skips values outside that range and
                // keeps the default of 15.
                if (value < 1)
                {
                    // Max compression
                    mConfigurationTable.RenderParameter.ImageQuality = 1;
                }
                else if (value > 200)
                {
                    // No compression
                    mConfigurationTable.RenderParameter.ImageQuality = 200;
                }
                else
                {
                    mConfigurationTable.RenderParameter.ImageQuality = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [skip variables].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [skip variables]; otherwise, <c>false</c>.
        /// </value>
        [Vb6Reference("SkipVars")]
        public bool SkipVariables
        {
            get { return mConfigurationTable.SkipForDefinedVariables; }
            set { mConfigurationTable.SkipForDefinedVariables = value; }
        }

        /// <summary>
        /// Gets or sets the LDF directory path.
        /// </summary>
        /// <value>
        /// The LDF directory path.
        /// </value>
        [Vb6Reference("LDFPath")]
        public string LDFDirectoryPath
        {
            // This never returns null, even when the table holds no path.
            get { return mConfigurationTable.LDFDirectoryPath ?? string.Empty; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    mConfigurationTable.LDFDirectoryPath = value;
                }
            }
        }

        /// <summary>
        /// Loads the BraviTra LDF configuration from file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        [Vb6Reference("LoadFromFile")]
        public bool LoadConfigurationFromFile(string fileName)
        {
            bool result = false;
            ConfigurationFileSection? currentSection = null;

            if (!mFileAdapter.Exists(fileName))
            {
                return result;
            }

            Log.Info("Loading configuration from file " + fileName);

            // The load fills a separate table and replaces the live one only after every line has
            // been read. A missing file or a read failure leaves the current configuration
            // untouched.
            ConfigurationTable tempConfigurationTable = new ConfigurationTable();
            // Keys absent from the file take these defaults, not the values from the previously
            // loaded file.
            tempConfigurationTable.LDFDirectoryPath = Environment.CurrentDirectory;
            // This stays empty until InitCheck has set the default symbol folder.
            tempConfigurationTable.SymbolPathName = mDefaultSymbolPathName;
            tempConfigurationTable.RenderParameter = LoadDefaultRenderParameter();
            tempConfigurationTable.QueryName = string.Empty;
            tempConfigurationTable.QueryFilter = string.Empty;

            try
            {
                foreach (string configurationLine in mFileAdapter.ReadAllLines(fileName))
                {
                    string line = configurationLine;

                    // A ';' anywhere starts a comment, so no value can contain ';'. A value saved
                    // with one is read back only up to that character.
                    int indexOfComment = line.IndexOf(";");

                    // Comment line
                    if (indexOfComment == 0)
                    {
                        continue;
                    }

                    // Inline comment
                    if (indexOfComment > 0)
                    {
                        // A line with only whitespace before its ';' ends up here and becomes
                        // empty after the trim below, so it is skipped.
                        line = line.ExtractSubstring(0, indexOfComment);
                    }

                    // Remove whitespaces and tabs from the start and the end of the line
                    line = line.Trim();

                    // Currentline empty?
                    if (string.IsNullOrEmpty(line))
                    {
                        continue;
                    }

                    if (line.StartsWith("[")) // Section found
                    {
                        line = line.ToUpper();
                        // An unrecognised header leaves the current section unchanged, so the keys
                        // after it are read into the previous section.
                        if (mSectionHeaders.ContainsKey(line))
                        {
                            currentSection = mSectionHeaders[line];
                        }
                    }
                    else
                    {
                        // The split is at the first '=', so a value may itself contain '='.
                        int indexOfEquals = line.IndexOf('=');

                        if (indexOfEquals < 0)
                        {
                            continue;
                        }

                        string attribute = line.ExtractSubstring(0, indexOfEquals).Trim().ToUpper();
                        string value = line.ExtractSubstring(indexOfEquals + 1).Trim();

                        // Keys that come before the first recognised header are ignored.
                        if (!currentSection.HasValue)
                        {
                            continue;
                        }

                        switch (currentSection.Value)
                        {
                            case ConfigurationFileSection.Common:
                            {
                                if (!mAttributeKeys.ContainsKey(attribute))
                                {
                                    // This continue applies to the foreach over lines, not the
                                    // switch, so the rest of the line is dropped. The same holds
                                    // for every continue below.
                                    continue;
                                }

                                if (mAttributeKeys[attribute] == ConfigurationFileKey.LDFPath)
                                {
                                    tempConfigurationTable.LDFDirectoryPath = value;
                                }
                                else if (mAttributeKeys[attribute] == ConfigurationFileKey.SymPath)
                                {
                                    tempConfigurationTable.SymbolPathName = value;
                                }
                                else if (mAttributeKeys[attribute] == ConfigurationFileKey.AutoMapSelect)
                                {
                                    // Only the exact text "1" means true; "true", "yes" or " 1"
                                    // inside the value all read as false. This matches the "1"/"0"
                                    // written by the bool AppendLine.
                                    tempConfigurationTable.AutoMapWindowAssignment = value == "1";
                                }
                                else if (mAttributeKeys[attribute] == ConfigurationFileKey.AutoPrint)
                                {
                                    // Enum.TryParse accepts both member names and numbers, and
                                    // IsDefined then rejects numbers that are not members. Save
                                    // writes the number.
                                    if (!Enum.TryParse(value, out OutputMode outputMode) ||
                                        !Enum.IsDefined(typeof(OutputMode), outputMode))
                                    {
                                        continue;
                                    }

                                    tempConfigurationTable.AutoOutput = outputMode;
                                }
                                else if (mAttributeKeys[attribute] == ConfigurationFileKey.QueryName)
                                {
                                    tempConfigurationTable.QueryName = value;
                                }
                                else if (mAttributeKeys[attribute] == ConfigurationFileKey.QueryFilter)
                                {
                                    tempConfigurationTable.QueryFilter = value;
                                }
                                else if (mAttributeKeys[attribute] == ConfigurationFileKey.QuerySort)
                                {
                                    AssignQuerySortValues(ref tempConfigurationTable, value);
                                }
                                else if (mAttributeKeys[attribute] == ConfigurationFileKey.UseSpatialFilter)
                                {
                                    tempConfigurationTable.UseSpatialFilter = value == "1";
                                }
                                else if (mAttributeKeys[attribute] == ConfigurationFileKey.AutoDisplayOn)
                                {
                                    tempConfigurationTable.AutoLegendEntriesDisplayOn = value == "1";
                                }
                                else if (mAttributeKeys[attribute] == ConfigurationFileKey.QuerySingleStep)
                                {
                                    tempConfigurationTable.SingleStepRequest = value == "1";
                                }
                                else if (mAttributeKeys[attribute] == ConfigurationFileKey.SkipDefinedVars)
                                {
                                    tempConfigurationTable.SkipForDefinedVariables = value == "1";
                                }

                                break;
                            }

                            case ConfigurationFileSection.RenderPrm:
                            {
                                if (!mAttributeKeys.ContainsKey(attribute))
                                {
                                    continue;
                                }

                                if (mAttributeKeys[attribute] == ConfigurationFileKey.ImagePath)
                                {
                                    tempConfigurationTable.RenderParameter.ImageFileOutputPath = value;
                                }
                                else if (mAttributeKeys[attribute] == ConfigurationFileKey.NamePrefix)
                                {
                                    tempConfigurationTable.RenderParameter.ImageFileNamePrefix = value;
                                }
                                else if (mAttributeKeys[attribute] == ConfigurationFileKey.NamingMode)
                                {
                                    if (!Enum.TryParse(value, out NameMode nameMode) ||
                                        !Enum.IsDefined(typeof(NameMode), nameMode))
                                    {
                                        continue;
                                    }

                                    tempConfigurationTable.RenderParameter.ImageFileNamingMode = nameMode;
                                }
                                else if (mAttributeKeys[attribute] == ConfigurationFileKey.Format)
                                {
                                    if (!Enum.TryParse(value, out ImageFormat imageFileFormat) ||
                                        !Enum.IsDefined(typeof(ImageFormat), imageFileFormat))
                                    {
                                        continue;
                                    }

                                    tempConfigurationTable.RenderParameter.ImageFileFormat = imageFileFormat;
                                }
                                else if (mAttributeKeys[attribute] == ConfigurationFileKey.Resolution)
                                {
                                    // Validate range
                                    if (!int.TryParse(value, out int resolutionValue) || resolutionValue < 72 || resolutionValue > 2_400)
                                    {
                                        continue;
                                    }

                                    tempConfigurationTable.RenderParameter.ImageResolutionInDpi = resolutionValue;
                                }
                                else if (mAttributeKeys[attribute] == ConfigurationFileKey.Compression)
                                {
                                    // Validate range
                                    if (!int.TryParse(value, out int compressionValue) || compressionValue < 1 ||
                                        compressionValue > 200)
                                    {
                                        continue;
                                    }

                                    tempConfigurationTable.RenderParameter.ImageQuality = compressionValue;
                                }

                                break;
                            }

                            case ConfigurationFileSection.PlotWin:
                            {
                                if (!int.TryParse(attribute, out int index))
                                {
                                    continue;
                                }

                                // Index 0 and below, and empty names, are skipped; PlotWindowName
                                // rejects ids of 0 and below in the same way.
                                if (index <= 0 || string.IsNullOrEmpty(value))
                                {
                                    continue;
                                }

                                // The 32-entry limit counts distinct indices already read, not
                                // index values, and it is checked before the index lookup. Once 32
                                // windows are present, a later line for an index already held is
                                // skipped too, so its name is not updated.
                                if (tempConfigurationTable.PlotWindowInformation.Count >=
                                    ApplicationConfiguration.MaxPlotWinEntries)
                                {
                                    continue;
                                }

                                if (!tempConfigurationTable.PlotWindowInformation.ContainsKey(index))
                                {
                                    tempConfigurationTable.PlotWindowInformation.Add(index,
                                        new PlotWindowInformation());
                                }

                                tempConfigurationTable.PlotWindowInformation[index].WindowIndex = index;
                                tempConfigurationTable.PlotWindowInformation[index].WindowName = value;

                                break;
                            }
                            case ConfigurationFileSection.PenWidth:
                            {
                                if (!int.TryParse(attribute, out int index))
                                {
                                    continue;
                                }

                                // Pen widths use indices 0..255. Symbols use 1..255, fonts 0..15,
                                // line types 0..127 and colours 0..255, all inclusive.
                                if (index < 0 || index > ApplicationConfiguration.MaxPenWidthIndex)
                                {
                                    continue;
                                }

                                // Value validation
                                if (!double.TryParse(value, out double width))
                                {
                                    continue;
                                }

                                // Convert from mm to m
                                width *= 0.001;

                                // The file holds millimetres and the table holds metres, so "0.35"
                                // is stored as 0.00035. double.TryParse uses the current culture
                                // here, and so does the ToString on save. The decimal separator
                                // therefore follows the machine's locale.
                                tempConfigurationTable.LineWidthIndex[index] = width;

                                break;
                            }
                            case ConfigurationFileSection.SymbolName:
                            {
                                if (!int.TryParse(attribute, out int index))
                                {
                                    continue;
                                }

                                if (index is < MinValueOne or > MaxSymbolInfo)
                                {
                                    continue;
                                }

                                EnsureSymbolInfoEntryExists(tempConfigurationTable, index);

                                tempConfigurationTable.SymbolInformation[index].SymbolFileName = value;

                                break;
                            }
                            case ConfigurationFileSection.SymbolSize:
                            {
                                if (!int.TryParse(attribute, out int index))
                                {
                                    continue;
                                }

                                if (index is < MinValueOne or > MaxSymbolInfo)
                                {
                                    continue;
                                }

                                // Value validation
                                if (!double.TryParse(value, out double symbolSize))
                                {
                                    continue;
                                }

                                EnsureSymbolInfoEntryExists(tempConfigurationTable, index);

                                // Convert from mm to m
                                symbolSize *= 0.001;

                                tempConfigurationTable.SymbolInformation[index].SymbolSizeInM = symbolSize;
                                break;
                            }
                            case ConfigurationFileSection.FontName:
                            {
                                if (!int.TryParse(attribute, out int index))
                                {
                                    continue;
                                }

                                if (index is < MinValueZero or > MaxFontInfo)
                                {
                                    continue;
                                }

                                EnsureFontInfoEntryExists(tempConfigurationTable, index);

                                tempConfigurationTable.FontInformation[index].FontName = value;

                                break;
                            }
                            case ConfigurationFileSection.FontStyle:
                            {
                                if (!int.TryParse(attribute, out int index))
                                {
                                    continue;
                                }

                                if (index is < MinValueZero or > MaxFontInfo)
                                {
                                    continue;
                                }

                                EnsureFontInfoEntryExists(tempConfigurationTable, index);

                                // The style is reset on every FontStyle line. The last line for an
                                // index decides its style; styles are not merged across lines.
                                tempConfigurationTable.FontInformation[index].FontStyle = FontType.Normal;

                                // Style words are matched case-insensitively against the
                                // ConfigurationFileKey names, and unknown words are ignored. For
                                // example, "bold, Italic" gives Bold | Italic, while "heavy"
                                // leaves the style Normal.
                                IEnumerable<ConfigurationFileKey> fontStyles = value.ToUpper()
                                    .Split(',')
                                    .Where(x => mAttributeKeys.ContainsKey(x.Trim()))
                                    .Select(x => mAttributeKeys[x.Trim()]);

                                // Bold must be tested first because it assigns the style rather
                                // than OR-ing it in. Moving it after Italic or Underline would
                                // wipe those flags.
                                if (fontStyles.Contains(ConfigurationFileKey.Bold))
                                {
                                    tempConfigurationTable.FontInformation[index].FontStyle = FontType.Bold;
                                }

                                if (fontStyles.Contains(ConfigurationFileKey.Italic))
                                {
                                    tempConfigurationTable.FontInformation[index].FontStyle |= FontType.Italic;
                                }

                                if (fontStyles.Contains(ConfigurationFileKey.Underline))
                                {
                                    tempConfigurationTable.FontInformation[index].FontStyle |= FontType.Underline;
                                }

                                break;
                            }
                            case ConfigurationFileSection.LineType:
                            {
                                if (!int.TryParse(attribute, out int index))
                                {
                                    continue;
                                }

                                if (index is < MinValueZero or > MaxLineType)
                                {
                                    continue;
                                }

                                // Value validation
                                if (!int.TryParse(value, out int lineType))
                                {
                                    continue;
                                }

                                tempConfigurationTable.LineType[index] = lineType;
                                break;
                            }
                            case ConfigurationFileSection.ColorLut:
                            {
                                if (!int.TryParse(attribute, out int index))
                                {
                                    continue;
                                }

                                if (index is < MinValueZero or > MaxColorLut)
                                {
                                    continue;
                                }

                                string red = GetItemFromCommaSeparatedString(value, 1);
                                string green = GetItemFromCommaSeparatedString(value, 2);
                                string blue = GetItemFromCommaSeparatedString(value, 3);

                                // The non-short-circuit & runs all three parses, but the entry is
                                // only written when all three succeed. A missing component comes
                                // back as an empty string and fails the parse.
                                if (int.TryParse(red, out int redColor) &
                                    int.TryParse(green, out int greenColor) &
                                    int.TryParse(blue, out int blueColor))
                                {
                                    // Components are not range-checked here. Color.FromArgb throws
                                    // ArgumentException for a value outside 0..255, and the outer
                                    // catch then abandons the whole load.
                                    tempConfigurationTable.ColorLut[index] =
                                        CalculateRgbColorValue(redColor, greenColor, blueColor);
                                }

                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Returning here keeps the previous table, file name and registry entry.
                Log.Error($"Error while reading the configuration file {fileName}. LoadResult: {result} Error: {ex}");

                return result;
            }

            mConfigurationTable = tempConfigurationTable;
            mConfigurationFileName = fileName;

            // This records the file in the registry so that InitCheck reloads it on the next
            // start.
            mRegistryAccess.WriteConfigurationFilePath(mConfigurationFileName);

            Log.Info("Configuration file loaded");
            return true;
        }

        /// <summary>
        /// Saves the BraviTra LDF configuration to file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        [Vb6Reference("SaveToFile")]
        public bool SaveConfigurationToFile(string fileName)
        {
            StringBuilder builder = new StringBuilder();
            // The banner lines start with ';' at column 0, so LoadConfigurationFromFile skips
            // them.
            builder.AppendLine("; BraviTra LDF Configuration Data");
            builder.AppendLine("; -------------------------------");
            builder.AppendLine("; (c) 2005-2010 by Northwind Labs");
            builder.AppendLine();

            // Sections are written in the order they were added to mSectionHeaders, which is the
            // enum declaration order, because nothing is ever removed from the dictionary.
            foreach (KeyValuePair<string, ConfigurationFileSection> sectionHeader in mSectionHeaders)
            {
                builder.AppendLine(sectionHeader.Key);
                // Each header is followed by the section's CommentAttribute text. A section
                // without the attribute gets a bare "; " line.
                builder.AppendLine("; " + mSectionComments[sectionHeader.Value]);

                switch (sectionHeader.Value)
                {
                    case ConfigurationFileSection.Common:
                        AppendLine(builder, ConfigurationFileKey.LDFPath, () => mConfigurationTable.LDFDirectoryPath);
                        AppendLine(builder, ConfigurationFileKey.SymPath, () => mConfigurationTable.SymbolPathName);
                        AppendLine(builder, ConfigurationFileKey.AutoMapSelect, () => mConfigurationTable.AutoMapWindowAssignment);
                        // Enums are written as their numeric value. The loader accepts numbers as
                        // long as they name a defined member.
                        AppendLine(builder, ConfigurationFileKey.AutoPrint, () => ((int)mConfigurationTable.AutoOutput).ToString());

                        // Empty values are left out entirely. On reload they take the empty-string
                        // defaults, so the round trip keeps them empty.
                        AppendLineIfAvailable(builder, ConfigurationFileKey.QueryName, () => mConfigurationTable.QueryName);
                        AppendLineIfAvailable(builder, ConfigurationFileKey.QueryFilter, () => mConfigurationTable.QueryFilter);
                        string querySortString = QuerySortToString();
                        AppendLineIfAvailable(builder, ConfigurationFileKey.QuerySort, () => querySortString);
                        AppendLine(builder, ConfigurationFileKey.UseSpatialFilter, () => mConfigurationTable.UseSpatialFilter);
                        AppendLine(builder, ConfigurationFileKey.AutoDisplayOn, () => mConfigurationTable.AutoLegendEntriesDisplayOn);
                        AppendLine(builder, ConfigurationFileKey.QuerySingleStep, () => mConfigurationTable.SingleStepRequest);
                        AppendLine(builder, ConfigurationFileKey.SkipDefinedVars, () => mConfigurationTable.SkipForDefinedVariables);

                        break;

                    case ConfigurationFileSection.RenderPrm:
                        AppendLine(builder, ConfigurationFileKey.ImagePath, () => mConfigurationTable.RenderParameter.ImageFileOutputPath);
                        AppendLineIfAvailable(builder, ConfigurationFileKey.NamePrefix, () => mConfigurationTable.RenderParameter.ImageFileNamePrefix);
                        AppendLine(builder, ConfigurationFileKey.NamingMode, () => ((int)mConfigurationTable.RenderParameter.ImageFileNamingMode).ToString());
                        AppendLine(builder, ConfigurationFileKey.Format, () => ((int)mConfigurationTable.RenderParameter.ImageFileFormat).ToString());
                        AppendLine(builder, ConfigurationFileKey.Resolution, () => mConfigurationTable.RenderParameter.ImageResolutionInDpi.ToString());
                        AppendLine(builder, ConfigurationFileKey.Compression, () => mConfigurationTable.RenderParameter.ImageQuality.ToString());
                        break;

                    case ConfigurationFileSection.PlotWin:
                        foreach (KeyValuePair<int, PlotWindowInformation> plotwinInfo in mConfigurationTable.PlotWindowInformation)
                        {
                            if ((plotwinInfo.Value != null) && (plotwinInfo.Value.WindowIndex > 0) &&
                                !string.IsNullOrEmpty(plotwinInfo.Value.WindowName.Trim()))
                            {
                                // The key written is WindowIndex, not the dictionary key; the
                                // loader always sets the two equal.
                                AppendLine(builder, plotwinInfo.Value.WindowIndex, () => plotwinInfo.Value.WindowName);
                            }
                        }

                        break;
                    case ConfigurationFileSection.PenWidth:
                        foreach (KeyValuePair<int, double> item in mConfigurationTable.LineWidthIndex)
                        {
                            if (item.Value > 0d)
                            {
                                // This converts back to millimetres for the file. Widths of zero
                                // or below are left out, and PenWidth turns a missing index into
                                // 0.1 mm.
                                AppendLine(builder, item.Key, () => (item.Value * 1_000).ToString());
                            }
                        }

                        break;
                    case ConfigurationFileSection.SymbolName:
                        foreach (KeyValuePair<int, SymbolInformation> symbolInformation in mConfigurationTable.SymbolInformation)
                        {
                            if ((symbolInformation.Value != null) && !string.IsNullOrEmpty(symbolInformation.Value.SymbolFileName))
                            {
                                AppendLine(builder, symbolInformation.Key, () => symbolInformation.Value.SymbolFileName.Trim());
                            }
                        }

                        break;
                    case ConfigurationFileSection.SymbolSize:
                        foreach (KeyValuePair<int, SymbolInformation> symbolInformation in mConfigurationTable.SymbolInformation)
                        {
                            if ((symbolInformation.Value != null) && (symbolInformation.Value.SymbolSizeInM > 0))
                            {
                                AppendLine(builder, symbolInformation.Key, () => (symbolInformation.Value.SymbolSizeInM * 1_000).ToString());
                            }
                        }

                        break;
                    case ConfigurationFileSection.FontName:
                        foreach (KeyValuePair<int, FontInformation> fontInformation in mConfigurationTable.FontInformation)
                        {
                            if ((fontInformation.Value != null) && (!string.IsNullOrEmpty(fontInformation.Value.FontName)))
                            {
                                AppendLine(builder, fontInformation.Key, () => fontInformation.Value.FontName.Trim());
                            }
                        }

                        break;
                    case ConfigurationFileSection.FontStyle:
                        foreach (KeyValuePair<int, FontInformation> fontInformation in mConfigurationTable.FontInformation)
                        {
                            if ((fontInformation.Value != null) && (fontInformation.Value.FontStyle != FontType.Normal))
                            {
                                string style = string.Empty;

                                if ((fontInformation.Value.FontStyle & FontType.Bold) == FontType.Bold)
                                {
                                    // Names are written in lower case, for example
                                    // "bold,underline". The loader upper-cases them before
                                    // matching.
                                    style += FontType.Bold.ToString().ToLower();
                                }

                                if ((fontInformation.Value.FontStyle & FontType.Italic) == FontType.Italic)
                                {
                                    if (!string.IsNullOrEmpty(style))
                                    {
                                        style += ",";
                                    }

                                    style += FontType.Italic.ToString().ToLower();
                                }

                                if ((fontInformation.Value.FontStyle & FontType.Underline) == FontType.Underline)
                                {
                                    if (!string.IsNullOrEmpty(style))
                                    {
                                        style += ",";
                                    }

                                    style += FontType.Underline.ToString().ToLower();
                                }

                                AppendLine(builder, fontInformation.Key, () => style);
                            }
                        }

                        break;
                    case ConfigurationFileSection.LineType:
                        foreach (KeyValuePair<int, int> lineType in mConfigurationTable.LineType)
                        {
                            if (lineType.Value != 0)
                            {
                                AppendLine(builder, lineType.Key, () => lineType.Value.ToString());
                            }
                        }

                        break;
                    case ConfigurationFileSection.ColorLut:
                        foreach (KeyValuePair<int, int> colorLut in mConfigurationTable.ColorLut)
                        {
                            // Zero is black and is never written. PenColor returns black for an
                            // index with no entry, so leaving it out reads back the same.
                            if (colorLut.Value != 0)
                            {
                                // This reverses CalculateRgbColorValue one byte at a time, red
                                // first. For example, 33023 gives 33023 & 255 = 255, then 33023 /
                                // 256 = 128, then 128 / 256 = 0, which is written as "255,128,0".
                                int color = colorLut.Value;
                                string value = (color & 255).ToString();
                                
                                color = (int)Math.Truncate(color / 256D);
                                value += "," + (color & 255);
                                
                                color = (int)Math.Truncate(color/ 256D);
                                value += "," + (color & 255);

                                AppendLine(builder, colorLut.Key, () => value);
                            }
                        }

                        break;
                }

                builder.AppendLine();
            }

            // The file name and the registry entry are only updated when the write succeeds.
            bool result = mFileAdapter.TryWriteAllText(fileName, builder.ToString());
            if (result)
            {
                mConfigurationFileName = fileName;
                mRegistryAccess.WriteConfigurationFilePath(fileName);
            }

            return result;
        }

        /// <summary>
        /// Initial checks the specified settings (BraviTra LDF configuration file).
        /// </summary>
        /// <param name="appPath">The application path.</param>
        /// <returns></returns>
        /// <seealso cref="SaveConfigurationToFile"/>
        /// <seealso cref="LoadConfigurationFromFile"/>
        [Vb6Reference("InitChk")]
        public bool InitCheck(string appPath)
        {
            bool configurationFileExists = false;

            // The live table is reset to defaults first, so a failed or skipped load below still
            // leaves a usable configuration.
            mConfigurationTable = new ConfigurationTable();
            mConfigurationTable.LDFDirectoryPath = Environment.CurrentDirectory;
            // This is stored so that later loads can use the same default symbol folder for files
            // without a SymPath key.
            mDefaultSymbolPathName = Path.Combine(appPath, "Symbols");
            mConfigurationTable.SymbolPathName = mDefaultSymbolPathName;
            mConfigurationTable.RenderParameter = LoadDefaultRenderParameter();

            // Load configuration file name from the registry
            if (mRegistryAccess.TryReadConfigFile(ref mConfigurationFileName))
            {
                // Check wether the file exists
                configurationFileExists = mFileAdapter.ExistsAttributeDependent(mConfigurationFileName, true);

                // Read the configuration in the saved file if it exists
                if (configurationFileExists)
                {
                    // The return value reflects only whether the file was found; whether this load
                    // succeeded is not passed on.
                    LoadConfigurationFromFile(mConfigurationFileName);
                }
            }
            else
            {
                // This branch runs when the registry has no path. A file next to the calling
                // assembly is then treated as the old format and migrated.
                const string defaultConfigFileName = "BraviTra_LDF.txt";

                // Location can be empty for an assembly loaded from memory, and then the
                // application base directory is used instead.
                string callingAssemblyFile = Assembly.GetCallingAssembly().Location;
                if (mFileAdapter.Exists(callingAssemblyFile))
                {
                    BraviTra.Plot.Common.IO.FileInfo fileInfo =
                        new BraviTra.Plot.Common.IO.FileInfo(callingAssemblyFile);

                    mConfigurationFileName = Path.Combine(fileInfo.Directory, defaultConfigFileName);
                }
                else
                {
                    mConfigurationFileName =
                        Path.Combine(AppDomain.CurrentDomain.BaseDirectory + defaultConfigFileName);
                }

                configurationFileExists = mFileAdapter.ExistsAttributeDependent(mConfigurationFileName, true);

                if (configurationFileExists)
                {
                    // The migration does not write the registry. Until the configuration is saved,
                    // each start takes this branch and migrates again.
                    LoadOldConfigurationFromFile(mConfigurationFileName);
                }
            }

            return configurationFileExists;
        }

        /// <summary>
        /// Reads the position of the window.
        /// </summary>
        /// <param name="windowName">Name of the window.</param>
        /// <param name="xPosition">The current position of the window in the x axis.</param>
        /// <param name="yPosition">The current position of the window in the y axis.</param>
        /// <returns></returns>
        [Vb6Reference("RdWinPos")]
        public bool ReadWindowPosition(string windowName, ref int xPosition, ref int yPosition)
        {
            foreach (WindowPosition savedWindowPosition in mWindowPositions)
            {
                // Names are compared case-insensitively by upper-casing both sides with the
                // current culture.
                if (savedWindowPosition.Name.ToUpper().Equals(windowName.ToUpper()))
                {
                    xPosition = savedWindowPosition.LeftUpperPixelCoordinateX;
                    yPosition = savedWindowPosition.LeftUpperPixelCoordinateY;
                    return true;
                }
            }

            // A position read from the registry is cached. From then on, changes go through the
            // list and reach the registry only on Dispose.
            WindowPosition loadedWindowPosition = mRegistryAccess.ReadWindowPosition(windowName);
            if (loadedWindowPosition != null)
            {
                // Save the read window position for future requests
                mWindowPositions.Add(loadedWindowPosition);
                // On a false return the ref arguments keep the values the caller passed in.
                xPosition = loadedWindowPosition.LeftUpperPixelCoordinateX;
                yPosition = loadedWindowPosition.LeftUpperPixelCoordinateY;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes the position of the window.
        /// </summary>
        /// <param name="windowName">Name of the window.</param>
        /// <param name="xPosition">The position of the window in the x axis.</param>
        /// <param name="yPosition">The position of the window in the y axis.</param>
        [Vb6Reference("WrWinPos")]
        public void WriteWindowPosition(string windowName, int xPosition, int yPosition)
        {
            foreach (WindowPosition savedWindowPosition in mWindowPositions)
            {
                if (savedWindowPosition.Name.ToUpper().Equals(windowName.ToUpper()))
                {
                    // Resave the new position
                    savedWindowPosition.LeftUpperPixelCoordinateX = xPosition;
                    savedWindowPosition.LeftUpperPixelCoordinateY = yPosition;
                    return;
                }
            }

            // Save the new position to the list
            WindowPosition newWindowPosition = new WindowPosition
                                               {
                                                   LeftUpperPixelCoordinateX = xPosition,
                                                   LeftUpperPixelCoordinateY = yPosition,
                                                   Name = windowName
                                               };
            // New and changed positions stay in memory until Dispose writes them through
            // SaveWindowPositions.
            mWindowPositions.Add(newWindowPosition);
        }

        /// <summary>
        /// Gets a value indicating whether [font bold] is index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>
        ///   <c>true</c> if [font bold] is index; otherwise, <c>false</c>.
        /// </returns>
        [Vb6Reference("FontBold")]
        public bool FontBold(int index)
        {
            bool isBold = false;
            if (mConfigurationTable.FontInformation.ContainsKey(index))
            {
                isBold = (mConfigurationTable.FontInformation[index].FontStyle & FontType.Bold) == FontType.Bold;
            }

            return isBold;
        }

        /// <summary>
        /// Gets a value indicating whether [font italic] is index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>
        ///   <c>true</c> if [font italic] is index; otherwise, <c>false</c>.
        /// </returns>
        [Vb6Reference("FontItalic")]
        public bool FontItalic(int index)
        {
            bool isItalic = false;
            if (mConfigurationTable.FontInformation.ContainsKey(index))
            {
                isItalic = (mConfigurationTable.FontInformation[index].FontStyle & FontType.Italic) == FontType.Italic;
            }

            return isItalic;
        }

        /// <summary>
        /// Gets a value indicating whether [font underline] is index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>
        ///   <c>true</c> if [font underline] is index; otherwise, <c>false</c>.
        /// </returns>
        [Vb6Reference("FontUnderline")]
        public bool FontUnderline(int index)
        {
            bool isUnderlined = false;
            if (mConfigurationTable.FontInformation.ContainsKey(index))
            {
                isUnderlined = (mConfigurationTable.FontInformation[index].FontStyle &
                                FontType.Underline) == FontType.Underline;
            }

            return isUnderlined;
        }

        /// <summary>
        /// Gets the name of the font.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        [Vb6Reference("FontName")]
        public string FontName(int index)
        {
            string fontName = string.Empty;
            if (mConfigurationTable.FontInformation.ContainsKey(index))
            {
                fontName = mConfigurationTable.FontInformation[index].FontName;
            }

            return fontName;
        }

        /// <summary>
        /// Gets the pen color at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        [Vb6Reference("PenColor")]
        public int PenColor(int index)
        {
            // Black corresponds to a color system index of 0.
            int penColor = CalculateRgbColorValue(0, 0, 0);

            if (mConfigurationTable.ColorLut.ContainsKey(index))
            {
                penColor = mConfigurationTable.ColorLut[index];
            }

            return penColor;
        }

        /// <summary>
        /// Gets the width of the pen.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        /// <remarks>
        /// Returns 0.0001 if no width is selected at the specified position
        /// </remarks>
        [Vb6Reference("PenWidth")]
        public double PenWidth(int index)
        {
            double penWidth = 0;
            if (mConfigurationTable.LineWidthIndex.ContainsKey(index))
            {
                penWidth = mConfigurationTable.LineWidthIndex[index];
            }

            // A zero or missing width becomes 0.0001 m, that is 0.1 mm, so callers never get a
            // zero-width pen.
            if (penWidth == 0)
            {
                penWidth = 0.0001;
            }

            return penWidth;
        }

        /// <summary>
        /// Gets the name of the plot window.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        [Vb6Reference("PWinName")]
        public string PlotWindowName(int id)
        {
            string plotWindowName = string.Empty;
            // Window ids start at 1, matching the loader, which rejects index 0 and below.
            if ((id > 0) && mConfigurationTable.PlotWindowInformation.ContainsKey(id))
            {
                plotWindowName = mConfigurationTable.PlotWindowInformation[id].WindowName;
            }

            return plotWindowName;
        }

        /// <summary>
        /// Gets a value indicating whether [query sort order is desc.]
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>
        ///   <c>true</c> if [query sort order is desc.]; otherwise, <c>false</c>.
        /// </returns>
        [Vb6Reference("QuerySortDesc")]
        public bool QuerySortOrderIsDesc(int index)
        {
            bool descending = false;
            if (mConfigurationTable.QuerySort.ContainsKey(index))
            {
                descending = mConfigurationTable.QuerySort[index].OrderDesc;
            }

            return descending;
        }

        /// <summary>
        /// Gets the name of the query sort field.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        [Vb6Reference("QuerySortFld")]
        public string QuerySortFieldName(int index)
        {
            string fieldName = string.Empty;
            if (mConfigurationTable.QuerySort.ContainsKey(index))
            {
                fieldName = mConfigurationTable.QuerySort[index].FieldName;
            }

            return fieldName;
        }

        /// <summary>
        /// Gets the name of the render file.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="suffix">The suffix.</param>
        /// <returns></returns>
        [Vb6Reference("RenderFileName")]
        public string RenderFileName(int position, string suffix)
        {
            // Output path
            string fileName = mConfigurationTable.RenderParameter.ImageFileOutputPath;
            // A backslash is appended only when it is missing, so "C:\Out" and "C:\Out\" give the
            // same result.
            if (!fileName.EndsWith("\\"))
            {
                fileName += "\\";
            }

            // File name
            if (mConfigurationTable.RenderParameter.ImageFileNamingMode == NameMode.FromLayoutName)
            {
                // In this mode the suffix must not be null, and it is trimmed before use.
                fileName += mConfigurationTable.RenderParameter.ImageFileNamePrefix + suffix.Trim();
            }
            else
            {
                // Enumerate the images
                fileName += mConfigurationTable.RenderParameter.ImageFileNamePrefix + position.ToString("D5");
            }

            // Image file extension
            fileName += "." + mConfigurationTable.RenderParameter.ImageFileFormat.ToFileExtension();
            // In enumerate mode, prefix "LDF" and position 42 give "LDF00042" followed by the
            // format's extension. Positions above 99999 simply use more digits.
            return fileName;
        }

        /// <summary>
        /// Get the symbol file name for the symbol with the specified number.
        /// </summary>
        /// <param name="symbolNumber">The symbol number.</param>
        /// <returns></returns>
        [Vb6Reference("SymFileName")]
        public string SymbolFileName(int symbolNumber)
        {
            string fileName = string.Empty;
            if (mConfigurationTable.SymbolInformation.ContainsKey(symbolNumber))
            {
                fileName = mConfigurationTable.SymbolInformation[symbolNumber].SymbolFileName;
            }

            if (!string.IsNullOrEmpty(fileName))
            {
                // An empty name returns empty instead of the bare symbol folder.
                fileName = mConfigurationTable.SymbolPathName + "\\" + fileName;
            }

            return fileName;
        }

        /// <summary>
        /// Get the symbol size for the symbl with the specified number.
        /// </summary>
        /// <param name="symbolNumber">The symbol number.</param>
        /// <returns></returns>
        [Vb6Reference("SymSize")]
        public double SymbolSize(int symbolNumber)
        {
            double symbolSize = 0;
            if (mConfigurationTable.SymbolInformation.ContainsKey(symbolNumber))
            {
                symbolSize = mConfigurationTable.SymbolInformation[symbolNumber].SymbolSizeInM;
            }

            // The size is in metres; a missing symbol gives 0.
            return symbolSize;
        }

        /// <summary>
        /// Saves the window positions.
        /// </summary>
        private void SaveWindowPositions()
        {
            // If the key cannot be ensured, the positions are dropped without being written.
            if (mRegistryAccess.EnsureWindowPositionKeyExists())
            {
                mRegistryAccess.WriteWindowPositions(mWindowPositions.ToArray());
            }
        }

        /// <summary>
        /// Black is 0, so a zero entry and a missing entry give the same pen colour. For colours
        /// that are not system colours, ColorTranslator.ToOle packs red into the low byte, then
        /// green, then blue. For example, (255, 128, 0) gives 255 + 128 * 256 = 33023.
        /// </summary>
        private static int CalculateRgbColorValue(int redColor, int greenColor, int blueColor)
        {
            return ColorTranslator.ToOle(Color.FromArgb(redColor, greenColor, blueColor));
        }

        /// <summary>
        /// Loads the BraviTra LDF configuration from an old file (Used for migration).
        /// </summary>
        /// <param name="configurationFileName">Name of the configuration file.</param>
        /// <returns></returns>
        /// <remarks>
        /// Possible old values for section are:
        /// Strichstärke
        /// Linientyp
        /// Symbole
        /// Fonts
        /// NP_N
        /// NP_G
        /// </remarks>
        private bool LoadOldConfigurationFromFile(string configurationFileName)
        {
            bool result = false;

            ConfigurationTable tempConfigurationTable = new ConfigurationTable();
            tempConfigurationTable.LDFDirectoryPath = Environment.CurrentDirectory;
            tempConfigurationTable.SymbolPathName = mDefaultSymbolPathName;
            tempConfigurationTable.RenderParameter = LoadDefaultRenderParameter();
            tempConfigurationTable.QueryName = string.Empty;
            tempConfigurationTable.QueryFilter = string.Empty;

            // A missing file yields no lines. The defaults then replace the current table and the
            // method still returns true.
            IEnumerable<string> configurationLines = new List<string>();
            try
            {
                if (mFileAdapter.Exists(configurationFileName))
                {
                    configurationLines = mFileAdapter.ReadAllLines(configurationFileName);
                }
            }
            catch (IOException ex)
            {
                Log.Error($"Error while loading configuration from file {configurationFileName}. Return: {result} Error: {ex}");
                return result;
            }
            catch (SystemException ex)
            {
                Log.Error($"Error while loading configuration from file {configurationFileName}. Return: {result} Error: {ex}");
                return result;
            }

            int section = 0;
            foreach (string configurationLine in configurationLines)
            {
                string line = configurationLine;

                // Old headers must match the whole line exactly, with case intact and no
                // surrounding spaces. The ä must also survive the adapter's decoding for
                // "Strichstärke" to match.
                if (configurationLine.Equals("Strichstärke"))
                {
                    section = 1;
                    line = string.Empty;
                }
                else if (configurationLine.Equals("Linientyp"))
                {
                    section = 2;
                    line = string.Empty;
                }
                else if (configurationLine.Equals("Symbole"))
                {
                    section = 3;
                    line = string.Empty;
                }
                else if (configurationLine.Equals("Fonts"))
                {
                    section = 4;
                    line = string.Empty;
                }
                else if (configurationLine.Equals("NP_N"))
                {
                    section = 5;
                    line = string.Empty;
                }
                else if (configurationLine.Equals("NP_G"))
                {
                    section = 6;
                    line = string.Empty;
                }

                // Header lines are blanked above so they are not parsed as data. Lines before the
                // first header are ignored.
                if (section > 0 && !string.IsNullOrEmpty(line))
                {
                    // Old data lines have the form "index,value". Only the second field is used,
                    // and text after a further comma is dropped.
                    string[] parameters = line.Split(',');
                    if (parameters.Length == 0)
                    {
                        continue;
                    }

                    if (!int.TryParse(parameters[0], out int index))
                    {
                        continue;
                    }

                    switch (section)
                    {
                        case 1:
                        {
                            // Set the pen width.
                            if (index is < MinValueZero or > MaxPenWidthIndex)
                            {
                                continue;
                            }

                            // An unparsable width stores 0 rather than skipping the line, so a bad
                            // value clears any earlier entry for that index. Widths in the old file
                            // are in millimetres, as in the new format.
                            if (double.TryParse(GetValue(parameters), out double width))
                            {
                                tempConfigurationTable.LineWidthIndex[index] = width * 0.001;
                            }
                            else
                            {
                                // Width has invalid index
                                tempConfigurationTable.LineWidthIndex[index] = 0;
                            }

                            break;
                        }
                        case 2:
                        {
                            if (index is < MinValueOne or > MaxLineType)
                            {
                                continue;
                            }

                            if (int.TryParse(GetValue(parameters), out int lineType))
                            {
                                tempConfigurationTable.LineType[index] = lineType;
                            }
                            else
                            {
                                // The old line-type range starts at 1, unlike the 0..127 range
                                // accepted by the new format.
                                tempConfigurationTable.LineType[index] = 0;
                            }

                            break;
                        }
                        case 3:
                        {
                            if (index is < MinValueOne or > MaxSymbolInfo)
                            {
                                continue;
                            }

                            EnsureSymbolInfoEntryExists(tempConfigurationTable, index);

                            // The Symbole and NP_N sections both set the symbol file name, so the
                            // later line for an index wins.
                            tempConfigurationTable.SymbolInformation[index].SymbolFileName =
                                GetValue(parameters);
                            break;
                        }
                        case 4:
                        {
                            if (index is < MinValueZero or > MaxFontInfo)
                            {
                                continue;
                            }

                            EnsureFontInfoEntryExists(tempConfigurationTable, index);

                            tempConfigurationTable.FontInformation[index].FontName = GetValue(parameters);
                            break;
                        }
                        case 5:
                        {
                            if (index is < MinValueOne or > MaxSymbolInfo)
                            {
                                continue;
                            }

                            EnsureSymbolInfoEntryExists(tempConfigurationTable, index);

                            tempConfigurationTable.SymbolInformation[index].SymbolFileName =
                                GetValue(parameters);
                            break;
                        }
                        case 6:
                        {
                            if (index is < MinValueOne or > MaxSymbolInfo)
                            {
                                continue;
                            }

                            EnsureSymbolInfoEntryExists(tempConfigurationTable, index);

                            // Convert mm to m
                            if (double.TryParse(GetValue(parameters), out double symbolSize))
                            {
                                // Symbol sizes in the old file are in millimetres; for example,
                                // 2.5 becomes 0.0025 m.
                                tempConfigurationTable.SymbolInformation[index].SymbolSizeInM = symbolSize * 0.001;
                            }
                            else
                            {
                                tempConfigurationTable.SymbolInformation[index].SymbolSizeInM = 0;
                            }

                            break;
                        }

                    }
                }
            }

            // The table is replaced only after all lines have been read, but the registry and the
            // file name are not changed here.
            this.mConfigurationTable = tempConfigurationTable;
            result = true;

            return result;
        }


        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns></returns>
        private static string GetValue(string[] parameters)
        {
            if (parameters.Length > 1)
            {
                return parameters[1];
            }

            return string.Empty;
        }

        /// <summary>
        /// Converts the query sort to an string.
        /// </summary>
        /// <returns></returns>
        private string QuerySortToString()
        {
            // The output is comma-separated field names, with descending fields prefixed by '-'
            // and ascending ones written without a sign. For example, {1: Name asc, 2: Date desc}
            // gives "Name,-Date".
            string sortString = string.Empty;
            foreach (KeyValuePair<int, SortCriteria> sortCriteria in mConfigurationTable.QuerySort)
            {
                if (sortCriteria.Value == null)
                {
                    // Output stops at the first null or empty entry, so entries after such a gap
                    // are never written.
                    break;
                }

                if (string.IsNullOrEmpty(sortCriteria.Value.FieldName))
                {
                    break;
                }

                // A comma goes before every key except 1. This relies on the numbering starting at
                // 1, as AssignQuerySortValues produces.
                if (sortCriteria.Key != 1)
                {
                    sortString += ",";
                }

                if (sortCriteria.Value.OrderDesc)
                {
                    sortString += "-";
                }

                sortString += sortCriteria.Value.FieldName;
            }

            return sortString;
        }

        /// <summary>
        /// Appends the line if the value is valid.
        /// </summary>
        /// <param name="fileContent">Content of the file as a string builder.</param>
        /// <param name="key">The key.</param>
        /// <param name="valueFunction">The value function.</param>
        private void AppendLineIfAvailable(StringBuilder fileContent, ConfigurationFileKey key, Func<string> valueFunction)
        {
            try
            {
                string value = valueFunction();
                // A null or empty value writes nothing at all, rather than "key=".
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                AppendLine(fileContent, key, () => value);
            }
            catch (Exception ex)
            {
                Log.Error($"Could not write key {key} because value function failed with error {ex}.");
            }
        }

        /// <summary>
        /// Appends the line.
        /// </summary>
        /// <param name="fileContent">Content of the file as a string builder.</param>
        /// <param name="key">The key.</param>
        /// <param name="valueFunction">The value function.</param>
        private void AppendLine(StringBuilder fileContent, int key, Func<string> valueFunction)
        {
            AppendLine(fileContent, key.ToString(), valueFunction);
        }

        /// <summary>
        /// Appends the line.
        /// </summary>
        /// <param name="fileContent">Content of the file as a string builder.</param>
        /// <param name="key">The key.</param>
        /// <param name="valueFunction">The value function.</param>
        private void AppendLine(StringBuilder fileContent, ConfigurationFileKey key, Func<bool> valueFunction)
        {
            try
            {
                if (valueFunction())
                {
                    // Booleans are written as "1"/"0", the only form the loader reads back as
                    // true/false.
                    AppendLine(fileContent, key.ToString(), () => "1");
                }
                else
                {
                    AppendLine(fileContent, key.ToString(), () => "0");
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Could not write key {key} because value function failed with error {ex}.");
            }
        }

        /// <summary>
        /// Appends the line.
        /// </summary>
        /// <param name="fileContent">Content of the file as a string builder.</param>
        /// <param name="key">The key.</param>
        /// <param name="valueFunction">The value function.</param>
        private void AppendLine(StringBuilder fileContent, ConfigurationFileKey key, Func<string> valueFunction)
        {
            AppendLine(fileContent, key.ToString(), valueFunction);
        }

        /// <summary>
        /// Appends the line.
        /// </summary>
        /// <param name="fileContent">Content of the file as a string builder.</param>
        /// <param name="key">The key.</param>
        /// <param name="valueFunction">The value function.</param>
        private void AppendLine(StringBuilder fileContent, string key, Func<string> valueFunction)
        {
            try
            {
                // An exception from the value function is logged and only this line is left out,
                // so one failing value does not stop the save.
                fileContent.AppendLine(key + "=" + valueFunction());
            }
            catch (Exception ex)
            {
                Log.Error($"Could not write key {key} because value function failed with error {ex}.");
            }
        }

        /// <summary>
        /// Ensures the font info entry exists.
        /// </summary>
        /// <param name="configurationTable">The configuration table.</param>
        /// <param name="keyValue">The key value.</param>
        private static void EnsureFontInfoEntryExists(ConfigurationTable configurationTable, int keyValue)
        {
            if (!configurationTable.FontInformation.ContainsKey(keyValue))
            {
                configurationTable.FontInformation.Add(keyValue, new FontInformation());
            }
        }

        /// <summary>
        /// Ensures the symbol info entry exists.
        /// </summary>
        /// <param name="configurationTable">The configuration table.</param>
        /// <param name="keyValue">The key value.</param>
        private static void EnsureSymbolInfoEntryExists(ConfigurationTable configurationTable, int keyValue)
        {
            if (!configurationTable.SymbolInformation.ContainsKey(keyValue))
            {
                configurationTable.SymbolInformation.Add(keyValue, new SymbolInformation());
            }
        }

        /// <summary>
        /// Assigns the query sort values.
        /// </summary>
        /// <param name="configurationTable">The configuration table.</param>
        /// <param name="value">The value.</param>
        [Vb6Reference("StrToQuerySort")]
        private void AssignQuerySortValues(ref ConfigurationTable configurationTable, string value)
        {
            // Fields map to sort indices starting at 1. A leading '+' or '-' sets the order, and a
            // field without a sign is ascending. For example, " -Date, Name" gives {1: Date desc,
            // 2: Name asc}.
            string[] fields = value.Split(',');
            for (int i = 0; i < fields.Length; i++)
            {
                int index = i + 1;

                if (!configurationTable.QuerySort.ContainsKey(index))
                {
                    configurationTable.QuerySort.Add(index, new SortCriteria());
                }

                // An existing entry at this index is overwritten. Entries beyond the number of
                // fields given are left as they were.
                configurationTable.QuerySort[index].FieldName = fields[i].Trim();
                configurationTable.QuerySort[index].OrderDesc = false;

                string sorting = string.Empty;
                if (!string.IsNullOrEmpty(configurationTable.QuerySort[index].FieldName))
                {
                    sorting = configurationTable.QuerySort[index].FieldName.ExtractSubstring(0, 1);
                }

                // A lone "+" or "-" leaves an empty field name, and QuerySortToString stops at
                // that entry.
                if (sorting.Equals("+"))
                {
                    configurationTable.QuerySort[index].FieldName =
                        configurationTable.QuerySort[index].FieldName.ExtractSubstring(1).Trim();
                    configurationTable.QuerySort[index].OrderDesc = false;
                }
                else if (sorting.Equals("-"))
                {
                    configurationTable.QuerySort[index].FieldName =
                        configurationTable.QuerySort[index].FieldName.ExtractSubstring(1).Trim();
                    configurationTable.QuerySort[index].OrderDesc = true;
                }
                // No sorting defined -> Break
                else if (string.IsNullOrEmpty(sorting))
                {
                    // An empty field, as in "A,,B", ends parsing, so fields after it are not
                    // assigned.
                    break;
                }
            }
        }

        /// <summary>
        /// Gets the item from comma separated string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="indexOfItem">The index of item.</param>
        /// <returns></returns>
        [Vb6Reference("StrItem")]
        private string GetItemFromCommaSeparatedString(string value, int indexOfItem)
        {
            if ((indexOfItem > 0))
            {
                // Items are numbered from 1. An item number of 0 or below, or beyond the last
                // item, returns an empty string.
                int checkedIndex = indexOfItem - 1;
                string[] values = value.Split(',');

                if (checkedIndex < values.Length)
                {
                    return values[checkedIndex].Trim();
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Loads the default render parameter.
        /// </summary>
        /// <returns></returns>
        [Vb6Reference("DfltRenderPrm")]
        private RenderParameter LoadDefaultRenderParameter()
        {
            // GetFolderPath returns an empty string when the Pictures folder does not exist.
            string picturePath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);

            return new RenderParameter
                   {
                       ImageFileOutputPath = picturePath,
                       ImageFileNamePrefix = DefaultImageNamePrefix,
                       ImageFileNamingMode = NameMode.Enumerate,
                       ImageFileFormat = ImageFormat.BMP,
                       ImageResolutionInDpi = 300,
                       ImageQuality = DefaultImageQuality
                   };
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // The registry is written only on an explicit Dispose. The finalizer path
                    // skips it because referenced objects may already have been finalized.
                    SaveWindowPositions();
                }

                // After Dispose these are null, so any later call that uses them throws
                // NullReferenceException.
                mSectionHeaders = null;
                mAttributeKeys = null;
                mSectionComments = null;
                mWindowPositions = null;

                disposedValue = true;
            }
        }

        ~ApplicationConfiguration()
        {
            Dispose(disposing: false);
        }

        [Vb6Reference("Class_Terminate")]
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
