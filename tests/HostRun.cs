using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BraviTra.Plot.ResourceAccess;
using BraviTra.Plot.ResourceAccess.GeoSystemAccess;
using BraviTra.Plot.UI;
using GeoMediaStandIn;
using Intergraph.GeoMedia.GeoMedia;
using Intergraph.GeoMedia.GMControls;
using Intergraph.GeoMedia.GMLayout;
using Xunit;

namespace Tests
{
    /// <summary>
    /// What the tests share that run the LDF import command on the host stand-in: a folder of
    /// their own that the configuration names as LDF folder, the configuration the registry names
    /// for the run (put back afterwards), and the host with the map windows Overview and Detail
    /// and a layout window. The dialogs are answered by steps, each acting on the next dialog in
    /// front. The classes are in the collection "Host", as Windows Forms takes one UI thread.
    /// </summary>
    public abstract class HostRun : IDisposable
    {
        protected class Step
        {
            public Func<Form, bool> Matches;
            public Action<Form> Act;
        }

        protected static readonly Step Ok = On<DlgMain>(f => Click(f, "OkayButton"));

        protected readonly string mFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        protected readonly LayoutApplication mLayout = new LayoutApplication();
        protected readonly MapWindow mOverview = new MapWindow("Overview", new GMMapView { DisplayScale = 1000, CenterX = 2600000, CenterY = 1200000 });
        protected readonly List<Query> mQueries = new List<Query>();
        protected readonly List<string> mMessages = new List<string>();
        private readonly string mRegisteredConfiguration = string.Empty;

        protected HostRun()
        {
            Directory.CreateDirectory(mFolder);
            new RegistryAccess().TryReadConfigFile(ref mRegisteredConfiguration);
        }

        public void Dispose()
        {
            new RegistryAccess().WriteConfigurationFilePath(mRegisteredConfiguration ?? string.Empty);
            Directory.Delete(mFolder, true);
        }

        protected static string Data(string name) => Path.Combine(Path.GetDirectoryName(typeof(HostRun).Assembly.Location), "data", name);

        protected static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        protected static void Click(Form form, string button) => Find<Button>(form, button).PerformClick();

        protected static Step On<T>(Action<T> act) where T : Form => new Step { Matches = f => f is T, Act = f => act((T)f) };

        /// <summary>
        /// Answers a message box and keeps its text.
        /// </summary>
        protected Step Answer(DialogResult answer) => new Step
        {
            Matches = f => f?.GetType().DeclaringType == typeof(MessageBox),
            Act = f =>
            {
                mMessages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                f.DialogResult = answer;
            }
        };

        /// <summary>
        /// Writes the configuration, the folder as LDF folder and then the lines, and has the
        /// registry name it.
        /// </summary>
        protected string WriteConfiguration(string lines)
        {
            string configuration = Path.Combine(mFolder, "host.cfg");
            File.WriteAllText(configuration, "[Common]\r\nLDFPath = " + mFolder + "\r\n" + lines);
            new RegistryAccess().WriteConfigurationFilePath(configuration);
            return configuration;
        }

        /// <summary>
        /// Puts the LDF file into the folder: the text, or else the file of that name in data.
        /// </summary>
        protected void WriteLdf(string ldfFile, string text = null)
        {
            if (text == null)
            {
                File.Copy(Data(ldfFile), Path.Combine(mFolder, ldfFile));
            }
            else
            {
                File.WriteAllText(Path.Combine(mFolder, ldfFile), text);
            }
        }

        /// <summary>
        /// Runs the command on the host, each step when its dialog has come to the front (a step
        /// matching no form when none is in front), until the run has ended.
        /// </summary>
        protected void RunCommand(params Step[] steps)
        {
            Queue<Step> queue = new Queue<Step>(steps);
            Form lastForm = null;
            using (Form mainWindow = new Form())
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                var host = new Intergraph.GeoMedia.GeoMedia.Application(mainWindow);
                host.Windows.Add(mOverview);
                host.Windows.Add(new MapWindow("Detail", new GMMapView { DisplayScale = 500, CenterX = 2600300, CenterY = 1200300 }));
                host.Windows.Add(new LayoutWindow("Layout", mLayout));
                host.ActiveWindow = mOverview;
                host.Queries.AddRange(mQueries);
                // The steps are posted to the main window, which needs its handle for that.
                IntPtr createdHandle = mainWindow.Handle;
                timer.Tick += (sender, e) =>
                {
                    Form front = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                    if (front != lastForm && queue.Count > 0 && queue.Peek().Matches(front))
                    {
                        lastForm = front;
                        Step step = queue.Dequeue();
                        // Done after the tick, so that a dialog the step opens does not hold the timer.
                        mainWindow.BeginInvoke((Action)(() => step.Act(front)));
                    }
                };
                timer.Start();
                LdfImportCommand command = new LdfImportCommand(host);
                command.Activate();
                // A run waiting for a plot window to be located goes on while the host runs.
                for (DateTime end = DateTime.Now.AddSeconds(30); command.IsRunning && DateTime.Now < end; Thread.Sleep(10))
                {
                    System.Windows.Forms.Application.DoEvents();
                }
                Assert.Empty(queue);
                Assert.False(command.IsRunning);
            }
        }

        /// <summary>
        /// The sheets of the host's layout window, in turn.
        /// </summary>
        protected IEnumerable<Sheet> Sheets() => Enumerable.Range(1, mLayout.Sheets.Count).Select(i => mLayout.Sheets[i]);

        /// <summary>
        /// What the sheet holds, in the order drawn.
        /// </summary>
        protected static IEnumerable<object> Drawn(Sheet sheet) => Enumerable.Range(1, sheet.DrawingObjects.Count).Select(i => sheet.DrawingObjects[i]);
    }
}
