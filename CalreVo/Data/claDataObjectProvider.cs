using System;
using System.Globalization;

namespace CalreVo.Data
{
	/// <summary>
	/// Fournit la connexion et les objets (commandes, lecteurs, adaptateurs) qui s'exécutent dessus.
	/// </summary>
	public class claDataObjectProvider
	{
		private claDataConnection _Cnx;

		#region "METHODES"

		/// <summary>
		/// Crée la connexion du fournisseur : tous les objets créés ensuite par ce fournisseur l'utilisent.
		/// </summary>
		public claDataConnection NewDataConnection(eDataEngine p_eEngine)
		{
			_Cnx = new claDataConnection(p_eEngine);
			return _Cnx;
		}

		public claDataCommand NewDataCommand()
		{
			return new claDataCommand(_Cnx);
		}

		public claDataReader NewDataReader()
		{
			return new claDataReader(_Cnx);
		}

		public claDataAdapter NewDataAdapter()
		{
			return new claDataAdapter(_Cnx);
		}

		/// <summary> Littéral SQL d'une chaine (quotes doublées)</summary>
		public string SQLvalue_String(string p_strValeur)
		{
			return "'" + (p_strValeur ?? "").Replace("'", "''") + "'";
		}

		/// <summary> Littéral SQL d'une date, au format des dates en base</summary>
		public string SQLvalue_DateTime(DateTime p_dteValeur)
		{
			return "'" + p_dteValeur.ToString(SqlServerVsw.claServeurSql.ctFormatDate, CultureInfo.InvariantCulture) + "'";
		}
		#endregion
	}
}
