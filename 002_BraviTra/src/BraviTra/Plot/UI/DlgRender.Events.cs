/*
 * Moves render settings between the shared configuration object and the dialog's controls, and
 * handles the controls' events. LoadSettings fills the controls before the dialog is shown, and
 * SaveSettings writes them back after Okay or when the save button is pressed; both rely on
 * mApplicationConfiguration having been set by GetSettings. The quality text box and slider mirror
 * each other, are held to 1..200 and are enabled only for JPG and PDF. Resolution is checked when
 * focus leaves its box, and both numeric boxes filter keystrokes through ValidateNumericalInput.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BraviTra.Plot.Common.Enums;

namespace BraviTra.Plot.UI
{
	internal partial class DlgRender
	{
		/// <summary>
		/// Combo indices are the enum values cast to int, which lines up with the items
		/// LoadControlData adds in Enum.GetValues order; setting the quality text also runs
		/// TextBoxImageQuality_TextChanged, which clamps it to 1..200 and moves the slider.
		/// </summary>
		private void LoadSettings()
		{
			ComboBoxImageFormat.SelectedIndex = (int)mApplicationConfiguration.RenderFormat;
			TextBoxSelectedImagePath.Text = mApplicationConfiguration.RenderPath;
			TextBoxImagePrefix.Text = mApplicationConfiguration.RenderNamePrefix;
			ComboBoxNamingMode.SelectedIndex = (int)mApplicationConfiguration.RenderNamingMode;
			TextBoxImageResolution.Text = mApplicationConfiguration.RenderResolution.ToString();
			TextBoxImageQuality.Text = mApplicationConfiguration.RenderQuality.ToString();
			TextBoxImageQuality.Enabled = mApplicationConfiguration.RenderFormat == ImageFormat.JPG || mApplicationConfiguration.RenderFormat == ImageFormat.PDF; 
            // TrackBar.Value throws if the stored quality lies outside the 1..200 range set in
            // LoadControlData.
            SliderImageQuality.Value = mApplicationConfiguration.RenderQuality;
			SliderImageQuality.Enabled = TextBoxImageQuality.Enabled;
		}

		private void SaveSettings()
		{
			mApplicationConfiguration.RenderFormat = (ImageFormat)ComboBoxImageFormat.SelectedIndex;
			mApplicationConfiguration.RenderPath = TextBoxSelectedImagePath.Text;
			mApplicationConfiguration.RenderNamePrefix = TextBoxImagePrefix.Text;
			mApplicationConfiguration.RenderNamingMode = (NameMode)ComboBoxNamingMode.SelectedIndex;

			// An unparsable resolution keeps the previously stored value instead of failing.
			if (Int32.TryParse(TextBoxImageResolution.Text, out int imageResolutionValue))
			{
				mApplicationConfiguration.RenderResolution = imageResolutionValue;
			}

			// Quality is written only while the format allows it (JPG or PDF), so other formats
			// keep the last stored quality.
			if (TextBoxImageQuality.Enabled && Int32.TryParse(TextBoxImageQuality.Text, out int imageQualityValue))
			{
				mApplicationConfiguration.RenderQuality = imageQualityValue;
			}
		}

		#region IDisposable Support

		private bool _disposedValue = false;
		protected override void Dispose(bool disposing)
		{
			// The flag makes every Dispose call after the first do nothing.
			if (!_disposedValue)
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}

				mApplicationConfiguration = null;
				mTranslator = null;

				base.Dispose(disposing);

				_disposedValue = true;
			}
		}

        #endregion


        private void SliderImageQuality_Scroll(object sender, EventArgs e)
        {
            TextBoxImageQuality.Text = SliderImageQuality.Value.ToString();
        }

        private void OkayButton_Click(object sender, EventArgs e)
        {
            mAcceptData = true;
            Close();
        }

        private void TextBoxImageResolution_GotFocus(object sender, EventArgs e)
        {
            TextBoxImageResolution.SelectAll();
        }

        private void TextBoxImageResolution_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = ValidateNumericalInput(e);
        }

        private void TextBoxImageResolution_Validating(object sender, CancelEventArgs e)
        {
            if (e.Cancel)
            {
                return;
            }

            // Example: 50 or 3000 shows error 1 and cancels; "abc" or an empty box fails to parse
            // and shows error 2; 300 returns and lets focus leave.
            if (int.TryParse(TextBoxImageResolution.Text, out int value))
            {
                if (value < 72 || value > 2400)
                {
                    mTranslator.ShowErrorMessage(RenderDialogErrorMessageBaseIndex, 1); //Image must be between 72 and 2400 dpi
                }
                else
                {
                    return;
                }
            }
            else
            {
                mTranslator.ShowErrorMessage(RenderDialogErrorMessageBaseIndex, 2); //Invalid format
            }

            // Cancelling keeps focus in the box until a value in range is entered.
            e.Cancel = true;
        }

        private void TextBoxImageQuality_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = ValidateNumericalInput(e);
        }

        private void TextBoxImageQuality_GotFocus(object sender, EventArgs e)
        {
            TextBoxImageQuality.SelectAll();
        }

        private void TextBoxImageQuality_TextChanged(object sender, EventArgs e)
        {
            // A failed parse leaves value at 0, so an emptied box becomes 1, and "250" becomes
            // 200; writing the clamped text back keeps box and slider equal.
            int.TryParse(TextBoxImageQuality.Text, out int value);

            if (value < 1)
            {
                value = 1;
            }
            else if (value > 200)
            {
                value = 200;
            }

            SliderImageQuality.Value = value;
            TextBoxImageQuality.Text = value.ToString();
        }

        private void TextBoxImagePrefix_GotFocus(object sender, EventArgs e)
        {
            TextBoxImagePrefix.SelectAll();
        }

        private void CommandSaveParameters_Click(object sender, EventArgs e)
        {
            // mApplicationConfiguration is only set while GetSettings runs.
            if (mApplicationConfiguration == null)
            {
                return;
            }

            // The controls are copied into the configuration before the file is written, so those
            // values stay in the configuration even if the dialog is cancelled afterwards.
            SaveSettings();

            if (mApplicationConfiguration.SaveConfigurationToFile(mApplicationConfiguration.ConfigurationFileName))
            {
                mTranslator.ShowMessage(RenderDialogMessageBaseIndex, 12);  //Parameters successfully saved to file
            }
            else
            {
                mTranslator.ShowFileErrorMessage(RenderDialogErrorMessageBaseIndex, 3, mApplicationConfiguration.ConfigurationFileName); //No Access on this file
            }
        }

        private void ButtonSelectImagePath_Click(object sender, EventArgs e)
        {
            // The path label's text serves as the folder dialog's description; a cancelled folder
            // dialog returns null and the current path is kept.
            string newImagePath = PromptUserToSelectDirectoryPath(LabelImagePath.Text);

            if (string.IsNullOrEmpty(newImagePath))
            {
                return;
            }

            TextBoxSelectedImagePath.Text = newImagePath;
        }

        private void ComboBoxImageFormat_Validating(object sender, CancelEventArgs e)
        {
            // Runs when focus leaves the combo, not on each selection change.
            TextBoxImageQuality.Enabled = ComboBoxImageFormat.SelectedIndex == (int)ImageFormat.JPG || ComboBoxImageFormat.SelectedIndex == (int)ImageFormat.PDF;
            SliderImageQuality.Enabled = TextBoxImageQuality.Enabled;
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            Close();    //No changes to mApplicationConfiguration, so it works the same as clicking Cancel
        }
    }
}
