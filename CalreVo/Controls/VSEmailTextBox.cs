namespace CalreVo.Controls
{
	/// <summary>
	/// Zone de saisie d'une adresse e-mail avec son libellé.
	/// </summary>
	public class VSEmailTextBox : VSTextBox
	{
	}
}
