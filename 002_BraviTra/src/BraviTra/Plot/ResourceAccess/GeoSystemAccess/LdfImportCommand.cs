using System.IO;
using System.Reflection;
using BraviTra.Plot.BusinessLogic;
using BraviTra.Plot.Common;
using BraviTra.Plot.ResourceAccess.Identity;
using log4net;

namespace BraviTra.Plot.ResourceAccess.GeoSystemAccess
{
    /// <summary>
    /// The command the host runs: Activate lets the user pick an LDF file and draws it into a
    /// layout sheet. A run that waits for a plot window to be located goes on through
    /// ResumeCommand, or through Activate after Deactivate. The run ends with Deactivate.
    /// </summary>
    public class LdfImportCommand
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly Intergraph.GeoMedia.GeoMedia.Application mApplication;

        private ApplicationConfiguration mApplicationConfiguration;
        private LdfParser mLdfParser;
        private GeoMediaApplicationAccess mGeoMediaApplicationAccess;

        public LdfImportCommand(Intergraph.GeoMedia.GeoMedia.Application application)
        {
            mApplication = application;
            LdfImportCommandInstance = this;
        }

        internal static LdfImportCommand LdfImportCommandInstance { get; private set; }

        /// <summary>
        /// From Activate until the run has ended.
        /// </summary>
        internal bool IsRunning => mLdfParser != null;

        public void Activate()
        {
            Log.Info("Activate LDF import");

            // A run kept while a plot window was located goes on.
            if (mLdfParser != null)
            {
                ResumeCommand(false);
                return;
            }

            IFileSystemAdapter fileSystemAdapter = new FileSystemAdapter();
            mApplicationConfiguration = new ApplicationConfiguration(fileSystemAdapter, new RegistryAccess());
            mApplicationConfiguration.InitCheck(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            ITranslator translator = new Translator();
            mGeoMediaApplicationAccess = new GeoMediaApplicationAccess(mApplication, mApplicationConfiguration, translator);
            ITargetSystem targetSystem = new TargetSystem(mGeoMediaApplicationAccess);
            mLdfParser = new LdfParser(targetSystem, translator, mApplicationConfiguration, fileSystemAdapter, new IdentityAccess());

            string ldfFileName = mLdfParser.SelectLdfFile();
            EndWhenLoadingDone(!string.IsNullOrEmpty(ldfFileName) && mLdfParser.LoadLayout(ldfFileName));
        }

        public void ResumeCommand(bool restart)
        {
            Log.Info("Resume LDF import, restart: " + restart);

            mGeoMediaApplicationAccess.OperationSuspended = false;
            EndWhenLoadingDone(mLdfParser.ResumeLoadOperation(restart));
        }

        public void Deactivate()
        {
            Log.Info("Deactivate LDF import");

            // A run that waits for a plot window to be located is kept for the next Activate.
            if (mGeoMediaApplicationAccess != null && mGeoMediaApplicationAccess.OperationSuspended)
            {
                return;
            }

            // The parser disposes the target system with it.
            mLdfParser?.Dispose();
            mLdfParser = null;
            mApplicationConfiguration?.Dispose();
            mApplicationConfiguration = null;
        }

        /// <summary>
        /// Loading that is not done waits for a plot window to be located.
        /// </summary>
        private void EndWhenLoadingDone(bool loaded)
        {
            if (loaded && !mLdfParser.IsLoadingDone())
            {
                return;
            }

            Deactivate();
        }
    }
}
