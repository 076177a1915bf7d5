/*
 * Describes one parameter of a command and converts its value both ways between .NET and the base.
 * ValeurBase shapes a value for sending, and claDataConnection.f_Commande calls it for each
 * parameter. Convertir turns a value read from the base back into the requested type.
 * claDataParametres holds the list: Ajouter declares a parameter with its type, and Affecter later
 * sets its value by name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace CalreVo.Data
{
	/// <summary>
	/// Paramètre d'une commande : nom (@x), colonne, type et valeur.
	/// </summary>
	internal class claDataParametre
	{
		public string Nom;
		public string Colonne;
		public eDataType Type;
		public object Valeur = DBNull.Value;

		/// <summary> Valeur telle que la base la reçoit</summary>
		public object ValeurBase()
		{
			// Both null and DBNull give DBNull, so the type switch is never reached for them.
			if (Valeur == null || Valeur == DBNull.Value)
			{
				return DBNull.Value;
			}
			switch (Type)
			{
				case eDataType.eDateTime:
					return Convert.ToDateTime(Valeur).ToString(SqlServerVsw.claServeurSql.ctFormatDate, CultureInfo.InvariantCulture);
				case eDataType.eDateTimeMinutes:
					// The seconds are forced to zero, e.g. 14:37:52 is sent as 14:37:00.
					return Convert.ToDateTime(Valeur).ToString("yyyy-MM-dd HH:mm:00", CultureInfo.InvariantCulture);
				case eDataType.eBoolean:
					return Convert.ToBoolean(Valeur) ? 1 : 0;
				default:
					return Valeur;
			}
		}

		/// <summary>
		/// Convertit une valeur lue en base dans le type voulu (DBNull reste DBNull).
		/// </summary>
		public static object Convertir(object p_objValeur, Type p_Type)
		{
			if (p_objValeur == null || p_objValeur == DBNull.Value)
			{
				return DBNull.Value;
			}
			if (p_Type == typeof(DateTime) && p_objValeur is string)
			{
				return DateTime.Parse((string)p_objValeur, CultureInfo.InvariantCulture);
			}
			if (p_Type == typeof(bool) && p_objValeur is string)
			{
				// Only "1" or "true" (any case) gives true; "0", "yes" or "" give false.
				return (string)p_objValeur == "1" || string.Equals((string)p_objValeur, "true", StringComparison.OrdinalIgnoreCase);
			}
			return Convert.ChangeType(p_objValeur, p_Type, CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// Liste des paramètres d'une commande.
	/// </summary>
	internal class claDataParametres : List<claDataParametre>
	{
		public claDataParametre Ajouter(string p_strNom, string p_strColonne, eDataType p_eType)
		{
			claDataParametre vParametre = new claDataParametre { Nom = p_strNom, Colonne = p_strColonne, Type = p_eType };
			Add(vParametre);
			return vParametre;
		}

		public void Affecter(string p_strNom, object p_objValeur)
		{
			// Find returns the first match, so with duplicate names only the first one is
			// assigned.
			claDataParametre vParametre = Find(p => p.Nom == p_strNom);
			if (vParametre == null)
			{
				throw new ArgumentException("Paramètre " + p_strNom + " non déclaré.");
			}
			vParametre.Valeur = p_objValeur;
		}
	}
}
