/*
 * Checks the printer and image file outputs through the command. The output mode is picked by
 * index in the main dialog, then the printer or render dialog is filled in and confirmed with a
 * click that validates as a user's would. Standard output is captured to see what was printed. The
 * image files written to the test folder are opened to check their format, page count and size.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BraviTra.Plot.Common.Enums;
using BraviTra.Plot.UI;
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
    [Collection("Host")]
    public class OutputTests : HostRun
    {
        /// <summary>
        /// A sheet 210 mm along Y and 297 mm along X, which the PDF test expects as a page 210 mm
        /// wide and 297 mm high.
        /// </summary>
        private const string PortraitLdf = "DEFINE Header;\r\nVERSION = 2;\r\nENDDEF Header;\r\nDEFINE Layout;\r\nNAME = 'Portrait';\r\nDIMENSION Y = 210;\r\nDIMENSION X = 297;\r\nENDDEF Layout;\r\n";

        public OutputTests()
        {
            WriteConfiguration(File.ReadAllText(Data("import.cfg")));
        }

        /// <summary>
        /// As a user's click: the field left is validated first, and a failed validation keeps the
        /// focus and drops the click.
        /// </summary>
        private static void UserClick(Form form, string button)
        {
            Button okay = Find<Button>(form, button);
            // Focus returns false when the focus cannot move, which happens when the field being
            // left fails validation; the click is then skipped.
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
            // The resolution field gets the focus before its text is set, so the focus change in
            // UserClick validates it.
            Find<TextBox>(f, "TextBoxImageResolution").Focus();
            Find<TextBox>(f, "TextBoxImageResolution").Text = resolution;
            UserClick(f, "OkayButton");
        };

        /// <summary>
        /// Runs the command on the LDF file (the text, or else the file in data) with the output
        /// mode picked in the main dialog, then takes the steps on the dialogs that follow.
        /// Returns what the run wrote to standard output.
        /// </summary>
        private string Run(string ldfFile, string ldfText, OutputMode outputMode, params Step[] steps)
        {
            WriteLdf(ldfFile, ldfText);
            Step pickOutputMode = On<DlgMain>(f =>
            {
                Find<ComboBox>(f, "ComboBoxOutputMode").SelectedIndex = (int)outputMode;
                UserClick(f, "OkayButton");
            });
            // Console.Out is swapped for a string writer during the run and put back in finally,
            // even when the run fails.
            TextWriter standardOutput = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                RunCommand(new[] { pickOutputMode }.Concat(steps).ToArray());
            }
            finally
            {
                Console.SetOut(standardOutput);
            }

            return output.ToString();
        }

        private static PdfPage OnlyPage(string pdfFile)
        {
            PdfDocument pdf = PdfReader.Open(pdfFile, PdfDocumentOpenMode.Import);
            Assert.Equal(1, pdf.PageCount);
            // Besides having one page, the raw file must contain an image object.
            Assert.Contains("/Subtype/Image", File.ReadAllText(pdfFile));
            return pdf.Pages[0];
        }

        [Fact]
        public void TheSheetIsPrintedOnTheChosenDevice()
        {
            string output = Run("sample.ldf", null, OutputMode.Printer, On<DlgPrinter>(f =>
            {
                Find<ComboBox>(f, "ComboBoxDeviceName").Text = "Plotter A0";
                UserClick(f, "OkayButton");
            }));

            Assert.Contains("sheet \"Sample\" printed on \"Plotter A0\"", output);
        }

        [Fact]
        public void CancellingThePrinterDialogPrintsNothing()
        {
            // The device name before the run, which must be unchanged after Cancel.
            string device = mLayout.Printer.DeviceName;
            string output = Run("sample.ldf", null, OutputMode.Printer, On<DlgPrinter>(f =>
            {
                Find<ComboBox>(f, "ComboBoxDeviceName").Text = "Plotter A0";
                UserClick(f, "DlgPrinterCancelButton");
            }));

            Assert.DoesNotContain("printed", output);
            Assert.Equal(device, mLayout.Printer.DeviceName);
        }

        [Fact]
        public void TheSheetIsRenderedToAOnePagePdfOfItsSize()
        {
            Run("sample.ldf", null, OutputMode.ImageFile, On<DlgRender>(Render(mFolder, NameMode.Enumerate, ImageFormat.PDF, "100")));

            // Enumerated names are the prefix Plan followed by a five-digit counter, 00001 for the
            // first file.
            PdfPage page = OnlyPage(Path.Combine(mFolder, "Plan00001.pdf"));
            Assert.Equal(420, page.Width.Millimeter, 1);
            Assert.Equal(297, page.Height.Millimeter, 1);
        }

        [Fact]
        public void APortraitSheetGivesAPortraitPdfPage()
        {
            Run("portrait.ldf", PortraitLdf, OutputMode.ImageFile, On<DlgRender>(Render(mFolder, NameMode.Enumerate, ImageFormat.PDF, "100")));

            PdfPage page = OnlyPage(Path.Combine(mFolder, "Plan00001.pdf"));
            Assert.Equal(210, page.Width.Millimeter, 1);
            Assert.Equal(297, page.Height.Millimeter, 1);
        }

        [Fact]
        public void AJpgNamedAfterTheLayoutHasTheSheetsSizeAtTheResolution()
        {
            Run("sample.ldf", null, OutputMode.ImageFile, On<DlgRender>(Render(mFolder, NameMode.FromLayoutName, ImageFormat.JPG, "150")));

            using (Image image = Image.FromFile(Path.Combine(mFolder, "PlanSample.jpg")))
            {
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg, image.RawFormat);
                // At 150 dpi, 420 / 25.4 * 150 = 2480.3 and 297 / 25.4 * 150 = 1753.9, which round
                // to 2480 x 1754 pixels.
                Assert.Equal(new Size(2480, 1754), image.Size);
            }
        }

        [Fact]
        public void AResolutionOutsideTheRangeKeepsTheRenderDialogOpen()
        {
            Form renderDialog = null;
            // 2401 is refused with a message box. Assert.Same shows the same dialog is back in
            // front, not a new one, and 72 then writes the image.
            Run("sample.ldf", null, OutputMode.ImageFile,
                On<DlgRender>(f => { renderDialog = f; Render(mFolder, NameMode.Enumerate, ImageFormat.BMP, "2401")(f); }),
                Answer(DialogResult.OK),
                On<DlgRender>(f => { Assert.Same(renderDialog, f); Render(mFolder, NameMode.Enumerate, ImageFormat.BMP, "72")(f); }));

            Assert.Single(mMessages);
            Assert.True(File.Exists(Path.Combine(mFolder, "Plan00001.bmp")));
        }
    }
}
