/*
 * Checks that the application configuration keeps its settings when saved and loaded, and how it
 * reads files. Each test builds an ApplicationConfiguration from a file system adapter and a
 * registry access. The first test writes a file, reads it into a fresh configuration and writes it
 * again. The others read an old-format list through InitCheck and a hand-written file with
 * comments.
 */
using System.IO;
using BraviTra.Plot.BusinessLogic;
using BraviTra.Plot.BusinessLogic.Configuration;
using BraviTra.Plot.Common;
using BraviTra.Plot.Common.Enums;
using BraviTra.Plot.ResourceAccess;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The configuration file, saved and loaded through the file system.
    /// </summary>
    public class ConfigurationTests
    {
        /// <summary>
        /// Reads find nothing, so configurations get no path from it, while a save's path lands in
        /// ConfigurationFile for the test to check.
        /// </summary>
        private class MemoryRegistry : IRegistryAccess
        {
            public string ConfigurationFile;
            public bool TryReadConfigFile(ref string configurationFile) { return false; }
            public void WriteConfigurationFilePath(string configurationFilePath) { ConfigurationFile = configurationFilePath; }
            public WindowPosition ReadWindowPosition(string windowName) { return null; }
            public bool EnsureWindowPositionKeyExists() { return false; }
            public void WriteWindowPositions(WindowPosition[] windowPositions) { }
        }

        /// <summary>
        /// Holds the lines of any file asked for.
        /// </summary>
        private class LinesAdapter : IFileSystemAdapter
        {
            public string[] Lines;
            public bool DeleteFile(string filePath) { return false; }
            /// <summary>
            /// Every path exists and is valid, but writes and deletes report failure, so only
            /// reading succeeds.
            /// </summary>
            public bool Exists(string filePath) { return true; }
            public bool ExistsAttributeDependent(string filePath, bool considerReadOnlyFilesAsExisting = false) { return true; }
            public string[] ReadAllLines(string filename) { return Lines; }
            public string ReadAllText(string fileName) { return string.Join("\n", Lines); }
            public bool TryWriteAllText(string fileName, string fileContent) { return false; }
            public bool IsValidPath(string path) { return true; }
        }

        private static ApplicationConfiguration NewConfiguration(MemoryRegistry registry)
        {
            var configuration = new ApplicationConfiguration(new FileSystemAdapter(), registry);
            configuration.InitCheck(Path.GetTempPath());
            return configuration;
        }

        [Fact]
        public void AFileIsReadBackAsItWasWritten()
        {
            // A fresh random folder, deleted with its contents in the finally block, keeps runs
            // from sharing files.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                var registry = new MemoryRegistry();
                var written = NewConfiguration(registry);
                written.LDFDirectoryPath = folder;
                written.QueryName = "Parcels";
                written.QueryFilter = "Area > 100";
                // A leading minus marks a descending field, and fields are split at the comma and
                // trimmed, as the asserts on Date and Name show.
                written.QuerySort = "-Date, Name";
                written.SpatialFilter = true;
                written.SingleStep = true;
                written.SkipVariables = true;
                written.AutoOutput = OutputMode.ImageFile;
                written.RenderFormat = ImageFormat.JPG;
                written.RenderNamePrefix = "Sheet";
                string first = Path.Combine(folder, "first.cfg");
                Assert.True(written.SaveConfigurationToFile(first));
                // Saving records the file's path through the registry access.
                Assert.Equal(first, registry.ConfigurationFile);

                var read = NewConfiguration(new MemoryRegistry());
                Assert.True(read.LoadConfigurationFromFile(first));

                Assert.Equal(folder, read.LDFDirectoryPath);
                Assert.Equal("Parcels", read.QueryName);
                Assert.Equal("Area > 100", read.QueryFilter);
                Assert.True(read.QuerySortOrderIsDesc(1));
                Assert.Equal("Date", read.QuerySortFieldName(1));
                Assert.Equal("Name", read.QuerySortFieldName(2));
                Assert.True(read.SpatialFilter && read.SingleStep && read.SkipVariables);
                Assert.Equal(OutputMode.ImageFile, read.AutoOutput);
                // The render name is the prefix, the sheet number padded to five digits and the
                // format's extension: 42 gives Sheet00042.jpg.
                Assert.EndsWith("Sheet00042.jpg", read.RenderFileName(42, ""));

                string second = Path.Combine(folder, "second.cfg");
                Assert.True(read.SaveConfigurationToFile(second));
                // Writing what was read gives the same text, so a round trip loses no setting, and
                // the colour lookup-table comment is written out.
                Assert.Equal(File.ReadAllText(first), File.ReadAllText(second));
                Assert.Contains("; color lookup-table: <index number> = <r, g, b color values (0..255)>", File.ReadAllLines(first));

                read.QuerySort = "Name";
                Assert.Equal("Name", read.QuerySort);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AnOldFileNextToTheProgramIsMigratedInMetres()
        {
            var configuration = new ApplicationConfiguration(new LinesAdapter { Lines = new[] { "Strichstärke", "1,0.35" } }, new MemoryRegistry());

            Assert.True(configuration.InitCheck(Path.GetTempPath()));
            // The old width 0.35 is taken as millimetres and kept in metres: 0.35 / 1000 =
            // 0.00035, checked to ten decimals.
            Assert.Equal(0.00035, configuration.PenWidth(1), 10);
        }

        [Fact]
        public void CommentsAndUnknownLinesAreSkipped()
        {
            string file = Path.GetTempFileName();
            try
            {
                // The QueryName above the [common] header must not win, and the inline comment and
                // surrounding spaces must be dropped from the value.
                File.WriteAllLines(file, new[]
                {
                    "; comment",
                    "QueryName = Ignored",
                    "[common]",
                    "  QueryName = Roads ; inline comment",
                    "Unknown = 1",
                    "SkipDefinedVars=1",
                });
                var configuration = NewConfiguration(new MemoryRegistry());

                Assert.True(configuration.LoadConfigurationFromFile(file));
                Assert.Equal("Roads", configuration.QueryName);
                Assert.True(configuration.SkipVariables);
                // A missing file makes loading return false rather than throw.
                Assert.False(configuration.LoadConfigurationFromFile(file + ".missing"));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
