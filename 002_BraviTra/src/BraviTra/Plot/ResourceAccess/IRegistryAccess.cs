/*
 * Registry access for the configuration file path and for saved window positions.
 */
using BraviTra.Plot.BusinessLogic.Configuration;

namespace BraviTra.Plot.ResourceAccess
{
    /// <summary>
    /// provides acces to the registry
    /// </summary>
    public interface IRegistryAccess
    {
        /// <summary>
        /// The path is passed by ref, so the implementation can replace it; the boolean reports
        /// whether a value was read.
        /// </summary>
        bool TryReadConfigFile(ref string configurationFile);
        void WriteConfigurationFilePath(string configurationFilePath);

        WindowPosition ReadWindowPosition(string windowName);

        bool EnsureWindowPositionKeyExists();

        void WriteWindowPositions(WindowPosition[] windowPositions);
    }
}
