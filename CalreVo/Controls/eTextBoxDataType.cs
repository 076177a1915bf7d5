namespace CalreVo.Controls
{
	/// <summary>
	/// Type de donnée saisi dans un VSTextBox.
	/// </summary>
	public enum eTextBoxDataType
	{
		Text = 0,
		Numerical = 1,
	}
}
