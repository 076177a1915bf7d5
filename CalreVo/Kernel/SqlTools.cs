using System;

namespace CalreVo.Kernel
{
	/// <summary>
	/// Construction de filtres SQL.
	/// </summary>
	public static class SqlTools
	{
		/// <summary>
		/// Ajoute la condition au filtre avec AND (rien si la condition est vide).
		/// </summary>
		public static void addAnd(ref string p_strFiltre, string p_strCondition)
		{
			if (string.IsNullOrWhiteSpace(p_strCondition))
			{
				return;
			}

			if (string.IsNullOrWhiteSpace(p_strFiltre))
			{
				p_strFiltre = "(" + p_strCondition + ")";
			}
			else
			{
				p_strFiltre = p_strFiltre + " AND (" + p_strCondition + ")";
			}
		}

		/// <summary>
		/// Si la case est cochée, ajoute "champ = valeur" au filtre des cases cochées avec OR.
		/// </summary>
		public static void addCheckedFilter(ref string p_strFiltreCoche, ref string p_strFiltreSimple, bool p_blnCoche, string p_strChamp, int p_intValeur)
		{
			if (!p_blnCoche)
			{
				return;
			}

			string vCondition = p_strChamp + " = " + p_intValeur.ToString();

			if (string.IsNullOrWhiteSpace(p_strFiltreCoche))
			{
				p_strFiltreCoche = vCondition;
			}
			else
			{
				p_strFiltreCoche = p_strFiltreCoche + " OR " + vCondition;
			}
		}
	}
}
