#pragma warning disable CS0108 // Member hides inherited member; missing new keyword
namespace BraviTra.Plot.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using log4net;
    using Common.Attributes;
    using Common.Enums;
    using Common.Extensions;
    using Common.Math;
    using BusinessLogic;

    partial class DlgGetData : Form, IDlgGetData
    {
        private const int GetDataDialogHelpIndex = 328;
        private const int DlgGetDataErrorMessageBaseIndex = 2000;
        public const int BooleanIsFalsePromptIndex = 2020;
        public const int BooleanIsTruePromptIndex = 2021;
        private const int DlgGetDataOkayButtonTextIndex = 2030;
        private const int DlgGetDataCancelButtonTextIndex = 2031;
        private const int DlgGetDataCommandHelpTextIndex = 2032;
        private const int DlgGetDataCommandHomeTextIndex = 2033;
        private const int InputFieldNotFoundError = 1;
        private const int ValueNotNumericError = 2;
        private const int InvalidBooleanError = 3;
        private const int InputFieldComboBoxConflictError = 4;
        private const int NoItemSelectedError = 5;
        private const int MaximumAmountOfFormRows = 26;
        private const char BackSpaceKey = '\b';
        private const char NullCharacter = '\0';

        private bool mLayoutIsAlreadyAdjusted = false;
        private DialogEditResult mDlgGetDataResult;
        private int mInputRowTopCoordinateY;
        private int mInputRowMaximumWidth;
        private float mInputFieldCharacterWidth;
        private ITranslator mTranslator = null;
        private int mTargetAttributeNumber;
        private bool mComboBoxContentIsUnderChange;
        private char mComboBoxLastKey;
        private IParser mParser;
        private object mParsedObject;
        private Dictionary<int, InputFieldType> activeFieldTypeInEachRow = new Dictionary<int, InputFieldType>();
        private object lockObject = new object();
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public DlgGetData(ITranslator translator)
        {
            mTranslator = translator ?? throw new ArgumentNullException(nameof(translator));
            InitializeComponent();
            //--------------------
            // Width of one character in input field
            mInputFieldCharacterWidth = (float)(TextRenderer.MeasureText("ZZZZZZZZZZ", Font).Width / 10.0);
            //--------------------
            // Text of generic command buttons
            OkayButton.Text = mTranslator.LoadString(DlgGetDataOkayButtonTextIndex);
            DlgGetDataCancelButton.Text = mTranslator.LoadString(DlgGetDataCancelButtonTextIndex);
            CommandHelp.Text = mTranslator.LoadString(DlgGetDataCommandHelpTextIndex);
            CommandHome.Text = mTranslator.LoadString(DlgGetDataCommandHomeTextIndex);
            //--------------------
            // Initialize member that follows current editing state
            for (int rowId = 1; rowId <= MaximumAmountOfFormRows; ++rowId)
            {
                activeFieldTypeInEachRow.Add(rowId, InputFieldType.TextBox);
            }
        }

        [Vb6Reference("CurrEditedObj")]
        public object CurrentlyEditedObject
        {
            get { return mParsedObject; }
        }

        private bool ComboBoxContentIsUnderChange
        {
            get
            {
                bool result;
                lock (lockObject)
                {
                    result = mComboBoxContentIsUnderChange;
                }

                return result;
            }

            set
            {
                lock (lockObject)
                {
                    mComboBoxContentIsUnderChange = value;
                }
            }
        }

        #region User Validation Methods

        [Vb6Reference("SetFldInt")]
        public void SetValueToInputField(int inputFieldIndex, int inputFieldValue)
        {
            // Get input field and exit if not found.
            TextBox inputField = FetchInputField(inputFieldIndex);
            if (inputField == null)
            {
                return;
            }

            // Convert integer into comma separated string;
            string inputFieldValueAsString = inputFieldValue.ToString("N0");

            // Check if number of characters in that string exceeds maximum input length; show '?' in that case.
            if (inputFieldValueAsString.Length > inputField.MaxLength)
            {
                inputField.Text = "?";
            }
            else
            {
                inputField.Text = inputFieldValueAsString;
            }

            // Set text alignment of inputField to right aligned in this case.
            inputField.TextAlign = HorizontalAlignment.Right;
        }

        [Vb6Reference("SetFldDbl")]
        public void SetValueToInputField(int inputFieldIndex, double inputFieldValue, int inputFieldPrecision)
        {
            // Get input field and exit if not found.
            TextBox inputField = FetchInputField(inputFieldIndex);
            if (inputField == null)
            {
                return;
            }

            // Convert double into comma separated string;
            string inputFieldValueAsString = Vb6Math.RoundFormatted(inputFieldValue, inputFieldPrecision);

            // Check if number of characters in that string exceeds maximum input length; show '?' in that case.
            if (inputFieldValueAsString.Length > inputField.MaxLength)
            {
                inputField.Text = "?";
            }
            else
            {
                inputField.Text = inputFieldValueAsString;
            }

            // Set text alignment of inputField to right aligned in this case.
            inputField.TextAlign = HorizontalAlignment.Right;
        }

        [Vb6Reference("SetFldStr")]
        public void SetValueToInputField(int inputFieldIndex, string inputFieldValue)
        {
            // Get input field and exit if not found.
            TextBox inputField = FetchInputField(inputFieldIndex);
            if (inputField == null)
            {
                return;
            }

            // Check if value Exist and lenght of value is not greater that maximum input length; show empty inputField in that case.
            if (string.IsNullOrEmpty(inputFieldValue) || inputFieldValue.Length > inputField.MaxLength)
            {
                inputField.Text = string.Empty;
            }
            else
            {
                inputField.Text = inputFieldValue;
            }

            // Set text alignment of inputField to left aligned in this case.
            inputField.TextAlign = HorizontalAlignment.Left;
        }

        [Vb6Reference("SetFldBool")]
        public void SetValueToInputField(int inputFieldIndex, bool inputFieldValue)
        {
            // Get input field and exit if not found.
            TextBox inputField = FetchInputField(inputFieldIndex);
            if (inputField == null)
            {
                return;
            }

            if (inputFieldValue)
            {
                inputField.Text = mTranslator.LoadString(BooleanIsTruePromptIndex);
            }
            else
            {
                inputField.Text = mTranslator.LoadString(BooleanIsFalsePromptIndex);
            }

            // Set text alignment of inputField to left aligned in this case.
            inputField.TextAlign = HorizontalAlignment.Left;
        }

        [Vb6Reference("SetFldItem")]
        public void SetValuesToComboBox(int inputFieldIndex, int indexOfSelectedItem, List<string> textForEachItem)
        {
            // Get combobox for particular item and exit if not found.
            ComboBox comboBoxSelection = FetchSelection(inputFieldIndex);
            if (comboBoxSelection == null)
            {
                return;
            }

            ComboBoxContentIsUnderChange = true;
            comboBoxSelection.Items.Clear();
            foreach (string newComboBoxItem in textForEachItem)
            {
                comboBoxSelection.Items.Add(newComboBoxItem);
            }

            // Select item by index.
            if (indexOfSelectedItem >= textForEachItem.Count)
            {
                // If requested index exeeds amount of items -> select last item.
                comboBoxSelection.SelectedIndex = textForEachItem.Count - 1;
            }
            else
            {
                comboBoxSelection.SelectedIndex = indexOfSelectedItem;
            }

            ComboBoxContentIsUnderChange = false;
        }

        [Vb6Reference("SetFldItemTxt")]
        public void SetValuesToComboBox(int inputFieldIndex, string textOfSelectedItem, List<string> textForEachItem)
        {
            // Get combobox for particular item and exit if not found.
            ComboBox comboBoxSelection = FetchSelection(inputFieldIndex);
            if (comboBoxSelection == null)
            {
                return;
            }

            ComboBoxContentIsUnderChange = true;
            comboBoxSelection.Items.Clear();
            int indexOfCorrectTextToSelect = -1;
            foreach (string newComboBoxItem in textForEachItem)
            {
                comboBoxSelection.Items.Add(newComboBoxItem);
                if (indexOfCorrectTextToSelect < 0
                    && newComboBoxItem.Equals(textOfSelectedItem, StringComparison.InvariantCultureIgnoreCase))
                {
                    // When some of items is same as selected item name.
                    indexOfCorrectTextToSelect = comboBoxSelection.Items.IndexOf(newComboBoxItem);
                }
            }

            // Select the matching item, or the first one if none matches.
            if (indexOfCorrectTextToSelect < 0 && comboBoxSelection.Items.Count > 0)
            {
                comboBoxSelection.SelectedIndex = 0;
            }
            else
            {
                comboBoxSelection.SelectedIndex = indexOfCorrectTextToSelect;
            }

            // .. but set selected text.
            // Note that when DropDownStyle is set to DropDownList entered text doesn't matter.
            if (!string.IsNullOrEmpty(textOfSelectedItem))
            {
                comboBoxSelection.Text = textOfSelectedItem;
            }

            ComboBoxContentIsUnderChange = false;
        }

        [Vb6Reference("GetFldLng, GetFldInt")]
        public bool TryGetValueFromInputField(int inputFieldIndex, ref int value)
        {
            // Get input field and exit if not found.
            TextBox inputField = FetchInputField(inputFieldIndex);
            if (inputField == null)
            {
                return false;
            }

            if (!int.TryParse(inputField.Text, NumberStyles.Integer | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value))
            {
                ShowErrorMessage(ValueNotNumericError);
                return false;
            }

            return true;
        }

        [Vb6Reference("GetFldDbl")]
        public bool TryGetValueFromInputField(int inputFieldIndex, ref double value)
        {
            // Get input field and exit if not found.
            TextBox inputField = FetchInputField(inputFieldIndex);
            if (inputField == null)
            {
                return false;
            }

            if (!double.TryParse(inputField.Text, out value))
            {
                ShowErrorMessage(ValueNotNumericError);
                return false;
            }

            return true;
        }

        [Vb6Reference("GetFldStr")]
        public bool TryGetValueFromInputField(int inputFieldIndex, ref string value)
        {
            // Get input field and exit if not found.
            TextBox inputField = FetchInputField(inputFieldIndex);
            if (inputField == null)
            {
                return false;
            }

            value = inputField.Text;
            return true;
        }

        [Vb6Reference("GetFldBool")]
        public bool TryGetValueFromInputField(int inputFieldIndex, ref bool value)
        {
            // Get input field and exit if not found.
            TextBox inputField = FetchInputField(inputFieldIndex);
            if (inputField == null)
            {
                return false;
            }

            if (inputField.Text.Equals(mTranslator.LoadString(BooleanIsTruePromptIndex), StringComparison.OrdinalIgnoreCase))
            {
                value = true;
            }
            else if (inputField.Text.Equals(mTranslator.LoadString(BooleanIsFalsePromptIndex), StringComparison.OrdinalIgnoreCase))
            {
                value = false;
            }
            else
            {
                ShowErrorMessage(InvalidBooleanError);
                return false;
            }

            return true;
        }

        [Vb6Reference("GetFldItem")]
        public bool TryGetIndexOfSelectedItem(int inputFieldIndex, ref int indexOfSelectedItem)
        {
            // Get combobox for particular item and exit if not found.
            ComboBox comboBoxSelection = FetchSelection(inputFieldIndex);
            if (comboBoxSelection == null)
            {
                return false;
            }

            // Check that an item is selected; show error otherwise.
            if (comboBoxSelection.SelectedIndex < 0 || comboBoxSelection.SelectedIndex >= comboBoxSelection.Items.Count)
            {
                ShowErrorMessage(NoItemSelectedError);
                return false;
            }

            indexOfSelectedItem = comboBoxSelection.SelectedIndex;
            return true;
        }

        [Vb6Reference("GetFldItemTxt")]
        public bool TryGetTextOfSelectedItem(int inputFieldIndex, ref string textOfSelectedItem, bool strictMatch)
        {
            // Get combobox for particular item and exit if not found.
            ComboBox comboBoxSelection = FetchSelection(inputFieldIndex);
            if (comboBoxSelection == null)
            {
                return false;
            }

            // Check that an item is selected; otherwise take the entered text unless strict match is required.
            if (comboBoxSelection.SelectedIndex < 0 || comboBoxSelection.SelectedIndex >= comboBoxSelection.Items.Count)
            {
                if (strictMatch)
                {
                    ShowErrorMessage(NoItemSelectedError);
                    return false;
                }
                else
                {
                    textOfSelectedItem = comboBoxSelection.Text;
                    return true;
                }
            }

            textOfSelectedItem = comboBoxSelection.SelectedItem?.ToString();
            return true;
        }

        #endregion

        #region Dialog Layout Methods

        [Vb6Reference("MkTitle")]
        public void SetDialogTitle(int dialogTitleId)
        {
            Text = mTranslator.LoadString(dialogTitleId);
        }

        [Vb6Reference("MkScrLn")]
        public void InitializeInputFieldRow(
            int rowId,
            string textualPromptsForLabelsInOneString,
            bool enableInputFields,
            int fieldLength,
            bool middleInputFieldIsCombobox = false)
        {
            string leftLabelControlName = $"LeftLabel{rowId}";
            string rightLabelControlName = $"RightLabel{rowId}";
            string inputFieldControlName = $"InputField{rowId}";
            string selectionControlName = $"Selection{rowId}";
            if (!Controls.ContainsKey(leftLabelControlName)
                || !Controls.ContainsKey(rightLabelControlName)
                || !Controls.ContainsKey(inputFieldControlName)
                || !Controls.ContainsKey(selectionControlName))
            {
                return;
            }

            Label leftLabel = (Label)Controls[leftLabelControlName];
            Label rightLabel = (Label)Controls[rightLabelControlName];
            TextBox inputField = (TextBox)Controls[inputFieldControlName];
            ComboBox comboSelection = (ComboBox)Controls[selectionControlName];

            int indexOfSeparatorChar = textualPromptsForLabelsInOneString.IndexOf('#');
            rightLabel.Text = string.Empty;
            if (indexOfSeparatorChar >= 0)
            {
                leftLabel.Text = textualPromptsForLabelsInOneString.ExtractSubstring(0, indexOfSeparatorChar);
                while (indexOfSeparatorChar < textualPromptsForLabelsInOneString.Length)
                {
                    if (textualPromptsForLabelsInOneString.ExtractSubstring(indexOfSeparatorChar, 1) == "#")
                    {
                        ++indexOfSeparatorChar;
                        continue;
                    }

                    rightLabel.Text = textualPromptsForLabelsInOneString.ExtractSubstring(
                        indexOfSeparatorChar,
                        textualPromptsForLabelsInOneString.Length - indexOfSeparatorChar + 1);
                    break;
                }
            }
            else
            {
                leftLabel.Text = textualPromptsForLabelsInOneString;
            }

            leftLabel.Width = Vb6Math.Multiply(leftLabel.Text.Length, mInputFieldCharacterWidth);
            if (middleInputFieldIsCombobox)
            {
                comboSelection.Left = leftLabel.Left + leftLabel.Width;
                comboSelection.Width = Vb6Math.Multiply(fieldLength + 3, mInputFieldCharacterWidth);
            }
            else
            {
                inputField.Left = leftLabel.Left + leftLabel.Width;
                inputField.MaxLength = fieldLength;
                inputField.Width = Vb6Math.Multiply(fieldLength + 1, mInputFieldCharacterWidth);
            }

            if (middleInputFieldIsCombobox)
            {
                rightLabel.Left = comboSelection.Left + comboSelection.Width;
            }
            else
            {
                rightLabel.Left = inputField.Left + inputField.Width;
            }

            rightLabel.Width = Vb6Math.Multiply(rightLabel.Text.Length, mInputFieldCharacterWidth);
            if (rightLabel.Left + rightLabel.Width > mInputRowMaximumWidth)
            {
                mInputRowMaximumWidth = rightLabel.Left + rightLabel.Width;
            }

            if (leftLabel.Top > mInputRowTopCoordinateY)
            {
                mInputRowTopCoordinateY = leftLabel.Top;
            }

            inputField.Enabled = enableInputFields;
            comboSelection.Enabled = enableInputFields;

            leftLabel.Visible = true;
            rightLabel.Visible = true;
            if (middleInputFieldIsCombobox)
            {
                activeFieldTypeInEachRow[rowId] = InputFieldType.ComboBox;
                comboSelection.Visible = true;
            }
            else
            {
                activeFieldTypeInEachRow[rowId] = InputFieldType.TextBox;
                inputField.Visible = true;
            }
        }

        [Vb6Reference("GotoFld")]
        public void SetFocusToInputField(int rowId)
        {
            mTargetAttributeNumber = rowId;
        }

        [Vb6Reference("Edit")]
        public bool Edit(IParser parser = null, object parsedObject = null)
        {
            // Extended editing is not enabled in this case.
            PreProcessEdit(false, parser, parsedObject);

            ShowDialog();

            // Return true only for Ok.
            return PostProcessEdit() == DialogEditResult.Ok;
        }

        [Vb6Reference("ExtEdit")]
        public DialogEditResult ExtendedEdit(IParser parser = null, object parsedObject = null)
        {
            // Extended editing is enabled so Home button is visible,
            PreProcessEdit(true, parser, parsedObject);

            ShowDialog();
            return PostProcessEdit();
        }

        #endregion

        #region Helper Methods

        private TextBox FetchInputField(int rowId)
        {
            string inputFieldControlName = $"InputField{rowId}";
            if (!Controls.ContainsKey(inputFieldControlName))
            {
                ShowErrorMessage(InputFieldNotFoundError);
                return null;
            }

            if (activeFieldTypeInEachRow[rowId] != InputFieldType.TextBox)
            {
                ShowErrorMessage(InputFieldComboBoxConflictError);
                return null;
            }

            return (TextBox)Controls[inputFieldControlName];
        }

        [Vb6Reference("GetFldBox")]
        private ComboBox FetchSelection(int rowId)
        {
            string comboBoxControlName = $"Selection{rowId}";
            if (!Controls.ContainsKey(comboBoxControlName))
            {
                ShowErrorMessage(InputFieldNotFoundError);
                return null;
            }

            if (activeFieldTypeInEachRow[rowId] != InputFieldType.ComboBox)
            {
                ShowErrorMessage(InputFieldComboBoxConflictError);
                return null;
            }

            return (ComboBox)Controls[comboBoxControlName];
        }

        [Vb6Reference("ErrMsg")]
        private void ShowErrorMessage(int errorNumber)
        {
            mTranslator.ShowErrorMessage(
                DlgGetDataErrorMessageBaseIndex,
                errorNumber,
                MessageBoxIcon.Exclamation);
        }

        [Vb6Reference("AdjustLayout")]
        private void AdjustFormLayout()
        {
            // Get difference of actual input fields width and currenty used
            double deltaWidth = Vb6Math.Subtract(OkayButton.Left, mInputRowMaximumWidth, mInputFieldCharacterWidth);

            OkayButton.Left -= (int)deltaWidth;
            DlgGetDataCancelButton.Left -= (int)deltaWidth;
            CommandHome.Left -= (int)deltaWidth;
            CommandHelp.Left -= (int)deltaWidth;

            Width -= (int)deltaWidth;

            // Take Y offset of the first line, use it as height of line
            string control1LabelName = "LeftLabel1";
            string control2LabelName = "LeftLabel2";
            if (!Controls.ContainsKey(control1LabelName) || !Controls.ContainsKey(control2LabelName))
            {
                return;
            }

            Label control1Label = (Label)Controls[control1LabelName];
            int lineOffset = ((Label)Controls[control2LabelName]).Top - control1Label.Top;

            // 'Help' button is the lowest command button; take it as a lowest limit
            int newClientHeight = mInputRowTopCoordinateY + lineOffset;
            if (newClientHeight < CommandHelp.Top + CommandHelp.Height)
            {
                newClientHeight = CommandHelp.Top + CommandHelp.Height;
            }

            // Do not allow forms to increase its height
            if (newClientHeight < MaximumAmountOfFormRows * lineOffset)
            {
                this.Height -= MaximumAmountOfFormRows * lineOffset - newClientHeight;
            }
        }

        /// <summary>
        /// Set the focus to a required input field.
        /// </summary>
        [Vb6Reference("SetFldFocus")]
        private void SetInputFieldFocus()
        {
            if (mTargetAttributeNumber == 0)
            {
                return;
            }

            string inputFieldControlName = $"InputField{mTargetAttributeNumber}";
            string comboBoxControlName = $"Selection{mTargetAttributeNumber}";
            mTargetAttributeNumber = 0;

            if (!Controls.ContainsKey(inputFieldControlName) || !Controls.ContainsKey(comboBoxControlName))
            {
                return;
            }

            TextBox inputField = (TextBox)Controls[inputFieldControlName];
            ComboBox comboBox = (ComboBox)Controls[comboBoxControlName];

            if (inputField.Visible && inputField.Enabled)
            {
                inputField.Focus();
            }
            else if (comboBox.Visible && comboBox.Enabled)
            {
                comboBox.Focus();
            }
        }

        [Vb6Reference("PreProcessEdit")]
        private void PreProcessEdit(bool extendedEdit, IParser parser, object parsedObject)
        {
            if (!mLayoutIsAlreadyAdjusted)
            {
                AdjustFormLayout();
                mLayoutIsAlreadyAdjusted = true;
            }

            // 'Home' button is visible only for extended dialog edit.
            CommandHome.Visible = extendedEdit;
            mParser = parser;
            mParsedObject = parsedObject;
            mDlgGetDataResult = DialogEditResult.Cancel;
        }

        [Vb6Reference("PostProcessEdit")]
        private DialogEditResult PostProcessEdit()
        {
            mParser = null;
            mParsedObject = null;
            return mDlgGetDataResult;
        }

        [Vb6Reference("FldValidateOk")]
        private bool ValidateInputFields(DialogEditResult result)
        {
            // Copy requested result to private field.
            mDlgGetDataResult = result;

            ValidateChildren();

            // Perform validation of all input fields
            if (mParser != null)
            {
                int errorInFieldNumber = mParser.ValidateInputFields(this, mDlgGetDataResult);
                if (errorInFieldNumber != 0)
                {
                    // Set focus to requested field
                    SetFocusToInputField(errorInFieldNumber);
                    SetInputFieldFocus();

                    // Error is encountered end exit.
                    return false;
                }
            }

            // Everything is ok
            return true;
        }

        #endregion

        #region Button Handlers

        private void OkayButton_Click(object sender, EventArgs e)
        {
            if (ValidateInputFields(DialogEditResult.Ok))
            {
                Close();
            }
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            if (ValidateInputFields(DialogEditResult.Cancel))
            {
                Close();
            }
        }

        private void CommandHome_Click(object sender, EventArgs e)
        {
            if (ValidateInputFields(DialogEditResult.Home))
            {
                Close();
            }
        }

        private void CommandHelp_Click(object sender, EventArgs e)
        {
            try
            {
                mTranslator.ShowHelp(GetDataDialogHelpIndex);
            }
            catch (Exception x)
            {
                Log.Error($"Help documentation was not accessible: Error: {x}");
            }
        }

        #endregion

        #region InputField Events

        private void OnInputFieldGotFocus(TextBox inputField)
        {
            inputField.SelectionStart = 0;
            inputField.SelectionLength = inputField.Text.Length;
        }

        private void InputField1_GotFocus(object sender, EventArgs e)
        {
            OnInputFieldGotFocus(InputField1);
        }

        private void InputField2_GotFocus(object sender, EventArgs e)
        {
            OnInputFieldGotFocus(InputField2);
        }

        private void InputField3_GotFocus(object sender, EventArgs e)
        {
            OnInputFieldGotFocus(InputField3);
        }

        private void InputField4_GotFocus(object sender, EventArgs e)
        {
            OnInputFieldGotFocus(InputField4);
        }

        private void InputField5_GotFocus(object sender, EventArgs e)
        {
            OnInputFieldGotFocus(InputField5);
        }

        private void InputField6_GotFocus(object sender, EventArgs e)
        {
            OnInputFieldGotFocus(InputField6);
        }

        private void InputField7_GotFocus(object sender, EventArgs e)
        {
            OnInputFieldGotFocus(InputField7);
        }

        private void InputField8_GotFocus(object sender, EventArgs e)
        {
            OnInputFieldGotFocus(InputField8);
        }

        private void InputField9_GotFocus(object sender, EventArgs e)
        {
            OnInputFieldGotFocus(InputField9);
        }

        private void InputField10_GotFocus(object sender, EventArgs e)
        {
            OnInputFieldGotFocus(InputField10);
        }

        private void InputField11_GotFocus(object sender, EventArgs e)
        {
            OnInputFieldGotFocus(InputField11);
        }

        private void InputField12_GotFocus(object sender, EventArgs e)
        {
            OnInputFieldGotFocus(InputField12);
        }

        private void InputField13_GotFocus(object sender, EventArgs e)
        {
            OnInputFieldGotFocus(InputField13);
        }

        private void InputField14_GotFocus(object sender, EventArgs e)
        {
            OnInputFieldGotFocus(InputField14);
        }

        private void InputField15_GotFocus(object sender, EventArgs e)
        {
            OnInputFieldGotFocus(InputField15);
        }

        private void InputField16_GotFocus(object sender, EventArgs e)
        {
            OnInputFieldGotFocus(InputField16);
        }

        private void InputField17_GotFocus(object sender, EventArgs e)
        {
            OnInputFieldGotFocus(InputField17);
        }

        private void InputField18_GotFocus(object sender, EventArgs e)
        {
            OnInputFieldGotFocus(InputField18);
        }

        private void InputField19_GotFocus(object sender, EventArgs e)
        {
            OnInputFieldGotFocus(InputField19);
        }

        private void InputField20_GotFocus(object sender, EventArgs e)
        {
            OnInputFieldGotFocus(InputField20);
        }

        private void InputField21_GotFocus(object sender, EventArgs e)
        {
            OnInputFieldGotFocus(InputField21);
        }

        private void InputField22_GotFocus(object sender, EventArgs e)
        {
            OnInputFieldGotFocus(InputField22);
        }

        private void InputField23_GotFocus(object sender, EventArgs e)
        {
            OnInputFieldGotFocus(InputField23);
        }

        private void InputField24_GotFocus(object sender, EventArgs e)
        {
            OnInputFieldGotFocus(InputField24);
        }

        private void InputField25_GotFocus(object sender, EventArgs e)
        {
            OnInputFieldGotFocus(InputField25);
        }

        private void InputField26_GotFocus(object sender, EventArgs e)
        {
            OnInputFieldGotFocus(InputField26);
        }

        #endregion

        #region ComboBox Events

        [Vb6Reference("Sel_Change")]
        private void OnSelectionTextChanged(ComboBox selection)
        {
            // Do nothing when combo content is under change or back space was pressed.
            if (ComboBoxContentIsUnderChange || mComboBoxLastKey == BackSpaceKey)
            {
                return;
            }

            // Additional check is needed to avoid endless loop because this method
            // is assigned to "TextChange" event.
            // Additional check is not implemented directly at the beginning of the method
            // due to symmetry with original implementation from MVVAXP.exe
            ComboBoxContentIsUnderChange = true;

            // Actual text in combo box
            int lengthOfUnderChangeText = selection.Text.Length;

            // Search for item whichs begins with actually edited text.
            // Compare it ignoring case.
            if (lengthOfUnderChangeText > 0)
            {
                foreach (string comboBoxItem in selection.Items)
                {
                    if (string.Equals(
                        comboBoxItem.ExtractSubstring(0, lengthOfUnderChangeText),
                        selection.Text,
                        StringComparison.OrdinalIgnoreCase))
                    {
                        // Select first found item.
                        selection.Text = comboBoxItem;

                        // Mark end of edited text.
                        selection.SelectionStart = lengthOfUnderChangeText;

                        // Mark all item text, except part wich was actually edited.
                        selection.SelectionLength = comboBoxItem.Length - lengthOfUnderChangeText;
                        break;
                    }
                }
            }

            // Reset flag that indicates that combo box content is under change.
            ComboBoxContentIsUnderChange = false;
        }

        private void OnSelectionGotFocus(ComboBox selection)
        {
            selection.SelectionStart = 0;
            selection.SelectionLength = selection.Text.Length;
            mComboBoxLastKey = NullCharacter;
        }

        private void OnSelectionValidating(ComboBox selection)
        {
            if (selection.SelectedIndex >= 0 || selection.Text.Length <= 0)
            {
                return;
            }

            // Search for item which matches the entered text.
            // Compare it with UpperCase letters.
            foreach (string comboBoxItem in selection.Items)
            {
                if (string.Compare(comboBoxItem.ToUpper(), selection.Text.ToUpper(), StringComparison.OrdinalIgnoreCase) != 0)
                {
                    continue;
                }

                // Select first found item.
                selection.SelectedItem = comboBoxItem;
                selection.Text = comboBoxItem;
                break;
            }
        }

        private void Selection1_TextChanged(object sender, EventArgs e)
        {
            OnSelectionTextChanged(Selection1);
        }

        private void Selection1_GotFocus(object sender, EventArgs e)
        {
            OnSelectionGotFocus(Selection1);
        }

        private void Selection1_KeyPress(object sender, KeyPressEventArgs e)
        {
            mComboBoxLastKey = e.KeyChar;
        }

        private void Selection1_Validating(object sender, CancelEventArgs e)
        {
            OnSelectionValidating(Selection1);
        }

        private void Selection2_TextChanged(object sender, EventArgs e)
        {
            OnSelectionTextChanged(Selection2);
        }

        private void Selection2_GotFocus(object sender, EventArgs e)
        {
            OnSelectionGotFocus(Selection2);
        }

        private void Selection2_KeyPress(object sender, KeyPressEventArgs e)
        {
            mComboBoxLastKey = e.KeyChar;
        }

        private void Selection2_Validating(object sender, CancelEventArgs e)
        {
            OnSelectionValidating(Selection2);
        }

        private void Selection3_TextChanged(object sender, EventArgs e)
        {
            OnSelectionTextChanged(Selection3);
        }

        private void Selection3_GotFocus(object sender, EventArgs e)
        {
            OnSelectionGotFocus(Selection3);
        }

        private void Selection3_KeyPress(object sender, KeyPressEventArgs e)
        {
            mComboBoxLastKey = e.KeyChar;
        }

        private void Selection3_Validating(object sender, CancelEventArgs e)
        {
            OnSelectionValidating(Selection3);
        }

        private void Selection4_TextChanged(object sender, EventArgs e)
        {
            OnSelectionTextChanged(Selection4);
        }

        private void Selection4_GotFocus(object sender, EventArgs e)
        {
            OnSelectionGotFocus(Selection4);
        }

        private void Selection4_KeyPress(object sender, KeyPressEventArgs e)
        {
            mComboBoxLastKey = e.KeyChar;
        }

        private void Selection4_Validating(object sender, CancelEventArgs e)
        {
            OnSelectionValidating(Selection4);
        }

        private void Selection5_TextChanged(object sender, EventArgs e)
        {
            OnSelectionTextChanged(Selection5);
        }

        private void Selection5_GotFocus(object sender, EventArgs e)
        {
            OnSelectionGotFocus(Selection5);
        }

        private void Selection5_KeyPress(object sender, KeyPressEventArgs e)
        {
            mComboBoxLastKey = e.KeyChar;
        }

        private void Selection5_Validating(object sender, CancelEventArgs e)
        {
            OnSelectionValidating(Selection5);
        }

        private void Selection6_TextChanged(object sender, EventArgs e)
        {
            OnSelectionTextChanged(Selection6);
        }

        private void Selection6_GotFocus(object sender, EventArgs e)
        {
            OnSelectionGotFocus(Selection6);
        }

        private void Selection6_KeyPress(object sender, KeyPressEventArgs e)
        {
            mComboBoxLastKey = e.KeyChar;
        }

        private void Selection6_Validating(object sender, CancelEventArgs e)
        {
            OnSelectionValidating(Selection6);
        }

        private void Selection7_TextChanged(object sender, EventArgs e)
        {
            OnSelectionTextChanged(Selection7);
        }

        private void Selection7_GotFocus(object sender, EventArgs e)
        {
            OnSelectionGotFocus(Selection7);
        }

        private void Selection7_KeyPress(object sender, KeyPressEventArgs e)
        {
            mComboBoxLastKey = e.KeyChar;
        }

        private void Selection7_Validating(object sender, CancelEventArgs e)
        {
            OnSelectionValidating(Selection7);
        }

        private void Selection8_TextChanged(object sender, EventArgs e)
        {
            OnSelectionTextChanged(Selection8);
        }

        private void Selection8_GotFocus(object sender, EventArgs e)
        {
            OnSelectionGotFocus(Selection8);
        }

        private void Selection8_KeyPress(object sender, KeyPressEventArgs e)
        {
            mComboBoxLastKey = e.KeyChar;
        }

        private void Selection8_Validating(object sender, CancelEventArgs e)
        {
            OnSelectionValidating(Selection8);
        }

        private void Selection9_TextChanged(object sender, EventArgs e)
        {
            OnSelectionTextChanged(Selection9);
        }

        private void Selection9_GotFocus(object sender, EventArgs e)
        {
            OnSelectionGotFocus(Selection9);
        }

        private void Selection9_KeyPress(object sender, KeyPressEventArgs e)
        {
            mComboBoxLastKey = e.KeyChar;
        }

        private void Selection9_Validating(object sender, CancelEventArgs e)
        {
            OnSelectionValidating(Selection9);
        }

        private void Selection10_TextChanged(object sender, EventArgs e)
        {
            OnSelectionTextChanged(Selection10);
        }

        private void Selection10_GotFocus(object sender, EventArgs e)
        {
            OnSelectionGotFocus(Selection10);
        }

        private void Selection10_KeyPress(object sender, KeyPressEventArgs e)
        {
            mComboBoxLastKey = e.KeyChar;
        }

        private void Selection10_Validating(object sender, CancelEventArgs e)
        {
            OnSelectionValidating(Selection10);
        }

        private void Selection11_TextChanged(object sender, EventArgs e)
        {
            OnSelectionTextChanged(Selection11);
        }

        private void Selection11_GotFocus(object sender, EventArgs e)
        {
            OnSelectionGotFocus(Selection11);
        }

        private void Selection11_KeyPress(object sender, KeyPressEventArgs e)
        {
            mComboBoxLastKey = e.KeyChar;
        }

        private void Selection11_Validating(object sender, CancelEventArgs e)
        {
            OnSelectionValidating(Selection11);
        }

        private void Selection12_TextChanged(object sender, EventArgs e)
        {
            OnSelectionTextChanged(Selection12);
        }

        private void Selection12_GotFocus(object sender, EventArgs e)
        {
            OnSelectionGotFocus(Selection12);
        }

        private void Selection12_KeyPress(object sender, KeyPressEventArgs e)
        {
            mComboBoxLastKey = e.KeyChar;
        }

        private void Selection12_Validating(object sender, CancelEventArgs e)
        {
            OnSelectionValidating(Selection12);
        }

        private void Selection13_TextChanged(object sender, EventArgs e)
        {
            OnSelectionTextChanged(Selection13);
        }

        private void Selection13_GotFocus(object sender, EventArgs e)
        {
            OnSelectionGotFocus(Selection13);
        }

        private void Selection13_KeyPress(object sender, KeyPressEventArgs e)
        {
            mComboBoxLastKey = e.KeyChar;
        }

        private void Selection13_Validating(object sender, CancelEventArgs e)
        {
            OnSelectionValidating(Selection13);
        }

        private void Selection14_TextChanged(object sender, EventArgs e)
        {
            OnSelectionTextChanged(Selection14);
        }

        private void Selection14_GotFocus(object sender, EventArgs e)
        {
            OnSelectionGotFocus(Selection14);
        }

        private void Selection14_KeyPress(object sender, KeyPressEventArgs e)
        {
            mComboBoxLastKey = e.KeyChar;
        }

        private void Selection14_Validating(object sender, CancelEventArgs e)
        {
            OnSelectionValidating(Selection14);
        }

        private void Selection15_TextChanged(object sender, EventArgs e)
        {
            OnSelectionTextChanged(Selection15);
        }

        private void Selection15_GotFocus(object sender, EventArgs e)
        {
            OnSelectionGotFocus(Selection15);
        }

        private void Selection15_KeyPress(object sender, KeyPressEventArgs e)
        {
            mComboBoxLastKey = e.KeyChar;
        }

        private void Selection15_Validating(object sender, CancelEventArgs e)
        {
            OnSelectionValidating(Selection15);
        }

        private void Selection16_TextChanged(object sender, EventArgs e)
        {
            OnSelectionTextChanged(Selection16);
        }

        private void Selection16_GotFocus(object sender, EventArgs e)
        {
            OnSelectionGotFocus(Selection16);
        }

        private void Selection16_KeyPress(object sender, KeyPressEventArgs e)
        {
            mComboBoxLastKey = e.KeyChar;
        }

        private void Selection16_Validating(object sender, CancelEventArgs e)
        {
            OnSelectionValidating(Selection16);
        }

        private void Selection17_TextChanged(object sender, EventArgs e)
        {
            OnSelectionTextChanged(Selection17);
        }

        private void Selection17_GotFocus(object sender, EventArgs e)
        {
            OnSelectionGotFocus(Selection17);
        }

        private void Selection17_KeyPress(object sender, KeyPressEventArgs e)
        {
            mComboBoxLastKey = e.KeyChar;
        }

        private void Selection17_Validating(object sender, CancelEventArgs e)
        {
            OnSelectionValidating(Selection17);
        }

        private void Selection18_TextChanged(object sender, EventArgs e)
        {
            OnSelectionTextChanged(Selection18);
        }

        private void Selection18_GotFocus(object sender, EventArgs e)
        {
            OnSelectionGotFocus(Selection18);
        }

        private void Selection18_KeyPress(object sender, KeyPressEventArgs e)
        {
            mComboBoxLastKey = e.KeyChar;
        }

        private void Selection18_Validating(object sender, CancelEventArgs e)
        {
            OnSelectionValidating(Selection18);
        }

        private void Selection19_TextChanged(object sender, EventArgs e)
        {
            OnSelectionTextChanged(Selection19);
        }

        private void Selection19_GotFocus(object sender, EventArgs e)
        {
            OnSelectionGotFocus(Selection19);
        }

        private void Selection19_KeyPress(object sender, KeyPressEventArgs e)
        {
            mComboBoxLastKey = e.KeyChar;
        }

        private void Selection19_Validating(object sender, CancelEventArgs e)
        {
            OnSelectionValidating(Selection19);
        }

        private void Selection20_TextChanged(object sender, EventArgs e)
        {
            OnSelectionTextChanged(Selection20);
        }

        private void Selection20_GotFocus(object sender, EventArgs e)
        {
            OnSelectionGotFocus(Selection20);
        }

        private void Selection20_KeyPress(object sender, KeyPressEventArgs e)
        {
            mComboBoxLastKey = e.KeyChar;
        }

        private void Selection20_Validating(object sender, CancelEventArgs e)
        {
            OnSelectionValidating(Selection20);
        }

        private void Selection21_TextChanged(object sender, EventArgs e)
        {
            OnSelectionTextChanged(Selection21);
        }

        private void Selection21_GotFocus(object sender, EventArgs e)
        {
            OnSelectionGotFocus(Selection21);
        }

        private void Selection21_KeyPress(object sender, KeyPressEventArgs e)
        {
            mComboBoxLastKey = e.KeyChar;
        }

        private void Selection21_Validating(object sender, CancelEventArgs e)
        {
            OnSelectionValidating(Selection21);
        }

        private void Selection22_TextChanged(object sender, EventArgs e)
        {
            OnSelectionTextChanged(Selection22);
        }

        private void Selection22_GotFocus(object sender, EventArgs e)
        {
            OnSelectionGotFocus(Selection22);
        }

        private void Selection22_KeyPress(object sender, KeyPressEventArgs e)
        {
            mComboBoxLastKey = e.KeyChar;
        }

        private void Selection22_Validating(object sender, CancelEventArgs e)
        {
            OnSelectionValidating(Selection22);
        }

        private void Selection23_TextChanged(object sender, EventArgs e)
        {
            OnSelectionTextChanged(Selection23);
        }

        private void Selection23_GotFocus(object sender, EventArgs e)
        {
            OnSelectionGotFocus(Selection23);
        }

        private void Selection23_KeyPress(object sender, KeyPressEventArgs e)
        {
            mComboBoxLastKey = e.KeyChar;
        }

        private void Selection23_Validating(object sender, CancelEventArgs e)
        {
            OnSelectionValidating(Selection23);
        }

        private void Selection24_TextChanged(object sender, EventArgs e)
        {
            OnSelectionTextChanged(Selection24);
        }

        private void Selection24_GotFocus(object sender, EventArgs e)
        {
            OnSelectionGotFocus(Selection24);
        }

        private void Selection24_KeyPress(object sender, KeyPressEventArgs e)
        {
            mComboBoxLastKey = e.KeyChar;
        }

        private void Selection24_Validating(object sender, CancelEventArgs e)
        {
            OnSelectionValidating(Selection24);
        }

        private void Selection25_TextChanged(object sender, EventArgs e)
        {
            OnSelectionTextChanged(Selection25);
        }

        private void Selection25_GotFocus(object sender, EventArgs e)
        {
            OnSelectionGotFocus(Selection25);
        }

        private void Selection25_KeyPress(object sender, KeyPressEventArgs e)
        {
            mComboBoxLastKey = e.KeyChar;
        }

        private void Selection25_Validating(object sender, CancelEventArgs e)
        {
            OnSelectionValidating(Selection25);
        }

        private void Selection26_TextChanged(object sender, EventArgs e)
        {
            OnSelectionTextChanged(Selection26);
        }

        private void Selection26_GotFocus(object sender, EventArgs e)
        {
            OnSelectionGotFocus(Selection26);
        }

        private void Selection26_KeyPress(object sender, KeyPressEventArgs e)
        {
            mComboBoxLastKey = e.KeyChar;
        }

        private void Selection26_Validating(object sender, CancelEventArgs e)
        {
            OnSelectionValidating(Selection26);
        }

        #endregion

        #region Form Events

        private void DlgGetData_Activated(object sender, EventArgs e)
        {
            SetInputFieldFocus();
        }
        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            OkayButton = new Button();
            LeftLabel1 = new Label();
            RightLabel1 = new Label();
            Selection1 = new ComboBox();
            Selection2 = new ComboBox();
            RightLabel2 = new Label();
            LeftLabel2 = new Label();
            DlgGetDataCancelButton = new Button();
            Selection3 = new ComboBox();
            RightLabel3 = new Label();
            LeftLabel3 = new Label();
            CommandHome = new Button();
            Selection4 = new ComboBox();
            RightLabel4 = new Label();
            LeftLabel4 = new Label();
            CommandHelp = new Button();
            Selection5 = new ComboBox();
            RightLabel5 = new Label();
            LeftLabel5 = new Label();
            Selection6 = new ComboBox();
            RightLabel6 = new Label();
            LeftLabel6 = new Label();
            Selection7 = new ComboBox();
            RightLabel7 = new Label();
            LeftLabel7 = new Label();
            Selection8 = new ComboBox();
            RightLabel8 = new Label();
            LeftLabel8 = new Label();
            Selection9 = new ComboBox();
            RightLabel9 = new Label();
            LeftLabel9 = new Label();
            Selection10 = new ComboBox();
            RightLabel10 = new Label();
            LeftLabel10 = new Label();
            Selection11 = new ComboBox();
            RightLabel11 = new Label();
            LeftLabel11 = new Label();
            Selection12 = new ComboBox();
            RightLabel12 = new Label();
            LeftLabel12 = new Label();
            Selection13 = new ComboBox();
            RightLabel13 = new Label();
            LeftLabel13 = new Label();
            Selection14 = new ComboBox();
            RightLabel14 = new Label();
            LeftLabel14 = new Label();
            Selection15 = new ComboBox();
            RightLabel15 = new Label();
            LeftLabel15 = new Label();
            Selection16 = new ComboBox();
            RightLabel16 = new Label();
            LeftLabel16 = new Label();
            Selection17 = new ComboBox();
            RightLabel17 = new Label();
            LeftLabel17 = new Label();
            Selection18 = new ComboBox();
            RightLabel18 = new Label();
            LeftLabel18 = new Label();
            Selection19 = new ComboBox();
            RightLabel19 = new Label();
            LeftLabel19 = new Label();
            Selection20 = new ComboBox();
            RightLabel20 = new Label();
            LeftLabel20 = new Label();
            Selection21 = new ComboBox();
            RightLabel21 = new Label();
            LeftLabel21 = new Label();
            Selection22 = new ComboBox();
            RightLabel22 = new Label();
            LeftLabel22 = new Label();
            Selection23 = new ComboBox();
            RightLabel23 = new Label();
            LeftLabel23 = new Label();
            Selection24 = new ComboBox();
            RightLabel24 = new Label();
            LeftLabel24 = new Label();
            Selection25 = new ComboBox();
            RightLabel25 = new Label();
            LeftLabel25 = new Label();
            Selection26 = new ComboBox();
            RightLabel26 = new Label();
            LeftLabel26 = new Label();
            InputField1 = new TextBox();
            InputField2 = new TextBox();
            InputField3 = new TextBox();
            InputField4 = new TextBox();
            InputField5 = new TextBox();
            InputField6 = new TextBox();
            InputField7 = new TextBox();
            InputField8 = new TextBox();
            InputField9 = new TextBox();
            InputField10 = new TextBox();
            InputField11 = new TextBox();
            InputField12 = new TextBox();
            InputField13 = new TextBox();
            InputField14 = new TextBox();
            InputField15 = new TextBox();
            InputField16 = new TextBox();
            InputField17 = new TextBox();
            InputField18 = new TextBox();
            InputField19 = new TextBox();
            InputField20 = new TextBox();
            InputField21 = new TextBox();
            InputField22 = new TextBox();
            InputField23 = new TextBox();
            InputField24 = new TextBox();
            InputField25 = new TextBox();
            InputField26 = new TextBox();
            SuspendLayout();
            // 
            // OkayButton
            // 
            OkayButton.Location = new Point(670, 14);
            OkayButton.Margin = new Padding(2, 6, 10, 6);
            OkayButton.Name = "OkayButton";
            OkayButton.Size = new Size(164, 50);
            OkayButton.TabIndex = 104;
            OkayButton.Text = "Okay";
            OkayButton.UseVisualStyleBackColor = true;
            OkayButton.Click += OkayButton_Click;
            // 
            // LeftLabel1
            // 
            LeftLabel1.Location = new Point(10, 14);
            LeftLabel1.Margin = new Padding(11, 0, 2, 0);
            LeftLabel1.Name = "LeftLabel1";
            LeftLabel1.Size = new Size(385, 26);
            LeftLabel1.TabIndex = 0;
            LeftLabel1.Text = "label1";
            LeftLabel1.Visible = false;
            // 
            // RightLabel1
            // 
            RightLabel1.Location = new Point(543, 17);
            RightLabel1.Margin = new Padding(2, 0, 2, 0);
            RightLabel1.Name = "RightLabel1";
            RightLabel1.Size = new Size(110, 26);
            RightLabel1.TabIndex = 3;
            RightLabel1.Text = "label1";
            RightLabel1.Visible = false;
            // 
            // Selection1
            // 
            Selection1.FormattingEnabled = true;
            Selection1.Location = new Point(400, 14);
            Selection1.Margin = new Padding(2, 6, 2, 6);
            Selection1.Name = "Selection1";
            Selection1.Size = new Size(131, 32);
            Selection1.TabIndex = 2;
            Selection1.Visible = false;
            Selection1.TextChanged += Selection1_TextChanged;
            Selection1.GotFocus += Selection1_GotFocus;
            Selection1.KeyPress += Selection1_KeyPress;
            Selection1.Validating += Selection1_Validating;
            // 
            // Selection2
            // 
            Selection2.FormattingEnabled = true;
            Selection2.Location = new Point(400, 54);
            Selection2.Margin = new Padding(2, 6, 2, 6);
            Selection2.Name = "Selection2";
            Selection2.Size = new Size(131, 32);
            Selection2.TabIndex = 6;
            Selection2.Visible = false;
            Selection2.TextChanged += Selection2_TextChanged;
            Selection2.GotFocus += Selection2_GotFocus;
            Selection2.KeyPress += Selection2_KeyPress;
            Selection2.Validating += Selection2_Validating;
            // 
            // RightLabel2
            // 
            RightLabel2.Location = new Point(543, 59);
            RightLabel2.Margin = new Padding(2, 0, 2, 0);
            RightLabel2.Name = "RightLabel2";
            RightLabel2.Size = new Size(110, 26);
            RightLabel2.TabIndex = 7;
            RightLabel2.Text = "label1";
            RightLabel2.Visible = false;
            // 
            // LeftLabel2
            // 
            LeftLabel2.Location = new Point(10, 58);
            LeftLabel2.Margin = new Padding(11, 0, 2, 0);
            LeftLabel2.Name = "LeftLabel2";
            LeftLabel2.Size = new Size(385, 26);
            LeftLabel2.TabIndex = 4;
            LeftLabel2.Text = "label1";
            LeftLabel2.Visible = false;
            // 
            // DlgGetDataCancelButton
            // 
            DlgGetDataCancelButton.Location = new Point(670, 73);
            DlgGetDataCancelButton.Margin = new Padding(2, 6, 2, 6);
            DlgGetDataCancelButton.Name = "DlgGetDataCancelButton";
            DlgGetDataCancelButton.Size = new Size(164, 50);
            DlgGetDataCancelButton.TabIndex = 105;
            DlgGetDataCancelButton.Text = "Cancel";
            DlgGetDataCancelButton.UseVisualStyleBackColor = true;
            DlgGetDataCancelButton.Click += CancelButton_Click;
            // 
            // Selection3
            // 
            Selection3.FormattingEnabled = true;
            Selection3.Location = new Point(400, 94);
            Selection3.Margin = new Padding(2, 6, 2, 6);
            Selection3.Name = "Selection3";
            Selection3.Size = new Size(131, 32);
            Selection3.TabIndex = 10;
            Selection3.Visible = false;
            Selection3.TextChanged += Selection3_TextChanged;
            Selection3.GotFocus += Selection3_GotFocus;
            Selection3.KeyPress += Selection3_KeyPress;
            Selection3.Validating += Selection3_Validating;
            // 
            // RightLabel3
            // 
            RightLabel3.Location = new Point(543, 98);
            RightLabel3.Margin = new Padding(2, 0, 2, 0);
            RightLabel3.Name = "RightLabel3";
            RightLabel3.Size = new Size(110, 24);
            RightLabel3.TabIndex = 11;
            RightLabel3.Text = "label3";
            RightLabel3.Visible = false;
            // 
            // LeftLabel3
            // 
            LeftLabel3.Location = new Point(10, 98);
            LeftLabel3.Margin = new Padding(11, 0, 2, 0);
            LeftLabel3.Name = "LeftLabel3";
            LeftLabel3.Size = new Size(385, 26);
            LeftLabel3.TabIndex = 8;
            LeftLabel3.Text = "label1";
            LeftLabel3.Visible = false;
            // 
            // CommandHome
            // 
            CommandHome.Location = new Point(670, 133);
            CommandHome.Margin = new Padding(2, 6, 2, 6);
            CommandHome.Name = "CommandHome";
            CommandHome.Size = new Size(164, 50);
            CommandHome.TabIndex = 106;
            CommandHome.Text = "Home";
            CommandHome.UseVisualStyleBackColor = true;
            CommandHome.Click += CommandHome_Click;
            // 
            // Selection4
            // 
            Selection4.FormattingEnabled = true;
            Selection4.Location = new Point(400, 133);
            Selection4.Margin = new Padding(2, 6, 2, 6);
            Selection4.Name = "Selection4";
            Selection4.Size = new Size(131, 32);
            Selection4.TabIndex = 14;
            Selection4.Visible = false;
            Selection4.TextChanged += Selection4_TextChanged;
            Selection4.GotFocus += Selection4_GotFocus;
            Selection4.KeyPress += Selection4_KeyPress;
            Selection4.Validating += Selection4_Validating;
            // 
            // RightLabel4
            // 
            RightLabel4.Location = new Point(543, 138);
            RightLabel4.Margin = new Padding(2, 0, 2, 0);
            RightLabel4.Name = "RightLabel4";
            RightLabel4.Size = new Size(110, 24);
            RightLabel4.TabIndex = 15;
            RightLabel4.Text = "label5";
            RightLabel4.Visible = false;
            // 
            // LeftLabel4
            // 
            LeftLabel4.Location = new Point(10, 138);
            LeftLabel4.Margin = new Padding(11, 0, 2, 0);
            LeftLabel4.Name = "LeftLabel4";
            LeftLabel4.Size = new Size(385, 26);
            LeftLabel4.TabIndex = 12;
            LeftLabel4.Text = "label1";
            LeftLabel4.Visible = false;
            // 
            // CommandHelp
            // 
            CommandHelp.Location = new Point(670, 191);
            CommandHelp.Margin = new Padding(2, 6, 2, 18);
            CommandHelp.Name = "CommandHelp";
            CommandHelp.Size = new Size(164, 50);
            CommandHelp.TabIndex = 107;
            CommandHelp.Text = "Help";
            CommandHelp.UseVisualStyleBackColor = true;
            CommandHelp.Click += CommandHelp_Click;
            // 
            // Selection5
            // 
            Selection5.FormattingEnabled = true;
            Selection5.Location = new Point(400, 175);
            Selection5.Margin = new Padding(2, 6, 2, 6);
            Selection5.Name = "Selection5";
            Selection5.Size = new Size(131, 32);
            Selection5.TabIndex = 18;
            Selection5.Visible = false;
            Selection5.TextChanged += Selection5_TextChanged;
            Selection5.GotFocus += Selection5_GotFocus;
            Selection5.KeyPress += Selection5_KeyPress;
            Selection5.Validating += Selection5_Validating;
            // 
            // RightLabel5
            // 
            RightLabel5.Location = new Point(543, 181);
            RightLabel5.Margin = new Padding(2, 0, 2, 0);
            RightLabel5.Name = "RightLabel5";
            RightLabel5.Size = new Size(110, 24);
            RightLabel5.TabIndex = 19;
            RightLabel5.Text = "RightLabel5";
            RightLabel5.Visible = false;
            // 
            // LeftLabel5
            // 
            LeftLabel5.Location = new Point(10, 179);
            LeftLabel5.Margin = new Padding(11, 0, 2, 0);
            LeftLabel5.Name = "LeftLabel5";
            LeftLabel5.Size = new Size(385, 26);
            LeftLabel5.TabIndex = 16;
            LeftLabel5.Text = "LeftLabel5";
            LeftLabel5.Visible = false;
            // 
            // Selection6
            // 
            Selection6.FormattingEnabled = true;
            Selection6.Location = new Point(400, 214);
            Selection6.Margin = new Padding(2, 6, 2, 6);
            Selection6.Name = "Selection6";
            Selection6.Size = new Size(131, 32);
            Selection6.TabIndex = 22;
            Selection6.Visible = false;
            Selection6.TextChanged += Selection6_TextChanged;
            Selection6.GotFocus += Selection6_GotFocus;
            Selection6.KeyPress += Selection6_KeyPress;
            Selection6.Validating += Selection6_Validating;
            // 
            // RightLabel6
            // 
            RightLabel6.Location = new Point(543, 222);
            RightLabel6.Margin = new Padding(2, 0, 2, 0);
            RightLabel6.Name = "RightLabel6";
            RightLabel6.Size = new Size(110, 24);
            RightLabel6.TabIndex = 23;
            RightLabel6.Text = "label9";
            RightLabel6.Visible = false;
            // 
            // LeftLabel6
            // 
            LeftLabel6.Location = new Point(10, 222);
            LeftLabel6.Margin = new Padding(11, 0, 2, 0);
            LeftLabel6.Name = "LeftLabel6";
            LeftLabel6.Size = new Size(385, 26);
            LeftLabel6.TabIndex = 20;
            LeftLabel6.Text = "label1";
            LeftLabel6.Visible = false;
            // 
            // Selection7
            // 
            Selection7.FormattingEnabled = true;
            Selection7.Location = new Point(400, 253);
            Selection7.Margin = new Padding(2, 6, 2, 6);
            Selection7.Name = "Selection7";
            Selection7.Size = new Size(131, 32);
            Selection7.TabIndex = 26;
            Selection7.Visible = false;
            Selection7.TextChanged += Selection7_TextChanged;
            Selection7.GotFocus += Selection7_GotFocus;
            Selection7.KeyPress += Selection7_KeyPress;
            Selection7.Validating += Selection7_Validating;
            // 
            // RightLabel7
            // 
            RightLabel7.Location = new Point(543, 262);
            RightLabel7.Margin = new Padding(2, 0, 2, 0);
            RightLabel7.Name = "RightLabel7";
            RightLabel7.Size = new Size(110, 24);
            RightLabel7.TabIndex = 27;
            RightLabel7.Text = "label11";
            RightLabel7.Visible = false;
            // 
            // LeftLabel7
            // 
            LeftLabel7.Location = new Point(10, 262);
            LeftLabel7.Margin = new Padding(11, 0, 2, 0);
            LeftLabel7.Name = "LeftLabel7";
            LeftLabel7.Size = new Size(385, 26);
            LeftLabel7.TabIndex = 24;
            LeftLabel7.Text = "label1";
            LeftLabel7.Visible = false;
            // 
            // Selection8
            // 
            Selection8.FormattingEnabled = true;
            Selection8.Location = new Point(400, 298);
            Selection8.Margin = new Padding(2, 6, 2, 6);
            Selection8.Name = "Selection8";
            Selection8.Size = new Size(131, 32);
            Selection8.TabIndex = 30;
            Selection8.Visible = false;
            Selection8.TextChanged += Selection8_TextChanged;
            Selection8.GotFocus += Selection8_GotFocus;
            Selection8.KeyPress += Selection8_KeyPress;
            Selection8.Validating += Selection8_Validating;
            // 
            // RightLabel8
            // 
            RightLabel8.Location = new Point(543, 302);
            RightLabel8.Margin = new Padding(2, 0, 2, 0);
            RightLabel8.Name = "RightLabel8";
            RightLabel8.Size = new Size(110, 24);
            RightLabel8.TabIndex = 31;
            RightLabel8.Text = "label13";
            RightLabel8.Visible = false;
            // 
            // LeftLabel8
            // 
            LeftLabel8.Location = new Point(10, 301);
            LeftLabel8.Margin = new Padding(11, 0, 2, 0);
            LeftLabel8.Name = "LeftLabel8";
            LeftLabel8.Size = new Size(385, 26);
            LeftLabel8.TabIndex = 28;
            LeftLabel8.Text = "label1";
            LeftLabel8.Visible = false;
            // 
            // Selection9
            // 
            Selection9.FormattingEnabled = true;
            Selection9.Location = new Point(400, 338);
            Selection9.Margin = new Padding(2, 6, 2, 6);
            Selection9.Name = "Selection9";
            Selection9.Size = new Size(131, 32);
            Selection9.TabIndex = 34;
            Selection9.Visible = false;
            Selection9.TextChanged += Selection9_TextChanged;
            Selection9.GotFocus += Selection9_GotFocus;
            Selection9.KeyPress += Selection9_KeyPress;
            Selection9.Validating += Selection9_Validating;
            // 
            // RightLabel9
            // 
            RightLabel9.Location = new Point(543, 343);
            RightLabel9.Margin = new Padding(2, 0, 2, 0);
            RightLabel9.Name = "RightLabel9";
            RightLabel9.Size = new Size(110, 24);
            RightLabel9.TabIndex = 35;
            RightLabel9.Text = "label15";
            RightLabel9.Visible = false;
            // 
            // LeftLabel9
            // 
            LeftLabel9.Location = new Point(10, 342);
            LeftLabel9.Margin = new Padding(11, 0, 2, 0);
            LeftLabel9.Name = "LeftLabel9";
            LeftLabel9.Size = new Size(385, 26);
            LeftLabel9.TabIndex = 32;
            LeftLabel9.Text = "label1";
            LeftLabel9.Visible = false;
            // 
            // Selection10
            // 
            Selection10.FormattingEnabled = true;
            Selection10.Location = new Point(400, 378);
            Selection10.Margin = new Padding(2, 6, 2, 6);
            Selection10.Name = "Selection10";
            Selection10.Size = new Size(131, 32);
            Selection10.TabIndex = 38;
            Selection10.Visible = false;
            Selection10.TextChanged += Selection10_TextChanged;
            Selection10.GotFocus += Selection10_GotFocus;
            Selection10.KeyPress += Selection10_KeyPress;
            Selection10.Validating += Selection10_Validating;
            // 
            // RightLabel10
            // 
            RightLabel10.Location = new Point(543, 384);
            RightLabel10.Margin = new Padding(2, 0, 2, 0);
            RightLabel10.Name = "RightLabel10";
            RightLabel10.Size = new Size(110, 24);
            RightLabel10.TabIndex = 39;
            RightLabel10.Text = "RightLabel10";
            RightLabel10.Visible = false;
            // 
            // LeftLabel10
            // 
            LeftLabel10.Location = new Point(10, 384);
            LeftLabel10.Margin = new Padding(11, 0, 2, 0);
            LeftLabel10.Name = "LeftLabel10";
            LeftLabel10.Size = new Size(385, 26);
            LeftLabel10.TabIndex = 36;
            LeftLabel10.Text = "LeftLabel10";
            LeftLabel10.Visible = false;
            // 
            // Selection11
            // 
            Selection11.FormattingEnabled = true;
            Selection11.Location = new Point(400, 419);
            Selection11.Margin = new Padding(2, 6, 2, 6);
            Selection11.Name = "Selection11";
            Selection11.Size = new Size(131, 32);
            Selection11.TabIndex = 42;
            Selection11.Visible = false;
            Selection11.TextChanged += Selection11_TextChanged;
            Selection11.GotFocus += Selection11_GotFocus;
            Selection11.KeyPress += Selection11_KeyPress;
            Selection11.Validating += Selection11_Validating;
            // 
            // RightLabel11
            // 
            RightLabel11.Location = new Point(543, 425);
            RightLabel11.Margin = new Padding(2, 0, 2, 0);
            RightLabel11.Name = "RightLabel11";
            RightLabel11.Size = new Size(110, 24);
            RightLabel11.TabIndex = 43;
            RightLabel11.Text = "label19";
            RightLabel11.Visible = false;
            // 
            // LeftLabel11
            // 
            LeftLabel11.Location = new Point(10, 422);
            LeftLabel11.Margin = new Padding(11, 0, 2, 0);
            LeftLabel11.Name = "LeftLabel11";
            LeftLabel11.Size = new Size(385, 26);
            LeftLabel11.TabIndex = 40;
            LeftLabel11.Text = "label1";
            LeftLabel11.Visible = false;
            // 
            // Selection12
            // 
            Selection12.FormattingEnabled = true;
            Selection12.Location = new Point(400, 458);
            Selection12.Margin = new Padding(2, 6, 2, 6);
            Selection12.Name = "Selection12";
            Selection12.Size = new Size(131, 32);
            Selection12.TabIndex = 46;
            Selection12.Visible = false;
            Selection12.TextChanged += Selection12_TextChanged;
            Selection12.GotFocus += Selection12_GotFocus;
            Selection12.KeyPress += Selection12_KeyPress;
            Selection12.Validating += Selection12_Validating;
            // 
            // RightLabel12
            // 
            RightLabel12.Location = new Point(543, 467);
            RightLabel12.Margin = new Padding(2, 0, 2, 0);
            RightLabel12.Name = "RightLabel12";
            RightLabel12.Size = new Size(110, 24);
            RightLabel12.TabIndex = 47;
            RightLabel12.Text = "label21";
            RightLabel12.Visible = false;
            // 
            // LeftLabel12
            // 
            LeftLabel12.Location = new Point(10, 466);
            LeftLabel12.Margin = new Padding(11, 0, 2, 0);
            LeftLabel12.Name = "LeftLabel12";
            LeftLabel12.Size = new Size(385, 26);
            LeftLabel12.TabIndex = 44;
            LeftLabel12.Text = "label1";
            LeftLabel12.Visible = false;
            // 
            // Selection13
            // 
            Selection13.FormattingEnabled = true;
            Selection13.Location = new Point(400, 502);
            Selection13.Margin = new Padding(2, 6, 2, 6);
            Selection13.Name = "Selection13";
            Selection13.Size = new Size(131, 32);
            Selection13.TabIndex = 50;
            Selection13.Visible = false;
            Selection13.TextChanged += Selection13_TextChanged;
            Selection13.GotFocus += Selection13_GotFocus;
            Selection13.KeyPress += Selection13_KeyPress;
            Selection13.Validating += Selection13_Validating;
            // 
            // RightLabel13
            // 
            RightLabel13.Location = new Point(543, 506);
            RightLabel13.Margin = new Padding(2, 0, 2, 0);
            RightLabel13.Name = "RightLabel13";
            RightLabel13.Size = new Size(110, 24);
            RightLabel13.TabIndex = 51;
            RightLabel13.Text = "label23";
            RightLabel13.Visible = false;
            // 
            // LeftLabel13
            // 
            LeftLabel13.Location = new Point(10, 506);
            LeftLabel13.Margin = new Padding(11, 0, 2, 0);
            LeftLabel13.Name = "LeftLabel13";
            LeftLabel13.Size = new Size(385, 26);
            LeftLabel13.TabIndex = 48;
            LeftLabel13.Text = "label1";
            LeftLabel13.Visible = false;
            // 
            // Selection14
            // 
            Selection14.FormattingEnabled = true;
            Selection14.Location = new Point(400, 541);
            Selection14.Margin = new Padding(2, 6, 2, 6);
            Selection14.Name = "Selection14";
            Selection14.Size = new Size(131, 32);
            Selection14.TabIndex = 54;
            Selection14.Visible = false;
            Selection14.TextChanged += Selection14_TextChanged;
            Selection14.GotFocus += Selection14_GotFocus;
            Selection14.KeyPress += Selection14_KeyPress;
            Selection14.Validating += Selection14_Validating;
            // 
            // RightLabel14
            // 
            RightLabel14.Location = new Point(543, 546);
            RightLabel14.Margin = new Padding(2, 0, 2, 0);
            RightLabel14.Name = "RightLabel14";
            RightLabel14.Size = new Size(110, 24);
            RightLabel14.TabIndex = 55;
            RightLabel14.Text = "label25";
            RightLabel14.Visible = false;
            // 
            // LeftLabel14
            // 
            LeftLabel14.Location = new Point(10, 546);
            LeftLabel14.Margin = new Padding(11, 0, 2, 0);
            LeftLabel14.Name = "LeftLabel14";
            LeftLabel14.Size = new Size(385, 26);
            LeftLabel14.TabIndex = 52;
            LeftLabel14.Text = "label1";
            LeftLabel14.Visible = false;
            // 
            // Selection15
            // 
            Selection15.FormattingEnabled = true;
            Selection15.Location = new Point(400, 582);
            Selection15.Margin = new Padding(2, 6, 2, 6);
            Selection15.Name = "Selection15";
            Selection15.Size = new Size(131, 32);
            Selection15.TabIndex = 58;
            Selection15.Visible = false;
            Selection15.TextChanged += Selection15_TextChanged;
            Selection15.GotFocus += Selection15_GotFocus;
            Selection15.KeyPress += Selection15_KeyPress;
            Selection15.Validating += Selection15_Validating;
            // 
            // RightLabel15
            // 
            RightLabel15.Location = new Point(543, 587);
            RightLabel15.Margin = new Padding(2, 0, 2, 0);
            RightLabel15.Name = "RightLabel15";
            RightLabel15.Size = new Size(110, 24);
            RightLabel15.TabIndex = 59;
            RightLabel15.Text = "RightLabel15";
            RightLabel15.Visible = false;
            // 
            // LeftLabel15
            // 
            LeftLabel15.Location = new Point(10, 587);
            LeftLabel15.Margin = new Padding(11, 0, 2, 0);
            LeftLabel15.Name = "LeftLabel15";
            LeftLabel15.Size = new Size(385, 26);
            LeftLabel15.TabIndex = 56;
            LeftLabel15.Text = "LeftLabel15";
            LeftLabel15.Visible = false;
            // 
            // Selection16
            // 
            Selection16.FormattingEnabled = true;
            Selection16.Location = new Point(400, 622);
            Selection16.Margin = new Padding(2, 6, 2, 6);
            Selection16.Name = "Selection16";
            Selection16.Size = new Size(131, 32);
            Selection16.TabIndex = 62;
            Selection16.Visible = false;
            Selection16.TextChanged += Selection16_TextChanged;
            Selection16.GotFocus += Selection16_GotFocus;
            Selection16.KeyPress += Selection16_KeyPress;
            Selection16.Validating += Selection16_Validating;
            // 
            // RightLabel16
            // 
            RightLabel16.Location = new Point(543, 626);
            RightLabel16.Margin = new Padding(2, 0, 2, 0);
            RightLabel16.Name = "RightLabel16";
            RightLabel16.Size = new Size(110, 24);
            RightLabel16.TabIndex = 63;
            RightLabel16.Text = "label29";
            RightLabel16.Visible = false;
            // 
            // LeftLabel16
            // 
            LeftLabel16.Location = new Point(10, 630);
            LeftLabel16.Margin = new Padding(11, 0, 2, 0);
            LeftLabel16.Name = "LeftLabel16";
            LeftLabel16.Size = new Size(385, 26);
            LeftLabel16.TabIndex = 60;
            LeftLabel16.Text = "label1";
            LeftLabel16.Visible = false;
            // 
            // Selection17
            // 
            Selection17.FormattingEnabled = true;
            Selection17.Location = new Point(400, 661);
            Selection17.Margin = new Padding(2, 6, 2, 6);
            Selection17.Name = "Selection17";
            Selection17.Size = new Size(131, 32);
            Selection17.TabIndex = 66;
            Selection17.Visible = false;
            Selection17.TextChanged += Selection17_TextChanged;
            Selection17.GotFocus += Selection17_GotFocus;
            Selection17.KeyPress += Selection17_KeyPress;
            Selection17.Validating += Selection17_Validating;
            // 
            // RightLabel17
            // 
            RightLabel17.Location = new Point(543, 670);
            RightLabel17.Margin = new Padding(2, 0, 2, 0);
            RightLabel17.Name = "RightLabel17";
            RightLabel17.Size = new Size(110, 24);
            RightLabel17.TabIndex = 67;
            RightLabel17.Text = "label31";
            RightLabel17.Visible = false;
            // 
            // LeftLabel17
            // 
            LeftLabel17.Location = new Point(10, 670);
            LeftLabel17.Margin = new Padding(11, 0, 2, 0);
            LeftLabel17.Name = "LeftLabel17";
            LeftLabel17.Size = new Size(385, 26);
            LeftLabel17.TabIndex = 64;
            LeftLabel17.Text = "label1";
            LeftLabel17.Visible = false;
            // 
            // Selection18
            // 
            Selection18.FormattingEnabled = true;
            Selection18.Location = new Point(400, 706);
            Selection18.Margin = new Padding(2, 6, 2, 6);
            Selection18.Name = "Selection18";
            Selection18.Size = new Size(131, 32);
            Selection18.TabIndex = 70;
            Selection18.Visible = false;
            Selection18.TextChanged += Selection18_TextChanged;
            Selection18.GotFocus += Selection18_GotFocus;
            Selection18.KeyPress += Selection18_KeyPress;
            Selection18.Validating += Selection18_Validating;
            // 
            // RightLabel18
            // 
            RightLabel18.Location = new Point(543, 710);
            RightLabel18.Margin = new Padding(2, 0, 2, 0);
            RightLabel18.Name = "RightLabel18";
            RightLabel18.Size = new Size(110, 24);
            RightLabel18.TabIndex = 71;
            RightLabel18.Text = "label33";
            RightLabel18.Visible = false;
            // 
            // LeftLabel18
            // 
            LeftLabel18.Location = new Point(10, 709);
            LeftLabel18.Margin = new Padding(11, 0, 2, 0);
            LeftLabel18.Name = "LeftLabel18";
            LeftLabel18.Size = new Size(385, 26);
            LeftLabel18.TabIndex = 68;
            LeftLabel18.Text = "label1";
            LeftLabel18.Visible = false;
            // 
            // Selection19
            // 
            Selection19.FormattingEnabled = true;
            Selection19.Location = new Point(400, 746);
            Selection19.Margin = new Padding(2, 6, 2, 6);
            Selection19.Name = "Selection19";
            Selection19.Size = new Size(131, 32);
            Selection19.TabIndex = 74;
            Selection19.Visible = false;
            Selection19.TextChanged += Selection19_TextChanged;
            Selection19.GotFocus += Selection19_GotFocus;
            Selection19.KeyPress += Selection19_KeyPress;
            Selection19.Validating += Selection19_Validating;
            // 
            // RightLabel19
            // 
            RightLabel19.Location = new Point(543, 751);
            RightLabel19.Margin = new Padding(2, 0, 2, 0);
            RightLabel19.Name = "RightLabel19";
            RightLabel19.Size = new Size(110, 24);
            RightLabel19.TabIndex = 75;
            RightLabel19.Text = "label35";
            RightLabel19.Visible = false;
            // 
            // LeftLabel19
            // 
            LeftLabel19.Location = new Point(10, 750);
            LeftLabel19.Margin = new Padding(11, 0, 2, 0);
            LeftLabel19.Name = "LeftLabel19";
            LeftLabel19.Size = new Size(385, 26);
            LeftLabel19.TabIndex = 72;
            LeftLabel19.Text = "label1";
            LeftLabel19.Visible = false;
            // 
            // Selection20
            // 
            Selection20.FormattingEnabled = true;
            Selection20.Location = new Point(400, 786);
            Selection20.Margin = new Padding(2, 6, 2, 6);
            Selection20.Name = "Selection20";
            Selection20.Size = new Size(131, 32);
            Selection20.TabIndex = 78;
            Selection20.Visible = false;
            Selection20.TextChanged += Selection20_TextChanged;
            Selection20.GotFocus += Selection20_GotFocus;
            Selection20.KeyPress += Selection20_KeyPress;
            Selection20.Validating += Selection20_Validating;
            // 
            // RightLabel20
            // 
            RightLabel20.Location = new Point(543, 794);
            RightLabel20.Margin = new Padding(2, 0, 2, 0);
            RightLabel20.Name = "RightLabel20";
            RightLabel20.Size = new Size(110, 24);
            RightLabel20.TabIndex = 79;
            RightLabel20.Text = "RightLabel20";
            RightLabel20.Visible = false;
            // 
            // LeftLabel20
            // 
            LeftLabel20.Location = new Point(10, 792);
            LeftLabel20.Margin = new Padding(11, 0, 2, 0);
            LeftLabel20.Name = "LeftLabel20";
            LeftLabel20.Size = new Size(385, 26);
            LeftLabel20.TabIndex = 76;
            LeftLabel20.Text = "LeftLabel20";
            LeftLabel20.Visible = false;
            // 
            // Selection21
            // 
            Selection21.FormattingEnabled = true;
            Selection21.Location = new Point(400, 827);
            Selection21.Margin = new Padding(2, 6, 2, 6);
            Selection21.Name = "Selection21";
            Selection21.Size = new Size(131, 32);
            Selection21.TabIndex = 82;
            Selection21.Visible = false;
            Selection21.TextChanged += Selection21_TextChanged;
            Selection21.GotFocus += Selection21_GotFocus;
            Selection21.KeyPress += Selection21_KeyPress;
            Selection21.Validating += Selection21_Validating;
            // 
            // RightLabel21
            // 
            RightLabel21.Location = new Point(543, 833);
            RightLabel21.Margin = new Padding(2, 0, 2, 0);
            RightLabel21.Name = "RightLabel21";
            RightLabel21.Size = new Size(110, 24);
            RightLabel21.TabIndex = 83;
            RightLabel21.Text = "label39";
            RightLabel21.Visible = false;
            // 
            // LeftLabel21
            // 
            LeftLabel21.Location = new Point(10, 830);
            LeftLabel21.Margin = new Padding(11, 0, 2, 0);
            LeftLabel21.Name = "LeftLabel21";
            LeftLabel21.Size = new Size(385, 26);
            LeftLabel21.TabIndex = 80;
            LeftLabel21.Text = "label1";
            LeftLabel21.Visible = false;
            // 
            // Selection22
            // 
            Selection22.FormattingEnabled = true;
            Selection22.Location = new Point(400, 870);
            Selection22.Margin = new Padding(2, 6, 2, 6);
            Selection22.Name = "Selection22";
            Selection22.Size = new Size(131, 32);
            Selection22.TabIndex = 86;
            Selection22.Visible = false;
            Selection22.TextChanged += Selection22_TextChanged;
            Selection22.GotFocus += Selection22_GotFocus;
            Selection22.KeyPress += Selection22_KeyPress;
            Selection22.Validating += Selection22_Validating;
            // 
            // RightLabel22
            // 
            RightLabel22.Location = new Point(543, 875);
            RightLabel22.Margin = new Padding(2, 0, 2, 0);
            RightLabel22.Name = "RightLabel22";
            RightLabel22.Size = new Size(110, 24);
            RightLabel22.TabIndex = 87;
            RightLabel22.Text = "label41";
            RightLabel22.Visible = false;
            // 
            // LeftLabel22
            // 
            LeftLabel22.Location = new Point(10, 874);
            LeftLabel22.Margin = new Padding(11, 0, 2, 0);
            LeftLabel22.Name = "LeftLabel22";
            LeftLabel22.Size = new Size(385, 26);
            LeftLabel22.TabIndex = 84;
            LeftLabel22.Text = "label1";
            LeftLabel22.Visible = false;
            // 
            // Selection23
            // 
            Selection23.FormattingEnabled = true;
            Selection23.Location = new Point(400, 910);
            Selection23.Margin = new Padding(2, 6, 2, 6);
            Selection23.Name = "Selection23";
            Selection23.Size = new Size(131, 32);
            Selection23.TabIndex = 90;
            Selection23.Visible = false;
            Selection23.TextChanged += Selection23_TextChanged;
            Selection23.GotFocus += Selection23_GotFocus;
            Selection23.KeyPress += Selection23_KeyPress;
            Selection23.Validating += Selection23_Validating;
            // 
            // RightLabel23
            // 
            RightLabel23.Location = new Point(543, 914);
            RightLabel23.Margin = new Padding(2, 0, 2, 0);
            RightLabel23.Name = "RightLabel23";
            RightLabel23.Size = new Size(110, 24);
            RightLabel23.TabIndex = 91;
            RightLabel23.Text = "label43";
            RightLabel23.Visible = false;
            // 
            // LeftLabel23
            // 
            LeftLabel23.Location = new Point(10, 914);
            LeftLabel23.Margin = new Padding(2, 0, 2, 0);
            LeftLabel23.Name = "LeftLabel23";
            LeftLabel23.Size = new Size(385, 26);
            LeftLabel23.TabIndex = 88;
            LeftLabel23.Text = "label1";
            LeftLabel23.Visible = false;
            // 
            // Selection24
            // 
            Selection24.FormattingEnabled = true;
            Selection24.Location = new Point(400, 949);
            Selection24.Margin = new Padding(2, 6, 2, 6);
            Selection24.Name = "Selection24";
            Selection24.Size = new Size(131, 32);
            Selection24.TabIndex = 94;
            Selection24.Visible = false;
            Selection24.TextChanged += Selection24_TextChanged;
            Selection24.GotFocus += Selection24_GotFocus;
            Selection24.KeyPress += Selection24_KeyPress;
            Selection24.Validating += Selection24_Validating;
            // 
            // RightLabel24
            // 
            RightLabel24.Location = new Point(543, 954);
            RightLabel24.Margin = new Padding(2, 0, 2, 0);
            RightLabel24.Name = "RightLabel24";
            RightLabel24.Size = new Size(110, 24);
            RightLabel24.TabIndex = 95;
            RightLabel24.Text = "label45";
            RightLabel24.Visible = false;
            // 
            // LeftLabel24
            // 
            LeftLabel24.Location = new Point(10, 954);
            LeftLabel24.Margin = new Padding(2, 0, 2, 0);
            LeftLabel24.Name = "LeftLabel24";
            LeftLabel24.Size = new Size(385, 26);
            LeftLabel24.TabIndex = 92;
            LeftLabel24.Text = "label1";
            LeftLabel24.Visible = false;
            // 
            // Selection25
            // 
            Selection25.FormattingEnabled = true;
            Selection25.Location = new Point(400, 991);
            Selection25.Margin = new Padding(2, 6, 2, 6);
            Selection25.Name = "Selection25";
            Selection25.Size = new Size(131, 32);
            Selection25.TabIndex = 98;
            Selection25.Visible = false;
            Selection25.TextChanged += Selection25_TextChanged;
            Selection25.GotFocus += Selection25_GotFocus;
            Selection25.KeyPress += Selection25_KeyPress;
            Selection25.Validating += Selection25_Validating;
            // 
            // RightLabel25
            // 
            RightLabel25.Location = new Point(543, 997);
            RightLabel25.Margin = new Padding(2, 0, 2, 0);
            RightLabel25.Name = "RightLabel25";
            RightLabel25.Size = new Size(110, 24);
            RightLabel25.TabIndex = 99;
            RightLabel25.Text = "RightLabel25";
            RightLabel25.Visible = false;
            // 
            // LeftLabel25
            // 
            LeftLabel25.Location = new Point(10, 995);
            LeftLabel25.Margin = new Padding(2, 0, 2, 0);
            LeftLabel25.Name = "LeftLabel25";
            LeftLabel25.Size = new Size(385, 26);
            LeftLabel25.TabIndex = 96;
            LeftLabel25.Text = "LeftLabel25";
            LeftLabel25.Visible = false;
            // 
            // Selection26
            // 
            Selection26.FormattingEnabled = true;
            Selection26.Location = new Point(400, 1030);
            Selection26.Margin = new Padding(2, 6, 2, 6);
            Selection26.Name = "Selection26";
            Selection26.Size = new Size(131, 32);
            Selection26.TabIndex = 102;
            Selection26.Visible = false;
            Selection26.TextChanged += Selection26_TextChanged;
            Selection26.GotFocus += Selection26_GotFocus;
            Selection26.KeyPress += Selection26_KeyPress;
            Selection26.Validating += Selection26_Validating;
            // 
            // RightLabel26
            // 
            RightLabel26.Location = new Point(543, 1038);
            RightLabel26.Margin = new Padding(2, 0, 2, 0);
            RightLabel26.Name = "RightLabel26";
            RightLabel26.Size = new Size(110, 24);
            RightLabel26.TabIndex = 103;
            RightLabel26.Text = "label49";
            RightLabel26.Visible = false;
            // 
            // LeftLabel26
            // 
            LeftLabel26.Location = new Point(10, 1038);
            LeftLabel26.Margin = new Padding(2, 0, 2, 0);
            LeftLabel26.Name = "LeftLabel26";
            LeftLabel26.Size = new Size(385, 26);
            LeftLabel26.TabIndex = 100;
            LeftLabel26.Text = "label1";
            LeftLabel26.Visible = false;
            // 
            // InputField1
            // 
            InputField1.Location = new Point(398, 17);
            InputField1.Margin = new Padding(2, 6, 2, 6);
            InputField1.Name = "InputField1";
            InputField1.Size = new Size(131, 29);
            InputField1.TabIndex = 1;
            InputField1.Visible = false;
            InputField1.GotFocus += InputField1_GotFocus;
            // 
            // InputField2
            // 
            InputField2.Location = new Point(398, 55);
            InputField2.Margin = new Padding(2, 6, 2, 6);
            InputField2.Name = "InputField2";
            InputField2.Size = new Size(131, 29);
            InputField2.TabIndex = 5;
            InputField2.Visible = false;
            InputField2.GotFocus += InputField2_GotFocus;
            // 
            // InputField3
            // 
            InputField3.Location = new Point(398, 96);
            InputField3.Margin = new Padding(2, 6, 2, 6);
            InputField3.Name = "InputField3";
            InputField3.Size = new Size(131, 29);
            InputField3.TabIndex = 9;
            InputField3.Visible = false;
            InputField3.GotFocus += InputField3_GotFocus;
            // 
            // InputField4
            // 
            InputField4.Location = new Point(398, 134);
            InputField4.Margin = new Padding(2, 6, 2, 6);
            InputField4.Name = "InputField4";
            InputField4.Size = new Size(131, 29);
            InputField4.TabIndex = 13;
            InputField4.Visible = false;
            InputField4.GotFocus += InputField4_GotFocus;
            // 
            // InputField5
            // 
            InputField5.Location = new Point(398, 178);
            InputField5.Margin = new Padding(2, 6, 2, 6);
            InputField5.Name = "InputField5";
            InputField5.Size = new Size(131, 29);
            InputField5.TabIndex = 17;
            InputField5.Visible = false;
            InputField5.GotFocus += InputField5_GotFocus;
            // 
            // InputField6
            // 
            InputField6.Location = new Point(398, 216);
            InputField6.Margin = new Padding(2, 6, 2, 6);
            InputField6.Name = "InputField6";
            InputField6.Size = new Size(131, 29);
            InputField6.TabIndex = 21;
            InputField6.Visible = false;
            InputField6.GotFocus += InputField6_GotFocus;
            // 
            // InputField7
            // 
            InputField7.Location = new Point(398, 254);
            InputField7.Margin = new Padding(2, 6, 2, 6);
            InputField7.Name = "InputField7";
            InputField7.Size = new Size(131, 29);
            InputField7.TabIndex = 25;
            InputField7.Visible = false;
            InputField7.GotFocus += InputField7_GotFocus;
            // 
            // InputField8
            // 
            InputField8.Location = new Point(398, 299);
            InputField8.Margin = new Padding(2, 6, 2, 6);
            InputField8.Name = "InputField8";
            InputField8.Size = new Size(131, 29);
            InputField8.TabIndex = 29;
            InputField8.Visible = false;
            InputField8.GotFocus += InputField8_GotFocus;
            // 
            // InputField9
            // 
            InputField9.Location = new Point(398, 338);
            InputField9.Margin = new Padding(2, 6, 2, 6);
            InputField9.Name = "InputField9";
            InputField9.Size = new Size(131, 29);
            InputField9.TabIndex = 33;
            InputField9.Visible = false;
            InputField9.GotFocus += InputField9_GotFocus;
            // 
            // InputField10
            // 
            InputField10.Location = new Point(398, 378);
            InputField10.Margin = new Padding(2, 6, 2, 6);
            InputField10.Name = "InputField10";
            InputField10.Size = new Size(131, 29);
            InputField10.TabIndex = 37;
            InputField10.Visible = false;
            InputField10.GotFocus += InputField10_GotFocus;
            // 
            // InputField11
            // 
            InputField11.Location = new Point(398, 419);
            InputField11.Margin = new Padding(2, 6, 2, 6);
            InputField11.Name = "InputField11";
            InputField11.Size = new Size(131, 29);
            InputField11.TabIndex = 41;
            InputField11.Visible = false;
            InputField11.GotFocus += InputField11_GotFocus;
            // 
            // InputField12
            // 
            InputField12.Location = new Point(398, 462);
            InputField12.Margin = new Padding(2, 6, 2, 6);
            InputField12.Name = "InputField12";
            InputField12.Size = new Size(131, 29);
            InputField12.TabIndex = 45;
            InputField12.Visible = false;
            InputField12.GotFocus += InputField12_GotFocus;
            // 
            // InputField13
            // 
            InputField13.Location = new Point(398, 504);
            InputField13.Margin = new Padding(2, 6, 2, 6);
            InputField13.Name = "InputField13";
            InputField13.Size = new Size(131, 29);
            InputField13.TabIndex = 49;
            InputField13.Visible = false;
            InputField13.GotFocus += InputField13_GotFocus;
            // 
            // InputField14
            // 
            InputField14.Location = new Point(398, 542);
            InputField14.Margin = new Padding(2, 6, 2, 6);
            InputField14.Name = "InputField14";
            InputField14.Size = new Size(131, 29);
            InputField14.TabIndex = 53;
            InputField14.Visible = false;
            InputField14.GotFocus += InputField14_GotFocus;
            // 
            // InputField15
            // 
            InputField15.Location = new Point(398, 582);
            InputField15.Margin = new Padding(2, 6, 2, 6);
            InputField15.Name = "InputField15";
            InputField15.Size = new Size(131, 29);
            InputField15.TabIndex = 57;
            InputField15.Visible = false;
            InputField15.GotFocus += InputField15_GotFocus;
            // 
            // InputField16
            // 
            InputField16.Location = new Point(398, 624);
            InputField16.Margin = new Padding(2, 6, 2, 6);
            InputField16.Name = "InputField16";
            InputField16.Size = new Size(131, 29);
            InputField16.TabIndex = 61;
            InputField16.Visible = false;
            InputField16.GotFocus += InputField16_GotFocus;
            // 
            // InputField17
            // 
            InputField17.Location = new Point(398, 662);
            InputField17.Margin = new Padding(2, 6, 2, 6);
            InputField17.Name = "InputField17";
            InputField17.Size = new Size(131, 29);
            InputField17.TabIndex = 65;
            InputField17.Visible = false;
            InputField17.GotFocus += InputField17_GotFocus;
            // 
            // InputField18
            // 
            InputField18.Location = new Point(398, 707);
            InputField18.Margin = new Padding(2, 6, 2, 6);
            InputField18.Name = "InputField18";
            InputField18.Size = new Size(131, 29);
            InputField18.TabIndex = 69;
            InputField18.Visible = false;
            InputField18.GotFocus += InputField18_GotFocus;
            // 
            // InputField19
            // 
            InputField19.Location = new Point(398, 746);
            InputField19.Margin = new Padding(2, 6, 2, 6);
            InputField19.Name = "InputField19";
            InputField19.Size = new Size(131, 29);
            InputField19.TabIndex = 73;
            InputField19.Visible = false;
            InputField19.GotFocus += InputField19_GotFocus;
            // 
            // InputField20
            // 
            InputField20.Location = new Point(398, 786);
            InputField20.Margin = new Padding(2, 6, 2, 6);
            InputField20.Name = "InputField20";
            InputField20.Size = new Size(131, 29);
            InputField20.TabIndex = 77;
            InputField20.Visible = false;
            InputField20.GotFocus += InputField20_GotFocus;
            // 
            // InputField21
            // 
            InputField21.Location = new Point(398, 827);
            InputField21.Margin = new Padding(2, 6, 2, 6);
            InputField21.Name = "InputField21";
            InputField21.Size = new Size(131, 29);
            InputField21.TabIndex = 81;
            InputField21.Visible = false;
            InputField21.GotFocus += InputField21_GotFocus;
            // 
            // InputField22
            // 
            InputField22.Location = new Point(398, 870);
            InputField22.Margin = new Padding(2, 6, 2, 6);
            InputField22.Name = "InputField22";
            InputField22.Size = new Size(131, 29);
            InputField22.TabIndex = 85;
            InputField22.Visible = false;
            InputField22.GotFocus += InputField22_GotFocus;
            // 
            // InputField23
            // 
            InputField23.Location = new Point(398, 910);
            InputField23.Margin = new Padding(2, 6, 2, 6);
            InputField23.Name = "InputField23";
            InputField23.Size = new Size(131, 29);
            InputField23.TabIndex = 89;
            InputField23.Visible = false;
            InputField23.GotFocus += InputField23_GotFocus;
            // 
            // InputField24
            // 
            InputField24.Location = new Point(398, 949);
            InputField24.Margin = new Padding(2, 6, 2, 6);
            InputField24.Name = "InputField24";
            InputField24.Size = new Size(131, 29);
            InputField24.TabIndex = 93;
            InputField24.Visible = false;
            InputField24.GotFocus += InputField24_GotFocus;
            // 
            // InputField25
            // 
            InputField25.Location = new Point(398, 991);
            InputField25.Margin = new Padding(2, 6, 2, 6);
            InputField25.Name = "InputField25";
            InputField25.Size = new Size(131, 29);
            InputField25.TabIndex = 97;
            InputField25.Visible = false;
            InputField25.GotFocus += InputField25_GotFocus;
            // 
            // InputField26
            // 
            InputField26.Location = new Point(398, 1030);
            InputField26.Margin = new Padding(2, 6, 2, 6);
            InputField26.Name = "InputField26";
            InputField26.Size = new Size(131, 29);
            InputField26.TabIndex = 101;
            InputField26.Visible = false;
            InputField26.GotFocus += InputField26_GotFocus;
            // 
            // DlgGetData
            // 
            AcceptButton = OkayButton;
            AutoScaleDimensions = new SizeF(11F, 24F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ClientSize = new Size(846, 1078);
            ControlBox = false;
            Controls.Add(Selection26);
            Controls.Add(Selection25);
            Controls.Add(Selection24);
            Controls.Add(Selection23);
            Controls.Add(Selection22);
            Controls.Add(Selection21);
            Controls.Add(Selection20);
            Controls.Add(Selection19);
            Controls.Add(Selection18);
            Controls.Add(Selection17);
            Controls.Add(Selection16);
            Controls.Add(Selection15);
            Controls.Add(Selection14);
            Controls.Add(Selection13);
            Controls.Add(Selection12);
            Controls.Add(Selection11);
            Controls.Add(Selection10);
            Controls.Add(Selection9);
            Controls.Add(Selection8);
            Controls.Add(Selection7);
            Controls.Add(Selection6);
            Controls.Add(Selection5);
            Controls.Add(Selection4);
            Controls.Add(Selection3);
            Controls.Add(Selection2);
            Controls.Add(Selection1);
            Controls.Add(InputField22);
            Controls.Add(InputField21);
            Controls.Add(InputField20);
            Controls.Add(InputField19);
            Controls.Add(InputField18);
            Controls.Add(InputField17);
            Controls.Add(InputField16);
            Controls.Add(InputField15);
            Controls.Add(InputField14);
            Controls.Add(InputField13);
            Controls.Add(InputField12);
            Controls.Add(InputField11);
            Controls.Add(InputField10);
            Controls.Add(InputField9);
            Controls.Add(InputField8);
            Controls.Add(InputField7);
            Controls.Add(InputField6);
            Controls.Add(InputField5);
            Controls.Add(InputField4);
            Controls.Add(InputField3);
            Controls.Add(InputField2);
            Controls.Add(InputField1);
            Controls.Add(InputField26);
            Controls.Add(InputField25);
            Controls.Add(InputField24);
            Controls.Add(InputField23);
            Controls.Add(RightLabel26);
            Controls.Add(LeftLabel26);
            Controls.Add(RightLabel25);
            Controls.Add(LeftLabel25);
            Controls.Add(RightLabel24);
            Controls.Add(LeftLabel24);
            Controls.Add(RightLabel23);
            Controls.Add(LeftLabel23);
            Controls.Add(RightLabel22);
            Controls.Add(LeftLabel22);
            Controls.Add(RightLabel21);
            Controls.Add(LeftLabel21);
            Controls.Add(RightLabel20);
            Controls.Add(LeftLabel20);
            Controls.Add(RightLabel19);
            Controls.Add(LeftLabel19);
            Controls.Add(RightLabel18);
            Controls.Add(LeftLabel18);
            Controls.Add(RightLabel17);
            Controls.Add(LeftLabel17);
            Controls.Add(RightLabel16);
            Controls.Add(LeftLabel16);
            Controls.Add(RightLabel15);
            Controls.Add(LeftLabel15);
            Controls.Add(RightLabel14);
            Controls.Add(LeftLabel14);
            Controls.Add(RightLabel13);
            Controls.Add(LeftLabel13);
            Controls.Add(RightLabel12);
            Controls.Add(LeftLabel12);
            Controls.Add(RightLabel11);
            Controls.Add(LeftLabel11);
            Controls.Add(RightLabel10);
            Controls.Add(LeftLabel10);
            Controls.Add(RightLabel9);
            Controls.Add(LeftLabel9);
            Controls.Add(RightLabel8);
            Controls.Add(LeftLabel8);
            Controls.Add(RightLabel7);
            Controls.Add(LeftLabel7);
            Controls.Add(RightLabel6);
            Controls.Add(LeftLabel6);
            Controls.Add(RightLabel5);
            Controls.Add(LeftLabel5);
            Controls.Add(RightLabel4);
            Controls.Add(LeftLabel4);
            Controls.Add(CommandHelp);
            Controls.Add(RightLabel3);
            Controls.Add(LeftLabel3);
            Controls.Add(CommandHome);
            Controls.Add(RightLabel2);
            Controls.Add(LeftLabel2);
            Controls.Add(DlgGetDataCancelButton);
            Controls.Add(RightLabel1);
            Controls.Add(LeftLabel1);
            Controls.Add(OkayButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(2, 6, 2, 6);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DlgGetData";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "DlgGetData";
            Activated += DlgGetData_Activated;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Button OkayButton;
        private Label LeftLabel1;
        private Label RightLabel1;
        private ComboBox Selection1;
        private ComboBox Selection2;
        private Label RightLabel2;
        private Label LeftLabel2;
        private Button DlgGetDataCancelButton;
        private ComboBox Selection3;
        private Label RightLabel3;
        private Label LeftLabel3;
        private Button CommandHome;
        private ComboBox Selection4;
        private Label RightLabel4;
        private Label LeftLabel4;
        private Button CommandHelp;
        private ComboBox Selection5;
        private Label RightLabel5;
        private Label LeftLabel5;
        private ComboBox Selection6;
        private Label RightLabel6;
        private Label LeftLabel6;
        private ComboBox Selection7;
        private Label RightLabel7;
        private Label LeftLabel7;
        private ComboBox Selection8;
        private Label RightLabel8;
        private Label LeftLabel8;
        private ComboBox Selection9;
        private Label RightLabel9;
        private Label LeftLabel9;
        private ComboBox Selection10;
        private Label RightLabel10;
        private Label LeftLabel10;
        private ComboBox Selection11;
        private Label RightLabel11;
        private Label LeftLabel11;
        private ComboBox Selection12;
        private Label RightLabel12;
        private Label LeftLabel12;
        private ComboBox Selection13;
        private Label RightLabel13;
        private Label LeftLabel13;
        private ComboBox Selection14;
        private Label RightLabel14;
        private Label LeftLabel14;
        private ComboBox Selection15;
        private Label RightLabel15;
        private Label LeftLabel15;
        private ComboBox Selection16;
        private Label RightLabel16;
        private Label LeftLabel16;
        private ComboBox Selection17;
        private Label RightLabel17;
        private Label LeftLabel17;
        private ComboBox Selection18;
        private Label RightLabel18;
        private Label LeftLabel18;
        private ComboBox Selection19;
        private Label RightLabel19;
        private Label LeftLabel19;
        private ComboBox Selection20;
        private Label RightLabel20;
        private Label LeftLabel20;
        private ComboBox Selection21;
        private Label RightLabel21;
        private Label LeftLabel21;
        private ComboBox Selection22;
        private Label RightLabel22;
        private Label LeftLabel22;
        private ComboBox Selection23;
        private Label RightLabel23;
        private Label LeftLabel23;
        private ComboBox Selection24;
        private Label RightLabel24;
        private Label LeftLabel24;
        private ComboBox Selection25;
        private Label RightLabel25;
        private Label LeftLabel25;
        private ComboBox Selection26;
        private Label RightLabel26;
        private Label LeftLabel26;
        private TextBox InputField1;
        private TextBox InputField2;
        private TextBox InputField3;
        private TextBox InputField4;
        private TextBox InputField5;
        private TextBox InputField6;
        private TextBox InputField7;
        private TextBox InputField8;
        private TextBox InputField9;
        private TextBox InputField10;
        private TextBox InputField11;
        private TextBox InputField12;
        private TextBox InputField13;
        private TextBox InputField14;
        private TextBox InputField15;
        private TextBox InputField16;
        private TextBox InputField17;
        private TextBox InputField18;
        private TextBox InputField19;
        private TextBox InputField20;
        private TextBox InputField21;
        private TextBox InputField22;
        private TextBox InputField23;
        private TextBox InputField24;
        private TextBox InputField25;
        private TextBox InputField26;
    }
}
#pragma warning restore CS0108 // Member hides inherited member; missing new keyword
