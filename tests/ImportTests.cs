using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BraviTra.Plot.UI;
using Intergraph.GeoMedia.GMLayout;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The LDF import run through the command on the host stand-in, with the configuration the
    /// registry names. The dialogs are answered by steps, each acting on the next dialog in front.
    /// </summary>
    [Collection("Host")]
    public class ImportTests : HostRun
    {
        public ImportTests()
        {
            // Every test starts with the configuration from data. A test may replace it, because
            // WriteConfiguration writes the same file again and has the registry name it.
            WriteConfiguration(File.ReadAllText(Data("import.cfg")));
        }

        /// <summary>
        /// Answers a prompt dialog: puts the value in its input field, then presses the given
        /// button, so one step serves for OK, Cancel and Home.
        /// </summary>
        private static Step Enter(string value, string button) => On<DlgGetData>(f =>
        {
            Find<Control>(f, "InputField1").Text = value;
            Click(f, button);
        });

        /// <summary>
        /// Runs the command on a host with the map windows Overview and Detail, and lists each
        /// sheet drawn and what it holds.
        /// </summary>
        private List<string> Import(string ldfFile, params Step[] steps)
        {
            WriteLdf(ldfFile);
            RunCommand(steps);

            // Flattens the sheets into one list, each sheet's description followed by its drawn
            // objects, so an empty list means no sheet was made.
            List<string> sheets = new List<string>();
            foreach (Sheet sheet in Sheets())
            {
                sheets.Add(sheet.ToString());
                sheets.AddRange(Drawn(sheet).Select(o => o.ToString()));
            }
            return sheets;
        }

        [Fact]
        public void AnLdfIsDrawnIntoALayoutSheet()
        {
            // Only the main dialog is answered, so any further dialog would leave the command
            // running and fail RunCommand's checks.
            List<string> sheet = Import("sample.ldf", Ok);

            Assert.Equal("sheet \"Sample\" 420 x 297 mm", sheet[0]);
            Assert.Contains("map frame (30, 30) - (290, 267) mm, border width 0.5 mm, colour 255,0,0, map window \"Overview\" at 1:500, centre 2600100 / 1200200, rotation 45 deg", sheet);
            Assert.Contains("map frame (300, 150) - (390, 267) mm, border width 0.5 mm, colour 255,0,0, map window \"Detail\" at 1:5000, centre 2600000 / 1200000, rotation 0 deg", sheet);
            // The symbol paths depend on where the symbol files lie, so only the start and end of
            // each description are checked.
            Assert.Contains(sheet, s => s.StartsWith("symbol \"") && s.EndsWith("north.sym\" at (355, 100) mm, size 12 mm, rotation -45 deg"));
            Assert.Contains(sheet, s => s.StartsWith("symbol \"") && s.EndsWith("tree.sym\" at (355, 40) mm, size 6 mm, rotation 90 deg"));
            Assert.Contains("text \"20 m\" at (375, 87.5) mm, font \"Arial\" 2.5 mm, colour 0,0,0, rotation 0 deg, igHorizontalTextCenter igVerticalTextTop", sheet);
            Assert.Contains("text \"Survey office\" at (310, 130) mm, font \"Times\" 5 mm bold italic, colour 0,0,0, rotation 0 deg, igHorizontalTextLeft igVerticalTextBaseline", sheet);
            Assert.Contains("text \"Date: " + DateTime.Now.ToString("d.M.yy") + "\" at (310, 120) mm, font \"Arial\" 3 mm, colour 0,0,255, rotation 0 deg, igHorizontalTextRight igVerticalTextBaseline", sheet);
            Assert.Contains("line (305, 10) - (305, 287) mm, width 0.25 mm, colour 0,0,255", sheet);
            Assert.Contains("arc centre (355, 24.293) from (320, 60) to (390, 60) mm, width 0.25 mm, colour 0,0,0", sheet);
            Assert.Contains(sheet, s => s.StartsWith("text \"E 2'600'100 N 1'200'200\" at (20, 12) mm"));
        }

        [Fact]
        public void AWrongValueInAPromptKeepsTheDialogUntilAGoodOne()
        {
            // Steps in order: OK, the value large, the message box about it, then 250, which the
            // frame's scale 1:250 shows was taken.
            List<string> sheet = Import("prompt.ldf", Ok, Enter("large", "OkayButton"), Answer(DialogResult.OK), Enter("250", "OkayButton"));

            Assert.Single(mMessages);
            Assert.Contains(sheet, s => s.StartsWith("map frame (30, 30) - (390, 267) mm") && s.EndsWith("at 1:250, centre 2600100 / 1200200, rotation 0 deg"));
        }

        [Fact]
        public void AnLdfWithASyntaxErrorShowsWhereAndDrawsNothing()
        {
            // After OK the only dialog is the message box with the source error, and the sheet
            // list stays empty.
            List<string> sheet = Import("error.ldf", Ok, Answer(DialogResult.OK));

            // The source error names the wrong word and ends with its row.
            Assert.Contains("\nDIMENSON\n", mMessages.Single());
            Assert.EndsWith("3   ", mMessages.Single());
            Assert.Empty(sheet);
        }

        [Fact]
        public void AConfigurationNamingAMapWindowTheHostLacksIsReported()
        {
            // Appends a plot window entry for a map window that the host, with only Overview,
            // Detail and a layout window, lacks.
            WriteConfiguration(File.ReadAllText(Data("import.cfg")) + "[PlotWin]\r\n3 = Missing\r\n");

            // The test button reports the missing window once; OK then starts the run, which
            // reports it again and ends, so two messages name it.
            List<string> sheet = Import("sample.ldf", On<DlgMain>(f => Click(f, "CommandTestConfiguration")), Answer(DialogResult.OK), Ok, Answer(DialogResult.OK));

            Assert.Equal(2, mMessages.Count(m => m.Contains("Missing")));
            Assert.Empty(sheet);
        }

        [Fact]
        public void CancelInAPromptAsksAndEndsWithoutDrawing()
        {
            // Cancel in the prompt brings one question, and Yes ends the run before anything is
            // drawn.
            List<string> sheet = Import("prompt.ldf", Ok, Enter("250", "DlgGetDataCancelButton"), Answer(DialogResult.Yes));

            Assert.Single(mMessages);
            Assert.Empty(sheet);
        }

        [Fact]
        public void CancelInASymbolPromptNotEndingTheRunAsksAgain()
        {
            // The inline LDF prompts for a pen width and an angle. Each prompt is cancelled, the
            // question is answered No, and the prompt is confirmed, so both symbols are still
            // drawn.
            Step cancel = On<DlgGetData>(f => Click(f, "DlgGetDataCancelButton"));
            Step okay = On<DlgGetData>(f => Click(f, "OkayButton"));
            WriteLdf("symbols.ldf", "DEFINE Header;\nVERSION = 2;\nENDDEF Header;\nDEFINE Layout;\nNAME = 'Symbols';\nDIMENSION Y = 420;\nDIMENSION X = 297;\nENDDEF Layout;\n"
                + "DEFINE PlotWin;\nWINID = 1;\nPOSITION Y = 30;\nPOSITION X = 30;\nENDPOS Y = 290;\nENDPOS X = 267;\nWORLDPOS Y = 2600100;\nWORLDPOS X = 1200200;\nANGLE = 0;\nSCALE = 500;\nENDDEF PlotWin;\n"
                + "DEFINE NorthSym;\nWINID = 1;\nPOSITION Y = 355;\nPOSITION X = 100;\nSYMCODE = 1;\nPENWIDTH = ? 'Pen';\nENDDEF NorthSym;\n"
                + "DEFINE UserSym;\nPOSITION Y = 355;\nPOSITION X = 40;\nSYMCODE = 2;\nANGLE = ? 'Angle';\nENDDEF UserSym;\n");
            RunCommand(Ok, cancel, Answer(DialogResult.No), okay, cancel, Answer(DialogResult.No), okay);

            Assert.Equal(2, mMessages.Count);
            Assert.Equal(2, Drawn(Sheets().Single()).Count(o => o.ToString().StartsWith("symbol")));
        }

        [Fact]
        public void ATitleTextWithoutTextIsLeftOutAndTheRestDrawn()
        {
            // The title text has a position but no text; the line after it must still be drawn.
            WriteLdf("title.ldf", "DEFINE Layout;\nNAME = 'Title';\nDIMENSION Y = 420;\nDIMENSION X = 297;\nENDDEF Layout;\n"
                + "DEFINE TitleText;\nPOSITION Y = 310;\nPOSITION X = 130;\nENDDEF TitleText;\n"
                + "DEFINE Line;\nPOSITION Y = 305;\nPOSITION X = 10;\nENDPOS Y = 305;\nENDPOS X = 287;\nENDDEF Line;\n");
            RunCommand(Ok);

            Assert.Contains(Drawn(Sheets().Single()), o => o.ToString().StartsWith("line (305, 10) - (305, 287) mm"));
            Assert.DoesNotContain(Drawn(Sheets().Single()), o => o.ToString().StartsWith("text"));
        }

        [Fact]
        public void HomeStartsTheFileAgain()
        {
            // Home in the first prompt starts the file again, so the prompt comes once more and
            // 300, not 250, becomes the scale.
            List<string> sheet = Import("prompt.ldf", Ok, Enter("250", "CommandHome"), Enter("300", "OkayButton"));

            Assert.Contains(sheet, s => s.EndsWith("at 1:300, centre 2600100 / 1200200, rotation 0 deg"));
        }
    }
}
