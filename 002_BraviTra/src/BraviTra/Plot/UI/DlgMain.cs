/*
 * Implements a modal dialog in which the user picks an LDF file from a directory, sets query and
 * output options, and loads, saves or tests the shared application configuration. Edit shows the
 * form over the host application's main window and returns whether OK was accepted. Each control
 * writes its value into the configuration in its Validating handler, and OkayButton_Click forces
 * all of those writes in a fixed order before it checks the chosen file. The file list box and
 * mAvailableLdfFiles are refilled together, and a list selection is mapped back to its file object
 * by name. mComboBoxQueryChange stops the query-name autocomplete from reacting when code, rather
 * than the user, changes the combo box text.
 */
using BraviTra.Plot.BusinessLogic;
using BraviTra.Plot.Common;
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.Common.Extensions;
using BraviTra.Plot.Common.IO;
using BraviTra.Plot.Common.Enums;
using BraviTra.Plot.ResourceAccess.GeoSystemAccess;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BraviTra.Plot.UI
{
	internal class DlgMain : Form, IDlgMain
	{
		#region Message service constants

		/// <summary>
		/// String resource id for the dialog title; the id range from 21001 upward holds the
		/// control captions loaded in DlgMain_Load.
		/// </summary>
		public const int MainDialogMessageBaseIndex = 21000;
		/// <summary>
		/// Help topic id passed to ITranslator.ShowHelp when Help is clicked.
		/// </summary>
		private const int MainDialogHelpIndex = 328;
		/// <summary>
		/// Message id shown after the target system accepts the configuration in
		/// CommandTestConfiguration_Click.
		/// </summary>
		private const int MainConfigurationMessageBaseIndex = 21050;
		/// <summary>
		/// Base id that is passed together with an ErrorState to the translator's error-message
		/// methods.
		/// </summary>
		private const int MainDialogErrorStartValueIndex = 21100;

		#endregion Message service constants

		private readonly ITranslator mTranslator;
		private readonly IFileSystemAdapter mFileAdapter;

		#region Application platform dependency

		private readonly ITargetSystem mGeoSystemTargetAdapter;
		private readonly IApplicationConfiguration mApplicationConfiguration;

		#endregion Application platform dependency

		/// <summary>
		/// Set to false at the start of Edit and to true only by a successful OK. It decides both
		/// Edit's result and whether GetLDFPath returns a path.
		/// </summary>
		private bool mAcceptData;
		/// <summary>
		/// While true, ComboBoxQueryName_TextChanged does nothing, so text assigned by code and by
		/// the autocomplete itself is not completed again.
		/// </summary>
		private volatile bool mComboBoxQueryChange;
		/// <summary>
		/// Last key typed into the query combo box; a backspace here turns autocomplete off for the
		/// next text change.
		/// </summary>
		private char mComboBoxQueryLastKey;
		/// <summary>
		/// File behind the current list selection. It is cleared whenever the list is rebuilt and
		/// set again by ListLDFName_SelectedValueChanged.
		/// </summary>
		private IFileInfo mSelectedLDFFile;
		private IFileInfo mSelectedConfigurationFile;
		/// <summary>
		/// Holds the file objects whose names fill ListLDFName, so a selected name can be resolved
		/// back to its file object.
		/// </summary>
		private List<FileInfo> mAvailableLdfFiles;

		[Vb6Reference("SetTarget, Form_Initialize")]
		public DlgMain(ITargetSystem geoSystemTargetPlatform, ITranslator translator, IApplicationConfiguration applicationConfiguration, IFileSystemAdapter fileAdapter)
		{
			// All four dependencies are required; a null argument throws before any field is set
			// or the controls are created.
			mGeoSystemTargetAdapter = geoSystemTargetPlatform ?? throw new ArgumentNullException(nameof(geoSystemTargetPlatform));
			mApplicationConfiguration = applicationConfiguration ?? throw new ArgumentNullException(nameof(applicationConfiguration));
			mTranslator = translator ?? throw new ArgumentNullException(nameof(translator));
			mFileAdapter = fileAdapter ?? throw new ArgumentNullException(nameof(fileAdapter));

			mComboBoxQueryChange = false;
			mSelectedConfigurationFile = null;
			mSelectedLDFFile = null;
			mAvailableLdfFiles = new List<FileInfo>();

			InitializeComponent();
		}

		[Vb6Reference("LDFName")]
		public string GetLDFPath()
		{
			// Returns an empty string when the dialog was cancelled or no file is selected, so
			// callers never see a path that was not confirmed with OK.
			return mAcceptData
				? mSelectedLDFFile?.Path ?? string.Empty
				: string.Empty;
		}

		/// <summary>
		/// Logger for failures in event handlers; those handlers catch exceptions, log them here
		/// and leave the dialog open.
		/// </summary>
		private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		#region IDlgMain Implementation

		[Vb6Reference("Edit")]
		public bool Edit()
		{
			// Reset before showing, so a dialog closed by Cancel, by the close box or by an
			// exception reports false even after an earlier accepted Edit.
			mAcceptData = false;

			// Blocks until the form closes. The owner is the control found for the host's main
			// window handle, so the dialog centres on that window.
			ShowDialog(Control.FromHandle(new System.IntPtr(this.mGeoSystemTargetAdapter.MainApplicationWindowHandle)));

			return mAcceptData;
		}

		#endregion IDlgMain Implementation

		/// <summary>
		/// The list must be rebuilt before the selection is made, because InitializeList clears
		/// both the items and mSelectedLDFFile.
		/// </summary>
		private void SynchronizeLDFList(string path, string fileName)
		{
			InitializeList(path);
			SelectFileInList(fileName);
		}

		[Vb6Reference("SyncLDFLst")]
		private void SelectFileInList(string fileName)
		{
			if (ListLDFName.Items.Count > 0)
			{
				// Now look whether we have this file name in our list
				foreach (string item in ListLDFName.Items)
				{
					if (item.Equals(fileName))
					{
						ListLDFName.SelectedItem = item;
						break;
					}
				}
				// InitializeList sets SelectedIndex to -1, so a negative index here means no item
				// matched.
				if (ListLDFName.SelectedIndex < 0)
				{
					ListLDFName.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// Fills the list with the names of the "*.ldf" files in filePath. If the directory is
		/// missing, the list stays empty, FieldLDFPath keeps its old text and an invalid-path error
		/// is shown instead of throwing.
		/// </summary>
		private void InitializeList(string filePath)
		{
			ClearSelectableLdfList();

			if (Directory.Exists(filePath))
			{
				var listOfLdfFiles = Directory.GetFiles(filePath, "*.ldf");

				FieldLDFPath.Text = filePath;
				if (listOfLdfFiles.Any())
				{
					// Replaced only when files were found. Otherwise the collection stays empty
					// from ClearSelectableLdfList, keeping it in step with the emptied list box.
					mAvailableLdfFiles = listOfLdfFiles.Select(f => new FileInfo(f)).ToList();
					ListLDFName.Items.AddRange(mAvailableLdfFiles.Select(fi => fi.Name).ToArray());
				}

				ListLDFName.Enabled = true;
				ListLDFName.SelectionMode = SelectionMode.One;
				// Leaves no selection, so SelectFileInList can tell whether its search found a
				// match.
				ListLDFName.SelectedIndex = -1;
			}
			else
			{
				mTranslator.ShowFileErrorMessage(MainDialogErrorStartValueIndex, ErrorState.FileInvalidPath, filePath);
			}
		}

		/// <summary>
		/// Empties the file collection and the list box together and forgets the selected file,
		/// keeping all three consistent before a refill.
		/// </summary>
		private void ClearSelectableLdfList()
		{
			mAvailableLdfFiles.Clear();
			ListLDFName.Items.Clear();
			mSelectedLDFFile = null;
		}

		#region Control event procedures

		[Vb6Reference("CancelButton_Click")]
		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		[Vb6Reference("CBAutoDisp_Validate")]
		private void CheckBoxAutoDisplay_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			CheckBoxAutoDisplayValidating(false);
		}

		/// <summary>
		/// The cancel flag lets OkayButton_Click skip the write when an earlier validation failed;
		/// the Validating wrapper always passes false. The other *Validating(bool) methods below
		/// follow the same pattern.
		/// </summary>
		private void CheckBoxAutoDisplayValidating(bool cancel)
		{
			if (!cancel)
			{
				if (mApplicationConfiguration != null)
				{
					mApplicationConfiguration.AutoDisplay = CheckBoxAutoDisplay.Checked;
				}
			}
		}

		[Vb6Reference("CBQueryName_Change")]
		private void ComboBoxQueryName_TextChanged(object sender, System.EventArgs e)
		{
			if (!mComboBoxQueryChange)
			{
				// After a backspace (char code 8), the completion is skipped so the user can
				// delete the suggested tail instead of having it completed again at once.
				if (mComboBoxQueryLastKey != 8)
				{
					// Setting SelectedIndex and Text below raises TextChanged again; this flag
					// makes those nested calls return immediately.
					mComboBoxQueryChange = true;
					var typedLength = ComboBoxQueryName.Text.Length;
					if (typedLength > 0)
					{
						for (int lI = 0; lI < ComboBoxQueryName.Items.Count; lI++)
						{
							string lItemText = (string)ComboBoxQueryName.Items[lI];
							// Prefix match that ignores case. Items are sorted, so the first match
							// in alphabetical order wins. Example: typed "ro" (typedLength 2) matches
							// "Roads", so Text becomes "Roads" with SelectionStart 2 and
							// SelectionLength 3, and the next keystroke overwrites the suggested
							// tail.
							if (ComboBoxQueryName.Text.ToUpper().Equals(lItemText.ExtractSubstring(0, typedLength).ToUpper(), System.StringComparison.Ordinal))
							{
								ComboBoxQueryName.SelectedIndex = lI;
								ComboBoxQueryName.Text = lItemText;
								ComboBoxQueryName.SelectionStart = typedLength;
								ComboBoxQueryName.SelectionLength = lItemText.Length - typedLength;
								break;
							}
						}
					}
					mComboBoxQueryChange = false;
				}
			}
		}

		[Vb6Reference("CBQueryName_GotFocus")]
		private void ComboBoxQueryName_GotFocus(object sender, System.EventArgs e)
		{
			// Selects the whole text on focus, so typing replaces it.
			ComboBoxQueryName.SelectionStart = 0;
			ComboBoxQueryName.SelectionLength = ComboBoxQueryName.Text.Length;
			// Cleared on focus so a backspace from an earlier visit cannot suppress the first
			// completion.
			mComboBoxQueryLastKey = '\0';
		}

		[Vb6Reference("CBQueryName_KeyPress")]
		private void ComboBoxQueryName_KeyPress(object sender, KeyPressEventArgs e)
		{
			mComboBoxQueryLastKey = e.KeyChar;
		}

		[Vb6Reference("CBQueryName_Validate")]
		private void ComboBoxQueryName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ComboBoxQueryNameValidating(false);
		}

		private void ComboBoxQueryNameValidating(bool cancel)
		{
			if (!cancel)
			{
				if (mApplicationConfiguration != null)
				{
					// The name is stored trimmed, and the three query-dependent controls are
					// enabled only when the trimmed name is non-empty, matching the rule applied
					// in DlgMain_Load.
					mApplicationConfiguration.QueryName = ComboBoxQueryName.Text.Trim();
					CheckBoxSpatialFilter.Enabled = !string.IsNullOrEmpty(mApplicationConfiguration.QueryName);
					CheckBoxAutoDisplay.Enabled = !string.IsNullOrEmpty(mApplicationConfiguration.QueryName);
					CommandClearDisplayQuery.Enabled = !string.IsNullOrEmpty(mApplicationConfiguration.QueryName);
				}
			}
		}

		[Vb6Reference("CBSingleStep_Validate")]
		private void CheckBoxSingleStep_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			CheckBoxSingleStepValidating(false);
		}

		private void CheckBoxSingleStepValidating(bool cancel)
		{
			if (!cancel)
			{
				if (mApplicationConfiguration != null)
				{
					mApplicationConfiguration.SingleStep = CheckBoxSingleStep.Checked;
				}
			}
		}

		[Vb6Reference("CBSpatialFltr_Validate")]
		private void CheckBoxSpatialFilter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			CheckBoxSpatialFilterValidating(false);
		}

		private void CheckBoxSpatialFilterValidating(bool cancel)
		{
			if (!cancel)
			{
				if (mApplicationConfiguration != null)
				{
					mApplicationConfiguration.SpatialFilter = CheckBoxSpatialFilter.Checked;
				}
			}
		}

		[Vb6Reference("CmdClearDQ_Click")]
		private void CommandClearDisplayQuery_Click(object sender, System.EventArgs e)
		{
			// Clears the display query only when both references are non-null.
			if (!(mGeoSystemTargetAdapter == null | mApplicationConfiguration == null))
			{
				mGeoSystemTargetAdapter.ClearDisplayQuery();
			}
		}

		[Vb6Reference("CmdHelp_Click")]
		private void CommandHelp_Click(object sender, System.EventArgs e)
		{
			try
			{
				// A failure to open help is only logged; the dialog stays usable.
				mTranslator.ShowHelp(MainDialogHelpIndex);
			}
			catch (System.Exception ex)
			{
				Log.Error($"Help documentation was not accessible: Error: {ex}");
			}
		}

		[Vb6Reference("CmdLDFPath_Click")]
		private void CommandLDFPath_Click(object sender, System.EventArgs e)
		{
			try
			{
				OpenFileDialog.Title = mTranslator.LoadString(21009);
				OpenFileDialog.InitialDirectory = FieldLDFPath.Text;
				// Pre-fills the name of the currently selected file, or leaves it empty when none
				// is selected.
				OpenFileDialog.FileName = mSelectedLDFFile?.Name ?? string.Empty;
				OpenFileDialog.Filter = mTranslator.LoadString(21010);
				OpenFileDialog.FilterIndex = 1;
				OpenFileDialog.CheckPathExists = true;
				OpenFileDialog.CheckFileExists = true;
				OpenFileDialog.ShowReadOnly = false;

				// Cancelling the file dialog leaves the list and the selection unchanged.
				if (OpenFileDialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}

				// The directory and name are read from this object before SynchronizeLDFList runs.
				// That call clears mSelectedLDFFile and then restores it through the list
				// selection, so the chosen file ends up selected in the rebuilt list.
				mSelectedLDFFile = new FileInfo(OpenFileDialog.FileName);
				SynchronizeLDFList(mSelectedLDFFile.Directory, mSelectedLDFFile.Name);
			}
			catch (System.Exception ex)
			{
				Log.Error($"Open or synchronizing ldf list failed. Directory: {mSelectedLDFFile?.Directory} / LDFFileName: {mSelectedLDFFile?.Name}. Error: {ex}");
			}
		}

		[Vb6Reference("CmdLoadCnf_Click")]
		private void CommandLoadConfiguration_Click(object sender, System.EventArgs e)
		{
			if (mApplicationConfiguration != null)
			{
				try
				{
					OpenFileDialog.Title = mTranslator.LoadString(21011);
					// Seeds the dialog's folder and file name from the configuration's current
					// file, or from the Personal folder when that name is not a valid path.
					UpdateSelectedConfigurationFile();
					OpenFileDialog.InitialDirectory = mSelectedConfigurationFile.Directory;
					OpenFileDialog.FileName = mSelectedConfigurationFile.Name;
					OpenFileDialog.Filter = mTranslator.LoadString(21013);
					OpenFileDialog.FilterIndex = 1;
					OpenFileDialog.CheckPathExists = true;
					OpenFileDialog.CheckFileExists = true;
					OpenFileDialog.ShowReadOnly = false;

					if (OpenFileDialog.ShowDialog() == DialogResult.OK)
					{
						if (mApplicationConfiguration.LoadConfigurationFromFile(OpenFileDialog.FileName))
						{
							// Re-read after loading, since the load can change
							// ConfigurationFileName. The label then shows only the file name.
							UpdateSelectedConfigurationFile();
							LabelConfigurationFileSpecification.Text = mSelectedConfigurationFile.Name;
							// Placing the caret at the end keeps the end of the text visible in
							// the read-only box.
							LabelConfigurationFileSpecification.SelectionStart = mSelectedConfigurationFile.Name.Length;

							// Guards the assignment of ComboBoxQueryName.Text so the loaded query
							// name is shown as stored and is not autocompleted.
							mComboBoxQueryChange = true;
							ComboBoxQueryName.Text = mApplicationConfiguration.QueryName.Trim();
							CheckBoxSpatialFilter.Checked = mApplicationConfiguration.SpatialFilter;
							FieldQueryFilter.Text = mApplicationConfiguration.QueryFilter.Trim();
							FieldQuerySort.Text = mApplicationConfiguration.QuerySort.Trim();
							CheckBoxSingleStep.Checked = mApplicationConfiguration.SingleStep;
							mComboBoxQueryChange = false;
							// The combo box item index is used directly as the OutputMode value,
							// which relies on the item order built in DlgMain_Load.
							ComboBoxOutputMode.SelectedIndex = (int)mApplicationConfiguration.AutoOutput;
							CheckBoxSkipVariables.Checked = mApplicationConfiguration.SkipVariables;
							CheckBoxAutoDisplay.Checked = mApplicationConfiguration.AutoDisplay;
							// An empty file name means the first LDF file of the loaded directory
							// gets selected.
							SynchronizeLDFList(mApplicationConfiguration.LDFDirectoryPath, string.Empty);
						}
						else
						{
							mTranslator.ShowFileErrorMessage(MainDialogErrorStartValueIndex, ErrorState.CouldNotLoadConfig, OpenFileDialog.FileName);
						}
					}
				}
				catch (System.Exception ex)
				{
					Log.Error($"Loading config and synchronizing ldf list failed. Directory: {mApplicationConfiguration?.LDFDirectoryPath}. Error: {ex}");
				}
			}
		}

		/// <summary>
		/// Sets mSelectedConfigurationFile from the configuration's file name. If IsValidPath
		/// rejects that name, it falls back to a file object built from the user's Personal folder
		/// path.
		/// </summary>
		private void UpdateSelectedConfigurationFile()
		{
			if (mFileAdapter.IsValidPath(mApplicationConfiguration.ConfigurationFileName))
			{
				mSelectedConfigurationFile = new FileInfo(mApplicationConfiguration.ConfigurationFileName);
			}
			else
			{
				string configPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
				mSelectedConfigurationFile = new FileInfo(configPath);
			}
		}

		[Vb6Reference("CmdSaveCnf_Click")]
		private void CommandSaveConfiguration_Click(object sender, System.EventArgs e)
		{
			if (mApplicationConfiguration != null)
			{
				try
				{
					SaveFileDialog.Title = mTranslator.LoadString(21012);
					UpdateSelectedConfigurationFile();
					SaveFileDialog.InitialDirectory = mSelectedConfigurationFile.Directory;
					SaveFileDialog.FileName = mSelectedConfigurationFile.Name;
					SaveFileDialog.Filter = mTranslator.LoadString(21013);
					SaveFileDialog.FilterIndex = 1;
					SaveFileDialog.CheckPathExists = true;
					SaveFileDialog.OverwritePrompt = true;

					if (SaveFileDialog.ShowDialog() != DialogResult.OK)
					{
						return;
					}
					// Copies the directory currently shown into the configuration before saving,
					// so the saved file records it even if FieldLDFPath has not been validated.
					mApplicationConfiguration.LDFDirectoryPath = FieldLDFPath.Text;
					if (mApplicationConfiguration.SaveConfigurationToFile(SaveFileDialog.FileName))
					{
						// After a successful save, the label shows the full configuration file
						// name, and the caret goes to its end.
						LabelConfigurationFileSpecification.Text = mApplicationConfiguration.ConfigurationFileName;
						LabelConfigurationFileSpecification.SelectionStart = mApplicationConfiguration.ConfigurationFileName.Length;
					}
					else
					{
						mTranslator.ShowFileErrorMessage(MainDialogErrorStartValueIndex, ErrorState.CouldNotSaveConfig, SaveFileDialog.FileName);
					}
				}
				catch (System.Exception ex)
				{
					Log.Error($"Loading config and synchronizing ldf list failed. Directory: {mApplicationConfiguration?.LDFDirectoryPath}. Error: {ex}");
				}
			}
		}

		[Vb6Reference("CmdTestCnf_Click")]
		private void CommandTestConfiguration_Click(object sender, System.EventArgs e)
		{
			if ((mApplicationConfiguration != null) & (mGeoSystemTargetAdapter != null))
			{
				// Only a successful test shows a message here; a failed test produces no message
				// from this method.
				if (mGeoSystemTargetAdapter.TestApplicationConfiguration(mApplicationConfiguration))
				{
					mTranslator.ShowMessage(MainConfigurationMessageBaseIndex, (int)BraviTra.Plot.Common.Enums.MessageType.MessageInformation, MessageBoxIcon.Information);
				}
			}
		}

		[Vb6Reference("FldLDFPath_GotFocus")]
		private void FieldLDFPath_GotFocus(object sender, System.EventArgs e)
		{
			// Selects the whole path on focus, so typing replaces it.
			FieldLDFPath.SelectionStart = 0;
			FieldLDFPath.SelectionLength = FieldLDFPath.Text.Length;
		}

		[Vb6Reference("FldLDFPath_Validate")]
		private void FieldLDFPath_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Never use useless bool lCancel as normal argument for change.
			bool lCancel = false;
			FieldLDFPathValidating(ref lCancel);
			// This variable is only useful for this Event and must be copied to e.Cancel.
			e.Cancel = lCancel;
		}

		/// <summary>
		/// Rebuilds the list only when the typed directory differs from the selected file's
		/// directory, and tries to keep the same file name selected. A missing directory is
		/// reported inside InitializeList and does not set cancel. Only an exception sets cancel,
		/// which keeps focus in the field and stops OkayButton_Click from accepting.
		/// </summary>
		private void FieldLDFPathValidating(ref bool cancel)
		{
			if (!cancel)
			{
				try
				{
					if (mSelectedLDFFile != null && mSelectedLDFFile.Directory == FieldLDFPath.Text)
					{
						return;
					}

					// When no file was selected, the name is null, nothing matches, and the first
					// file of the new directory is selected.
					SynchronizeLDFList(FieldLDFPath.Text, mSelectedLDFFile?.Name);
				}
				catch (System.Exception ex)
				{
					Log.Error($"Synchronizing LdfList failed. Directory: {FieldLDFPath?.Text} / LDFFileName: {mSelectedLDFFile?.Name} Error {ex}");
					mTranslator.ShowFileErrorMessage(MainDialogErrorStartValueIndex, ErrorState.FileInvalidPath, FieldLDFPath.Text);
					cancel = true;
				}
			}
		}

		[Vb6Reference("FldQueryFilter_GotFocus")]
		private void FieldQueryFilter_GotFocus(object sender, System.EventArgs e)
		{
			FieldQueryFilter.SelectionStart = 0;
			FieldQueryFilter.SelectionLength = FieldQueryFilter.Text.Length;
		}

		[Vb6Reference("FldQueryFilter_Validate")]
		private void FieldQueryFilter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			FieldQueryFilterValidating(false);
		}

		private void FieldQueryFilterValidating(bool cancel)
		{
			if (!cancel)
			{
				if (mApplicationConfiguration != null)
				{
					// The filter and sort texts are stored untrimmed, while loading a
					// configuration trims them before display.
					mApplicationConfiguration.QueryFilter = FieldQueryFilter.Text;
				}
			}
		}

		[Vb6Reference("FldQuerySort_GotFocus")]
		private void FieldQuerySort_GotFocus(object sender, System.EventArgs e)
		{
			FieldQuerySort.SelectionStart = 0;
			FieldQuerySort.SelectionLength = FieldQuerySort.Text.Length;
		}

		[Vb6Reference("FldQuerySort_Validate")]
		private void FieldQuerySort_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			FieldQuerySortValidating(false);
		}

		private void FieldQuerySortValidating(bool cancel)
		{
			if (!cancel)
			{
				if (mApplicationConfiguration != null)
				{
					mApplicationConfiguration.QuerySort = FieldQuerySort.Text;
				}
			}
		}

		[Vb6Reference("Form_Load")]
		private void DlgMain_Load(object sender, System.EventArgs e)
		{
			// Translate controls text
			this.Text = mTranslator.LoadString(MainDialogMessageBaseIndex);
			LabelLDFPath.Text = mTranslator.LoadString(21001);
			LabelLDFName.Text = mTranslator.LoadString(21002);
			FormQuery.Text = mTranslator.LoadString(21003);
			LabelConfigurationFile.Text = mTranslator.LoadString(21004);
			CommandLoadConfiguration.Text = mTranslator.LoadString(21005);
			CommandSaveConfiguration.Text = mTranslator.LoadString(21006);
			CommandTestConfiguration.Text = mTranslator.LoadString(21007);
			FormMode.Text = mTranslator.LoadString(21014);
			CheckBoxSkipVariables.Text = mTranslator.LoadString(21015);
			LabelQueryFilter.Text = mTranslator.LoadString(21016);
			LabelQuerySort.Text = mTranslator.LoadString(21017);
			CheckBoxSingleStep.Text = mTranslator.LoadString(21018);
			CommandClearDisplayQuery.Text = mTranslator.LoadString(21019);
			CheckBoxSpatialFilter.Text = mTranslator.LoadString(21020);
			CheckBoxAutoDisplay.Text = mTranslator.LoadString(21021);
			OkayButton.Text = mTranslator.LoadString(2030);
			CancelButton.Text = mTranslator.LoadString(2031);
			CommandHelp.Text = mTranslator.LoadString(2032);

			// Adds one translated entry per OutputMode value, with string ids counting up from
			// 21030. For example, an enum of three values loads 21030, 21031 and 21032. Item
			// position therefore equals the enum's integer value, which the casts to and from
			// SelectedIndex depend on.
			for (int lI = 0; lI < System.Enum.GetValues(typeof(OutputMode)).Length; lI++)
			{
				ComboBoxOutputMode.Items.Add(mTranslator.LoadString(21030 + lI));
			}

			// Initialize controls
			LabelConfigurationFileSpecification.Text = string.Empty;
			// Fills the list from the process's current directory first; when a configuration is
			// present, it is refilled from the configured directory further down.
			SynchronizeLDFList(System.Environment.CurrentDirectory, string.Empty);

			// Set while code changes the query texts and the item list, so none of these changes
			// triggers autocomplete.
			mComboBoxQueryChange = true;
			ComboBoxQueryName.Text = string.Empty;
			FieldQueryFilter.Text = string.Empty;
			FieldQuerySort.Text = string.Empty;

			if (mApplicationConfiguration != null)
			{
				// Fills the query names from the target system. The combo box is Sorted, so the
				// items appear alphabetically no matter what order the list comes in.
				List<string> lQueryNames = mGeoSystemTargetAdapter.GetQueryList();
				ComboBoxQueryName.Items.Clear();
				foreach (string qName in lQueryNames)
				{
					ComboBoxQueryName.Items.Add(qName);
				}
			}

			mComboBoxQueryChange = false;

			// Without a configuration, the configuration buttons and query-dependent options are
			// disabled and the option controls are reset to defaults.
			if (mApplicationConfiguration == null)
			{
				CommandLoadConfiguration.Enabled = false;
				CommandSaveConfiguration.Enabled = false;
				CommandTestConfiguration.Enabled = false;
				CheckBoxSpatialFilter.Enabled = false;
				CheckBoxAutoDisplay.Enabled = false;
				CommandClearDisplayQuery.Enabled = false;
				CheckBoxSingleStep.Checked = false;
				ComboBoxOutputMode.SelectedIndex = 0;
				CheckBoxSkipVariables.Checked = false;
				CheckBoxSpatialFilter.Checked = false;
				CheckBoxAutoDisplay.Checked = false;
			}
			else
			{
				CommandLoadConfiguration.Enabled = true;
				CommandSaveConfiguration.Enabled = true;
				CommandTestConfiguration.Enabled = true;
				CheckBoxSpatialFilter.Enabled = !string.IsNullOrEmpty(mApplicationConfiguration.QueryName);
				CheckBoxAutoDisplay.Enabled = !string.IsNullOrEmpty(mApplicationConfiguration.QueryName);
				CommandClearDisplayQuery.Enabled = !string.IsNullOrEmpty(mApplicationConfiguration.QueryName);

				SynchronizeLDFList(mApplicationConfiguration.LDFDirectoryPath, string.Empty);
				LabelConfigurationFileSpecification.Text = mApplicationConfiguration.ConfigurationFileName;
				LabelConfigurationFileSpecification.SelectionStart = mApplicationConfiguration.ConfigurationFileName.Length;

				// The guard is raised again because the assignment below raises TextChanged.
				mComboBoxQueryChange = true;
				ComboBoxQueryName.Text = mApplicationConfiguration.QueryName;
				mComboBoxQueryChange = false;
				CheckBoxSpatialFilter.Checked = mApplicationConfiguration.SpatialFilter;
				FieldQueryFilter.Text = mApplicationConfiguration.QueryFilter;
				FieldQuerySort.Text = mApplicationConfiguration.QuerySort;
				CheckBoxSingleStep.Checked = mApplicationConfiguration.SingleStep;
				ComboBoxOutputMode.SelectedIndex = (int)mApplicationConfiguration.AutoOutput;
				CheckBoxSkipVariables.Checked = mApplicationConfiguration.SkipVariables;
				CheckBoxAutoDisplay.Checked = mApplicationConfiguration.AutoDisplay;
			}
		}

		[Vb6Reference("Form_Terminate")]
		private void DlgMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Forgets the configuration file selection; the next load or save rebuilds it through
			// UpdateSelectedConfigurationFile.
			mSelectedConfigurationFile = null;
		}

		[Vb6Reference("LstLDFName_DblClick")]
		private void ListLDFName_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking a file name behaves exactly like pressing OK, including all
			// validations.
			OkayButton_Click(sender, e);
		}

		private void ComboBoxOutputMode_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ComboBoxOutputModeValidating(false);
		}

		[Vb6Reference("CBAutoPrt_Validate")]
		private void ComboBoxOutputModeValidating(bool cancel)
		{
			if (!cancel)
			{
				if (mApplicationConfiguration != null)
				{
					// Casts the item position straight to OutputMode; see the item order built in
					// DlgMain_Load.
					mApplicationConfiguration.AutoOutput = (OutputMode)ComboBoxOutputMode.SelectedIndex;
				}
			}
		}

		private void CheckBoxSkipVariables_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			CheckBoxSkipVariablesValidating(false);
		}

		[Vb6Reference("CBSkipVars_Validate")]
		private void CheckBoxSkipVariablesValidating(bool cancel)
		{
			if (!cancel)
			{
				if (mApplicationConfiguration != null)
				{
					mApplicationConfiguration.SkipVariables = CheckBoxSkipVariables.Checked;
				}
			}
		}

		/// <summary>
		/// Ok button clicked: Acception and check data
		/// </summary>
		[Vb6Reference("OKButton_Click")]
		private void OkayButton_Click(object sender, System.EventArgs e)
		{
			// Nothing happens on OK unless this native call returns nonzero; in that case the
			// dialog stays open with no message.
			if (NativeMethods.GEOS_ET_RedirectPipes() != 0)
			{
				// Force validate data in the original VB6 sequence
				bool lCancel = false;
				// Only the LDF path validation can set lCancel. It is passed by value to the rest,
				// so if it fails, none of the later options are written into the configuration.
				FieldLDFPathValidating(ref lCancel);
				ComboBoxQueryNameValidating(lCancel);
				CheckBoxSpatialFilterValidating(lCancel);
				FieldQueryFilterValidating(lCancel);
				FieldQuerySortValidating(lCancel);
				CheckBoxSingleStepValidating(lCancel);
				ComboBoxOutputModeValidating(lCancel);
				CheckBoxSkipVariablesValidating(lCancel);
				CheckBoxAutoDisplayValidating(lCancel);

				if (!lCancel)
				{
					// The dialog is accepted only when the selected file passes the file adapter's
					// check; otherwise an error is shown and the dialog stays open.
					if (mFileAdapter.ExistsAttributeDependent(mSelectedLDFFile?.Path, true))
					{
						// and raise successfull state
						mAcceptData = true;
						Close();
					}
					else
					{
						mTranslator.ShowErrorMessage(MainDialogErrorStartValueIndex, ErrorState.CouldNotAccessAttributeDbs);
					}
				}
				else
				{
					// The user has to remain in the dialog to correct his data
				}
				
			}
		}

		private void ListLDFName_SelectedValueChanged(object sender, System.EventArgs e)
		{
			if (ListLDFName.SelectedItem != null)
			{
				// Single resolves the name back to its file object. A match exists because the
				// list items are built from mAvailableLdfFiles. Setting SelectedIndex to -1 raises
				// this event with a null item, which is ignored.
				mSelectedLDFFile = mAvailableLdfFiles.Single(f => f.Name.Equals(ListLDFName.SelectedItem.ToString()));
			}
		}
		#endregion Control event procedures

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button CancelButton;
		private System.Windows.Forms.Button OkayButton;
		private System.Windows.Forms.Label LabelLDFPath;
		private System.Windows.Forms.TextBox FieldLDFPath;
		private System.Windows.Forms.Button CommandLDFPath;
		private System.Windows.Forms.Label LabelLDFName;
		private System.Windows.Forms.ListBox ListLDFName;
		private System.Windows.Forms.OpenFileDialog OpenFileDialog;
		private System.Windows.Forms.Button CommandHelp;
		private System.Windows.Forms.GroupBox FormQuery;
		private System.Windows.Forms.GroupBox FormMode;
		private System.Windows.Forms.Button CommandLoadConfiguration;
		private System.Windows.Forms.Button CommandTestConfiguration;
		private System.Windows.Forms.Button CommandSaveConfiguration;
		private System.Windows.Forms.CheckBox CheckBoxAutoDisplay;
		private System.Windows.Forms.CheckBox CheckBoxSpatialFilter;
		private System.Windows.Forms.ComboBox ComboBoxQueryName;
		private System.Windows.Forms.TextBox FieldQueryFilter;
		private System.Windows.Forms.Label LabelQueryFilter;
		private System.Windows.Forms.Label LabelQuerySort;
		private System.Windows.Forms.Button CommandClearDisplayQuery;
		private System.Windows.Forms.CheckBox CheckBoxSingleStep;
		private System.Windows.Forms.TextBox FieldQuerySort;
		private System.Windows.Forms.CheckBox CheckBoxSkipVariables;
		private System.Windows.Forms.ComboBox ComboBoxOutputMode;
		private System.Windows.Forms.TextBox LabelConfigurationFileSpecification;
		private System.Windows.Forms.Label LabelConfigurationFile;
		private System.Windows.Forms.SaveFileDialog SaveFileDialog;

		protected override void Dispose(bool disposing)
		{
			// Releases the designer's component container, if one was created, before the base
			// form is disposed.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and positions the controls and wires their events. ComboBoxQueryName.Sorted, set
		/// here, gives the alphabetical order that the autocomplete's first-match rule relies on.
		/// </summary>
		private void InitializeComponent()
		{
			CancelButton = new System.Windows.Forms.Button();
			OkayButton = new System.Windows.Forms.Button();
			LabelLDFPath = new System.Windows.Forms.Label();
			FieldLDFPath = new System.Windows.Forms.TextBox();
			CommandLDFPath = new System.Windows.Forms.Button();
			LabelLDFName = new System.Windows.Forms.Label();
			ListLDFName = new System.Windows.Forms.ListBox();
			OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			CommandHelp = new System.Windows.Forms.Button();
			FormQuery = new System.Windows.Forms.GroupBox();
			CommandClearDisplayQuery = new System.Windows.Forms.Button();
			CheckBoxSingleStep = new System.Windows.Forms.CheckBox();
			FieldQuerySort = new System.Windows.Forms.TextBox();
			LabelQuerySort = new System.Windows.Forms.Label();
			FieldQueryFilter = new System.Windows.Forms.TextBox();
			LabelQueryFilter = new System.Windows.Forms.Label();
			CheckBoxAutoDisplay = new System.Windows.Forms.CheckBox();
			CheckBoxSpatialFilter = new System.Windows.Forms.CheckBox();
			ComboBoxQueryName = new System.Windows.Forms.ComboBox();
			FormMode = new System.Windows.Forms.GroupBox();
			CheckBoxSkipVariables = new System.Windows.Forms.CheckBox();
			ComboBoxOutputMode = new System.Windows.Forms.ComboBox();
			CommandLoadConfiguration = new System.Windows.Forms.Button();
			CommandTestConfiguration = new System.Windows.Forms.Button();
			CommandSaveConfiguration = new System.Windows.Forms.Button();
			LabelConfigurationFileSpecification = new System.Windows.Forms.TextBox();
			LabelConfigurationFile = new System.Windows.Forms.Label();
			SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
			FormQuery.SuspendLayout();
			FormMode.SuspendLayout();
			SuspendLayout();
			// 
			// CancelButton
			// 
			CancelButton.Location = new System.Drawing.Point(100, 433);
			CancelButton.Margin = new System.Windows.Forms.Padding(1);
			CancelButton.Name = "CancelButton";
			CancelButton.Size = new System.Drawing.Size(89, 27);
			CancelButton.TabIndex = 4;
			CancelButton.Text = "Abbrechen";
			CancelButton.UseVisualStyleBackColor = true;
			CancelButton.Click += CancelButton_Click;
			// 
			// OkayButton
			// 
			OkayButton.Location = new System.Drawing.Point(6, 433);
			OkayButton.Margin = new System.Windows.Forms.Padding(1);
			OkayButton.Name = "OkayButton";
			OkayButton.Size = new System.Drawing.Size(89, 27);
			OkayButton.TabIndex = 3;
			OkayButton.Text = "OK";
			OkayButton.UseVisualStyleBackColor = true;
			OkayButton.Click += OkayButton_Click;
			// 
			// LabelLDFPath
			// 
			LabelLDFPath.Location = new System.Drawing.Point(6, 6);
			LabelLDFPath.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			LabelLDFPath.Name = "LabelLDFPath";
			LabelLDFPath.Size = new System.Drawing.Size(245, 17);
			LabelLDFPath.TabIndex = 18;
			LabelLDFPath.Text = "Verzeichnis der LDF-Dateien:";
			// 
			// FieldLDFPath
			// 
			FieldLDFPath.Location = new System.Drawing.Point(6, 26);
			FieldLDFPath.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			FieldLDFPath.Name = "FieldLDFPath";
			FieldLDFPath.Size = new System.Drawing.Size(301, 20);
			FieldLDFPath.TabIndex = 0;
			FieldLDFPath.GotFocus += FieldLDFPath_GotFocus;
			FieldLDFPath.Validating += FieldLDFPath_Validating;
			// 
			// CommandLDFPath
			// 
			CommandLDFPath.Location = new System.Drawing.Point(311, 25);
			CommandLDFPath.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			CommandLDFPath.Name = "CommandLDFPath";
			CommandLDFPath.Size = new System.Drawing.Size(28, 21);
			CommandLDFPath.TabIndex = 1;
			CommandLDFPath.Text = "...";
			CommandLDFPath.UseVisualStyleBackColor = true;
			CommandLDFPath.Click += CommandLDFPath_Click;
			// 
			// LabelLDFName
			// 
			LabelLDFName.Location = new System.Drawing.Point(6, 59);
			LabelLDFName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			LabelLDFName.Name = "LabelLDFName";
			LabelLDFName.Size = new System.Drawing.Size(245, 17);
			LabelLDFName.TabIndex = 19;
			LabelLDFName.Text = "LDF-Datei:";
			// 
			// ListLDFName
			// 
			ListLDFName.FormattingEnabled = true;
			ListLDFName.Location = new System.Drawing.Point(6, 78);
			ListLDFName.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			ListLDFName.Name = "ListLDFName";
			ListLDFName.Size = new System.Drawing.Size(301, 342);
			ListLDFName.TabIndex = 2;
			ListLDFName.SelectedValueChanged += ListLDFName_SelectedValueChanged;
			ListLDFName.DoubleClick += ListLDFName_DoubleClick;
			// 
			// OpenFileDialog
			// 
			OpenFileDialog.FileName = "openFileDialog1";
			// 
			// CommandHelp
			// 
			CommandHelp.Location = new System.Drawing.Point(218, 433);
			CommandHelp.Margin = new System.Windows.Forms.Padding(1);
			CommandHelp.Name = "CommandHelp";
			CommandHelp.Size = new System.Drawing.Size(89, 27);
			CommandHelp.TabIndex = 5;
			CommandHelp.Text = "Hilfe";
			CommandHelp.UseVisualStyleBackColor = true;
			CommandHelp.Click += CommandHelp_Click;
			// 
			// FormQuery
			// 
			FormQuery.Controls.Add(CommandClearDisplayQuery);
			FormQuery.Controls.Add(CheckBoxSingleStep);
			FormQuery.Controls.Add(FieldQuerySort);
			FormQuery.Controls.Add(LabelQuerySort);
			FormQuery.Controls.Add(FieldQueryFilter);
			FormQuery.Controls.Add(LabelQueryFilter);
			FormQuery.Controls.Add(CheckBoxAutoDisplay);
			FormQuery.Controls.Add(CheckBoxSpatialFilter);
			FormQuery.Controls.Add(ComboBoxQueryName);
			FormQuery.Location = new System.Drawing.Point(357, 6);
			FormQuery.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			FormQuery.Name = "FormQuery";
			FormQuery.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
			FormQuery.Size = new System.Drawing.Size(334, 293);
			FormQuery.TabIndex = 20;
			FormQuery.TabStop = false;
			FormQuery.Text = "Abfrage für LDF-Variablen:";
			// 
			// CommandClearDisplayQuery
			// 
			CommandClearDisplayQuery.Location = new System.Drawing.Point(6, 263);
			CommandClearDisplayQuery.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			CommandClearDisplayQuery.Name = "CommandClearDisplayQuery";
			CommandClearDisplayQuery.Size = new System.Drawing.Size(324, 24);
			CommandClearDisplayQuery.TabIndex = 12;
			CommandClearDisplayQuery.Text = "Darstellungsabfrage rücksetzen (leeren)";
			CommandClearDisplayQuery.UseVisualStyleBackColor = true;
			CommandClearDisplayQuery.Click += CommandClearDisplayQuery_Click;
			// 
			// CheckBoxSingleStep
			// 
			CheckBoxSingleStep.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
			CheckBoxSingleStep.Location = new System.Drawing.Point(6, 237);
			CheckBoxSingleStep.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			CheckBoxSingleStep.Name = "CheckBoxSingleStep";
			CheckBoxSingleStep.Size = new System.Drawing.Size(324, 17);
			CheckBoxSingleStep.TabIndex = 11;
			CheckBoxSingleStep.Text = "Bearbeitung pro Datensatz einzeln bestätigen";
			CheckBoxSingleStep.UseVisualStyleBackColor = true;
			CheckBoxSingleStep.Validating += CheckBoxSingleStep_Validating;
			// 
			// FieldQuerySort
			// 
			FieldQuerySort.Location = new System.Drawing.Point(6, 198);
			FieldQuerySort.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			FieldQuerySort.Multiline = true;
			FieldQuerySort.Name = "FieldQuerySort";
			FieldQuerySort.ScrollBars = ScrollBars.Vertical;
			FieldQuerySort.Size = new System.Drawing.Size(324, 31);
			FieldQuerySort.TabIndex = 10;
			FieldQuerySort.GotFocus += FieldQuerySort_GotFocus;
			FieldQuerySort.Validating += FieldQuerySort_Validating;
			// 
			// LabelQuerySort
			// 
			LabelQuerySort.Location = new System.Drawing.Point(6, 179);
			LabelQuerySort.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			LabelQuerySort.Name = "LabelQuerySort";
			LabelQuerySort.Size = new System.Drawing.Size(165, 14);
			LabelQuerySort.TabIndex = 22;
			LabelQuerySort.Text = "Sortierkriterien:";
			// 
			// FieldQueryFilter
			// 
			FieldQueryFilter.Location = new System.Drawing.Point(6, 117);
			FieldQueryFilter.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			FieldQueryFilter.Multiline = true;
			FieldQueryFilter.Name = "FieldQueryFilter";
			FieldQueryFilter.ScrollBars = ScrollBars.Vertical;
			FieldQueryFilter.Size = new System.Drawing.Size(324, 47);
			FieldQueryFilter.TabIndex = 9;
			FieldQueryFilter.GotFocus += FieldQueryFilter_GotFocus;
			FieldQueryFilter.Validating += FieldQueryFilter_Validating;
			// 
			// LabelQueryFilter
			// 
			LabelQueryFilter.Location = new System.Drawing.Point(6, 98);
			LabelQueryFilter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			LabelQueryFilter.Name = "LabelQueryFilter";
			LabelQueryFilter.Size = new System.Drawing.Size(181, 14);
			LabelQueryFilter.TabIndex = 21;
			LabelQueryFilter.Text = "Abfragefilter:";
			// 
			// CheckBoxAutoDisplay
			// 
			CheckBoxAutoDisplay.Location = new System.Drawing.Point(6, 68);
			CheckBoxAutoDisplay.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			CheckBoxAutoDisplay.Name = "CheckBoxAutoDisplay";
			CheckBoxAutoDisplay.Size = new System.Drawing.Size(324, 18);
			CheckBoxAutoDisplay.TabIndex = 8;
			CheckBoxAutoDisplay.Text = "Alle Legendeneinträge automatisch anzeigen";
			CheckBoxAutoDisplay.UseVisualStyleBackColor = true;
			CheckBoxAutoDisplay.Validating += CheckBoxAutoDisplay_Validating;
			// 
			// CheckBoxSpatialFilter
			// 
			CheckBoxSpatialFilter.Location = new System.Drawing.Point(6, 47);
			CheckBoxSpatialFilter.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			CheckBoxSpatialFilter.Name = "CheckBoxSpatialFilter";
			CheckBoxSpatialFilter.Size = new System.Drawing.Size(324, 18);
			CheckBoxSpatialFilter.TabIndex = 7;
			CheckBoxSpatialFilter.Text = "Räumlichen Filter für Abfrage anwenden";
			CheckBoxSpatialFilter.UseVisualStyleBackColor = true;
			CheckBoxSpatialFilter.Validating += CheckBoxSpatialFilter_Validating;
			// 
			// ComboBoxQueryName
			// 
			ComboBoxQueryName.FormattingEnabled = true;
			ComboBoxQueryName.Location = new System.Drawing.Point(6, 17);
			ComboBoxQueryName.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			ComboBoxQueryName.Name = "ComboBoxQueryName";
			ComboBoxQueryName.Size = new System.Drawing.Size(324, 21);
			ComboBoxQueryName.Sorted = true;
			ComboBoxQueryName.TabIndex = 6;
			ComboBoxQueryName.TextChanged += ComboBoxQueryName_TextChanged;
			ComboBoxQueryName.GotFocus += ComboBoxQueryName_GotFocus;
			ComboBoxQueryName.KeyPress += ComboBoxQueryName_KeyPress;
			ComboBoxQueryName.Validating += ComboBoxQueryName_Validating;
			// 
			// FormMode
			// 
			FormMode.Controls.Add(CheckBoxSkipVariables);
			FormMode.Controls.Add(ComboBoxOutputMode);
			FormMode.Location = new System.Drawing.Point(357, 305);
			FormMode.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			FormMode.Name = "FormMode";
			FormMode.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
			FormMode.Size = new System.Drawing.Size(334, 72);
			FormMode.TabIndex = 23;
			FormMode.TabStop = false;
			FormMode.Text = "Ausgabemodus:";
			// 
			// CheckBoxSkipVariables
			// 
			CheckBoxSkipVariables.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
			CheckBoxSkipVariables.Location = new System.Drawing.Point(6, 48);
			CheckBoxSkipVariables.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			CheckBoxSkipVariables.Name = "CheckBoxSkipVariables";
			CheckBoxSkipVariables.Size = new System.Drawing.Size(324, 18);
			CheckBoxSkipVariables.TabIndex = 14;
			CheckBoxSkipVariables.Text = "Eingabe von Textvariablen mit Vorgabewerten überspringen";
			CheckBoxSkipVariables.UseVisualStyleBackColor = true;
			CheckBoxSkipVariables.Validating += CheckBoxSkipVariables_Validating;
			// 
			// ComboBoxOutputMode
			// 
			ComboBoxOutputMode.FormattingEnabled = true;
			ComboBoxOutputMode.Location = new System.Drawing.Point(6, 23);
			ComboBoxOutputMode.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			ComboBoxOutputMode.Name = "ComboBoxOutputMode";
			ComboBoxOutputMode.Size = new System.Drawing.Size(324, 21);
			ComboBoxOutputMode.TabIndex = 13;
			ComboBoxOutputMode.Text = "Ausgabe auf Bilddatei";
			ComboBoxOutputMode.Validating += ComboBoxOutputMode_Validating;
			// 
			// CommandLoadConfiguration
			// 
			CommandLoadConfiguration.Location = new System.Drawing.Point(363, 433);
			CommandLoadConfiguration.Margin = new System.Windows.Forms.Padding(1);
			CommandLoadConfiguration.Name = "CommandLoadConfiguration";
			CommandLoadConfiguration.Size = new System.Drawing.Size(89, 27);
			CommandLoadConfiguration.TabIndex = 15;
			CommandLoadConfiguration.Text = "Laden";
			CommandLoadConfiguration.UseVisualStyleBackColor = true;
			CommandLoadConfiguration.Click += CommandLoadConfiguration_Click;
			// 
			// CommandTestConfiguration
			// 
			CommandTestConfiguration.Location = new System.Drawing.Point(455, 433);
			CommandTestConfiguration.Margin = new System.Windows.Forms.Padding(1);
			CommandTestConfiguration.Name = "CommandTestConfiguration";
			CommandTestConfiguration.Size = new System.Drawing.Size(89, 27);
			CommandTestConfiguration.TabIndex = 16;
			CommandTestConfiguration.Text = "Prüfen";
			CommandTestConfiguration.UseVisualStyleBackColor = true;
			CommandTestConfiguration.Click += CommandTestConfiguration_Click;
			// 
			// CommandSaveConfiguration
			// 
			CommandSaveConfiguration.Location = new System.Drawing.Point(598, 433);
			CommandSaveConfiguration.Margin = new System.Windows.Forms.Padding(1);
			CommandSaveConfiguration.Name = "CommandSaveConfiguration";
			CommandSaveConfiguration.Size = new System.Drawing.Size(89, 27);
			CommandSaveConfiguration.TabIndex = 17;
			CommandSaveConfiguration.Text = "Speichern";
			CommandSaveConfiguration.UseVisualStyleBackColor = true;
			CommandSaveConfiguration.Click += CommandSaveConfiguration_Click;
			// 
			// LabelConfigurationFileSpecification
			// 
			LabelConfigurationFileSpecification.Location = new System.Drawing.Point(363, 400);
			LabelConfigurationFileSpecification.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			LabelConfigurationFileSpecification.Name = "LabelConfigurationFileSpecification";
			LabelConfigurationFileSpecification.ReadOnly = true;
			LabelConfigurationFileSpecification.Size = new System.Drawing.Size(324, 20);
			LabelConfigurationFileSpecification.TabIndex = 25;
			// 
			// LabelConfigurationFile
			// 
			LabelConfigurationFile.Location = new System.Drawing.Point(363, 380);
			LabelConfigurationFile.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			LabelConfigurationFile.Name = "LabelConfigurationFile";
			LabelConfigurationFile.Size = new System.Drawing.Size(327, 17);
			LabelConfigurationFile.TabIndex = 24;
			LabelConfigurationFile.Text = "Aktuelle Konfigurationsdatei:";
			// 
			// DlgMain
			// 
			AcceptButton = OkayButton;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.SystemColors.ButtonFace;
			ClientSize = new System.Drawing.Size(698, 470);
			Controls.Add(LabelConfigurationFile);
			Controls.Add(LabelConfigurationFileSpecification);
			Controls.Add(CommandSaveConfiguration);
			Controls.Add(CommandTestConfiguration);
			Controls.Add(CommandLoadConfiguration);
			Controls.Add(FormMode);
			Controls.Add(FormQuery);
			Controls.Add(CommandHelp);
			Controls.Add(ListLDFName);
			Controls.Add(LabelLDFName);
			Controls.Add(CommandLDFPath);
			Controls.Add(FieldLDFPath);
			Controls.Add(LabelLDFPath);
			Controls.Add(OkayButton);
			Controls.Add(CancelButton);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			Margin = new System.Windows.Forms.Padding(1);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "DlgMain";
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "frmGMModelessCmd";
			FormClosing += DlgMain_FormClosing;
			Load += DlgMain_Load;
			FormQuery.ResumeLayout(false);
			FormQuery.PerformLayout();
			FormMode.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion Windows Form Designer generated code
	}
}
