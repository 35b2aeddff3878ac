/*
 * Modal dialog that edits the render settings of an IApplicationConfiguration. The constructor
 * needs a translator, builds the controls and fills in their texts. GetSettings binds the
 * configuration, loads it into the controls, shows the dialog modally, writes the controls back
 * only when Okay was pressed, and then drops the configuration again, so mApplicationConfiguration
 * is non-null only while GetSettings runs.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BraviTra.Plot.BusinessLogic;
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.Common.Enums;
using BraviTra.Plot.Common.Extensions;

namespace BraviTra.Plot.UI
{
	/**
	 * <summary>
	 * Form used to show a render dialog
	 * </summary>
	 */
	internal partial class DlgRender : System.Windows.Forms.Form
	{
		/// <summary>
		/// Base string indices for the translator; dialog texts and error messages are addressed as
		/// offsets from these.
		/// </summary>
		private const int RenderDialogMessageBaseIndex = 24000;
		private const int RenderDialogErrorMessageBaseIndex = 24100;

		/// <summary>
		/// Set only by the Okay button; closing the dialog any other way leaves it false, so
		/// GetSettings skips SaveSettings.
		/// </summary>
		private bool mAcceptData;
		private ITranslator mTranslator;
		private IApplicationConfiguration mApplicationConfiguration;

		private System.Windows.Forms.ComboBox ComboBoxImageFormat;
		private System.Windows.Forms.Label LabelImageFormat;
		private System.Windows.Forms.TextBox TextBoxSelectedImagePath;
		private System.Windows.Forms.Label LabelImagePath;
		private System.Windows.Forms.OpenFileDialog OpenFileDialog;
		private System.Windows.Forms.Button ButtonSelectImagePath;
		private System.Windows.Forms.Label LabelImagePrefix;
		private System.Windows.Forms.Label LabelImageNamingMode;
		private System.Windows.Forms.TextBox TextBoxImagePrefix;
		private System.Windows.Forms.ComboBox ComboBoxNamingMode;
		private System.Windows.Forms.Label LabelImageResolution;
		private System.Windows.Forms.Label LabelImageQuality;
		private System.Windows.Forms.TextBox TextBoxImageResolution;
		private System.Windows.Forms.Label LabelResolutionUnit;
		private System.Windows.Forms.TextBox TextBoxImageQuality;
		private System.Windows.Forms.TrackBar SliderImageQuality;
		private System.Windows.Forms.Label LabelFileWarning;
		private System.Windows.Forms.Label LabelHighQualityNumber;
		private System.Windows.Forms.Label LabelLowQualityNumber;
		private System.Windows.Forms.Label LabelHighQuality;
		private System.Windows.Forms.Label LabelLowQuality;
		private System.Windows.Forms.Button OkayButton;
		private System.Windows.Forms.Button CancelRenderButton;
		private System.Windows.Forms.Button CommandSaveParameters;

		public DlgRender(ITranslator translator)
		{
			mTranslator = translator ?? throw new ArgumentNullException(nameof(translator));
			mApplicationConfiguration = null;

			InitializeComponent();
			LoadControlData();

			// Set after InitializeComponent, which gives the slider a height of 80.
			SliderImageQuality.Height = 26;
		}

		[Vb6Reference("GetSettings")]
		public bool GetSettings(IApplicationConfiguration configuration)
		{
			// Without a configuration the dialog is not shown and false is returned.
			if (configuration == null)
			{
				mTranslator.ShowCriticalErrorMessage(20000, 10);
				return false;
			}

			this.mApplicationConfiguration = configuration;
			mAcceptData = false;

			LoadSettings(); //view

			ShowDialog();

			if (mAcceptData)
			{
				SaveSettings(); //update
			}

			this.mApplicationConfiguration = null;

			return mAcceptData;
		}

		private string PromptUserToSelectDirectoryPath(string directoryDialogTitle = "", Environment.SpecialFolder rootFolder = Environment.SpecialFolder.Desktop)
		{
			using FolderBrowserDialog dlgFolder = new FolderBrowserDialog()
			{
				RootFolder = rootFolder,
				Description = directoryDialogTitle,
				ShowNewFolderButton = false
			};

			// Any result other than OK, such as Cancel, yields null, which the caller treats as no
			// choice.
			if (dlgFolder.ShowDialog() == DialogResult.OK)
			{
				return dlgFolder.SelectedPath;
			}
			
			return null;
		}

		[Vb6Reference("ScanNumber")]
		private char ValidateNumericalInput(KeyPressEventArgs e)
		{
            // only allow numbers and the Backspace control key, ignore everything else

            byte[] numbers = { '0'.ConvertCharacterToNumber(), '1'.ConvertCharacterToNumber(), '2'.ConvertCharacterToNumber(), '3'.ConvertCharacterToNumber(), '4'.ConvertCharacterToNumber(),
                               '5'.ConvertCharacterToNumber(), '6'.ConvertCharacterToNumber(), '7'.ConvertCharacterToNumber(), '8'.ConvertCharacterToNumber(), '9'.ConvertCharacterToNumber() };

            // Each digit is converted with the same extension method as the typed key, so the
            // comparison stays within one value space.
            byte keyChar = e.KeyChar.ConvertCharacterToNumber();

            if (keyChar == 8) //Backspace key
            {
                return e.KeyChar;
            }
            else if (numbers.Contains(keyChar))
            {
                return e.KeyChar;
            }
            
            // Any other key is replaced with '\0' by the KeyPress handlers that assign this
            // result.
            return '\0';
		}
	}
}
