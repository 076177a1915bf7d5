/*
 * Runs a SQL text with declared parameters on the provider's connection, inside its current
 * transaction, and reports failure by returning false and setting ErrorMsg rather than by
 * throwing. ExecuteScalar also keeps the first value in Result and flags an empty result through
 * NotFound.
 */
using System;
using System.Data.Common;

namespace CalreVo.Data
{
	/// <summary>
	/// Commande SQL sans jeu de résultats (ou à valeur unique).
	/// </summary>
	public class claDataCommand
	{
		private claDataConnection _Cnx;
		private claDataParametres _lstParametres = new claDataParametres();
		private string _ErrorMsg = "";

		internal claDataCommand(claDataConnection p_Cnx)
		{
			_Cnx = p_Cnx;
			CommandText = "";
			Result = DBNull.Value;
		}

		#region "PROPERTIES"

		public string CommandText { get; set; }

		/// <summary> Valeur lue par ExecuteScalar (DBNull.Value si aucune ligne ; entier 32 bits quand il tient)</summary>
		public object Result { get; private set; }

		/// <summary> ExecuteScalar n'a trouvé aucune ligne</summary>
		public bool NotFound { get; private set; }

		public string ErrorMsg
		{
			get { return _ErrorMsg; }
		}
		#endregion

		#region "METHODES"

		public void AddParameter(string p_strNom, string p_strColonne, eDataType p_eType)
		{
			_lstParametres.Ajouter(p_strNom, p_strColonne, p_eType);
		}

		public void set_Parameters(string p_strNom, object p_objValeur)
		{
			_lstParametres.Affecter(p_strNom, p_objValeur);
		}

		public bool ExecuteNonQuery()
		{
			_ErrorMsg = "";
			try
			{
				using (DbCommand vCmd = _Cnx.f_Commande(CommandText, _lstParametres))
				{
					vCmd.ExecuteNonQuery();
				}
				return true;
			}
			catch (Exception ex)
			{
				_ErrorMsg = ex.Message;
				return false;
			}
		}

		public bool ExecuteScalar()
		{
			_ErrorMsg = "";
			// These are reset before the try, so a failed call leaves Result as DBNull and
			// NotFound false.
			Result = DBNull.Value;
			NotFound = false;
			try
			{
				object vValeur;
				using (DbCommand vCmd = _Cnx.f_Commande(CommandText, _lstParametres))
				{
					vValeur = vCmd.ExecuteScalar();
				}
				// A null from DbCommand.ExecuteScalar means no row. A row whose first column is
				// NULL gives DBNull instead, so NotFound stays false and Result holds DBNull.
				if (vValeur == null)
				{
					NotFound = true;
				}
				else if (vValeur is long && (long)vValeur >= int.MinValue && (long)vValeur <= int.MaxValue)
				{
					// A 64-bit result that fits in 32 bits is narrowed: 42L becomes the int 42,
					// while 5000000000L stays a long.
					Result = (int)(long)vValeur;
				}
				else
				{
					Result = vValeur;
				}
				return true;
			}
			catch (Exception ex)
			{
				_ErrorMsg = ex.Message;
				return false;
			}
		}
		#endregion
	}
}
