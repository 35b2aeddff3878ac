using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BraviTra.Plot.Common.Enums;
using BraviTra.Plot.ResourceAccess;
using BraviTra.Plot.ResourceAccess.GeoSystemAccess;
using BraviTra.Plot.UI;
using GeoMediaStandIn;
using Intergraph.GeoMedia.GeoMedia;
using Intergraph.GeoMedia.GMControls;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The printer and image file outputs, run through the command on the host stand-in: the
    /// output mode is picked in the main dialog, and each further step acts on the next dialog
    /// that comes to the front.
    /// </summary>
    public class OutputTests : IDisposable
    {
        private const string PortraitLdf = "DEFINE Header;\r\nVERSION = 2;\r\nENDDEF Header;\r\nDEFINE Layout;\r\nNAME = 'Portrait';\r\nDIMENSION Y = 210;\r\nDIMENSION X = 297;\r\nENDDEF Layout;\r\n";

        private readonly string mFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string mRegisteredConfiguration = string.Empty;
        private readonly List<string> mMessages = new List<string>();

        public OutputTests()
        {
            Directory.CreateDirectory(mFolder);
            new RegistryAccess().TryReadConfigFile(ref mRegisteredConfiguration);
            string configuration = Path.Combine(mFolder, "output.cfg");
            File.WriteAllText(configuration, "[Common]\r\nLDFPath = " + mFolder + "\r\n" + File.ReadAllText(Data("import.cfg")));
            new RegistryAccess().WriteConfigurationFilePath(configuration);
        }

        public void Dispose()
        {
            new RegistryAccess().WriteConfigurationFilePath(mRegisteredConfiguration);
            Directory.Delete(mFolder, true);
        }

        private static string Data(string name) => Path.Combine(Path.GetDirectoryName(typeof(OutputTests).Assembly.Location), "data", name);

        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        /// <summary>
        /// As a user's click: the field left is validated first, and a failed validation keeps the
        /// focus and drops the click.
        /// </summary>
        private static void Click(Form form, string button)
        {
            Button okay = Find<Button>(form, button);
            if (okay.Focus())
            {
                okay.PerformClick();
            }
        }

        private static Action<Form> Render(string path, NameMode nameMode, ImageFormat format, string resolution) => f =>
        {
            Find<TextBox>(f, "TextBoxSelectedImagePath").Text = path;
            Find<TextBox>(f, "TextBoxImagePrefix").Text = "Plan";
            Find<ComboBox>(f, "ComboBoxNamingMode").SelectedIndex = (int)nameMode;
            Find<ComboBox>(f, "ComboBoxImageFormat").SelectedIndex = (int)format;
            Find<TextBox>(f, "TextBoxImageResolution").Focus();
            Find<TextBox>(f, "TextBoxImageResolution").Text = resolution;
            Click(f, "OkayButton");
        };

        /// <summary>
        /// Runs the command on the LDF file with the output mode picked in the main dialog, then
        /// acts on the dialogs that follow; a message box is noted by its caption and closed.
        /// Returns what the run wrote to standard output.
        /// </summary>
        private string Run(string ldfFile, string ldfText, OutputMode outputMode, params Action<Form>[] steps)
        {
            File.WriteAllText(Path.Combine(mFolder, ldfFile), ldfText ?? File.ReadAllText(Data(ldfFile)));
            Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
            Form lastForm = null;
            TextWriter standardOutput = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                using (Form mainWindow = new Form())
                using (Timer timer = new Timer { Interval = 100 })
                {
                    var host = new Intergraph.GeoMedia.GeoMedia.Application(mainWindow);
                    host.Windows.Add(new MapWindow("Overview", new GMMapView { DisplayScale = 1000, CenterX = 2600000, CenterY = 1200000 }));
                    host.Windows.Add(new MapWindow("Detail", new GMMapView { DisplayScale = 500, CenterX = 2600300, CenterY = 1200300 }));
                    host.Windows.Add(new LayoutWindow("Layout", new LayoutApplication()));
                    host.ActiveWindow = host.Windows[0];
                    timer.Tick += (sender, e) =>
                    {
                        Form front = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                        if (front == null || front == lastForm)
                        {
                            return;
                        }
                        lastForm = front;
                        // Acts after the tick, so that the timer ticks on in a dialog that the act opens.
                        front.BeginInvoke((Action)(() =>
                        {
                            if (front is DlgMain)
                            {
                                Find<ComboBox>(front, "ComboBoxOutputMode").SelectedIndex = (int)outputMode;
                                Click(front, "OkayButton");
                            }
                            else if (front is DlgPrinter || front is DlgRender)
                            {
                                queue.Dequeue()(front);
                            }
                            else
                            {
                                mMessages.Add(front.Text);
                                front.Close();
                            }
                        }));
                    };
                    timer.Start();
                    new LdfImportCommand(host).Activate();
                }
            }
            finally
            {
                Console.SetOut(standardOutput);
            }

            Assert.Empty(queue);
            return output.ToString();
        }

        private static PdfPage OnlyPage(string pdfFile)
        {
            PdfDocument pdf = PdfReader.Open(pdfFile, PdfDocumentOpenMode.Import);
            Assert.Equal(1, pdf.PageCount);
            Assert.Contains("/Subtype/Image", File.ReadAllText(pdfFile));
            return pdf.Pages[0];
        }

        [Fact]
        public void TheSheetIsPrintedOnTheChosenDevice()
        {
            string output = Run("sample.ldf", null, OutputMode.Printer, f =>
            {
                Find<ComboBox>(f, "ComboBoxDeviceName").Text = "Plotter A0";
                Click(f, "OkayButton");
            });

            Assert.Contains("sheet \"Sample\" printed on \"Plotter A0\"", output);
        }

        [Fact]
        public void CancellingThePrinterDialogPrintsNothing()
        {
            string output = Run("sample.ldf", null, OutputMode.Printer, f => Click(f, "DlgPrinterCancelButton"));

            Assert.DoesNotContain("printed", output);
        }

        [Fact]
        public void TheSheetIsRenderedToAOnePagePdfOfItsSize()
        {
            Run("sample.ldf", null, OutputMode.ImageFile, Render(mFolder, NameMode.Enumerate, ImageFormat.PDF, "100"));

            PdfPage page = OnlyPage(Path.Combine(mFolder, "Plan00001.pdf"));
            Assert.Equal(420, page.Width.Millimeter, 1);
            Assert.Equal(297, page.Height.Millimeter, 1);
        }

        [Fact]
        public void APortraitSheetGivesAPortraitPdfPage()
        {
            Run("portrait.ldf", PortraitLdf, OutputMode.ImageFile, Render(mFolder, NameMode.Enumerate, ImageFormat.PDF, "100"));

            PdfPage page = OnlyPage(Path.Combine(mFolder, "Plan00001.pdf"));
            Assert.Equal(210, page.Width.Millimeter, 1);
            Assert.Equal(297, page.Height.Millimeter, 1);
        }

        [Fact]
        public void AJpgNamedAfterTheLayoutHasTheSheetsSizeAtTheResolution()
        {
            Run("sample.ldf", null, OutputMode.ImageFile, Render(mFolder, NameMode.FromLayoutName, ImageFormat.JPG, "150"));

            using (Image image = Image.FromFile(Path.Combine(mFolder, "PlanSample.jpg")))
            {
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg, image.RawFormat);
                Assert.Equal(new Size(2480, 1754), image.Size);
            }
        }

        [Fact]
        public void AResolutionOutsideTheRangeKeepsTheRenderDialogOpen()
        {
            Form renderDialog = null;
            Run("sample.ldf", null, OutputMode.ImageFile,
                f => { renderDialog = f; Render(mFolder, NameMode.Enumerate, ImageFormat.BMP, "2401")(f); },
                f => { Assert.Same(renderDialog, f); Render(mFolder, NameMode.Enumerate, ImageFormat.BMP, "72")(f); });

            Assert.Single(mMessages);
            Assert.True(File.Exists(Path.Combine(mFolder, "Plan00001.bmp")));
        }
    }
}
