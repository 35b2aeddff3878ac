using System.Collections.Generic;
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.Common.Enums;
using BraviTra.Plot.BusinessLogic;

namespace BraviTra.Plot.UI
{
	/// <summary>
	/// provides access to GetData dialog
	/// </summary>
	/// <remarks>
	/// inspired by original GetData dialog. the patterns in here
	/// are similar
	/// </remarks>
	internal interface IDlgGetData
	{
		// parsed edit values MUST be transformed into real managed objects before object creation takes place
		object CurrentlyEditedObject { get; }

		/// <summary>
		/// The double overload also takes a precision that controls how the value is shown in the
		/// field.
		/// </summary>
		void SetValueToInputField(int inputFieldIndex, double inputFieldValue, int inputFieldPrecision);
		void SetValueToInputField(int inputFieldIndex, int inputFieldValue);
		void SetValueToInputField(int inputFieldIndex, string inputFieldValue);
		void SetValueToInputField(int inputFieldIndex, bool inputFieldValue);

		/// <summary>
		/// These use the Try pattern: check the bool before using value. The overload is chosen by
		/// the type of the ref variable.
		/// </summary>
		bool TryGetValueFromInputField(int inputFieldIndex, ref double value);
		bool TryGetValueFromInputField(int inputFieldIndex, ref int value);
		bool TryGetValueFromInputField(int inputFieldIndex, ref string value);
		bool TryGetValueFromInputField(int inputFieldIndex, ref bool value);

		/// <summary>
		/// The index refers to the item list most recently set by SetValuesToComboBox.
		/// </summary>
		bool TryGetIndexOfSelectedItem(int inputFieldIndex, ref int indexOfSelectedItem);

		/// <summary>
		/// Tries to get the text of selected item of combobox
		/// </summary>
		/// <param name="inputFieldIndex">combobox id</param>
		/// <param name="textOfSelectedItem">selected strings text is stored in this output variable</param>
		/// <param name="strictMatch">just one text can be selected</param>
		/// <returns><c>true</c> if one or more items are selected, <c>false</c> otherwise</returns>
		bool TryGetTextOfSelectedItem(int inputFieldIndex, ref string textOfSelectedItem, bool strictMatch);

		/// <summary>
		/// The title is given as a numeric id, not as text.
		/// </summary>
		void SetDialogTitle(int dialogTitleId);

		/// <summary>
		/// All prompts for the row arrive in one string. The field is a text box unless
		/// inputFieldIsCombobox is true.
		/// </summary>
		void InitializeInputFieldRow(int rowId, string textualPromptsInOneString, bool activateInputFields, int fieldLength, bool inputFieldIsCombobox = false);

		/// <summary>
		/// One overload selects the initial item by index, the other by its text.
		/// </summary>
		void SetValuesToComboBox(int inputFieldIndex, int indexOfSelectedItem, List<string> textForEachItem);
		void SetValuesToComboBox(int inputFieldIndex, string textOfSelectedItem, List<string> textForEachItem);

		void SetFocusToInputField(int rowId);

		/// <summary>
		/// Legacy edit.
		/// </summary>
		/// <returns>true if ok was pressed</returns>
		bool Edit(IParser parser = null, object parsedObject = null);

		/// <summary>
		/// More details about the cancel states (ESC, Home)
		/// </summary>
		/// <returns>DialogEditResult</returns>
		DialogEditResult ExtendedEdit(IParser parser = null, object parsedObject = null);

		/// <summary>
		/// Unload form
		/// <para>NOTE: Vb6 native api conform function.</para>
		/// </summary>
		[Vb6Reference("Unload <Form>")]
		void Close();
	}
}
