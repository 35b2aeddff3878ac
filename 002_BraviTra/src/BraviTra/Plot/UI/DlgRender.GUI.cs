using System;
using System.Windows.Forms;
using BraviTra.Plot.Common.Enums;

namespace BraviTra.Plot.UI
{
    partial class DlgRender
    {
        /// <summary>
        /// Puts the translated texts on the dialog's controls and sets the starting state of the
        /// quality slider; the constructor runs it once, right after InitializeComponent. Texts
        /// come from the translator at RenderDialogMessageBaseIndex plus fixed offsets, and each
        /// combo gets one item per enum value in Enum.GetValues order, so an item's index matches
        /// its enum value.
        /// </summary>
        private void LoadControlData()
        {
            Text = mTranslator.LoadString(RenderDialogMessageBaseIndex);
            OkayButton.Text = mTranslator.LoadString(2030);
            CancelRenderButton.Text = mTranslator.LoadString(2031);
            LabelImageFormat.Text = mTranslator.LoadString(RenderDialogMessageBaseIndex + 1);
            LabelImagePath.Text = mTranslator.LoadString(RenderDialogMessageBaseIndex + 2);
            LabelImagePrefix.Text = mTranslator.LoadString(RenderDialogMessageBaseIndex + 3);
            LabelImageNamingMode.Text = mTranslator.LoadString(RenderDialogMessageBaseIndex + 4);
            LabelImageResolution.Text = mTranslator.LoadString(RenderDialogMessageBaseIndex + 5);
            LabelResolutionUnit.Text = mTranslator.LoadString(RenderDialogMessageBaseIndex + 6);
            LabelImageQuality.Text = mTranslator.LoadString(RenderDialogMessageBaseIndex + 7);
            LabelHighQualityNumber.Text = 1.ToString();
            LabelLowQualityNumber.Text = 200.ToString();
            LabelHighQuality.Text = mTranslator.LoadString(RenderDialogMessageBaseIndex + 8);
            LabelLowQuality.Text = mTranslator.LoadString(RenderDialogMessageBaseIndex + 9);
            LabelFileWarning.Text = mTranslator.LoadString(RenderDialogMessageBaseIndex + 10);
            CommandSaveParameters.Text = mTranslator.LoadString(RenderDialogMessageBaseIndex + 11);

            foreach (ImageFormat format in Enum.GetValues(typeof(ImageFormat)))
            {
                // Format names start at offset 30 and naming modes at offset 50, so format value 2
                // reads string 24032.
                ComboBoxImageFormat.Items.Add(mTranslator.LoadString(RenderDialogMessageBaseIndex + 30 + (int)format));
            }

            foreach (NameMode namingMode in Enum.GetValues(typeof(NameMode)))
            {
                ComboBoxNamingMode.Items.Add(mTranslator.LoadString(RenderDialogMessageBaseIndex + 50 + (int)namingMode));
            }

            // Value 1 is set before the range while the TrackBar's default range still admits it;
            // the range 1..200 matches the clamp in TextBoxImageQuality_TextChanged.
            SliderImageQuality.Value = 1;
            SliderImageQuality.Minimum = 1;
            SliderImageQuality.Maximum = 200;
            SliderImageQuality.TickFrequency = 19;
            // No format is selected yet at this point, so slider and box start disabled until
            // LoadSettings sets them.
            SliderImageQuality.Enabled = ComboBoxImageFormat.SelectedIndex == (int)ImageFormat.JPG || ComboBoxImageFormat.SelectedIndex == (int)ImageFormat.PDF;
            TextBoxImageQuality.Text = SliderImageQuality.Value.ToString();
            TextBoxImageQuality.Enabled = SliderImageQuality.Enabled;
		}
	}
}
