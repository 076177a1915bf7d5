namespace CalreVo.Data
{
	/// <summary>
	/// Types des paramètres (colonnes) des commandes.
	/// </summary>
	public enum eDataType
	{
		eInt,
		eTinyInt,
		eSmallInt,
		eBoolean,
		eNVarChar,
		eNText,
		/// <summary> Date et heure, à la seconde</summary>
		eDateTime,
		/// <summary> Date et heure, tronquée à la minute</summary>
		eDateTimeMinutes,

		Primitive_Char = eNVarChar,
		Primitive_Int = eInt,
		Primitive_Byte = eTinyInt,
		Primitive_Text = eNText,
		Primitive_DateTime = eDateTime
	}
}
