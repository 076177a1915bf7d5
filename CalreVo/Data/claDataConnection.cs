using System;
using System.Collections.Generic;
using System.Data.Common;

namespace CalreVo.Data
{
	/// <summary>
	/// Connexion à une base, avec sa transaction en cours.
	/// </summary>
	public class claDataConnection
	{
		private eDataEngine _eEngine;
		private DbConnection _Cnx;
		private DbTransaction _Transaction;
		private string _ErrorMsg = "";

		internal claDataConnection(eDataEngine p_eEngine)
		{
			_eEngine = p_eEngine;
			DataSourceName = "";
			DataBaseName = "";
			UserId = "";
			UserPassword = "";
			TimeOut = 30;
		}

		#region "PROPERTIES"

		/// <summary> Serveur (« machine\instance »)</summary>
		public string DataSourceName { get; set; }
		public string DataBaseName { get; set; }
		public string UserId { get; set; }
		public string UserPassword { get; set; }
		/// <summary> Délai d'attente, en secondes</summary>
		public int TimeOut { get; set; }
		/// <summary> Identifiant du poste dans la base</summary>
		public int Id_Base { get; set; }

		public string ErrorMsg
		{
			get { return _ErrorMsg; }
		}
		#endregion

		#region "METHODES"

		public bool Open()
		{
			_ErrorMsg = "";
			try
			{
				Close();
				// SQL Server : servi sur ce poste par le remplaçant SqlServerVsw (stubs/SqlServer).
				_Cnx = SqlServerVsw.claServeurSql.Ouvrir(DataSourceName, DataBaseName, TimeOut);
				return true;
			}
			catch (Exception ex)
			{
				_ErrorMsg = ex.Message;
				return false;
			}
		}

		public void Close()
		{
			Rollback();
			if (_Cnx != null)
			{
				_Cnx.Close();
				_Cnx = null;
			}
		}

		public bool BeginTransaction()
		{
			_ErrorMsg = "";
			try
			{
				if (_Transaction != null)
				{
					throw new InvalidOperationException("Une transaction est déjà en cours.");
				}
				_Transaction = f_Connexion().BeginTransaction();
				return true;
			}
			catch (Exception ex)
			{
				_ErrorMsg = ex.Message;
				return false;
			}
		}

		public bool Commit()
		{
			_ErrorMsg = "";
			try
			{
				if (_Transaction == null)
				{
					throw new InvalidOperationException("Aucune transaction en cours.");
				}
				_Transaction.Commit();
				return true;
			}
			catch (Exception ex)
			{
				_ErrorMsg = ex.Message;
				return false;
			}
			finally
			{
				_Transaction = null;
			}
		}

		/// <summary>
		/// Annule la transaction en cours ; sans transaction, ne fait rien.
		/// </summary>
		public void Rollback()
		{
			if (_Transaction == null)
			{
				return;
			}
			try
			{
				_Transaction.Rollback();
			}
			catch
			{
			}
			_Transaction = null;
		}

		/// <summary>
		/// Commande prête à s'exécuter sur la connexion, dans la transaction en cours.
		/// </summary>
		internal DbCommand f_Commande(string p_strSql, IEnumerable<claDataParametre> p_lstParametres)
		{
			DbCommand vCmd = f_Connexion().CreateCommand();
			vCmd.Transaction = _Transaction;
			vCmd.CommandText = SqlServerVsw.claServeurSql.Traduire(p_strSql ?? "");
			foreach (claDataParametre vParametre in p_lstParametres)
			{
				DbParameter vPrm = vCmd.CreateParameter();
				vPrm.ParameterName = vParametre.Nom;
				vPrm.Value = vParametre.ValeurBase();
				vCmd.Parameters.Add(vPrm);
			}
			return vCmd;
		}

		private DbConnection f_Connexion()
		{
			if (_Cnx == null)
			{
				throw new InvalidOperationException("La connexion à la base n'est pas ouverte.");
			}
			return _Cnx;
		}
		#endregion
	}
}
