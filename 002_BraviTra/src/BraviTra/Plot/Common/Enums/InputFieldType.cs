namespace BraviTra.Plot.Common.Enums
{
	/// <summary>
	/// input field type
	/// </summary>
	internal enum InputFieldType
	{
		/// <summary>
		/// TextBox is 0, which matches InitializeInputFieldRow creating a text box unless a combo
		/// box is requested.
		/// </summary>
		TextBox,
		ComboBox
	}
}
